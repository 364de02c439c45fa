/*
 * Models a weapon item and its combat statistics: a melee impact for each aspect, three missile
 * hit aspects with weights, and seven range bands, each with a modifier and per-slot impacts. A
 * static table gives the modifier for an attack class against a defence class. WriteDOM and
 * ReadDOM store every statistic as attributes on one XML element. Binary serialization reuses them
 * by storing that element as a string. Edit copies the fields into a Windows Forms dialog and, on
 * OK, back again, turning impacts and range modifiers into list indexes and back. BrakeIt replaces
 * every combat statistic with a fixed weak profile.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Windows.Forms;

using Rennodex.Basics;
using Rennodex.Items;

namespace Rennodex.HMGold
{
	[Serializable]
		public partial class Weapon : Item , ISerializable, ApplicationFramework.IDOMSerializable, ICloneable
	{
		#region Const & Static

		/// <summary>
		/// Length of the melee impact array, which is indexed by (int)WeaponAspect, so every
		/// aspect's underlying value must be below 9 or the array access throws.
		/// </summary>
		public const short MaxWeaponAspect = 9;
		/// <summary>
		/// Number of range bands. The Range1 to Range7 XML attributes, the loops over the bands and
		/// the seven groups of range controls in Edit all depend on this count.
		/// </summary>
		public const short MaxRangeBands = 7;

		/// <summary>
		/// Rows are indexed by attack class A0..A5 and columns by (int)DefenseWeaponClass, so the
		/// defence enum must have no more than eight values, in column order.
		/// </summary>
		private static int[,] WeaponClassMods = new int[,] {
		{  0, -5, -10, -15, -15, -10,  -5,   0 } ,	// A0
		{  5,  0,  -5, -10, -20, -15, -10,  -5 } ,	// A1
		{ 10,  5,   0,  -5, -15, -20, -15, -10 } ,	// A2
		{ 15, 10,   5,   0, -10, -15, -20, -15 } ,	// A3
		{ 20, 15,  10,   5,  -5, -10, -15, -20 } ,	// A4
		{ 25, 20,  15,  10,   0,  -5, -10, -15 }		// A5
			};

		/// <summary>
		/// Looks up the table by casting both enums to int, so AttackWeaponClass must map A0..A5
		/// onto 0..5. Example: A1 against column 4 gives -20, but in close mode A1 becomes A4 and
		/// the same column gives -5.
		/// </summary>
		public static int WeaponClassMod( AttackWeaponClass ac, DefenseWeaponClass dc, bool inclosemode )
		{
			// Close mode mirrors the attack class, so A0 swaps with A5, A1 with A4 and A2 with A3.
			// Any value outside A0..A5 is left unchanged.
			if( inclosemode )
			{
				switch( ac )
				{
				case AttackWeaponClass.A0: ac = AttackWeaponClass.A5; break;
				case AttackWeaponClass.A1: ac = AttackWeaponClass.A4; break;
				case AttackWeaponClass.A2: ac = AttackWeaponClass.A3; break;
				case AttackWeaponClass.A3: ac = AttackWeaponClass.A2; break;
				case AttackWeaponClass.A4: ac = AttackWeaponClass.A1; break;
				case AttackWeaponClass.A5: ac = AttackWeaponClass.A0; break;
				}
			}
			return WeaponClassMods[ (int)ac, (int)dc ];
		}
		#endregion

		#region Item

		/// <summary>
		/// Both Clone paths, this override and the ICloneable one at the end, build the copy
		/// through the same Weapon(Weapon) constructor.
		/// </summary>
		public override Item Clone()
		{
			return new Weapon( this );
		}

		/// <summary>
		/// Counterpart of GetObjectData: the base constructor restores the Item part first, then
		/// the XML string stored under the key "Weapon" is parsed back into the weapon fields.
		/// </summary>
		private Weapon( SerializationInfo info, StreamingContext c )
			: base( info, c )
		{
			XmlDocument d = new XmlDocument();
			// With no resolver, LoadXml does not fetch external DTDs or entities named in the
			// stored string.
			d.XmlResolver = null;
			d.LoadXml( info.GetString( "Weapon" ) );
			// ReadDOM only runs when the document's root element is named "Weapon". Otherwise the
			// weapon keeps its field defaults, and its range bands stay at "n/a".
			XmlElement e = d.SelectSingleNode( "Weapon" ) as XmlElement;
			if( e != null ) ReadDOM( e );
		}

		#region Member Vars

		private string	m_SkillName;
		private string	m_SkillSpecialityName;
		/// <summary>
		/// Raw weight. SingleWeight reports 0 for natural weapons but keeps this value, so
		/// unticking "natural" brings the weight back.
		/// </summary>
		private float		m_Weight;
		private short		m_MinStrength;
		private AttackWeaponClass		m_AttackClass;
		private DefenseWeaponClass	m_DefenseClass;
		private short		m_OnlyPrimaryHandMod;
		private short		m_OnlySecondaryHandMod;
		/// <summary>
		/// Melee impact per aspect, indexed by (int)WeaponAspect. A negative entry means the weapon
		/// has no impact with that aspect: ImpactListText skips it and Edit shows it as list entry
		/// 31.
		/// </summary>
		private short[]	m_AspectImpactMelee = new short[MaxWeaponAspect];
		private float		m_Value;
		private float		m_MakeMoney;
		private short		m_MakeTime;
		private string	m_MakeSkill;
		private bool		m_IsNatural;
		private bool		m_IsLong;
		private bool		m_NoPenaltyPrimaryMounted;
		private short		m_LVMissileBlockMod;
		private short		m_HVMissileBlockMod;
		private short		m_MagicLevel;
		/// <summary>
		/// Three missile hit slots. Slot i pairs the aspect here with the weight at the same index
		/// of m_MissileAspectHitChance and with Impact[i] of every range band.
		/// </summary>
		private WeaponAspect[]	m_HitAspect = new WeaponAspect[3];
		/// <summary>
		/// Relative weights for the three missile slots. GetRandomMissileAspect treats them as
		/// consecutive ranges, and MissileAspectChancesSum gives their total.
		/// </summary>
		private byte[]			m_MissileAspectHitChance = new byte[3];
		// A new weapon cannot be used at range: every band is "n/a" and has no impact.
		private WeaponRangeBand[]	m_RangeBands = new WeaponRangeBand[MaxRangeBands] {
			new WeaponRangeBand(-200, false, -1, -1, -1), new WeaponRangeBand(-200, false, -1, -1, -1),
			new WeaponRangeBand(-200, false, -1, -1, -1), new WeaponRangeBand(-200, false, -1, -1, -1),
			new WeaponRangeBand(-200, false, -1, -1, -1), new WeaponRangeBand(-200, false, -1, -1, -1),
			new WeaponRangeBand(-200, false, -1, -1, -1) };
		/// <summary>
		/// Stored as a byte, so ReadDOM and Edit both cast or parse it into 0..255.
		/// </summary>
		private byte		m_DrawWeight;
		private short		m_MountedMalus;
		#endregion
		#region ISerializable

		/// <summary>
		/// Writes the Item data through the base first, then adds one string entry holding the
		/// whole &lt;Weapon&gt; element from WriteDOM. The serialization constructor reads that
		/// same key back.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			XmlDocument d = new XmlDocument();
			XmlElement e = d.CreateElement( "Weapon" );
			WriteDOM( e );
			d.AppendChild( e );
			info.AddValue( "Weapon", d.InnerXml );
		}

		#endregion
		#region DOMSerializable

		/// <summary>
		/// Every attribute written here must be read by ReadDOM under the same name, "MoutedMod"
		/// included. Numbers are written with ToString and read with Parse, both in the current
		/// culture.
		/// </summary>
		public override void WriteDOM( XmlElement e )
		{
			// The base writes the inherited Item attributes onto the same element before the
			// weapon adds its own.
			base.WriteDOM( e );
			e.SetAttribute( "Value", m_Value.ToString() );
			e.SetAttribute( "Weight", m_Weight.ToString() );
			e.SetAttribute( "SkillName", m_SkillName );
			e.SetAttribute( "SpecialityName", m_SkillSpecialityName );
			e.SetAttribute( "AttackWeaponClass", m_AttackClass.ToString() );
			e.SetAttribute( "DefenseWeaponClass", m_DefenseClass.ToString() );
			e.SetAttribute( "MakeMoney", m_MakeMoney.ToString() );
			e.SetAttribute( "MakeTime", m_MakeTime.ToString() );
			e.SetAttribute( "MakeSkill", m_MakeSkill.ToString() );
			e.SetAttribute( "MinStrength", m_MinStrength.ToString() );
			e.SetAttribute( "DrawWeight", m_DrawWeight.ToString() );
			e.SetAttribute( "Primary", m_OnlyPrimaryHandMod.ToString() );
			e.SetAttribute( "Secondary", m_OnlySecondaryHandMod.ToString() );
			e.SetAttribute( "MagicLevel", m_MagicLevel.ToString() );
			e.SetAttribute( "LVMissileBlockMod", m_LVMissileBlockMod.ToString() );
			e.SetAttribute( "HVMissileBlockMod", m_HVMissileBlockMod.ToString() );
			e.SetAttribute( "MoutedMod", m_MountedMalus.ToString() );
			e.SetAttribute( "IsNatural", m_IsNatural.ToString() );
			e.SetAttribute( "IsLong", m_IsLong.ToString() );
			e.SetAttribute( "NoPenaltyIfPrimaryAndMounted", m_NoPenaltyPrimaryMounted.ToString() );
			// Missile slots are written with 1-based names (HitChanceAspect1..3), while the
			// per-band impacts below use 0-based names (ImpactAspect0..2).
			e.SetAttribute( "HitChanceAspect1", m_HitAspect[0].ToString() );
			e.SetAttribute( "HitChanceProbability1", m_MissileAspectHitChance[0].ToString() );
			e.SetAttribute( "HitChanceAspect2", m_HitAspect[1].ToString() );
			e.SetAttribute( "HitChanceProbability2", m_MissileAspectHitChance[1].ToString() );
			e.SetAttribute( "HitChanceAspect3", m_HitAspect[2].ToString() );
			e.SetAttribute( "HitChanceProbability3", m_MissileAspectHitChance[2].ToString() );
			// Melee impacts are written by aspect name rather than position, so the file does not
			// depend on the enum's numeric values.
			e.SetAttribute( "AIMeleeBite", m_AspectImpactMelee[(int)WeaponAspect.Bite].ToString() );
			e.SetAttribute( "AIMeleeBlunt", m_AspectImpactMelee[(int)WeaponAspect.Blunt].ToString() );
			e.SetAttribute( "AIMeleeClaw", m_AspectImpactMelee[(int)WeaponAspect.Claw].ToString() );
			e.SetAttribute( "AIMeleeEdged", m_AspectImpactMelee[(int)WeaponAspect.Edged].ToString() );
			e.SetAttribute( "AIMeleeFire", m_AspectImpactMelee[(int)WeaponAspect.Fire].ToString() );
			e.SetAttribute( "AIMeleeFrost", m_AspectImpactMelee[(int)WeaponAspect.Frost].ToString() );
			e.SetAttribute( "AIMeleePoint", m_AspectImpactMelee[(int)WeaponAspect.Point].ToString() );
			e.SetAttribute( "AIMeleeSqueeze", m_AspectImpactMelee[(int)WeaponAspect.Squeeze].ToString() );
			e.SetAttribute( "AIMeleeStab", m_AspectImpactMelee[(int)WeaponAspect.Stab].ToString() );
			// Band i is written as "Range{i+1}...", so the first band uses the prefix Range1 and
			// the last Range7.
			for( int i=0; i<MaxRangeBands; ++i )
			{
				e.SetAttribute( "Range"+(i+1).ToString()+"Mod", m_RangeBands[i].Modifier.ToString() );
				e.SetAttribute( "Range"+(i+1).ToString()+"IsHV", m_RangeBands[i].IsHV.ToString() );
				e.SetAttribute( "Range"+(i+1).ToString()+"ImpactAspect0", m_RangeBands[i].Impact[0].ToString() );
				e.SetAttribute( "Range"+(i+1).ToString()+"ImpactAspect1", m_RangeBands[i].Impact[1].ToString() );
				e.SetAttribute( "Range"+(i+1).ToString()+"ImpactAspect2", m_RangeBands[i].Impact[2].ToString() );
			}
		}

		/// <summary>
		/// Reads every attribute that WriteDOM writes. A missing attribute comes back from
		/// GetAttribute as an empty string: text fields become empty, and every numeric, bool or
		/// enum Parse throws on it.
		/// </summary>
		public override void ReadDOM( XmlElement e )
		{
			// The base reads the inherited Item attributes first, in the same order WriteDOM wrote
			// them.
			base.ReadDOM( e );
			m_Value = float.Parse( e.GetAttribute( "Value" ) );
			m_Weight = float.Parse( e.GetAttribute( "Weight" ) );
			m_SkillName = e.GetAttribute( "SkillName" );
			m_SkillSpecialityName = e.GetAttribute( "SpecialityName" );
			// Enum.Parse takes the member name that WriteDOM stored with ToString, such as "A3".
			// It also accepts a numeric string.
			m_AttackClass = (AttackWeaponClass)Enum.Parse( typeof(AttackWeaponClass), e.GetAttribute( "AttackWeaponClass" ) );
			m_DefenseClass = (DefenseWeaponClass)Enum.Parse( typeof(DefenseWeaponClass), e.GetAttribute( "DefenseWeaponClass" ) );
			m_MakeMoney = float.Parse( e.GetAttribute( "MakeMoney" ) );
			m_MakeTime = short.Parse( e.GetAttribute( "MakeTime" ) );
			m_MakeSkill = e.GetAttribute( "MakeSkill" );
			m_MinStrength = short.Parse( e.GetAttribute( "MinStrength" ) );
			m_DrawWeight = byte.Parse( e.GetAttribute( "DrawWeight" ) );
			m_OnlyPrimaryHandMod = short.Parse( e.GetAttribute( "Primary" ) );
			m_OnlySecondaryHandMod = short.Parse( e.GetAttribute( "Secondary" ) );
			m_MagicLevel = short.Parse( e.GetAttribute( "MagicLevel" ) );
			m_LVMissileBlockMod = short.Parse( e.GetAttribute( "LVMissileBlockMod" ) );
			m_HVMissileBlockMod = short.Parse( e.GetAttribute( "HVMissileBlockMod" ) );
			m_MountedMalus = short.Parse( e.GetAttribute( "MoutedMod" ) );
			m_IsNatural = bool.Parse( e.GetAttribute( "IsNatural" ) );
			m_IsLong = bool.Parse( e.GetAttribute( "IsLong" ) );
			m_NoPenaltyPrimaryMounted = bool.Parse( e.GetAttribute( "NoPenaltyIfPrimaryAndMounted" ) );
			m_HitAspect[0] = (WeaponAspect)Enum.Parse( typeof(WeaponAspect), e.GetAttribute( "HitChanceAspect1" ) );
			m_MissileAspectHitChance[0] = byte.Parse( e.GetAttribute( "HitChanceProbability1" ) );
			m_HitAspect[1] = (WeaponAspect)Enum.Parse( typeof(WeaponAspect), e.GetAttribute( "HitChanceAspect2" ) );
			m_MissileAspectHitChance[1] = byte.Parse( e.GetAttribute( "HitChanceProbability2" ) );
			m_HitAspect[2] = (WeaponAspect)Enum.Parse( typeof(WeaponAspect), e.GetAttribute( "HitChanceAspect3" ) );
			m_MissileAspectHitChance[2] = byte.Parse( e.GetAttribute( "HitChanceProbability3" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Bite] = short.Parse( e.GetAttribute( "AIMeleeBite" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Blunt] = short.Parse( e.GetAttribute( "AIMeleeBlunt" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Claw] = short.Parse( e.GetAttribute( "AIMeleeClaw" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Edged] = short.Parse( e.GetAttribute( "AIMeleeEdged" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Fire] = short.Parse( e.GetAttribute( "AIMeleeFire" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Frost] = short.Parse( e.GetAttribute( "AIMeleeFrost" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Point] = short.Parse( e.GetAttribute( "AIMeleePoint" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Squeeze] = short.Parse( e.GetAttribute( "AIMeleeSqueeze" ) );
			m_AspectImpactMelee[(int)WeaponAspect.Stab] = short.Parse( e.GetAttribute( "AIMeleeStab" ) );
			// Values are written into the existing band objects and their Impact arrays, not into
			// new ones.
			for( int i=0; i<MaxRangeBands; ++i )
			{
				m_RangeBands[i].Modifier = short.Parse( e.GetAttribute( "Range"+(i+1).ToString()+"Mod" ) );
				m_RangeBands[i].IsHV = bool.Parse( e.GetAttribute( "Range"+(i+1).ToString()+"IsHV" ) );
				m_RangeBands[i].Impact[0] = short.Parse(e.GetAttribute( "Range"+(i+1).ToString()+"ImpactAspect0" ));
				m_RangeBands[i].Impact[1] = short.Parse(e.GetAttribute( "Range"+(i+1).ToString()+"ImpactAspect1" ));
				m_RangeBands[i].Impact[2] = short.Parse(e.GetAttribute( "Range"+(i+1).ToString()+"ImpactAspect2" ));
			}
		}

		#endregion

		#region Properties

		override public string ItemType
		{
			get{ return "Weapon"; }
		}

		/// <summary>
		/// A weapon is never stacked. The count is always 1, and the setter ignores what it is
		/// given.
		/// </summary>
		override public long Count
		{
			get{ return 1; }
			set {}
		}

		override public bool IsContainer
		{
			get{ return false; }
		}

		/// <summary>
		/// Natural weapons weigh nothing and are worth nothing here (see SingleValue). The setters
		/// still store the raw number and then call OnChanged.
		/// </summary>
		override public float SingleWeight
		{
			get{ return m_IsNatural ? 0 : m_Weight; }
			set
			{
				m_Weight = value;
				OnChanged();
			}
		}
		override public float SingleValue
		{
			get{ return m_IsNatural ? 0 : m_Value; }
			set
			{
				m_Value = value;
				OnChanged();
			}
		}
		/// <summary>
		/// Shows the inherited name and quality, for example "Dagger (Quality 3)".
		/// </summary>
		override public string TooltipText
		{
			get
			{
				return String.Format("{0} (Quality {1})", m_Name, m_Quality.ToString());
			}
		}

		public string WeaponGroup
		{
			get{ return m_SkillName; }
		}

		/// <summary>
		/// Joins the non-negative values among the first three melee impact entries with " / ".
		/// Each value is followed by the short code of the hit aspect in the same slot. Example:
		/// impacts 5, -1, 3 with slot aspects Edged and Point in slots 0 and 2 give "5ed / 3po".
		/// </summary>
		public string ImpactListText
		{
			get
			{
				string i = "";
				for( int x=0; x<3; ++x )
				{
					if( m_AspectImpactMelee[x] >= 0 )
					{
						if( i.Length > 0 ) i += " / ";
						i += m_AspectImpactMelee[x].ToString() + AspectShortText(m_HitAspect[x]);
					}
				}
				return i;
			}
		}

		/// <summary>
		/// Two-letter display codes used by ImpactListText.
		/// </summary>
		public static string AspectShortText( WeaponAspect aspect )
		{
			switch( aspect )
			{
				case WeaponAspect.Bite:
					return "bi";
				case WeaponAspect.Blunt:
					return "bl";
				case WeaponAspect.Claw:
					return "cl";
				case WeaponAspect.Edged:
					return "ed";
				case WeaponAspect.Fire:
					return "fi";
				case WeaponAspect.Frost:
					return "fr";
				case WeaponAspect.Point:
					return "po";
				case WeaponAspect.Squeeze:
					return "sq";
				case WeaponAspect.Stab:
					return "st";
				default:
					// Reached by any value outside the nine named aspects, for example the -1 that
					// BestMeleeAspect returns when every melee impact is negative.
					throw new ApplicationException( "unknown weapon apect" );
			}
		}

		#endregion

		/// <summary>
		/// Returns the aspect with the highest melee impact. The strict comparison keeps the
		/// lowest-indexed aspect when impacts tie. If every impact is negative, best_i stays -1 and
		/// the cast yields an aspect value outside the named members.
		/// </summary>
		public WeaponAspect BestMeleeAspect
		{
			get
			{
				int best_imp = -1;
				int best_i = -1;
				for( int i=0; i<MaxWeaponAspect; ++i )
				{
					if( m_AspectImpactMelee[i] > best_imp )
					{
						best_imp = m_AspectImpactMelee[i];
						best_i = i;
					}
				}
				return (WeaponAspect)best_i;
			}
		}

		/// <summary>
		/// Gives the raw stored value, which may be negative when the weapon has no impact with
		/// that aspect.
		/// </summary>
		public int MeleeImpact( WeaponAspect a )
		{
			return m_AspectImpactMelee[(int)a];
		}

		/// <summary>
		/// Searches the three missile slots in order and takes the first whose aspect matches, then
		/// reads that slot's impact in the given band. The band must be 0..6, or the array access
		/// throws.
		/// </summary>
		public int MissileImpact( byte rangeband, WeaponAspect a )
		{
			if( m_HitAspect[0] == a ) return m_RangeBands[(int)rangeband].Impact[0];
			if( m_HitAspect[1] == a ) return m_RangeBands[(int)rangeband].Impact[1];
			if( m_HitAspect[2] == a ) return m_RangeBands[(int)rangeband].Impact[2];
			// Returns -1 when no slot uses the aspect, matching the "none" value stored in band
			// impacts.
			return -1;
		}

		public bool IsNatural
		{
			get{ return m_IsNatural; }
		}

		public bool IsMagic
		{
			// Only a positive magic level counts, so 0 and any negative value are non-magic.
			get{ return m_MagicLevel > 0; }
		}

		public bool IsShield
		{
			// Exact, case-sensitive match on the skill group, so "shields" would not count.
			get{ return m_SkillName == "Shields"; }
		}

		public short MissileAspectChancesSum
		{
			get
			{
				// Three bytes add up to at most 765, which always fits in a short.
				return (short)( m_MissileAspectHitChance[0] + m_MissileAspectHitChance[1] + m_MissileAspectHitChance[2] );
			}
		}

		/// <summary>
		/// Picks a slot by cumulative weight. With weights 3, 2 and 1, an index up to 3 picks slot
		/// 0, 4 or 5 picks slot 1, and anything higher picks slot 2. An index of 0 or below also
		/// picks slot 0.
		/// </summary>
		public WeaponAspect GetRandomMissileAspect( int index )
		{
			if( index <= m_MissileAspectHitChance[0] ) return m_HitAspect[0];
			if( index <= m_MissileAspectHitChance[0] + m_MissileAspectHitChance[1] ) return m_HitAspect[1];
			return m_HitAspect[2];
		}

		public AttackWeaponClass AttackClass
		{
			get{ return m_AttackClass; }
		}
		
		public DefenseWeaponClass DefenseClass
		{
			get{ return m_DefenseClass; }
		}

		/// <summary>
		/// Replaces all combat statistics with a fixed weak profile in place. Other stats such as
		/// weight, value and classes are left as they are, and OnChanged is not called.
		/// </summary>
		public void BrakeIt()
		{
			// The suffix is added on each call, so breaking a weapon twice gives "(broken)
			// (broken)".
			m_Name += " (broken)";
			// All aspects are zeroed first. Then only the melee entry at index 0 gets an impact of
			// 2.
			for( int i=0; i<MaxWeaponAspect; ++i ) m_AspectImpactMelee[i] = 0;
			for( int i=1; i<3; ++i )
			{
				m_HitAspect[i] = WeaponAspect.Blunt;
				m_MissileAspectHitChance[i] = 0;
			}
			// Slot 0 gets the only nonzero weight, so GetRandomMissileAspect returns Blunt for any
			// index once the weapon is broken.
			m_HitAspect[0] = WeaponAspect.Blunt;
			m_MissileAspectHitChance[0] = 6;
			m_AspectImpactMelee[0] = 2;
			// Every band uses only slot 0: its impact falls from 2 through 1 to 0, the modifier
			// drops from -15 to -105, and slots 1 and 2 are set to -1, meaning no impact.
			m_RangeBands[0].Modifier = -15;
			m_RangeBands[0].IsHV = false;
			m_RangeBands[0].Impact[0] = 2;
			m_RangeBands[0].Impact[1] = -1;
			m_RangeBands[0].Impact[2] = -1;
			m_RangeBands[1].Modifier = -30;
			m_RangeBands[1].IsHV = false;
			m_RangeBands[1].Impact[0] = 1;
			m_RangeBands[1].Impact[1] = -1;
			m_RangeBands[1].Impact[2] = -1;
			m_RangeBands[2].Modifier = -60;
			m_RangeBands[2].IsHV = false;
			m_RangeBands[2].Impact[0] = 1;
			m_RangeBands[2].Impact[1] = -1;
			m_RangeBands[2].Impact[2] = -1;
			m_RangeBands[3].Modifier = -90;
			m_RangeBands[3].IsHV = false;
			m_RangeBands[3].Impact[0] = 1;
			m_RangeBands[3].Impact[1] = -1;
			m_RangeBands[3].Impact[2] = -1;
			// RangeToString shows any modifier below -100 as "n/a", so these three outer bands
			// display as unusable.
			m_RangeBands[4].Modifier = -105;
			m_RangeBands[4].IsHV = false;
			m_RangeBands[4].Impact[0] = 0;
			m_RangeBands[4].Impact[1] = -1;
			m_RangeBands[4].Impact[2] = -1;
			m_RangeBands[5].Modifier = -105;
			m_RangeBands[5].IsHV = false;
			m_RangeBands[5].Impact[0] = 0;
			m_RangeBands[5].Impact[1] = -1;
			m_RangeBands[5].Impact[2] = -1;
			m_RangeBands[6].Modifier = -105;
			m_RangeBands[6].IsHV = false;
			m_RangeBands[6].Impact[0] = 0;
			m_RangeBands[6].Impact[1] = -1;
			m_RangeBands[6].Impact[2] = -1;
		}


		/// <summary>
		/// Fills the modal dialog from the fields, then copies everything back only when it closes
		/// with OK and returns true. Cancel leaves the weapon untouched and returns false.
		/// </summary>
		override public bool Edit( IWin32Window parent )
		{
			WeaponDialog d = new WeaponDialog();
			d.m_TextName.Text = m_Name;
			d.m_NumericQuality.Value = (decimal)m_Quality;
			d.m_NumericWeight.Value = (decimal)m_Weight;
			d.m_NumericValue.Value = (decimal)m_Value;
			// Each checkbox reflects one ItemSet flag being set in the bit mask.
			d.m_CheckItemSet0.Checked = ( ((int)m_ItemSet & (int)ItemSet.Combat) != 0 );
			d.m_CheckItemSet1.Checked = ( ((int)m_ItemSet & (int)ItemSet.Journey) != 0 );
			d.m_CheckItemSet2.Checked = ( ((int)m_ItemSet & (int)ItemSet.City) != 0 );
			d.m_CheckItemSet3.Checked = ( ((int)m_ItemSet & (int)ItemSet.Adventure) != 0 );
			d.m_CheckItemSet4.Checked = ( ((int)m_ItemSet & (int)ItemSet.Home) != 0 );
			d.m_CheckItemSet5.Checked = ( ((int)m_ItemSet & (int)ItemSet.OwnSet1) != 0 );
			d.m_CheckItemSet6.Checked = ( ((int)m_ItemSet & (int)ItemSet.OwnSet2) != 0 );
			d.m_CheckItemSet7.Checked = ( ((int)m_ItemSet & (int)ItemSet.OwnSet3) != 0 );
			d.m_ComboSkillGroup.Text = m_SkillName;
			d.m_TextSkillSpeciality.Text = m_SkillSpecialityName;
			d.m_NumericAttackClass.Value = (int)m_AttackClass;
			// Uses the enum's numeric value as the list position, so the dialog's defence list
			// must follow DefenseWeaponClass order.
			d.m_DomainDefenseClass.SelectedIndex = (int)m_DefenseClass;
			d.m_ComboMakeSkill.Text = m_MakeSkill;
			d.m_NumericMakeMaterial.Value = (decimal)m_MakeMoney;
			d.m_NumericMakeTime.Value = m_MakeTime;
			d.m_NumMinimalStrength.Value = m_MinStrength;
			d.m_NumDrawWight.Value = m_DrawWeight;
			d.m_NumericPrimaryHand.Value = m_OnlyPrimaryHandMod;
			d.m_NumericSecondaryHand.Value = m_OnlySecondaryHandMod;
			d.m_NumericMagic.Value = m_MagicLevel;
			d.m_NumericLVBlock.Value = m_LVMissileBlockMod;
			d.m_NumericHVBlock.Value = m_HVMissileBlockMod;
			d.m_NumericMountedMalus.Value = m_MountedMalus;
			d.m_CheckNatural.Checked = m_IsNatural;
			d.m_CheckLongWeapon.Checked = m_IsLong;
			d.m_CheckPrimaryHandWhenMounted.Checked = m_NoPenaltyPrimaryMounted;
			d.m_ComboAspect0.SelectedIndex = (int)m_HitAspect[0];
			d.m_ComboAspect1.SelectedIndex = (int)m_HitAspect[1];
			d.m_ComboAspect2.SelectedIndex = (int)m_HitAspect[2];
			d.m_NumericChance0.Value = m_MissileAspectHitChance[0];
			d.m_NumericChance1.Value = m_MissileAspectHitChance[1];
			d.m_NumericChance2.Value = m_MissileAspectHitChance[2];
			// Impact lists run from 30 down to 0 at positions 0..30, with position 31 meaning
			// none. A negative impact maps to 31, and any other impact v maps to 30-v; for
			// example, an impact of 2 shows at position 28. The dialog has only three melee
			// controls, so it edits only melee entries 0..2.
			d.m_DomainMeleeImpact0.SelectedIndex = ( m_AspectImpactMelee[0] < 0 ) ? 31 : 30-m_AspectImpactMelee[0];
			d.m_DomainMeleeImpact1.SelectedIndex = ( m_AspectImpactMelee[1] < 0 ) ? 31 : 30-m_AspectImpactMelee[1];
			d.m_DomainMeleeImpact2.SelectedIndex = ( m_AspectImpactMelee[2] < 0 ) ? 31 : 30-m_AspectImpactMelee[2];
			d.m_CheckHV004.Checked = m_RangeBands[0].IsHV;
			// The controls suffixed 004 through 256 edit bands 0 through 6 in that order.
			d.m_DomainMod004.SelectedIndex = RangeModToCtrl(m_RangeBands[0].Modifier);
			d.m_DomainRange004Impact0.SelectedIndex = ( m_RangeBands[0].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[0].Impact[0];
			d.m_DomainRange004Impact1.SelectedIndex = ( m_RangeBands[0].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[0].Impact[1];
			d.m_DomainRange004Impact2.SelectedIndex = ( m_RangeBands[0].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[0].Impact[2];
			d.m_CheckHV008.Checked = m_RangeBands[1].IsHV;
			d.m_DomainMod008.SelectedIndex = RangeModToCtrl(m_RangeBands[1].Modifier);
			d.m_DomainRange008Impact0.SelectedIndex = ( m_RangeBands[1].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[1].Impact[0];
			d.m_DomainRange008Impact1.SelectedIndex = ( m_RangeBands[1].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[1].Impact[1];
			d.m_DomainRange008Impact2.SelectedIndex = ( m_RangeBands[1].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[1].Impact[2];
			d.m_CheckHV016.Checked = m_RangeBands[2].IsHV;
			d.m_DomainMod016.SelectedIndex = RangeModToCtrl(m_RangeBands[2].Modifier);
			d.m_DomainRange016Impact0.SelectedIndex = ( m_RangeBands[2].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[2].Impact[0];
			d.m_DomainRange016Impact1.SelectedIndex = ( m_RangeBands[2].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[2].Impact[1];
			d.m_DomainRange016Impact2.SelectedIndex = ( m_RangeBands[2].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[2].Impact[2];
			d.m_CheckHV032.Checked = m_RangeBands[3].IsHV;
			d.m_DomainMod032.SelectedIndex = RangeModToCtrl(m_RangeBands[3].Modifier);
			d.m_DomainRange032Impact0.SelectedIndex = ( m_RangeBands[3].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[3].Impact[0];
			d.m_DomainRange032Impact1.SelectedIndex = ( m_RangeBands[3].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[3].Impact[1];
			d.m_DomainRange032Impact2.SelectedIndex = ( m_RangeBands[3].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[3].Impact[2];
			d.m_CheckHV064.Checked = m_RangeBands[4].IsHV;
			d.m_DomainMod064.SelectedIndex = RangeModToCtrl(m_RangeBands[4].Modifier);
			d.m_DomainRange064Impact0.SelectedIndex = ( m_RangeBands[4].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[4].Impact[0];
			d.m_DomainRange064Impact1.SelectedIndex = ( m_RangeBands[4].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[4].Impact[1];
			d.m_DomainRange064Impact2.SelectedIndex = ( m_RangeBands[4].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[4].Impact[2];
			d.m_CheckHV128.Checked = m_RangeBands[5].IsHV;
			d.m_DomainMod128.SelectedIndex = RangeModToCtrl(m_RangeBands[5].Modifier);
			d.m_DomainRange128Impact0.SelectedIndex = ( m_RangeBands[5].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[5].Impact[0];
			d.m_DomainRange128Impact1.SelectedIndex = ( m_RangeBands[5].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[5].Impact[1];
			d.m_DomainRange128Impact2.SelectedIndex = ( m_RangeBands[5].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[5].Impact[2];
			d.m_CheckHV256.Checked = m_RangeBands[6].IsHV;
			d.m_DomainMod256.SelectedIndex = RangeModToCtrl(m_RangeBands[6].Modifier);
			d.m_DomainRange256Impact0.SelectedIndex = ( m_RangeBands[6].Impact[0] < 0 ) ? 31 : 30-m_RangeBands[6].Impact[0];
			d.m_DomainRange256Impact1.SelectedIndex = ( m_RangeBands[6].Impact[1] < 0 ) ? 31 : 30-m_RangeBands[6].Impact[1];
			d.m_DomainRange256Impact2.SelectedIndex = ( m_RangeBands[6].Impact[2] < 0 ) ? 31 : 30-m_RangeBands[6].Impact[2];
			// Nothing is written back unless the dialog closes with OK.
			if( d.ShowDialog( parent ) == DialogResult.OK )
			{
				m_Name = d.m_TextName.Text;
				m_Quality = (byte)d.m_NumericQuality.Value;
				m_Weight = (float)d.m_NumericWeight.Value;
				m_Value = (float)d.m_NumericValue.Value;
				// The mask is rebuilt from zero, so any flag whose checkbox is not ticked is
				// cleared.
				ItemSet s = 0;
				if( d.m_CheckItemSet0.Checked ) s |= ItemSet.Combat;
				if( d.m_CheckItemSet1.Checked ) s |= ItemSet.Journey;
				if( d.m_CheckItemSet2.Checked ) s |= ItemSet.City;
				if( d.m_CheckItemSet3.Checked ) s |= ItemSet.Adventure;
				if( d.m_CheckItemSet4.Checked ) s |= ItemSet.Home;
				if( d.m_CheckItemSet5.Checked ) s |= ItemSet.OwnSet1;
				if( d.m_CheckItemSet6.Checked ) s |= ItemSet.OwnSet2;
				if( d.m_CheckItemSet7.Checked ) s |= ItemSet.OwnSet3;
				m_ItemSet = s;
				m_SkillName = d.m_ComboSkillGroup.Text;
				m_SkillSpecialityName = d.m_TextSkillSpeciality.Text;
				// The decimal value is cast to int first, then to the enum, so the numeric
				// control's range decides which attack classes can be chosen.
				m_AttackClass = (AttackWeaponClass)(int)d.m_NumericAttackClass.Value;
				m_DefenseClass = (DefenseWeaponClass)d.m_DomainDefenseClass.SelectedIndex;
				m_MakeSkill = d.m_ComboMakeSkill.Text;
				m_MakeMoney = (float)d.m_NumericMakeMaterial.Value;
				m_MakeTime = (short)d.m_NumericMakeTime.Value;
				m_MinStrength = (short)d.m_NumMinimalStrength.Value;
				m_DrawWeight = (byte)d.m_NumDrawWight.Value;
				m_OnlyPrimaryHandMod = (short)d.m_NumericPrimaryHand.Value;
				m_OnlySecondaryHandMod = (short)d.m_NumericSecondaryHand.Value;
				m_MagicLevel = (short)d.m_NumericMagic.Value;
				m_LVMissileBlockMod = (short)d.m_NumericLVBlock.Value;
				m_HVMissileBlockMod = (short)d.m_NumericHVBlock.Value;
				m_MountedMalus = (short)d.m_NumericMountedMalus.Value;
				m_IsNatural = d.m_CheckNatural.Checked;
				m_IsLong = d.m_CheckLongWeapon.Checked;
				m_NoPenaltyPrimaryMounted = d.m_CheckPrimaryHandWhenMounted.Checked;
				m_HitAspect[0] = (WeaponAspect)d.m_ComboAspect0.SelectedIndex;
				m_HitAspect[1] = (WeaponAspect)d.m_ComboAspect1.SelectedIndex;
				m_HitAspect[2] = (WeaponAspect)d.m_ComboAspect2.SelectedIndex;
				m_MissileAspectHitChance[0] = (byte)d.m_NumericChance0.Value;
				m_MissileAspectHitChance[1] = (byte)d.m_NumericChance1.Value;
				m_MissileAspectHitChance[2] = (byte)d.m_NumericChance2.Value;
				// Inverse of the mapping used when filling the dialog: position 31 becomes -1, and
				// any other position p becomes 30-p. Melee entries from index 3 up keep their old
				// values.
				m_AspectImpactMelee[0] = ( d.m_DomainMeleeImpact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainMeleeImpact0.SelectedIndex);
				m_AspectImpactMelee[1] = ( d.m_DomainMeleeImpact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainMeleeImpact1.SelectedIndex);
				m_AspectImpactMelee[2] = ( d.m_DomainMeleeImpact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainMeleeImpact2.SelectedIndex);
				m_RangeBands[0].IsHV = d.m_CheckHV004.Checked;
				// Band modifiers pass through CtrlToRangeMod, so a band left on "n/a" is stored as
				// -200.
				m_RangeBands[0].Modifier = CtrlToRangeMod(d.m_DomainMod004.SelectedIndex);
				m_RangeBands[0].Impact[0] = ( d.m_DomainRange004Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange004Impact0.SelectedIndex);
				m_RangeBands[0].Impact[1] = ( d.m_DomainRange004Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange004Impact1.SelectedIndex);
				m_RangeBands[0].Impact[2] = ( d.m_DomainRange004Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange004Impact2.SelectedIndex);
				m_RangeBands[1].IsHV = d.m_CheckHV008.Checked;
				m_RangeBands[1].Modifier = CtrlToRangeMod(d.m_DomainMod008.SelectedIndex);
				m_RangeBands[1].Impact[0] = ( d.m_DomainRange008Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange008Impact0.SelectedIndex);
				m_RangeBands[1].Impact[1] = ( d.m_DomainRange008Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange008Impact1.SelectedIndex);
				m_RangeBands[1].Impact[2] = ( d.m_DomainRange008Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange008Impact2.SelectedIndex);
				m_RangeBands[2].IsHV = d.m_CheckHV016.Checked;
				m_RangeBands[2].Modifier = CtrlToRangeMod(d.m_DomainMod016.SelectedIndex);
				m_RangeBands[2].Impact[0] = ( d.m_DomainRange016Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange016Impact0.SelectedIndex);
				m_RangeBands[2].Impact[1] = ( d.m_DomainRange016Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange016Impact1.SelectedIndex);
				m_RangeBands[2].Impact[2] = ( d.m_DomainRange016Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange016Impact2.SelectedIndex);
				m_RangeBands[3].IsHV = d.m_CheckHV032.Checked;
				m_RangeBands[3].Modifier = CtrlToRangeMod(d.m_DomainMod032.SelectedIndex);
				m_RangeBands[3].Impact[0] = ( d.m_DomainRange032Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange032Impact0.SelectedIndex);
				m_RangeBands[3].Impact[1] = ( d.m_DomainRange032Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange032Impact1.SelectedIndex);
				m_RangeBands[3].Impact[2] = ( d.m_DomainRange032Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange032Impact2.SelectedIndex);
				m_RangeBands[4].IsHV = d.m_CheckHV064.Checked;
				m_RangeBands[4].Modifier = CtrlToRangeMod(d.m_DomainMod064.SelectedIndex);
				m_RangeBands[4].Impact[0] = ( d.m_DomainRange064Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange064Impact0.SelectedIndex);
				m_RangeBands[4].Impact[1] = ( d.m_DomainRange064Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange064Impact1.SelectedIndex);
				m_RangeBands[4].Impact[2] = ( d.m_DomainRange064Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange064Impact2.SelectedIndex);
				m_RangeBands[5].IsHV = d.m_CheckHV128.Checked;
				m_RangeBands[5].Modifier = CtrlToRangeMod(d.m_DomainMod128.SelectedIndex);
				m_RangeBands[5].Impact[0] = ( d.m_DomainRange128Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange128Impact0.SelectedIndex);
				m_RangeBands[5].Impact[1] = ( d.m_DomainRange128Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange128Impact1.SelectedIndex);
				m_RangeBands[5].Impact[2] = ( d.m_DomainRange128Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange128Impact2.SelectedIndex);
				m_RangeBands[6].IsHV = d.m_CheckHV256.Checked;
				m_RangeBands[6].Modifier = CtrlToRangeMod(d.m_DomainMod256.SelectedIndex);
				m_RangeBands[6].Impact[0] = ( d.m_DomainRange256Impact0.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange256Impact0.SelectedIndex);
				m_RangeBands[6].Impact[1] = ( d.m_DomainRange256Impact1.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange256Impact1.SelectedIndex);
				m_RangeBands[6].Impact[2] = ( d.m_DomainRange256Impact2.SelectedIndex == 31 ) ? (short)-1 : (short)(30 - d.m_DomainRange256Impact2.SelectedIndex);
				// Notifies once after all fields are written back, which the direct field writes
				// above do not do.
				OnChanged();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Maps a band modifier to a list position: 50 is position 0, and each step of 5 moves down
		/// one position. Example: -15 becomes -65, then -13, then position 13. CtrlToRangeMod(13)
		/// gives back -15.
		/// </summary>
		private int RangeModToCtrl( int modifier )
		{
			modifier -= 50;
			// Any modifier below -100 falls past the last numeric entry, so it is shown as the
			// "n/a" entry at 31.
			if( modifier < -150 ) return 31;
			return Math.Abs(modifier / 5);
		}
		private short CtrlToRangeMod( int index )
		{
			if( index == 31 ) return -200;
			// Position 0 gives +50 and position 30 gives -100. Example: position 13 gives -65 + 50
			// = -15.
			return (short)( ( index * -5 ) + 50 );
		}

		/// <summary>
		/// Anything below -100 prints as "n/a", and positive values get an explicit plus. Examples:
		/// 10 gives "+10", 0 gives "0" and -15 gives "-15".
		/// </summary>
		protected string RangeToString( int Range )
		{
			if( Range < -100 ) return "n/a";
			if( Range > 0 ) return String.Format("+{0}", Range.ToString());
			return Range.ToString();
		}

		/// <summary>
		/// Text "-" means no impact and becomes -1, the same marker used in the impact arrays. Any
		/// other text must be a valid short, or Parse throws.
		/// </summary>
		protected short StringToAspect( string asp )
		{
			if( asp.CompareTo("-") == 0 ) return -1;
			return short.Parse(asp);
		}
		protected short StringToRange( string asp )
		{
			// Returns -110 for "n/a", which is below -100, so RangeToString turns it back into
			// "n/a".
			if( asp.CompareTo("n/a") == 0 ) return -110;
			return short.Parse(asp);
		}

		/// <summary>
		/// Reads one-character codes: digits 1 to 4 map to D1..D4, and the letters B, R, H and T
		/// map to the same-named classes in either case.
		/// </summary>
		private DefenseWeaponClass StringToDefenseClass( string s )
		{
			if( s.Length == 1 )
			{
				switch( s[0] )
				{
				case '1':
					return DefenseWeaponClass.D1;
				case '2':
					return DefenseWeaponClass.D2;
				case '3':
					return DefenseWeaponClass.D3;
				case '4':
					return DefenseWeaponClass.D4;
				case 'B':
				case 'b':
					return DefenseWeaponClass.B;
				case 'R':
				case 'r':
					return DefenseWeaponClass.R;
				case 'H':
				case 'h':
					return DefenseWeaponClass.H;
				case 'T':
				case 't':
					return DefenseWeaponClass.T;
				}
			}
			// Any other input, including empty or longer strings, falls back to D1. A null string
			// throws at the Length check.
			return DefenseWeaponClass.D1;
		}

		/// <summary>
		/// Copies every weapon field from w into this weapon's own arrays and bands, element by
		/// element, so the two weapons do not share the arrays created by the field initializers.
		/// </summary>
		protected void CopyDeepFrom( Weapon w )
		{
			// The base copies the inherited Item state first. The name and quality are then
			// assigned again from w.
			base.CopyDeepFrom( w );
			m_Name = w.m_Name;
			m_Quality = w.m_Quality;
			m_SkillName = w.m_SkillName;
			m_SkillSpecialityName = w.m_SkillSpecialityName;
			m_Weight = w.m_Weight;
			m_MinStrength = w.m_MinStrength;
			m_AttackClass = w.m_AttackClass;
			m_DefenseClass = w.m_DefenseClass;
			m_OnlyPrimaryHandMod = w.m_OnlyPrimaryHandMod;
			m_OnlySecondaryHandMod = w.m_OnlySecondaryHandMod;
			m_Value = w.m_Value;
			m_MakeMoney = w.m_MakeMoney;
			m_MakeTime = w.m_MakeTime;
			m_MakeSkill = w.m_MakeSkill;
			m_IsNatural = w.m_IsNatural;
			m_IsLong = w.m_IsLong;
			m_NoPenaltyPrimaryMounted = w.m_NoPenaltyPrimaryMounted;
			m_LVMissileBlockMod = w.m_LVMissileBlockMod;
			m_HVMissileBlockMod = w.m_HVMissileBlockMod;
			m_MagicLevel = w.m_MagicLevel;
			m_DrawWeight = w.m_DrawWeight;
			m_MountedMalus = w.m_MountedMalus;
			// Copies the three missile slots together so each aspect stays paired with its weight.
			for( int i=0; i<3; ++i )
			{
				m_HitAspect[i] = w.m_HitAspect[i];
				m_MissileAspectHitChance[i] = w.m_MissileAspectHitChance[i];
			}
			for( int i=0; i<MaxWeaponAspect; ++i )
			{
				m_AspectImpactMelee[i] = w.m_AspectImpactMelee[i];
			}
			// Copies each band's modifier, flag and three impacts into the bands this weapon
			// already holds.
			for( int i=0; i<MaxRangeBands; ++i )
			{
				m_RangeBands[i].Impact[0] = w.m_RangeBands[i].Impact[0];
				m_RangeBands[i].Impact[1] = w.m_RangeBands[i].Impact[1];
				m_RangeBands[i].Impact[2] = w.m_RangeBands[i].Impact[2];
				m_RangeBands[i].Modifier = w.m_RangeBands[i].Modifier;
				m_RangeBands[i].IsHV = w.m_RangeBands[i].IsHV;
			}
		}

		#endregion

		#region ICloneable

		/// <summary>
		/// Explicit ICloneable implementation, so callers that only see ICloneable also get a full
		/// copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return new Weapon( this );
		}
		#endregion
	}
}
