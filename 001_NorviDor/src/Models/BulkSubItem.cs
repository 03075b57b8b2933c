/*
 * Wraps one row for bulk drug substitution: a facility and a patient with either a prescription or
 * a bare drug. Getters read from the prescription or look drugs up by code. Setters that change
 * the prescription or the packing flag also set IsDirty, which callers can test to find rows that
 * need saving.
 */
using System;
namespace NorviDor.Models
{
	public class BulkSubItem
	{
		Prescription prescription;
		Drug drug;
		Patient patient;
		Facility facility;
		Drug _SubstituteDrug;
		bool _ToConvertPacking;

		public BulkSubItem(Facility f, Patient pat, Prescription p)
		{
			facility = f; patient = pat; prescription = p; drug = null;
			IsDirty = false;
		}

		public BulkSubItem(Facility f, Patient pat, Drug p)
		{
			facility = f; patient = pat; prescription = null; drug = p;
			IsDirty = false;
		}

		public string PatientName { get { return patient.FirstNameLastNameCap; } }
		public string FacilityName { get { return facility.Name; } }

		/// <summary>
		/// The prescription wins over the drug; with neither, the result is an empty string.
		/// </summary>
		public string CurrentDrugName
		{
			get
			{
				if (prescription != null) return prescription.TradeNameDrugCode;
				if (drug != null) return drug.TradeNameDrugCode;
				return "";
			}
		}
		/// <summary>
		/// Reads the prescription directly, as do the properties below, so they need an item built
		/// from a prescription.
		/// </summary>
		public bool NoSubstitution
		{
			get { return prescription.NoSubstitution; }
			set
			{
				prescription.NoSubstitution = value;
				IsDirty = true;
			}
		}
		public string AvailableSubstituteDrug { get; set; }
		/// <summary>
		/// Resolves the stored substitute code to a drug name; an empty code or an unknown drug
		/// yields an empty string.
		/// </summary>
		public string SubstituteDrug
		{
			get
			{
				if (string.IsNullOrEmpty(prescription.SubstituteCode)) return "";
				Drug d = Drug.FindByCode2(prescription.SubstituteCode);
				if (d == null) return "";
				return d.TradeNameDrugCode;
			}
		}

		public string OriginalDrug
		{
			get
			{
				if (string.IsNullOrEmpty(prescription.OriginalCode)) return "";
				Drug d = Drug.FindByCode2(prescription.OriginalCode);
				if (d == null) return "";
				return d.TradeNameDrugCode;
			}
		}


		/// <summary>
		/// A year at or below Consts.NULL_YEAR is treated as no date and returned as null, and
		/// setting null stores Consts.EmptyDate instead.
		/// </summary>
		public DateTime? DateCeaseCurrentDrug
		{
			get
			{
				if (prescription.DateCeaseCurrentDrug.Year > Consts.NULL_YEAR)
					return prescription.DateCeaseCurrentDrug;
				return null;
			}
			set
			{
				if (value.HasValue)
					prescription.DateCeaseCurrentDrug = value.Value;
				else
					prescription.DateCeaseCurrentDrug = Consts.EmptyDate;
				IsDirty = true;
			}
		}
		public DateTime? DateStartSubstituteDrug
		{
			get
			{
				if (prescription.DateStartSubstituteDrug.Year > Consts.NULL_YEAR)
					return prescription.DateStartSubstituteDrug;
				return null;
			}
			set
			{
				if (value.HasValue)
					prescription.DateStartSubstituteDrug = value.Value;
				else
					prescription.DateStartSubstituteDrug = Consts.EmptyDate;
				IsDirty = true;
			}
		}

		public bool TemporarySubstitute
		{
			get
			{
				return prescription.TemporarySubstitute;
			}
			set
			{
				prescription.TemporarySubstitute = value;
				IsDirty = true;
			}
		}

		public Prescription GetPrescription()
		{
			return prescription;
		}

		public Drug GetDrug()
		{
			return drug;
		}

		public bool Selected { get; set; }

		public bool ToConvertPacking
		{
			get { return _ToConvertPacking; }
			set
			{
				_ToConvertPacking = value;
				IsDirty = true;
			}
		}
		public bool Restocked { get; set; }

		public bool IsDirty { get; set; }

		public override string ToString()
		{
			return CurrentDrugName;
		}

		public Facility GetFacility()
		{
			return facility;
		}

		public Patient GetPatient()
		{
			return patient;
		}

		/// <summary>
		/// True only for a prescription with a substitute code whose start date is today or later.
		/// A start date of yesterday returns false, as does a drug-only item.
		/// </summary>
		public bool AlreadySubstituted()
		{
			if (prescription == null) return false;
			if (string.IsNullOrEmpty(prescription.SubstituteCode)) return false;
			if (prescription.DateStartSubstituteDrug < Utils.ToStartOfDay(DateTime.Now))
				return false;
			return true;
		}
	}
}
