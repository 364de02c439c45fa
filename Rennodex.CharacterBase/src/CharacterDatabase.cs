using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace Rennodex.CharacterBase
{
	/// <summary>
	/// This class is the database access class for characters.  It is not a full
	/// implementation of a database abstraction layer, but rather an InMemory
	/// database for characters.  Note that ADO.NET is a better solution for this
	/// purpose.
	/// </summary>
	/// <seealso cref="CharacterList"/>
	public class CharacterDatabase
	{
		#region CharacterDatabase -> Constructor

		/// <summary>
		/// Singleton.
		/// </summary>
		protected CharacterDatabase()
		{
		}
		#endregion


		#region CharacterDatabase -> Accessors

		/// <summary>
		/// Gets the character list held by this database.
		/// </summary>
		public static CharacterList CharacterList
		{
			get
			{
				return m_CharacterList;
			}
		}

		#endregion


		#region CharacterDatabase -> Operations

		/// <summary>
		/// Load a Database from a File.
		/// </summary>
		/// <param name="FilePath">The file to load from.</param>
		public static void Load(string FilePath)
		{
			// A missing file leaves the current list as it is but still becomes the save target,
			// so a later Save creates it.
			if (File.Exists(FilePath))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(FilePath);
				
				// The list is replaced only when the root element is NPCs; any other root keeps
				// the existing entries.
				XmlElement main = (XmlElement)doc.SelectSingleNode("NPCs");
				if (main != null)
				{
					m_CharacterList.Clear();
					m_CharacterList.ReadDOM(main);
				}
			}
			m_sPath = FilePath;
		}
		
		/// <summary>
		/// Save to the file the database was loaded from.
		/// </summary>
		public static void Save()
		{
			// Nothing is saved until Load has been called with a path.
			if (m_sPath.Length > 0)
			{
				XmlDocument doc = new XmlDocument();;
				
				// The root name must stay NPCs to match what Load looks for.
				XmlElement main = doc.CreateElement("NPCs");			// Main
				m_CharacterList.WriteDOM(main);							// Write
				doc.AppendChild(main);									// Insert
				doc.Save(m_sPath);										// Save
			}
		}

		#endregion


		#region CharacterDatabase -> Fields

		/// <summary>
		/// The Static Character List instance.
		/// </summary>
		private static CharacterList m_CharacterList = new CharacterList();

		private static string m_sPath = "";
		#endregion
	}
}
