using System;
using System.Windows.Forms;
using System.Xml;

using Rennodex.Basics;
using Rennodex.CharacterBase;
using Rennodex.Skills;

namespace Rennodex.HMGold
{
	/// <summary>
	/// The skills of a character: a skill list owned by the character, whose skill bases come from
	/// the character's attributes.
	/// </summary>
	public class CharacterSectionSkills : ICharacterSection, ISkills
	{
		public static readonly string SectionName = "SKILLS";

		private BaseCharacter m_Character = null;
		private SkillList m_SkillList = new SkillList();

		public CharacterSectionSkills()
		{
			m_SkillList.Changed += new SkillListEventHandler(SkillListChanged);
		}

		private void SkillListChanged(object sender, SkillListEventArgs e)
		{
			if (m_Character != null)
				m_Character.OnChanged(SectionName);
		}

		#region ISkills Members

		public SkillList SkillList
		{
			get { return m_SkillList; }
		}

		public int GetML(string skillname, string specialityname)
		{
			return m_SkillList.GetML(skillname, specialityname);
		}

		public int GetML(string skillname)
		{
			return m_SkillList.GetML(skillname, "");
		}

		/// <summary>
		/// Opens every automatic skill of the skill database that the character does not have yet.
		/// </summary>
		public void AddAutomaticSkills()
		{
			foreach (BaseSkill s in SkillDatabase.SkillList)
			{
				Skill skill = s as Skill;
				if (skill != null && skill.Automatic && m_SkillList.FindSkill(skill.Name) == null)
				{
					BaseSkill own = (BaseSkill)skill.Clone();
					m_SkillList.Add(own);
					own.OpenSkill();
				}
			}
		}

		public int AttributeBase(SkillAttribute sa1, SkillAttribute sa2, SkillAttribute sa3)
		{
			return ((IAttributes)m_Character).AttributeBase(sa1, sa2, sa3);
		}

		/// <summary>
		/// Only a character with a birth section has sunsigns.
		/// </summary>
		public bool IsSunsignApplicable(Sunsign ss)
		{
			IBirth birth = m_Character as IBirth;
			return birth != null && birth.IsSunsignApplicable(ss);
		}

		public int Attribute(SkillAttribute sa)
		{
			return ((IAttributes)m_Character).AttributeBase(sa, sa, sa);
		}

		#endregion

		#region ICharacterSection Members

		public void Init(BaseCharacter c)
		{
			m_Character = c;
			m_SkillList.SkillOwner = c;
		}

		public void Write(XmlElement charnode)
		{
			XmlElement secnode = charnode.OwnerDocument.CreateElement("Skills");
			m_SkillList.WriteDOM(secnode);
			charnode.AppendChild(secnode);
		}

		public void Read(XmlElement charnode)
		{
			XmlElement secnode = (XmlElement)charnode.SelectSingleNode("Skills");
			if (secnode != null)
				m_SkillList.ReadDOM(secnode);
		}

		public void CopyFrom(ICharacterSection from)
		{
			foreach (BaseSkill s in ((CharacterSectionSkills)from).m_SkillList)
				m_SkillList.Add((BaseSkill)s.Clone());
		}

		public Control CreateEditPage()
		{
			return new CharacterSkillPageCtrl();
		}

		/// <summary>
		/// The skills are not part of the printed sheets.
		/// </summary>
		public void Print(CharacterPrintData printdata)
		{
		}

		#endregion
	}

	/// <summary>
	/// The Skills tab of the character window: the character's skills in a SkillListView.
	/// </summary>
	public class CharacterSkillPageCtrl : UserControl, ICharacterSectionControl
	{
		private BaseCharacter m_Character = null;
		public SkillListView m_SkillListView;

		public CharacterSkillPageCtrl()
		{
			m_SkillListView = new SkillListView();
			m_SkillListView.Dock = DockStyle.Fill;
			Controls.Add(m_SkillListView);
		}

		public string TabName
		{
			get { return "Skills"; }
		}

		public int SequenceNr
		{
			get { return 500; }
		}

		public BaseCharacter Character
		{
			get { return m_Character; }
			set
			{
				if (m_Character != null)
					m_Character.Changed -= new CharacterChangedEvent(CharacterChanged);
				m_Character = value;
				if (m_Character != null)
				{
					m_SkillListView.SkillList = ((ISkills)m_Character).SkillList;
					m_Character.Changed += new CharacterChangedEvent(CharacterChanged);
				}
			}
		}

		/// <summary>
		/// The skill bases and indexes come from the attributes, so the list is filled anew when
		/// they change.
		/// </summary>
		private void CharacterChanged(object sender, CharacterChangedEventArgs e)
		{
			if (e.Section == CharacterSectionAttributes.SectionName)
				m_SkillListView.SkillList = ((ISkills)m_Character).SkillList;
		}
	}
}
