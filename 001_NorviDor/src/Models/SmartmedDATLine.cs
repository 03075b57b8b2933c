/*
 * Turns one dose record into text for downstream systems. The constructor stores the parts, copies
 * the doctor's name and builds SortedLine as a patient-date-time-drug sort key. Output lays the
 * fields into a 282-character fixed-width block plus a raw-dose and weekday tail. OutputCybeLix
 * splits the dose into whole, half and quarter lines, and ToJson writes a nested object by hand.
 * The pad helpers force each field to its exact width, the quantity helpers classify doses by
 * their two-decimal ToZ text, and ztime shifts minutes by the prescription's flags.
 */
using System;
using System.Text;
using NorviDor;
using System.IO;
using Newtonsoft.Json;

namespace NorviDor.Models
{
    /// <summary>
    /// One dose of one prescription for one patient at one date and time, rendered as a fixed-width
    /// machine line (Output), cybelix lines (OutputCybeLix) or JSON (ToJson).
    /// </summary>
    public class SmartmedDATLine
    {
        /// <summary>
        /// Starts as an empty string from the constructor and fills the 20-character sequence field
        /// in Output.
        /// </summary>
        public string sequenceNumber { get; set; }
        public Facility facility { get; set; }
        public Patient patient { get; set; }
        public Prescription prescription { get; set; }
        /// <summary>
        /// needs to be X.XX
        /// </summary>
        public double dose { get; set; }
        /// <summary>
        /// Only the calendar day is used: every format applied to it drops the time of day, which
        /// comes from adminTime instead.
        /// </summary>
        public DateTime adminDate { get; set; }
        /// <summary>
        /// nedds to be XX:YY
        /// </summary>
        public string adminTime { get; set; }
        /// <summary>
        /// Copied from the patient in the constructor and left null when no patient is given;
        /// Output calls Trim on it, so Output needs it set.
        /// </summary>
        public string doctorName { get; set; }
        /// <summary>
        /// Ward and bed are both set to empty strings in the constructor, so their Output fields
        /// are blank until a caller assigns them.
        /// </summary>
        public string ward { get; set; }
        public string bed { get; set; }
        /// <summary>
        /// Stored and written to JSON; no other member of this class reads it.
        /// </summary>
        public int timeslot { get; set; }
        /// <summary>
        /// Sort key set by the constructor only when both patient and prescription are present;
        /// otherwise it stays null.
        /// </summary>
        public string SortedLine { get; set; }
        /// <summary>
        /// Builds the JSON by hand with Newtonsoft's writer, so property names and nesting are
        /// fixed here rather than taken from the class, and the JsonIgnore attributes below play no
        /// part in it. Facility, patient and prescription must be non-null, while a missing Doctor
        /// is written as three empty strings.
        /// </summary>
        public string ToJson()
        {
            StringWriter stringWriter = new StringWriter();
            JsonTextWriter jsonTextWriter = new JsonTextWriter(stringWriter);

            jsonTextWriter.WriteStartObject();
            {
                jsonTextWriter.WritePropertyName("sequenceNumber");
                jsonTextWriter.WriteValue(this.sequenceNumber);
                jsonTextWriter.WritePropertyName("facility");
                jsonTextWriter.WriteStartObject();
                {
                    jsonTextWriter.WritePropertyName("Code");
                    jsonTextWriter.WriteValue(this.facility.Code);
                }
                jsonTextWriter.WriteEndObject();
                jsonTextWriter.WritePropertyName("patient");
                jsonTextWriter.WriteStartObject();
                {
                    jsonTextWriter.WritePropertyName("Id");
                    jsonTextWriter.WriteValue(this.patient.Id);
                    jsonTextWriter.WritePropertyName("Firstname");
                    jsonTextWriter.WriteValue(this.patient.Firstname);
                    jsonTextWriter.WritePropertyName("Lastname");
                    jsonTextWriter.WriteValue(this.patient.Lastname);
                    jsonTextWriter.WritePropertyName("Ward");
                    jsonTextWriter.WriteValue(this.patient.Ward);
                    jsonTextWriter.WritePropertyName("Room");
                    jsonTextWriter.WriteValue(this.patient.Room);
                    jsonTextWriter.WritePropertyName("Notes");
                    jsonTextWriter.WriteValue(this.patient.Notes);
                    jsonTextWriter.WritePropertyName("Dob");
                    // A patient without a date of birth gets a fixed constant date written, so the
                    // property is never null; either way the time of day is written as midnight.
                    jsonTextWriter.WriteValue(patient.Dob.HasValue ? patient.Dob.Value.ToString("yyyy-MM-ddT00:00:00") : "1900-01-01T00:00:00");
                    jsonTextWriter.WritePropertyName("Allergies");
                    jsonTextWriter.WriteValue(this.patient.Allergies);
                    jsonTextWriter.WritePropertyName("FredPatientId");
                    jsonTextWriter.WriteValue(this.patient.FredPatientId);
                    jsonTextWriter.WritePropertyName("Doctor");
                    jsonTextWriter.WriteStartObject();
                    {
                        jsonTextWriter.WritePropertyName("Lastname");
                        jsonTextWriter.WriteValue(this.patient.Doctor == null ? "" : this.patient.Doctor.Lastname);
                        jsonTextWriter.WritePropertyName("Firstname");
                        jsonTextWriter.WriteValue(this.patient.Doctor == null ? "" : this.patient.Doctor.Firstname);
                        jsonTextWriter.WritePropertyName("PBSApprovalNumber");
                        jsonTextWriter.WriteValue(this.patient.Doctor == null ? "" : this.patient.Doctor.PBSApprovalNumber);
                    }
                    jsonTextWriter.WriteEndObject();
                }
                jsonTextWriter.WriteEndObject();
                jsonTextWriter.WritePropertyName("prescription");
                jsonTextWriter.WriteStartObject();
                {
                    jsonTextWriter.WritePropertyName("Id");
                    jsonTextWriter.WriteValue(this.prescription.Id);
                    jsonTextWriter.WritePropertyName("GenericBeforeTradeName");
                    jsonTextWriter.WriteValue(this.prescription.GenericBeforeTradeName);
                    jsonTextWriter.WritePropertyName("packType");
                    jsonTextWriter.WriteValue(this.prescription.PackType);
                    jsonTextWriter.WritePropertyName("DrugCode");
                    jsonTextWriter.WriteValue(this.prescription.DrugCode);
                    jsonTextWriter.WritePropertyName("DrugName");
                    jsonTextWriter.WriteValue(this.prescription.DrugName);
                    jsonTextWriter.WritePropertyName("AltName");
                    jsonTextWriter.WriteValue(this.prescription.AltName);
                    jsonTextWriter.WritePropertyName("DoNotCrush");
                    jsonTextWriter.WriteValue(this.prescription.DoNotCrush);
                    jsonTextWriter.WritePropertyName("S8Drug");
                    jsonTextWriter.WriteValue(this.prescription.S8Drug);
                    jsonTextWriter.WritePropertyName("OwnBag");
                    jsonTextWriter.WriteValue(this.prescription.OwnBag);
                    jsonTextWriter.WritePropertyName("Cytotoxic");
                    jsonTextWriter.WriteValue(this.prescription.Cytotoxic);
                    jsonTextWriter.WritePropertyName("Warfarin");
                    jsonTextWriter.WriteValue(this.prescription.Warfarin);
                    jsonTextWriter.WritePropertyName("Shortcourse");
                    jsonTextWriter.WriteValue(this.prescription.Shortcourse);
                    jsonTextWriter.WritePropertyName("Sinemet");
                    jsonTextWriter.WriteValue(this.prescription.Sinemet);
                }
                jsonTextWriter.WriteEndObject();
                jsonTextWriter.WritePropertyName("dose");
                jsonTextWriter.WriteValue(this.dose);
                jsonTextWriter.WritePropertyName("adminDate");
                // The format pins the time part to midnight, matching the Dob field; the actual
                // time of day travels separately in adminTime.
                jsonTextWriter.WriteValue(this.adminDate.ToString("yyyy-MM-ddT00:00:00"));
                jsonTextWriter.WritePropertyName("adminTime");
                jsonTextWriter.WriteValue(this.adminTime);
                jsonTextWriter.WritePropertyName("doctorName");
                jsonTextWriter.WriteValue(this.doctorName);
                jsonTextWriter.WritePropertyName("ward");
                jsonTextWriter.WriteValue(this.ward);
                jsonTextWriter.WritePropertyName("bed");
                jsonTextWriter.WriteValue(this.bed);
                jsonTextWriter.WritePropertyName("timeslot");
                jsonTextWriter.WriteValue(this.timeslot);
                jsonTextWriter.WritePropertyName("SortedLine");
                jsonTextWriter.WriteValue(this.SortedLine);
            }
            jsonTextWriter.WriteEndObject();

            return stringWriter.ToString();
        }
        /// <summary>
        /// Takes adminTime as text such as 08:30; sequence number, ward and bed start empty, and
        /// doctorName is filled only when a patient is given.
        /// </summary>
        public SmartmedDATLine(Facility _facility, Patient _patient, Prescription _prescription, double _dose, DateTime _adminDate, string _adminTime, int _timeslot)
        {
            facility = _facility;
            patient = _patient;
            prescription = _prescription;
            dose = _dose;
            adminDate = _adminDate;
            adminTime = _adminTime;
            if (_patient != null)
            {
                doctorName = _patient.DoctorFullname;
            }
            timeslot = _timeslot;
            sequenceNumber = "";
            ward = ""; // not yet  available
            bed = ""; // not yet available
            if (patient != null && prescription != null)
            {
                // Concatenates without separators, so ordering these strings groups by patient
                // name first, then by day, then by shifted time, then by drug code. For example,
                // an own-bag item at 08:30 contributes the time text 0831 after its yyyyMMdd day.
                SortedLine = string.Format("{0}{1}{2}{3}", patient.LastNameFirstName, adminDate.ToString("yyyyMMdd"), ztime(adminTime), prescription.DrugCode);
            }
        }
        /// <summary>
        /// Rejects lines that cannot be placed at a time: a missing time, a time without a colon,
        /// or a dose of zero or less. For example, dose 0.5 at 08:00 is valid, while dose 1 with an
        /// empty time is not.
        /// </summary>
        [JsonIgnore]
        public bool IsValid
        {
            get
            {
                //prescription - is valid by checking its' qty and adminTime
                if (string.IsNullOrEmpty(adminTime) || dose <= 0 || adminTime.IndexOf(':')==-1) return false; // PRN Run.
                return true;
            }
        }
        /// <summary>
        /// Each field goes through pad, so every segment is exactly its width and the start columns
        /// in the notes below hold; the widths add up to 282 before the unpadded tail. For positive
        /// doses qty yields the three characters the quantity slot needs.
        /// </summary>
        [JsonIgnore]
        public string Output       
        {
            get
            {
                //Field
                //Start Character (relative to front end)
                //Length
                //Type
                //Notes
                //Patient Name
                //0
                //25
                //String
                string output = pad(patient.Fullname,25);
                //Patient ID
                //25
                //15
                //Int
                output += pad(patient.Id.ToString(),15);
                //drugcode
                //40
                //15
                //String
                output += pad(prescription.DrugCode,15);
                //qty
                //55
                //3
                //Int (in database format this is always xx.xx but you should use 3 chars)
                output += qty(dose);
                //Date
                //58
                //8
                //ddmmyy or {blank}
                string date, hrmin;
                DateTime dt = adminDate;
                date = pad(dt.ToString("ddMMyy"),8);
                // ztime runs before the PRN check, so adminTime must be non-null even when the
                // line ends up marked PRN.
                hrmin = pad(ztime(adminTime),4);
                // PRN items replace the date with eight spaces and the time with the
                // four-character PRN marker, which keeps the following columns aligned.
                if (prescription.IsPRN)
                {
                    date = pad(" ", 8);
                    hrmin = "PRN ";
                }
                output += date;
                //Doctor's name
                //66
                //25
                //String
                output += pad(doctorName.Trim(),25);
                //Time
                //91
                //4
                //String
                output += hrmin;
                //prescription ID
                //95
                //15
                //String

                output += pad(prescription.Id.ToString(),15);
                //Facility ID
                //110
                //15
                //String
                output += pad(facility.Code,15);
                //Ward
                //125
                //15
                //String
                output += pad(ward,15);                
                //Room
                //140
                //15
                //String
                output += pad(patient.Room, 15);
                //Bed
                //155
                //15
                //String
                output += pad(bed, 15); 
                //Birth date
                //170
                //15
                //dd/mm/yyyy or left blank
                output += pad(birthDateStr, 15);
                //Patient Notes
                //185
                //25
                //String
                output += pad(patient.Notes,25);
                //Sequence number
                //210
                //20
                //String
                output += pad(sequenceNumber, 20);
                //Crushable Checkbox
                //230
                //12
                //String
                output += pad(crushable(prescription), 12);
                //Patient Allergies
                //242
                //25
                //String
                output += pad(patient.Allergies, 25);
                //267
                //15
                //Str
                output += pad(" ", 15);
                // The tail after column 282 is not padded: the dose with two decimals, then the
                // abbreviated weekday name, so the line length varies with these.
                output += string.Format("{0:0.00}",dose); // raw qty i.e. 1.25
                output += adminDate.ToString("ddd");

                return output;
            }
        }
        /// <summary>
        /// Writes one to three lines per dose, each with the same identifying fields and a
        /// one-letter portion marker after the six-character drug code. Doses of 1 or more give a
        /// whole line marked X; .75 adds a half line marked Y; .25, .5 and .75 add a final line for
        /// the quarter or half, marked by cybeLixXYZ. For 1.75 that is X, Y then Z; for 0.75 only Y
        /// then Z; for 2 just X. A dose such as 0.33 matches no branch and returns an empty string.
        /// </summary>
        public string OutputCybeLix(int batchNumber, string pharmacyApprovalNumber)
        {
            // I will send multiple lines to create the dose aids!
            string day = adminDate.ToString("ddd").Substring(0, 3);

            StringBuilder sb = new StringBuilder();
            // Field widths run name 20, ward 4, gap 8, patient ID 12, drug code 6 filled with X,
            // marker 1, gap 4, batch 6, then ddMMyy, the time without its colon, gap 3, quantity
            // 1, weekday 3, approval number 7 and room 4.
            string str = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}",
                            pad(patient.FirstNameLastNameWithMaxLength(20), 20),
                            pad(patient.Ward, 4),
                            pad(" ", 8),
                            pad(patient.Id.ToString(), 12),
                            padX(prescription.DrugCode, 6),
                            "X",
                            pad(" ", 4),
                            pad(batchNumber.ToString(),6),
                            adminDate.ToString("ddMMyy"),
                            adminTime.Replace(":", ""),
                            pad(" ", 3), //x tabs
                            qtyCybeLix(dose), //x doses
                            day,
                            pad(pharmacyApprovalNumber,7),
                            pad(patient.Room, 4)
                        );
            // The whole line's quantity is the floor of the dose, so 2.5 writes 2 here and leaves
            // the half to the later line.
            if (dose >= 1)
            {
                sb.AppendLine(str);
            }
            double remaining = dose;
            if (isThreeQuarter(dose))
            {
                // A three-quarter dose is split into a half and a quarter, since the portion
                // markers cover only whole, half and quarter.
                remaining = 0.5;
                str = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}",
                            pad(patient.FirstNameLastNameWithMaxLength(20), 20),
                            pad(patient.Ward, 4),
                            pad(" ", 8),
                            pad(patient.Id.ToString(), 12),
                            padX(prescription.DrugCode, 6),
                            cybeLixXYZ(remaining),
                            pad(" ", 4),
                            pad(batchNumber.ToString(), 6),
                            adminDate.ToString("ddMMyy"),
                            adminTime.Replace(":", ""),
                            pad(" ", 3), //x tabs
                            qtyCybeLix(remaining),
                            day,
                            pad(pharmacyApprovalNumber, 7),
                            pad(patient.Room, 4)
                        );
                sb.AppendLine(str);
            }
            // Reuses remaining for the last fractional line: a quarter for .25 and .75 doses, a
            // half for .5 doses.
            if (isQuarter(dose) || isHalf(dose) || isThreeQuarter(dose))
            {
                if (isThreeQuarter(dose) || isQuarter(dose))
                {
                    remaining = 0.25;
                }
                if (isHalf(dose))
                {
                    remaining = 0.5;
                }
                str = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}",
                            pad(patient.FirstNameLastNameWithMaxLength(20), 20),
                            pad(patient.Ward, 4),
                            pad(" ", 8),
                            pad(patient.Id.ToString(), 12),
                            padX(prescription.DrugCode, 6),
                            cybeLixXYZ(remaining),
                            pad(" ", 4),
                            pad(batchNumber.ToString(), 6),
                            adminDate.ToString("ddMMyy"),
                            adminTime.Replace(":", ""),
                            pad(" ", 3), //x tabs
                            qtyCybeLix(remaining),
                            day,
                            pad(pharmacyApprovalNumber, 7),
                            pad(patient.Room, 4)
                        );
                sb.AppendLine(str);
            }
            return sb.ToString();
        }
        /// <summary>
        /// DO NOT CRUSH is exactly the 12 characters Output reserves for this field; other
        /// prescriptions leave it blank.
        /// </summary>
        private string crushable(Prescription prescription)
        {
            if (prescription.doNotCrush) return "DO NOT CRUSH";
            return "";
        }
        /// <summary>
        /// Gives dd/MM/yyyy, ten characters that Output pads to 15; without a date of birth a
        /// single space is padded out instead.
        /// </summary>
        [JsonIgnore]
        private string birthDateStr
        {
            get
            {
                if (patient.Dob != null)
                {
                    return patient.Dob.Value.ToString("dd/MM/yyyy");
                }
                return " ";
            }
        }
        
        /// <summary>
        /// Turns HH:MM into HHMM and adds a minute offset chosen by the first matching prescription
        /// flag: own bag 1, cytotoxic 2, S8 3, warfarin 4, short course or Sinemet 5, none 0. A
        /// string without a colon comes back unchanged. It reads prescription, so one must be set.
        /// Both SortedLine and Output use it, so a flagged item's time differs from an unflagged
        /// one at the same time.
        /// </summary>
        public string ztime(string str)
        {
            string[] xx = str.Split(':');
            if (xx.Length < 2) return str;
            string s = "";
            if (prescription.IsOwnBag)
                s = string.Format("{0:00}{1:00}", xx[0], xx[1].ToI() + 1);
            else if (prescription.IsCytotoxic)
                s = string.Format("{0:00}{1:00}", xx[0], xx[1].ToI() + 2);
            else if (prescription.IsS8Drug)
                s = string.Format("{0:00}{1:00}", xx[0], xx[1].ToI() + 3);
            else if (prescription.Warfarin)
                s = string.Format("{0:00}{1:00}", xx[0], xx[1].ToI() + 4);
            else if (prescription.Shortcourse || prescription.Sinemet)
                s = string.Format("{0:00}{1:00}", xx[0], xx[1].ToI() + 5);
            else
                s = string.Format("{0:00}{1:00}", xx[0], xx[1]);
            return s;
        }

        /// <summary>
        /// Returns exactly len characters: null becomes all spaces, longer text is cut, and shorter
        /// text is right-filled with spaces, so AB12 at width 6 gives AB12 followed by two spaces.
        /// </summary>
        private string pad(string str, int len)
        {
            if (str == null) return "".PadRight(len, ' ');
            if (str.Length > len)
                return str.Substring(0, len);
            else if (str.Length == len)
                return str;
            else return str.PadRight(len, ' ');
        }
        /// <summary>
        /// Works like pad but fills with X, so drug code AB12 at width 6 becomes AB12XX, and a null
        /// code becomes six X characters.
        /// </summary>
        private string padX(string str, int len)
        {
            if (str == null) return "".PadRight(len, 'X');
            if (str.Length > len)
                return str.Substring(0, len);
            else if (str.Length == len)
                return str;
            else return str.PadRight(len, 'X');
        }

        /// <summary>
        /// Cuts, or zero-fills on the left, to len, so 5 at width 3 gives 005; unlike pad it has no
        /// null check.
        /// </summary>
        private string padLeftWithZeros(string str, int len)
        {
            if (str.Length > len)
                return str.Substring(0, len);
            else if (str.Length == len)
                return str;
            else return str.PadLeft(len, '0');
        }

        /// <summary>
        /// These tests all read the two-decimal text from ToZ, so the value is rounded before it is
        /// classified: 2.499 reads as 2.50 and counts as a half.
        /// </summary>
        private bool isWhole(double d)
        {
            string s = d.ToZ();
            if (s.EndsWith(".00")) return true;
            return false;
        }
        private bool isHalf(double d)
        {
            string s = d.ToZ();
            if (s.EndsWith(".50") || s.EndsWith(".5")) return true;
            return false;
        }
        private bool isQuarter(double d)
        {
            string s = d.ToZ();
            if (s.EndsWith(".25")) return true;
            return false;
        }

        private bool isThreeQuarter(double d)
        {
            string s = d.ToZ();
            if (s.EndsWith(".75")) return true;
            return false;
        }
        /// <summary>
        /// Encodes the dose for the three-character Output quantity slot. Whole numbers are
        /// zero-filled, so 2 gives 002. Halves become -2 followed by the count of halves, so 1.5
        /// gives -23. Quarters and three-quarters become -4 and the count of quarters, so 0.75
        /// gives -43. Values ending .33 become -3 and a count, so 0.33 gives -31. Counts above 9
        /// are capped at 9. Any other value is its two-decimal text cut to three characters, so
        /// 1.10 gives 1.1.
        /// </summary>
        private string qty(double d)
        {
            string s = d.ToZ();
            if (s.EndsWith(".00"))
            {
                s = s.Replace(".00", "");
                s = padLeftWithZeros(s, 3);
            }
            else if (s.EndsWith(".50") || s.EndsWith(".5"))
            {
                int i = (s.toD() / .5).ToI();
                if (i > 9) i = 9;
                s = string.Format("-2{0}", i);
            }
            else if (s.EndsWith(".25") || s.EndsWith(".75"))
            {
                int i = (s.toD() / .25).ToI();
                if (i > 9) i = 9;
                s = string.Format("-4{0}", i);
            }
            else if (s.EndsWith(".33"))
            {
                int i = (s.toD() / .33).ToI();
                if (i > 9) i = 9;
                s = string.Format("-3{0}", i);
            }
            else
            {
                s = padLeftWithZeros(s, 3);
            }
            return s;
        }
       
        /// <summary>
        /// Gives the one-character count for CybeLix lines: the floor of the dose, with zero lifted
        /// to 1 so fractional lines still show one unit; 0.5 gives 1 and 2.75 gives 2.
        /// </summary>
        private string qtyCybeLix(double d)
        {
            double flr = Math.Floor(d);
            if (flr == 0.0) flr = 1;
            string s = flr.ToI().ToString();
            s = pad(s,1);
            return s;
        }

        /// <summary>
        /// Maps the portion to its line marker: X for whole, Y for half, Z for quarter, and X for
        /// anything else.
        /// </summary>
        private object cybeLixXYZ(double d)
        {
            string s = "";
            if (isWhole(d))
                s = "X";
            else if (isHalf(d))
                s = "Y";
            else if (isQuarter(d))
                s = "Z";
            else
                s = "X";
            return s;
        }
    }

    /// <summary>
    /// Formats with the invariant culture so the separator is always a dot, which the EndsWith
    /// checks in the quantity helpers rely on; 0.333 gives 0.33.
    /// </summary>
    internal static class QuantityText
    {
        /// <summary>
        /// A quantity as text with two decimal places, e.g. 1.5 gives "1.50".
        /// </summary>
        internal static string ToZ(this double value)
        {
            return value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
