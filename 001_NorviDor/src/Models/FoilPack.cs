/*
 * Describes one pack of a patient's foils: its prescriptions, pack type, timeslot and place within
 * a run of packs. It derives a sort key and a printed label from those values. New packs start
 * with an empty prescription list, PackOrder 100, empty name and label, and the breakfast
 * timeslot.
 */
using System.Collections.Generic;

namespace NorviDor.Models
{
    public class FoilPack
    {
        public int PackOrder { set; get; }
        public string PackName { set; get; }
        public string FoilLabel { set; get; }

        public List<Prescription> Prescriptions { set; get; }
        public FOILPACK_TYPE PackType { set; get; }

        public int PatientID { set; get; }
        public int PackSequence { set; get; }
        public int TotalPack { set; get; }

        public FoilPack()
        {
            Prescriptions = new List<Prescription>();
        
            PackOrder = 100;
            PackName = "";
            FoilLabel = "";
            Timeslot = Timeslot.BREAKFAST;
        }

        public Timeslot Timeslot { set; get; }
        /// <summary>
        /// The numeric value of the Timeslot enum member, read-only and recomputed on each get.
        /// </summary>
        public int TimeslotOrder
        {
            get { return (int)Timeslot; }
        }

        // if this pack is unpack
        public bool IsUnpack { set; get; }

        /// <summary>
        /// Example: PatientID 7, PackOrder 100 and PackSequence 2 give "-7-100-2".
        /// </summary>
        public string SortOrder
        {
            get 
            {
                return string.Format("-{0}-{1}-{2}", PatientID, PackOrder, PackSequence);
            }
        }

        /// <summary>
        /// Example with PackSequence 2 and TotalPack 3: PACKED and UNPACKED both give "Pack 2/3",
        /// PRN gives "PRN 2/3", SHORTCOURSE gives PackName followed by " 2/3", and any other type
        /// gives an empty string.
        /// </summary>
        public string Label
        {
            get
            {
                if (PackType == FOILPACK_TYPE.PACKED)
                {
                    return string.Format("Pack {0}/{1}", PackSequence, TotalPack);
                }
                else if (PackType == FOILPACK_TYPE.PRN)
                {
                    return string.Format("{0} {1}/{2}", "PRN", PackSequence, TotalPack);
                }
                else if (PackType == FOILPACK_TYPE.SHORTCOURSE)
                {
                    return string.Format("{0} {1}/{2}", PackName, PackSequence, TotalPack);
                }
                else if (PackType == FOILPACK_TYPE.UNPACKED)
                {
                    return string.Format("{0}{1}/{2}", "Pack ", PackSequence, TotalPack);
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
