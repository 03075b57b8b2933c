/*
 * Holds one prescription's ids along with the patient and drug names as plain get and set
 * properties, with no database mapping or logic of its own.
 */
using FirebirdSql.Data.FirebirdClient;

namespace NorviDor.Models
{
    public class PrescriptionData
    {
        int _preId;
        int _facId;
        string _firstName;
        string _lastName;
        string _fullName;
        /// <summary>
        /// DrugCode, DrugTradeName and DrugGenName are separate values, and nothing here checks
        /// that they describe the same drug.
        /// </summary>
        string _drugCode;
        string _drugTradeName;
        string _drugGenName;

        public int PreId
        {
            get { return _preId; }
            set { _preId = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        /// <summary>
        /// FullName is stored on its own. Setting FirstName or LastName does not change it, so
        /// whoever fills the object must set it as well.
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        public string DrugCode
        {
            get { return _drugCode; }
            set { _drugCode = value; }
        }

        public string DrugTradeName
        {
            get { return _drugTradeName; }
            set { _drugTradeName = value; }
        }

        public string DrugGenName
        {
            get { return _drugGenName; }
            set { _drugGenName = value; }
        }

        public int FacId
        {
            get { return _facId; }
            set { _facId = value; }
        }
    }
}
