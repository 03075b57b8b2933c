/*
 * Finds or creates a Doctor when the service is constructed, writes the supplied values onto it
 * and saves it with SmartSave. The result is exposed through Doctor, and IsNewDoctor tells whether
 * a record was created. One constructor matches on last name and sets the phone. The other matches
 * on external code, or on first and last name when the code is empty. Dispose only drops the
 * Doctor reference.
 */
using System;
using NorviDor.Models;
using NHibernate.Criterion;
using Castle.ActiveRecord;
namespace NorviDor.Models
{
    public class DoctorDataService : IDisposable
    {
        /// <summary>
        /// The Doctor under operation.
        /// </summary>
        public Doctor Doctor
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies whether the Doctor was updated or added newly.
        /// </summary>
        public bool IsNewDoctor
        {
            get;
            set;
        }

        /// <summary>
        /// Doctor Data Service
        /// </summary>
        /// <param name="lastName"></param>
        /// <param name="phone"></param>
        public DoctorDataService(string lastName, string phone)
        {
            #region Evaling the process

            Doctor[] arrayDoctor = null;
            // Matches on last name alone, so two doctors sharing a last name resolve to whichever
            // comes first (arrayDoctor[0]).
            arrayDoctor = NorviDor.Doctor.FindByName(lastName);
            Doctor doctor;
            if (arrayDoctor == null || arrayDoctor.Length == 0)
            {
                //Define a new instance
                doctor = new Doctor();
                // A new doctor gets empty strings rather than nulls for the fields this
                // constructor has no value for.
                doctor.Firstname = "";
                doctor.Lastname = lastName;
                doctor.Phone = phone;
                doctor.ExternalCode = "";
                
                //Saving the Doctor
                doctor.SmartSave();
                IsNewDoctor = true;
                this.Doctor = doctor;
            }
            else
            {
                doctor = arrayDoctor[0];
                doctor.Lastname = lastName;
                // An existing doctor keeps its first name and external code; only last name and
                // phone are overwritten.
                doctor.Phone = phone;
                
                //Saving the Doctor
                doctor.SmartSave();
                IsNewDoctor = false;
                this.Doctor = doctor;
            }
            #endregion
        }

        /// <summary>
        /// Doctor Data Service
        /// </summary>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="externalCode"></param>
        public DoctorDataService(string firstName, string lastName, string externalCode)
        {
            #region Evaling the process

            Doctor[] arrayDoctor = null;

            // Only an exact empty string selects the name lookup; any other value, null included,
            // is passed to FindByExternalCode.
            if (externalCode == string.Empty)
            {
                arrayDoctor = NorviDor.Doctor.FindByFirstNameAndLastName(firstName, lastName);
            }
            else
            {
                arrayDoctor = NorviDor.Doctor.FindByExternalCode(externalCode);
            }


            Doctor doctor;
            if (arrayDoctor == null || arrayDoctor.Length == 0)
            {
                //Define a new instance
                doctor = new Doctor();
                doctor.Firstname = firstName;
                doctor.Lastname = lastName;
                // When the lookup was by name, this stores the empty external code.
                doctor.ExternalCode = externalCode;    

                //Saving the Doctor
                doctor.SmartSave();
                IsNewDoctor = true;
                this.Doctor = doctor;
            }
            else
            {
                // Matching on name can return several doctors, and the first is used. Its external
                // code and phone are left unchanged.
                doctor = arrayDoctor[0];
                doctor.Firstname = firstName;
                doctor.Lastname = lastName;
                
                //Saving the Doctor
                doctor.SmartSave();
                IsNewDoctor = false;
                this.Doctor = doctor;
            }
            #endregion
        }

        /// <summary>
        /// No database session or transaction is closed here; the saves already happened in the
        /// constructor.
        /// </summary>
        public void Dispose()
        {
            this.Doctor = null;
        }
    }
}
