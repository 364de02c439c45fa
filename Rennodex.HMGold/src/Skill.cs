/*
 * Models one skill of a character: three attributes, five sunsign and modifier pairs, an opening
 * multiplier and flags choosing which physical penalties count. SkillBase asks the owner for an
 * attribute base over the three attributes and adds the modifier of each sunsign the owner's birth
 * data accepts. OpenSkill multiplies that base by the multiplier to set the mastery level. Two
 * dialogs edit the definition and the mastery, and each calls OnChanged only when confirmed with
 * OK. Persistence writes XML attributes on an element, and binary serialization wraps that XML in
 * one string entry.
 */
using System; 
using System.Xml; 
using System.Runtime.Serialization;
using System.Windows.Forms; 
using Rennodex.Basics; 
using Rennodex.Skills;
using ApplicationFramework; 

namespace Rennodex.HMGold
{ 

	[Serializable] 
	public class Skill : BaseSkill, ISerializable, IDOMSerializable, ICloneable 
	{ 
		/// <summary>
		/// Always three entries, allocated by Init and passed in this order to AttributeBase.
		/// </summary>
		private SkillAttribute[] m_Attributes; 
		/// <summary>
		/// Parallel to m_SunsignMods: the modifier at index i counts only when the sunsign at index
		/// i applies to the owner.
		/// </summary>
		private Sunsign[] m_Sunsigns; 
		private Int16[] m_SunsignMods; 

		/// <summary>
		/// Multiplier used by OpenSkill; Init sets it to 1.
		/// </summary>
		private Int16 m_OML; 

		private bool m_ApplyInjuryMalus; 
		private bool m_ApplyFatigueMalus; 
		private bool m_ApplyEncumbranceMalus;

		/// <summary>
		/// Only stored, edited, copied and serialized here; no calculation in this class reads it.
		/// </summary>
		private bool m_Automatic; 

		public Skill() 
		{ 
			Init(); 
		} 

		public Skill( SkillType type ) 
		{ 
			// Init runs first so the switch below can override its default penalty flags.
			Init(); 

			m_SkillType = type; 

			// The type decides which physical penalties apply by default. Combat skills also get
			// the name "Unarmed".
			switch( type ) 
			{ 
				case SkillType.Combat: 
					m_ApplyInjuryMalus = true; 
					m_ApplyFatigueMalus = true; 
					m_ApplyEncumbranceMalus = true; 
					m_Name = "Unarmed"; 
					break; 

				case SkillType.Craft: 
				case SkillType.Physical: 
					m_ApplyInjuryMalus = true; 
					m_ApplyFatigueMalus = true; 
					m_ApplyEncumbranceMalus = false; 
					break; 
						
				case SkillType.Communication: 
				case SkillType.Language: 
				case SkillType.Script: 
				case SkillType.Psionics: 
				case SkillType.Magic: 
				case SkillType.Ritual: 
					m_ApplyInjuryMalus = false; 
					m_ApplyFatigueMalus = false; 
					m_ApplyEncumbranceMalus = false; 
					break; 

				// A SkillType value without a case here makes this constructor throw, so new types
				// need a case.
				default: 
					throw new Exception("unknown skill type"); 
			} 
		} 

		/// <summary>
		/// Defaults match Craft and Physical skills: injury and fatigue penalties on, encumbrance
		/// off. Every constructor except the deserializing one calls this before touching the
		/// arrays.
		/// </summary>
		protected override void Init() 
		{ 
			base.Init (); 

			m_Attributes = new SkillAttribute[3] { 
				SkillAttribute.Agl, 
				SkillAttribute.Agl, 
				SkillAttribute.Agl }; 

			m_Sunsigns = new Sunsign[5] { 
				Sunsign.None, 
				Sunsign.None, 
				Sunsign.None, 
				Sunsign.None, 
				Sunsign.None }; 

			m_SunsignMods = new Int16[5]; 

			m_OML = 1; 

			m_ApplyInjuryMalus = true; 
			m_ApplyFatigueMalus = true; 
			m_ApplyEncumbranceMalus = false; 

			m_Automatic = false; 
		} 

		/// <summary>
		/// Copies array elements into the fresh arrays from Init, so the copy shares no array with
		/// s.
		/// </summary>
		public Skill( Skill s ) 
		{ 
			Init(); 

			m_Name = s.m_Name; 
			m_Speciality = s.m_Speciality; 

			m_Attributes[0] = s.m_Attributes[0]; 
			m_Attributes[1] = s.m_Attributes[1]; 
			m_Attributes[2] = s.m_Attributes[2]; 

			m_OML = s.m_OML; 

			m_ApplyInjuryMalus = s.m_ApplyInjuryMalus; 
			m_ApplyFatigueMalus = s.m_ApplyFatigueMalus; 
			m_ApplyEncumbranceMalus = s.m_ApplyEncumbranceMalus;

			m_Practised = s.m_Practised; 
			m_Automatic = s.m_Automatic; 

			m_SkillType = s.m_SkillType; 

			for ( int i = 0; i < 5; ++ i ) 
			{ 
				m_Sunsigns[i] = s.m_Sunsigns[i]; 
				m_SunsignMods[i] = s.m_SunsignMods[i]; 
			} 

			m_ML = s.m_ML; 

			// The copy belongs to no list, so ApplicablePhysicalPenalty and OpenSkill need it
			// added to a list first.
			m_ParentList = null;	// Not Parented
		}

		/// <summary>
		/// Sums only the enabled maluses of the owner, or 0 if the owner is not IHealth. Example:
		/// injury 2, fatigue 1, encumbrance 3 give 6 for a combat skill and 3 for a physical one.
		/// </summary>
		public int ApplicablePhysicalPenalty 
		{ 
			get 
			{ 
				int mod = 0; 

				// Dereferences m_ParentList directly, so the skill must be in a list when this is
				// read.
				IHealth owner = m_ParentList.SkillOwner as IHealth; 

				if ( owner != null ) 
				{
					if ( m_ApplyInjuryMalus ) 
						mod += owner.InjuryMalus;						

					if ( m_ApplyFatigueMalus ) 
						mod += owner.FatigueMalus;
					
					if ( m_ApplyEncumbranceMalus ) 
						mod += owner.EncumbranceMalus;
				} 					

				return mod; 
			} 
		} 

		/// <summary>
		/// Example: AttributeBase returns 12, slot 0 holds an applicable sunsign with +2 and slot 2
		/// an inapplicable one with +1, so the result is 14.
		/// </summary>
		public override Int16 SkillBase 

		{ 
			get 
			{ 
				if ( SkillOwner == null ) 
				{ 
					throw new Exception("SkillList has no ISkillOwner"); 
				} 

				// The cast throws InvalidCastException if the owner does not implement
				// IAttributes.
				int sb = ((IAttributes)SkillOwner).AttributeBase( 
					m_Attributes[0],  
					m_Attributes[1], 
					m_Attributes[2]); 

				// An owner without IBirth gets the plain attribute base with no sunsign modifiers.
				IBirth ld = SkillOwner as IBirth; 

				if ( ld != null ) 
				{ 
					for ( int i = 0; i < 5; ++ i ) 
					{ 
						if ( ld.IsSunsignApplicable(m_Sunsigns[i] ) ) 
						{ 
							sb += m_SunsignMods[i]; 
						} 
					} 
				} 

				// The int sum is narrowed to Int16 here.
				return (Int16)sb; 
			} 
		} 

		public bool Automatic 
		{ 
			get 
			{ 
				return m_Automatic; 
			} 
		} 

		public override void OpenSkill() 
		{ 
			// Checked before SkillBase, which needs the owner.
			if ( m_ParentList == null || m_ParentList.SkillOwner == null ) 
			{ 
				throw new Exception("The Parent List has no Owner"); 
			} 

			// Example: skill base 14 and OML 3 give an ML of 42; the product is narrowed to Int16.
			m_ML = (Int16)(SkillBase * m_OML); 
			OnChanged(); 
		} 

		/// <summary>
		/// W6 is a six-sided die roll: 1 lowers ML by 2, 2 or 3 lower it by 1, anything else
		/// changes nothing and returns false. Nothing keeps ML from going below zero.
		/// </summary>
		public bool SkillDecline( int W6 ) 
		{ 
			switch( W6 ) 
			{ 
				case 1: 
					m_ML   -= 2; 
					OnChanged(); 
					return true; 

				case 2: 
				case 3: 
					m_ML   -= 1; 
					OnChanged(); 
					return true; 

				default: 
					return false; 
			} 
		} 

		public override bool EditType( IWin32Window parent ) 
		{ 
			SkillDefinitionDlg dlg = new SkillDefinitionDlg(); 
			
			dlg.TextName.Text = m_Name; 
			// Enum values serve directly as combo indexes, so the combo item order must follow the
			// enum declaration order.
			dlg.ComboType.SelectedIndex = (int)m_SkillType; 
			dlg.ComboAttribute1.SelectedIndex = (int)m_Attributes[0]; 
			dlg.ComboAttribute2.SelectedIndex = (int)m_Attributes[1]; 
			dlg.ComboAttribute3.SelectedIndex = (int)m_Attributes[2]; 
			// The sunsign combos list entries in a different order from the enum, so the dialog
			// helpers convert in both directions.
			dlg.ComboSunsign1.SelectedIndex = SkillDefinitionDlg.SunsignSequenceToAlpha((int)m_Sunsigns[0]); 
			dlg.ComboSunsign2.SelectedIndex = SkillDefinitionDlg.SunsignSequenceToAlpha((int)m_Sunsigns[1]); 
			dlg.ComboSunsign3.SelectedIndex = SkillDefinitionDlg.SunsignSequenceToAlpha((int)m_Sunsigns[2]); 
			dlg.ComboSunsign4.SelectedIndex = SkillDefinitionDlg.SunsignSequenceToAlpha((int)m_Sunsigns[3]); 
			dlg.ComboSunsign5.SelectedIndex = SkillDefinitionDlg.SunsignSequenceToAlpha((int)m_Sunsigns[4]); 
			dlg.NumericSunsign1.Value = m_SunsignMods[0]; 
			dlg.NumericSunsign2.Value = m_SunsignMods[1]; 
			dlg.NumericSunsign3.Value = m_SunsignMods[2]; 
			dlg.NumericSunsign4.Value = m_SunsignMods[3]; 
			dlg.NumericSunsign5.Value = m_SunsignMods[4]; 
			dlg.CheckEncumbrance.Checked = m_ApplyEncumbranceMalus; 
			dlg.CheckFatigue.Checked = m_ApplyFatigueMalus; 
			dlg.CheckInjuries.Checked = m_ApplyInjuryMalus; 
			dlg.NumericOML.Value = m_OML; 
			dlg.CheckAutomatic.Checked = m_Automatic; 

			// On Cancel no field changes and OnChanged is not raised.
			if ( dlg.ShowDialog( parent ) == DialogResult.OK ) 
			{ 
				m_Name = dlg.TextName.Text; 
				m_SkillType = (SkillType) dlg.ComboType.SelectedIndex; 
				m_Attributes[0] = (SkillAttribute)dlg.ComboAttribute1.SelectedIndex; 
				m_Attributes[1] = (SkillAttribute)dlg.ComboAttribute2.SelectedIndex; 
				m_Attributes[2] = (SkillAttribute)dlg.ComboAttribute3.SelectedIndex; 
				m_Sunsigns[0] = (Sunsign)SkillDefinitionDlg.SunsignAlphaToSequence(dlg.ComboSunsign1.SelectedIndex); 
				m_Sunsigns[1] = (Sunsign)SkillDefinitionDlg.SunsignAlphaToSequence(dlg.ComboSunsign2.SelectedIndex); 
				m_Sunsigns[2] = (Sunsign)SkillDefinitionDlg.SunsignAlphaToSequence(dlg.ComboSunsign3.SelectedIndex); 
				m_Sunsigns[3] = (Sunsign)SkillDefinitionDlg.SunsignAlphaToSequence(dlg.ComboSunsign4.SelectedIndex); 
				m_Sunsigns[4] = (Sunsign)SkillDefinitionDlg.SunsignAlphaToSequence(dlg.ComboSunsign5.SelectedIndex); 
				m_SunsignMods[0] = (Int16)dlg.NumericSunsign1.Value; 
				m_SunsignMods[1] = (Int16)dlg.NumericSunsign2.Value; 
				m_SunsignMods[2] = (Int16)dlg.NumericSunsign3.Value; 
				m_SunsignMods[3] = (Int16)dlg.NumericSunsign4.Value; 
				m_SunsignMods[4] = (Int16)dlg.NumericSunsign5.Value; 
				m_ApplyEncumbranceMalus = dlg.CheckEncumbrance.Checked; 
				m_ApplyFatigueMalus = dlg.CheckFatigue.Checked; 
				m_ApplyInjuryMalus = dlg.CheckInjuries.Checked; 
				m_OML = (Int16)dlg.NumericOML.Value; 
				m_Automatic = dlg.CheckAutomatic.Checked; 
				OnChanged(); 
				return true; 
			} 

			return false; 
		} 

		/// <summary>
		/// Only speciality, ML and the practised flag are written back; name, skill base and skill
		/// index are shown for reference.
		/// </summary>
		public override bool EditSkill( IWin32Window parent ) 
		{ 
			SkillEMLDialog dlg = new SkillEMLDialog(); 

			dlg.TextName.Text = m_Name; 
			dlg.TextSpecialitys.Text = m_Speciality; 
			dlg.NumericEML.Value = m_ML; 
			dlg.TextSB.Text = SkillBase.ToString(); 
			dlg.TextSI.Text = SkillIndex.ToString(); 
			dlg.CheckPractised.Checked = m_Practised; 

			if ( dlg.ShowDialog( parent ) == DialogResult.OK ) 
			{ 
				m_Speciality = dlg.TextSpecialitys.Text; 
				m_ML = (Int16)dlg.NumericEML.Value; 
				m_Practised = dlg.CheckPractised.Checked; 
				OnChanged(); 
				return true; 
			} 

			return false; 
		} 

		/// <summary>
		/// Reads the XML string stored under "Skill" by GetObjectData; if the document has no Skill
		/// element, ReadDOM is not called.
		/// </summary>
		public Skill( SerializationInfo info, StreamingContext c ) 
		{ 
			XmlDocument doc = new XmlDocument(); 
			doc.LoadXml( info.GetString( "Skill" ) ); 

			XmlElement node = (XmlElement) doc.SelectSingleNode( "Skill" ); 
			
			if ( node != null ) 
			{ 
				ReadDOM( node ); 
			} 
		} 

		/// <summary>
		/// The XML string is the only value added to info, so the deserializing constructor must
		/// use the same key.
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{ 
			// create a new Xml document 
			XmlDocument doc = new XmlDocument(); 
			XmlElement node = doc.CreateElement( "Skill" ); 

			WriteDOM( node ); 

			doc.AppendChild( node ); 
			info.AddValue("Skill", doc.InnerXml ); 
		} 

		/// <summary>
		/// Every attribute must be present: GetAttribute returns an empty string for a missing one,
		/// which Int16.Parse, Boolean.Parse and Enum.Parse reject with an exception. The names must
		/// match WriteDOM exactly.
		/// </summary>
		public override void ReadDOM( XmlElement node ) 
		{ 
			base.ReadDOM( node ); 

			m_OML = Int16.Parse( node.GetAttribute( "OML" ) ); 
			m_ApplyInjuryMalus = Boolean.Parse( node.GetAttribute( "ApplyInjuryMalus" ) ); 
			m_ApplyFatigueMalus = Boolean.Parse( node.GetAttribute( "ApplyFatigueMalus" ) ); 
			m_ApplyEncumbranceMalus = Boolean.Parse( node.GetAttribute( "ApplyEncumbranceMalus" ) ); 
			m_Automatic = Boolean.Parse( node.GetAttribute( "Automatic" ) ); 
			
			// Attribute and sunsign values are stored by enum name, so renaming an enum member
			// breaks loading of saved files.
			m_Attributes[0] = (SkillAttribute) Enum.Parse( typeof(SkillAttribute), node.GetAttribute( "Attribute1" ) ); 
			m_Attributes[1] = (SkillAttribute) Enum.Parse( typeof(SkillAttribute), node.GetAttribute( "Attribute2" ) ); 
			m_Attributes[2] = (SkillAttribute) Enum.Parse( typeof(SkillAttribute), node.GetAttribute( "Attribute3" ) ); 
			m_Sunsigns[0] = (Sunsign) Enum.Parse( typeof(Sunsign), node.GetAttribute( "Sunsign1" ) ); 
			m_Sunsigns[1] = (Sunsign) Enum.Parse( typeof(Sunsign), node.GetAttribute( "Sunsign2" ) ); 
			m_Sunsigns[2] = (Sunsign) Enum.Parse( typeof(Sunsign), node.GetAttribute( "Sunsign3" ) ); 
			m_Sunsigns[3] = (Sunsign) Enum.Parse( typeof(Sunsign), node.GetAttribute( "Sunsign4" ) ); 
			m_Sunsigns[4] = (Sunsign) Enum.Parse( typeof(Sunsign), node.GetAttribute( "Sunsign5" ) ); 
			m_SunsignMods[0] = Int16.Parse( node.GetAttribute( "SunsignMod1" ) ); 
			m_SunsignMods[1] = Int16.Parse( node.GetAttribute( "SunsignMod2" ) ); 
			m_SunsignMods[2] = Int16.Parse( node.GetAttribute( "SunsignMod3" ) ); 
			m_SunsignMods[3] = Int16.Parse( node.GetAttribute( "SunsignMod4" ) ); 
			m_SunsignMods[4] = Int16.Parse( node.GetAttribute( "SunsignMod5" ) ); 
		} 

		/// <summary>
		/// XML attribute names are numbered from 1 while the array indexes start at 0.
		/// </summary>
		public override void WriteDOM( XmlElement node ) 
		{ 
			base.WriteDOM( node ); 

			node.SetAttribute( "OML", m_OML.ToString() ); 
			node.SetAttribute( "ApplyInjuryMalus", m_ApplyInjuryMalus.ToString() ); 
			node.SetAttribute( "ApplyFatigueMalus", m_ApplyFatigueMalus.ToString() ); 
			node.SetAttribute( "ApplyEncumbranceMalus", m_ApplyEncumbranceMalus.ToString() ); 
			node.SetAttribute( "Automatic", m_Automatic.ToString() ); 
			
			// The "G" format writes the enum name, which Enum.Parse in ReadDOM turns back into the
			// value.
			node.SetAttribute( "Attribute1", m_Attributes[0].ToString("G") ); 
			node.SetAttribute( "Attribute2", m_Attributes[1].ToString("G") ); 
			node.SetAttribute( "Attribute3", m_Attributes[2].ToString("G") ); 
			node.SetAttribute( "Sunsign1", m_Sunsigns[0].ToString("G") ); 
			node.SetAttribute( "Sunsign2", m_Sunsigns[1].ToString("G") ); 
			node.SetAttribute( "Sunsign3", m_Sunsigns[2].ToString("G") ); 
			node.SetAttribute( "Sunsign4", m_Sunsigns[3].ToString("G") ); 
			node.SetAttribute( "Sunsign5", m_Sunsigns[4].ToString("G") ); 
			node.SetAttribute( "SunsignMod1", m_SunsignMods[0].ToString("") ); 
			node.SetAttribute( "SunsignMod2", m_SunsignMods[1].ToString("") ); 
			node.SetAttribute( "SunsignMod3", m_SunsignMods[2].ToString("") ); 
			node.SetAttribute( "SunsignMod4", m_SunsignMods[3].ToString("") ); 
			node.SetAttribute( "SunsignMod5", m_SunsignMods[4].ToString("") ); 
		} 
 
		/// <summary>
		/// Goes through the copy constructor, so the clone has its own arrays and no parent list.
		/// </summary>
		public override object Clone() 
		{ 
			return new Skill( this ); 
		} 
	} 
} 
