using System.Windows.Forms;
using Rennodex.Basics;
using Rennodex.Skills;
using Rennodex.CharacterBase;
using Rennodex.Items;
using Rennodex.HMGold;

namespace Rennodex.HMGold
  {
  /// <summary>
  /// Weapon Edit Dialog --> dialog to edit weapon parameters and aspects
  /// </summary>
  public partial class WeaponDialog : System.Windows.Forms.Form
    {
    /// <summary>
    /// The labels below are private because they only show fixed text; the calling code fills and
    /// reads only the public value controls.
    /// </summary>
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label m_Label2;
    private System.Windows.Forms.Label m_Label5;
    private System.Windows.Forms.Label m_Label12;
    private System.Windows.Forms.Label m_Label30;
    private System.Windows.Forms.Label m_Label60;
    private System.Windows.Forms.Label m_Label120;
    private System.Windows.Forms.Label m_Label240;
    /// <summary>
    /// Group box around the attack and defense class controls; only the defense class is a
    /// DomainUpDown, so its value comes from a fixed list of names and not from a number range.
    /// </summary>
    private System.Windows.Forms.GroupBox m_GroupADClass;
    private System.Windows.Forms.Label m_LabelAttackClass;
    /// <summary>
    /// Label for m_DomainDefenseClass; a DomainUpDown value is read through its Text and can be any
    /// string when ReadOnly is false.
    /// </summary>
    private System.Windows.Forms.Label m_LabelDefenseClass;
    /// <summary>
    /// combo : name of defense class
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainDefenseClass;
    private System.Windows.Forms.Label label4;
    /// <summary>
    /// check box: natural weapon or not
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckNatural;
    /// <summary>
    /// Labels for the primary and secondary hand spin boxes, which the caller reads as two separate
    /// skill values.
    /// </summary>
    private System.Windows.Forms.Label m_LabelPrimary;
    private System.Windows.Forms.Label m_LabelSecundary;
    /// <summary>
    /// text box : weapon name
    /// </summary>
    public System.Windows.Forms.TextBox m_TextName;
    /// <summary>
    /// spin box : attack class
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericAttackClass;
    /// <summary>
    /// Label for the magic spin box; a NumericUpDown raises its value to Minimum or lowers it to
    /// Maximum, so the caller never reads a value outside the designer's range.
    /// </summary>
    private System.Windows.Forms.Label m_LabelMagic;
    /// <summary>
    /// spin box for magic facility of weapon
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericMagic;
    /// <summary>
    /// spin box for weapon quality
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericQuality;
    /// <summary>
    /// spin box for weapon weight
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericWeight;
    /// <summary>
    /// spin box ofr weapon value
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericValue;
    /// <summary>
    /// The error provider marks a control with an icon and a message; it belongs to components, so
    /// it is disposed with them and not on its own.
    /// </summary>
    private System.Windows.Forms.ErrorProvider m_ErrorProvider;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label m_LabelSpeciality;
    /// <summary>
    /// Label for the minimal strength spin box; the same clamping to Minimum and Maximum applies
    /// there.
    /// </summary>
    private System.Windows.Forms.Label m_LabelMinimalStrength;
    /// <summary>
    /// Spin box for minimal strength to use weapon
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumMinimalStrength;
    /// <summary>
    /// Label for the melee impact results, set for zero, one and two successes through
    /// m_DomainMeleeImpact0 to m_DomainMeleeImpact2.
    /// </summary>
    private System.Windows.Forms.Label m_LabelImpactMelee;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label7;
    /// <summary>
    /// combobox skill you can be used for making weapon
    /// </summary>
    public System.Windows.Forms.ComboBox m_ComboMakeSkill;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    /// <summary>
    /// Label for the HV rows; each HV range from 004 to 256 has its own check box, three impact
    /// boxes and a mod box, so a new range needs all five controls.
    /// </summary>
    private System.Windows.Forms.Label m_LabelHV;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    /// <summary>
    /// The tool tip also belongs to components; once the form is disposed, tips attached to its
    /// controls no longer show.
    /// </summary>
    private System.Windows.Forms.ToolTip m_ToolTip;
    private System.Windows.Forms.GroupBox groupBox3;
    /// <summary>
    /// check box to priside of impact melee on HV004
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet0;
    /// <summary>
    /// check box to priside of impact melee on HV008
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet1;
    /// <summary>
    /// check box to priside of impact melee on HV032
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet2;
    /// <summary>
    /// check box to priside of impact melee on HV064
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet3;
    /// <summary>
    /// Check box for the eighth item-set entry; the seven entries m_CheckItemSet0 to
    /// m_CheckItemSet7 stay public so the caller can set and read each one on its own.
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet4;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.GroupBox groupBox6;
    /// <summary>
    /// Cancel and OK stay private; the caller learns the user's choice from the DialogResult that
    /// ShowDialog returns, not from the buttons.
    /// </summary>
    private System.Windows.Forms.Button m_BtnCancel;
    private System.Windows.Forms.Button m_BtnOK;
    /// <summary>
    /// Probabilitz to cause zero impact in melee
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericChance0;
    /// <summary>
    /// ComboBox --> Name skillGroup
    /// </summary>
    public System.Windows.Forms.ComboBox m_ComboSkillGroup;
    /// <summary>
    /// spin box --> skill for secondary
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericSecondaryHand;
    /// <summary>
    /// spin box --> skill for primary hand
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericPrimaryHand;
    /// <summary>
    /// Text box --> skill speciality
    /// </summary>
    public System.Windows.Forms.TextBox m_TextSkillSpeciality;
    /// <summary>
    /// Fisrt aspect of weapon
    /// </summary>
    public System.Windows.Forms.ComboBox m_ComboAspect0;
    /// <summary>
    /// Second aspect of weapon
    /// </summary>
    public System.Windows.Forms.ComboBox m_ComboAspect1;
    /// <summary>
    /// Third aspect of weapon
    /// </summary>
    public System.Windows.Forms.ComboBox m_ComboAspect2;
    /// <summary>
    /// Probabilitz to cause two impacts in melee
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericChance2;
    /// <summary>
    /// Probabilitz to cause one impact in melee
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericChance1;
    /// <summary>
    /// Tick for long weapon
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckLongWeapon;
    /// <summary>
    /// check box ofr extra weapon in have
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckPrimaryHandWhenMounted;
    /// <summary>
    /// spin box for block impact of HV
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericHVBlock;
    /// <summary>
    /// spin box for block impact of LV
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericLVBlock;
    /// <summary>
    /// spin inox for Mounted malus
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericMountedMalus;
    /// <summary>
    /// check box for secondary weapon in have
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet5;
    /// <summary>
    /// check box ofr tertiary weapon in have
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet6;
    /// <summary>
    /// check box for quaternaire weapon
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckItemSet7;
    /// <summary>
    /// Label for the draw weight spin box m_NumDrawWight.
    /// </summary>
    private System.Windows.Forms.Label label14;
    /// <summary>
    /// spin box for skill wight
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumDrawWight;
    /// <summary>
    /// spin box for time price for weapon manufacture
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericMakeTime;
    /// <summary>
    /// spin box for material cost for weapon manufacture
    /// </summary>
    public System.Windows.Forms.NumericUpDown m_NumericMakeMaterial;
    /// <summary>
    /// text box combo --> result for zero success
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMeleeImpact0;
    /// <summary>
    /// text box combo --> result for one success
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMeleeImpact1;
    /// <summary>
    /// text box combo --> result for two success
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMeleeImpact2;
    /// <summary>
    /// checkbox to add or to remouve HV004
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV004;
    /// <summary>
    /// checkbox to add or to remouve HV064
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV064;
    /// <summary>
    /// checkbox to add or to remouve HV128
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV128;
    /// <summary>
    /// checkbox to add or to remouve HV256
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV256;
    /// <summary>
    /// checkbox to add or to remouve HV008
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV008;
    /// <summary>
    /// checkbox to add or to remouve HV16
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV016;
    /// <summary>
    /// checkbox to add or to remouve HV032
    /// </summary>
    public System.Windows.Forms.CheckBox m_CheckHV032;

    /// <summary>
    /// text box combo --> result for zero success, HV4
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange004Impact0;
    /// <summary>
    /// text box combo --> result for zero success, HV8
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange008Impact0;
    /// <summary>
    /// text box combo --> result for zero success, HV16
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange016Impact0;
    /// <summary>
    /// text box combo --> result for zero success, HV32
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange032Impact0;
    /// <summary>
    /// text box combo --> result for zero success, HV64
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange064Impact0;
    /// <summary>
    /// text box combo --> result for zero success, HV128
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange128Impact0;
    /// <summary>
    /// text box combo --> result for zero success, HV256
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange256Impact0;
    /// <summary>
    /// text box combo --> result for one success, HV256
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange256Impact1;
    /// <summary>
    /// text box combo --> result for one success, HV128
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange128Impact1;
    /// <summary>
    /// text box combo --> result for one success, HV64
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange064Impact1;
    /// <summary>
    /// text box combo --> result for one success, HV32
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange032Impact1;
    /// <summary>
    /// text box combo --> result for one success, HV16
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange016Impact1;
    /// <summary>
    /// text box combo --> result for one success, HV8
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange008Impact1;
    /// <summary>
    /// text box combo --> result for one success, HV4
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange004Impact1;
    /// <summary>
    /// text box combo --> result for two success, HV256
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange256Impact2;
    /// <summary>
    /// text box combo --> result for two success, HV128
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange128Impact2;
    /// <summary>
    /// text box combo --> result for two success, HV64
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange064Impact2;
    /// <summary>
    /// text box combo --> result for two success, HV32
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange032Impact2;
    /// <summary>
    /// text box combo --> result for two success, HV16
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange016Impact2;
    /// <summary>
    /// text box combo --> result for two success, HV8
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange008Impact2;
    /// <summary>
    /// text box combo --> result for two success, HV4
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainRange004Impact2;
    /// <summary>
    /// mod for HV256
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod256;
    /// <summary>
    /// mod for HV128
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod128;
    /// <summary>
    /// mod for HV064
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod064;
    /// <summary>
    /// mod for HV032
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod032;
    /// <summary>
    /// mod for HV016
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod016;
    /// <summary>
    /// mod for HV008
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod008;
    /// <summary>
    /// mod for HV004
    /// </summary>
    public System.Windows.Forms.DomainUpDown m_DomainMod004;
    /// <summary>
    /// Required necesssary component variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// constructor
    /// </summary>
    public WeaponDialog()
      {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
      {
      // Managed members are only released when disposing is true, that is when Dispose is called
      // from code; on the finalizer path other managed objects may already be gone and must not be
      // touched.
      if (disposing)
        {
        // components holds the non-control parts the designer creates, such as m_ToolTip and
        // m_ErrorProvider; it stays null when the designer adds none, so the check avoids a
        // NullReferenceException.
        if (components != null)
          components.Dispose();
        }
      // The base Form call must always run, on both paths, so the window handle and the child
      // controls are freed; leaving it out would leak them.
      base.Dispose(disposing);
      }
    }
  }
