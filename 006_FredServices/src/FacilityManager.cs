/*
 * Reads and maintains facility rows in the nursing table over a connection the caller supplies,
 * opening it when needed and leaving it open. A facility counts as active while its nendate equals
 * 1899-12-30. DeleteFacility writes the current time there instead of removing the row, so
 * LoadFacilities with showActiveOnly hides the facility from then on. Rows travel either as typed
 * dbFRED.nursingRow objects filled through a data adapter or as hdFacility objects read from a
 * data reader. Both UpdateFacility overloads bind fourteen values plus the code to the same
 * positional update, and the hdFacility overload first reads the stored row to keep the fields it
 * does not carry.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NLog;
using HealthDataModel;

namespace FredServices
{
    public class FacilityManager
    {
        /// <summary>
        /// Used both as the Fill source name and as the dbFRED table that receives the rows.
        /// </summary>
        public const string TABLE_NAME = "nursing";

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static dbFRED.nursingDataTable LoadFacilities(OleDbConnection conn, bool showActiveOnly)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            string strSQL = @"select ncode, nname, naddress, nsuburb, npcode, nphone, nfax, ntimeslot1, ntimeslot2, ntimeslot3, ntimeslot4, ntimeslot5, ntimeslot6, ntimeslot7, ntimeslot8, nendate from nursing order by nname";
            // Both statements select the same columns in the same order; only the active filter
            // differs.
            if (showActiveOnly)
            {
                strSQL = @"select ncode, nname, naddress, nsuburb, npcode, nphone, nfax, ntimeslot1, ntimeslot2, ntimeslot3, ntimeslot4, ntimeslot5, ntimeslot6, ntimeslot7, ntimeslot8, nendate from nursing where nendate = ? order by nname";
            }
            OleDbCommand cmd = Utils.GetCommand(conn, strSQL);
            if (showActiveOnly)
            {
                // The active marker: rows still holding this fixed date are returned, and rows
                // end-dated by DeleteFacility are not.
                cmd.Parameters.Add(new OleDbParameter("nendate", OleDbType.Date)).Value = new DateTime(1899, 12, 30);
            }

            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            dbFRED fredDS = new dbFRED();
            da.Fill(fredDS, TABLE_NAME);
            // The returned table belongs to a dataset created in this call.
            Utils.TrimDataTable(fredDS.nursing);
            return fredDS.nursing;
        }

        public static dbFRED.nursingRow GetFacilityRow(OleDbConnection conn, string ncode)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, @"select ncode, nname, naddress, nsuburb, npcode, nphone, nfax, ntimeslot1, ntimeslot2, ntimeslot3, ntimeslot4, ntimeslot5, ntimeslot6, ntimeslot7, ntimeslot8, nendate from nursing where ncode = ?");
            cmd.Parameters.Add("ncode", OleDbType.VarChar).Value = ncode;

            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            dbFRED fredDS = new dbFRED();
            da.Fill(fredDS, TABLE_NAME);
            // Only the first matching row is returned, or null when there is none. The row lives
            // in a dataset created for this call.
            if (fredDS.nursing.Count > 0)
            {
                Utils.TrimDataRow(fredDS.nursing[0]);
                return fredDS.nursing[0];
            }
            else
            {
                return null;
            }
        }

        public static hdFacility GetFredFacility(OleDbConnection conn, string ncode)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            hdFacility fac = new hdFacility();
            OleDbCommand cmd = Utils.GetCommand(conn, @"select ncode, nname, ntimeslot1, ntimeslot2, ntimeslot3, ntimeslot4, ntimeslot5, ntimeslot6, ntimeslot7, ntimeslot8, nendate from nursing where ncode = ?");
            cmd.Parameters.Add("ncode", OleDbType.VarChar).Value = ncode;

            OleDbDataReader dr = cmd.ExecuteReader();
            // When no row matches, the empty hdFacility is returned with no fields set. GetString
            // throws if any selected text column is null, and unlike GetFacilityRow these values
            // are not trimmed.
            if (dr.Read())
            {
                fac.Code = dr.GetString(0);
                fac.Name = dr.GetString(1);
                fac.TimeSlot1 = dr.GetString(2);
                fac.TimeSlot2 = dr.GetString(3);
                fac.TimeSlot3 = dr.GetString(4);
                fac.TimeSlot4 = dr.GetString(5);
                fac.TimeSlot5 = dr.GetString(6);
                fac.TimeSlot6 = dr.GetString(7);
                fac.TimeSlot7 = dr.GetString(8);
                fac.TimeSlot8 = dr.GetString(9);
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
            return fac;
        }

        public static void AddFacility(OleDbConnection conn, dbFRED ds, dbFRED.nursingRow facility)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // The empty-code filter lets Fill give ds the nursing schema, and the command builder
            // generates the insert that Update sends for the added row.
            OleDbCommand cmd = Utils.GetCommand(conn, @"select * from nursing where ncode = '' ");
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            new OleDbCommandBuilder(da);
            da.Fill(ds, TABLE_NAME);

            ds.nursing.AddnursingRow(facility);
            da.Update(ds.nursing);
        }
        public static void AddFacility(OleDbConnection conn, hdFacility fac)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, @"select * from nursing where ncode = '' ");
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            new OleDbCommandBuilder(da);
            dbFRED fredDs = new dbFRED();
            // Only the code and name are taken from fac, and Utils.FillDBNull is called on the row
            // before it is added.
            dbFRED.nursingRow row = fredDs.nursing.NewnursingRow();
            row.ncode = fac.Code;
            row.nname = fac.Name;

            Utils.FillDBNull(ref row);

            // The row is attached only after Fill, so Update sees it as the added row to insert.
            da.Fill(fredDs, TABLE_NAME);

            fredDs.nursing.AddnursingRow(row);
            da.Update(fredDs.nursing);
        }
        public static void UpdateFacility(OleDbConnection conn, dbFRED.nursingRow nursing)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // The values are bound positionally, so the Adds below must keep the order of the
            // placeholders. nendate is not in the statement, so an update never changes whether a
            // facility is active.
            OleDbCommand cmd = Utils.GetCommand(conn, @"update nursing set nname=?, naddress=?, nsuburb=?, npcode=?, nphone=?, nfax=?, ntimeslot1=?, ntimeslot2=?, ntimeslot3=?, ntimeslot4=?, ntimeslot5=?, ntimeslot6=?, ntimeslot7=?, ntimeslot8=? where ncode= ? ");
            cmd.Parameters.Add("nname", OleDbType.VarChar).Value = nursing.nname;
            cmd.Parameters.Add("naddress", OleDbType.VarChar).Value = nursing.naddress;
            cmd.Parameters.Add("nsuburb", OleDbType.VarChar).Value = nursing.nsuburb;
            // The postcode is bound as Decimal, unlike the text columns around it.
            cmd.Parameters.Add("npcode", OleDbType.Decimal).Value = nursing.npcode;
            cmd.Parameters.Add("nphone", OleDbType.VarChar).Value = nursing.nphone;
            cmd.Parameters.Add("nfax", OleDbType.VarChar).Value = nursing.nfax;

            cmd.Parameters.Add("ntimeslot1", OleDbType.VarChar).Value = nursing.ntimeslot1;
            cmd.Parameters.Add("ntimeslot2", OleDbType.VarChar).Value = nursing.ntimeslot2;
            cmd.Parameters.Add("ntimeslot3", OleDbType.VarChar).Value = nursing.ntimeslot3;
            cmd.Parameters.Add("ntimeslot4", OleDbType.VarChar).Value = nursing.ntimeslot4;
            cmd.Parameters.Add("ntimeslot5", OleDbType.VarChar).Value = nursing.ntimeslot5;
            cmd.Parameters.Add("ntimeslot6", OleDbType.VarChar).Value = nursing.ntimeslot6;
            cmd.Parameters.Add("ntimeslot7", OleDbType.VarChar).Value = nursing.ntimeslot7;
            cmd.Parameters.Add("ntimeslot8", OleDbType.VarChar).Value = nursing.ntimeslot8;

            cmd.Parameters.Add("ncode", OleDbType.VarChar).Value = nursing.ncode;
            cmd.ExecuteNonQuery();

        }

        public static void DeleteFacility(OleDbConnection conn, string ncode)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, "update nursing set nendate = ?  where ncode = ?");
            // Soft delete: the row stays, and only its end date moves from the active marker to
            // the current time.
            cmd.Parameters.Add("nendate", OleDbType.Date).Value = DateTime.Now;
            cmd.Parameters.Add("ncode", OleDbType.VarChar).Value = ncode;
            cmd.ExecuteNonQuery();
        }

        public static void UpdateFacility(OleDbConnection conn, hdFacility fac)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, @"update nursing set nname=?, naddress=?, nsuburb=?, npcode=?, nphone=?, nfax=?, ntimeslot1=?, ntimeslot2=?, ntimeslot3=?, ntimeslot4=?, ntimeslot5=?, ntimeslot6=?, ntimeslot7=?, ntimeslot8=? where ncode= ? ");
            // The name and all eight time slots are taken from fac. The address, suburb,
            // postcode, phone and fax keep their stored values.
            dbFRED.nursingRow existing = GetFacilityRow(conn, fac.Code);
            // GetFacilityRow runs its own query on this connection before the update executes. If
            // it finds nothing, the fallback values are bound, but since no row has fac.Code the
            // update then changes nothing.
            cmd.Parameters.Add("nname", OleDbType.VarChar).Value = fac.Name;
            cmd.Parameters.Add("naddress", OleDbType.VarChar).Value = existing != null ? existing["naddress"] : (object)"";
            cmd.Parameters.Add("nsuburb", OleDbType.VarChar).Value = existing != null ? existing["nsuburb"] : (object)"";
            cmd.Parameters.Add("npcode", OleDbType.Decimal).Value = existing != null ? existing["npcode"] : (object)0;
            cmd.Parameters.Add("nphone", OleDbType.VarChar).Value = existing != null ? existing["nphone"] : (object)"";
            cmd.Parameters.Add("nfax", OleDbType.VarChar).Value = existing != null ? existing["nfax"] : (object)"";

            cmd.Parameters.Add("ntimeslot1", OleDbType.VarChar).Value = fac.TimeSlot1;
            cmd.Parameters.Add("ntimeslot2", OleDbType.VarChar).Value = fac.TimeSlot2;
            cmd.Parameters.Add("ntimeslot3", OleDbType.VarChar).Value = fac.TimeSlot3;
            cmd.Parameters.Add("ntimeslot4", OleDbType.VarChar).Value = fac.TimeSlot4;
            cmd.Parameters.Add("ntimeslot5", OleDbType.VarChar).Value = fac.TimeSlot5;
            cmd.Parameters.Add("ntimeslot6", OleDbType.VarChar).Value = fac.TimeSlot6;
            cmd.Parameters.Add("ntimeslot7", OleDbType.VarChar).Value = fac.TimeSlot7;
            cmd.Parameters.Add("ntimeslot8", OleDbType.VarChar).Value = fac.TimeSlot8;

            cmd.Parameters.Add("ncode", OleDbType.VarChar).Value = fac.Code;
            cmd.ExecuteNonQuery();
        }

    }
}
