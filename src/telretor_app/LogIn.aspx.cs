/*
 * Handles the sign-in button: it checks both fields, looks the employee up by login ID and
 * password, copies the row into session, flags the session active, then redirects to the
 * dashboard.
 */
using CeaseFireLibrary;
using System;
using System.Data;
using System.Web.UI;

public partial class LogIn : Page
{
    #region Events

    protected void btnLogIn_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtLoginID.Text) || string.IsNullOrEmpty(txtPassword.Text))
        {
            Message1.Show(Message.MessageType.Error, "Enter the login ID and the password.");
            return;
        }

        DataSet ds = InformationManager.GetEmployeeLogin(txtLoginID.Text, txtPassword.Text);
        // One message covers both an unknown login ID and a wrong password.
        if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
        {
            Message1.Show(Message.MessageType.Error, "Invalid login ID or password.");
            return;
        }

        DataRow dr = ds.Tables[0].Rows[0];
        // Column names must match the SELECT in GetEmployeeLogin. A NULL column yields DBNull,
        // whose ToString gives an empty string.
        SessionManager.EmployeeID = Convert.ToInt32(dr["EmployeeID"]);
        SessionManager.EmployeeName = dr["EmployeeName"].ToString();
        SessionManager.EmployeePhoto = dr["EmployeePhoto"].ToString();
        SessionManager.CompanyName = dr["CompanyName"].ToString();
        SessionManager.CompanyLogo = dr["CompanyLogo"].ToString();
        SessionManager.ProjectName = dr["ProjectName"].ToString();
        TransactionManager.StartActiveSession(SessionManager.EmployeeID);
        Response.Redirect("~/Dashboard.aspx");
    }

    #endregion
}
