/*
 * Reads values from child elements of an XML element by name. It works either on one fixed element
 * or by stepping through sibling record elements under a parent. With the one-element constructor,
 * Read always returns false. With the parent constructor, Read must be called before any getter,
 * because the first call picks the first matching child.
 */
using System.Xml;

namespace NETCommon.DataAccess
{
    public class DbxReader
    {
        private XmlElement el;
        private XmlElement elParent;
        private string recordElementName;
        private bool finished=false;

        public DbxReader(XmlElement el)
        {
            this.el = el;
        }

        public DbxReader(XmlElement elParent, string recordElementName)
        {
            this.recordElementName = recordElementName;
            this.elParent = elParent;
        }

        public string GetString(string elementName, string defaultValue)
        {
            if (el[elementName] == null)
            {
                return defaultValue;
            }            
            return el[elementName].InnerText;
        }

        public string GetString(string elementName)
        {
            return GetString(elementName, "");
        }

        /// <summary>
        /// A missing element yields the default through its text, while present but non-numeric
        /// text makes int.Parse throw.
        /// </summary>
        public int GetInt32(string elementName, int defaultValue)
        {
            return int.Parse(GetString(elementName, defaultValue.ToString()));
        }

        public bool GetBool(string elementName, bool defaultValue)
        {
            return bool.Parse(GetString(elementName,defaultValue.ToString()));
        }

        public bool Read()
        {
            if (recordElementName == null || elParent == null)
            {
                return false;
            }
            if (finished)
            {
                return false;
            }
            if (el == null)
            {
                // The first call takes the first child element with that name; later calls walk
                // forward from the current record.
                el = elParent[recordElementName];
                return el != null;
            }
            XmlNode cNode = el;
            // Text nodes, comments and elements with other names are skipped.
            while ((cNode = cNode.NextSibling) != null)
            {
                if (cNode.NodeType == XmlNodeType.Element && cNode.Name == recordElementName)
                {
                    break;
                }
            }
            el = cNode as XmlElement;
            if (el == null)
            {
                // Once no further record is found, every later call returns false at once.
                finished = true;
            }
            return el != null;
        }
    }

    
}
