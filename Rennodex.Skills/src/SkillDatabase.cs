/*
 * Holds one process-wide skill list that is read from and written back to an XML file. Load must
 * run once before SkillList or Save is used. Load also remembers the file path that Save later
 * writes to, and Save writes only when the list reports changes.
 */
using System;
using System.IO;
using System.Xml;

namespace Rennodex.Skills
{
	public class SkillDatabase
	{
		protected SkillDatabase()
		{
		}

		private static SkillList m_SkillList=null;
		private static string m_sPath="";

      public static SkillList SkillList
      {
         get
         {
            return m_SkillList;
         }
      }

		#region Persistence

		/// <summary>
		/// A second call throws, even if the first call found no root element. For example,
		/// directory D gives the file D\SkillDatabase.RENNODEXSkills.
		/// </summary>
		public static void Load(string sDirectory)
		{
			if (m_SkillList!=null)
				throw new Exception("SkillDatabase already loaded");

			m_sPath=sDirectory+@"\SkillDatabase.RENNODEXSkills";

			if (File.Exists(m_sPath))
			{
				XmlDocument doc=new XmlDocument();
				doc.XmlResolver=null;
				
				doc.Load(m_sPath);

				XmlElement node=(XmlElement)doc.SelectSingleNode("SkillDatabase");

				// If the SkillDatabase root element is missing, the list stays null.
				if (node!=null)
				{
               m_SkillList=new SkillList();
					m_SkillList.ReadDOM(node);
				}
			}
			else
			{
				throw new ApplicationException("SkilDatabase not found: "+m_sPath);
			}
		}
		
		public static void Save()
		{
		   if (m_SkillList.IsModified)
		   {
			   XmlDocument doc=new XmlDocument();
			   XmlElement node=doc.CreateElement("SkillDatabase");
			
			   m_SkillList.WriteDOM(node); 

			   doc.AppendChild(node);

			   doc.Save(m_sPath);
			}
		}
		#endregion
	}
}
