/*
 * Static helpers that run SQL against a Firebird or SQL Server connection and return a DataTable,
 * a single value, a row count or an affected-rows flag. Each connection-based helper takes the
 * same shared lock and opens the connection if it is not already open. It then builds a command
 * from the SQL text and parameters, runs it, and closes the connection before returning. Calls are
 * therefore serialised across threads, and after a successful run the connection is left closed.
 * If checking or opening the connection throws, GetConnection builds a fresh connection of the
 * same provider from the application's config, and that one is used instead; the caller's own
 * object is not replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Configuration;
using FirebirdSql.Data.FirebirdClient;

namespace Common
{
    public class IDbUtils
    {

        /// <summary>
        /// One process-wide lock shared by every query helper below, so only one of them talks to a
        /// database at a time, whichever connection it was given.
        /// </summary>
        private static object loc_Object = new object();

        /// <summary>
        /// Builds a parameter through the command's own provider but does not attach it; callers
        /// pass the returned object to cmd.Parameters.Add. It is typed object so it fits the
        /// non-generic parameter collection's Add.
        /// </summary>
        public static object CreateParameter(IDbCommand cmd, string pname, object val)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = pname;
            p.Value = val;
            return p;
        }

        /// <summary>
        /// Fills the data set through an adapter the caller has already configured, then renames
        /// the result table. The adapter names the first table it creates "Table", so that name is
        /// looked up here; if no such table exists, the lookup gives null and the rename throws.
        /// </summary>
        public static DataTable Fill(IDbDataAdapter adapter, DataSet set, string newTableName)
        {
            adapter.Fill(set);
            DataTable table = set.Tables["Table"];
            table.TableName = newTableName;
            return table;
        }

        public static DataTable Fill(IDbConnection conn, string sql, string newTable, bool isFirebird)
        {
            lock (loc_Object)
            {
                // Reading State or calling Open can throw for a connection that was used before;
                // any such failure falls through to the catch, which swaps in a new connection.
                try
                {
                    //<<<< for some reason 'conn.State' produce exception on second call !!!?!
                    if (conn.State != ConnectionState.Open && conn.State != ConnectionState.Connecting)
                    {
                        conn.Open();
                    }
                }
                catch
                {
                    // The replacement keeps the provider of the failed connection, but its
                    // settings come from the executable's config file rather than the old
                    // connection string, and only the local variable changes.
                    bool useFirebird = (conn is FirebirdSql.Data.FirebirdClient.FbConnection);
                    conn = GetConnection(useFirebird);
                    conn.Open();
                }

                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;

                IDbDataAdapter adapter;

                // The adapter follows the isFirebird flag rather than the connection's actual
                // type, so the flag must match the connection passed in.
                if (isFirebird)
                    adapter = new FbDataAdapter();
                else
                    adapter = new System.Data.SqlClient.SqlDataAdapter();

                adapter.SelectCommand = cmd;
                DataSet set = new DataSet();
                adapter.Fill(set);
                // Only the first result set is returned, renamed to newTable; any further result
                // sets are dropped with the DataSet.
                DataTable table = set.Tables[0];
                table.TableName = newTable;

                // Closing here means the next call reopens the connection through the State check
                // above.
                conn.Close();

                return table;
            }
        }

        /// <summary>
        /// Same flow as the overload above, but it takes named parameters and picks the adapter
        /// from the runtime connection type. A null dictionary runs the SQL with no parameters.
        /// </summary>
        public static DataTable Fill(IDbConnection conn, string sql, string newTable, Dictionary<string, object> parameters)
        {
            lock (loc_Object)
            {
                try
                {
                    //<<<< for some reason 'conn.State' produce exception on second call !!!?!
                    if (conn.State != ConnectionState.Open && conn.State != ConnectionState.Connecting)
                    {
                        conn.Open();
                    }
                }
                catch
                {
                    bool useFirebird = (conn is FirebirdSql.Data.FirebirdClient.FbConnection);
                    conn = GetConnection(useFirebird);
                    conn.Open();
                }

                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;

                if (parameters != null)
                {
                    // Keys are copied to an array first; each key is the parameter name as written
                    // in the SQL, and its value is attached through AddParameter.
                    foreach (string param in parameters.Keys.ToArray())
                    {
                        cmd.AddParameter(param, parameters[param]);
                    }
                }


                IDbDataAdapter adapter;

                if (conn is FbConnection)
                    adapter = new FbDataAdapter();
                else
                    adapter = new System.Data.SqlClient.SqlDataAdapter();

                adapter.SelectCommand = cmd;
                DataSet set = new DataSet();
                adapter.Fill(set);
                DataTable table = set.Tables[0];
                table.TableName = newTable;

                conn.Close();

                return table;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows. A NULL
        /// column comes back as DBNull.Value rather than null, so callers must check for both.
        /// </summary>
        public static object GetValue(IDbConnection conn, string sql, Dictionary<string, object> parameters)
        {
            lock (loc_Object)
            {
                try
                {
                    //<<<< for some reason 'conn.State' produce exception on second call !!!?!
                    if (conn.State != ConnectionState.Open && conn.State != ConnectionState.Connecting)
                    {
                        conn.Open();
                    }
                }
                catch
                {
                    bool useFirebird = (conn is FirebirdSql.Data.FirebirdClient.FbConnection);
                    conn = GetConnection(useFirebird);
                    conn.Open();
                }

                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;

                if (parameters != null)
                {
                    foreach (string param in parameters.Keys.ToArray())
                    {
                        cmd.AddParameter(param, parameters[param]);
                    }
                }

                object retVal = null;

                IDataReader reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    retVal = reader[0];
                }

                reader.Close();
                reader.Dispose();
                conn.Close();

                return retVal;
            }
        }

        /// <summary>
        /// Runs a statement with ready-made provider parameters and reports whether it touched any
        /// row. ExecuteNonQuery returns -1 for statements that do not affect rows, which also gives
        /// false, as does an UPDATE matching zero rows.
        /// </summary>
        public static bool ExecuteNonQuery(IDbConnection conn, string sql, params DbParameter[] parameters)
        {
            lock (loc_Object)
            {
                try
                {
                    //<<<< for some reason 'conn.State' produce exception on second call !!!?!
                    if (conn.State != ConnectionState.Open && conn.State != ConnectionState.Connecting)
                    {
                        conn.Open();
                    }
                }
                catch
                {
                    bool useFirebird = (conn is FirebirdSql.Data.FirebirdClient.FbConnection);
                    conn = GetConnection(useFirebird);
                    conn.Open();
                }

                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;

                if (parameters != null)
                {
                    // Parameters are added as given, so they must be of the connection's own
                    // provider type for its parameter collection to accept them.
                    for (int x = 0; x < parameters.Length; x++)
                        cmd.Parameters.Add(parameters[x]);
                }

                int nRec = cmd.ExecuteNonQuery();

                conn.Close();

                return (nRec > 0);
            }
            
        }

        /// <summary>
        /// Dictionary-based twin of the method above, with the same result: true only when at least
        /// one row changed.
        /// </summary>
        public static bool ExecuteNonQuery(IDbConnection conn, string sql, Dictionary<string, object> parameters)
        {
            lock (loc_Object)
            {
                try
                {
                    //<<<< for some reason 'conn.State' produce exception on second call !!!?!
                    if (conn.State != ConnectionState.Open && conn.State != ConnectionState.Connecting)
                    {
                        conn.Open();
                    }
                }
                catch
                {
                    bool useFirebird = (conn is FirebirdSql.Data.FirebirdClient.FbConnection);
                    conn = GetConnection(useFirebird);
                    conn.Open();
                }

                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;

                if (parameters != null)
                {
                    foreach (string param in parameters.Keys.ToArray())
                    {
                        cmd.AddParameter(param, parameters[param]);
                    }
                }

                int nRec = cmd.ExecuteNonQuery();

                conn.Close();

                return (nRec > 0);
            }
        }

		/// <summary>
		/// Expects SQL whose first column of the first row is a count. Convert.ToInt32 turns a null
		/// scalar (no rows) into 0 and converts numeric types, so a long 42 becomes 42; it throws
		/// on DBNull.
		/// </summary>
		public static int GetRecordCount(IDbConnection conn, string sql, Dictionary<string, object> parameters)
		{
			lock (loc_Object)
			{
				try
				{
					//<<<< for some reason 'conn.State' produce exception on second call !!!?!
					if (conn.State != ConnectionState.Open && conn.State != ConnectionState.Connecting)
						conn.Open();
				}
				catch
				{
					bool useFirebird = (conn is FirebirdSql.Data.FirebirdClient.FbConnection);
					conn = GetConnection(useFirebird);
					conn.Open();
				}

				IDbCommand cmd = conn.CreateCommand();
				cmd.CommandText = sql;

				if (parameters != null)
				{
					foreach (string param in parameters.Keys.ToArray())
					{
						cmd.AddParameter(param, parameters[param]);
					}
				}

				int count = Convert.ToInt32(cmd.ExecuteScalar());

				conn.Close();

				return count;
			}
		}


        /// <summary>
        /// Builds, but does not open, a connection from the appSettings of the running executable's
        /// config file, which is read afresh on each call. A missing key makes the Settings lookup
        /// return null, and the .Value access then throws.
        /// </summary>
        public static IDbConnection GetConnection(bool useFirebird)
        {
            IDbConnection conn = null;
            Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);

            string connectionString = "";

            if (useFirebird)
            {
                // The database path is FBPath and FBDbName joined by a backslash, so FBPath C:\Db
                // and FBDbName main.fdb give Database=C:\Db\main.fdb; pooling is turned off for
                // these connections.
                connectionString = string.Format("Server={0};Port={1};Database={2}\\{3};User={4};password={5};ServerType=0;Pooling=false",
                config.AppSettings.Settings["FBServer"].Value,
                config.AppSettings.Settings["FBPort"].Value,
                config.AppSettings.Settings["FBPath"].Value,
                config.AppSettings.Settings["FBDbName"].Value,
                config.AppSettings.Settings["FBUserName"].Value,
                config.AppSettings.Settings["FBPassword"].Value);

                conn = new FbConnection(connectionString);
            }
            else
            {
                // SqlTrustedConnect must hold text that Convert.ToBoolean accepts, such as True or
                // false. True selects Windows authentication; otherwise the stored SQL login and
                // password are used.
                if(Convert.ToBoolean(config.AppSettings.Settings["SqlTrustedConnect"].Value))
                {
                    connectionString = string.Format("Server={0};Database={1};Integrated Security=SSPI;", 
                        config.AppSettings.Settings["SqlServer"].Value,
                        config.AppSettings.Settings["SqlDbName"].Value);
                }
                else
                {
                    connectionString = string.Format("Server={0};Database={1};User ID={2};Password={3};Trusted_Connection=False",
                    config.AppSettings.Settings["SqlServer"].Value,
                    config.AppSettings.Settings["SqlDbName"].Value,
                    config.AppSettings.Settings["SqlUserName"].Value,
                    config.AppSettings.Settings["SqlPassword"].Value);
                }
                

                conn = new SqlConnection(connectionString);
            }
            
            
            return conn;
        }
    }
}
