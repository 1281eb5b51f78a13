/*
 * Builds the sidebar navigation markup on the first request of a signed-in session. Page_Load
 * treats a missing CompanyName in session as not signed in and redirects to the login page;
 * otherwise it calls BindMenu and sets the logo from the session or a default image. BindMenu
 * loads menu rows for the current project and employee. Rows with a null ParentID become top-level
 * items, and rows whose ParentId equals an item's MenuId become that item's children. It joins
 * list items, Material icon names and collapse containers into one HTML string and writes it into
 * ulMenu.
 */
using CeaseFireLibrary;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;


public partial class Leftmenu : UserControl
{
protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Menu and logo are set only on the first request; postbacks skip this block entirely.
            if (!IsPostBack)
            {
                // A CompanyName value in session is the only sign of a login that this control
                // checks.
                if (Session["CompanyName"] != null)
                {
                    BindMenu();
                }
                else
                {
                    Response.Redirect("~/LogIn.aspx");
                }

                // An empty or missing session logo falls back to the bundled default image.
                if (!string.IsNullOrEmpty(SessionManager.CompanyLogo))
                {
                    ImgCompanyLogo.Src = SessionManager.CompanyLogo;
                }
                else
                {
                    ImgCompanyLogo.Src = "~/images/logo/CeaseFireLogo.jpg";
                }
            }

        }
        catch (Exception)
        {
            
        }
    }

    private void BindMenu()
    {
        try
        {
            String projectName = string.Empty;
            // The project name stays empty when the session has no ProjectName. The check reads
            // the raw Session entry, while the value itself is read through SessionManager.
            if (Session["ProjectName"] != null)
            {
                projectName = SessionManager.ProjectName;
            }
            // Only the first table of the returned DataSet is read below.
            DataSet ds = InformationManager.GetMenuList(projectName, SessionManager.EmployeeID);

            // The contents within the <ul></ul> is the HTML Code for this menu.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Get the records where the ParentID is null. These are our top level menu items.
                DataRow[] drMainMenu = ds.Tables[0].Select("ParentID is null");
                // CopyToDataTable throws when it is given no rows, so the length check must come
                // before it.
                if (drMainMenu != null && drMainMenu.Length > 0)
                {
                    DataTable dtMainMenu = drMainMenu.CopyToDataTable();

                        // Get the Current Filename
                        String currentPage = Path.GetFileName(Request.Path);
                        // Collects the markup for every top-level item and its children, and is
                        // assigned to the menu once at the end.
                        string html = string.Empty;
                        // Loop through each item in the top level menu. 

                        string[] currentPageParts;
                        foreach (DataRow dr in dtMainMenu.Rows)
                        {
                            // Takes the file name before the first dot, so "Dashboard.aspx" gives
                            // "Dashboard". This is compared case-sensitively with the Text column
                            // to spot the current page.
                            currentPageParts = currentPage.Split('.');

                            // Check if current page is menu page
                            if (currentPageParts[0] == dr["Text"].ToString())
                            {
                                // For the current page's item, the icon ligature is the item's
                                // Text in lower case.
                                html = html + "<li class='nav-item active'>";

                                if (!String.IsNullOrEmpty(dr["Url"].ToString()))
                                {
                                    // The link here is ./Url, relative to the current folder,
                                    // while other items use ../Url.
                                    html = html + " <a class='nav-link d-flex' href=./" + dr["Url"].ToString() + "><i class='material-icons'>" + dr["Text"].ToString().ToLower() + "</i>";
                                }
                                else
                                {
                                    // A current-page item with no Url gets an anchor with no href,
                                    // so it is neither a link nor a collapse toggle.
                                    html = html + " <a class='nav-link d-flex'><i class='material-icons'>" + dr["Text"].ToString().ToLower() + "</i>";
                                }
                            }
                            else
                            {
                                html = html + "<li class='nav-item active'>";

                                // Other items that have a Url are plain links one folder up.
                                if (!String.IsNullOrEmpty(dr["Url"].ToString()))
                                {
                                    string mdlOpt = string.Empty;

                                    // Only texts containing "fms" get a fixed icon here; any other
                                    // text is used, lowercased, as the icon ligature name.
                                    if (dr["Text"].ToString().ToLower().Contains("fms"))
                                    {
                                        mdlOpt = "book";
                                    }

                                    if (!string.IsNullOrEmpty(mdlOpt))
                                    {
                                        html = html + " <a class='nav-link d-flex' href=../" + dr["Url"].ToString() + "><i class='material-icons'>" + mdlOpt + "</i>";
                                    }
                                    else
                                    {
                                        html = html + " <a class='nav-link d-flex' href=../" + dr["Url"].ToString() + "><i class='material-icons'>" + dr["Text"].ToString().ToLower() + "</i>";
                                    }
                                }
                                else
                                {
                                    // Items without a Url become collapse toggles for their
                                    // children. The icon comes from the first keyword found in the
                                    // lowercased Text, in the order below. For example, "Internal
                                    // Items" matches "items" before "internal" and gets
                                    // "category".
                                    string mdlOpt = string.Empty;

                                    if (dr["Text"].ToString().ToLower().Contains("setup"))
                                    {
                                        mdlOpt = "perm_data_setting";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("dashboard"))
                                    {
                                        mdlOpt = "perm_data_setting";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("items"))
                                    {
                                        mdlOpt = "category";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("work"))
                                    {
                                        mdlOpt = "event_seat";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("internal"))
                                    {
                                        mdlOpt = "person_outline";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("fms"))
                                    {
                                        mdlOpt = "perm_data_setting";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("team"))
                                    {
                                        mdlOpt = "people";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("security"))
                                    {
                                        mdlOpt = "security";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("voc") || dr["Text"].ToString().ToLower().Contains("employee feedback"))
                                    {
                                        mdlOpt = "feedback";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("bill"))
                                    {
                                        mdlOpt = "receipt";
                                    }
                                    else if (dr["Text"].ToString().ToLower().Contains("mis") || dr["Text"].ToString().ToLower().Contains("report"))
                                    {
                                        mdlOpt = "format_align_justify";
                                    }
                                    else
                                    {
                                        // Any text that matches no keyword gets the same icon as
                                        // setup and dashboard.
                                        mdlOpt = "perm_data_setting";
                                    }

                                    if (!string.IsNullOrEmpty(mdlOpt))
                                    {
                                        // href '#MenuId' must match the id of the collapse div
                                        // written further down. That is how the toggle finds the
                                        // block it opens.
                                        html = html + " <a class='nav-link d-flex' href='#" + dr["MenuId"].ToString() + "' data-toggle='collapse' aria-expanded='false'><i class='material-icons'>" + mdlOpt + "</i>";
                                    }
                                    else
                                    {
                                        html = html + " <a class='nav-link d-flex' href='#" + dr["MenuId"].ToString() + "' data-toggle='collapse' aria-expanded='false'><i class='material-icons'>" + dr["Text"].ToString().ToLower() + "</i>";
                                    }
                                }
                            }

                            // The visible label goes inside the anchor. The anchor is closed
                            // later, depending on whether the item has children.
                            html = html + "<p>" + dr["Text"].ToString() + "</p>";

                            // Get Sub menus. I.e. the rows that has the parent ID equal to the current parent menu id. 
                            DataRow[] drSubMenu = ds.Tables[0].Select("ParentId='" + dr["MenuId"].ToString() + "'");
                            if (drSubMenu != null && drSubMenu.Length > 0)
                            {
                                // The down-arrow marks the item as expandable. The anchor closes
                                // before the child container, so the container sits inside the li
                                // but outside the link.
                                html = html + "<i class='material-icons'>keyboard_arrow_down</i>";
                                html = html + "</a>";

                                // There is submenu(s) available, loop through them and add the menu item.

                                DataTable dtSubMenu = drSubMenu.CopyToDataTable();
                                // Check if we have rows available in the Sub Menu
                                if (dtSubMenu.Rows.Count > 0 && dtSubMenu != null)
                                {
                                    // This id is the target of the parent's '#MenuId' toggle.
                                    html = html + "<div class='collapse text-center' style='margin:1px 15px 0;' id='" + dr["MenuId"].ToString() + "'>";

                                    html = html + "<div class='card card-body m-0 p-0'>";

                                    html = html + "<ul class='nav flex-column flex-nowrap m-0'>";

                                    // Children are written in the order Select returns them.
                                    for (int i = 0; i < dtSubMenu.Rows.Count; i++)
                                    {
                                        // A child whose Text equals the current page name gets its
                                        // label wrapped in a <p>; other children get plain text.
                                        // Every child links to ../Url.
                                        currentPageParts = currentPage.Split('.');

                                        // Check for active state
                                        if (currentPageParts[0] == dtSubMenu.Rows[i]["Text"].ToString())
                                        {
                                            html = html + "<li class='nav-item'><a class='nav-link d-flex m-0' href=../" + dtSubMenu.Rows[i]["Url"].ToString() + "> <p>" + dtSubMenu.Rows[i]["Text"].ToString() + "</p></a></li>";
                                        }
                                        else
                                        {
                                            html = html + "<li class='nav-item'><a class='nav-link d-flex m-0' href=../" + dtSubMenu.Rows[i]["Url"].ToString() + ">" + dtSubMenu.Rows[i]["Text"].ToString() + "</a></li>";
                                        }
                                    }


                                    // Closes the list, the card div and the collapse div, in
                                    // reverse order of opening.
                                    html = html + "</ul>";

                                    html = html + "</div>";

                                    html = html + "</div>";

                                }
                            }
                            else
                            {
                                // With no children, the anchor is closed straight after the label,
                                // with no arrow.
                                html = html + "</a>";
                            }

                            // Each top-level item closes its own li, whether or not it has
                            // children.
                            html = html + "</li>";
                        }

                        // One assignment replaces whatever the list held before with the assembled
                        // markup.
                        ulMenu.InnerHtml = html;
                    
                }
            }

        }
        catch (Exception ex)
        {
            // Exceptions are written to console output; ulMenu keeps whatever content it had.
            Console.WriteLine(ex.ToString());
        }

    }
}
