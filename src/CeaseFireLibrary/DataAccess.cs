/*
 * Runs parameterized SQL through a provider chosen from configuration. The static fields resolve
 * the connection string and its provider factory once. CreateCommand builds a command on a new,
 * unopened connection. Each public method runs one command and disposes that connection before it
 * returns.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace CeaseFireLibrary
{
    internal static class DataAccess
    {
        #region Property

        /// <summary>
        /// This is read once when the type initializes. If the named entry is absent, this is null,
        /// the next line throws, and the first use of the class fails with a
        /// TypeInitializationException.
        /// </summary>
        private static readonly ConnectionStringSettings Settings = ConfigurationManager.ConnectionStrings["CeaseFire"];
        private static readonly DbProviderFactory Factory = DbProviderFactories.GetFactory(Settings.ProviderName);

        #endregion

        #region Methods

        private static DbCommand CreateCommand(string sql, object[] parameters)
        {
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = Settings.ConnectionString;
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = parameters[i];
                command.Parameters.Add(parameter);
            }
            return command;
        }

        public static DataSet GetDataSet(string sql, params object[] parameters)
        {
            DbCommand command = CreateCommand(sql, parameters);
            // Fill opens a closed connection and closes it again itself; the using block then
            // disposes it.
            using (command.Connection)
            using (DbDataAdapter adapter = Factory.CreateDataAdapter())
            {
                DataSet ds = new DataSet();
                adapter.SelectCommand = command;
                adapter.Fill(ds);
                return ds;
            }
        }

        public static int ExecuteNonQuery(string sql, params object[] parameters)
        {
            DbCommand command = CreateCommand(sql, parameters);
            using (command.Connection)
            {
                // Unlike Fill, ExecuteNonQuery needs the connection opened first; it returns the
                // affected row count.
                command.Connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
