using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;

namespace ApplicationFramework.Options
{
	/// <summary>
	/// This class represents an options item.
	/// </summary>
	internal class Option
	{
		#region Events
		internal event OptionChangedHandler Changed;

		private void OnChanged()
		{
			if (Changed != null)
				Changed(m_Name,m_Value);
		}
		#endregion

		#region Members
		/// <summary>
		/// The one and only value for this preference.
		/// </summary>
		private object m_Value;
		
		/// <summary>
		/// The type of the parameter.
		/// </summary>
		private System.Type m_DataType;

		/// <summary>
		/// The name of the preference.
		/// </summary>
		private string m_Name;

		/// <summary>
		/// Determines how this option should be saved.
		/// </summary>
		private SaveType m_SaveType;

		/// <summary>
		/// Save the GUI data about this option.
		/// </summary>
		internal GuiDataBase m_GuiData;
		#endregion

		#region constructor
		/// <summary>
		/// Creates the option from its XML description.
		/// </summary>
		protected internal Option(XmlTextReader rdr)
		{
			// Builtin attribute values
			m_Name = rdr.GetAttribute("Name");
			// SaveType must name a SaveType member; a missing or unknown name throws.
			m_SaveType = (SaveType) Enum.Parse(typeof(SaveType),rdr.GetAttribute("SaveType"));
			
			// Parse type
			m_DataType = System.Type.GetType(rdr.GetAttribute("Type"));
			
			// Value type not found
			if (m_DataType == null)
			{
				// Try to load the assembly
				string val = rdr.GetAttribute("TypeAssembly");
				
				// With no TypeAssembly the option is traced and left without a value or editor,
				// and the rest of its XML is skipped.
				if (val != null && val.Length > 0)
				{
					
					Assembly typeassembly = null;
					try
					{
						// Looked up in the program's folder, in the form of path the plug-in loader
						// uses, so that both get the same assembly.
						typeassembly = Assembly.LoadFrom(Path.GetDirectoryName(typeof(Option).Assembly.Location) + "\\" + val + ".dll");
					}
					catch (FileNotFoundException)
					{
						// Retries from the folder that holds the core library when the plain name
						// is not found.
						val = Path.GetDirectoryName(Assembly.GetAssembly(typeof(System.Int16)).Location) + "\\" + val;
						typeassembly = Assembly.LoadFrom(val + ".dll");
					}
					
					if (typeassembly != null)
					{
						m_DataType = typeassembly.GetType(rdr.GetAttribute("Type"));
					}
					else
						throw new ApplicationException("Type '" + rdr.GetAttribute("Type") + "' not found!"); 
					
					// Type still not found!
					if (m_DataType == null)
						throw new ApplicationException("Type '" + rdr.GetAttribute("Type") + "' not found!"); 
				}
				else
				{
					Trace.WriteLine("Unknown type (" + rdr.GetAttribute("Type") + ") for option \"" + m_Name + "\"");
					rdr.Skip();
					return;
				}
			}

			// No gui data
			m_GuiData = null;

			MethodInfo parse;
			
			// Default value
			if (m_DataType.IsEnum)
			{
				// Enumeration
				parse = typeof(Enum).GetMethod("Parse", new System.Type[] {typeof(System.Type), typeof(string)});
				// Enum types are parsed through the static Enum.Parse(Type, string), found by
				// reflection.
				m_Value = parse.Invoke(m_DataType, new object[] {m_DataType, rdr.GetAttribute("Default")});
			}
			else
			{
				switch (rdr.GetAttribute("Type"))
				{
					case "System.Drawing.Color":
					{
						// Colour text is "A,R,G,B", e.g. "255,0,128,255" is opaque, with red 0,
						// green 128 and blue 255.
						string[] argb = rdr.GetAttribute("Default").Split(new char [] {','});
						m_Value = Color.FromArgb(Int32.Parse(argb[0]),Int32.Parse(argb[1]),Int32.Parse(argb[2]),Int32.Parse(argb[3]));
						break;
					}
					case "System.Drawing.Font":
					{
						// Font text is "name;size" then optional style words, e.g.
						// "Arial;9.75;bold;italic". Unknown words are ignored.
						string[] defaults = rdr.GetAttribute("Default").Split(new char [] {';'});
						FontStyle style = FontStyle.Regular;
						for (int i=2; i<defaults.Length; ++i)
						{
							switch (defaults[i])
							{
								case "bold":
									style |= FontStyle.Bold;
									break;
								case "italic":
									style |= FontStyle.Italic;
									break;
								case "strikeout":
									style |= FontStyle.Strikeout;
									break;
								case "underline":
									style |= FontStyle.Underline;
									break;
							}
						}

						m_Value = new Font(defaults[0],Single.Parse(defaults[1]),style);
						break;
					}
					case "System.String":
						m_Value = rdr.GetAttribute("Default");
						break;
					default:
					{
						// Any other type needs a public static Parse(string); if there is none,
						// parse is null and Invoke throws.
						parse = m_DataType.GetMethod("Parse", new System.Type[] {typeof(string)});
						m_Value = parse.Invoke(m_DataType, new object[] {rdr.GetAttribute("Default")});
						break;
					}
				}
			}
		
			// Read gui data
			rdr.Read();
			// Stops at the closing OptionDescription tag. The Display element's own constructor
			// reads up to its closing Display tag.
			while (rdr.NodeType != XmlNodeType.EndElement || rdr.Name != "OptionDescription")
			{
				if (rdr.IsStartElement("Display"))
				{
					System.Type guitype = System.Type.GetType(rdr.GetAttribute("Type"));
					// The Display Type must name a GuiDataBase subclass with an (Option,
					// XmlTextReader) constructor.
					ConstructorInfo guiconstr = guitype.GetConstructor(new System.Type[] {typeof(Option), typeof(XmlTextReader)});
					m_GuiData = (GuiDataBase) guiconstr.Invoke(new object[] {this,rdr});
					rdr.Read();
				}
				else
					rdr.Read();
			}
		}
		#endregion

		/// <summary>
		/// Sets the field directly, so no Changed event is raised when a value is loaded.
		/// </summary>
		public virtual void ReadDOMValue(XmlElement node)
		{
			m_Value = StringToValue(node.GetAttribute("Value"));
		}

		public virtual void WriteDOMValue(XmlElement node)
		{
			node.SetAttribute("Name",m_Name);
			node.SetAttribute("Value",ValueToString());
		}

		public virtual void ReadXmlValue(XmlTextReader rdr)
		{
			m_Value = StringToValue(rdr.GetAttribute("Value"));
			rdr.Read();
		}

		public virtual void WriteXmlValue(XmlTextWriter wrt)
		{
			wrt.WriteStartElement("Option");
			wrt.WriteAttributeString("Name",m_Name);
			wrt.WriteAttributeString("Value",ValueToString());
			wrt.WriteEndElement();
		}

		#region Public properties
		/// <summary>
		/// Gets or sets the value for this option.
		/// </summary>
		public object Value
		{
			get 
			{
				return m_Value;
			}
			set
			{
				// Every assignment raises Changed, even when the value is the same.
				m_Value = value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets the name of this option.
		/// </summary>
		public string Name
		{
			get 
			{
				return m_Name;
			}
		}

		/// <summary>
		/// Gets how the option should be saved
		/// </summary>
		public SaveType SaveType
		{
			get 
			{
				return m_SaveType;
			}
		}

		/// <summary>
		/// Gets the datatype of this option.
		/// </summary>
		public System.Type Type
		{
			get 
			{
				return m_DataType;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// The text format must match StringToValue so saved values read back as they were; Color
		/// and Font get their own formats.
		/// </summary>
		public string ValueToString()
		{
			switch (m_DataType.FullName)
			{
				case "System.Drawing.Color":
				{
					Color c = (Color) m_Value;
					return String.Format("{0},{1},{2},{3}",c.A,c.R,c.G,c.B);
				}
				case "System.Drawing.Font":
				{
					Font f = (Font) m_Value;
					// SizeInPoints is written with the current culture, so a comma decimal
					// separator may not read back under another culture.
					string s = String.Format("{0};{1}",f.Name,f.SizeInPoints.ToString());
					if ((f.Style & FontStyle.Bold) != 0) s += ";bold";
					if ((f.Style & FontStyle.Italic) != 0) s += ";italic";
					if ((f.Style & FontStyle.Strikeout) != 0) s += ";strikeout";
					if ((f.Style & FontStyle.Underline) != 0) s += ";underline";
					return s;
				}
				default:
					return m_Value.ToString();
			}
		}

		/// <summary>
		/// Inverse of ValueToString; a missing Value attribute gives null text, which fails for
		/// most types.
		/// </summary>
		private object StringToValue(string text)
		{
			MethodInfo parse;

			if (m_DataType.IsEnum)
			{
				// Enumeration
				parse = typeof(Enum).GetMethod("Parse", new System.Type[] {typeof(System.Type), typeof(string)});
				return parse.Invoke(m_DataType, new object[] {m_DataType, text});
			}
			else
			{
				switch (m_DataType.FullName)
				{
					case "System.Drawing.Color":
					{
						string[] argb = text.Split(new char [] {','});
						return Color.FromArgb(Int32.Parse(argb[0]),Int32.Parse(argb[1]),Int32.Parse(argb[2]),Int32.Parse(argb[3]));
					}
					case "System.Drawing.Font":
					{
						string[] defaults = text.Split(new char [] {';'});
						FontStyle style = FontStyle.Regular;
						for (int i=2; i<defaults.Length; ++i)
						{
							switch (defaults[i])
							{
								case "bold":
									style |= FontStyle.Bold;
									break;
								case "italic":
									style |= FontStyle.Italic;
									break;
								case "strikeout":
									style |= FontStyle.Strikeout;
									break;
								case "underline":
									style |= FontStyle.Underline;
									break;
							}
						}
						return new Font(defaults[0],Single.Parse(defaults[1]),style);
					}
					case "System.String":
						return text;
					default:
						parse = m_DataType.GetMethod("Parse", new System.Type[] {typeof(string)});
						return parse.Invoke(m_DataType, new object[] {text});
				}
			}
		}
		#endregion
	}
}
