/*
 * Builds a short upper-case code from a first and a last name: the first two characters of each,
 * or the whole name when it is shorter than two. The setters and the constructor keep both fields
 * non-null, so DoctorCode can call Length and Substring without checks.
 */
using System;

namespace Agent.Models
{
    public class ConvertGuidToCode
    {
        private String _firstname;
        private String _lastname;

        public String FirstName
        {
            get
            {
                return _firstname;
            }
            set
            {
                // A null becomes "", which keeps DoctorCode from throwing.
                if (value == null) _firstname = "";
                else _firstname = value;
            }
        }

        public String LastName
        {
            get
            {
                return _lastname;
            }
            set
            {
                if (value == null) _lastname = "";
                else _lastname = value;
            }
        }

        public ConvertGuidToCode() {
            _firstname = "";
            _lastname = "";
        }

        /// <summary>
        /// For example, "John" and "Smith" give "JOSM", "J" and "Smith" give "JSM", and two empty
        /// names give "". ToUpper follows the current culture.
        /// </summary>
        public String DoctorCode
        {
            get
            {
                if (_firstname.Length >= 2 && _lastname.Length >= 2)
                {
                    return String.Format("{0}{1}", _firstname.Substring(0, 2), _lastname.Substring(0, 2)).ToUpper();
                }
                else if (_firstname.Length >= 2 && _lastname.Length < 2)
                {
                    return String.Format("{0}{1}", _firstname.Substring(0, 2), _lastname).ToUpper();
                }
                else if (_firstname.Length < 2 && _lastname.Length >= 2)
                {
                    return String.Format("{0}{1}", _firstname, _lastname.Substring(0, 2)).ToUpper();
                }
                else
                {
                    return String.Format("{0}{1}", _firstname, _lastname).ToUpper();
                }
            }
        }
    }
}
