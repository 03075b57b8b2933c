using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace Common
{
    /// <summary>
    /// This class provide the methods for utility, common usage.
    /// </summary>
    public class XML
    {
        /// <summary>
        /// Load xml
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <param name="xPath"></param>
        /// <returns></returns>
        public static XmlNodeList LoadXMLNodeList(string xmlFilePath, string xPath)
        {
            XmlNodeList nodeList = null;
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTD references are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.Load(xmlFilePath);
            //An empty XmlNodeList is returned if the XPath does not match anything in the xml document being read.
            nodeList = doc.SelectNodes(xPath);
            return nodeList;
        }

        /// <summary>
        /// Load xml
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="childNodeName"></param>
        /// <returns></returns>
        public static List<string> LoadXmlNodeInnerText(XmlNode xmlNode, string childNodeName)
        {
            var result = new List<string>();
            // The childNodeName is evaluated as an XPath relative to xmlNode, so a plain name
            // selects only the direct children with that name.
            var fieldList = xmlNode.SelectNodes(childNodeName);
            foreach (XmlNode field in fieldList)
            {
                result.Add(field.InnerText);
            }

            return result;
        }
    }
}
