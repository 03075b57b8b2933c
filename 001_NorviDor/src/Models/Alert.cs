/*
 * Holds the details of one alert: the facility, foil, prescription and patient involved, the
 * timing and status, a type and a criticality from two enums, and an optional message that
 * AddMessage builds one part at a time.
 */
using System;

namespace NorviDor.Models
{
    /// <summary>
    /// Alert modeling the alerts generated during the batch creation process.
    /// </summary>
    public class Alert
    {
        public enum ExceptionCriticility { CRITICAL, WARNING };

        public enum ExceptionType { NOT_AUTHORISED_MEDICINE, PATIENT_PACKING_SUSPENDED, MEDICINE_FILE_OBSOLETE, PAST_SUBMISSION_TIME, SHELF_LIFE_EXCEEDED,
            PATIENT_ORDER_SENT, UPLOAD_PATH_NOT_SET, UNEXPECTED_DOSE, S8_NOT_FLAGGED_AS_PACK_SEPARATELY, NON_S8_BUT_FLAGGED_AS_S8, FILE_ALREADY_SENT}


        public Facility Facility { get; set; }

        public Foil Foil { get; set; }

        public Prescription Prescription { get; set; }

        public Patient Patient { get; set; }

        public DateTime SendDay { get; set; }

        public DateTime DateSubmitted { get; set; }

        public String Status { get; set; }

        public ExceptionType AlertType { get; set; }

        /// Cardinality 2
        public ExceptionCriticility Criticility { get; set; }

        public String Ward { get; set; }

        public String AdditionalMessage { get; set; }

        //once set cannot set to null
        public void AddMessage(string msg)
        {
            // A null or empty current message is replaced rather than joined, so no leading
            // separator appears. After that, each msg is appended after ", ": starting empty, "a"
            // then "b" gives "a, b".
            if (String.IsNullOrEmpty(AdditionalMessage))
            {
                AdditionalMessage = msg;
                return;
            }

            AdditionalMessage = String.Format("{0}, {1}", AdditionalMessage, msg);
        }
    }
}
