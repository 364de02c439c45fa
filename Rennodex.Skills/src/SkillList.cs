/*
 * Keeps an ordered collection of skills and links each one to this list, and through the list to a
 * character owner. It reports additions and removals through Changed. Skills are stored as child
 * Skill elements created with SkillFactory, and binary serialization wraps that same XML in a
 * string. The modified state combines the list's own flag with each skill's flag.
 */
using System;
using System.Collections;
using System.Xml;
using System.Runtime.Serialization;

namespace Rennodex.Skills
{
	/// <summary>
	/// Skill List.
	/// </summary>
	[Serializable()]
	public  class SkillList : IEnumerable, ISerializable, IDeserializationCallback, ApplicationFramework.IDOMSerializable
	{
		public SkillListEventHandler Changed;

		#region Fields
		private ArrayList m_Skills=new ArrayList();
		private Rennodex.CharacterBase.BaseCharacter m_SkillOwner=null;
		private bool m_Modified=false;
      #endregion

		#region Constructors and Destructors
		public SkillList()
		{
		}

		/// <summary>
		/// Keeps the given ArrayList itself rather than a copy, and does not set SkillList on the
		/// skills already in it.
		/// </summary>
		public SkillList(ArrayList al)
		{
			m_Skills=al;
		}
		#endregion

		#region Modified Access
		/// <summary>
		/// Reads true if the list flag or any skill's flag is set. Setting true marks only the
		/// list; setting false clears the list and every skill it holds.
		/// </summary>
		public bool IsModified
		{
			get
			{
				if (m_Modified)
					return true;

				foreach(BaseSkill s in m_Skills)
				{
					if (s.IsModified)
						return true;
				}

				return false;
			}
			set
			{
				if (value)
					m_Modified=true;
				else
				{
					m_Modified=false;

					foreach (BaseSkill s in m_Skills)
					{
						s.IsModified=false;
					}
				}
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Set the Skill owner
		/// </summary>
		public Rennodex.CharacterBase.BaseCharacter SkillOwner
		{
			get
			{
				return m_SkillOwner;
			}
			set
			{
				m_SkillOwner=value;
			}
		}
		#endregion

		#region Skill Access Methods

		/// <summary>
		/// Gets the effective ML of a provided skill with a given speciality.
		/// </summary>
		/// <param name="skillname">Name of the skill</param>
		/// <param name="speciality">Speciality</param>
		/// <returns>Effective ML</returns>
		public int GetML(string skillname,string speciality)
		{
			// Tries name plus speciality first, then name alone, and returns 0 if neither matches.
			// It returns the raw ML, not SpecializedML. For example, a skill Sword with speciality
			// Broadsword, asked for (Sword, Broad), is found by the first lookup.
			BaseSkill skill=FindSkill(skillname,speciality);

			if (skill==null)
				skill=FindSkill(skillname);

			if (skill==null)
				return 0;

			return skill.ML;
		}

		/// <summary>
		/// Find a skill without speciality.
		/// </summary>
		/// <param name="name">Name of the skill</param>
		/// <returns>Pointer to BaseSkill or null.</returns>
		public BaseSkill FindSkill(string name)
		{
			foreach (BaseSkill s in m_Skills)
			{
				if (s.Name==name)
					return s;
			}

			return null;
		}

		/// <summary>
		/// Find a skill with a specific speciality.
		/// </summary>
		/// <param name="name">Name of the skill</param>
		/// <param name="speciality">Speciality</param>
		public BaseSkill FindSkill(string name,string speciality)
		{
			foreach (BaseSkill s in m_Skills)
			{
				// The speciality matches as a substring of the stored one, so an empty speciality
				// matches the first skill with that name.
				if (s.Name==name && s.Speciality.IndexOf(speciality)>=0)
					return s;
			}

			return null;
		}
		#endregion 
		#region Methods

		/// <summary>
		/// Do the internal association afterwards again.
		/// </summary>
		public void OnDeserialization(object sender)
		{
			// Assigning SkillList runs each skill's OnChanged, which marks the skill as modified
			// and notifies the owner.
			foreach (BaseSkill s in m_Skills)
			{
				s.SkillList=this;
			}
		}
		#endregion
		#region Persistence

		public SkillList(SerializationInfo info, StreamingContext c)
		{
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			doc.LoadXml(info.GetString("Skills"));
			XmlElement node=(XmlElement)doc.SelectSingleNode("Skills");

			if (node!=null)
				ReadDOM(node);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument doc=new XmlDocument();
			XmlElement node=doc.CreateElement("Skills");

			WriteDOM(node);

			doc.AppendChild(node);

			info.AddValue("Skills",doc.InnerXml);
		}
		#endregion

		#region List handling 

		public bool Add(BaseSkill skill)
		{
			// Setting the skill's parent raises the skill's own change notification, and OnChanged
			// then notifies again, so the owner receives two SKILLS changes for each Add.
			m_Skills.Add(skill);
			skill.SkillList=this;

			OnChanged(SkillListEventType.Added,skill);

			return true;
		}

		public void Del(BaseSkill skill)
		{		
			m_Skills.Remove(skill);
			// Listeners are told while the skill still points to this list; its parent is cleared
			// only afterwards.
			OnChanged(SkillListEventType.Removed,skill);

			skill.SkillList=null;
		}

      public long Count
      {
         get
         {
            return m_Skills.Count;
         }
      }
		#endregion

		#region IEnumerator
		public IEnumerator GetEnumerator()
		{
			return m_Skills.GetEnumerator();
		}
		#endregion

		#region DOMSerializable

		protected void OnChanged(SkillListEventType t,BaseSkill s)
		{
			if (Changed!=null)
				Changed(this,new SkillListEventArgs(t,s));

			if (SkillOwner!=null)
				SkillOwner.OnChanged("SKILLS");
		}

		public void ReadDOM(XmlElement node)
		{
			// Skills are added directly, not through Add, so no Added events fire.
			// OnDeserialization then links them, which leaves every loaded skill marked as
			// modified.
			m_Skills.Clear();

			XmlNodeList nodes=node.SelectNodes("Skill");
			
			foreach (XmlElement sn in nodes)
			{
				BaseSkill skill=SkillFactory.NewSkill();
				skill.ReadDOM(sn);
				m_Skills.Add(skill);
			}

			OnDeserialization(null);
		}

		public void WriteDOM(XmlElement node)
		{
			foreach (BaseSkill s in m_Skills)
			{
				XmlElement skillnode=node.OwnerDocument.CreateElement("Skill");

				s.WriteDOM(skillnode);

				node.AppendChild(skillnode);
			}
		}
		#endregion
	}
}
