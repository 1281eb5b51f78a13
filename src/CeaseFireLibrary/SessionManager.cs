/*
 * Gives typed access to the signed-in employee's values in the ASP.NET session, with each property
 * reading and writing one session key of the same name. Every accessor goes through
 * HttpContext.Current.Session, so it needs a request that has session state.
 */
using System.Web;

namespace CeaseFireLibrary
{
    public static class SessionManager
    {
        #region Property

        public static int EmployeeID
        {
            // This is an unboxing cast, so it throws while the key is still unset. The string
            // properties below use as casts and return null instead.
            get { return (int)HttpContext.Current.Session["EmployeeID"]; }
            set { HttpContext.Current.Session["EmployeeID"] = value; }
        }

        public static string EmployeeName
        {
            get { return HttpContext.Current.Session["EmployeeName"] as string; }
            set { HttpContext.Current.Session["EmployeeName"] = value; }
        }

        public static string EmployeePhoto
        {
            get { return HttpContext.Current.Session["EmployeePhoto"] as string; }
            set { HttpContext.Current.Session["EmployeePhoto"] = value; }
        }

        public static string CompanyName
        {
            get { return HttpContext.Current.Session["CompanyName"] as string; }
            set { HttpContext.Current.Session["CompanyName"] = value; }
        }

        public static string CompanyLogo
        {
            get { return HttpContext.Current.Session["CompanyLogo"] as string; }
            set { HttpContext.Current.Session["CompanyLogo"] = value; }
        }

        public static string ProjectName
        {
            get { return HttpContext.Current.Session["ProjectName"] as string; }
            set { HttpContext.Current.Session["ProjectName"] = value; }
        }

        #endregion
    }
}
