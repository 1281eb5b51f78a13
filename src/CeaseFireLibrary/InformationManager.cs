using System.Data;

namespace CeaseFireLibrary
{
    public static class InformationManager
    {
        #region Methods

        public static DataSet GetMenuList(string projectName, int employeeID)
        {
            return DataAccess.GetDataSet(
                "SELECT m.MenuId, m.ParentID, m.Text, m.Url FROM Menu m " +
                "INNER JOIN EmployeeMenu em ON em.MenuId = m.MenuId " +
                "WHERE m.ProjectName = @p0 AND em.EmployeeID = @p1 ORDER BY m.MenuId",
                projectName, employeeID);
        }

        public static DataSet GetEmployeeLogin(string loginID, string password)
        {
            return DataAccess.GetDataSet(
                "SELECT e.EmployeeID, e.EmployeeName, e.EmployeePhoto, e.ProjectName, c.CompanyName, c.CompanyLogo " +
                "FROM Employee e INNER JOIN Company c ON c.CompanyID = e.CompanyID " +
                "WHERE e.LoginID = @p0 AND e.Password = @p1",
                loginID, password);
        }

        #endregion
    }
}
