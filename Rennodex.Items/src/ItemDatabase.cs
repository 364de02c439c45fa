using System;
using System.IO;
using ApplicationFramework;
using System.Xml;

namespace Rennodex.Items
{
	/// <summary>
	/// Utility class dealing with the loading/saving of the ItemDatabase
	/// </summary>
	public class ItemDatabase
	{
		/// <summary>
		/// internal constructor... never used.
		/// </summary>
		protected ItemDatabase()
		{}

		/// <summary>
		/// the Itemall
		/// </summary>
		public static ItemList ItemList
		{
			get{return m_ItemList;}
		}


		/// <summary>
		/// load the database from the given directory
		/// </summary>
		public static void Load(string sDirectory)
		{
			// The list is static and loaded once; a second call throws instead of replacing it.
			if(m_ItemList!=null)
				throw new Exception("ItemDatabase already loaded");

			m_sPath=sDirectory + @"\ItemDatabase.RENNODEXItems";

			if(File.Exists(m_sPath))
			{
				XmlDocument doc=new XmlDocument();
				doc.XmlResolver=null;
				doc.Load(m_sPath);
				XmlElement el=(XmlElement)doc.SelectSingleNode("ItemDatabase");
				// If the root element is missing, m_ItemList stays null, and Close then saves
				// nothing.
				if(el!=null)
				{
					ItemList il=new ItemList();
					il.ReadDOM(el);

					// The list is assigned only after ReadDOM succeeds, so a failed parse leaves
					// it null.
					m_ItemList=il;
				}
			}
			else
				// when no file exists, we will create an empty itemlist, so we can
				// do items in the filesystem...
				m_ItemList=new ItemList();
		}

		/// <summary>
		/// Save the document
		/// </summary>
		public static void Save()
		{
			// If Load was never called, the path is empty and nothing is written.
			if(m_ItemList!=null)
			{
				// there is data to save...
				XmlDocument doc=new XmlDocument();
				XmlElement el=doc.CreateElement("ItemDatabase");
				m_ItemList.WriteDOM(el);
				doc.AppendChild(el);
				doc.Save(m_sPath);
			}
		}

		private static ItemList m_ItemList=null;
		private static string m_sPath="";
	}
}
