/*
 * Holds a release note's file name and path. Name turns a hyphen-separated file name that starts
 * with RELEASE into a readable title, and ToString shows that title.
 */
using System;

namespace NorviDor.Models
{
    public class oReleaseNote
    {
        private string name;
        private string fullpath;
        public string Name
        {
            get
            {
                // The prefix check ignores case, and a null name throws here. For example,
                // Release-A-B-C gives "Release Note - B C A". Fewer than four parts returns the
                // name unchanged, and a name without the prefix gives an empty string.
                if (name.ToUpper().StartsWith("RELEASE"))
                {
                    string[] tokens = name.Split('-');
                    if (tokens.Length < 4)
                    {
                        return name;
                    }
                    string version = tokens[1];
                    string month = tokens[2];
                    string year = tokens[3];
                    return string.Format("Release Note - {0} {1} {2}", month, year, version);
                }
                else
                    return "";
            }
            set { name = value; }
        }

        public string Fullpath { get { return fullpath; } set { fullpath = value; } }
        public override string ToString()
        {
            return Name;
        }
    }
}
