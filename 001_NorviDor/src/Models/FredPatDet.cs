/*
 * Holds a patient's eight heading strings together with doctor, Medicare and room fields, and
 * builds saved foils from those headings. The headings start empty. HasFirstFoil is true when any
 * of headings one to four is non-empty, and HasSecondFoil when any of five to eight is. Each
 * factory method creates, saves and logs a new foil for the given patient: two normal foils put
 * headings one to four or five to eight into foil headings one to four, and a sachet foil carries
 * all eight.
 */
using System;

using Castle.ActiveRecord;

namespace NorviDor.Models
{
    public class FredPatDet
    {
        public int FredPatientId { set; get; }
        public String Heading1 { set; get; }
        public String Heading2 { set; get; }
        public String Heading3 { set; get; }
        public String Heading4 { set; get; }
        public String Heading5 { set; get; }
        public String Heading6 { set; get; }
        public String Heading7 { set; get; }
        public String Heading8 { set; get; }

        public String DoctorName { set; get; }
        public String DoctorPhone { set; get; }
        public String Medicare { set; get; }
        public String RoomNo { set; get; }

        public FredPatDet()
        {
            Heading1 = String.Empty;
            Heading2 = String.Empty;
            Heading3 = String.Empty;
            Heading4 = String.Empty;
            Heading5 = String.Empty;
            Heading6 = String.Empty;
            Heading7 = String.Empty;
            Heading8 = String.Empty;
        }

        public Boolean HasFirstFoil
        {
            // Only String.Empty is compared, so a heading set to null counts as present; the
            // constructor starts every heading empty.
            get { return Heading1 != String.Empty || Heading2 != String.Empty || Heading3 != String.Empty || Heading4 != String.Empty; }
        }

        public Boolean HasSecondFoil
        {
            get { return Heading5 != String.Empty || Heading6 != String.Empty || Heading7 != String.Empty || Heading8 != String.Empty; }
        }

        /// <summary>
        /// HasFirstFoil is not checked here, and every call creates and saves another foil.
        /// </summary>
        public Foil NormalFoilFirst(Patient patient, string label)
        {
            Foil foil = new Foil();
            foil.Patient = patient;
            foil.SetAsNormalFoil();
            foil.Label = label;
            foil.Heading1 = Heading1;
            foil.Heading2 = Heading2;
            foil.Heading3 = Heading3;
            foil.Heading4 = Heading4;
            foil.SmartSave();

            EventUtils.Add(patient, foil.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, foil);

            return foil;
        }

        /// <summary>
        /// Headings five to eight fill foil headings one to four, so this foil shows them in its
        /// first four slots.
        /// </summary>
        public Foil NormalFoilSecond(Patient patient, string label)
        {
            Foil foil = new Foil();
            foil.Patient = patient;
            foil.SetAsNormalFoil();
            foil.Label = label;
            foil.Heading1 = Heading5;
            foil.Heading2 = Heading6;
            foil.Heading3 = Heading7;
            foil.Heading4 = Heading8;
            foil.SmartSave();

            EventUtils.Add(patient, foil.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, foil);

            return foil;
        }

        /// <summary>
        /// The foil is marked smart and robotic before saving and keeps all eight headings on a
        /// single foil.
        /// </summary>
        public Foil SachetFoil(Patient patient, string label)
        {
            Foil foil = new Foil();
            foil.Patient = patient;
            foil.SetAsSmartFoil();
            foil.SetSmartRoboticPack();
            foil.Label = label;
            foil.Heading1 = Heading1;
            foil.Heading2 = Heading2;
            foil.Heading3 = Heading3;
            foil.Heading4 = Heading4;
            foil.Heading5 = Heading5;
            foil.Heading6 = Heading6;
            foil.Heading7 = Heading7;
            foil.Heading8 = Heading8;
            foil.SmartSave();

            EventUtils.Add(patient, foil.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, foil);

            return foil;
        }
    }
}
