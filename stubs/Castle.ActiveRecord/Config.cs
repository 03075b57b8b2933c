// Stands in for Castle ActiveRecord's configuration source: IConfigurationSource,
// XmlConfigurationSource (reads <activerecord><config><add key=".." value=".."/></config></activerecord>)
// and the DatabaseType enum that fmPPP names.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Castle.ActiveRecord.Framework
{
    /// <summary>The NHibernate settings handed to ActiveRecordStarter.Initialize.</summary>
    public interface IConfigurationSource
    {
        IDictionary<string, string> Properties { get; }
    }
}

namespace Castle.ActiveRecord.Framework.Config
{
    public enum DatabaseType
    {
        Firebird
    }

    /// <summary>
    /// Reads the whole text at construction (callers close the reader right after); every
    /// config/add pair is kept verbatim.
    /// </summary>
    public class XmlConfigurationSource : IConfigurationSource
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public XmlConfigurationSource(TextReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(reader.ReadToEnd());
            foreach (XmlElement add in doc.SelectNodes("/activerecord/config/add"))
            {
                properties[add.GetAttribute("key")] = add.GetAttribute("value");
            }
        }

        public IDictionary<string, string> Properties
        {
            get { return properties; }
        }
    }
}
