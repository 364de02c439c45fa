using System;
using System.Xml;
using System.Runtime.Serialization;
using Rennodex.Basics;

namespace Rennodex.Skills
{
	/// <summary>
	/// Persisted as one XML string built by WriteDOM, so binary serialization, the clipboard and
	/// drag-and-drop all carry exactly the attributes ReadDOM reads back.
	/// </summary>
	[Serializable()]
	public class BaseSkill : ISerializable, ApplicationFramework.IDOMSerializable, ICloneable 
	{
		/// <summary>
		/// Registered format name shared by copy, cut, paste and drag-and-drop; all four must use
		/// this same string or skills will not be recognised on the other side.
		/// </summary>
		public static string ClipboardFormat=System.Windows.Forms.DataFormats.GetFormat("Rennodex.Skill").Name;

		public EventHandler Changed;

		#region Fields

      protected string m_Name;
      protected string m_Speciality;
      private bool m_Modified=false;

      protected SkillType m_SkillType=SkillType.Physical;

		protected short m_ML=0;
		protected SkillList m_ParentList=null;
		protected bool m_Practised=false;

		#endregion

		#region Constructors and Destructors

		public BaseSkill()
		{
			Init();
		}

		public BaseSkill(SkillType type)
		{
			Init();
			m_SkillType=type;
		}

		protected virtual void Init()
		{
			m_Name="New Skill";
			m_Speciality="";
			m_ML=0;
			m_Practised=false;
			m_SkillType=SkillType.Physical;
		}
		#endregion

		#region Properties

		/// <summary>
       /// Gets the name of the Skill.
       /// </summary>
       public string Name
       {
          get
          {
             return m_Name;
          }
       }

       /// <summary>
       /// Gets the speciality of the skill.
       /// </summary>
       public string Speciality
       {
          get
          {
             return m_Speciality;
          }
       }

		/// <summary>
		/// Gets the full name of the skill (including speciality).
		/// </summary>
		public string FullName
		{
			get
			{
				// Without a speciality the bare name is shown, e.g. "Sword"; with one it becomes
				// "Sword (Broadsword)".
				if (m_Speciality.Length==0)
					return m_Name;
				return m_Name+" ("+m_Speciality+")";
			}
		}

		/// <summary>
		/// Gets the Type of the skill.
		/// </summary>
		public SkillType SkillType
		{
			get
			{
				return m_SkillType;
			}
		}

		/// <summary>
		/// Gets the Mastery Level of the skill.
		/// </summary>
		public int MasteryLevel
		{
			get
			{
				return m_ML;
			}
		}

		/// <summary>
		/// Gets the Skill Index of the skill.
		/// </summary>
		public int SkillIndex
		{
			get
			{
				// Integer division truncates: ML 57 gives SI 5, ML 9 gives SI 0.
				return m_ML/10;
			}
		}

		public int SI
		{
			get
			{
				return SkillIndex;
			}
		}

		public int ML
		{
			get
			{
				return MasteryLevel;
			}
		}

		/// <summary>
		/// This method returns the effective ML of the skill with a specific speciality.
		/// According to the rules (p.344):
		/// - If used with a speciality: ML+10
		/// - Languages without or not matching speciality: SI
		/// - With matching speciality: ML
		/// - Script: always ML
		/// </summary>
		public virtual int SpecializedML(string name, string speciality)
		{
			// IndexOf matches any substring of the stored speciality; an empty speciality
			// argument never matches.
			switch (m_SkillType)
			{
				case SkillType.Script:
					return m_ML;
				case SkillType.Language:
					// Languages fall back to SI, so ML 65 used outside its speciality counts as 6.
					if (speciality.Length>0 && m_Speciality.IndexOf(speciality)>=0)
						return m_ML;
					else
						return SI;
				default:
					// Other types gain 10 on a match, so ML 45 with a matching speciality counts
					// as 55.
					if (speciality.Length>0 && m_Speciality.IndexOf(speciality)>=0)
						return m_ML+10;
					else
						return m_ML;
			}
		}

		/// <summary>
       /// Gets/sets the Skill Practised status.
       /// </summary>
		public bool Practised
		{
			get
			{
				return m_Practised;
			}
			set
			{
				m_Practised=value;
				OnChanged();
			}
		}

		/// <summary>
       /// Gets the Star Rating of the skill.
       /// </summary>
       public int StarRating
       {
          get
          {
             // Bands are inclusive at the top: ML 50 is 0 stars, 51 to 60 is 1, 81 to 100 is 4,
             // above 100 is 5.
             if (m_ML<=50)
                return 0;
             if (m_ML<=60)
                return 1;
             if (m_ML<=70)
                return 2;
             if (m_ML<=80)
                return 3;
             if (ML<=100)
                return 4;
             return 5;
          }
       }

		/// <summary>
		/// Gets/sets the SkillList this skill is associated with.
		/// </summary>
		public SkillList SkillList
		{
			get
			{
				return m_ParentList;
			}
			set
			{
				m_ParentList=value;
				OnChanged();
			}
		}

		/// <summary>
		/// Gets the skill owner of this skill.
		/// </summary>
		public Rennodex.CharacterBase.BaseCharacter SkillOwner
		{
			get
			{
				if (m_ParentList!=null)
					return m_ParentList.SkillOwner;
				return null;
			}
		}

		public bool IsModified
		{
			get
			{
				return m_Modified;
			}
			set
			{
				m_Modified=value;
			}
		}
		#endregion
      
      #region SkillBase
      /// <summary>
      /// Default Skill Base for the skill.
      /// </summary>
      public virtual short SkillBase
      {
         get
         {
            return 0;
         }
      }

      /// <summary>
      /// Shortcut Skill Base.
      /// </summary>
      public int SB
      {
         get
         {
            return SkillBase;
         }
      }
      #endregion

		#region Changed event

		/// <summary>
		/// Sets the modified flag before notifying, so listeners and the owner already see the
		/// skill as modified; the owner is told under the "SKILLS" key.
		/// </summary>
		public void OnChanged()
		{
		   m_Modified=true;

			if (Changed!=null)
				Changed(this,new EventArgs());

			if (SkillOwner!=null)
				SkillOwner.OnChanged("SKILLS");
		}

		#endregion

      /// <summary>
      /// Opens the Skill.
      /// </summary>
      public virtual void OpenSkill()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Executes a Random Skill Roll.
      /// </summary>
      /// <param name="starrating">The Skill Star Rating [1..5]</param>
      public void RandomSkill(int starrating)
      {
         // Each rating rolls above the lower bound that StarRating uses, so the result maps back
         // to the same rating, e.g. rating 3 gives 70 plus a d10 roll.
         switch(starrating)
         {
         case 1:
            m_ML=(short)(50+Die.W10);
            break;
         case 2:
            m_ML=(short)(60+Die.W10);
            break;
         case 3:
            m_ML=(short)(70+Die.W10);
            break;
         case 4:
            m_ML=(short)(80+Die.W20);
            break;
         case 5:
            m_ML=(short)(100+Die.W20);
            break;
         default:
            // Ratings outside 1 to 5, including 0, throw and leave ML unchanged.
            throw new Exception("unallowed star rating [1-5]: "+starrating.ToString());
         }

         OnChanged();
      }

      /// <summary>
      /// Improvement succeeds only when the roll plus the skill base exceeds the current ML, and
      /// then raises ML by exactly one.
      /// </summary>
      public bool DevelopmentRoll(int W100)
      {
         if (W100+SkillBase>m_ML)
         {
            m_ML++;
            OnChanged();
            return true;
         }
         return false;
      }

		/// <summary>
		/// Executes a skill test.
		/// </summary>
		/// <param name="SpecialMods">Special modifiers for the roll</param>
		/// <param name="Roll">W100 roll</param>
		/// <returns>Success Level</returns>
		public Success Test(int SpecialMods,int Roll)
		{
			// The effective ML is clamped to 5..95, so ML 100 with +10 still tests at 95 and ML 0
			// tests at 5.
			int ml=Math.Max(5,Math.Min(m_ML+SpecialMods,95));

			// Only this overload marks the skill as practised, and it does not raise Changed. The
			// caller's Roll decides the success.
			m_Practised=true;

			return Die.SuccessW100(ml,Roll);
		}
		
		public Success Test(int SpecialMods)
		{
			int ml=Math.Max(5,Math.Min(m_ML+SpecialMods,95));
			return Die.TestW100(ml);
		}

		public virtual bool EditType(System.Windows.Forms.IWin32Window parent)
		{
			throw new NotSupportedException();
		}

		public virtual bool EditSkill(System.Windows.Forms.IWin32Window parent)
		{
			throw new NotSupportedException();
		}

		#region Persistence

		public BaseSkill(SerializationInfo info, StreamingContext c)
		{
			XmlDocument doc=new XmlDocument();
			// External entities and DTDs are not resolved when the serialized XML is parsed.
			doc.XmlResolver=null;
			doc.LoadXml(info.GetString("Skill"));
			XmlElement node=(XmlElement)doc.SelectSingleNode("Skill");

			if (node!=null)
				ReadDOM(node);
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			XmlDocument doc=new XmlDocument();
			XmlElement node=doc.CreateElement("Skill");

			WriteDOM(node);

			doc.AppendChild(node);

			info.AddValue("Skill",doc.InnerXml);
		}

		public virtual void ReadDOM(XmlElement node)
		{
			// Every attribute must be present and well formed: short.Parse, bool.Parse and
			// Enum.Parse throw on missing or invalid text.
			m_Name=node.GetAttribute("Name");
			m_Speciality=node.GetAttribute("Speciality");
			m_ML=short.Parse(node.GetAttribute("ML"));
			m_Practised=bool.Parse(node.GetAttribute("Practised"));

			// The type is stored by enum name ("G" format in WriteDOM), so renaming an enum member
			// breaks existing files.
			m_SkillType=(SkillType)Enum.Parse(typeof(SkillType),node.GetAttribute("SkillType"));
		}

		public virtual void WriteDOM(XmlElement node)
		{
			node.SetAttribute("Name",m_Name);
			node.SetAttribute("Speciality",m_Speciality);
			node.SetAttribute("ML",m_ML.ToString());
			node.SetAttribute("Practised",m_Practised.ToString());

			node.SetAttribute("SkillType",m_SkillType.ToString("G"));
		}

		public virtual object Clone()
		{
			throw new NotSupportedException();
		}
		#endregion
	}
}
