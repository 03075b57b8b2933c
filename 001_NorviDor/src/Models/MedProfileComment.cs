/*
 * Persists one user's comment on a patient's prescription, along with its drug code and names and
 * a change time. The constructor stamps the time and an empty comment; SmartSave inserts or
 * updates, and returns the key.
 */
using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace NorviDor.Models
{
    [ActiveRecord(Table = "MED_PROFILE_COMMENTS")]
    public class MedProfileComment : ActiveRecordBase
    {
        public MedProfileComment()
        {
            // New objects start with the current time and an empty comment, so Comments is never
            // null unless assigned null.
            DateChanged = DateTime.Now;
            Comments = "";
        }

        [PrimaryKey(PrimaryKeyType.Identity, "COMMENT_ID")]
        public int ID { get; set; }

        [Property("PATIENT_ID")]
        public int PatientID { get; set; }

        [Property("USER_ID")]
        public int UserID { get; set; }

        [Property("PRESCRIPTION_ID")]
        public int PrescriptionID { get; set; }

        [Property("DRUG_CODE", Length = 32)]
        public string DrugCode { get; set; }

        [Property("DRUG_NAME", Length = 512)]
        public string DrugName { get; set; }

        [Property("ALT_NAME", Length = 512)]
        public string AltName { get; set; }

        [Property("USER_COMMENT", Length = 2048)]
        public string Comments { get; set; }

        [Property("DATE_CHANGED")]
        public DateTime DateChanged { get; set; }


        public int SmartSave()
        {
            // ID 0 means unsaved, so the key comes from Utils.GetNextID and the row is inserted.
            // Any other ID updates the existing row. DateChanged is not refreshed here, so it
            // keeps whatever value it holds.
            if (ID == 0)
            {
                ID = Utils.GetNextID(Consts.KEY_MED_PROFILE_COMMENT);
                CreateAndFlush();
            }
            else
            {
                UpdateAndFlush();
            }

            return ID;
        }
    }
}
