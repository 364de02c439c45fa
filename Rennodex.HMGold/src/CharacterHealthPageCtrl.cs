/*
 * Shows and edits one character's health values through its IHealth interface. Assigning Character
 * detaches from the previous character's Changed event, copies every value into the controls with
 * UpdateState, then attaches to the new character so later "HEALTH" notifications refresh the
 * page. Each editable control's change handler writes its value straight back to the character.
 * Setting a control in UpdateState raises that handler too, which writes the same value back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rennodex.CharacterBase;

namespace Rennodex.HMGold
{
	/// <summary>
	/// Zusammenfassung für CharacterHealthPageCtrl.
	/// </summary>
	public class CharacterHealthPageCtrl : System.Windows.Forms.UserControl, ICharacterSectionControl
	{
    /// <summary>
    /// Null until the Character property is assigned; every handler below casts it to IHealth.
    /// </summary>
    protected BaseCharacter m_Character;
    private HMGold.WoundListView m_WoundListView;
    private System.Windows.Forms.CheckBox m_CheckUnconscious;
    private System.Windows.Forms.NumericUpDown m_NumericBloodloss;
    private System.Windows.Forms.Label m_LabelBloodloss;
    private System.Windows.Forms.TextBox m_TextIP;
    private System.Windows.Forms.Label m_LabelIP;
    private System.Windows.Forms.NumericUpDown m_NumericFatigue;
    private System.Windows.Forms.Label m_LabelFatigue;
    private System.Windows.Forms.Label m_LabelMedicalTraits;
    private System.Windows.Forms.TextBox m_TextMedicalTraits;
    private System.Windows.Forms.CheckBox m_CheckDead;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown m_NumFR;
    private System.Windows.Forms.CheckBox m_CheckCalcFR;
    private System.Windows.Forms.CheckBox m_CeckProne;
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public CharacterHealthPageCtrl()
    {
      m_Character = null;
      // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
      InitializeComponent();
    }

    /// <summary>
    /// Copies each health value into its control and does nothing while no character is assigned.
    /// The designer code leaves the NumericUpDown controls at their default range of 0 to 100, and
    /// assigning a Value outside that range throws.
    /// </summary>
    protected void UpdateState()
    {
      if( m_Character != null )
      {
        m_CheckUnconscious.Checked = ((IHealth)m_Character).Unconscious;
        m_NumericBloodloss.Value = ((IHealth)m_Character).Bloodloss;
        m_TextIP.Text = ((IHealth)m_Character).IPs.ToString();
        // Fatigue is a float and needs the decimal conversion that NumericUpDown.Value takes.
        m_NumericFatigue.Value = (decimal)((IHealth)m_Character).Fatigue;
        m_NumFR.Value = ((IHealth)m_Character).FatigueRate;
        m_TextMedicalTraits.Text = ((IHealth)m_Character).MedicalTraits;
        m_CheckDead.Checked = ((IHealth)m_Character).Dead;
        m_CeckProne.Checked = ((IHealth)m_Character).Prone;
        m_CheckCalcFR.Checked = ((IHealth)m_Character).IsFRCalculated;
        // The fixed-rate box is editable only while the rate is not calculated, the same rule the
        // Calc FR handler keeps.
        m_NumFR.Enabled = !((IHealth)m_Character).IsFRCalculated;
        // Reassigning only when the character holds a different list object leaves the view's
        // current list in place on repeated refreshes.
        if( (m_WoundListView.WoundList != ((IHealth)m_Character).WoundList) )
        {
          m_WoundListView.WoundList = ((IHealth)m_Character).WoundList;
        }
      }
    }

    /// <summary>
    /// Refreshes only for the "HEALTH" section name, which the health section passes to OnChanged
    /// on every change. Other sections' changes are ignored.
    /// </summary>
    protected void CharacterChanged( object sender, CharacterChangedEventArgs e )
    {
      if( e.Section == "HEALTH" )
      {
        UpdateState();
      }
    }

    /// <summary> 
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null ) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
      this.m_WoundListView = new HMGold.WoundListView();
      this.m_CheckUnconscious = new System.Windows.Forms.CheckBox();
      this.m_NumericBloodloss = new System.Windows.Forms.NumericUpDown();
      this.m_LabelBloodloss = new System.Windows.Forms.Label();
      this.m_TextIP = new System.Windows.Forms.TextBox();
      this.m_LabelIP = new System.Windows.Forms.Label();
      this.m_NumericFatigue = new System.Windows.Forms.NumericUpDown();
      this.m_LabelFatigue = new System.Windows.Forms.Label();
      this.m_LabelMedicalTraits = new System.Windows.Forms.Label();
      this.m_TextMedicalTraits = new System.Windows.Forms.TextBox();
      this.m_CheckDead = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.m_NumFR = new System.Windows.Forms.NumericUpDown();
      this.m_CheckCalcFR = new System.Windows.Forms.CheckBox();
      this.m_CeckProne = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.m_NumericBloodloss)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_NumericFatigue)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_NumFR)).BeginInit();
      this.SuspendLayout();
      // 
      // m_WoundListView
      // 
      this.m_WoundListView.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
        | AnchorStyles.Left) 
        | AnchorStyles.Right;
      this.m_WoundListView.Location = new System.Drawing.Point(4, 100);
      this.m_WoundListView.Name = "m_WoundListView";
      this.m_WoundListView.Size = new System.Drawing.Size(620, 156);
      this.m_WoundListView.TabIndex = 10;
      this.m_WoundListView.WoundList = null;
      // 
      // m_CheckUnconscious
      // 
      this.m_CheckUnconscious.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_CheckUnconscious.Location = new System.Drawing.Point(4, 12);
      this.m_CheckUnconscious.Name = "m_CheckUnconscious";
      this.m_CheckUnconscious.Size = new System.Drawing.Size(104, 16);
      this.m_CheckUnconscious.TabIndex = 0;
      this.m_CheckUnconscious.Text = "Unconscious";
      this.m_CheckUnconscious.CheckedChanged += new System.EventHandler(this.m_CheckUnconscious_CheckedChanged);
      // 
      // m_NumericBloodloss
      // 
      this.m_NumericBloodloss.Location = new System.Drawing.Point(244, 8);
      this.m_NumericBloodloss.Name = "m_NumericBloodloss";
      this.m_NumericBloodloss.Size = new System.Drawing.Size(52, 20);
      this.m_NumericBloodloss.TabIndex = 3;
      this.m_NumericBloodloss.ValueChanged += new System.EventHandler(this.m_NumericBloodloss_ValueChanged);
      // 
      // m_LabelBloodloss
      // 
      this.m_LabelBloodloss.Location = new System.Drawing.Point(300, 12);
      this.m_LabelBloodloss.Name = "m_LabelBloodloss";
      this.m_LabelBloodloss.Size = new System.Drawing.Size(64, 16);
      this.m_LabelBloodloss.TabIndex = 5;
      this.m_LabelBloodloss.Text = "Bloodloss";
      // 
      // m_TextIP
      // 
      this.m_TextIP.Location = new System.Drawing.Point(244, 36);
      this.m_TextIP.Name = "m_TextIP";
      this.m_TextIP.ReadOnly = true;
      this.m_TextIP.Size = new System.Drawing.Size(52, 20);
      this.m_TextIP.TabIndex = 6;
      this.m_TextIP.Text = "";
      // 
      // m_LabelIP
      // 
      this.m_LabelIP.Location = new System.Drawing.Point(300, 40);
      this.m_LabelIP.Name = "m_LabelIP";
      this.m_LabelIP.Size = new System.Drawing.Size(136, 16);
      this.m_LabelIP.TabIndex = 7;
      this.m_LabelIP.Text = "Injury Points (all wounds)";
      // 
      // m_NumericFatigue
      // 
      this.m_NumericFatigue.Location = new System.Drawing.Point(244, 64);
      this.m_NumericFatigue.Name = "m_NumericFatigue";
      this.m_NumericFatigue.Size = new System.Drawing.Size(52, 20);
      this.m_NumericFatigue.TabIndex = 8;
      this.m_NumericFatigue.ValueChanged += new System.EventHandler(this.m_NumericFatigue_ValueChanged);
      // 
      // m_LabelFatigue
      // 
      this.m_LabelFatigue.Location = new System.Drawing.Point(300, 68);
      this.m_LabelFatigue.Name = "m_LabelFatigue";
      this.m_LabelFatigue.Size = new System.Drawing.Size(48, 16);
      this.m_LabelFatigue.TabIndex = 9;
      this.m_LabelFatigue.Text = "Fatigue";
      // 
      // m_LabelMedicalTraits
      // 
      this.m_LabelMedicalTraits.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
      this.m_LabelMedicalTraits.Location = new System.Drawing.Point(4, 264);
      this.m_LabelMedicalTraits.Name = "m_LabelMedicalTraits";
      this.m_LabelMedicalTraits.Size = new System.Drawing.Size(100, 16);
      this.m_LabelMedicalTraits.TabIndex = 11;
      this.m_LabelMedicalTraits.Text = "Medical Traits";
      // 
      // m_TextMedicalTraits
      // 
      this.m_TextMedicalTraits.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) 
        | AnchorStyles.Right);
      this.m_TextMedicalTraits.Location = new System.Drawing.Point(4, 284);
      this.m_TextMedicalTraits.Multiline = true;
      this.m_TextMedicalTraits.Name = "m_TextMedicalTraits";
      this.m_TextMedicalTraits.Size = new System.Drawing.Size(620, 72);
      this.m_TextMedicalTraits.TabIndex = 11;
      this.m_TextMedicalTraits.Text = "";
      this.m_TextMedicalTraits.TextChanged += new System.EventHandler(this.m_TextMedicalTraits_TextChanged);
      // 
      // m_CheckDead
      // 
      this.m_CheckDead.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_CheckDead.Location = new System.Drawing.Point(4, 36);
      this.m_CheckDead.Name = "m_CheckDead";
      this.m_CheckDead.Size = new System.Drawing.Size(104, 16);
      this.m_CheckDead.TabIndex = 12;
      this.m_CheckDead.Text = "Dead";
      this.m_CheckDead.CheckedChanged += new System.EventHandler(this.m_CheckDead_CheckedChanged);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(560, 68);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(56, 16);
      this.label1.TabIndex = 14;
      this.label1.Text = "Fixed FR";
      // 
      // m_NumFR
      // 
      this.m_NumFR.Location = new System.Drawing.Point(504, 64);
      this.m_NumFR.Name = "m_NumFR";
      this.m_NumFR.Size = new System.Drawing.Size(52, 20);
      this.m_NumFR.TabIndex = 13;
      this.m_NumFR.ValueChanged += new System.EventHandler(this.m_NumFR_ValueChanged);
      // 
      // m_CheckCalcFR
      // 
      this.m_CheckCalcFR.Location = new System.Drawing.Point(432, 64);
      this.m_CheckCalcFR.Name = "m_CheckCalcFR";
      this.m_CheckCalcFR.Size = new System.Drawing.Size(68, 24);
      this.m_CheckCalcFR.TabIndex = 15;
      this.m_CheckCalcFR.Text = "Calc FR";
      this.m_CheckCalcFR.CheckedChanged += new System.EventHandler(this.m_CheckCalcFR_CheckedChanged);
      // 
      // m_CeckProne
      // 
      this.m_CeckProne.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_CeckProne.Location = new System.Drawing.Point(4, 60);
      this.m_CeckProne.Name = "m_CeckProne";
      this.m_CeckProne.Size = new System.Drawing.Size(104, 20);
      this.m_CeckProne.TabIndex = 16;
      this.m_CeckProne.Text = "Prone";
      this.m_CeckProne.CheckedChanged += new System.EventHandler(this.m_CeckProne_CheckedChanged);
      // 
      // CharacterHealthPageCtrl
      // 
      this.Controls.Add(this.m_CeckProne);
      this.Controls.Add(this.m_CheckCalcFR);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.m_NumFR);
      this.Controls.Add(this.m_CheckDead);
      this.Controls.Add(this.m_TextMedicalTraits);
      this.Controls.Add(this.m_LabelMedicalTraits);
      this.Controls.Add(this.m_LabelFatigue);
      this.Controls.Add(this.m_NumericFatigue);
      this.Controls.Add(this.m_LabelIP);
      this.Controls.Add(this.m_TextIP);
      this.Controls.Add(this.m_LabelBloodloss);
      this.Controls.Add(this.m_NumericBloodloss);
      this.Controls.Add(this.m_CheckUnconscious);
      this.Controls.Add(this.m_WoundListView);
      this.Name = "CharacterHealthPageCtrl";
      this.Size = new System.Drawing.Size(628, 360);
      ((System.ComponentModel.ISupportInitialize)(this.m_NumericBloodloss)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_NumericFatigue)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_NumFR)).EndInit();
      this.ResumeLayout(false);

    }
		#endregion

    private void m_CheckUnconscious_CheckedChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).Unconscious = m_CheckUnconscious.Checked;
    }

    private void m_NumericBloodloss_ValueChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).Bloodloss = (int)m_NumericBloodloss.Value;
    }

    private void m_NumericFatigue_ValueChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).Fatigue = (int)m_NumericFatigue.Value;
    }

    private void m_TextMedicalTraits_TextChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).MedicalTraits = m_TextMedicalTraits.Text;
    }

    private void m_CheckDead_CheckedChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).Dead = m_CheckDead.Checked;
    }

    private void m_NumFR_ValueChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).FatigueRate = (int)m_NumFR.Value;
    }

    private void m_CeckProne_CheckedChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).Prone = m_CeckProne.Checked;
    }

    /// <summary>
    /// With the health section, unchecking freezes the currently calculated rate as the fixed
    /// value, and checking it again returns to calculation.
    /// </summary>
    private void m_CheckCalcFR_CheckedChanged(object sender, System.EventArgs e)
    {
      ((IHealth)m_Character).IsFRCalculated = m_CheckCalcFR.Checked;
      m_NumFR.Enabled = !m_CheckCalcFR.Checked;
    }

    #region ICharacterSectionControl Members

    public string TabName
    {
      get
      {
        return "Health";
      }
    }

    public int SequenceNr
    {
      get
      {
        return 300;
      }
    }

    public BaseCharacter Character
    {
      get
      {
        return m_Character;
      }

      // The order matters: the old subscription is removed before the field is overwritten, or the
      // old character would keep calling this page. Removing with a new delegate instance works
      // because delegates compare equal by target and method.
      set
      {
        if( m_Character != null )
        {
          m_Character.Changed -= new CharacterChangedEvent( CharacterChanged );
        }
        m_Character = value;
        // Runs before subscribing, so the writes that UpdateState's control updates trigger do not
        // come back through this page's own Changed handler.
        UpdateState();
        if( m_Character != null )
        {
          m_Character.Changed += new CharacterChangedEvent( CharacterChanged );
        }
      }
    }

    #endregion

	}
}
