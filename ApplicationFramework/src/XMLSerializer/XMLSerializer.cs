/*
 * Maps objects to and from XML by reflection over fields that carry serialization attributes.
 * XMLFieldType chooses a handling for each type: types with IXMLCustomSerialization read and write
 * themselves, types whose full name starts with "System." go through ToString and a static
 * Parse(string), and other types become elements whose marked fields, gathered in an XMLClassInfo
 * keyed by element name, are written as child elements. XMLFieldSimple and XMLFieldCollection bind
 * one field to that logic; a collection field holds an ArrayList whose items are written as
 * elements named after their listed type. XMLReader offers Deserialize for reading and caches
 * class info per type.
 */
using System;
using System.Xml;
using System.Collections;
using System.Reflection;

namespace ApplicationFramework.XMLSerializer
{
#region Attributes
	/// <summary>
	/// Marks a field to be written as one child element under the given name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	[Serializable]
	public class XMLSerializeSimpleAttribute : Attribute
	{
		internal String Name;
		
		public XMLSerializeSimpleAttribute(String name) {
			Name = name;
		}
	}

	/// <summary>
	/// Pairs an element name with the type its element is read as.
	/// </summary>
	internal struct ColType
	{
		public String Name;
		public Type Type;

		public ColType(String name, Type type) {
			Name = name;
			Type = type;
		}
	}
	
#endregion
	
#region Classes
	
	#region XMLFieldTypes
	internal abstract class XMLField 
	{
		/// <summary>
		/// Element name the field is written under and matched by on reading.
		/// </summary>
		internal string m_Name;
		
		internal abstract void Write(XMLWriter wrt, object parent);

		internal abstract void Read(XMLReader rdr, object parent);

		public XMLField() {
		}
	}

	internal class XMLFieldSimple : XMLField
	{
		internal FieldInfo m_FI;
		internal XMLFieldType m_XFT;

		internal XMLFieldSimple(String name, FieldInfo fi) {
			m_Name = name;
			m_FI = fi;
			// The field's declared type, not the runtime type of its value, decides how the value
			// is written.
			m_XFT = new XMLFieldType(name, m_FI.FieldType);
		}

		internal override void Write(XMLWriter wrt, object parent) {
			object o = m_FI.GetValue(parent);
			m_XFT.WriteSelf(wrt, o);
		}

		internal override void Read(XMLReader rdr, object parent) {
			m_FI.SetValue(parent, m_XFT.ReadSelf(rdr));
		}
	}
	
	internal class XMLFieldCollection : XMLField 
	{
		internal FieldInfo m_FI;
		internal XMLSerializeCollectionAttribute m_CA;
		internal Hashtable m_NameToXMLField;  // hash XMLFieldTypes by names of classes listed in XMLSerializeCollectionAttribute
		internal Hashtable m_TypeToXMLField;  // hash XMLFieldTypes by types of classes listed in XMLSerializeCollectionAttribute
		
		internal XMLFieldCollection(String name, XMLSerializeCollectionAttribute a, FieldInfo fi) {
			m_Name = name;
			m_FI = fi;
			m_CA = a;
		}
		
		/// <summary>
		/// The cache is built lazily. A name is found by a linear scan of the attribute's Types,
		/// and only found entries are cached, so an unknown name returns null and is scanned again
		/// on every call.
		/// </summary>
		public XMLFieldType XMLFieldFromName(String name) {
			if (m_NameToXMLField == null) {
				m_NameToXMLField = new Hashtable();
			}
			
			XMLFieldType t = (XMLFieldType)m_NameToXMLField[name];
			if (t == null) {
				for (int i = 0; i < m_CA.Types.Length; i++) {
					if (name.Equals(m_CA.Types[i].Name)) {
						t = new XMLFieldType(name, m_CA.Types[i].Type);
						m_NameToXMLField[name] = t;
						break;
					}
				}
			}
			return(t);
		}
		
		public XMLFieldType XMLFieldFromType(Type t) {
			if (m_TypeToXMLField == null) {
				m_TypeToXMLField = new Hashtable();
			}
			
			XMLFieldType ty = (XMLFieldType)m_TypeToXMLField[t];
			if (ty == null) {
				for (int i = 0; i < m_CA.Types.Length; i++) {
					// Matching uses exact type equality, so each item's runtime type must itself
					// be listed.
					if (t == m_CA.Types[i].Type) {
						ty = new XMLFieldType(m_CA.Types[i].Name, t);
						m_TypeToXMLField[t] = ty;
						break;
					}
				}
			}
			return(ty);
		}
		
		internal override void Write(XMLWriter wrt, object parent) {
			object o;
			o = m_FI.GetValue(parent);
			if (o != null) {
				wrt.WriteStartElement(m_Name);
				switch (m_FI.FieldType.Name) { 
					case "ArrayList":
						// Only ArrayList fields are handled; dispatch is on the type's short name.
						WriteArrayList(wrt, (ArrayList)m_FI.GetValue(parent));
						break;
					default:
						throw new ArgumentException("Unknown collection type: '"+m_FI.FieldType.Name+"'");
				}
				wrt.WriteEndElement();
			}
			else {		// write an empty element for almost typified files
				// A null collection still produces an empty element, which reads back as an empty
				// list.
				wrt.WriteStartElement(m_Name);
				wrt.WriteEndElement();
			}
		}
		
		internal override void Read(XMLReader rdr, object parent) {
			Object o;
			// A new collection is always built with the field type's parameterless constructor and
			// replaces the field's old value.
			o = m_FI.FieldType.GetConstructor(Type.EmptyTypes).Invoke(null);
			switch (m_FI.FieldType.Name) { 
				case "ArrayList":
					ReadArrayList(rdr, (ArrayList)o);
					break;
				default:
					throw new ArgumentException("Unknown collection type: '"+m_FI.FieldType.Name+"'");
			}
			m_FI.SetValue(parent, o);
		}
				
		private void WriteArrayList(XMLWriter wrt, ArrayList al) {
			// Count is written so the reader can presize the list.
			wrt.WriteAttributeString("Count", al.Count.ToString());
			foreach (object o in al) {
				XMLFieldType t = XMLFieldFromType(o.GetType());
				t.WriteSelf(wrt, o);
			}
		}

		private void ReadArrayList(XMLReader rdr, ArrayList al) {
			String s = rdr.GetAttribute("Count");
			if (s != null && s.Length > 0) {
				// Capacity is at least 20; e.g. Count 5 gives 20 and Count 50 gives 50. A
				// non-numeric Count makes Int32.Parse throw.
				al.Capacity = Math.Max(20, Int32.Parse(s));  // 20 seems reasonable
			}
			string name = rdr.Name;
			// This must be read before Read moves off the start element; an empty element is
			// consumed whole and leaves the list empty.
			bool empty = rdr.IsEmptyElement;
			rdr.Read();
			if (empty) {
				return;
			}
			while (rdr.IsEndElement(name) == false) {
				switch (rdr.NodeType) {
					case XmlNodeType.Element:
						XMLFieldType t = XMLFieldFromName(rdr.Name);
						if (t != null) {
							string itemName = rdr.Name;
							al.Add(t.ReadSelf(rdr));
							// Nested objects stop on their own end element without consuming it,
							// so it is consumed here; Parse-mode items have already consumed
							// theirs.
							if (rdr.IsEndElement(itemName)) {
								rdr.Read();
							}
						}
						else {	// unknown xml element - just skip it
							rdr.Skip();
						}
						break;
					default:
						rdr.Read();
						break;
				}
			}
			// Consumes the collection's own end element.
			rdr.Read();
		}

	}
	
	public class XMLFieldType
	{
		private enum Mode { Parse, XMLSerializable, Interface}
		
		private String m_Name;
		private System.Type m_Type;
		private Mode m_Mode;
		private XMLClassInfo m_CI;
		
		public XMLFieldType(String name, System.Type inType) {
			m_Name = name;
			m_Type = inType;
			// The interface is looked up by simple name and checked first, so even a System type
			// that implements it uses custom serialization.
			if (inType.GetInterface("IXMLCustomSerialization") != null) {
				m_Mode = Mode.Interface;
			}
			else if (inType.FullName.StartsWith("System.", StringComparison.Ordinal)) {
				m_Mode = Mode.Parse;
			}
			else {
				m_CI = new XMLClassInfo();
				//walk through class heaving hierarchy and look for serializable fields
				for (Type ti = m_Type; ti != null; ti = ti.BaseType) {
					foreach (FieldInfo fi in ti.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
						foreach (Attribute attr in fi.GetCustomAttributes(true)){
							if(attr is XMLSerializeSimpleAttribute) {
								m_CI.AddSimpleField(((XMLSerializeSimpleAttribute)attr).Name, fi);
							}
							else if(attr is XMLSerializeCollectionAttribute) {
								m_CI.AddCollectionField(((XMLSerializeCollectionAttribute)attr).Name, (XMLSerializeCollectionAttribute)attr, fi);
							}
						}
					}
				}
				
				// A non-System type with no marked fields cannot be handled, so construction
				// fails.
				if ( m_CI.m_Fields.Count == 0 ) {
					throw new ArgumentException("Type '" + inType.Name + "' is not XMLSerializable");
				}
				m_Mode = Mode.XMLSerializable;
			}
		}
		
		internal void WriteSelf(XMLWriter wrt, object val) {
			switch (m_Mode) {
				case Mode.Interface:
					// Null values write nothing, so on reading the field keeps whatever value the
					// constructor gave it.
					if (val != null) {
						wrt.WriteStartElement(m_Name);
						((IXMLCustomSerialization)val).XMLWrite(wrt);
						wrt.WriteEndElement();
					}
					break;

				case Mode.Parse:
					if (val != null) {
						wrt.WriteElementString(m_Name, val.ToString());						
					}
					break;

				case Mode.XMLSerializable:
					wrt.WriteStartElement(m_Name);
					// Hashtable order, not declaration order, decides the order of the children;
					// reading accepts children in any order.
					foreach (XMLField xf in m_CI.m_Fields.Values) {
						xf.Write(wrt, val);
					}
					wrt.WriteEndElement();
					break;
			}			
		}
				
		internal Object ReadSelf(XMLReader rdr) {
			Object o = null;
			switch (m_Mode) {
				case Mode.Interface:
					// An empty element reads as null, and ReadElementString consumes it.
					if (rdr.IsEmptyElement) {
						o = null;
						rdr.ReadElementString();
					}
					else {
						rdr.ReadStartElement(m_Name);
						o = m_Type.GetConstructor(Type.EmptyTypes).Invoke(null);
						((IXMLCustomSerialization)o).XMLRead(rdr);
						rdr.ReadEndElement();
					}
					break;

				case Mode.Parse:
					if (m_Type == typeof(String)) {
						// A self-closing element reads back as null rather than as a string.
						if (rdr.IsEmptyElement) {
							o = null;
							rdr.ReadElementString();
						}
						else {
							o = rdr.ReadElementString();							
						}
					}
					else {
						// e.g. for Int32 this resolves Int32.Parse, and an element holding 42
						// becomes the boxed value 42.
						MethodInfo mi = m_Type.GetMethod("Parse", new Type[]{typeof(String)});
						if (mi != null) {
							o = mi.Invoke(null, new object[]{rdr.ReadElementString()});		
						}
						else {
							throw new ArgumentException("Type '" + m_Type.Name + "' has no static 'Parse(string)' method.");				
						}
					}
					break;
					
				case Mode.XMLSerializable:
					// The parameterless constructor is called first, then marked fields are set
					// from child elements in any order. The reader stops on this type's end
					// element without consuming it; an empty element is consumed whole.
					o = m_Type.GetConstructor(Type.EmptyTypes).Invoke(null);

					bool emptyElement = rdr.IsEmptyElement;
					rdr.Read();
					if (emptyElement) {
						break;
					}
					while (rdr.IsEndElement(m_Name) == false) {
						switch (rdr.NodeType) {
							case(XmlNodeType.Element):
								// Child elements are matched to fields by element name.
								XMLField f = (XMLField)m_CI.m_Fields[rdr.Name];
								if (f != null) {
									f.Read(rdr, o);
								}
								else { // unknown xml element - just skip it
									// Elements that match no field are consumed with
									// ReadElementString and their content is discarded.
									rdr.ReadElementString();
								}
								break;
							default:
								rdr.Read();
								break;
						}
					}
					break;
			}
			return(o);
		}

	}
	
	internal class XMLClassInfo {
	
		public Hashtable m_Fields = new Hashtable();  // hash XMLFields by name
	
		public XMLClassInfo() {
		}
		
		/// <summary>
		/// Returns null when no field in the hierarchy is marked, which Deserialize uses to return
		/// null for such types.
		/// </summary>
		public static XMLClassInfo BuildFromType(Type inType) {
			XMLClassInfo ci = new XMLClassInfo();
			bool canSerialize = false;
		
			//walk through class hierachy and look for serializable fields
			for (Type ti = inType; ti != null; ti = ti.BaseType) {
				foreach (FieldInfo fi in ti.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
					foreach (Attribute attr in fi.GetCustomAttributes(true)){
						if(attr is XMLSerializeSimpleAttribute) {
							ci.AddSimpleField(((XMLSerializeSimpleAttribute)attr).Name, fi);
							canSerialize = true;
						}
						else if(attr is XMLSerializeCollectionAttribute) {
							ci.AddCollectionField(((XMLSerializeCollectionAttribute)attr).Name, (XMLSerializeCollectionAttribute)attr, fi);
							canSerialize = true;
						}
					}
				}
			}
			
			if (canSerialize) {
				return(ci);
			}
			else {
				return(null);
			}
		}

		public void AddSimpleField(String name, FieldInfo fi) {
			if (m_Fields.ContainsKey(name)) {
				throw new ApplicationException("Duplicate serialization name: "+name);
			}
			m_Fields.Add(name, new XMLFieldSimple(name, fi));
		}

		public void AddCollectionField(String name, XMLSerializeCollectionAttribute a, FieldInfo fi) {
			if (m_Fields.ContainsKey(name)) {
				throw new ApplicationException("Duplicate serialization name: "+name);
			}
			m_Fields.Add(name, new XMLFieldCollection(name, a, fi));
		}
	}		
	#endregion
	
	public class XMLReader : XmlTextReader
	{
		private Hashtable m_ClassInfos;  // classInfo by type

		public XMLReader() {
			m_ClassInfos = new Hashtable();
			// With whitespace nodes suppressed, the reading loops see only elements, end elements
			// and text.
			base.WhitespaceHandling = WhitespaceHandling.None;
		}

		public XMLReader(String path) : base(path) {
			m_ClassInfos = new Hashtable();
			base.WhitespaceHandling = WhitespaceHandling.None;
		}

		/// <summary>
		/// Returns null when t has no marked fields or the current node is not a start element with
		/// this name; IsStartElement first moves to content. On success the reader is left past the
		/// element's end tag.
		/// </summary>
		public object Deserialize(String name, Type t) {
			XMLClassInfo ci = GetClassInfo(t);
			if (ci != null) {
				if (IsStartElement(name)) {
					XMLFieldType tci = new XMLFieldType(name, t);
					object ret = tci.ReadSelf(this);
					if (IsEndElement(name)) {
						Read();
					}
					return(ret);
				}
				return(null);
			}
			return(null);
		}

		/// <summary>
		/// Name comparison is exact and case-sensitive.
		/// </summary>
		public bool IsEndElement(String name) {
			return(this.NodeType == XmlNodeType.EndElement && this.Name.Equals(name));
		}

		private XMLClassInfo GetClassInfo(System.Type t) {
			XMLClassInfo ci = (XMLClassInfo)m_ClassInfos[t];
			if (ci == null) {
				ci = XMLClassInfo.BuildFromType(t);
				if (ci != null) {
					// Only non-null results are cached, so a type without marked fields is
					// examined again on every call.
					m_ClassInfos.Add(t, ci);
				}
			}
			return(ci);
		}
		
	}


#endregion
}
