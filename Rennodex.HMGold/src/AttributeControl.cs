/*
 * Shows a character's fifteen attributes as number boxes in three groups and keeps the boxes and
 * the character in step both ways. Assigning Character unhooks the old character's Changed event,
 * fills the boxes through UpdateForm and hooks the new character. After that, a Changed event for
 * the "ATTRIBUTES" section refreshes the boxes again. Each box's ValueChanged event runs its
 * *_Leave handler, which casts the character to IAttributes and writes the box value back as a
 * byte into the matching attribute. Dispose unhooks the event, so the character no longer
 * references the control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.HMGold
{
  public class AttributeControl : UserControl, Rennodex.CharacterBase.ICharacterSectionControl
  {
    /// <summary>
    /// The character being edited; it stays null until Character is set, and every attribute read
    /// or write goes through it cast to IAttributes.
    /// </summary>
    protected Rennodex.CharacterBase.BaseCharacter m_Character;

    private GroupBox GroupBoxPhysical;
    private Label LabelStrength;
    private NumericUpDown NumericStrength;
    private NumericUpDown NumericEndurance;
    private Label LabelStamina;
    private NumericUpDown NumericDexterity;
    private Label LabelDexterity;
    private NumericUpDown NumericAgility;
    private Label LabelAgility;
    private NumericUpDown NumericEyesight;
    private Label LabelEyesight;
    private NumericUpDown NumericHearing;
    private Label LabelHearing;
    private NumericUpDown NumericSmell;
    private Label LabelSmell;
    private NumericUpDown NumericVoice;
    private Label LabelVoice;
    private NumericUpDown NumericIntelligence;
    private Label LabelIntelligence;
    private NumericUpDown NumericAura;
    private Label LabelAura;
    private NumericUpDown NumericWill;
    private Label LabelWill;
    private NumericUpDown NumericMorality;
    private Label LabelMorality;
    private GroupBox GroupPersonality;
    private GroupBox GroupAppearance;
    private Label LabelComeliness;
    private NumericUpDown NumericComliness;
    private NumericUpDown NumericTouch;
    private Label LabelTouch;
    private Label LabelSpeed;
    private NumericUpDown NumericSpeed;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public AttributeControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Copies each attribute into its box; with no character it returns at once and the boxes keep
    /// what they showed. Setting a box to a different value raises its ValueChanged event, so each
    /// assignment also runs the matching handler, which writes the same value back into the
    /// character. The designer sets no Minimum or Maximum, so each box keeps the NumericUpDown
    /// default range of 0 to 100. Setting Value outside that range throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    protected void UpdateForm()
    {
      if (m_Character == null)
        return;
      NumericStrength.Value = ((IAttributes)m_Character).Strength.Value;
      NumericEndurance.Value = ((IAttributes)m_Character).Endurance.Value;
      NumericDexterity.Value = ((IAttributes)m_Character).Dexterity.Value;
      NumericAgility.Value = ((IAttributes)m_Character).Agility.Value;
      NumericEyesight.Value = ((IAttributes)m_Character).Eyesight.Value;
      NumericHearing.Value = ((IAttributes)m_Character).Hearing.Value;
      NumericSmell.Value = ((IAttributes)m_Character).SmellTaste.Value;
      NumericVoice.Value = ((IAttributes)m_Character).Voice.Value;
      NumericIntelligence.Value = ((IAttributes)m_Character).Intelligence.Value;
      NumericAura.Value = ((IAttributes)m_Character).Aura.Value;
      NumericWill.Value = ((IAttributes)m_Character).Will.Value;
      NumericMorality.Value = ((IAttributes)m_Character).Morality.Value;
      NumericSpeed.Value = ((IAttributes)m_Character).Speed.Value;
      NumericTouch.Value = ((IAttributes)m_Character).Touch.Value;
      NumericComliness.Value = ((IAttributes)m_Character).Comeliness.Value;
    }

    /// <summary>
    /// Section is compared as an exact, case-sensitive string, so changes reported for any other
    /// section leave the boxes untouched.
    /// </summary>
    protected void CharacterChanged(object sender, Rennodex.CharacterBase.CharacterChangedEventArgs e)
    {
      if (e.Section == "ATTRIBUTES")
        UpdateForm();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
      // This runs after base disposal. A freshly built delegate matches the subscribed one because
      // delegates compare by target and method, so the removal takes effect.
      if (m_Character != null)
        m_Character.Changed -= new Rennodex.CharacterBase.CharacterChangedEvent(CharacterChanged);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.GroupBoxPhysical = new System.Windows.Forms.GroupBox();
            this.NumericSpeed = new System.Windows.Forms.NumericUpDown();
            this.LabelSpeed = new System.Windows.Forms.Label();
            this.NumericTouch = new System.Windows.Forms.NumericUpDown();
            this.LabelTouch = new System.Windows.Forms.Label();
            this.NumericVoice = new System.Windows.Forms.NumericUpDown();
            this.LabelVoice = new System.Windows.Forms.Label();
            this.NumericSmell = new System.Windows.Forms.NumericUpDown();
            this.LabelSmell = new System.Windows.Forms.Label();
            this.NumericHearing = new System.Windows.Forms.NumericUpDown();
            this.LabelHearing = new System.Windows.Forms.Label();
            this.NumericEyesight = new System.Windows.Forms.NumericUpDown();
            this.LabelEyesight = new System.Windows.Forms.Label();
            this.NumericAgility = new System.Windows.Forms.NumericUpDown();
            this.LabelAgility = new System.Windows.Forms.Label();
            this.NumericDexterity = new System.Windows.Forms.NumericUpDown();
            this.LabelDexterity = new System.Windows.Forms.Label();
            this.NumericEndurance = new System.Windows.Forms.NumericUpDown();
            this.LabelStamina = new System.Windows.Forms.Label();
            this.NumericStrength = new System.Windows.Forms.NumericUpDown();
            this.LabelStrength = new System.Windows.Forms.Label();
            this.NumericIntelligence = new System.Windows.Forms.NumericUpDown();
            this.LabelIntelligence = new System.Windows.Forms.Label();
            this.NumericAura = new System.Windows.Forms.NumericUpDown();
            this.LabelAura = new System.Windows.Forms.Label();
            this.NumericWill = new System.Windows.Forms.NumericUpDown();
            this.LabelWill = new System.Windows.Forms.Label();
            this.NumericMorality = new System.Windows.Forms.NumericUpDown();
            this.LabelMorality = new System.Windows.Forms.Label();
            this.GroupPersonality = new System.Windows.Forms.GroupBox();
            this.GroupAppearance = new System.Windows.Forms.GroupBox();
            this.LabelComeliness = new System.Windows.Forms.Label();
            this.NumericComliness = new System.Windows.Forms.NumericUpDown();
            this.GroupBoxPhysical.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericTouch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericVoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSmell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericHearing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEyesight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericAgility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericDexterity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEndurance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericStrength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericIntelligence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericAura)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericWill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericMorality)).BeginInit();
            this.GroupPersonality.SuspendLayout();
            this.GroupAppearance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NumericComliness)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBoxPhysical
            // 
            this.GroupBoxPhysical.Controls.Add(this.NumericSpeed);
            this.GroupBoxPhysical.Controls.Add(this.LabelSpeed);
            this.GroupBoxPhysical.Controls.Add(this.NumericTouch);
            this.GroupBoxPhysical.Controls.Add(this.LabelTouch);
            this.GroupBoxPhysical.Controls.Add(this.NumericVoice);
            this.GroupBoxPhysical.Controls.Add(this.LabelVoice);
            this.GroupBoxPhysical.Controls.Add(this.NumericSmell);
            this.GroupBoxPhysical.Controls.Add(this.LabelSmell);
            this.GroupBoxPhysical.Controls.Add(this.NumericHearing);
            this.GroupBoxPhysical.Controls.Add(this.LabelHearing);
            this.GroupBoxPhysical.Controls.Add(this.NumericEyesight);
            this.GroupBoxPhysical.Controls.Add(this.LabelEyesight);
            this.GroupBoxPhysical.Controls.Add(this.NumericAgility);
            this.GroupBoxPhysical.Controls.Add(this.LabelAgility);
            this.GroupBoxPhysical.Controls.Add(this.NumericDexterity);
            this.GroupBoxPhysical.Controls.Add(this.LabelDexterity);
            this.GroupBoxPhysical.Controls.Add(this.NumericEndurance);
            this.GroupBoxPhysical.Controls.Add(this.LabelStamina);
            this.GroupBoxPhysical.Controls.Add(this.NumericStrength);
            this.GroupBoxPhysical.Controls.Add(this.LabelStrength);
            this.GroupBoxPhysical.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.GroupBoxPhysical.Location = new System.Drawing.Point(8, 12);
            this.GroupBoxPhysical.Name = "GroupBoxPhysical";
            this.GroupBoxPhysical.Size = new System.Drawing.Size(144, 300);
            this.GroupBoxPhysical.TabIndex = 0;
            this.GroupBoxPhysical.TabStop = false;
            this.GroupBoxPhysical.Text = "Physical Attributes";
            // 
            // NumericSpeed
            // 
            this.NumericSpeed.Location = new System.Drawing.Point(88, 132);
            this.NumericSpeed.Name = "NumericSpeed";
            this.NumericSpeed.Size = new System.Drawing.Size(48, 20);
            this.NumericSpeed.TabIndex = 9;
            this.NumericSpeed.ValueChanged += new System.EventHandler(this.NumericSpeed_Leave);
            // 
            // LabelSpeed
            // 
            this.LabelSpeed.Location = new System.Drawing.Point(8, 136);
            this.LabelSpeed.Name = "LabelSpeed";
            this.LabelSpeed.Size = new System.Drawing.Size(48, 16);
            this.LabelSpeed.TabIndex = 8;
            this.LabelSpeed.Text = "Speed";
            // 
            // NumericTouch
            // 
            this.NumericTouch.Location = new System.Drawing.Point(88, 244);
            this.NumericTouch.Name = "NumericTouch";
            this.NumericTouch.Size = new System.Drawing.Size(48, 20);
            this.NumericTouch.TabIndex = 17;
            this.NumericTouch.ValueChanged += new System.EventHandler(this.NumericTouch_Leave);
            // 
            // LabelTouch
            // 
            this.LabelTouch.Location = new System.Drawing.Point(8, 248);
            this.LabelTouch.Name = "LabelTouch";
            this.LabelTouch.Size = new System.Drawing.Size(48, 16);
            this.LabelTouch.TabIndex = 16;
            this.LabelTouch.Text = "Touch";
            // 
            // NumericVoice
            // 
            this.NumericVoice.Location = new System.Drawing.Point(88, 272);
            this.NumericVoice.Name = "NumericVoice";
            this.NumericVoice.Size = new System.Drawing.Size(48, 20);
            this.NumericVoice.TabIndex = 19;
            this.NumericVoice.ValueChanged += new System.EventHandler(this.NumericVoice_Leave);
            // 
            // LabelVoice
            // 
            this.LabelVoice.Location = new System.Drawing.Point(8, 276);
            this.LabelVoice.Name = "LabelVoice";
            this.LabelVoice.Size = new System.Drawing.Size(48, 16);
            this.LabelVoice.TabIndex = 18;
            this.LabelVoice.Text = "Voice";
            // 
            // NumericSmell
            // 
            this.NumericSmell.Location = new System.Drawing.Point(88, 216);
            this.NumericSmell.Name = "NumericSmell";
            this.NumericSmell.Size = new System.Drawing.Size(48, 20);
            this.NumericSmell.TabIndex = 15;
            this.NumericSmell.ValueChanged += new System.EventHandler(this.NumericSmell_Leave);
            // 
            // LabelSmell
            // 
            this.LabelSmell.Location = new System.Drawing.Point(8, 220);
            this.LabelSmell.Name = "LabelSmell";
            this.LabelSmell.Size = new System.Drawing.Size(48, 16);
            this.LabelSmell.TabIndex = 14;
            this.LabelSmell.Text = "Smell";
            // 
            // NumericHearing
            // 
            this.NumericHearing.Location = new System.Drawing.Point(88, 188);
            this.NumericHearing.Name = "NumericHearing";
            this.NumericHearing.Size = new System.Drawing.Size(48, 20);
            this.NumericHearing.TabIndex = 13;
            this.NumericHearing.ValueChanged += new System.EventHandler(this.NumericHearing_Leave);
            // 
            // LabelHearing
            // 
            this.LabelHearing.Location = new System.Drawing.Point(8, 192);
            this.LabelHearing.Name = "LabelHearing";
            this.LabelHearing.Size = new System.Drawing.Size(48, 16);
            this.LabelHearing.TabIndex = 12;
            this.LabelHearing.Text = "Hearing";
            // 
            // NumericEyesight
            // 
            this.NumericEyesight.Location = new System.Drawing.Point(88, 160);
            this.NumericEyesight.Name = "NumericEyesight";
            this.NumericEyesight.Size = new System.Drawing.Size(48, 20);
            this.NumericEyesight.TabIndex = 11;
            this.NumericEyesight.ValueChanged += new System.EventHandler(this.NumericEyesight_Leave);
            // 
            // LabelEyesight
            // 
            this.LabelEyesight.Location = new System.Drawing.Point(8, 164);
            this.LabelEyesight.Name = "LabelEyesight";
            this.LabelEyesight.Size = new System.Drawing.Size(48, 16);
            this.LabelEyesight.TabIndex = 10;
            this.LabelEyesight.Text = "Eyesight";
            // 
            // NumericAgility
            // 
            this.NumericAgility.Location = new System.Drawing.Point(88, 104);
            this.NumericAgility.Name = "NumericAgility";
            this.NumericAgility.Size = new System.Drawing.Size(48, 20);
            this.NumericAgility.TabIndex = 7;
            this.NumericAgility.ValueChanged += new System.EventHandler(this.NumericAgility_Leave);
            // 
            // LabelAgility
            // 
            this.LabelAgility.Location = new System.Drawing.Point(8, 108);
            this.LabelAgility.Name = "LabelAgility";
            this.LabelAgility.Size = new System.Drawing.Size(48, 16);
            this.LabelAgility.TabIndex = 6;
            this.LabelAgility.Text = "Agility";
            // 
            // NumericDexterity
            // 
            this.NumericDexterity.Location = new System.Drawing.Point(88, 76);
            this.NumericDexterity.Name = "NumericDexterity";
            this.NumericDexterity.Size = new System.Drawing.Size(48, 20);
            this.NumericDexterity.TabIndex = 5;
            this.NumericDexterity.ValueChanged += new System.EventHandler(this.NumericDexterity_Leave);
            // 
            // LabelDexterity
            // 
            this.LabelDexterity.Location = new System.Drawing.Point(8, 80);
            this.LabelDexterity.Name = "LabelDexterity";
            this.LabelDexterity.Size = new System.Drawing.Size(56, 16);
            this.LabelDexterity.TabIndex = 4;
            this.LabelDexterity.Text = "Dexterity";
            // 
            // NumericEndurance
            // 
            this.NumericEndurance.Location = new System.Drawing.Point(88, 48);
            this.NumericEndurance.Name = "NumericEndurance";
            this.NumericEndurance.Size = new System.Drawing.Size(48, 20);
            this.NumericEndurance.TabIndex = 3;
            this.NumericEndurance.ValueChanged += new System.EventHandler(this.NumericEndurance_Leave);
            // 
            // LabelStamina
            // 
            this.LabelStamina.Location = new System.Drawing.Point(8, 52);
            this.LabelStamina.Name = "LabelStamina";
            this.LabelStamina.Size = new System.Drawing.Size(60, 16);
            this.LabelStamina.TabIndex = 2;
            this.LabelStamina.Text = "Endurance";
            // 
            // NumericStrength
            // 
            this.NumericStrength.Location = new System.Drawing.Point(88, 20);
            this.NumericStrength.Name = "NumericStrength";
            this.NumericStrength.Size = new System.Drawing.Size(48, 20);
            this.NumericStrength.TabIndex = 1;
            this.NumericStrength.ValueChanged += new System.EventHandler(this.NumericStrength_Leave);
            // 
            // LabelStrength
            // 
            this.LabelStrength.Location = new System.Drawing.Point(8, 24);
            this.LabelStrength.Name = "LabelStrength";
            this.LabelStrength.Size = new System.Drawing.Size(48, 16);
            this.LabelStrength.TabIndex = 0;
            this.LabelStrength.Text = "Strength";
            // 
            // NumericIntelligence
            // 
            this.NumericIntelligence.Location = new System.Drawing.Point(92, 20);
            this.NumericIntelligence.Name = "NumericIntelligence";
            this.NumericIntelligence.Size = new System.Drawing.Size(48, 20);
            this.NumericIntelligence.TabIndex = 1;
            this.NumericIntelligence.ValueChanged += new System.EventHandler(this.NumericIntelligence_Leave);
            // 
            // LabelIntelligence
            // 
            this.LabelIntelligence.Location = new System.Drawing.Point(8, 24);
            this.LabelIntelligence.Name = "LabelIntelligence";
            this.LabelIntelligence.Size = new System.Drawing.Size(64, 16);
            this.LabelIntelligence.TabIndex = 0;
            this.LabelIntelligence.Text = "Intelligence";
            // 
            // NumericAura
            // 
            this.NumericAura.Location = new System.Drawing.Point(92, 48);
            this.NumericAura.Name = "NumericAura";
            this.NumericAura.Size = new System.Drawing.Size(48, 20);
            this.NumericAura.TabIndex = 3;
            this.NumericAura.ValueChanged += new System.EventHandler(this.NumericAura_Leave);
            // 
            // LabelAura
            // 
            this.LabelAura.Location = new System.Drawing.Point(8, 52);
            this.LabelAura.Name = "LabelAura";
            this.LabelAura.Size = new System.Drawing.Size(48, 16);
            this.LabelAura.TabIndex = 2;
            this.LabelAura.Text = "Aura";
            // 
            // NumericWill
            // 
            this.NumericWill.Location = new System.Drawing.Point(92, 76);
            this.NumericWill.Name = "NumericWill";
            this.NumericWill.Size = new System.Drawing.Size(48, 20);
            this.NumericWill.TabIndex = 5;
            this.NumericWill.ValueChanged += new System.EventHandler(this.NumericWill_Leave);
            // 
            // LabelWill
            // 
            this.LabelWill.Location = new System.Drawing.Point(8, 80);
            this.LabelWill.Name = "LabelWill";
            this.LabelWill.Size = new System.Drawing.Size(48, 16);
            this.LabelWill.TabIndex = 4;
            this.LabelWill.Text = "Will";
            // 
            // NumericMorality
            // 
            this.NumericMorality.Location = new System.Drawing.Point(92, 104);
            this.NumericMorality.Name = "NumericMorality";
            this.NumericMorality.Size = new System.Drawing.Size(48, 20);
            this.NumericMorality.TabIndex = 7;
            this.NumericMorality.ValueChanged += new System.EventHandler(this.NumericMorality_Leave);
            // 
            // LabelMorality
            // 
            this.LabelMorality.Location = new System.Drawing.Point(8, 108);
            this.LabelMorality.Name = "LabelMorality";
            this.LabelMorality.Size = new System.Drawing.Size(48, 16);
            this.LabelMorality.TabIndex = 6;
            this.LabelMorality.Text = "Morality";
            // 
            // GroupPersonality
            // 
            this.GroupPersonality.Controls.Add(this.LabelWill);
            this.GroupPersonality.Controls.Add(this.NumericAura);
            this.GroupPersonality.Controls.Add(this.NumericWill);
            this.GroupPersonality.Controls.Add(this.LabelAura);
            this.GroupPersonality.Controls.Add(this.NumericIntelligence);
            this.GroupPersonality.Controls.Add(this.LabelIntelligence);
            this.GroupPersonality.Controls.Add(this.LabelMorality);
            this.GroupPersonality.Controls.Add(this.NumericMorality);
            this.GroupPersonality.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.GroupPersonality.Location = new System.Drawing.Point(168, 12);
            this.GroupPersonality.Name = "GroupPersonality";
            this.GroupPersonality.Size = new System.Drawing.Size(148, 132);
            this.GroupPersonality.TabIndex = 1;
            this.GroupPersonality.TabStop = false;
            this.GroupPersonality.Text = "Personality Attributes";
            // 
            // GroupAppearance
            // 
            this.GroupAppearance.Controls.Add(this.LabelComeliness);
            this.GroupAppearance.Controls.Add(this.NumericComliness);
            this.GroupAppearance.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.GroupAppearance.Location = new System.Drawing.Point(336, 16);
            this.GroupAppearance.Name = "GroupAppearance";
            this.GroupAppearance.Size = new System.Drawing.Size(148, 48);
            this.GroupAppearance.TabIndex = 2;
            this.GroupAppearance.TabStop = false;
            this.GroupAppearance.Text = "Appearance Attributes";
            // 
            // LabelComeliness
            // 
            this.LabelComeliness.Location = new System.Drawing.Point(8, 24);
            this.LabelComeliness.Name = "LabelComeliness";
            this.LabelComeliness.Size = new System.Drawing.Size(64, 16);
            this.LabelComeliness.TabIndex = 8;
            this.LabelComeliness.Text = "Comeliness";
            // 
            // NumericComliness
            // 
            this.NumericComliness.Location = new System.Drawing.Point(92, 20);
            this.NumericComliness.Name = "NumericComliness";
            this.NumericComliness.Size = new System.Drawing.Size(48, 20);
            this.NumericComliness.TabIndex = 9;
            this.NumericComliness.ValueChanged += new System.EventHandler(this.NumericComliness_Leave);
            // 
            // AttributeControl
            // 
            this.Controls.Add(this.GroupAppearance);
            this.Controls.Add(this.GroupPersonality);
            this.Controls.Add(this.GroupBoxPhysical);
            this.Name = "AttributeControl";
            this.Size = new System.Drawing.Size(628, 360);
            this.GroupBoxPhysical.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericTouch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericVoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericSmell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericHearing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEyesight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericAgility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericDexterity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericEndurance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericStrength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericIntelligence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericAura)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericWill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericMorality)).EndInit();
            this.GroupPersonality.ResumeLayout(false);
            this.GroupAppearance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NumericComliness)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Like the other fourteen handlers, this one is attached to ValueChanged, not Leave. It fires
    /// on every spinner step and on each change made by UpdateForm. The decimal is cast to byte,
    /// which fits while the box stays within 0 to 100. m_Character is dereferenced without a check,
    /// so Character must be set before the box changes.
    /// </summary>
    private void NumericStrength_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Strength.Value = (byte)NumericStrength.Value;
    }

    private void NumericEndurance_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Endurance.Value = (byte)NumericEndurance.Value;
    }

    private void NumericDexterity_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Dexterity.Value = (byte)NumericDexterity.Value;
    }

    private void NumericAgility_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Agility.Value = (byte)NumericAgility.Value;
    }

    private void NumericEyesight_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Eyesight.Value = (byte)NumericEyesight.Value;
    }

    private void NumericHearing_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Hearing.Value = (byte)NumericHearing.Value;
    }

    private void NumericSmell_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).SmellTaste.Value = (byte)NumericSmell.Value;
    }

    private void NumericVoice_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Voice.Value = (byte)NumericVoice.Value;
    }

    private void NumericIntelligence_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Intelligence.Value = (byte)NumericIntelligence.Value;
    }

    private void NumericAura_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Aura.Value = (byte)NumericAura.Value;
    }

    private void NumericWill_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Will.Value = (byte)NumericWill.Value;
    }

    private void NumericMorality_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Morality.Value = (byte)NumericMorality.Value;
    }

    private void NumericComliness_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Comeliness.Value = (byte)NumericComliness.Value;
    }

    private void NumericSpeed_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Speed.Value = (byte)NumericSpeed.Value;
    }

    private void NumericTouch_Leave(object sender, System.EventArgs e) {
      ((IAttributes)m_Character).Touch.Value = (byte)NumericTouch.Value;
    }

    #region ICharacterSectionControl Members

    /// <summary>
    /// TabName and SequenceNr return fixed values, the same for every instance, as members of
    /// ICharacterSectionControl.
    /// </summary>
    public string TabName {
      get { return  "Attributes"; }
    }

    public int SequenceNr {
      get { return 200; }
    }

    public Rennodex.CharacterBase.BaseCharacter Character {
      get {
        return m_Character;
      }
      set {
        // Assigning the character already held does nothing, so no second subscription is added
        // and the boxes are not reloaded.
        if (m_Character != value) {
          if (m_Character != null)
            m_Character.Changed -= new Rennodex.CharacterBase.CharacterChangedEvent(CharacterChanged);
          m_Character = value;
          // The boxes are filled before the new handler is attached, so the write-backs that
          // UpdateForm triggers happen before this control listens to the new character. Assigning
          // null makes UpdateForm return early and skips the subscription, leaving the previous
          // values on screen.
          UpdateForm();
          if (m_Character != null)
            m_Character.Changed += new Rennodex.CharacterBase.CharacterChangedEvent(CharacterChanged);
        }
      }
    }

    #endregion
  }
}
