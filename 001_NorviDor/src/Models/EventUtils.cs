/*
 * Writes audit rows into EVENT_LOG with a plain SQL insert rather than through the EventLog
 * mapping. The short overloads forward to the seven-argument Add, which takes a connection from
 * the current NHibernate session or from Utils. It then fills the eight parameters and turns each
 * missing patient, facility, foil or prescription into DBNull. The User and UserRole overloads
 * build the same insert on a session created from the ActiveRecord session factory, putting their
 * id in PATIENT_ID and leaving the other link columns null.
 */
using System;
using System.Data;
using Castle.ActiveRecord;
using Common;
using NHibernate;
using NorviDor.Models;

namespace NorviDor.Models
{
    public class EventUtils
    {

        /// <summary>
        /// Each short overload passes null for whatever it was not given, so those columns are
        /// stored as NULL.
        /// </summary>
        public static void Add(String note, String category, String action)
        {
            EventUtils.Add((Patient)null, (Facility)null, note, category, action, (Foil)null, (Prescription)null);
        }

        public static void Add(Patient patient, String note, String category, String action)
        {
            EventUtils.Add(patient, (Facility)null, note, category, action, (Foil)null, (Prescription)null);
        }

        public static void Add(Patient patient, String note, String category, String action, Prescription prescription)
        {
            EventUtils.Add(patient, (Facility)null, note, category, action, (Foil)null, prescription);
        }

        public static void Add(Patient patient, String note, String category, String action, Foil foil)
        {
            EventUtils.Add(patient, (Facility)null, note, category, action, foil, (Prescription)null);
        }

        public static void Add(Facility facility, String note, String category, String action)
        {
            EventUtils.Add((Patient)null, facility, note, category, action, (Foil)null, (Prescription)null);
        }

        /// <summary>
        /// The user's ID is stored in the PATIENT_ID column, because the table has no user column.
        /// Readers of the log cannot tell a user id from a patient id. This overload writes on the
        /// current scope's session, or else on a session of its own that it releases afterwards.
        /// </summary>
        public static void Add(User user, String note, String category, String action)
        {
		    ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
		    IDbConnection conn = session.Connection;
		    IDbCommand cmd = conn.CreateCommand();
		    // Parameters P1 to P8 are bound by name and follow the column list order: date, note,
		    // category and action, then the four link ids.
		    String sql = "INSERT INTO EVENT_LOG (EVENT_DATE, EVENT_NOTE, EVENT_CATEGORY, \r\n                EVENT_ACTION, PATIENT_ID, FACILITY_ID, FOIL_ID, PRES_ID ) \r\n                VALUES (@P1, @P2, @P3, @P4, @P5, @P6, @P7, @P8 )";
		    cmd.CommandText = sql;
		    // Takes the event time from the local clock at the moment of insert, not from the
		    // caller.
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P1", DateTime.Now));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P2", note));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P3", category));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P4", action));
		    // A null user stores NULL in PATIENT_ID instead of reading user.ID.
		    if (user == null)
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P5", System.DBNull.Value));
		    }
		    else
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P5", user.ID));
		    }
		    // FACILITY_ID, FOIL_ID and PRES_ID are always NULL for user events.
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P6", System.DBNull.Value));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P7", System.DBNull.Value));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P8", System.DBNull.Value));
		    cmd.ExecuteNonQuery();
		    cmd.Dispose();
		    ActiveRecordMediator.GetSessionFactoryHolder().ReleaseSession(session);
		}

        /// <summary>
        /// Runs the same insert as the User overload, storing role.ID in PATIENT_ID. A null role
        /// leaves that column NULL.
        /// </summary>
        public static void Add(UserRole role, String note, String category, String action)
        {
		    ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
		    IDbConnection conn = session.Connection;
		    IDbCommand cmd = conn.CreateCommand();
		    String sql = "INSERT INTO EVENT_LOG (EVENT_DATE, EVENT_NOTE, EVENT_CATEGORY, \r\n                EVENT_ACTION, PATIENT_ID, FACILITY_ID, FOIL_ID, PRES_ID ) \r\n                VALUES (@P1, @P2, @P3, @P4, @P5, @P6, @P7, @P8 )";
		    cmd.CommandText = sql;
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P1", DateTime.Now));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P2", note));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P3", category));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P4", action));
		    if (role == null)
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P5", System.DBNull.Value));
		    }
		    else
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P5", role.ID));
		    }
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P6", System.DBNull.Value));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P7", System.DBNull.Value));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P8", System.DBNull.Value));
		    cmd.ExecuteNonQuery();
		    cmd.Dispose();
		    ActiveRecordMediator.GetSessionFactoryHolder().ReleaseSession(session);
		}

        /// <summary>
        /// Uses the current NHibernate session's connection when there is one, so the row belongs
        /// to that session's transaction and is committed or rolled back with it. Without a
        /// scope, the session is one of its own and is released when the row is written.
        /// </summary>
        public static void Add(Patient patient, Facility facility, String note, 
            String category, String action, Foil foil, Prescription prescription)
        {
		    IDbConnection conn = null;
		    ISession session = Utils.GetCurrentSession();
		    if (session == null)
		    {
		        conn = Utils.GetConnection();
		    }
		    else
		    {
		        conn = session.Connection;
		    }
		    IDbCommand cmd = conn.CreateCommand();
		    // EVENT_ID is not in the column list, so the database supplies the row's id.
		    String sql = "INSERT INTO EVENT_LOG (EVENT_DATE, EVENT_NOTE, EVENT_CATEGORY, \r\n                EVENT_ACTION, PATIENT_ID, FACILITY_ID, FOIL_ID, PRES_ID ) \r\n                VALUES (@P1, @P2, @P3, @P4, @P5, @P6, @P7, @P8 )";
		    cmd.CommandText = sql;
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P1", DateTime.Now));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P2", note));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P3", category));
		    cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P4", action));
		    // Each link column holds the object's Id, or NULL when the object is null; the objects
		    // themselves are not loaded or checked.
		    if (patient == null)
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P5", System.DBNull.Value));
		    }
		    else
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P5", patient.Id));
		    }
		    if (facility == null)
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P6", System.DBNull.Value));
		    }
		    else
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P6", facility.Id));
		    }
		    if (foil == null)
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P7", System.DBNull.Value));
		    }
		    else
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P7", foil.Id));
		    }
		    if (prescription == null)
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P8", System.DBNull.Value));
		    }
		    else
		    {
		        cmd.Parameters.Add(IDbUtils.CreateParameter(cmd, "@P8", prescription.Id));
		    }
		    // Only when a session exists is the command enlisted in its transaction. The cast
		    // requires the provider's command to derive from DbCommand, or it throws
		    // InvalidCastException.
		    if (session != null)
		    {
		        session.Transaction.Enlist((System.Data.Common.DbCommand)cmd);
		    }
		    // No exception is caught here, so a failed insert propagates to the caller, unlike the
		    // DrugGroup writers, which log and continue.
		    cmd.ExecuteNonQuery();
		    cmd.Dispose();
		    ActiveRecordMediator.GetSessionFactoryHolder().ReleaseSession(session);
		}
	}
}
