using System;
using System.Collections.Generic;
using System.Text;

namespace NorviDor.Models
{
    /// <summary>
    /// Model for a DAT File printout
    /// </summary>
    public class SmartmedDATFile
    {
        public const string PACK_TYPE_S8 = "S8";
        public const string PACK_TYPE_SHORTCOURSE = "SC";
        public const string PACK_TYPE_SINEMET = "SN";
        public const string PACK_TYPE_WARFARIN = "WF";
        public const string PACK_TYPE_CYTOTOXIC = "CT";
        public const string PACK_TYPE_PRN = "PR";
        public const string PACK_TYPE_PACKED = "R";

        /// <summary>
        /// Type of packs contained in this DAT file
        /// </summary>
        public string PackType { get; set; }
        /// <summary>
        /// Free text ID field for the pharmacy. Can be blank.
        /// </summary>
        public string PharmacyID { get; set; }
        /// <summary>
        /// Type Facility for the facility this DAT file is generated
        /// for.
        /// </summary>
        public Facility Facility { get; set; }
        /// <summary>
        /// DateTime for the day this DAT file is generated for.
        /// </summary>
        public DateTime PackStartDate { get; set; }
        /// <summary>
        /// The number of days this DAT file is generated for.
        /// </summary>
        public int DaysToPack { get; set; }
        /// <summary>
        /// A collection of SmartmedDATLine object, where each line is a drug line
        /// administered to a patient on this packing day.
        /// </summary>
        public List<SmartmedDATLine> Lines { get; set; }
        /// <summary>
        /// The tray number of the cybelix tray. Only relevant in CybeLix hospital packing systems.
        /// </summary>
        public int TrayNo { get; set; }
        /// <summary>
        /// For CybeLix hospital packing systems; indicates whether this was a regular packing session.
        /// </summary>
        public bool IsRegular { get; set; }
        /// <summary>
        /// For CybeLix hospital systems; the ward the CybeLixs are destined for.
        /// </summary>
        public string Ward { get; set; }
        public bool ForCybeLix { get; set; }
        /// <summary>
        /// For CybeLix hospital systems; the Batch Number assigned to this batch of 
        /// packed CybeLixs.
        /// </summary>
        public int BatchNumber { get; set; }
        /// <summary>
        /// For CybeLix hospital systems; the pharmacy name assigned to these CybeLixs.
        /// This is ultimately provided by the pharmacy computer system through the DAT file.
        /// </summary>
        public string PharmacyName { get; set; }
        /// <summary>
        /// For CybeLix hospital systems; the PSNZ number assigned to these CybeLixs.
        /// This is ultimately provided by the pharmacy cmoputer system through the DAT file.
        /// </summary>
        public string PharmacyApprovalNumber { get; set; }

        /// <summary>
        /// Writes the JSON by hand so that property order and the date format are controlled.
        /// PharmacyName and PharmacyApprovalNumber are not written. Facility must be non-null, or
        /// this throws.
        /// </summary>
        public string ToJson()
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            Newtonsoft.Json.JsonTextWriter writer = new Newtonsoft.Json.JsonTextWriter(sw);
            writer.WriteStartObject();
            writer.WritePropertyName("PackType");
            writer.WriteValue(PackType);
            writer.WritePropertyName("PharmacyID");
            writer.WriteValue(PharmacyID);
            writer.WritePropertyName("Facility");
            writer.WriteStartObject();
            writer.WritePropertyName("Code");
            writer.WriteValue(Facility.Code);
            writer.WritePropertyName("Id");
            writer.WriteValue(Facility.Id);
            writer.WritePropertyName("PackingCycle");
            writer.WriteValue(Facility.PackingCycle);
            writer.WritePropertyName("Name");
            writer.WriteValue(Facility.Name);
            writer.WriteEndObject();
            writer.WritePropertyName("PackStartDate");
            // The time part is a literal "T00:00:00", so only the calendar date of PackStartDate
            // is kept. For example, 7 Oct 2013 14:30 is written as "2013-10-07T00:00:00".
            writer.WriteValue(PackStartDate.ToString("yyyy-MM-ddT00:00:00"));
            writer.WritePropertyName("DaysToPack");
            writer.WriteValue(DaysToPack);
            writer.WritePropertyName("Lines");
            writer.WriteStartArray();
            foreach (var l in Lines)
            {
                // Each line supplies its own JSON text, which is inserted unchecked; malformed
                // line JSON makes the whole document malformed.
                writer.WriteRawValue(l.ToJson());
            }
            writer.WriteEndArray();
            writer.WritePropertyName("TrayNo");
            writer.WriteValue(TrayNo);
            writer.WritePropertyName("IsRegular");
            writer.WriteValue(IsRegular);
            writer.WritePropertyName("Ward");
            writer.WriteValue(Ward);
            writer.WritePropertyName("ForCybeLix");
            writer.WriteValue(ForCybeLix);
            writer.WritePropertyName("BatchNumber");
            writer.WriteValue(BatchNumber);
            writer.WriteEndObject();
            return sw.ToString();
        }

        /// <summary>
        /// Generat the default filename for this pack cycle.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DefaultFileName
        {
            // Facility must be set. A null PharmacyID becomes an empty segment, giving for example
            // "S8__PN123_20131007P.DAT".
            get
            {
                // e.g. S8_005_PN123_20131007P.DAT
                return string.Format("{0}_{1}_{2}_{3}P.DAT",
                    PackType,
                    PharmacyID,
                    Facility.Code,
                    PackStartDate.ToString("yyyyMMdd"));
            }
        }

        /// <summary>
        /// Generate the default filename for the CybeLix DAT file.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DefaultCybeLixFileName
        {
            // Reading this property has a side effect: it overwrites TrayNo from PackType (S8
            // gives 2, warfarin gives 3, anything else gives 1). TrayNoCode and any later ToJson
            // call then see the new value.
            get
            {
                if(PackType == PACK_TYPE_S8)
                {
                    TrayNo = 2;
                }
                else if(PackType == PACK_TYPE_WARFARIN)
                {
                    TrayNo = 3;
                }
                else
                {
                    TrayNo = 1;
                }
                // 1-4        Pharmacy ID (space filled)
                // 5-8        Facility Code (zero filled)
                // 9-20       Date and time of batch <yymmddhhmmss>
                // 21-24      Ward (zero filled)
                // 25-26      Tray Number: T1 Long Term, T2 S8, T3 Warfarin
                return string.Format("{0}{1}{2}{3}{4}.DAT",
                    padRightWithSpaces(PharmacyID, 4),
                    padLeftWithZeros(Facility.Code, 4),
                    DateTime.Now.ToString("yyMMddHHmmss"),
                    padLeftWithZeros(Ward,4),
                    TrayNoCode);
            }
        }

        /// <summary>
        /// Generate the 2-character string code for the tray this DAT file is for.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string TrayNoCode
        {
            get {
                // Any TrayNo outside 1 to 3 falls back to the long-term tray code "T1".
                if(TrayNo == 1) { return "T1"; }
                if(TrayNo == 2) { return "T2"; }
                if(TrayNo == 3) { return "T3"; }
                return "T1";
            }
        }

        /// <summary>
        /// A small helper function to pad right a string with whitespaces to a certain
        /// length; useful for fixed-length records needed for this file.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string pad(string str, int len)
        {
            if (str.Length > len) { return str.Substring(0, len); }
            if (str.Length == len) { return str; }
            return str.PadRight(len, ' ');
        }

        /// <summary>
        /// A small helper function to pad left a string with zeros to a certain
        /// length; useful for fixed-length records needed for this file.
        /// </summary>
        /// <param name="str">String to pad</param>
        /// <param name="len">Length to pad to</param>
        /// <returns></returns>
        private string padLeftWithZeros(string str, int len)
        {
            // A null value becomes all zeros. A longer value is cut to its first len characters
            // rather than its last, so "12345" at length 4 gives "1234".
            if (str == null) { return new string('0', len); }
            if (str.Length > len) { return str.Substring(0, len); }
            if (str.Length == len) { return str; }
            return str.PadLeft(len, '0');
        }

        /// <summary>
        /// A small helper function to pad right a string with spaces to a certain
        /// length; useful for fixed-length records needed for this file.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string padRightWithSpaces(string str, int len)
        {
            // A null value becomes all spaces, which keeps the field width fixed.
            if (str == null) { return new string(' ', len); }
            if (str.Length > len) { return str.Substring(0, len); }
            if (str.Length == len) { return str; }
            return str.PadRight(len, ' ');
        }

        /// <summary>
        /// Constructor to initialize the Smartmed DAT File instance.
        /// </summary>
        /// <param name="_packType"></param>
        /// <param name="_facility"></param>
        public SmartmedDATFile(string _packType, Facility _facility, string _pharmacyID, DateTime _packStartDate,
            bool IsRegularPacking, string ward, int days, bool _forCybeLix, int batchNumber)
        {
            PackType = _packType;
            Facility = _facility;
            PharmacyID = _pharmacyID;
            PackStartDate = _packStartDate;
            Lines = new List<SmartmedDATLine>();
            // This is a default only; DefaultCybeLixFileName recomputes TrayNo from PackType
            // whenever it is read.
            TrayNo = 1;
            IsRegular = IsRegularPacking;
            Ward = ward;
            DaysToPack = days;
            ForCybeLix = _forCybeLix;
            BatchNumber = batchNumber;
            // The pharmacy name and approval number are copied from the user settings when the
            // object is built, so later changes to the settings do not affect an existing batch.
            PharmacyName = NorviDor.fmPPP.userSettings.PharmacyName;
            PharmacyApprovalNumber = NorviDor.fmPPP.userSettings.ApprovalNumber;
        }

        /// <summary>
        /// Add a drug line to this pack cycle.
        /// </summary>
        /// <param name="line"></param>
        public void AddLine(SmartmedDATLine line)
        {
            // Invalid lines are dropped silently, so HasContent can be false even after AddLine
            // calls.
            if (line.IsValid) { Lines.Add(line); }
        }

        /// <summary>
        /// Check of this SmartmedDATFile instance contain anything.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool HasContent
        {
            get
            {
                return (Lines.Count > 0);
            }
        }

        /// <summary>
        /// Generate the content of the DAT file based on all the pack lines.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DATFileContent
        {
            get
            {
                StringBuilder content = new StringBuilder();
                foreach(var line in Lines)
                {
                    if(ForCybeLix)
                    {
                        // CybeLix output uses Append, not AppendLine, so any line separation must
                        // come from OutputCybeLix itself.
                        content.Append(line.OutputCybeLix(BatchNumber, PharmacyApprovalNumber));
                    }
                    else
                    {
                        content.AppendLine(line.Output);
                    }
                }
                // Trim removes the trailing newline left by the last AppendLine, so the file does
                // not end with a blank line.
                return content.ToString().Trim();
            }
        }

        /// <summary>
        /// Orders lines by their precomputed SortedLine text alone.
        /// </summary>
        internal void Sort()
        {
            Lines.Sort(delegate (SmartmedDATLine p1, SmartmedDATLine p2)
            {
                int result = p1.SortedLine.CompareTo(p2.SortedLine);
                return result;
            });
        }
        /// <summary>
        /// Orders lines by patient name, then by day within each patient, then by admin time within
        /// each patient-day, by sorting sub-ranges of an array in three passes. Each pass relies on
        /// the previous one having made equal keys contiguous, so the passes must stay in this
        /// order.
        /// </summary>
        internal void SortByTimeslotAndSortedLine()
        {
            SmartmedDATLine[] arr = Lines.ToArray();
            QuickSortByPatientName(arr, 0, arr.Length - 1);
            // Scans for each run of lines with the same patient name (case-insensitive) and sorts
            // only that run by date. Setting i to j - 1 before breaking makes the outer increment
            // land on the first line of the next run.
            for (int i = 0; i < arr.Length - 1; i++)
            {
                for (int j = i + 1; j < arr.Length; j++)
                {
                    if (!arr[i].patient.LastNameFirstNameNoComma.Equals(arr[j].patient.LastNameFirstNameNoComma, StringComparison.OrdinalIgnoreCase))
                    {
                        if (i != j - 1)
                        {
                            QuickSortByDate(arr, i, j - 1);
                        }
                        i = j - 1;
                        break;
                    }
                    else if (j == arr.Length - 1)
                    {
                        if (i < j)
                        {
                            QuickSortByDate(arr, i, j);
                        }
                    }
                }
            }
            // Second pass: a run now ends where either the patient name or the calendar day
            // changes, and each run is sorted by adminTime alone.
            for (int i = 0; i < arr.Length - 1; i++)
            {
                for (int j = i + 1; j < arr.Length; j++)
                {
                    if (arr[i].patient.LastNameFirstNameNoComma.Equals(arr[j].patient.LastNameFirstNameNoComma, StringComparison.OrdinalIgnoreCase))
                    {
                        DateTime firstPat = arr[i].adminDate;
                        DateTime secondPat = arr[j].adminDate;
                        // Days are compared as yyyyMMdd text, so two lines on the same day at
                        // different times belong to the same run.
                        if (firstPat.ToString("yyyyMMdd") != secondPat.ToString("yyyyMMdd"))
                        {
                            if (i != j - 1)
                            {
                                QuickSortByTimeslot(arr, i, j - 1);
                            }
                            i = j - 1;
                            break;
                        }
                    }
                    else
                    {
                        if (i != j - 1)
                        {
                            QuickSortByTimeslot(arr, i, j - 1);
                        }
                        i = j - 1;
                        break;
                    }
                    if (j == arr.Length - 1)
                    {
                        if (i < j)
                        {
                            QuickSortByTimeslot(arr, i, j);
                        }
                    }
                }
            }
            // Lines is refilled in place rather than replaced, so any other holder of this list
            // sees the sorted order.
            Lines.Clear();
            Lines.AddRange(arr);
        }

        /// <summary>
        /// Recursive quicksort over the inclusive range left..right. A range of zero or one element
        /// returns at once, so an empty array (right = -1) is fine.
        /// </summary>
        private void QuickSortByPatientName(SmartmedDATLine[] items, int left, int right)
        {
            if (left < right)
            {
                int num = SortUnitByPatientName(items, left, right);
                QuickSortByPatientName(items, left, num - 1);
                QuickSortByPatientName(items, num + 1, right);
            }
        }

        /// <summary>
        /// Partition step of the quicksort: items[left] is taken as the pivot, and entries are
        /// shuffled into the hole it leaves. Returns the pivot's final index; everything left of it
        /// compares less than or equal to it, and everything right of it compares greater.
        /// </summary>
        private int SortUnitByPatientName(SmartmedDATLine[] items, int left, int right)
        {
            SmartmedDATLine t = items[left];
            while (left < right)
            {
                // Name comparison here uses string.Compare with the current culture and case,
                // while the run detection above ignores case ordinally. Names differing only in
                // case may therefore not end up adjacent.
                while (string.Compare(items[right].patient.LastNameFirstNameNoComma, t.patient.LastNameFirstNameNoComma) > 0 && right > left)
                    right--;
                items[left] = items[right];
                while (string.Compare(items[left].patient.LastNameFirstNameNoComma, t.patient.LastNameFirstNameNoComma) <= 0 && right > left)
                    left++;
                items[right] = items[left];
            }
            items[left] = t;
            return right;
        }

        private void QuickSortByDate(SmartmedDATLine[] items, int left, int right)
        {
            if (left < right)
            {
                int num = SortUnitByDate(items, left, right);
                QuickSortByDate(items, left, num - 1);
                QuickSortByDate(items, num + 1, right);
            }
        }

        /// <summary>
        /// Same partition scheme as the name sort, keyed on the admin date formatted as yyyyMMdd,
        /// so the time of day is ignored.
        /// </summary>
        private int SortUnitByDate(SmartmedDATLine[] items, int left, int right)
        {
            SmartmedDATLine t = items[left];
            while (left < right)
            {
                while (string.Compare(items[right].adminDate.ToString("yyyyMMdd"), t.adminDate.ToString("yyyyMMdd")) > 0 && right > left)
                    right--;
                items[left] = items[right];
                while (string.Compare(items[left].adminDate.ToString("yyyyMMdd"), t.adminDate.ToString("yyyyMMdd")) <= 0 && right > left)
                    left++;
                items[right] = items[left];
            }
            items[left] = t;
            return right;
        }

        private void QuickSortByTimeslot(SmartmedDATLine[] items, int left, int right)
        {
            if (left < right)
            {
                int num = SortUnitByTimeslot(items, left, right);
                QuickSortByTimeslot(items, left, num - 1);
                QuickSortByTimeslot(items, num + 1, right);
            }
        }

        /// <summary>
        /// Same partition scheme, keyed on adminTime through its own CompareTo.
        /// </summary>
        private int SortUnitByTimeslot(SmartmedDATLine[] items, int left, int right)
        {
            SmartmedDATLine t = items[left];
            while (left < right)
            {
                while (items[right].adminTime.CompareTo(t.adminTime) > 0 && right > left)
                    right--;
                items[left] = items[right];
                while (items[left].adminTime.CompareTo(t.adminTime) <= 0 && right > left)
                    left++;
                items[right] = items[left];
            }
            items[left] = t;
            return right;
        }

        /// <summary>
        /// Single-comparator alternative: patient name, then day, then timeslot, then the
        /// prescription's GenericBeforeTradeName. It uses timeslot rather than adminTime, and an
        /// ordinal-free CompareTo on names, so its order can differ from
        /// SortByTimeslotAndSortedLine.
        /// </summary>
        internal void Sort2()
        {
            Lines.Sort(delegate (SmartmedDATLine p1, SmartmedDATLine p2)
            {
                int result = p1.patient.LastNameFirstNameNoComma.CompareTo(p2.patient.LastNameFirstNameNoComma);
                if (result == 0)
                {
                    result = p1.adminDate.ToString("yyyyMMdd").CompareTo(p2.adminDate.ToString("yyyyMMdd"));
                    if (result == 0)
                    {
                        result = p1.timeslot.CompareTo(p2.timeslot);
                        if (result == 0)
                        {
                            result = p1.prescription.GenericBeforeTradeName.CompareTo(p2.prescription.GenericBeforeTradeName);
                        }
                    }
                }
                return result;
            });
        }
    }
}
