using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Windows.Forms;

using UtilityLibrary;
using ApplicationFramework.Options;

namespace ApplicationFramework {
	public class OptionService: System.IDisposable {
		Hashtable m_Options;

		public OptionService() {
			m_Options = new Hashtable(2000); // big enough
		}

		static public object GetValue(string index) {
			return ((OptionService)ServiceProvider.GetService("OptionService")).GetOption(index);
		}
		static public void SetValue(string index, object value) {
			((OptionService)ServiceProvider.GetService("OptionService")).SetOption(index, value);
		}
		public object GetOption(string index) {
			// Hashtable returns null for a missing key. Reading an unknown option only traces and
			// returns null, while writing one throws.
			Option o = (Option)m_Options[index];
			if (o != null) {
				return o.Value;
			}
			System.Diagnostics.Trace.WriteLine("Unknown option '" + index + "' requested");
			return null;
		}
		public void SetOption(string index, object v) {
			Option o = (Option)m_Options[index];
			if (o == null) {
				throw new System.ApplicationException("Can not write to the nonexistant option '" + index + "'");
			}
			o.Value = v;
		}
		public void AddCallback(string index, OptionChangedHandler onchanged) {
			Option o = (Option)m_Options[index];
			if (o == null) {
				throw new System.ApplicationException("Could not register event on nonexistant Option '" + index + "'.");
			}
			o.Changed += onchanged;
		}
		public void RemoveCallback(string index, OptionChangedHandler onchanged) {
			Option o = (Option)m_Options[index];
			if (o == null) {
				throw new System.ApplicationException("Could not unregister event on nonexistant Option '" + index + "'.");
			}
			o.Changed -= onchanged;
		}

		public bool Edit(string startpage) {
			OptionsDialog ofModule = new OptionsDialog();
			if (ofModule.ShowDialog() == DialogResult.OK) {
				return true;
			}
			return false;
		}

		/** returns all options registered 
		 */
		public System.Collections.IEnumerable Options {
			get {
				return m_Options.Values;
			}
		}
		/** reads and parses the option-desription xml from a path
		 * of the form <path>\\Options\*.Options.xml
		 * note that this can be called multiple times without causing trouble
		 */
		public void ReadOptionDescription(string path) {
			path += "\\Options";
			XmlTextReader  rdr = null;
			// Only files named *.Options.xml in the Options subfolder are read. Directory.GetFiles
			// throws if that folder does not exist.
			string[]   files = Directory.GetFiles(path, "*.Options.xml");
			foreach (string file in files) {
				rdr = new XmlTextReader(file);
				// With no resolver, external DTDs and entities are not fetched.
				rdr.XmlResolver = null;
				rdr.WhitespaceHandling = WhitespaceHandling.None;
				rdr.Read();
				if (!rdr.IsStartElement("OptionDescriptions")) {
					throw new System.ApplicationException("Invalid Option Description file (\"no OptionDescriptions node\")");
				}
				rdr.Read(); // move to Description item
				// The Option constructor must move the reader past its element, since no Read
				// happens in that branch. Otherwise the loop would not advance.
				while (rdr.NodeType != XmlNodeType.EndElement || rdr.Name != "OptionDescriptions") {
					if (rdr.IsStartElement("OptionDescription")) {
						Option o = new Option(rdr);
						// The first description of a name wins. Later duplicates, even from other
						// files or repeated calls, are traced and ignored; so is an option whose
						// type is unknown, as it has no value.
						if (o.Type == null) {
							continue;
						}
						if (!m_Options.ContainsKey(o.Name)) {
							m_Options[o.Name] = o;
						} else {
							Trace.WriteLine("Duplicate option description: '" + rdr.GetAttribute("Name") + "'");
						}
					}
					else {
						rdr.Read();
					}
				}
				rdr.Close();
			}
		}

		public void ReadDataDOM(XmlElement node) {
			XmlNodeList optnodes = node.SelectNodes("Option");

			foreach (XmlElement optionelement in optnodes) {
				// Saved values for unknown names are skipped with a trace, so stale data does not
				// stop loading.
				Option o = (Option)m_Options[optionelement.GetAttribute("Name")];
				
				if (o != null) {
					o.ReadDOMValue(optionelement);
				} else {
					Trace.WriteLine("Option data for the unknown option '" + optionelement.GetAttribute("Name") + "'");
				}
			}
		}
		public void ReadData(XmlTextReader rdr)
		{
			rdr.Read(); // go into <Options>
			while (!rdr.EOF && (rdr.NodeType != XmlNodeType.EndElement || rdr.Name != "Options")) {
				if (rdr.IsStartElement("Option")) {
					// As in ReadDataDOM, data for unknown options is traced and skipped.
					Option o = (Option)m_Options[rdr.GetAttribute("Name")];
					if (o != null) {
						// ReadXmlValue moves on to the next node itself.
						o.ReadXmlValue(rdr);
						continue;
					} else {
						Trace.WriteLine("Option data for the unknown option '" + rdr.GetAttribute("Name") + "'");
					}
				}
				rdr.Read();
			}
		}

		/// <summary>
		/// Writes the data to the dom
		/// </summary>
		/// <param name="savetype">Only options of this save type are written</param>
		public void WriteDataDOM(SaveType savetype, XmlElement node) {
			foreach (Option o in m_Options.Values) {
				// Only matching save types are written, so calls with different save types split
				// the options across separate stores.
				if (o.SaveType == savetype) {
				    XmlElement xmloption = node.OwnerDocument.CreateElement("Option");
					o.WriteDOMValue(xmloption);
					node.AppendChild(xmloption);
				}
			}
		}

		/// <summary>
		/// Writes the data to the xml writer
		/// </summary>
		/// <param name="savetype">Only options of this save type are written</param>
		public void WriteData(SaveType savetype, XmlTextWriter writer) {
			// The Options wrapper is always written, even when no option matches.
			writer.WriteStartElement("Options");
			foreach (Option o in m_Options.Values) {
				if (o.SaveType == savetype) {
					o.WriteXmlValue(writer);
				}
			}
			writer.WriteEndElement();
		}

		public void Dispose() {
			m_Options = null;
		}
	}
}
