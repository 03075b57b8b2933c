/*
 * Represents one prescribed drug as a Castle ActiveRecord entity. Mapped properties store the drug
 * identity and appearance, up to eight dose and timeslot pairs, weekday flags, a frequency string
 * and start and end dates. Unmapped properties derive label text, sort keys and print decisions
 * from those same fields. Scheduling runs through AdminFrequency.GetFrequency(freq): IsOnThisDay
 * filters by weekday flags for set-day schedules and then defers to IsToAdministerThisDay, which
 * counts days or months from the stored start date. StartMedication and StopMedication rewrite the
 * dates, the no-date flags and a missing frequency together. Ids are assigned in code, so
 * SmartSave draws a new id before the first insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using System.Drawing;
using System.IO;
using System.Data;
using Newtonsoft.Json;

using NorviDor.Models;

namespace NorviDor
{
    /// <summary>
    /// ActiveRecord persists only members carrying [Property], [BelongsTo] or [PrimaryKey]. Public
    /// properties without one, such as TrayNo, PrintInFoil or PackStartDate, live only in memory
    /// and are lost on reload. IComparable is implemented through CompareTo, so sorting a list of
    /// prescriptions uses the zKey ordering.
    /// </summary>
    [ActiveRecord]
    public class Prescription : ActiveRecordBase, IComparable
    {
        /// <summary>
        /// Split point shared by Appearance1 and Appearance2. Changing it moves text from the first
        /// appearance line to the second.
        /// </summary>
        [JsonIgnore]
        private const int MAX_APPEARANCE_LEN = 20;

        [JsonIgnore]
        private int id;                  // prescription id

        [JsonIgnore]
        private Patient patient;         // patient

        /// <summary>
        /// Stored as a number. Only the value 1 forces doNotCrush to true; any other value leaves
        /// the decision to the drug name.
        /// </summary>
        [JsonIgnore]
        private short _doNotCrush;
        /// <summary>
        /// The constructor sets this to 1; Clone copies it through the PrintIt property.
        /// </summary>
        [JsonIgnore]
        private short _printIt;
        [JsonIgnore]
        private int number;             // the original sequence number of prescription as registered in database
        [JsonIgnore]
        private string packType;        // packed or unpacked or prn?
        [JsonIgnore]
        private string sameAs;
        [JsonIgnore]
        private string drugCode;        // key to drug in the drug table
        [JsonIgnore]
        private string drugName;        // trade name of drug
        [JsonIgnore]
        private string altName;         // abbreviated or generic name of drug
        [JsonIgnore]
        private string colour;
        [JsonIgnore]
        private string shape;
        [JsonIgnore]
        private string marking;
        [JsonIgnore]
        private string warning;
        [JsonIgnore]
        private string dir;
        [JsonIgnore]
        private string altbrands;
        [JsonIgnore]
        private string drugtype;
    
        /// <summary>
        /// Separate from the free-text dir field. IsEmptyDirection tests dir, not this reference,
        /// and both Clone and CopyData copy both of them.
        /// </summary>
        [JsonIgnore]
        private Direction direction;    // dispensing instruction
        [JsonIgnore]
        private double dose1;           // morning dose (1st tablet administer)
        [JsonIgnore]
        private double dose2;           // noon dose (2nd tablet administer)
        [JsonIgnore]
        private double dose3;           // evening dose (3rd tablet administer )
        [JsonIgnore]
        private double dose4;           // bed time dose (4th tablet administer )
        /// <summary>
        /// dose5 to dose8 are left out of TotalDosage. They are still checked by UnexpectedDose and
        /// formatted by Dose5z to Dose8z.
        /// </summary>
        [JsonIgnore]
        private double dose5;
        [JsonIgnore]
        private double dose6;
        [JsonIgnore]
        private double dose7;
        [JsonIgnore]
        private double dose8;
 

        /// <summary>
        /// Null means "not set". ShortCourseDose then reads as 1, and SetDoseNByTimeslot skips to
        /// the next rule instead of using this value.
        /// </summary>
        [JsonIgnore]
        private double? shortcourseDose;
        [JsonIgnore]
        private double? sinemetDose;

        [JsonIgnore]
        private Foil foil; // each foil should have the same patient

        /// <summary>
        /// The seven weekday flags only restrict administration when the frequency parses to
        /// SET_DAYS; see IsOnThisDay. They also build the text mask in WeekdaysText and
        /// WeekdaysDescription.
        /// </summary>
        [JsonIgnore]
        private bool mon = false;  // whether to be taken in Mon
        [JsonIgnore]
        private bool tue = false;
        [JsonIgnore]
        private bool wed = false;
        [JsonIgnore]
        private bool thur = false;
        [JsonIgnore]
        private bool fri = false;
        [JsonIgnore]
        private bool sat = false;
        [JsonIgnore]
        private bool sun = false;

        /// <summary>
        /// These special-handling flags feed LabelForSinemetShortCourseWarfarinS8Cytotoxic,
        /// SortOrder and the dose defaults in SetDoseNByTimeslot.
        /// </summary>
        [JsonIgnore]
        private bool shortcourse = false;
        [JsonIgnore]
        private bool sinemet = false;
        [JsonIgnore]
        private bool warfarin = false;
        [JsonIgnore]
        private bool insulin = false;
        /// <summary>
        /// StartMedication and StopMedication clear these flags whenever they write a real date.
        /// StartMedication sets noEndDate again when it is given no end date.
        /// </summary>
        [JsonIgnore]
        private bool noStartDate = false;
        [JsonIgnore]
        private bool noEndDate = false;

        /// <summary>
        /// Has no mapping attribute, so it is not saved to the database. Clone and CopyData still
        /// carry it between objects.
        /// </summary>
        [JsonIgnore]
        private int specificDoseTime = 0;

        [JsonIgnore]
        private double qtydispensed;

        [JsonIgnore]
        private string scriptnum;
        [JsonIgnore]
        private string batchnum;
        [JsonIgnore]
        private string route;
        [JsonIgnore]
        private string prescriber;

        /// <summary>
        /// The eight timeslot strings are read numerically by NeedFirstFoil (slots 1 to 4) and
        /// NeedSecondFoil (slots 5 to 8) through Utils.toD. ResetAllTimeslots overwrites all of
        /// them from the foil headings.
        /// </summary>
        [JsonIgnore]
        private string timeslot1;
        [JsonIgnore]
        private string timeslot2;
        [JsonIgnore]
        private string timeslot3;
        [JsonIgnore]
        private string timeslot4;
        [JsonIgnore]
        private string timeslot5;
        [JsonIgnore]
        private string timeslot6;
        [JsonIgnore]
        private string timeslot7;
        [JsonIgnore]
        private string timeslot8;

        /// <summary>
        /// Raw frequency code. It is parsed by AdminFrequency.GetFrequency on every use; the enum
        /// default and NA both mean "no interval schedule".
        /// </summary>
        [JsonIgnore]
        private string freq;

        [JsonIgnore]
        private DateTime? datedispensed;
        [JsonIgnore]
        private DateTime? dateexpiry;
        /// <summary>
        /// Raw stored start and end values. The ShortcourseStart and ShortcourseEnd getters move
        /// them to midnight and 23:59:59, but IsToAdministerThisDay and IsStartDateAfterPrintDate
        /// read these raw fields directly.
        /// </summary>
        [JsonIgnore]
        private DateTime? stStartDate;
        [JsonIgnore]
        private DateTime? stEndDate;

        /// <summary>
        /// Nullable font components. The matching properties read null as 0.
        /// </summary>
        [JsonIgnore]
        private int? fontColor;
        [JsonIgnore]
        private int? fontBlue;
        [JsonIgnore]
        private int? fontGreen;
        [JsonIgnore]
        private int? fontRed;
        /// <summary>
        /// Cache filled by the DrugPhoto getter on its first successful lookup.
        /// </summary>
        [JsonIgnore]
        private Image _DrugPhoto;

        private int foilNumber;

        #region "Properties"

        /// <summary>
        /// Has no mapping attribute, so ActiveRecord neither loads nor saves the patient through
        /// this property. The SQL in FindOutdatePrescriptions reaches the patient through the foil
        /// instead.
        /// </summary>
        [JsonIgnore]
        public Patient Patient
        {
            get { return patient; }
            set { patient = value; }
        }

        /// <summary>
        /// In-memory only. Neither Clone nor CopyData copies these, so a clone starts with 0 and
        /// false.
        /// </summary>
        public int TrayNo { get; set; }
        public bool IsSmartFoil { get; set; }

        /// <summary>
        /// Sums only the first four dose slots. For doses 1, 0.5, 0 and 1 in slots 1 to 4 the
        /// result is 2.5, whatever dose5 to dose8 hold.
        /// </summary>
        public double TotalDosage
        {
            get { return this.dose1 + this.dose2 + this.dose3 + this.dose4; }
        }

        /// <summary>
        /// In-memory only, like zPackedTimeslot below. Neither is copied by Clone.
        /// </summary>
        public int PackedTimeslot { get; set; }
        public string zPackedTimeslot { get; set; }

        /// <summary>
        /// Returns the cached image when present. Otherwise it returns null when drugCode is null
        /// or Consts.UNKNOWN_DRUG_CODE, when Drug.FindByCode2 finds no drug, or when that drug has
        /// no image bytes. Null results are not cached, so every read repeats the lookup until it
        /// succeeds. The setter replaces the cache, and Clone does not copy it.
        /// </summary>
        [JsonIgnore]
        public Image DrugPhoto
        {
            get
            {
                if (_DrugPhoto != null)
                    return _DrugPhoto;

                if ((this.drugCode == null) || (this.drugCode.Equals(Consts.UNKNOWN_DRUG_CODE)))
                    return null;

                Drug drug = Drug.FindByCode2(this.drugCode);
                if (drug == null)
                    return null;

                if (drug.Image == null)
                    return null;

                // The stored bytes are decoded from a memory stream. new Bitmap(src) makes an
                // independent copy of the pixels, so src can be disposed at the end of the using
                // block.
                MemoryStream ms = new MemoryStream();
                ms.Write(drug.Image, 0, drug.Image.Length);
                using (Image src = Image.FromStream(ms))
                    this._DrugPhoto = new Bitmap(src);

                // GDI+ needs the source stream for the life of an Image, so the photo is a copy
                // and the stream can be closed here.
                ms.Dispose();

                return _DrugPhoto;
            }
            set { this._DrugPhoto = value; }
        }

        [Property("NO_SUBSTITUTION")]
        public bool NoSubstitution { get; set; }

        [Property("OWNBAG_DOSE1")]
        public double OwnBagDose1 { get; set; }

        [Property("OWNBAG_dose2")]
        public double OwnBagDose2 { get; set; }

        [Property("OWNBAG_TIMESLOT1", Length = Consts.VAR_CHAR_12)]
        public string OwnBagTimeslot1 { get; set; }

        [Property("OWNBAG_TIMESLOT2", Length = Consts.VAR_CHAR_12)]
        public string OwnBagTimeslot2 { get; set; }

        /// <summary>
        /// Stored as a number. IsS8Drug treats only 1 as true.
        /// </summary>
        [Property]
        public short S8Drug { get; set; }

        [Property]
        public short OwnBag { get; set; }

        /// <summary>
        /// Only 1 counts as own bag; for example, a stored 2 reads as false.
        /// </summary>
        public bool IsOwnBag
        {
            get { return OwnBag == 1; }

        }

        public bool IsS8Drug
        {
            get { return S8Drug == 1; }
        }

        [Property]
        public short Cytotoxic { get; set; }

        public bool IsCytotoxic
        {
            get { return Cytotoxic == 1; }
        }

        /// <summary>
        /// A null stored value reads as 0, so callers always get a number. The setter stores null
        /// unchanged. FontGreen, FontRed and FontColor below follow the same rule.
        /// </summary>
        [Property]
        public int? FontBlue
        {
            get
            {
                if (this.fontBlue != null)
                    return this.fontBlue;
                else
                    return 0;
            }
            set { this.fontBlue = value; }
        }

        [Property]
        public int? FontGreen
        {
            get
            {
                if (this.fontGreen != null)
                    return this.fontGreen;
                else
                    return 0;
            }
            set { this.fontGreen = value; }
        }

        [Property]
        public int? FontRed
        {
            get
            {
                if (this.fontRed != null)
                    return this.fontRed;
                else
                    return 0;
            }
            set { this.fontRed = value; }
        }

        [Property]
        public int? FontColor
        {
            get
            {
                if (this.fontColor != null)
                {
                    return this.fontColor;
                }
                else
                {
                    return 0;
                }
            }
            set { this.fontColor = value; }
        }

        /// <summary>
        /// Excluded from JSON; the RouteDescription and RouteShortDescription texts are serialized
        /// instead.
        /// </summary>
        [JsonIgnore]
        [Property]
        public string Route
        {
            get
            {
                return this.route;
            }
            set
            {
                this.route = value;
            }
        }

        /// <summary>
        /// Maps a route code to display text. RECTUM and RECTUM_ICARE both give "Rectum", and
        /// VAGINAL and VAGINAL_ICARE both give "Vaginal". Any unmatched code is returned unchanged,
        /// including those that only RouteShortDescription knows, such as Consts.INTRAMUSCULAR.
        /// </summary>
        public string RouteDescription
        {
            get
            {
                if (route == Consts.ORAL)
                    return "Oral";
                else if (route == Consts.INJECTION)
                    return "Injection";
                else if (route == Consts.NASAL)
                    return "Nasal";
                else if (route == Consts.EAR)
                    return "Ear";
                else if (route == Consts.EYE)
                    return "Eye";
                else if (route == Consts.SKIN)
                    return "Skin Application";
                else if (route == Consts.RECTUM || route == Consts.RECTUM_ICARE)
                    return "Rectum";
                else if (route == Consts.VAGINAL || route == Consts.VAGINAL_ICARE)
                    return "Vaginal";
                else
                    return route;
            }
        }

        /// <summary>
        /// Two-letter form of the same mapping. It covers five more routes than RouteDescription
        /// (IM, IV, SL, IH, SC), and unmatched codes are again returned unchanged.
        /// </summary>
        public string RouteShortDescription
        {
            get
            {
                if (route == Consts.ORAL)
                    return "OR";
                else if (route == Consts.INJECTION)
                    return "IN";
                else if (route == Consts.NASAL)
                    return "NA";
                else if (route == Consts.EAR)
                    return "EA";
                else if (route == Consts.EYE)
                    return "EY";
                else if (route == Consts.SKIN)
                    return "SA";
                else if (route == Consts.RECTUM || route == Consts.RECTUM_ICARE)
                    return "RT";
                else if (route == Consts.VAGINAL || route == Consts.VAGINAL_ICARE)
                    return "VA";
                else if (route == Consts.INTRAMUSCULAR)
                    return "IM";
                else if (route == Consts.INTRAVENOUS)
                    return "IV";
                else if (route == Consts.SUBLINGUAL)
                    return "SL";
                else if (route == Consts.INHALED)
                    return "IH";
                else if (route == Consts.SUBCUTANEOUS)
                    return "SC";
                else
                    return route;
            }
        }

        [Property(Length = Consts.VAR_CHAR_100)]
        public string SameAs
        {
            get { return this.sameAs; }
            set { this.sameAs = value; }
        }

        /// <summary>
        /// Mapped to the DateDisp column.
        /// </summary>
        [Property("DateDisp")]
        public DateTime? DateDispensed
        {
            get
            {
                return datedispensed;
            }
            set { this.datedispensed = value; }
        }

        /// <summary>
        /// The stored value may carry any time. The getter always moves it to 23:59:59 of the same
        /// day, so every moment of the expiry day still compares as on or before expiry. For
        /// example, a stored 10:30 reads back as 23:59:59 of that date.
        /// </summary>
        [Property]
        public DateTime? DateExpiry
        {
            get
            {
                if (dateexpiry == null)
                    return null;

                DateTime dt = (DateTime)dateexpiry;
                return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
            }
            set { this.dateexpiry = value; }
        }

        /// <summary>
        /// Normalized to midnight, so comparisons include the whole start day. The raw time is kept
        /// in stStartDate.
        /// </summary>
        [Property]
        public DateTime? ShortcourseStart
        {
            get
            {
                if (stStartDate == null)
                    return null;
                DateTime d = (DateTime)stStartDate;
                return new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
            }
            set { this.stStartDate = value; }
        }

        /// <summary>
        /// Normalized to 23:59:59, so hasExpired only turns true after the end day has fully
        /// passed.
        /// </summary>
        [Property]
        public DateTime? ShortcourseEnd
        {
            get
            {
                if (stEndDate == null)
                    return null;
                DateTime d = (DateTime)stEndDate;
                return new DateTime(d.Year, d.Month, d.Day, 23, 59, 59);
            }
            set { this.stEndDate = value; }
        }

        /// <summary>
        /// Mapped to the QtyDisp column.
        /// </summary>
        [Property("QtyDisp")]
        public double QtyDispensed
        {
            get
            {
                return qtydispensed;
            }
            set { this.qtydispensed = value; }
        }

        [Property]
        public string ScriptNum
        {
            get
            {
                return this.scriptnum;
            }
            set { this.scriptnum = value; }
        }

        [Property]
        public string BatchNum
        {
            get
            {
                return this.batchnum;
            }
            set { this.batchnum = value; }
        }

        [Property(Length = Consts.VAR_CHAR_512)]
        public string AltBrands
        {
            get
            {
                return this.altbrands;
            }
            set { this.altbrands = value; }
        }

        [Property(Length = Consts.VAR_CHAR_50)]
        public string DrugType
        {
            get
            {
                return this.drugtype;
            }
            set { this.drugtype = value; }
        }

        /// <summary>
        /// Copies field by field. Patient, Foil and Direction references are shared, not
        /// duplicated. The id is copied too, so saving the clone through SmartSave updates the same
        /// row. _DrugPhoto, TrayNo, IsSmartFoil, PackedTimeslot, zPackedTimeslot, PackStartDate,
        /// PrintInFoil and PrintInFrontLabel are not copied; they keep the constructor values, so
        /// both print flags start true.
        /// </summary>
        public Prescription Clone()
        {
            Prescription p = new Prescription();
            p.altbrands = this.altbrands;
            p.altName = this.altName;
            p.batchnum = this.batchnum;
            p.colour = this.colour;
            p.Cytotoxic = this.Cytotoxic;
            p.DateCeaseCurrentDrug = this.DateCeaseCurrentDrug;
            p.datedispensed = this.datedispensed;
            p.dateexpiry = this.dateexpiry;
            p.DateStartSubstituteDrug = this.DateStartSubstituteDrug;
            p.dir = this.dir;
            p._doNotCrush = this._doNotCrush;
            p.dose1 = this.dose1;
            p.dose2 = this.dose2;
            p.dose3 = this.dose3;
            p.dose4 = this.dose4;
            p.dose5 = this.dose5;
            p.dose6 = this.dose6;
            p.dose7 = this.dose7;
            p.dose8 = this.dose8;
            p.drugtype = this.drugtype;
            p.direction = this.direction;
            p.drugCode = this.drugCode;
            p.drugName = this.drugName;
            p.foil = this.foil;
            p.foilNumber = this.foilNumber;
            p.fontColor = this.fontColor;
            p.fontBlue = this.fontBlue;
            p.fontGreen = this.fontGreen;
            p.fontRed = this.fontRed;
            p.freq = this.freq;
            p.fri = this.fri;
            p.id = this.id;
            p.insulin = this.insulin;
            p.marking = this.marking;
            p.mon = this.mon;
            p.noEndDate = this.noEndDate;
            p.noStartDate = this.noStartDate;
            p.NoSubstitution = this.NoSubstitution;
            p.number = this.number;
            p.OwnBag = this.OwnBag;
            p.OwnBagDose1 = this.OwnBagDose1;
            p.OwnBagDose2 = this.OwnBagDose2;
            p.OwnBagTimeslot1 = this.OwnBagTimeslot1;
            p.OwnBagTimeslot2 = this.OwnBagTimeslot2;
            p.packType = this.packType;
            p.patient = this.patient;
            p.prescriber = this.prescriber;
            p.PrintIt = this.PrintIt;
            p.qtydispensed = this.qtydispensed;
            p.route = this.route;
            p.S8Drug = this.S8Drug;
            p.sameAs = this.sameAs;
            p.sat = this.sat;
            p.scriptnum = this.scriptnum;
            p.shape = this.shape;
            p.shortcourse = this.shortcourse;
            p.shortcourseDose = this.shortcourseDose;
            // These property copies store normalized times. The raw stStartDate and stEndDate
            // assignments further down overwrite them, so the clone keeps the original stored
            // times.
            p.ShortcourseStart = this.ShortcourseStart;
            p.ShortcourseEnd = this.ShortcourseEnd;
            p.sinemet = this.sinemet;
            p.sinemetDose = this.sinemetDose;
            p.specificDoseTime = this.specificDoseTime;
            p.sun = this.sun;
            p.shortcourse = this.shortcourse;
            p.sinemet = this.sinemet;
            p.SameAs = this.SameAs;

            p.State = this.State;
            p.stStartDate = this.stStartDate;
            p.stEndDate = this.stEndDate;
            p.SubstituteCode = this.SubstituteCode;
            p.SubstituteTradeName = this.SubstituteTradeName;
            p.OriginalCode = this.OriginalCode;
            p.OriginalTradeName = this.OriginalTradeName;
            p.SubstituteGenericName = this.SubstituteGenericName;
            p.TemporarySubstitute = this.TemporarySubstitute;
            p.thur = this.thur;
            p.timeslot1 = this.timeslot1;
            p.timeslot2 = this.timeslot2;
            p.timeslot3 = this.timeslot3;
            p.timeslot4 = this.timeslot4;
            p.timeslot5 = this.timeslot5;
            p.timeslot6 = this.timeslot6;
            p.timeslot7 = this.timeslot7;
            p.timeslot8 = this.timeslot8;
            p.tue = this.tue;
            p.warfarin = this.warfarin;
            p.warning = this.warning;
            p.wed = this.wed;
            return p;
        }


        /// <summary>
        /// Clears the drug identity, appearance, doses and the insulin, sinemet and warfarin flags,
        /// and resets State to New. Id, patient, foil link, timeslots, weekday flags, dates,
        /// frequency and the shortcourse flag are kept. Foil must not be null, because its Label is
        /// written.
        /// </summary>
        public void SetFieldsBlank()
        {
            this.DrugName = "";
            // Setting the photo to null empties the cache, so the next DrugPhoto read looks the
            // image up again by drugCode.
            this.DrugPhoto = null;
            this.AltName = "";
            this.Foil.Label = "";
            this.insulin = false;
            this.sinemet = false;
            this.warfarin = false;
            this.dose1 = 0;
            this.dose2 = 0;
            this.dose3 = 0;
            this.dose4 = 0;
            this.dose5 = 0;
            this.dose6 = 0;
            this.dose7 = 0;
            this.dose8 = 0;
            this.shape = "";
            this.marking = "";
            this.colour = "";
            this.route = "";
            this.drugCode = "";
            this.dir = "";
            this.State = PrescriptionState.New;
        }

        /// <summary>
        /// Strings are set to "" so that ShortDrugName, cuiDrugName and doNotCrush can call Length
        /// and ToUpper without null checks. Warning, route, freq and the timeslots are left null.
        /// New objects start packed, active (State New) and marked for printing on both foil and
        /// front label.
        /// </summary>
        public Prescription()
        {
            this.drugCode = "";
            this.dose1 = 0;
            this.dose2 = 0;
            this.dose3 = 0;
            this.dose4 = 0;
            this.dose5 = 0;
            this.dose6 = 0;
            this.dose7 = 0;
            this.dose8 = 0;
            this.altName = "";
            this.drugName = "";
            this.sameAs = "";
            this.PrintIt = 1;

            this.PrintInFoil = true;
            this.PrintInFrontLabel = true;

            OwnBagDose1 = 0;
            OwnBagDose2 = 0;
            OwnBagTimeslot1 = "";
            OwnBagTimeslot2 = "";

            this.State = PrescriptionState.New;

            this.dir = "";

            this.NoSubstitution = false;
            // DateCeaseCurrentDrug and DateStartSubstituteDrug are non-nullable, so
            // Consts.EmptyDate stands for "no date".
            this.DateCeaseCurrentDrug = Consts.EmptyDate;
            this.DateStartSubstituteDrug = Consts.EmptyDate;
            this.TemporarySubstitute = false;

            this.packType = Consts.PACKED;
            this.colour = "";
            this.shape = "";
            this.marking = "";
        }

        /// <summary>
        /// The key is Assigned: ActiveRecord will not generate it. SmartSave must fill it through
        /// Utils.GetNextID before the first insert.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "presId")]
        public int Id
        {
            get { return id; }
            set { this.id = value; }
        }

        [Property]
        public int Number
        {
            get { return number; }
            set { this.number = value; }
        }

        /// <summary>
        /// A one-character code compared with Consts.PACKED, UNPACKED and PRN by zPackType,
        /// IsPacked, IsUnpacked, IsPRN and SortOrder.
        /// </summary>
        [Property(Length = 1)]
        public string PackType
        {
            get { return packType; }
            set { this.packType = value; }
        }

        /// <summary>
        /// Any other value, including null, gives "".
        /// </summary>
        public string zPackType
        {
            get
            {
                if (packType == Consts.PACKED)
                    return "Packed";
                else if (packType == Consts.UNPACKED)
                    return "Unpacked";
                else if (packType == Consts.PRN)
                    return "PRN";
                return "";
            }
        }
               
        /// <summary>
        /// Key used to reach the drug table. DrugPhoto, GenericFullName, FindByDrugCode and
        /// FindOutdatePrescriptions all look drugs up by it.
        /// </summary>
        [Property(Length = Consts.VAR_CHAR_32)]
        public string DrugCode
        {
            get { return this.drugCode; }
            set { this.drugCode = value; }
        }
        
        [Property(Length = Consts.VAR_CHAR_250)]
        public string DrugName
        {
            get { return this.drugName; }
            set { this.drugName = value; }
        }

        /// <summary>
        /// Joins trade and generic names with a hyphen. With drugName "Alpha" and an empty altName
        /// the text is "Alpha-".
        /// </summary>
        public string zDrugName
        {
            get
            {
                return Utils.ToZ(string.Format("{0}-{1}", this.drugName, this.altName));
            }
        }

        /// <summary>
        /// Without a code this returns drugName directly, not passed through Utils.ToZ. With a code
        /// it is like "Alpha (A1)".
        /// </summary>
        public string DrugNameWithCode
        {
            get
            {
                if (string.IsNullOrEmpty(this.drugCode))
                    return drugName;
                else
                    return Utils.ToZ(string.Format("{0} ({1})", this.drugName, this.drugCode));
            }
        }

        public string GenericBeforeTradeName
        {
            get
            {
                return Utils.ToZ(string.Format("{0}-{1}", this.altName, this.drugName));
            }
        }

        /// <summary>
        /// Queries the drug table on every read. If the code finds a drug, the text is its generic
        /// name, strength and formulation. Otherwise it is altName, or drugName when altName is
        /// empty.
        /// </summary>
        public string GenericFullName
        {
            get
            {
                Drug drug = Drug.FindByCode2(this.drugCode);
                if (drug == null)
                {
                    if (string.IsNullOrEmpty(this.altName))
                        return Utils.ToZ(string.Format("{0}", this.drugName));
                    else
                        return Utils.ToZ(string.Format("{0}", this.altName));
                }
                else
                    return Utils.ToZ(string.Format("{0} {1} {2}", drug.Genname, drug.Strength, drug.Formulation));
            }
        }

        /// <summary>
        /// altName is lower-cased and drugName upper-cased. For example, "beta" and "Alpha" give
        /// "beta - ALPHA", and an empty altName gives just "ALPHA". Both names must be non-null.
        /// </summary>
        public string cuiDrugName
        {
            get
            {
                if (this.altName.Length == 0)
                    return Utils.ToZ(string.Format("{0}", this.drugName.ToUpper()));
                else
                    return Utils.ToZ(string.Format("{0} - {1}", this.altName.ToLower(), this.drugName.ToUpper()));
            }
        }

        [Property(Length = Consts.VAR_CHAR_250)]
        public string AltName
        {
            get { return altName; }
            set { this.altName = value; }
        }

        [Property(Length = Consts.VAR_CHAR_50)]
        public string Colour
        {
            get { return colour; }
            set { this.colour = value; }
        }

        [Property(Length = Consts.VAR_CHAR_50)]
        public string Shape
        {
            get { return shape; }
            set { this.shape = value; }
        }
        
        [Property(Length = Consts.VAR_CHAR_50)]
        public string Marking
        {
            get { return marking; }
            set { this.marking = value; }
        }

        
        [Property(Length = Consts.VAR_CHAR_100)]
        public string Warning
        {
            get { return warning; }
            set { this.warning = value; }
        }
        
        [Property(Length = Consts.VAR_CHAR_200)]
        public string Dir
        {
            get { return dir; }
            set { this.dir = value; }
        }

        /// <summary>
        /// Tests the dir text only, not the Direction reference.
        /// </summary>
        public bool IsEmptyDirection
        {
            get { return string.IsNullOrEmpty(this.dir); }
        }
        
        [Property(Length = Consts.VAR_CHAR_255)]
        public string Prescriber
        {
            get { return this.prescriber; }
            set { this.prescriber = value; }
        }

        [BelongsTo("dirId")]
        public Direction Direction
        {
            get { return direction; }
            set { this.direction = value; }
        }
        
        [Property]
        public double Dose1
        {
            get { return dose1; }
            set { this.dose1 = value; }
        }
        
        [Property]
        public double Dose2
        {
            get { return dose2; }
            set { this.dose2 = value; }
        }
        
        [Property]
        public double Dose3
        {
            get { return dose3; }
            set { this.dose3 = value; }
        }
        
        [Property]
        public double Dose4
        {
            get { return dose4; }
            set { this.dose4 = value; }
        }
        
        [Property]
        public double Dose5
        {
            get { return dose5; }
            set { this.dose5 = value; }
        }
        
        [Property]
        public double Dose6
        {
            get { return dose6; }
            set { this.dose6 = value; }
        }
        
        [Property]
        public double Dose7
        {
            get { return dose7; }
            set { this.dose7 = value; }
        }
        
        [Property]
        public double Dose8
        {
            get { return dose8; }
            set { this.dose8 = value; }
        }
        
        /// <summary>
        /// A missing value reads as 1. SetDoseNByTimeslot reads the nullable field instead, so it
        /// can tell "unset" apart from an explicit 1. SinemetDose below follows the same rule.
        /// </summary>
        [Property]
        public double ShortCourseDose
        {
            get 
            {
                if (this.shortcourseDose != null)
                    return (double) this.shortcourseDose;

                return 1;
            }
            set { this.shortcourseDose = value; }
        }
        
        [Property]
        public double SinemetDose
        {
            get
            {
                if (this.sinemetDose != null)
                    return (double)this.sinemetDose;

                return 1;

            }
            set { this.sinemetDose = value; }
        }

        
        /// <summary>
        /// Excluded from JSON. FoilPrescriptions queries prescriptions through this link by
        /// Foil.Id.
        /// </summary>
        [BelongsTo("foilId")]
        [JsonIgnore]
        public Foil Foil
        {
            get { return foil; }
            set { this.foil = value; }
        }

        [Property]
        public int FoilNumber
        {
            get { return foilNumber; }
            set { this.foilNumber = value; }
        }

        /// <summary>
        /// Each weekday is its own boolean column. Together they gate administration only for
        /// SET_DAYS schedules, and EnableEveryWeekdays sets all seven.
        /// </summary>
        [Property]
        public bool Mon
        {
            get { return mon; }
            set { this.mon = value; }
        }
        
        [Property]
        public bool Tue
        {
            get { return tue; }
            set { this.tue = value; }
        }
        
        [Property]
        public bool Wed
        {
            get { return wed; }
            set { this.wed = value; }
        }
        
        [Property]
        public bool Thur
        {
            get { return thur; }
            set { this.thur = value; }
        }
        
        [Property]
        public bool Fri
        {
            get { return fri; }
            set { this.fri = value; }
        }
        
        [Property]
        public bool Sat
        {
            get { return sat; }
            set { this.sat = value; }
        }
        
        [Property]
        public bool Sun
        {
            get { return sun; }
            set { this.sun = value; }
        }

        [Property]
        public bool Shortcourse
        {
            get { return shortcourse; }
            set { this.shortcourse = value; }
        }

        [Property]
        public bool Sinemet
        {
            get { return sinemet; }
            set { this.sinemet = value; }
        }

        [Property]
        public bool Warfarin
        {
            get { return warfarin; }
            set { this.warfarin = value; }
        }

        [Property]
        public bool Insulin
        {
            get { return insulin; }
            set { this.insulin = value; }
        }

        [Property]
        public bool NoStartDate
        {
            get { return noStartDate; }
            set { this.noStartDate = value; }
        }

        [Property]
        public bool NoEndDate
        {
            get { return noEndDate; }
            set { this.noEndDate = value; }
        }

        /// <summary>
        /// Holds the raw code; the Frequency property gives the parsed enum.
        /// </summary>
        [Property]
        public string Freq
        {
            get { return freq; }
            set { this.freq = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot1
        {
            get { return this.timeslot1; }
            set { this.timeslot1 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot2
        {
            get { return this.timeslot2; }
            set { this.timeslot2 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot3
        {
            get { return this.timeslot3; }
            set { this.timeslot3 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot4
        {
            get { return this.timeslot4; }
            set { this.timeslot4 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot5
        {
            get { return this.timeslot5; }
            set { this.timeslot5 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot6
        {
            get { return this.timeslot6; }
            set { this.timeslot6 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot7
        {
            get { return this.timeslot7; }
            set { this.timeslot7 = value; }
        }

        [Property(Length = Consts.VAR_CHAR_12)]
        public string Timeslot8
        {
            get { return this.timeslot8; }
            set { this.timeslot8 = value; }
        }

        /// <summary>
        /// The stored flag. The derived doNotCrush property below also looks at the drug name.
        /// </summary>
        [Property]
        public short DoNotCrush
        {
            get { return this._doNotCrush; }
            set { this._doNotCrush = value; }
        }

        [Property]
        public short PrintIt
        {
            get { return this._printIt; }
            set { this._printIt = value; }
        }
        
        /// <summary>
        /// One-character state code compared with the PrescriptionState constants. A null or empty
        /// state counts as new and active.
        /// </summary>
        [Property("PSTATE", Length = 1)]
        public string State { get; set; }

        [Property("SUB_DRUG_CODE", Length = 20)]
        public string SubstituteCode { get; set; }

        [Property("SUB_TRADE_NAME", Length = Consts.VAR_CHAR_250)]
        public string SubstituteTradeName { get; set; }

        [Property("ORIGIN_DRUG_CODE", Length = 20)]
        public string OriginalCode { get; set; }

        [Property("ORIGIN_TRADE_NAME", Length = Consts.VAR_CHAR_250)]
        public string OriginalTradeName { get; set; }

        [Property("SUB_GEN_NAME", Length = Consts.VAR_CHAR_512)]
        public string SubstituteGenericName { get; set; }

        /// <summary>
        /// Written by StopMedication with the stop date.
        /// </summary>
        [Property("DATE_CEASE_CURR_DRUG")]
        public DateTime DateCeaseCurrentDrug { get; set; }

        [Property("DATE_START_SUB_DRUG")]
        public DateTime DateStartSubstituteDrug { get; set; }

        [Property("TEMP_SUB")]
        public bool TemporarySubstitute { get; set; }

        /// <summary>
        /// True for an empty state, New or Update. Ceased, and any other code, is not active.
        /// </summary>
        public bool IsActive
        {
            get { return string.IsNullOrEmpty(this.State) || this.State == PrescriptionState.New || this.State == PrescriptionState.Update; }
        }

        public bool IsNew
        {
            get { return string.IsNullOrEmpty(this.State) || this.State == PrescriptionState.New; }
        }

        public bool IsUpdated
        {
            get { return !string.IsNullOrEmpty(this.State) && this.State == PrescriptionState.Update; }
        }

        public bool IsCeased
        {
            get { return !string.IsNullOrEmpty(this.State) && this.State == PrescriptionState.Ceased; }
        }

        #endregion

        #region "Static methods"

        public static Prescription FindById(int id)
        {
            return (Prescription)FindByPrimaryKey(typeof(Prescription), id);
        }

        public static Prescription[] FindAll()
        {
            return (Prescription[])FindAll(typeof(Prescription));
        }

        /// <summary>
        /// Removes every prescription row, not just those of one foil or patient.
        /// </summary>
        public static void DeleteAll()
        {
            DeleteAll(typeof(Prescription));
        }


        #endregion

        #region "Methods"

        /// <summary>
        /// Relies on Utils.ToZ giving a decimal text. If it gives "1.50", the result is "1½";
        /// "0.25" becomes "0¼" and then "¼"; "2.00" becomes "2". ".50" is replaced before ".5"; in
        /// the other order "1.50" would become "1½0". Decimals not listed stay as digits.
        /// </summary>
        public static string doseStr(double d)
        {
            string str = Utils.ToZ(d);
            str = str.Replace(".00", "");
            str = str.Replace(".50", "½");
            str = str.Replace(".5", "½");
            str = str.Replace(".25", "¼");
            str = str.Replace(".75", "¾");
            str = str.Replace(".33", "⅓");
            // Strips a single leading zero, so a zero dose rendered as "0" or "0.00" becomes empty
            // and prints blank.
            if (str.StartsWith("0"))
                str = str.Substring(1);
            return str;
        }


        /// <summary>
        /// Prefers the generic name when it is non-empty. altName must not be null.
        /// </summary>
        public string ShortDrugName
        {
            get
            {
                if (this.altName.Length > 0)
                    return this.altName;
                else
                    return this.drugName;
            }
        }

        /// <summary>
        /// Dose1z to Dose8z all pass their slot through doseStr, so a zero dose shows as an empty
        /// string.
        /// </summary>
        public string Dose1z
        {
            get { return doseStr(dose1); }
        }

        public string Dose2z
        {
            get { return doseStr(dose2); }
        }

        public string Dose3z
        {
            get { return doseStr(dose3); }
        }

        public string Dose4z
        {
            get { return doseStr(dose4); }
        }
        
        public string Dose5z
        {
            get { return doseStr(dose5); }
        }

        public string Dose6z
        {
            get { return doseStr(dose6); }
        }

        public string Dose7z
        {
            get { return doseStr(dose7); }
        }

        public string Dose8z
        {
            get { return doseStr(dose8); }
        }

        /// <summary>
        /// The parts are joined with single spaces and only the ends are trimmed. An empty middle
        /// part leaves a double space, as in "White  A1".
        /// </summary>
        public string Appearance
        {
            get
            {
                return string.Format("{0} {1} {2}", this.colour, this.shape, this.marking).Trim();
            }
        }

        /// <summary>
        /// Not trimmed. "White Round Scored 10" is 21 characters, so this line gives its first 20,
        /// "White Round Scored 1". A text of exactly 20 characters is returned whole.
        /// </summary>
        public string Appearance1
        {
            get
            {
                string appearance = string.Format("{0} {1} {2}", this.colour, this.shape, this.marking);
                if (appearance.Length >= MAX_APPEARANCE_LEN)
                    return appearance.Substring(0, MAX_APPEARANCE_LEN);
                else
                    return appearance;
            }
        }

        /// <summary>
        /// The remainder after the split. In the 21-character example it is "0"; when the text is
        /// shorter than 20 characters it is "".
        /// </summary>
        public string Appearance2
        {
            get
            {
                string appearance = string.Format("{0} {1} {2}", this.colour, this.shape, this.marking);
                if (appearance.Length >= MAX_APPEARANCE_LEN)
                    return appearance.Substring(MAX_APPEARANCE_LEN);
                else
                    return "";
            }
        }

        /// <summary>
        /// Not mapped, so the value only survives through Clone or CopyData.
        /// </summary>
        public int SpecificDoseTime
        {
            get { return specificDoseTime; }
            set { this.specificDoseTime = value; }
        }

        /// <summary>
        /// zSun to zSat give "Y" or "N" from the matching weekday flag.
        /// </summary>
        public string zSun
        {
            get
            {
                if (this.sun)
                    return "Y";
                else
                    return "N";
            }
        }

        public string zMon
        {
            get
            {
                if (this.mon)
                    return "Y";
                else
                    return "N";
            }
        }
        public string zTue
        {
            get
            {
                if (this.tue)
                    return "Y";
                else
                    return "N";
            }
        }
        public string zWed
        {
            get
            {
                if (this.wed)
                    return "Y";
                else
                    return "N";
            }
        }
        public string zThur
        {
            get
            {
                if (this.thur)
                    return "Y";
                else
                    return "N";
            }
        }
        public string zFri
        {
            get
            {
                if (this.fri)
                    return "Y";
                else
                    return "N";
            }
        }
        public string zSat
        {
            get
            {
                if (this.sat)
                    return "Y";
                else
                    return "N";
            }
        }

        /// <summary>
        /// Returns "" unless both the start date and packStartDate are set. SET_DAYS schedules give
        /// a fixed Monday-first mask. Other frequencies get one label per day of the seven-day
        /// pack, built by WeekdaySwitch.
        /// </summary>
        public string WeekdaysDescription (DateTime? packStartDate)
        {
            StringBuilder sb = new StringBuilder();

            if (this.ShortcourseStart == null)
                return sb.ToString();

            if (packStartDate == null)
                return sb.ToString();

            // Mask example: with only mon, wed and fri set the text is "M._.W._.F._._.". The mask
            // ends with "." so the final Trim leaves it unchanged.
            if (AdminFrequency.GetFrequency(this.freq) == AdminFrequency.Frequency.SET_DAYS)
            {
                if (this.mon)
                    sb.Append("M.");            // Monday
                else
                    sb.Append("_.");            // Monday

                if (this.tue)
                    sb.Append("T.");            // Tuesday
                else
                    sb.Append("_.");            // Tuesday

                if (this.wed)
                    sb.Append("W.");            // Wednesday
                else
                    sb.Append("_.");            // Wednesday

                if (this.thur)
                    sb.Append("Th.");           // Thursday
                else
                    sb.Append("_.");            // Thursday

                if (this.fri)
                    sb.Append("F.");            // Friday
                else
                    sb.Append("_.");            // Friday

                if (this.sat)
                    sb.Append("Sa.");           // Saturday
                else
                    sb.Append("_.");            // Saturday

                if (this.sun)
                    sb.Append("Su.");           // Sunday
                else
                    sb.Append("_.");            // Sunday
            }
            else
            {
                // Builds a WeekdaySwitch for each of the pack start day and the six days after it,
                // each given the start date and frequency. The list is sorted by WeekdaySwitch's
                // own ordering before the labels are joined.
                List<WeekdaySwitch> list = new List<WeekdaySwitch>();
                for (int count = 0; count < 7; count++)
                {
                    WeekdaySwitch s = new WeekdaySwitch(((DateTime)packStartDate).AddDays(count), (DateTime)this.ShortcourseStart, AdminFrequency.GetFrequency(this.freq));
                    list.Add(s);
                }
                list.Sort();
                foreach (WeekdaySwitch s in list)
                {
                    sb.Append(s.Label);
                }


            }

            // return the result trimming out the extra space character from the last weekday.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Loads every prescription linked to the given foil id.
        /// </summary>
        public static Prescription[] FoilPrescriptions (int foilId)
        {
            return (Prescription[])Prescription.FindAllByProperty(typeof(Prescription), "Foil.Id", foilId);
        }

        /// <summary>
        /// Returns a DataTable rather than entities: one row per prescription whose drug code
        /// matches no drug row, with patient and facility names for display.
        /// </summary>
        public static DataTable FindOutdatePrescriptions ()
        {
            DataTable result = new DataTable();

            // The inner joins drop prescriptions lacking a foil, patient or facility. The
            // correlated count keeps only rows with no matching drug code. The left join adds no
            // selected columns.
            string sql = "select fac.facid, fac.name, pre.presid as PreId, pat.firstname as FirstName, pat.lastname as LastName, pre.drugcode as DrugCode,\r\n" +
                "pre.drugname as DrugTradeName, pre.altname as DrugGenName, pat.fac_patid as FacId from prescription pre\r\n" +
                "join foil f on pre.foilid = f.foilid\r\n" +
                "join patient pat on f.patid = pat.patid\r\n" +
                "join facility fac on pat.fac_patid = fac.facid\r\n" +
                "left join drug on drug.code = pre.drugcode where (select count(*) from drug where drug.code = pre.drugcode) = 0";
            
            // Borrows an NHibernate session from ActiveRecord's holder, keyed by the
            // PrescriptionData type, to run SQL on its connection directly.
            Castle.ActiveRecord.Framework.ISessionFactoryHolder holder = Castle.ActiveRecord.ActiveRecordMediator.GetSessionFactoryHolder();
            NHibernate.ISession session = holder.CreateSession(typeof(PrescriptionData));
            try
            {
                IDbCommand command = session.Connection.CreateCommand();
                command.CommandText = sql;
                IDataReader rdr = command.ExecuteReader();
                // Loads into the freshly created empty table; Upsert simply adds each reader row.
                result.Load(rdr, LoadOption.Upsert);
                // Added after loading and filled row by row, so FullName reads like "First Last"
                // and FacilityName copies the facility name column.
                result.Columns.Add("FullName");
                result.Columns.Add("FacilityName");
                foreach (DataRow dr in result.Rows)
                {
                    dr["FullName"] = string.Format("{0} {1}", Utils.ToZ(dr, "FirstName"), Utils.ToZ(dr, "LastName"));
                    dr["FacilityName"] = Utils.ToZ(dr, "name");
                }
            }
            finally
            {
                // Hands the session back to the holder even if the query throws.
                holder.ReleaseSession(session);
            }

            return result;
        }

        /// <summary>
        /// Returns every prescription with exactly this drug code, possibly an empty array.
        /// </summary>
        public static Prescription[] FindByDrugCode(string drugCode)
        {
            return (Prescription[])Prescription.FindAllByProperty(typeof(Prescription), "DrugCode", drugCode);
        }

        #endregion

        /// <summary>
        /// Overwrites p's drug, appearance, dose, schedule, flag and state fields with _p's. It
        /// leaves id, patient, foil, foilNumber, route, prescriber, own-bag, substitution, font,
        /// print and do-not-crush fields alone. p must be non-null; it is changed in place and
        /// never reassigned.
        /// </summary>
        internal static void CopyData(Prescription _p, ref Prescription p)
        {
            p.number = _p.number;
            p.packType = _p.packType;
            p.drugCode = _p.drugCode;
            p.drugName = _p.drugName;
            p.altName = _p.altName;
            p.colour = _p.colour;
            p.shape = _p.shape;
            p.marking = _p.marking;
            p.warning = _p.warning;
            p.dir = _p.dir;
            p.direction = _p.direction;
            p.dose1 = _p.dose1;
            p.dose2 = _p.dose2;
            p.dose3 = _p.dose3;
            p.dose4 = _p.dose4;
            p.dose5 = _p.dose5;
            p.dose6 = _p.dose6;
            p.dose7 = _p.dose7;
            p.dose8 = _p.dose8;
            p.mon = _p.mon;
            p.tue = _p.tue;
            p.wed = _p.wed;
            p.thur = _p.thur;
            p.fri = _p.fri;
            p.sat = _p.sat;
            p.sun = _p.sun;
            p.specificDoseTime = _p.specificDoseTime;
            p.shortcourse = _p.shortcourse;
            p.sinemet = _p.sinemet;
            p.warfarin = _p.warfarin;
            p.insulin = _p.insulin;
            p.timeslot1 = _p.timeslot1;
            p.timeslot2 = _p.timeslot2;
            p.timeslot3 = _p.timeslot3;
            p.timeslot4 = _p.timeslot4;
            p.timeslot5 = _p.timeslot5;
            p.timeslot6 = _p.timeslot6;
            p.timeslot7 = _p.timeslot7;
            p.timeslot8 = _p.timeslot8;
            p.stStartDate = _p.stStartDate;
            p.stEndDate = _p.stEndDate;
            p.freq = _p.freq;
            p.noEndDate = _p.noEndDate;
            p.noStartDate = _p.noStartDate;
            p.shortcourseDose = _p.shortcourseDose;
            p.sinemetDose = _p.sinemetDose;
            p.S8Drug = _p.S8Drug;
            p.SameAs = _p.SameAs;
            p.Cytotoxic = _p.Cytotoxic;
            p.State = _p.State;

        }

        /// <summary>
        /// Sort key of three parts: "1" for not ceased or "2" for ceased, then "1" for packed or
        /// "2" otherwise, then the trade name. Active packed "Alpha" gives "11Alpha", active PRN
        /// "Beta" gives "12Beta" and ceased packed "Aaa" gives "21Aaa", so they sort in that order.
        /// </summary>
        private string zKey
        {
            get
            {
                string t = "";
                string u = "";
                if (this.State == PrescriptionState.Ceased)
                    t = "2";
                else
                    t = "1";
                if (this.IsPacked)
                    u = "1";
                else
                    u = "2";
                return string.Format("{0}{1}{2}", t, u, this.drugName);
            }
        }

        /// <summary>
        /// Compares the zKey strings. Any object that is not a Prescription compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Prescription)
            {
                Prescription p = (Prescription)obj;
                return this.zKey.CompareTo(p.zKey);
            }
            return 0;
        }

        /// <summary>
        /// An empty timeslot clears the dose. A null timeslot is not "" and so takes the
        /// dose-setting path.
        /// </summary>
        internal void SetDose1ByTimeslot(string timeslot)
        {
            // to avoid Out of Range Exception when Clearing Timeslot content in the DataGrid Control
            if (timeslot == "")
            {
                this.dose1 = 0;
            }
            else
            {
                // Precedence is shortcourse dose, then sinemet dose, then 1. With both flags set
                // and both doses present, the shortcourse dose wins. With sinemet set but
                // sinemetDose null, the dose becomes 1.
                if (this.Shortcourse && this.shortcourseDose != null)
                    this.dose1 = (double)this.shortcourseDose;
                else if (this.Sinemet && this.sinemetDose != null)
                    this.dose1 = (double)this.sinemetDose;
                else
                    this.dose1 = 1;

            }

        }

        internal void SetDose2ByTimeslot(string timeslot)
        {
            // to avoid Out of Range Exception when Clearing Timeslot content in the DataGrid Control
            if (timeslot == "")
            {
                this.dose2 = 0;
            }
            else
            {
                if (this.Shortcourse && this.shortcourseDose != null)
                    this.dose2 = (double)this.shortcourseDose;
                else if (this.Sinemet && this.sinemetDose != null)
                    this.dose2 = (double)this.sinemetDose;
                else
                    this.dose2 = 1;

            }

        }

        internal void SetDose3ByTimeslot(string timeslot)
        {
            // to avoid Out of Range Exception when Clearing Timeslot content in the DataGrid Control
            if (timeslot == "")
            {
                this.dose3 = 0;
            }
            else
            {
                if (this.Shortcourse && this.shortcourseDose != null)
                    this.dose3 = (double)this.shortcourseDose;
                else if (this.Sinemet && this.sinemetDose != null)
                    this.dose3 = (double)this.sinemetDose;
                else
                    this.dose3 = 1;

            }
        }

        /// <summary>
        /// Same rules as SetDose1ByTimeslot, applied to the fourth slot.
        /// </summary>
        internal void SetDose4ByTimeslot(string timeslot)
        {
            if (timeslot == "")
            {
                this.dose4 = 0;
            }
            else
            {
                if (this.Shortcourse && this.shortcourseDose != null)
                    this.dose4 = (double)this.shortcourseDose;
                else if (this.Sinemet && this.sinemetDose != null)
                    this.dose4 = (double)this.sinemetDose;
                else
                    this.dose4 = 1;

            }

        }

        /// <summary>
        /// Formats as "PackType - generic (trade) appearance, directions". Any exception, such as
        /// altName, drugName or dir being null, yields "" instead.
        /// </summary>
        [JsonIgnore]
        public string LogEntry
        {
            get
            {
                try
                {
                    return string.Format("{3} - {0} ({1}) {2}, {4}", this.altName.Trim(), this.drugName.Trim(), this.Appearance.Trim(), zPackType, dir.Trim());
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Works on the upper-cased, trimmed trade name. It is true when the name ends in XL, XR,
        /// SR, CR or EC, or contains one of them with spaces on both sides, or when the stored flag
        /// is 1. For example, "ALPHA CR 20MG" matches. Endings are matched without a word boundary,
        /// so any name ending in those letters counts.
        /// </summary>
        public bool doNotCrush
        {
            get
            {
                string drug = this.drugName.ToUpper().Trim();
                return drug.EndsWith("XL") || drug.EndsWith("XR") || drug.EndsWith("SR") || drug.EndsWith("CR") || drug.EndsWith("EC") || 
                    drug.IndexOf(" XL ") > 0 || drug.IndexOf(" XR ") > 0 || drug.IndexOf(" CR ") > 0 || drug.IndexOf(" EC ") > 0 || drug.IndexOf(" SR ") > 0 || this._doNotCrush == 1;
            }
        }

        /// <summary>
        /// A frequency that parses to the default or NA never counts. Start years of 1900 or
        /// earlier are treated as no start, which also skips the placeholder written by
        /// StartMedication. The raw start value, time included, is compared with printDate.
        /// </summary>
        public bool IsStartDateAfterPrintDate(DateTime printDate)
        {
            bool result = false;
            AdminFrequency.Frequency freq = AdminFrequency.GetFrequency(this.freq);
            if (freq == default(AdminFrequency.Frequency) || freq == AdminFrequency.Frequency.NA)
                return result;
            
            if (this.stStartDate != null)
            {
                if (((DateTime)this.stStartDate).Year > 1900 && this.stStartDate > printDate) 
                result = true;
            }
            return result;
        }

        /// <summary>
        /// this is used in printing only
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public bool IsOnThisDay(DateTime day)
        {
            // Is to be taken on this weekday?
            bool result = true;

            // Only SET_DAYS schedules look at the weekday flags here. Every other frequency starts
            // from true.
            if (this.Frequency == AdminFrequency.Frequency.SET_DAYS)
            {
                if (day.DayOfWeek == DayOfWeek.Monday)
                    result = this.mon;
                else if (day.DayOfWeek == DayOfWeek.Tuesday)
                    result = this.tue;
                else if (day.DayOfWeek == DayOfWeek.Wednesday)
                    result = this.wed;
                else if (day.DayOfWeek == DayOfWeek.Thursday)
                    result = this.thur;
                else if (day.DayOfWeek == DayOfWeek.Friday)
                    result = this.fri;
                else if (day.DayOfWeek == DayOfWeek.Saturday)
                    result = this.sat;
                else if (day.DayOfWeek == DayOfWeek.Sunday)
                    result = this.sun;
            }

            // A weekday match still has to pass the date range and interval test. For example, a
            // Monday before the start date gives false even when mon is set.
            if (result)
                result = this.IsToAdministerThisDay(day);

            return result;
        }

        public AdminFrequency.Frequency Frequency
        {
            get
            {
                return AdminFrequency.GetFrequency(this.freq);
            }
        }

        /// <summary>
        /// True for an unparsed (default), DAILY or NA frequency.
        /// </summary>
        public bool IsDailyMedication
        {
            get
            {
                return this.Frequency == default(AdminFrequency.Frequency) ||
                    this.Frequency == AdminFrequency.Frequency.DAILY ||
                    this.Frequency == AdminFrequency.Frequency.NA;
            }
        }

        /// <summary>
        /// Any real interval, including SET_DAYS.
        /// </summary>
        public bool IsSpecificDayMedication
        {
            get
            {
                return !this.IsDailyMedication;
            }
        }
        /// <summary>
        /// this is used in printing only
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public bool IsToAdministerThisDay(DateTime day)
        {
            // Starts as true, so an unscheduled frequency or a missing start date means every day
            // qualifies.
            bool result = true;

            day = Utils.ToStartOfDay(day);

            AdminFrequency.Frequency freq = AdminFrequency.GetFrequency(this.freq);

            if (freq == default(AdminFrequency.Frequency) || freq == AdminFrequency.Frequency.NA)
                return result;

            if (this.stStartDate == null)
                return result;

            // Days before the calendar day of the start never qualify.
            if (day < Utils.ToStartOfDay((DateTime)this.stStartDate))
                return false;

            if (this.stEndDate != null)
            {
                // The day is at midnight, so the end day itself is never excluded. End years of
                // 1900 or earlier are treated as no end date.
                if (((DateTime)this.stEndDate).Year > 1900 && day > this.stEndDate)
                    return false;
            }

            // Whole days from the start day. For a Monday start, Wednesday gives 2 and Tuesday
            // gives 1.
            TimeSpan span = Utils.ToStartOfDay(day) - Utils.ToStartOfDay((DateTime)this.stStartDate);
            int year = day.Year - stStartDate.Value.Year;
            // Calendar months between the two dates, ignoring the day of month. A start in month
            // 11 checked against month 2 of the next year gives 1 × 12 + 2 − 11 = 3.
            int months = year * 12 + day.Month - stStartDate.Value.Month;

            if (freq == AdminFrequency.Frequency.DAILY)
            {
                result = true;
            }
            else if (freq == AdminFrequency.Frequency.ALT_DAY)
            {
                // Day-interval rules use the remainder. ALT_DAY accepts span 0, 2, 4 and so on;
                // EVERY_3RD_DAY accepts 0, 3, 6; FORTNIGHTLY accepts 0, 14, 28.
                result = span.Days % 2 == 0;
            }
            else if (freq == AdminFrequency.Frequency.EVERY_3RD_DAY)
            {
                result = span.Days % 3 == 0;
            }
            else if (freq == AdminFrequency.Frequency.FORTNIGHTLY)
            {
                result = span.Days % 14 == 0;
            }
            else if (freq == AdminFrequency.Frequency.BI_MONTHLY)
            {
                // Month rules need both the month count and the same day of month. With a month
                // count of 3 on the matching day, QUARTERLY is true, while BI_MONTHLY (3 % 2 = 1)
                // and HALF_YEARLY are false.
                result = (months % 2 == 0) && (day.Day == stStartDate.Value.Day);
            }
            else if (freq == AdminFrequency.Frequency.HALF_YEARLY)
            {
                result = (months % 6 == 0) && (day.Day == stStartDate.Value.Day);
            }
            else if (freq == AdminFrequency.Frequency.MONTHLY)
            {
                // Monthly checks only the day of month. A start on the 31st therefore matches only
                // in months that have a 31st.
                result = (day.Day == stStartDate.Value.Day);
            }
            else if (freq == AdminFrequency.Frequency.QUARTERLY)
            {
                result = (months % 3 == 0) && (day.Day == stStartDate.Value.Day);
            }
            else if (freq == AdminFrequency.Frequency.YEARLY)
            {
                result = (months % 12 == 0) && (day.Day == stStartDate.Value.Day);
            }
            else if (freq == AdminFrequency.Frequency.EVERY_28_DAYS)
            {
                result = (span.Days % 28 == 0);
            }
            else if (freq == AdminFrequency.Frequency.EVERY_8_WEEKS)
            {
                result = (span.Days % 56 == 0);
            }

            // Any frequency not listed here, SET_DAYS included, keeps the true result from the
            // checks above.
            return result;
        }

        /// <summary>
        /// Sums timeslots 1 to 4 as numbers through Utils.toD. When onlyImportDrugWithDosage is
        /// false, any pack type other than PACKED always needs the first foil.
        /// </summary>
        public bool NeedFirstFoil(bool onlyImportDrugWithDosage)
        {
            if (onlyImportDrugWithDosage)
            {
                return Utils.toD(this.timeslot1) + Utils.toD(this.timeslot2) + Utils.toD(this.timeslot3) + Utils.toD(this.timeslot4) > 0;
            }
            else
            {
                return this.PackType != Consts.PACKED || (Utils.toD(this.timeslot1) + Utils.toD(this.timeslot2) + Utils.toD(this.timeslot3) + Utils.toD(this.timeslot4) > 0);
            }

        }

        /// <summary>
        /// Same test over timeslots 5 to 8 for the second foil.
        /// </summary>
        public bool NeedSecondFoil(bool onlyImportDrugWithDosage)
        {
            if (onlyImportDrugWithDosage)
            {
                return Utils.toD(this.timeslot5) + Utils.toD(this.timeslot6) + Utils.toD(this.timeslot7) + Utils.toD(this.timeslot8) > 0;
            }
            else
            {
                return this.packType != Consts.PACKED || (Utils.toD(this.timeslot5) + Utils.toD(this.timeslot6) + Utils.toD(this.timeslot7) + Utils.toD(this.timeslot8) > 0);
            }

        }

        /// <summary>
        /// After this WeekdaysText reads "Everyday" and IsPackedDaily becomes true.
        /// </summary>
        public void EnableEveryWeekdays()
        {
            this.mon = true;
            this.tue = true;
            this.wed = true;
            this.thur = true;
            this.fri = true;
            this.sat = true;
            this.sun = true;

        }

        /// <summary>
        /// Copies all eight foil headings into the timeslots. foilHeadings must not be null.
        /// </summary>
        public void ResetAllTimeslots(FredPatDet foilHeadings)
        {
            this.timeslot1 = foilHeadings.Heading1;
            this.timeslot2 = foilHeadings.Heading2;
            this.timeslot3 = foilHeadings.Heading3;
            this.timeslot4 = foilHeadings.Heading4;
            this.timeslot5 = foilHeadings.Heading5;
            this.timeslot6 = foilHeadings.Heading6;
            this.timeslot7 = foilHeadings.Heading7;
            this.timeslot8 = foilHeadings.Heading8;
        }

        /// <summary>
        /// The first matching flag wins, in the order sinemet, shortcourse, warfarin, S8,
        /// cytotoxic. A drug marked both sinemet and warfarin is labelled "Sinemet".
        /// </summary>
        public string LabelForSinemetShortCourseWarfarinS8Cytotoxic
        {
            get
            {
                if (this.sinemet)
                    return "Sinemet";

                if (this.shortcourse)
                    return "Shortcourse";

                if (this.warfarin)
                    return "Warfarin";

                if (this.IsS8Drug)
                    return "S8";

                if (this.IsCytotoxic)
                    return "Cytotoxic";

                return "";
            }
        }


        public bool IsPRN
        {
            get { return packType == Consts.PRN; }
        }

        public bool IsPacked
        {
            get { return packType == Consts.PACKED; }
        }

        public bool IsUnpacked
        {
            get { return packType == Consts.UNPACKED; }
        }

        /// <summary>
        /// Id 0 marks an unsaved object: it gets the next id for Consts.KEY_PRESCRIPTION and is
        /// inserted. Any other id is updated in place. Both paths flush at once, and the id is
        /// returned.
        /// </summary>
        public int SmartSave()
        {
            if (this.id == 0)
            {
                this.id = Utils.GetNextID(Consts.KEY_PRESCRIPTION);
                this.CreateAndFlush();
            }
            else
                this.UpdateAndFlush();
            return this.id;
        }

        /// <summary>
        /// True when the query returns a first row with at least one value, that is, when a
        /// prescription with this id is stored.
        /// </summary>
        internal static bool IsExistingID(int id)
        {
            Boolean result = false;

            String hql = String.Format("select p.Id from Prescription p where p.Id = {0}", id);
            Castle.ActiveRecord.Queries.SimpleQuery<object[]> q = new Castle.ActiveRecord.Queries.SimpleQuery<object[]>(typeof(Prescription), hql);
            object[][] list1 = q.Execute();
            if (list1.Length > 0)
            {
                result = (list1[0].Length > 0);
            }

            return result;
        }

        /// <summary>
        /// True only when the end date has a year above Consts.NULL_YEAR and its end of day is
        /// before the current moment. A missing end date never expires.
        /// </summary>
        public bool hasExpired
        {
            get
            {
                if (this.ShortcourseEnd != null)
                    if (this.ShortcourseEnd.Value.Year > Consts.NULL_YEAR)
                        return this.ShortcourseEnd.Value < DateTime.Now;
                return false;
            }
        }

        /// <summary>
        /// Ceased prescriptions count at once; otherwise it applies the same end-date test as
        /// hasExpired.
        /// </summary>
        public bool hasExpiredOrCeased
        {
            get
            {
                if (this.IsCeased)
                    return true;
                if (this.ShortcourseEnd != null)
                    if (this.ShortcourseEnd.Value.Year > Consts.NULL_YEAR)
                        return this.ShortcourseEnd.Value < DateTime.Now;
                return false;
            }
        }

        /// <summary>
        /// In-memory print choices. The constructor sets both to true.
        /// </summary>
        public bool PrintInFoil { get; set; }

        public bool PrintInFrontLabel { get; set; }

        public bool IsShortcourseSinemetS8WarfarinCytotoxic 
        {
            get
            {
                return this.shortcourse || this.sinemet || this.warfarin || this.IsS8Drug || this.IsCytotoxic;
            }
        }

        /// <summary>
        /// In-memory pack start, passed to WeekdaysDescription by PackingDays.
        /// </summary>
        public DateTime? PackStartDate { get; set; }

        /// <summary>
        /// True when all seven weekday flags are set or the frequency parses to DAILY.
        /// </summary>
        public bool IsPackedDaily
        {
            get
            {
                return this.WeekdaysText == "Everyday" || AdminFrequency.GetFrequency(this.freq) == AdminFrequency.Frequency.DAILY;
            }
        }

        /// <summary>
        /// All seven flags give "Everyday"; anything else gives the Monday-first mask described in
        /// WeekdaysDescription.
        /// </summary>
        private string WeekdaysText
        {
            get
            {
                if (this.mon && this.tue && this.wed && this.thur && this.fri && this.sat && this.sun)
                    return "Everyday";

                StringBuilder sb = new StringBuilder();

                if (this.mon)
                    sb.Append("M.");            // Monday
                else
                    sb.Append("_.");            // Monday

                if (this.tue)
                    sb.Append("T.");            // Tuesday
                else
                    sb.Append("_.");            // Tuesday

                if (this.wed)
                    sb.Append("W.");            // Wednesday
                else
                    sb.Append("_.");            // Wednesday

                if (this.thur)
                    sb.Append("Th.");           // Thursday
                else
                    sb.Append("_.");            // Thursday

                if (this.fri)
                    sb.Append("F.");            // Friday
                else
                    sb.Append("_.");            // Friday

                if (this.sat)
                    sb.Append("Sa.");           // Saturday
                else
                    sb.Append("_.");            // Saturday

                if (this.sun)
                    sb.Append("Su.");           // Sunday
                else
                    sb.Append("_.");            // Sunday

                return sb.ToString();
            }
        }

        /// <summary>
        /// Chooses the packing text by frequency.
        /// </summary>
        public string PackingDays
        {
            get
            {
                AdminFrequency.Frequency freq = AdminFrequency.GetFrequency(this.freq);
                if (freq == default(AdminFrequency.Frequency) || freq == AdminFrequency.Frequency.NA)
                {
                    // With no parsed frequency the weekday flags alone describe the days.
                    return WeekdaysText;
                }
                else 
                    if /*frequency is other*/ (freq == AdminFrequency.Frequency.ALT_DAY ||
                    freq == AdminFrequency.Frequency.EVERY_3RD_DAY ||
                    freq == AdminFrequency.Frequency.FORTNIGHTLY ||
                    freq == AdminFrequency.Frequency.SET_DAYS ||
                    freq == AdminFrequency.Frequency.EVERY_28_DAYS ||
                    freq == AdminFrequency.Frequency.EVERY_8_WEEKS)
                {
                    // Interval and set-day schedules add the per-day labels once a start date
                    // exists. If PackStartDate is null, WeekdaysDescription returns "", leaving
                    // the description followed by one space.
                    if (this.ShortcourseStart == null)
                        return AdminFrequency.GetFrequencyDescription(AdminFrequency.GetFrequencyStr(freq));
                    else
                        return string.Format("{0} {1}", AdminFrequency.GetFrequencyDescription(AdminFrequency.GetFrequencyStr(freq)), this.WeekdaysDescription(this.PackStartDate));
                }
                else
                {
                    // DAILY and the month-based frequencies show only their description.
                    return AdminFrequency.GetFrequencyDescription(AdminFrequency.GetFrequencyStr(freq));
                }
            }
        }

        /// <summary>
        /// Packed medicines come first (10, or 20 when flagged), then PRN (30, flags ignored), then
        /// every other pack type (40 flagged, 50 plain). The flags checked are cytotoxic, S8,
        /// warfarin, sinemet, shortcourse and insulin.
        /// </summary>
        public int SortOrder
        {
            get 
            {
                if (this.packType == Consts.PACKED) // Packed
                { 
                    if (this.IsCytotoxic || this.IsS8Drug || this.warfarin || this.sinemet || this.shortcourse || this.insulin)
                        return 20;
                    else
                        return 10;
                }
                else
                    if (this.packType == Consts.PRN) // PRN
                    return 30;
                else
                    if (this.IsCytotoxic || this.IsS8Drug || this.warfarin || this.sinemet || this.shortcourse || this.insulin)
                    return 40;
                else
                        return 50;
            }
        }

        /// <summary>
        /// Unlike DrugNameWithCode, this always adds the brackets, so an empty code gives "Alpha
        /// ()".
        /// </summary>
        public string TradeNameDrugCode
        {
            get { return string.Format("{0} ({1})", this.drugName, this.drugCode); }
        }

        /// <summary>
        /// True when any of the eight slots holds a dose that is not a whole, half or quarter
        /// amount.
        /// </summary>
        [JsonIgnore]
        public bool UnexpectedDose
        {
            get
            {
                return !this._acceptableDose(this.dose1) ||
                    !this._acceptableDose(this.dose2) ||
                    !this._acceptableDose(this.dose3) ||
                    !this._acceptableDose(this.dose4) ||
                    !this._acceptableDose(this.dose5) ||
                    !this._acceptableDose(this.dose6) ||
                    !this._acceptableDose(this.dose7) ||
                    !this._acceptableDose(this.dose8);
            }
        }

        /// <summary>
        /// Formats to two decimals and checks the ending. 0.5 gives ".50" and 2 gives "2.00", both
        /// accepted; 0.33 gives ".33", rejected.
        /// </summary>
        private bool _acceptableDose(double dose)
        {
            string a = string.Format("{0:.00}", dose);
            return a.EndsWith(".00") || a.EndsWith(".50") || a.EndsWith(".75") || a.EndsWith(".25");
        }

        [JsonIgnore]
        public bool IsPackedOrPRN
        {
            get { return this.packType == Consts.PACKED || this.packType == Consts.PRN; }
        }

        /// <summary>
        /// Stop medications as soon as possible even though the packing process has been started.
        /// </summary>
        /// <param name="dateTime"></param>
        internal void StopMedication(DateTime dateTime)
        {
            // make this medication having an active start date.
            if (this.noStartDate)
            {
                // A medication without a start date gets the stop date as its start, so the range
                // written below has both ends.
                this.noStartDate = false;
                this.ShortcourseStart = dateTime;
            }

            // cancel mark #no end date#
            if (this.noEndDate)
            {
                // Clearing the flag lets the end date below take effect.
                this.noEndDate = false;
            }

            // set drug end date.
            this.ShortcourseEnd = dateTime;

            // before save), pls test start date if later than End date, then, change the start date = end date scape the exception below.
            if (this.ShortcourseStart > this.ShortcourseEnd)
            {
                // When the start is later than the new end, the start is moved to the end. A start
                // on the same day reads as midnight, which is before 23:59:59, so it stays. A null
                // start fails the comparison and is left null.
                this.ShortcourseStart = this.ShortcourseEnd;
            }

            // Records the stop date as the cease date of the current drug. After this, a missing
            // or NA frequency is set to DAILY, so the date range is applied by
            // IsToAdministerThisDay.
            this.DateCeaseCurrentDrug = dateTime;

            // If frequency is still daily, it must be a valid frequency because it has an ending date.
            if (AdminFrequency.GetFrequency(this.freq) == default(AdminFrequency.Frequency) || AdminFrequency.GetFrequency(this.freq) == AdminFrequency.Frequency.NA)
                this.freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.DAILY);

        }

        internal void StartMedication(DateTime startDate, DateTime? endDate)
        {
            // make this medication having an active start date.
            if (this.noStartDate)
            {
                // Both branches write the start date; this branch also clears the no-start flag.
                this.noStartDate = false;
                this.ShortcourseStart = startDate;
            }
            else
            {
                this.ShortcourseStart = startDate;
            }

            if (endDate.HasValue)
            {
                // A given end date replaces any earlier one and clears the no-end flag.
                this.noEndDate = false;
                this.ShortcourseEnd = endDate;
            }
            else
            {
                // Without an end date, a placeholder year at or before 1900 is stored.
                // IsToAdministerThisDay and IsStartDateAfterPrintDate ignore such years, and
                // noEndDate marks the end as open. A missing or NA frequency is then set to DAILY.
                this.ShortcourseEnd = new DateTime(1899, 12, 31);
                this.noEndDate = true;
            }

            // If frequency is still daily, it must be a valid frequency because it has an ending date.
            if (AdminFrequency.GetFrequency(this.freq) == default(AdminFrequency.Frequency) || AdminFrequency.GetFrequency(this.freq) == AdminFrequency.Frequency.NA)
                this.freq = AdminFrequency.GetFrequencyStr(AdminFrequency.Frequency.DAILY);

        }
    }
}
