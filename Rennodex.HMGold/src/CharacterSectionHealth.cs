/*
 * Holds a character's health state: fatigue, bloodloss, a fixed or calculated fatigue rate, status
 * flags, medical traits and wounds. Every setter that changes a value reports it through the
 * owning character's OnChanged("HEALTH"), so Init must attach the character before any setter
 * runs. The state round-trips through a "Health" XML element, and that element also backs binary
 * serialization. On each campaign NextDay, HealthEventHandler runs Healing over the players'
 * wounds. Depending on an option, Healing rolls automatically or collects HRTokenEditor entries
 * for a dialog and applies their results afterwards.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Rennodex.CharacterBase;
using ApplicationFramework;

namespace Rennodex.HMGold
{
	/// <summary>
	/// Zusammenfassung für CharacterSectionHealth.
	/// </summary>
	public class CharacterSectionHealth : IHealth, ICharacterSection, ISerializable
	{
    /// <summary>
    /// The page control refreshes only when OnChanged receives exactly this string.
    /// </summary>
    public readonly string SectionName = "HEALTH";

    private BaseCharacter m_Character = null;
    private WoundList     m_Wounds = new WoundList();
    private float         m_Fatigue = 0;
    private byte   m_Bloodloss = 0;
    /// <summary>
    /// Any negative value means the rate is calculated from load and endurance. A value of zero or
    /// more is a fixed rate, and -1 is also what Write stores for the calculated mode.
    /// </summary>
    private short  m_FatigueRate = -1;
    private bool   m_Dead = false;
    private bool   m_Unconscious = false;
    private bool   m_Prone = false;
    private string m_MedicalTraits = "";

    /// <summary>
    /// m_Character is still null here, so the wound list has no character until Init runs.
    /// </summary>
    public CharacterSectionHealth()
    {
      m_Wounds.Character = m_Character;
    }

    /// <summary>
    /// Divides the carried load by Endurance and rounds. When the SpecialFR option is true, each
    /// hand's weapon adds its weight once if it is a shield and twice otherwise. Example: load 20,
    /// a non-shield weapon of weight 3 in the right hand, endurance 12 gives 26 / 12 = 2.17, so 2.
    /// </summary>
    private short CalculatedFR
    {
      get
      { 
        float l_EncumPoints = ((IItems)m_Character).Load;
        // The option must hold a boxed bool for this cast to succeed.
        object l_SpecialFR = ApplicationFramework.OptionService.GetValue( "Character.Health.SpecialFR" );
        if( l_SpecialFR != null )
        {
          if( ((bool)l_SpecialFR) == true )
          {
            Weapon w = ((IItems)m_Character).LeftHandItem as Weapon;
            if( w != null )
            {
              if( w.IsShield )
                l_EncumPoints += w.Weight;
              else
                l_EncumPoints += w.Weight * 2;
            }
            w = ((IItems)m_Character).RightHandItem as Weapon;
            if( w != null )
            {
              if( w.IsShield )
                l_EncumPoints += w.Weight;
              else
                l_EncumPoints += w.Weight * 2;
            }
          }
        }
        // Math.Round rounds halves to the even neighbour by default, so 2.5 gives 2 and 3.5 gives
        // 4.
        return (short)(Math.Round( l_EncumPoints / ((IAttributes)m_Character).Endurance.Value ));
      }
    }    

    /// <summary>
    /// Injury Malus (Risk Roll Modifier)
    /// </summary>
    public int InjuryMalus
    {
      get
      {
        return IPs;
      }
    }

    /// <summary>
    /// Sums every wound's IP, so an empty list gives 0. InjuryMalus returns this same sum.
    /// </summary>
    public int IPs
    {
      get
      {
        int ip = 0;
        foreach( Wound w in WoundList )
        {
          ip += w.IP;
        }
        return ip;
      }
    }

    /// <summary>
    /// Fatigue Malus (Risk Roll Modifier)
    /// </summary>
    public int FatigueMalus
    {
      get
      {
        // Example: a fatigue of 2.6 gives a malus of 3.
        return (int)(Math.Round( Fatigue ));
      }
    }

    public float Fatigue
    {
      get
      {
        return m_Fatigue;
      }
      set
      {
        if( m_Fatigue != value )
        {
          // The short cast truncates toward zero, so 2.7 is stored as 2. The comparison above uses
          // the incoming value before truncation.
          m_Fatigue = (short)value;
          m_Character.OnChanged( SectionName );
        }
      }
    }

    public float FatigueRecovery
    {
      get
      {
        return ((IAttributes)m_Character).Endurance.Value / 6;
      }
    }

    public int EncumbranceMalus
    {
      get
      {
        // The option must be a boxed byte, since unboxing needs the exact type. Example: fatigue
        // rate 2 with an option value of 3 gives 6, and the malus is 0 when the option is unset.
        object l_EncumberedRiskRoll = ((ApplicationFramework.OptionService)ApplicationFramework.ServiceProvider.GetService( "OptionService" )).GetOption( "Character.Health.Encumbrance" );
        if( l_EncumberedRiskRoll != null )
        {
          return FatigueRate * (byte)l_EncumberedRiskRoll;
        }
        return 0;
      }
    }

    /// <summary>
    /// Gets the sum of Injury and Fatigue Malus
    /// </summary>
    public int PhysicalPenalty
    {
      get
      {
        // Example: fatigue 2.4 rounds to 2, plus 7 injury points, gives 9. Healing and
        // HRTokenEditor subtract this from a wound's healing EML.
        return (FatigueMalus + InjuryMalus);
      }
    }

    public int Bloodloss
    {
      get
      {
        return m_Bloodloss;
      }
      set
      {
        if( m_Bloodloss != value )
        {
          // The byte cast keeps only values from 0 to 255 unchanged.
          m_Bloodloss = (byte)value;
          m_Character.OnChanged( SectionName );
        }
      }
    }

    /// <summary>
    /// Sums the bleeding rate of every wound and gives 0 when there are none.
    /// </summary>
    public int BleedingRate
    {
      get
      {
        int bloodloss = 0;
        foreach( Wound w in WoundList )
        {
          bloodloss += w.BleedingRate;
        }
        return bloodloss;
      }
    }

    public bool IsFRCalculated
    {
      get
      {
        return (m_FatigueRate < 0);
      }

      // Switching to fixed stores the rate calculated at that moment. Switching back stores -1,
      // and asking for the mode already in effect changes nothing and raises no event.
      set
      {
        if( (m_FatigueRate < 0) && (!value) )
        {
          m_FatigueRate = CalculatedFR;
          m_Character.OnChanged( SectionName );
        }
        else if( (m_FatigueRate >= 0) && value )
        {
          m_FatigueRate = -1;
          m_Character.OnChanged( SectionName );
        }
      }
    }
    
    public int FatigueRate
    {
      get
      {
        if( m_FatigueRate >= 0 )
        {
          // good luck: user has fixed the malus
          return m_FatigueRate;
        }
        else
        {
          return CalculatedFR;
        }
      }
      // Ignored while the rate is calculated, so callers must set IsFRCalculated to false first.
      set
      {
        if( m_FatigueRate >= 0 )
        {
          // only fixed malus can be changed
          if( m_FatigueRate != value )
          {
            m_FatigueRate = (short)value;
            m_Character.OnChanged( SectionName );
          }
        }
      }
    }

    /// <summary>
    /// Callers change wounds in place on this list, and its Changed event reaches WoundsChanged.
    /// </summary>
    public WoundList WoundList
    {
      get
      {
        return m_Wounds;
      }
    }

    public string MedicalTraits
    {
      get
      {
        return m_MedicalTraits;
      }
      set
      {
        if( m_MedicalTraits != value )
        {
          m_MedicalTraits = value;
          m_Character.OnChanged( SectionName );
        }
      }
    }


    public bool Dead
    {
      get
      {
        return m_Dead;
      }
      set
      {
        if( m_Dead != value )
        {
          m_Dead = value;
          m_Character.OnChanged( SectionName );
        }
      }
    }

    public bool Prone
    {
      get
      {
        return m_Prone;
      }
      set
      {
        if( m_Prone != value )
        {
          m_Prone = value;
          m_Character.OnChanged( SectionName );
        }
      }
    }

    public bool Unconscious
    {
      get
      {
        return m_Unconscious;
      }
      set
      {
        if( m_Unconscious != value )
        {
          m_Unconscious = value;
          m_Character.OnChanged( SectionName );
        }
      }
    }

    #region ICharacterSection Members

    /// <summary>
    /// Must run before any setter, because every setter calls m_Character.OnChanged.
    /// </summary>
    public void Init(BaseCharacter c)
    {
      m_Character = c;
      m_Wounds.Character = c;
      m_Wounds.Changed += new WoundListEventHandler( WoundsChanged );
    }

    private void WoundsChanged( object sender, WoundListEventArgs e )
    {
      m_Character.OnChanged( SectionName );
    }

    /// <summary>
    /// Writes the raw m_FatigueRate, so a stored -1 restores calculated mode. Read expects exactly
    /// these attribute names, including "m_MedicalTraits".
    /// </summary>
    public void Write( XmlElement charnode )
    {
      XmlElement secnode = charnode.OwnerDocument.CreateElement( "Health" );
      secnode.SetAttribute( "Fatigue", m_Fatigue.ToString() );
      secnode.SetAttribute( "Bloodloss", m_Bloodloss.ToString() );
      secnode.SetAttribute( "FatigueRate", m_FatigueRate.ToString() );
      secnode.SetAttribute( "Dead", m_Dead.ToString() );
      secnode.SetAttribute( "Unconscious", m_Unconscious.ToString() );
      secnode.SetAttribute( "Prone", m_Prone.ToString() );
      secnode.SetAttribute( "m_MedicalTraits", m_MedicalTraits );

      XmlElement wnode = charnode.OwnerDocument.CreateElement( "Wounds" );
      m_Wounds.WriteDOM( wnode );
      secnode.AppendChild( wnode );

      charnode.AppendChild( secnode );
    }

    /// <summary>
    /// A missing Health element leaves every field as it was. A missing numeric or bool attribute
    /// makes GetAttribute return an empty string, which makes Parse throw. Read raises no change
    /// event.
    /// </summary>
    public void Read( XmlElement charnode )
    {
      XmlElement secnode = (XmlElement)charnode.SelectSingleNode( "Health" );
      if( secnode != null )
      {
        m_Fatigue = float.Parse( secnode.GetAttribute( "Fatigue" ) );
        m_Bloodloss  = byte.Parse( secnode.GetAttribute( "Bloodloss" ) );
        m_FatigueRate   = short.Parse( secnode.GetAttribute( "FatigueRate" ) );
        m_Dead = bool.Parse( secnode.GetAttribute( "Dead" ) );
        m_Unconscious = bool.Parse( secnode.GetAttribute( "Unconscious" ) );
        m_Prone = bool.Parse( secnode.GetAttribute( "Prone" ) );
        m_MedicalTraits = secnode.GetAttribute( "m_MedicalTraits" );


        XmlElement wnode = (XmlElement)secnode.SelectSingleNode( "Wounds" );
        if( wnode != null )
        {
          m_Wounds.ReadDOM( wnode );
        }
      }
    }

    public Control CreateEditPage()
    {
      return new CharacterHealthPageCtrl();
    }

    /// <summary>
    /// Throws InvalidCastException unless from is a CharacterSectionHealth. Copied wounds are
    /// appended to any wounds already present, each through the Wound copy constructor.
    /// </summary>
    public void CopyFrom( ICharacterSection from )
    {
      CharacterSectionHealth o = (CharacterSectionHealth)from;
      m_Fatigue = o.m_Fatigue;
      m_Bloodloss = o.m_Bloodloss;
      m_FatigueRate = o.m_FatigueRate;
      m_Dead = o.m_Dead;
      m_Unconscious = o.m_Unconscious;
      m_Prone = o.m_Prone;
      m_MedicalTraits = o.m_MedicalTraits;
      foreach( Wound w in o.m_Wounds )
      {
        m_Wounds.Add( new Wound( w ) );
      }
    }

    public void Print( CharacterPrintData printdata )
    {
    }

    #region ISerializable Members

    /// <summary>
    /// The stored XML has an outer Health element wrapping the one Write created, so Read, which
    /// looks for a Health child, receives the outer one. m_Character stays null here until Init
    /// runs.
    /// </summary>
    public CharacterSectionHealth( SerializationInfo info, StreamingContext c )
    {
      XmlDocument doc = new XmlDocument();
      // With no resolver, external references in the loaded XML are not fetched.
      doc.XmlResolver = null;
      doc.LoadXml( info.GetString( "Health" ) );
      XmlElement secnode = (XmlElement)doc.SelectSingleNode( "Health" );
      if( secnode != null )
      {
        Read( secnode );
      }
    }

    public void GetObjectData( SerializationInfo info, StreamingContext context )
    {
      XmlDocument doc = new XmlDocument();
      XmlElement secnode = doc.CreateElement( "Health" );
      // Write appends its own Health element beneath this one, which gives the nesting the
      // deserializing constructor relies on.
      Write( secnode );
      doc.AppendChild( secnode );
      info.AddValue( "Health", doc.InnerXml );
    }

    #endregion
    #endregion
  }

  /// <summary>
  /// Summary description for Healing.
  /// </summary>
  public class Healing
  {
    private ArrayList m_TokenEditors = new ArrayList();
    /// <summary>
    /// Stays FullAutomatic unless the AutomaticHealing option is set.
    /// </summary>
    private HMGold.HRAutomatic m_HRAutomatic = HRAutomatic.FullAutomatic;

    public Healing()
    {
      object o = OptionService.GetValue( "Character.Health.AutomaticHealing" );
      if( o != null )
        m_HRAutomatic = (HRAutomatic)o;
    }

    /// <summary>
    /// Rolls the healing of all wounds of the given characters.
    /// </summary>
    /// <param name="characters">a list of PCs</param>
    public void DoHealing( ICollection characters )
    {
      System.Text.StringBuilder text = new System.Text.StringBuilder( 500 );
      foreach( BaseCharacter c in characters )
      {
        // Backwards by index, as healing a wound completely removes it from the list.
        for( int i = (int)((IHealth)c).WoundList.Count - 1; i >= 0; --i )
        {
          Wound w = ((IHealth)c).WoundList[i];
          switch( m_HRAutomatic )
          {
            case HRAutomatic.FullAutomatic:
              // Example: a healing EML of 60 with a physical penalty of 9 is tested against 51.
              Basics.Success s = Basics.Die.TestW100( w.HealingEML - ((IHealth)w.Character).PhysicalPenalty );
              text.AppendFormat( "{0}: {1}\n", w.Character.Name, w.HealingResult( s ) );
              // one wound
              w.ApplyHealing( s );
              break;
            case HRAutomatic.HalfAutomatic:
              // In half-automatic mode only player characters get a manual roll, and all other
              // characters are rolled automatically.
              if( w.Character.IsPlayer )
              {
                m_TokenEditors.Add( new HRTokenEditor( w ) );
              }
              else
              {
                Basics.Success ss = Basics.Die.TestW100( w.HealingEML - ((IHealth)w.Character).PhysicalPenalty );
                text.AppendFormat( "{0}: {1}\n", w.Character.Name, w.HealingResult( ss ) );
                w.ApplyHealing( ss );
              }
              break;
            case HRAutomatic.NonAutomatic:
              m_TokenEditors.Add( new HRTokenEditor( w ) );
              break;
          }
        }
      }
      // Deferred wounds are healed only here, after all characters are processed and the user
      // has entered the rolls, using the success each editor then holds.
      if( m_TokenEditors.Count > 0 )
      {
        new HealingRollDialog( m_TokenEditors ).ShowDialog();
      }
      // Applies whatever success each editor holds after the dialog closes.
      foreach( HRTokenEditor te in m_TokenEditors )
      {
        text.AppendFormat( "{0}: {1}\n", te.Wound.Character.Name, te.Wound.HealingResult( te.Success ) );
        te.Wound.ApplyHealing( te.Success );
      }
      // The summary shows only when at least one wound produced a result line.
      if( text.Length > 0 )
      {
        MessageBox.Show( text.ToString(), "Daily Healing" );
      }
    }
  }

  internal class HealthEventHandler
  {
    public HealthEventHandler()
    {
      // Creates a new Healing on each NextDay, so the AutomaticHealing option is read afresh every
      // day.
      Basics.Campaign.NextDay += new EventHandler( Campaign_NextDay );
    }

    private void Campaign_NextDay( object sender, EventArgs e )
    {
      if( Basics.Campaign.Players != null )
      {
        Healing h = new Healing();
        h.DoHealing( Basics.Campaign.Players );
      }
    }
  }


  /// <summary>
  /// Summary description for HealingRoll.
  /// </summary>
  public class HRTokenEditor : TokenEditor
  {
    private Wound m_Wound;
    private TokenNumeric m_TokenRoll = new TokenNumeric( (int)Rennodex.Basics.Die.W100, 1, 100 );
    private TokenNumeric m_TokenPhysician = new TokenNumeric( 0, 0, 95 );    
    private TokenNumeric m_TokenPP = new TokenNumeric( 0, 0, 200 );
    private TokenNumeric m_TokenSpecial = new TokenNumeric( 0, -200, 200 );
    private Rennodex.Basics.TokenSuccess m_TokenSuccess = new Rennodex.Basics.TokenSuccess();

    public HRTokenEditor()
    {
    }

    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="w">corresponding wound</param>
    public HRTokenEditor( Wound w )
    {
      this.Wound = w;
    }

    public Wound Wound
    {
      get
      {
        return m_Wound;
      }
      // Presets the penalty token from the character's current PhysicalPenalty and rebuilds the
      // text only when a wound is given.
      set
      {
        m_Wound = value;
        if( m_Wound != null )
        {
          m_TokenPP.Value = ((IHealth)m_Wound.Character).PhysicalPenalty;
          FormatContents();
        }
      }
    }

    public Rennodex.Basics.Success Success
    {
      get
      {
        return m_TokenSuccess.Success;
      }
    }

    public int PhysicianEML
    {
      get
      {
        return ((int)m_TokenPhysician.Value);
      }
      set
      {
        // Stores half of the value given, so setting 70 makes the getter return 35.
        m_TokenPhysician.Value = value / 2;
      }
    }

    public void Apply()
    {
      m_Wound.ApplyHealing( m_TokenSuccess.Success );
    }

    /// <summary>
    /// The doubled braces survive AppendFormat as literal {0} to {4}, even in the call without
    /// arguments. base.Format then fills them with the tokens in array order: roll, physician,
    /// penalty, special and success. The target is computed now, from the token values at this
    /// moment.
    /// </summary>
    private void FormatContents()
    {
      Token[] tokens = null;

      System.Text.StringBuilder text = new System.Text.StringBuilder( 500 );
      if( m_Wound.IsInfected )
      {
        text.AppendFormat( "{0}: infected {1}\n", m_Wound.Character.Name, m_Wound.LocationText);
      }
      else
      {
        text.AppendFormat( "{0}: {1}\n", m_Wound.Character.Name, m_Wound.LocationText );
      }
      text.AppendFormat( "{0} rolls a {{0}} (d100) against {1} ", m_Wound.Character.He, CalcTarget().ToString() );
      text.AppendFormat( "[{0} + {{1}}(half Physician EML) - {{2}}(Physical Penalty) + {{3}}(Special)]. ",
        m_Wound.HealingEML.ToString() );
      text.AppendFormat( "This is a {{4}} which results in:\n" );
      text.Append( m_Wound.HealingResult( m_TokenSuccess.Success ) );

      tokens = new Token[] { m_TokenRoll, m_TokenPhysician, m_TokenPP, m_TokenSpecial, m_TokenSuccess };
      base.Format( text.ToString(), tokens );
    }

    /// <summary>
    /// Example: EML 50 + physician 20 - penalty 9 + special 0 gives 61. The automatic roll in
    /// Healing adds no physician term.
    /// </summary>
    private int CalcTarget()
    {
      return m_Wound.HealingEML + ((int)m_TokenPhysician.Value) 
        - ((int)m_TokenPP.Value) + ((int)m_TokenSpecial.Value);
    }
  }
}
