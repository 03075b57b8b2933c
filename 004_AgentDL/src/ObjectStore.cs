/*
 * Base for the table stores. The constructor opens one OLE DB connection and shares it, together
 * with a single command object, with the subclasses, whose methods set CommandText before each
 * execution. Dispose closes and releases both, and each subclass supplies its own CreateTable and
 * TruncateTable.
 */
using NLog;
using System;
using System.Data;
using System.Data.OleDb;

namespace Agent.DL
{
    public abstract class ObjectStore: IDisposable
    {
        protected OleDbConnection conn; 
        protected OleDbCommand cmd;
        private string _connectionString = "";
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public abstract DLResponse CreateTable();

        public abstract DLResponse TruncateTable();

        public ObjectStore(string connectionString)
        {
            _connectionString = connectionString;
            connect();
        }

        private void connect()
        {
            try
            {
                // The null check makes connect do nothing once a connection exists; open failures
                // are logged and rethrown to the constructor's caller.
                if (conn == null)
                {
                    conn = new OleDbConnection(_connectionString);
                    conn.Open();
                    cmd = conn.CreateCommand();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                throw ex;
            }
            
        }

        public void Dispose()
        {
            try
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                    cmd.Dispose();
                    conn.Dispose();
                    // Setting conn to null makes a second call to Dispose do nothing.
                    conn = null;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                throw ex;
            }
        }
    }
}
