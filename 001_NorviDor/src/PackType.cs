/*
 * Pairs a pack type code with a display name. ToString returns the name, so anything that formats
 * the object shows the name while Code stays available.
 */
namespace NorviDor
{
    public class PackType
    {
        private string code;

        public PackType(string _code, string _name)
        {
            code = _code;
            name = _name;
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public override string ToString()
        {
            return name;
        }

    }
}
