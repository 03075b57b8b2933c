/*
 * Records each bulk substitution action as a row in BULK_SUB_LOG through Castle ActiveRecord.
 * AddLog builds a row from a BulkSubItem, the acting user and the action code, then SmartSave
 * assigns a key from Utils.GetNextID and inserts the row. FindLogs reads rows back by substitution
 * time. SubstituteAction holds the one-letter codes stored in SUB_ACTION and decoded by
 * ActionDescription.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
namespace NorviDor.Models
{
	/// <summary>
	/// Log of substitutions for bulk drugs
	/// </summary>
	[ActiveRecord(Table = "BULK_SUB_LOG")]
	public class BulkSubLog : ActiveRecordBase
	{
		public BulkSubLog()
		{
			ID = 0;
		}

		[PrimaryKey(PrimaryKeyType.Assigned, "LOG_ID")]
		public Int32 ID { get; set; }

		[BelongsTo("FACILITY_ID")]
		public Facility Facility { get; set; }

		[BelongsTo("PATIENT_ID")]
		public Patient Patient { get; set; }

		[BelongsTo("USER_ID")]
		public User User { get; set; }

		[Property("ORIGINAL_CODE")]
		public string OriginalCode { get; set; }
		[Property("ORIGINAL_NAME")]
		public string OriginalName { get; set; }
		[Property("ORIGINAL_GENERIC")]
		public string OriginalGeneric { get; set; }

		[Property("SUB_CODE")]
		public string SubCode { get; set; }
		[Property("SUB_NAME")]
		public string SubName { get; set; }
		[Property("SUB_GENERIC")]
		public string SubGeneric { get; set; }

		[Property("DATE_START")]
		public DateTime DateStartSub { get; set; }

		[Property("TEMP_SUB")]
		public bool TemporarySub { get; set; }

		[Property("SUB_ACTION")]
		public string Action { get; set; }

		[Property("DATE_SUB")]
		public DateTime DateSub { get; set; }

		/// <summary>
		/// Unknown or null codes give an empty string.
		/// </summary>
		public string ActionDescription
		{
			get
			{
				if (Action == SubstituteAction.ChangePackToUnpack) return "Pack to Unpack";
				if (Action == SubstituteAction.ChangeUnpackToPack) return "Unpack to Pack";
				if (Action == SubstituteAction.SubstituteToDrug) return "Substitute drug";
				if (Action == SubstituteAction.RevertToOriginal) return "Revert to original";
				return "";
			}
		}
		public int SmartSave()
		{
			// Zero, set by the constructor, marks an unsaved row.
			if (ID == 0)
			{
				ID = Utils.GetNextID(Consts.KEY_BULK_SUB);
				CreateAndFlush();
			}
			else
			{
				UpdateAndFlush();
			}
			return ID;
		}

		/// <summary>
		/// Between includes both bounds, and rows come back oldest first.
		/// </summary>
		public static BulkSubLog[] FindLogs(DateTime from, DateTime to)
		{
			Type instanceType = typeof(BulkSubLog);
			Order[] o = new Order[] { Order.Asc("DateSub") };
			ICriterion[] c = { NHibernate.Criterion.Restrictions.Between("DateSub", from, to) };
			Array arrayLogs = BulkSubLog.FindAll(instanceType, o, c);
			return (BulkSubLog[])arrayLogs;
		}

		/// <summary>
		/// Needs an item built from a prescription. subDrug is read only for SubstituteToDrug and
		/// may be null for other actions.
		/// </summary>
		public static void AddLog(BulkSubItem bitem, string saction, Drug subDrug, DateTime dateStart)
		{
			BulkSubLog log = new BulkSubLog();
			log.Facility = bitem.GetFacility();
			log.Patient = bitem.GetPatient();
			log.User = fmPPP.userSettings.CurrentUser;

			Prescription p = bitem.GetPrescription();
			if (saction == SubstituteAction.SubstituteToDrug)
			{
				log.OriginalCode = p.DrugCode;
				log.OriginalName = p.DrugName;
				log.OriginalGeneric = p.AltName;

				log.SubCode = subDrug.Code;
				log.SubName = subDrug.Name;
				log.SubGeneric = subDrug.Genname;
			}
			else // other actions refer to the original drug only
			{
				log.OriginalCode = p.DrugCode;
				log.OriginalName = p.DrugName;
				log.OriginalGeneric = p.AltName;
			}
			// Copied from the prescription as it stands when the log is written, so callers set
			// TemporarySubstitute first.
			log.TemporarySub = p.TemporarySubstitute;

			// The start date loses its time of day, while DateSub keeps the full current time.
			log.DateStartSub = Utils.ToStartOfDay(dateStart);
			log.DateSub = DateTime.Now;
			log.Action = saction;
			log.SmartSave();
		}
	}

	/// <summary>
	/// ActionDescription compares these codes by string value.
	/// </summary>
	public class SubstituteAction
	{
		public static readonly string ChangePackToUnpack = "U";
		public static readonly string ChangeUnpackToPack = "P";
		public static readonly string SubstituteToDrug = "S";
		public static readonly string RevertToOriginal = "R";
	}
}
