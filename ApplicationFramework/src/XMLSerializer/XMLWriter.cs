/*
 * Writes objects as indented XML through XmlTextWriter: Serialize opens an element with the given
 * name, passes this same writer to each field's Write, then closes the element. Class info for
 * each type is built once and kept in a table shared by every call on the instance.
 */
#region Using directives

using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections;

#endregion

namespace ApplicationFramework.XMLSerializer
{
    public class XMLWriter : XmlTextWriter
    {
        //
        // Constructors
        //
        public XMLWriter(string path, Encoding encoding)
            : base(path, encoding)
        {
            Formatting = Formatting.Indented;
        }

        public XMLWriter(string path)
            : base(path, Encoding.UTF8)
        {
            Formatting = Formatting.Indented;
        }

        public void Serialize(string name, object o)
        {
            // A null info means BuildFromType rejected the type, so Serialize throws instead of
            // writing anything.
            XMLClassInfo info = GetClassInfo(o.GetType());
            if (info != null)
            {
                WriteStartElement(name);

                // Write fields
                foreach (XMLField field in info.m_Fields.Values)
                    field.Write(this, o);

                WriteEndElement();
            }
            else
                throw new ApplicationException("Type '" + o.GetType().Name + "' is not XMLSerializable!");
        }

        //
        // Attributes
        //
        private Hashtable m_ClassInfos = new Hashtable();

        private XMLClassInfo GetClassInfo(System.Type t)
        {
            // Only non-null results are cached, so a rejected type is rebuilt on every lookup.
            XMLClassInfo info = (XMLClassInfo)m_ClassInfos[t];
            if (info == null)
            {
                info = XMLClassInfo.BuildFromType(t);
                if (info != null)
                    m_ClassInfos.Add(t, info);
            }
            return info;
        }

        private void WriteSimpleField(string name, object val)
        {
            if (val != null)
                WriteElementString(name, val.ToString());
            else
            {
                // A null value still produces the element, with no content, so the name stays in
                // the output.
                WriteStartElement(name);
                WriteEndElement();
            }
        }
    }
}
