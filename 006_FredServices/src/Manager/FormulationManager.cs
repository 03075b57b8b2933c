/*
 * Looks up the description, singular, plural and verb for a dosage-form abbreviation in the form
 * table. It returns an hdForm that always carries the abbreviation passed in.
 */
using System.Data;
using System.Data.OleDb;
using NLog;
using HealthDataModel;

namespace FredServices.Manager
{
    public class FormulationManager
    {
        private const string TABLE_NAME = "form";

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static hdForm GetFormulation(OleDbConnection conn, string abbrev)
        {
            hdForm ff = new hdForm();
            ff.Abbrev = abbrev;

            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, @"select fdesc, fsingular, fplural, fverb from form where fabbrev = ?");
            cmd.Parameters.Add("fabbrev", OleDbType.VarChar).Value = abbrev;
            OleDbDataReader dr = cmd.ExecuteReader();
            // With no matching row the other fields keep hdForm's defaults. GetString throws if
            // any of the four columns is null.
            if (dr.Read())
            {
                ff.Description = dr.GetString(0);
                ff.Singular = dr.GetString(1);
                ff.Plural = dr.GetString(2);
                ff.Verb = dr.GetString(3);
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            return ff;
        }
    }
}
