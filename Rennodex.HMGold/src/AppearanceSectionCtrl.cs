/*
 * A Windows Forms user control that shows and edits the appearance of a character: species, body
 * type table, handedness, height, frame, weight, size and the optional complexion, hair and eye
 * colors. Assigning Character subscribes to that character's Changed event and keeps an
 * IAppearance view of it. UpdateForm copies each IAppearance value into its control, and each
 * control's change handler writes its value back to the IAppearance. Each of these two directions
 * runs through the same fields, so a refresh can fire handlers that write the value just read
 * straight back. UpdateForm guards every assignment with an inequality check, so a control is
 * touched, and its handler fired, only when the value really differs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rennodex.CharacterBase;
using Rennodex.Basics;
using Rennodex.Skills;
using Rennodex.Items;

namespace Rennodex.HMGold
{
	/// <summary>
	/// Summary description for AppearanceSectionCtrl.
	/// </summary>
	public class AppearanceSectionCtrl : System.Windows.Forms.UserControl, ICharacterSectionControl
	{
        #region design_controls
        private System.Windows.Forms.Label m_LabelSpecies;
        public System.Windows.Forms.ComboBox m_ComboSpecies;
        public System.Windows.Forms.TextBox m_TextSpeciesName;
        private System.Windows.Forms.Label m_LabelBody;
        public System.Windows.Forms.ComboBox m_ComboBody;
        public System.Windows.Forms.CheckBox m_CheckHasWings;
        public System.Windows.Forms.CheckBox m_CheckHasTail;
        private System.Windows.Forms.Label m_LabelHandedness;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown m_NumHeight;
        private System.Windows.Forms.Label m_LabelFrame;
        public System.Windows.Forms.NumericUpDown m_NumFrame;
        private System.Windows.Forms.Label m_LabelFramDesc;
        private System.Windows.Forms.Label m_LabelWeight;
        public System.Windows.Forms.NumericUpDown m_NumWeight;
        public System.Windows.Forms.CheckBox m_CheckCalcWeight;
        public System.Windows.Forms.CheckBox m_CheckCalcSize;
        public System.Windows.Forms.NumericUpDown m_NumSize;
        private System.Windows.Forms.Label m_LabelSize;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.CheckBox m_CheckAdditional;
        private System.Windows.Forms.Label m_LabelComplexion;
        public System.Windows.Forms.ComboBox m_ComboComplexion;
        public System.Windows.Forms.ComboBox m_ComboHairColor;
        private System.Windows.Forms.Label m_LabelHairColor;
        public System.Windows.Forms.ComboBox m_ComboEyeColor;
        private System.Windows.Forms.Label m_LabelEyeColor;
        public System.Windows.Forms.ComboBox m_ComboHandedness;
        #endregion

        #region stuff
        /// <summary>
        /// The character that's about to be form-ified
        /// </summary>
		private BaseCharacter m_Character = null;
		/// <summary>
		/// The same object as m_Character, seen through IAppearance; both are set together in the
		/// Character setter, and it is null when no character is set or the character does not
		/// implement IAppearance.
		/// </summary>
		private IAppearance m_IAppearance = null;
		public AppearanceSectionCtrl()
		{
			InitializeComponent();

	        // The designer fills this combo with plain strings; these are replaced by
	        // BodyTypeTable objects, because UpdateForm selects by the table instance and
	        // m_ComboBody_SelectedIndexChanged casts SelectedItem back to BodyTypeTable.
	        m_ComboBody.Items.Clear( );
	        foreach ( BodyTypeTable table in BodyTypeTable.Tables )
	        {
                m_ComboBody.Items.Add( table );
	        }
		}


		/// <summary>
		/// Update the display.
		/// </summary>
		private void UpdateForm()
		{
            // With no character assigned the controls keep whatever they show and nothing is
            // written.
            if ( m_Character != null )
            {
                // Species is stored as an enum and shown by list position, so the enum value is
                // the item index; for example Species value 2 selects the third designer item.
                if ( m_ComboSpecies.SelectedIndex != (int)m_IAppearance.Species )
                {
                    m_ComboSpecies.SelectedIndex = (int)m_IAppearance.Species;
                }
                if ( m_TextSpeciesName.Text != m_IAppearance.SpeciesName )
                {
                    m_TextSpeciesName.Text = m_IAppearance.SpeciesName;
                }
                // Compared by reference, so only a table instance that is in the Items list can be
                // selected.
                if ( m_ComboBody.SelectedItem != m_IAppearance.BodyTypeTable )
                {
                    m_ComboBody.SelectedItem = m_IAppearance.BodyTypeTable;
                }
                if ( m_ComboHandedness.SelectedIndex != (int)m_IAppearance.Handedness )
                {
                    m_ComboHandedness.SelectedIndex = (int)m_IAppearance.Handedness;
                }
                // The float is converted to decimal for the NumericUpDown; Height and Frame accept
                // 1 to 1000 and Weight and Size 0 to 1000, and a value outside a control's Minimum
                // or Maximum makes the assignment throw ArgumentOutOfRangeException.
                if ( m_NumHeight.Value != (decimal)m_IAppearance.Height )
                {
                    m_NumHeight.Value = (decimal)m_IAppearance.Height;
                }
                if ( m_NumFrame.Value != (decimal)m_IAppearance.Frame )
                {
                    m_NumFrame.Value = (decimal)m_IAppearance.Frame;
                }
                if ( m_LabelFramDesc.Text != m_IAppearance.FrameName )
                {
                    m_LabelFramDesc.Text = m_IAppearance.FrameName;
                }
                // The checkbox is set first, so its CheckedChanged handler writes the flag back
                // before the weight box is enabled or given its value.
                if ( m_CheckCalcWeight.Checked != m_IAppearance.IsWeightCalculated )
                {
                    m_CheckCalcWeight.Checked = m_IAppearance.IsWeightCalculated;
                }
                // The weight box can only be edited while the weight is not calculated; the size
                // box below follows the same rule with IsSizeCalculated.
                if ( m_NumWeight.Enabled != !m_IAppearance.IsWeightCalculated)
                {
                    m_NumWeight.Enabled = !m_IAppearance.IsWeightCalculated;
                }
                if ( m_NumWeight.Value != (decimal)m_IAppearance.Weight )
                {
                    m_NumWeight.Value = (decimal)m_IAppearance.Weight;
                }
                if ( m_CheckCalcSize.Checked != m_IAppearance.IsSizeCalculated )
                {
                    m_CheckCalcSize.Checked = m_IAppearance.IsSizeCalculated;
                }
                if ( m_NumSize.Enabled != !m_IAppearance.IsSizeCalculated)
                {
                    m_NumSize.Enabled = !m_IAppearance.IsSizeCalculated;
                }
                if ( m_NumSize.Value != (decimal)m_IAppearance.Size )
                {
                    m_NumSize.Value = (decimal)m_IAppearance.Size;
                }
                // HasHumanAppearance drives the checkbox and also enables or disables the
                // complexion, hair and eye color combos below it.
                if ( m_CheckAdditional.Checked != m_IAppearance.HasHumanAppearance )
                {
                    m_CheckAdditional.Checked = m_IAppearance.HasHumanAppearance;
                }

                if(m_ComboComplexion.Enabled != m_IAppearance.HasHumanAppearance)
                {
                    m_ComboComplexion.Enabled = m_IAppearance.HasHumanAppearance;
                }
                // Text is assigned rather than SelectedIndex, so any string is shown, whether or
                // not it is one of the listed items.
                if(m_ComboComplexion.Text != m_IAppearance.Complexion)
                {
                    m_ComboComplexion.Text = m_IAppearance.Complexion;
                }

                if(m_ComboHairColor.Enabled != m_IAppearance.HasHumanAppearance)
                {
                    m_ComboHairColor.Enabled = m_IAppearance.HasHumanAppearance;
                }
                if(m_ComboHairColor.Text != m_IAppearance.HairColor)
                {
                    m_ComboHairColor.Text = m_IAppearance.HairColor;
                }

                if(m_ComboEyeColor.Enabled != m_IAppearance.HasHumanAppearance)
                {
                    m_ComboEyeColor.Enabled = m_IAppearance.HasHumanAppearance;
                }
                if(m_ComboEyeColor.Text != m_IAppearance.EyeColor)
                {
                    m_ComboEyeColor.Text = m_IAppearance.EyeColor;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on an explicit dispose; the base class always
			// runs afterwards.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region design_code
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.m_LabelSpecies = new System.Windows.Forms.Label();
            this.m_ComboSpecies = new System.Windows.Forms.ComboBox();
            this.m_TextSpeciesName = new System.Windows.Forms.TextBox();
            this.m_LabelBody = new System.Windows.Forms.Label();
            this.m_ComboBody = new System.Windows.Forms.ComboBox();
            this.m_CheckHasWings = new System.Windows.Forms.CheckBox();
            this.m_CheckHasTail = new System.Windows.Forms.CheckBox();
            this.m_LabelHandedness = new System.Windows.Forms.Label();
            this.m_ComboHandedness = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_NumHeight = new System.Windows.Forms.NumericUpDown();
            this.m_LabelFrame = new System.Windows.Forms.Label();
            this.m_NumFrame = new System.Windows.Forms.NumericUpDown();
            this.m_LabelFramDesc = new System.Windows.Forms.Label();
            this.m_LabelWeight = new System.Windows.Forms.Label();
            this.m_NumWeight = new System.Windows.Forms.NumericUpDown();
            this.m_CheckCalcWeight = new System.Windows.Forms.CheckBox();
            this.m_CheckCalcSize = new System.Windows.Forms.CheckBox();
            this.m_NumSize = new System.Windows.Forms.NumericUpDown();
            this.m_LabelSize = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_ComboEyeColor = new System.Windows.Forms.ComboBox();
            this.m_LabelEyeColor = new System.Windows.Forms.Label();
            this.m_ComboHairColor = new System.Windows.Forms.ComboBox();
            this.m_LabelHairColor = new System.Windows.Forms.Label();
            this.m_ComboComplexion = new System.Windows.Forms.ComboBox();
            this.m_LabelComplexion = new System.Windows.Forms.Label();
            this.m_CheckAdditional = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelSpecies
            // 
            this.m_LabelSpecies.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelSpecies.Location = new System.Drawing.Point(8, 8);
            this.m_LabelSpecies.Name = "m_LabelSpecies";
            this.m_LabelSpecies.Size = new System.Drawing.Size(48, 16);
            this.m_LabelSpecies.TabIndex = 0;
            this.m_LabelSpecies.Text = "Species:";
            // 
            // m_ComboSpecies
            // 
            this.m_ComboSpecies.Items.AddRange(new object[] {
                                                                "Human",
                                                                "Sindârin",
                                                                "Sidhé",
                                                                "Khúzdul",
                                                                "Gargu-Arák",
                                                                "Gargu-Kyáni",
                                                                "Gargu-Hyéka",
                                                                "Gargu-Viásal",
                                                                "Gargu-Khanu",
                                                                "Ívashù",
                                                                "Animal",
                                                                "Ethereal",
                                                                "Other"});
            this.m_ComboSpecies.Location = new System.Drawing.Point(88, 4);
            this.m_ComboSpecies.Name = "m_ComboSpecies";
            this.m_ComboSpecies.Size = new System.Drawing.Size(144, 21);
            this.m_ComboSpecies.TabIndex = 1;
            this.m_ComboSpecies.Text = "comboBox1";
            this.m_ComboSpecies.SelectedIndexChanged += new System.EventHandler(this.m_ComboSpecies_SelectedIndexChanged);
            // 
            // m_TextSpeciesName
            // 
            this.m_TextSpeciesName.Location = new System.Drawing.Point(240, 4);
            this.m_TextSpeciesName.Name = "m_TextSpeciesName";
            this.m_TextSpeciesName.Size = new System.Drawing.Size(212, 20);
            this.m_TextSpeciesName.TabIndex = 2;
            this.m_TextSpeciesName.Text = "";
            this.m_TextSpeciesName.TextChanged += new System.EventHandler(this.m_TextSpeciesName_TextChanged);
            // 
            // m_LabelBody
            // 
            this.m_LabelBody.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelBody.Location = new System.Drawing.Point(8, 36);
            this.m_LabelBody.Name = "m_LabelBody";
            this.m_LabelBody.Size = new System.Drawing.Size(68, 16);
            this.m_LabelBody.TabIndex = 3;
            this.m_LabelBody.Text = "Body Form:";
            // 
            // m_ComboBody
            // 
            this.m_ComboBody.Items.AddRange(new object[] {
                                                             "humanoid",
                                                             "quadruped",
                                                             "avian",
                                                             "serpentine",
                                                             "variable",
                                                             "n/a"});
            this.m_ComboBody.Location = new System.Drawing.Point(88, 32);
            this.m_ComboBody.Name = "m_ComboBody";
            this.m_ComboBody.Size = new System.Drawing.Size(144, 21);
            this.m_ComboBody.TabIndex = 4;
            this.m_ComboBody.Text = "comboBox1";
            this.m_ComboBody.SelectedIndexChanged += new System.EventHandler(this.m_ComboBody_SelectedIndexChanged);
            // 
            // m_CheckHasWings
            // 
            this.m_CheckHasWings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_CheckHasWings.Location = new System.Drawing.Point(260, 104);
            this.m_CheckHasWings.Name = "m_CheckHasWings";
            this.m_CheckHasWings.Size = new System.Drawing.Size(84, 20);
            this.m_CheckHasWings.TabIndex = 5;
            this.m_CheckHasWings.Text = "Has Wings";
            this.m_CheckHasWings.Visible = false;
            this.m_CheckHasWings.CheckedChanged += new System.EventHandler(this.m_CheckHasWings_CheckedChanged);
            // 
            // m_CheckHasTail
            // 
            this.m_CheckHasTail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_CheckHasTail.Location = new System.Drawing.Point(272, 144);
            this.m_CheckHasTail.Name = "m_CheckHasTail";
            this.m_CheckHasTail.Size = new System.Drawing.Size(64, 20);
            this.m_CheckHasTail.TabIndex = 6;
            this.m_CheckHasTail.Text = "Has Tail";
            this.m_CheckHasTail.Visible = false;
            this.m_CheckHasTail.CheckedChanged += new System.EventHandler(this.m_CheckHasTail_CheckedChanged);
            // 
            // m_LabelHandedness
            // 
            this.m_LabelHandedness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelHandedness.Location = new System.Drawing.Point(8, 64);
            this.m_LabelHandedness.Name = "m_LabelHandedness";
            this.m_LabelHandedness.Size = new System.Drawing.Size(74, 16);
            this.m_LabelHandedness.TabIndex = 7;
            this.m_LabelHandedness.Text = "Handedness:";
            // 
            // m_ComboHandedness
            // 
            this.m_ComboHandedness.Items.AddRange(new object[] {
                                                                   "left",
                                                                   "right",
                                                                   "ambidextrous",
                                                                   "n/a"});
            this.m_ComboHandedness.Location = new System.Drawing.Point(88, 60);
            this.m_ComboHandedness.Name = "m_ComboHandedness";
            this.m_ComboHandedness.Size = new System.Drawing.Size(144, 21);
            this.m_ComboHandedness.TabIndex = 8;
            this.m_ComboHandedness.Text = "comboBox1";
            this.m_ComboHandedness.SelectedIndexChanged += new System.EventHandler(this.m_ComboHandedness_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(8, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Height (inch):";
            // 
            // m_NumHeight
            // 
            this.m_NumHeight.Location = new System.Drawing.Point(88, 88);
            this.m_NumHeight.Maximum = new System.Decimal(new int[] {
                                                                        1000,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_NumHeight.Minimum = new System.Decimal(new int[] {
                                                                        1,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_NumHeight.Name = "m_NumHeight";
            this.m_NumHeight.Size = new System.Drawing.Size(56, 20);
            this.m_NumHeight.TabIndex = 10;
            this.m_NumHeight.Value = new System.Decimal(new int[] {
                                                                      1,
                                                                      0,
                                                                      0,
                                                                      0});
            this.m_NumHeight.ValueChanged += new System.EventHandler(this.m_NumHeight_ValueChanged);
            // 
            // m_LabelFrame
            // 
            this.m_LabelFrame.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelFrame.Location = new System.Drawing.Point(8, 116);
            this.m_LabelFrame.Name = "m_LabelFrame";
            this.m_LabelFrame.Size = new System.Drawing.Size(48, 16);
            this.m_LabelFrame.TabIndex = 11;
            this.m_LabelFrame.Text = "Frame:";
            // 
            // m_NumFrame
            // 
            this.m_NumFrame.Location = new System.Drawing.Point(88, 112);
            this.m_NumFrame.Maximum = new System.Decimal(new int[] {
                                                                       1000,
                                                                       0,
                                                                       0,
                                                                       0});
            this.m_NumFrame.Minimum = new System.Decimal(new int[] {
                                                                       1,
                                                                       0,
                                                                       0,
                                                                       0});
            this.m_NumFrame.Name = "m_NumFrame";
            this.m_NumFrame.Size = new System.Drawing.Size(56, 20);
            this.m_NumFrame.TabIndex = 12;
            this.m_NumFrame.Value = new System.Decimal(new int[] {
                                                                     1,
                                                                     0,
                                                                     0,
                                                                     0});
            this.m_NumFrame.ValueChanged += new System.EventHandler(this.m_NumFrame_ValueChanged);
            // 
            // m_LabelFramDesc
            // 
            this.m_LabelFramDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_LabelFramDesc.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelFramDesc.Location = new System.Drawing.Point(156, 112);
            this.m_LabelFramDesc.Name = "m_LabelFramDesc";
            this.m_LabelFramDesc.Size = new System.Drawing.Size(76, 20);
            this.m_LabelFramDesc.TabIndex = 13;
            this.m_LabelFramDesc.Text = "Frame";
            this.m_LabelFramDesc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_LabelWeight
            // 
            this.m_LabelWeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelWeight.Location = new System.Drawing.Point(8, 140);
            this.m_LabelWeight.Name = "m_LabelWeight";
            this.m_LabelWeight.Size = new System.Drawing.Size(48, 16);
            this.m_LabelWeight.TabIndex = 14;
            this.m_LabelWeight.Text = "Weight:";
            // 
            // m_NumWeight
            // 
            this.m_NumWeight.Location = new System.Drawing.Point(176, 136);
            this.m_NumWeight.Maximum = new System.Decimal(new int[] {
                                                                        1000,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_NumWeight.Name = "m_NumWeight";
            this.m_NumWeight.Size = new System.Drawing.Size(56, 20);
            this.m_NumWeight.TabIndex = 15;
            this.m_NumWeight.ValueChanged += new System.EventHandler(this.m_NumWeight_ValueChanged);
            // 
            // m_CheckCalcWeight
            // 
            this.m_CheckCalcWeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_CheckCalcWeight.Location = new System.Drawing.Point(88, 140);
            this.m_CheckCalcWeight.Name = "m_CheckCalcWeight";
            this.m_CheckCalcWeight.Size = new System.Drawing.Size(80, 16);
            this.m_CheckCalcWeight.TabIndex = 16;
            this.m_CheckCalcWeight.Text = "calculated";
            this.m_CheckCalcWeight.CheckedChanged += new System.EventHandler(this.m_CheckCalcWeight_CheckedChanged);
            // 
            // m_CheckCalcSize
            // 
            this.m_CheckCalcSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_CheckCalcSize.Location = new System.Drawing.Point(88, 164);
            this.m_CheckCalcSize.Name = "m_CheckCalcSize";
            this.m_CheckCalcSize.Size = new System.Drawing.Size(80, 16);
            this.m_CheckCalcSize.TabIndex = 19;
            this.m_CheckCalcSize.Text = "calculated";
            this.m_CheckCalcSize.CheckedChanged += new System.EventHandler(this.m_CheckCalcSize_CheckedChanged);
            // 
            // m_NumSize
            // 
            this.m_NumSize.Location = new System.Drawing.Point(176, 160);
            this.m_NumSize.Maximum = new System.Decimal(new int[] {
                                                                      1000,
                                                                      0,
                                                                      0,
                                                                      0});
            this.m_NumSize.Name = "m_NumSize";
            this.m_NumSize.Size = new System.Drawing.Size(56, 20);
            this.m_NumSize.TabIndex = 18;
            this.m_NumSize.ValueChanged += new System.EventHandler(this.m_NumSize_ValueChanged);
            // 
            // m_LabelSize
            // 
            this.m_LabelSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_LabelSize.Location = new System.Drawing.Point(8, 164);
            this.m_LabelSize.Name = "m_LabelSize";
            this.m_LabelSize.Size = new System.Drawing.Size(40, 16);
            this.m_LabelSize.TabIndex = 17;
            this.m_LabelSize.Text = "Size:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.m_ComboEyeColor,
                                                                                    this.m_LabelEyeColor,
                                                                                    this.m_ComboHairColor,
                                                                                    this.m_LabelHairColor,
                                                                                    this.m_ComboComplexion,
                                                                                    this.m_LabelComplexion,
                                                                                    this.m_CheckAdditional});
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 188);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 128);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Additional";
            // 
            // m_ComboEyeColor
            // 
            this.m_ComboEyeColor.Items.AddRange(new object[] {
                                                                 "brown",
                                                                 "hazel",
                                                                 "blue",
                                                                 "grey",
                                                                 "green",
                                                                 "violet",
                                                                 "yellow"});
            this.m_ComboEyeColor.Location = new System.Drawing.Point(80, 96);
            this.m_ComboEyeColor.Name = "m_ComboEyeColor";
            this.m_ComboEyeColor.Size = new System.Drawing.Size(136, 21);
            this.m_ComboEyeColor.TabIndex = 6;
            this.m_ComboEyeColor.Text = "comboBox2";
            this.m_ComboEyeColor.TextChanged += new System.EventHandler(this.m_ComboEyeColor_TextChanged);
            // 
            // m_LabelEyeColor
            // 
            this.m_LabelEyeColor.Location = new System.Drawing.Point(4, 100);
            this.m_LabelEyeColor.Name = "m_LabelEyeColor";
            this.m_LabelEyeColor.Size = new System.Drawing.Size(68, 16);
            this.m_LabelEyeColor.TabIndex = 5;
            this.m_LabelEyeColor.Text = "Eye Color:";
            // 
            // m_ComboHairColor
            // 
            this.m_ComboHairColor.Items.AddRange(new object[] {
                                                                  "black",
                                                                  "brown",
                                                                  "red",
                                                                  "auburn",
                                                                  "dark blonde",
                                                                  "blonde",
                                                                  "white",
                                                                  "grey",
                                                                  "tawny"});
            this.m_ComboHairColor.Location = new System.Drawing.Point(80, 68);
            this.m_ComboHairColor.Name = "m_ComboHairColor";
            this.m_ComboHairColor.Size = new System.Drawing.Size(136, 21);
            this.m_ComboHairColor.TabIndex = 4;
            this.m_ComboHairColor.Text = "comboBox2";
            this.m_ComboHairColor.TextChanged += new System.EventHandler(this.m_ComboHairColor_TextChanged);
            // 
            // m_LabelHairColor
            // 
            this.m_LabelHairColor.Location = new System.Drawing.Point(4, 72);
            this.m_LabelHairColor.Name = "m_LabelHairColor";
            this.m_LabelHairColor.Size = new System.Drawing.Size(68, 16);
            this.m_LabelHairColor.TabIndex = 3;
            this.m_LabelHairColor.Text = "Hair Color:";
            // 
            // m_ComboComplexion
            // 
            this.m_ComboComplexion.Items.AddRange(new object[] {
                                                                   "pallid",
                                                                   "fair",
                                                                   "medium",
                                                                   "dark",
                                                                   "black"});
            this.m_ComboComplexion.Location = new System.Drawing.Point(80, 40);
            this.m_ComboComplexion.Name = "m_ComboComplexion";
            this.m_ComboComplexion.Size = new System.Drawing.Size(136, 21);
            this.m_ComboComplexion.TabIndex = 2;
            this.m_ComboComplexion.Text = "comboBox2";
            this.m_ComboComplexion.TextChanged += new System.EventHandler(this.m_ComboComplexion_TextChanged);
            // 
            // m_LabelComplexion
            // 
            this.m_LabelComplexion.Location = new System.Drawing.Point(4, 44);
            this.m_LabelComplexion.Name = "m_LabelComplexion";
            this.m_LabelComplexion.Size = new System.Drawing.Size(68, 16);
            this.m_LabelComplexion.TabIndex = 1;
            this.m_LabelComplexion.Text = "Complexion:";
            // 
            // m_CheckAdditional
            // 
            this.m_CheckAdditional.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_CheckAdditional.Location = new System.Drawing.Point(80, 16);
            this.m_CheckAdditional.Name = "m_CheckAdditional";
            this.m_CheckAdditional.Size = new System.Drawing.Size(132, 20);
            this.m_CheckAdditional.TabIndex = 0;
            this.m_CheckAdditional.Text = "Additional Descriptions";
            this.m_CheckAdditional.CheckedChanged += new System.EventHandler(this.m_CheckAdditional_CheckedChanged);
            // 
            // AppearanceSectionCtrl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox1,
                                                                          this.m_CheckCalcSize,
                                                                          this.m_NumSize,
                                                                          this.m_LabelSize,
                                                                          this.m_CheckCalcWeight,
                                                                          this.m_NumWeight,
                                                                          this.m_LabelWeight,
                                                                          this.m_LabelFramDesc,
                                                                          this.m_NumFrame,
                                                                          this.m_LabelFrame,
                                                                          this.m_NumHeight,
                                                                          this.label1,
                                                                          this.m_ComboHandedness,
                                                                          this.m_LabelHandedness,
                                                                          this.m_CheckHasTail,
                                                                          this.m_CheckHasWings,
                                                                          this.m_ComboBody,
                                                                          this.m_LabelBody,
                                                                          this.m_TextSpeciesName,
                                                                          this.m_ComboSpecies,
                                                                          this.m_LabelSpecies});
            this.Name = "AppearanceSectionCtrl";
            this.Size = new System.Drawing.Size(648, 348);
            ((System.ComponentModel.ISupportInitialize)(this.m_NumHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_NumSize)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #endregion


        #region UI_to_chara_updaters
        private void m_ComboSpecies_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The selected index is cast straight to Species, so the order of the designer's
            // species list has to match the enum values.
            m_IAppearance.Species = (Species)m_ComboSpecies.SelectedIndex;
        }

        private void m_TextSpeciesName_TextChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.SpeciesName = m_TextSpeciesName.Text;
                    }

        /// <summary>
        /// This cast relies on the constructor having replaced the designer strings with
        /// BodyTypeTable objects.
        /// </summary>
        private void m_ComboBody_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.BodyTypeTable = (BodyTypeTable)m_ComboBody.SelectedItem;
        }

        private void m_CheckHasWings_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void m_CheckHasTail_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void m_ComboHandedness_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Same position-to-enum mapping as species; the list order left, right, ambidextrous,
            // n/a must match the Handedness values.
            m_IAppearance.Handedness = (Handedness)m_ComboHandedness.SelectedIndex;
        }

        private void m_NumHeight_ValueChanged(object sender, System.EventArgs e)
        {
            // Converted from decimal to the float the appearance stores.
            m_IAppearance.Height = (float)m_NumHeight.Value;
        }

        private void m_NumFrame_ValueChanged(object sender, System.EventArgs e)
        {
            // Frame is stored as a short; the NumericUpDown limits it to 1 to 1000, which fits.
            m_IAppearance.Frame = (short)m_NumFrame.Value;
        }

        private void m_CheckCalcWeight_CheckedChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.IsWeightCalculated = m_CheckCalcWeight.Checked;
        }

        private void m_NumWeight_ValueChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.Weight = (float)m_NumWeight.Value;
        }

        private void m_CheckCalcSize_CheckedChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.IsSizeCalculated = m_CheckCalcSize.Checked;
        }

        private void m_NumSize_ValueChanged(object sender, System.EventArgs e)
        {
            // Size is stored as a short, unlike Weight, which is a float.
            m_IAppearance.Size = (short)m_NumSize.Value;
        }

        private void m_CheckAdditional_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes only the flag; the three color combos are enabled or disabled by UpdateForm
            // on the next refresh.
            m_IAppearance.HasHumanAppearance = m_CheckAdditional.Checked;
        }


        /// <summary>
        /// TextChanged fires on every keystroke as well as on a list pick, so each partial text is
        /// written to the appearance.
        /// </summary>
        private void m_ComboComplexion_TextChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.Complexion = m_ComboComplexion.Text;
        }

        private void m_ComboHairColor_TextChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.HairColor = m_ComboHairColor.Text;
        }

        private void m_ComboEyeColor_TextChanged(object sender, System.EventArgs e)
        {
            m_IAppearance.EyeColor = m_ComboEyeColor.Text;
        }
        #endregion

        #region ICharacterSectionControl Members

        /// <summary>
        /// The name of the pane.
        /// </summary>
        public string TabName
        {
            // The fixed caption under which this section is shown.
            get{ return "Appearance"; }
        }

        /// <summary>
        /// Sets the character.
        /// </summary>
        public BaseCharacter Character
        {
            get{ return m_Character; }
            // The old character is unsubscribed before replacement so it no longer refreshes this
            // control; removing with a new delegate works because delegates compare equal when
            // target and method match.
            set
            {
                if ( m_Character != null ) 
                {
					m_Character.Changed -= new CharacterChangedEvent(m_Character_Changed);
                }
                m_Character = value;
                if ( m_Character != null ) 
                {
					m_Character.Changed += new CharacterChangedEvent(m_Character_Changed);
                }
                // The as cast yields null instead of throwing when the character does not
                // implement IAppearance.
                m_IAppearance = m_Character as IAppearance;
                // Refreshes at once, so the controls show the new character without waiting for a
                // Changed event.
                UpdateForm( );

            }
        }

        public int SequenceNr
        {
            get
            {
                return 700;
            }
        }
        #endregion

        /// <summary>
        /// Every change to the character re-runs the whole UpdateForm, whatever the event arguments
        /// say, and the inequality guards there leave unchanged controls alone.
        /// </summary>
        private void m_Character_Changed(object sender, CharacterChangedEventArgs e)
        {
            UpdateForm();
        }


	}
}
