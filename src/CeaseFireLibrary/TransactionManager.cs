/*
 * Sets Employee.IsActiveSession for one employee, to 1 on start and 0 on update, returning the
 * affected row count, which is 0 for an unknown ID.
 */
namespace CeaseFireLibrary
{
    public static class TransactionManager
    {
        #region Methods

        public static int StartActiveSession(int employeeID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE Employee SET IsActiveSession = 1 WHERE EmployeeID = @p0", employeeID);
        }

        public static int UpdateActiveSession(int employeeID)
        {
            return DataAccess.ExecuteNonQuery("UPDATE Employee SET IsActiveSession = 0 WHERE EmployeeID = @p0", employeeID);
        }

        #endregion
    }
}
