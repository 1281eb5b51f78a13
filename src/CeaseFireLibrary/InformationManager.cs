/*
 * Reads employee data: the menu items an employee is granted within one project, and sign-in
 * details matched by login ID and a salted password hash. Sign-in takes two queries: first the
 * stored salt, then the joined employee and company row whose Password equals the hash of the
 * given password with that salt.
 */
using System;
using System.Data;
using System.Security.Cryptography;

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
            // An unknown login ID returns no salt row, and the second query then gets null in
            // place of a hash.
            DataTable salt = DataAccess.GetDataSet("SELECT PasswordSalt FROM Employee WHERE LoginID = @p0", loginID).Tables[0];
            return DataAccess.GetDataSet(
                "SELECT e.EmployeeID, e.EmployeeName, e.EmployeePhoto, e.ProjectName, c.CompanyName, c.CompanyLogo " +
                "FROM Employee e INNER JOIN Company c ON c.CompanyID = e.CompanyID " +
                "WHERE e.LoginID = @p0 AND e.Password = @p1",
                loginID, salt.Rows.Count == 0 ? null : HashPassword(password, salt.Rows[0][0].ToString()));
        }

        // PBKDF2 (HMAC-SHA256) hash of the password with the employee's salt, as Employee.Password holds it.
        private static string HashPassword(string password, string salt)
        {
            // The salt must be valid Base64, else FormatException. The 32 derived bytes encode to
            // 44 Base64 characters, and the iteration count must match the one used when the hash
            // was stored.
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 100000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        #endregion
    }
}
