/*
 * Maintains the db_update_log table, which records the update script files that have run, and adds
 * a helper that builds a comparison row for a list view. Each method runs raw ADO.NET commands on
 * the connection of the NHibernate session it is given, passing file names as parameters. A caller
 * can test Applied before running a script with ExecuteStatement, then record the outcome with
 * AddApplied or AddFailed.
 */
using System;

namespace NorviDor.Models
{
	/// <summary>
	/// Helpers for the db_update_log table that tracks update scripts by file name. Every method
	/// but ExecuteStatement logs exceptions and swallows them.
	/// </summary>
	public class dbUtils
	{
		private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

		internal static bool Applied(string fname, NHibernate.ISession iSession)
		{
			bool result = false;
			// Only rows with tsApplied set are counted, so a file logged only as failed still
			// reads as not applied.
			string SQLstring = "select count(*) from db_update_log where filename = @p1 and (tsApplied is not null)";

			try
			{
				System.Data.IDbConnection con = iSession.Connection;
				System.Data.IDbCommand cmd = con.CreateCommand();
				cmd.CommandText = SQLstring;
				cmd.Parameters.Add(Common.IDbUtils.CreateParameter(cmd, "@p1", fname));
				System.Data.IDataReader rdr = cmd.ExecuteReader();
				if (rdr.Read())
				{
					// The result stays false when the query throws, so an error looks the same as
					// an unapplied file.
					result = (rdr.GetInt32(0) > 0);
				}

				rdr.Close();
				rdr.Dispose();
				cmd.Dispose();
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
			return result;
		}

		internal static void AddApplied(string fname, NHibernate.ISession iSession)
		{
			// Deleting first leaves one row per file and replaces any earlier failed entry.
			string SQLstring = "delete from db_update_log where filename =  @p1";
			string SQLstring2 = "insert into db_update_log (filename, tsApplied) values (@p1, @p2)";

			try
			{
				System.Data.IDbConnection con = iSession.Connection;
				System.Data.IDbCommand cmd = con.CreateCommand();
				cmd.CommandText = SQLstring;
				cmd.Parameters.Add(Common.IDbUtils.CreateParameter(cmd, "@p1", fname));
				cmd.ExecuteNonQuery();
				cmd.Dispose();

				System.Data.IDbCommand cmd2 = con.CreateCommand();
				cmd2.CommandText = SQLstring2;

				cmd2.Parameters.Add(Common.IDbUtils.CreateParameter(cmd2, "@p1", fname));
				// The timestamp is sent as text in yyyy-MM-dd HH:mm:ss form, not as a DateTime.
				cmd2.Parameters.Add(Common.IDbUtils.CreateParameter(cmd2, "@p2", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
				cmd2.ExecuteNonQuery();
				cmd2.Dispose();
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
		}

		/// <summary>
		/// Runs arbitrary SQL text with no parameters. A failure is logged and thrown on, so the
		/// caller cannot take a failed script for an applied one.
		/// </summary>
		internal static void ExecuteStatement(string sqlstmt, NHibernate.ISession iSession)
		{
			try
			{
				System.Data.IDbConnection con = iSession.Connection;
				System.Data.IDbCommand cmd = con.CreateCommand();
				cmd.CommandText = sqlstmt;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
				throw;
			}
		}

		internal static void AddFailed(string fname, string errorMessage, NHibernate.ISession iSession)
		{
			// This insert stores no error message; errorMessage is written only by the
			// UpdateFailed call in the catch block.
			string SQLstring2 = "insert into db_update_log (filename, tsFailed) values (@p1, @p2)";

			try
			{
				System.Data.IDbConnection con = iSession.Connection;
				System.Data.IDbCommand cmd2 = con.CreateCommand();
				cmd2.CommandText = SQLstring2;

				cmd2.Parameters.Add(Common.IDbUtils.CreateParameter(cmd2, "@p1", fname));
				cmd2.Parameters.Add(Common.IDbUtils.CreateParameter(cmd2, "@p2", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
				cmd2.ExecuteNonQuery();
				cmd2.Dispose();
			}
			catch (Exception ex)
			{
				// If the insert throws, rows already logged under this file name get the failure
				// time and message instead.
				UpdateFailed(fname, errorMessage, iSession);
				logger.Error(ex.Message);
			}
		}

		internal static void UpdateFailed(string fname, string errorMessage, NHibernate.ISession iSession)
		{
			// Changes every row with this file name, including one marked applied; if no row
			// matches, nothing changes.
			string SQLstring = "update db_update_log set tsFailed= @p2, errorMessage = @p3 where filename=@p1";

			try
			{
				System.Data.IDbConnection con = iSession.Connection;
				System.Data.IDbCommand cmd = con.CreateCommand();
				cmd.CommandText = SQLstring;

				cmd.Parameters.Add(Common.IDbUtils.CreateParameter(cmd, "@p1", fname));
				cmd.Parameters.Add(Common.IDbUtils.CreateParameter(cmd, "@p2", DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss")));
				cmd.Parameters.Add(Common.IDbUtils.CreateParameter(cmd, "@p3", errorMessage));
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
		}

		internal static bool ResetUpdateLog(NHibernate.ISession iSession)
		{
			bool result = false;
			// Deletes every row, so Applied returns false for all files afterward.
			string SQLstring = "delete from db_update_log ";

			try
			{
				System.Data.IDbConnection con = iSession.Connection;
				System.Data.IDbCommand cmd = con.CreateCommand();
				cmd.CommandText = SQLstring;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
				result = true;
			}
			catch (Exception ex)
			{
				logger.Error(ex.Message);
			}
			return result;
		}
	}

	public class DiffItem
	{
		/// <summary>
		/// Reads the named property from each object by reflection and converts it to a string; a
		/// property missing on either side gives an empty string. For example, the values 3 and "3"
		/// both become "3" and match. Rows whose text differs get a salmon background, and the
		/// subitems hold the first value, then the second.
		/// </summary>
		public static System.Windows.Forms.ListViewItem Compare(string fieldname, string description, object obj1, object obj2)
		{
			string f1 = ""; string f2 = "";
			System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(description);
			// Use propertyinfo object to get property information.
			System.Reflection.PropertyInfo propertyinfo = obj1.GetType().GetProperty(fieldname);
			if (propertyinfo != null)
			{
				f1 = Convert.ToString(propertyinfo.GetValue(obj1, null));
			}
			System.Reflection.PropertyInfo propertyinfo2 = obj2.GetType().GetProperty(fieldname);
			if (propertyinfo2 != null)
			{
				f2 = Convert.ToString(propertyinfo2.GetValue(obj2, null));
			}
			if (f1 != f2)
			{
				item.BackColor = System.Drawing.Color.Salmon;
			}
			item.SubItems.Add(f1);
			item.SubItems.Add(f2);
			return item;
		}
	}
}
