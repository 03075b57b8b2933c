/*
 * Reads and writes rows of the med table over OleDb, through static methods that take the
 * connection from the caller. Every method opens the connection if it is closed and leaves it
 * open. Update, delete and single-row reads identify a row by patient number, refno and drug code
 * together, while AddMed inserts through a data adapter and command builder. Queries use
 * positional ? placeholders, so each parameter is bound by the order it was added, not by its
 * name.
 */
namespace FredServices
{
    using HealthDataModel;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;

    public class MedManager
    {
        public const string TABLE_NAME = "med";
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Inserts one row, which must already belong to ds.med (made with ds.med.NewmedRow), since
        /// ADO.NET adds a row only to the table that created it. Failures are logged and then
        /// thrown on to the caller.
        /// </summary>
        public static void AddMed(OleDbConnection conn, dbFRED ds, dbFRED.medRow med)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            logger.Trace<decimal, string>("adding med {0}, drug {1}", med.mpnumber, med.msdrugcode);
            try
            {
                // The filter mpnumber = -1 loads the column layout along with only those rows for
                // patient -1, if any. The command builder then derives the INSERT that Update runs
                // for the added row.
                OleDbCommand command = Utils.GetCommand(conn, "select * from med where mpnumber  = -1 ");
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                // Constructing the builder attaches it to the adapter, and that link is all
                // adapter.Update needs to get generated commands; no reference is kept.
                new OleDbCommandBuilder(adapter);
                adapter.Fill(ds, "med");
                ds.med.AddmedRow(med);
                adapter.Update(ds.med);
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
                throw exception;
            }
        }

        /// <summary>
        /// Reads one row by patient, refno and drug code into a new hdMedication, and returns the
        /// object with its fields unset when nothing matches. The assignments need a fresh
        /// hdMedication to have a Drug and at least eight Doses. Dosedays is copied as the raw
        /// string here, while the int overload of LoadMeds decodes it.
        /// </summary>
        public static HealthDataModel.hdMedication GetMed(OleDbConnection conn, int pnum, int refno, string drug)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            HealthDataModel.hdMedication medication = new HealthDataModel.hdMedication();
            string commandText = "select mpnumber, mrefno, mstatus, mstartdate, menddate, mfrequency, mdosedays, msdrugcode, msdrugname, msaltname, mssigs, mbeforeb, mafterb, mbeforel, mafterl, mbefored, mafterd, mbedtime, matnight from med where mpnumber = ? and mrefno = ? and msdrugcode=? order by msdrugname";
            OleDbCommand command = Utils.GetCommand(conn, commandText);
            command.Parameters.Add("mpnumber", OleDbType.Decimal).Value = pnum;
            command.Parameters.Add("mrefno", OleDbType.Decimal).Value = Convert.ToDecimal(refno);
            command.Parameters.Add("msdrugcode", OleDbType.VarChar).Value = drug;
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                medication.PatientId = Convert.ToInt32(reader.GetDecimal(0));
                medication.Id = Convert.ToInt32(reader.GetDecimal(1));
                medication.PackType = reader.GetString(2).Trim();
                // The typed getters here throw on a NULL column, so a matched row needs both
                // dates, all eight dose columns and the text columns filled.
                medication.StartDate = new DateTime?(reader.GetDateTime(3));
                medication.EndDate = new DateTime?(reader.GetDateTime(4));
                medication.Frequency = reader.GetString(5);
                medication.Dosedays = reader.GetString(6);
                medication.Drug.Code = reader.GetString(7).Trim();
                medication.Drug.TradeName = reader.GetString(8).Trim();
                medication.Drug.AltName = reader.GetString(9).Trim();
                medication.Direction = reader.GetString(10).Trim();
                medication.Doses[0].Dosage = Convert.ToDouble(reader.GetDecimal(11));
                medication.Doses[1].Dosage = Convert.ToDouble(reader.GetDecimal(12));
                medication.Doses[2].Dosage = Convert.ToDouble(reader.GetDecimal(13));
                medication.Doses[3].Dosage = Convert.ToDouble(reader.GetDecimal(14));
                medication.Doses[4].Dosage = Convert.ToDouble(reader.GetDecimal(15));
                medication.Doses[5].Dosage = Convert.ToDouble(reader.GetDecimal(16));
                medication.Doses[6].Dosage = Convert.ToDouble(reader.GetDecimal(17));
                medication.Doses[7].Dosage = Convert.ToDouble(reader.GetDecimal(18));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return medication;
        }

        /// <summary>
        /// Returns the highest refno stored for the patient, or 0 when the patient has no rows,
        /// because MAX then yields NULL. Example: refnos 1, 2 and 5 give 5, so SaveMedsChanges
        /// assigns 6 to the next added medication.
        /// </summary>
        public static int GetLastRefNo(OleDbConnection conn, decimal pnumber)
        {
            int num = 0;
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string commandText = "select max(mrefno) from med where mpnumber = ?";
            OleDbCommand command = Utils.GetCommand(conn, commandText);
            command.Parameters.Add("mpnumber", OleDbType.Decimal).Value = pnumber;
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.Read() && !reader.IsDBNull(0))
            {
                num = Convert.ToInt32(reader[0]);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return num;
        }

        /// <summary>
        /// Returns the patient's rows, sorted by drug name, as a typed med table from a new dataset
        /// after Utils.TrimDataTable. Overloads are chosen by argument type: a decimal patient
        /// number gets this table and an int gets the list of hdMedication. mdescrptn is not
        /// selected here, so that column stays empty in the result.
        /// </summary>
        public static dbFRED.medDataTable LoadMeds(OleDbConnection conn, decimal pnumber)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string selectCommandText = "select mpnumber, mrefno, mstatus, mstartdate, menddate, mfrequency, mdosedays, msdrugcode, msdrugname, msaltname, mssigs, mbeforeb, mafterb, mbeforel, mafterl, mbefored, mafterd, mbedtime, matnight from med where mpnumber = ? order by msdrugname";
            OleDbCommand command = Utils.GetCommand(conn, selectCommandText);
            command.Parameters.Add(new OleDbParameter("mpnumber", OleDbType.Decimal)).Value = pnumber;
            OleDbDataAdapter adapter = new OleDbDataAdapter(command);
            dbFRED fred = new dbFRED();
            adapter.Fill(fred, "med");
            Utils.TrimDataTable(fred.med);
            return fred.med;
        }

        /// <summary>
        /// Builds one hdMedication per row, sorted by drug name, using the same column-to-dose
        /// order as GetMed. Unlike GetMed, it decodes dosedays through SetDosedays and also reads
        /// mdescrptn.
        /// </summary>
        public static List<HealthDataModel.hdMedication> LoadMeds(OleDbConnection conn, int pnumber)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            string commandText = "select mpnumber, mrefno, mstatus, mstartdate, menddate, mfrequency, mdosedays, msdrugcode, msdrugname, msaltname,  mssigs, mbeforeb, mafterb, mbeforel, mafterl, mbefored, mafterd, mbedtime, matnight, mdescrptn from med where mpnumber = ? order by msdrugname";
            OleDbCommand command = Utils.GetCommand(conn, commandText);
            List<HealthDataModel.hdMedication> list = new List<HealthDataModel.hdMedication>();
            command.Parameters.Add(new OleDbParameter("mpnumber", OleDbType.Decimal)).Value = Convert.ToDecimal(pnumber);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                HealthDataModel.hdMedication medication = new HealthDataModel.hdMedication {
                    PatientId = Convert.ToInt32(reader.GetDecimal(0)),
                    Id = Convert.ToInt32(reader.GetDecimal(1)),
                    PackType = reader.GetString(2).Trim(),
                    StartDate = new DateTime?(reader.GetDateTime(3)),
                    EndDate = new DateTime?(reader.GetDateTime(4)),
                    Frequency = reader.GetString(5)
                };
                string str = reader.GetString(6);
                int dayslot = 0;
                // Each 'Y' calls SetDosedays with its position in the string. The counter advances
                // on every character, so "NYNY" produces 1 and 3.
                foreach (char ch in str)
                {
                    if (ch == 'Y')
                    {
                        medication.SetDosedays(dayslot);
                    }
                    dayslot++;
                }
                medication.Drug.Code = reader.GetString(7).Trim();
                medication.Drug.TradeName = reader.GetString(8).Trim();
                medication.Drug.AltName = reader.GetString(9).Trim();
                medication.Direction = reader.GetString(10).Trim();
                medication.Doses[0].Dosage = Convert.ToDouble(reader.GetDecimal(11));
                medication.Doses[1].Dosage = Convert.ToDouble(reader.GetDecimal(12));
                medication.Doses[2].Dosage = Convert.ToDouble(reader.GetDecimal(13));
                medication.Doses[3].Dosage = Convert.ToDouble(reader.GetDecimal(14));
                medication.Doses[4].Dosage = Convert.ToDouble(reader.GetDecimal(15));
                medication.Doses[5].Dosage = Convert.ToDouble(reader.GetDecimal(16));
                medication.Doses[6].Dosage = Convert.ToDouble(reader.GetDecimal(17));
                medication.Doses[7].Dosage = Convert.ToDouble(reader.GetDecimal(18));
                // mdescrptn holds the text SaveMedsChanges stores from imgGuid; a NULL becomes an
                // empty string so SignatureUID is never null.
                if (reader.IsDBNull(19))
                {
                    medication.SignatureUID = "";
                }
                else
                {
                    medication.SignatureUID = reader.GetString(19);
                }
                list.Add(medication);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return list;
        }

        /// <summary>
        /// Rewrites all non-key columns of the row matched by mpnumber, mrefno and msdrugcode. The
        /// 20 Add calls must stay in the order of the ? marks: 17 SET values, then the three WHERE
        /// keys. Because the drug code is part of the match, it cannot be changed here. When no row
        /// matches, nothing is written and no error is raised, since the affected count is ignored.
        /// </summary>
        public static void UpdateMed(OleDbConnection conn, dbFRED.medRow med)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            logger.Debug<decimal, string>("updating med {0}, drug {1}", med.mpnumber, med.msdrugname);
            string commandText = "update med set mstatus=?, mstartdate=?, menddate=?, mfrequency=?, mdosedays=?, msdrugname=?, msaltname=?, mssigs=?,  mbeforeb=?, mafterb=?, mbeforel=?, mafterl=?, mbefored=?, mafterd=?, mbedtime=?, matnight=?, mdescrptn=? where mpnumber = ? and mrefno = ? and msdrugcode=?";
            OleDbCommand command = Utils.GetCommand(conn, commandText);
            command.Parameters.Add("mstatus", OleDbType.VarChar).Value = med.mstatus;
            command.Parameters.Add("mstartdate", OleDbType.Date).Value = med.mstartdate;
            command.Parameters.Add("menddate", OleDbType.Date).Value = med.menddate;
            command.Parameters.Add("mfrequency", OleDbType.VarChar).Value = med.mfrequency;
            command.Parameters.Add("mdosedays", OleDbType.VarChar).Value = med.mdosedays;
            command.Parameters.Add("msdrugname", OleDbType.VarChar).Value = med.msdrugname;
            command.Parameters.Add("msaltname", OleDbType.VarChar).Value = med.msaltname;
            command.Parameters.Add("mssigs", OleDbType.VarChar).Value = med.mssigs;
            command.Parameters.Add("mbeforeb", OleDbType.Decimal).Value = med.mbeforeb;
            command.Parameters.Add("mafterb", OleDbType.Decimal).Value = med.mafterb;
            command.Parameters.Add("mbeforel", OleDbType.Decimal).Value = med.mbeforel;
            command.Parameters.Add("mafterl", OleDbType.Decimal).Value = med.mafterl;
            command.Parameters.Add("mbefored", OleDbType.Decimal).Value = med.mbefored;
            command.Parameters.Add("mafterd", OleDbType.Decimal).Value = med.mafterd;
            command.Parameters.Add("mbedtime", OleDbType.Decimal).Value = med.mbedtime;
            command.Parameters.Add("matnight", OleDbType.Decimal).Value = med.matnight;
            command.Parameters.Add("mdescrptn", OleDbType.VarChar).Value = med.mdescrptn;
            command.Parameters.Add("mpnumber", OleDbType.Decimal).Value = med.mpnumber;
            command.Parameters.Add("mrefno", OleDbType.Decimal).Value = med.mrefno;
            command.Parameters.Add("msdrugcode", OleDbType.VarChar).Value = med.msdrugcode;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Deletes the single row matching patient, refno and drug code. Unlike GetMed, which takes
        /// an int refno, this method takes it as a decimal.
        /// </summary>
        public static void DeleteMed(OleDbConnection conn, int pnum, decimal refno, string drug)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            logger.Trace<int, string>("deleting med {0}, drug {1}", pnum, drug);
            string commandText = "delete from med where mpnumber = ? and mrefno = ? and msdrugcode=?";
            OleDbCommand command = Utils.GetCommand(conn, commandText);
            command.Parameters.Add("mpnumber", OleDbType.Decimal).Value = pnum;
            command.Parameters.Add("mrefno", OleDbType.Decimal).Value = refno;
            command.Parameters.Add("msdrugcode", OleDbType.VarChar).Value = drug;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every med row for the patient whatever its refno or drug. UpdatePatient calls it
        /// before re-inserting the patient's medications.
        /// </summary>
        public static void DeletePatientMed(OleDbConnection conn, int pnum)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            logger.Trace<int>("Deleting patient med {0}", pnum);
            string commandText = "delete from med where mpnumber = ?";
            OleDbCommand command = Utils.GetCommand(conn, commandText);
            command.Parameters.Add("mpnumber", OleDbType.Decimal).Value = pnum;
            command.ExecuteNonQuery();
        }
    }
}
