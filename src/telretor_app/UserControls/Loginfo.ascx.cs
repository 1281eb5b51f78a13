/*
 * Drives the header area: company name, the employee's initial and full name, photo, a short
 * project label, a dropdown of menu links and logout. Page_Load first reads
 * SessionManager.EmployeeID and redirects to login if that throws, then redirects when CompanyName
 * is null. On the first request it fills the labels and, when there is a company name, calls
 * BindMenu. BindMenu uses the same GetMenuList call as the sidebar but flattens parents and
 * children into one run of dropdown-item anchors. Logout updates the active-session record,
 * empties the session and its cookie, and returns to login.
 */
using CeaseFireLibrary;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class LogInfo : UserControl
{
    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The value is thrown away; reading it only tests whether the session still holds an
            // employee, and a failure sends the user to login.
            var empId = SessionManager.EmployeeID;
        }
        catch
        {
            Response.Redirect(ResolveUrl("~/LogIn.aspx"));
        }
        try
        {
            var empId = SessionManager.EmployeeID;
            // Only a null company name counts as signed out here. An empty one passes on and just
            // blanks the label below.
            if (SessionManager.CompanyName == null)
            {
                Response.Redirect(ResolveUrl("~/LogIn.aspx"));
            }
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(SessionManager.CompanyName))
                {
                    this.lblCompanyName.Text = SessionManager.CompanyName;
                    // The dropdown is built only when a company name is present.
                    BindMenu();
                }
                else
                {
                    this.lblCompanyName.Text = "";
                }

                if (!string.IsNullOrEmpty(SessionManager.EmployeeName))
                {
                    // FirstOrDefault takes the first character of the name, so a name starting
                    // with 'M' shows "M" as the avatar letter.
                    var firstChar = SessionManager.EmployeeName.FirstOrDefault();
                    this.lblLoginName.Text = firstChar.ToString();
                    this.lblEmployeeName.Text = SessionManager.EmployeeName;
                }
                else
                {
                    this.lblLoginName.Text = "";
                    this.lblEmployeeName.Text = "";
                }

                if (!string.IsNullOrEmpty(SessionManager.ProjectName))
                {
                    // Only the first word is shown, and the full name goes in the tooltip. For
                    // example, "Field Ops Central" shows "Field".
                    this.lblMenuName.Text = SessionManager.ProjectName.Split(' ')[0];
                    lblMenuName.ToolTip = SessionManager.ProjectName;
                }

                else
                {
                    lblMenuName.Text = string.Empty;
                    lblMenuName.ToolTip = string.Empty;
                }
            }
        }
        catch
        {
            Response.Redirect(ResolveUrl("~/LogIn.aspx"));
        }
        try
        {
            // With no session photo, imgUser keeps the ImageUrl set in its markup.
            if (!string.IsNullOrEmpty(SessionManager.EmployeePhoto))
            {
                imgUser.ImageUrl = SessionManager.EmployeePhoto;
            }
        }
        catch
        {
            Response.Redirect(ResolveUrl("~/LogIn.aspx"));
        }
    }


    protected void lnkLogOut_ServerClick(object sender, EventArgs e)
    {
        // This must run before Session.Clear, because it reads EmployeeID from the session.
        TransactionManager.UpdateActiveSession(SessionManager.EmployeeID);
        Session.Clear();
        Session.Abandon();
        // Sends the session cookie back with an empty value, so the browser no longer carries the
        // abandoned session's ID.
        Response.Cookies.Add(new HttpCookie("ASP.NET_SessionId", ""));
        Response.Redirect(ResolveUrl("~/LogIn.aspx"));
    }

    #endregion

    #region Method

    private void BindMenu()
    {
        try
        {
            String projectName = string.Empty;
            if (Session["ProjectName"] != null)
            {
                projectName = SessionManager.ProjectName;
            }
            DataSet ds = InformationManager.GetMenuList(projectName, SessionManager.EmployeeID);

            // The contents within the <ul></ul> is the HTML Code for this menu.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Get the records where the ParentID is null. These are our top level menu items.
                DataRow[] drMainMenu = ds.Tables[0].Select("ParentID is null");
                if (drMainMenu != null && drMainMenu.Length > 0)
                {
                    DataTable dtMainMenu = drMainMenu.CopyToDataTable();

                        // Get the Current Filename
                        String currentPage = Path.GetFileName(Request.Path);
                        string html = string.Empty;
                        // Loop through each item in the top level menu. 

                        string[] currentPageParts;
                        foreach (DataRow dr in dtMainMenu.Rows)
                        {
                            currentPageParts = currentPage.Split('.');

                            // Check if current page is menu page
                            if (currentPageParts[0] == dr["Text"].ToString())
                            {
                                // Top-level items are written only when they have a Url. A
                                // matching and a non-matching page produce the same anchor.
                                if (!String.IsNullOrEmpty(dr["Url"].ToString()))
                                {
                                    // ResolveUrl on "~/" + Url turns the stored path into one
                                    // rooted at the application.
                                    html = html + " <a class='dropdown-item' href='" + ResolveUrl("~/" + dr["Url"].ToString()) + "'>" + dr["Text"].ToString() + " </a>";
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(dr["Url"].ToString()))
                                {
                                    html = html + " <a class='dropdown-item' href='" + ResolveUrl("~/" + dr["Url"].ToString()) + "'>" + dr["Text"].ToString() + " </a>";
                                }
                            }

                            // Get Sub menus. I.e. the rows that has the parent ID equal to the current parent menu id. 
                            DataRow[] drSubMenu = ds.Tables[0].Select("ParentId='" + dr["MenuId"].ToString() + "'");
                            if (drSubMenu != null && drSubMenu.Length > 0)
                            {
                                // There is submenu(s) available, loop through them and add the menu item.
                                DataTable dtSubMenu = drSubMenu.CopyToDataTable();
                                // Check if we have rows available in the Sub Menu
                                if (dtSubMenu.Rows.Count > 0 && dtSubMenu != null)
                                {
                                    // Child anchors are written without checking Url, unlike
                                    // top-level items.
                                    for (int i = 0; i < dtSubMenu.Rows.Count; i++)
                                    {
                                        currentPageParts = currentPage.Split('.');

                                        // Check for active state
                                        if (currentPageParts[0] == dtSubMenu.Rows[i]["Text"].ToString())
                                        {
                                            html = html + " <a class='dropdown-item' href='" + ResolveUrl("~/" + dtSubMenu.Rows[i]["Url"].ToString()) + "'>" + dtSubMenu.Rows[i]["Text"].ToString() + " </a>";
                                        }
                                        else
                                        {
                                            html = html + " <a class='dropdown-item' href='" + ResolveUrl("~/" + dtSubMenu.Rows[i]["Url"].ToString()) + "'>" + dtSubMenu.Rows[i]["Text"].ToString() + " </a>";
                                        }
                                    }
                                }
                            }
                        }

                        // The whole dropdown is replaced in one assignment to ulMenu's Text.
                        ulMenu.Text = html;
                }
            }

        }
        catch (Exception ex)
        {
            // Exceptions are written to console output, and the dropdown keeps its previous
            // content.
            Console.WriteLine(ex.ToString());
        }
        
    }

    #endregion
}
