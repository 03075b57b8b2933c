/*
 * Looks up a manufacturer's description by its code in the manufact table over OleDb.
 */
namespace FredServices.Manager
{
    using HealthDataModel;
    using NLog;
    using System.Data;
    using System.Data.OleDb;

    public class ManufacturerManager
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Always returns an hdManufacture carrying the given code; Description is set only when a
        /// row matches. The connection is opened if closed and left open.
        /// </summary>
        public static hdManufacture GetManufacturer(OleDbConnection conn, string code)
        {
            hdManufacture manufacture = new hdManufacture {
                Code = code
            };
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            OleDbCommand command = Utils.GetCommand(conn, "select mfdesc from manufact where mfcode = ?");
            command.Parameters.Add("mfcode", OleDbType.VarChar).Value = code;
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                manufacture.Description = Utils.ToZ(reader, 0);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return manufacture;
        }
    }
}
