/*
 * A modal dialog for editing one skill: its name, type, three attributes, five sunsign and
 * modifier pairs, opening mastery level, penalty flags and an automatic-start flag. The input
 * controls are public, so the caller can fill them before showing the dialog and read them back
 * afterwards; OK and Cancel only set DialogResult. The sunsign combos list their names
 * alphabetically, and the two static methods convert between a sunsign's sequence number and its
 * combo index.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Rennodex.HMGold
{
	/// <summary>
	/// Summary description for SkillDefinitionDlg.
	/// </summary>
	public class SkillDefinitionDlg : Form
	{
		private Label LabelName;
		private Label LabelType;

		/// <summary>
		/// DropDownList style accepts no typed text, so SelectedIndex into the nine fixed types is
		/// the value to set and read.
		/// </summary>
		public ComboBox ComboType;

		private GroupBox GroupAttributes;

		/// <summary>
		/// These combos keep the default editable style, so their text need not match any of the
		/// fifteen attributes and SelectedIndex can be -1.
		/// </summary>
		public ComboBox ComboAttribute1;
		public ComboBox ComboAttribute2;
		public ComboBox ComboAttribute3;

		private GroupBox GroupSunsign;

		/// <summary>
		/// Each numeric box pairs with the combo on its row and is limited to -5 through 5; the
		/// Minimum decimal uses the sign flag to make 5 negative.
		/// </summary>
		public NumericUpDown NumericSunsign1;
		public ComboBox ComboSunsign1;
		public NumericUpDown NumericSunsign2;
		public ComboBox ComboSunsign2;
		public NumericUpDown NumericSunsign3;
		public ComboBox ComboSunsign3;
		public NumericUpDown NumericSunsign4;
		public ComboBox ComboSunsign4;
		public NumericUpDown NumericSunsign5;
		public ComboBox ComboSunsign5;

		private Label LabelOML;
		/// <summary>
		/// Accepts 0 through 12; the minimum stays at its default of 0.
		/// </summary>
		public NumericUpDown NumericOML;

		private GroupBox GroupPenalties;
		public CheckBox CheckEncumbrance;
		public CheckBox CheckFatigue;
		public CheckBox CheckInjuries;

		private PictureBox PictureLine;
		private Button ButtonOK;
		private Button ButtonCancel;
		public TextBox TextName;
		public CheckBox CheckAutomatic;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SkillDefinitionDlg()
		{
			// Must run first, because every control field is null until it does.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Maps a sunsign's position in sequence (0-11) to its index in the alphabetical list the
		/// sunsign combo boxes show, so the result can be used as a SelectedIndex. For example,
		/// sequence 0 gives 11, the last entry. None (12) gives -1, no selection; any other value
		/// outside 0-11 throws.
		/// </summary>
		static public int SunsignSequenceToAlpha(int i)
		{
			switch(i)
			{
				case 0: return 11;
				case 1: return 2;
				case 2: return 3;
				case 3: return 0;
				case 4: return 1;
				case 5: return 7;
				case 6: return 4;
				case 7: return 10;
				case 8: return 9;
				case 9: return 8;
				case 10: return 6;
				case 11: return 5;
				case 12: return -1;
				// Example: 13 reaches this throw, so input outside 0-12 must be checked or caught
				// by the caller.
				default: throw new Exception("unknown Sunsign");
			}
		}

		/// <summary>
		/// Exact inverse of SunsignSequenceToAlpha: AlphaToSequence(SequenceToAlpha(i)) == i for
		/// every i in 0-12. The two tables must be changed together, and also whenever the combo
		/// item order changes.
		/// </summary>
		static public int SunsignAlphaToSequence(int i)
		{
			switch(i)
			{
				case 0: return 3;
				case 1: return 4;
				case 2: return 1;
				case 3: return 2;
				case 4: return 6;
				case 5: return 11;
				case 6: return 10;
				case 7: return 5;
				case 8: return 9;
				case 9: return 8;
				case 10: return 7;
				case 11: return 0;
				// Example: SelectedIndex 0, the first alphabetical name, maps back to sequence 3.
				case -1: return 12;
				default: throw new Exception("unknown Sunsign");
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextName = new System.Windows.Forms.TextBox();
			this.LabelName = new System.Windows.Forms.Label();
			this.LabelType = new System.Windows.Forms.Label();
			this.ComboType = new System.Windows.Forms.ComboBox();
			this.GroupAttributes = new System.Windows.Forms.GroupBox();
			this.ComboAttribute3 = new System.Windows.Forms.ComboBox();
			this.ComboAttribute2 = new System.Windows.Forms.ComboBox();
			this.ComboAttribute1 = new System.Windows.Forms.ComboBox();
			this.GroupSunsign = new System.Windows.Forms.GroupBox();
			this.NumericSunsign5 = new System.Windows.Forms.NumericUpDown();
			this.ComboSunsign5 = new System.Windows.Forms.ComboBox();
			this.NumericSunsign4 = new System.Windows.Forms.NumericUpDown();
			this.ComboSunsign4 = new System.Windows.Forms.ComboBox();
			this.NumericSunsign3 = new System.Windows.Forms.NumericUpDown();
			this.ComboSunsign3 = new System.Windows.Forms.ComboBox();
			this.NumericSunsign2 = new System.Windows.Forms.NumericUpDown();
			this.ComboSunsign2 = new System.Windows.Forms.ComboBox();
			this.NumericSunsign1 = new System.Windows.Forms.NumericUpDown();
			this.ComboSunsign1 = new System.Windows.Forms.ComboBox();
			this.LabelOML = new System.Windows.Forms.Label();
			this.NumericOML = new System.Windows.Forms.NumericUpDown();
			this.GroupPenalties = new System.Windows.Forms.GroupBox();
			this.CheckInjuries = new System.Windows.Forms.CheckBox();
			this.CheckFatigue = new System.Windows.Forms.CheckBox();
			this.CheckEncumbrance = new System.Windows.Forms.CheckBox();
			this.PictureLine = new System.Windows.Forms.PictureBox();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.CheckAutomatic = new System.Windows.Forms.CheckBox();
			this.GroupAttributes.SuspendLayout();
			this.GroupSunsign.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericOML)).BeginInit();
			this.GroupPenalties.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextName
			// 
			this.TextName.Location = new System.Drawing.Point(44, 4);
			this.TextName.Name = "TextName";
			this.TextName.Size = new System.Drawing.Size(216, 20);
			this.TextName.TabIndex = 1;
			this.TextName.Text = "Name";
			// 
			// LabelName
			// 
			this.LabelName.Location = new System.Drawing.Point(8, 8);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(36, 16);
			this.LabelName.TabIndex = 0;
			this.LabelName.Text = "Name";
			// 
			// LabelType
			// 
			this.LabelType.Location = new System.Drawing.Point(364, 8);
			this.LabelType.Name = "LabelType";
			this.LabelType.Size = new System.Drawing.Size(36, 16);
			this.LabelType.TabIndex = 2;
			this.LabelType.Text = "Type";
			// 
			// ComboType
			// 
			this.ComboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboType.Items.AddRange(new object[] {
															"Physical",
															"Communication",
															"Language",
															"Script",
															"Craft",
															"Combat",
															"Psionics",
															"Magic",
															"Ritual"});
			this.ComboType.Location = new System.Drawing.Point(400, 4);
			this.ComboType.MaxDropDownItems = 12;
			this.ComboType.Name = "ComboType";
			this.ComboType.Size = new System.Drawing.Size(121, 21);
			this.ComboType.TabIndex = 3;
			// 
			// GroupAttributes
			// 
			this.GroupAttributes.Controls.Add(this.ComboAttribute3);
			this.GroupAttributes.Controls.Add(this.ComboAttribute2);
			this.GroupAttributes.Controls.Add(this.ComboAttribute1);
			this.GroupAttributes.Location = new System.Drawing.Point(8, 36);
			this.GroupAttributes.Name = "GroupAttributes";
			this.GroupAttributes.Size = new System.Drawing.Size(144, 116);
			this.GroupAttributes.TabIndex = 4;
			this.GroupAttributes.TabStop = false;
			this.GroupAttributes.Text = "Skill Attributes";
			// 
			// ComboAttribute3
			// 
			this.ComboAttribute3.Items.AddRange(new object[] {
																 "Strength",
																 "Endurance",
																 "Dexterity",
																 "Agility",
																 "Intelligence",
																 "Aura",
																 "Will",
																 "Speed",
																 "Eyesight",
																 "Hearing",
																 "Smell/Taste",
																 "Touch",
																 "Voice",
																 "Morality",
																 "Comeliness"});
			this.ComboAttribute3.Location = new System.Drawing.Point(12, 84);
			this.ComboAttribute3.MaxDropDownItems = 15;
			this.ComboAttribute3.Name = "ComboAttribute3";
			this.ComboAttribute3.Size = new System.Drawing.Size(121, 21);
			this.ComboAttribute3.TabIndex = 2;
			this.ComboAttribute3.Text = "comboBox1";
			// 
			// ComboAttribute2
			// 
			this.ComboAttribute2.ItemHeight = 13;
			this.ComboAttribute2.Items.AddRange(new object[] {
																 "Strength",
																 "Endurance",
																 "Dexterity",
																 "Agility",
																 "Intelligence",
																 "Aura",
																 "Will",
																 "Speed",
																 "Eyesight",
																 "Hearing",
																 "Smell/Taste",
																 "Touch",
																 "Voice",
																 "Morality",
																 "Comeliness"});
			this.ComboAttribute2.Location = new System.Drawing.Point(12, 52);
			this.ComboAttribute2.MaxDropDownItems = 15;
			this.ComboAttribute2.Name = "ComboAttribute2";
			this.ComboAttribute2.Size = new System.Drawing.Size(121, 21);
			this.ComboAttribute2.TabIndex = 1;
			this.ComboAttribute2.Text = "comboBox1";
			// 
			// ComboAttribute1
			// 
			this.ComboAttribute1.ItemHeight = 13;
			this.ComboAttribute1.Items.AddRange(new object[] {
																 "Strength",
																 "Endurance",
																 "Dexterity",
																 "Agility",
																 "Intelligence",
																 "Aura",
																 "Will",
																 "Speed",
																 "Eyesight",
																 "Hearing",
																 "Smell/Taste",
																 "Touch",
																 "Voice",
																 "Morality",
																 "Comeliness"});
			this.ComboAttribute1.Location = new System.Drawing.Point(12, 20);
			this.ComboAttribute1.MaxDropDownItems = 15;
			this.ComboAttribute1.Name = "ComboAttribute1";
			this.ComboAttribute1.Size = new System.Drawing.Size(121, 21);
			this.ComboAttribute1.TabIndex = 0;
			this.ComboAttribute1.Text = "comboBox1";
			// 
			// GroupSunsign
			// 
			this.GroupSunsign.Controls.Add(this.NumericSunsign5);
			this.GroupSunsign.Controls.Add(this.ComboSunsign5);
			this.GroupSunsign.Controls.Add(this.NumericSunsign4);
			this.GroupSunsign.Controls.Add(this.ComboSunsign4);
			this.GroupSunsign.Controls.Add(this.NumericSunsign3);
			this.GroupSunsign.Controls.Add(this.ComboSunsign3);
			this.GroupSunsign.Controls.Add(this.NumericSunsign2);
			this.GroupSunsign.Controls.Add(this.ComboSunsign2);
			this.GroupSunsign.Controls.Add(this.NumericSunsign1);
			this.GroupSunsign.Controls.Add(this.ComboSunsign1);
			this.GroupSunsign.Location = new System.Drawing.Point(164, 36);
			this.GroupSunsign.Name = "GroupSunsign";
			this.GroupSunsign.Size = new System.Drawing.Size(200, 164);
			this.GroupSunsign.TabIndex = 5;
			this.GroupSunsign.TabStop = false;
			this.GroupSunsign.Text = "Sunsigns";
			// 
			// NumericSunsign5
			// 
			this.NumericSunsign5.Location = new System.Drawing.Point(140, 132);
			this.NumericSunsign5.Maximum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			0});
			this.NumericSunsign5.Minimum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			-2147483648});
			this.NumericSunsign5.Name = "NumericSunsign5";
			this.NumericSunsign5.Size = new System.Drawing.Size(52, 20);
			this.NumericSunsign5.TabIndex = 9;
			// 
			// ComboSunsign5
			// 
			this.ComboSunsign5.Items.AddRange(new object[] {
															   "Ahnu",
															   "Angberelius",
															   "Aralius",
															   "Feneri",
															   "Hirin",
															   "Lado",
															   "Masara",
															   "Nadai",
															   "Skorus",
															   "Tai",
															   "Tarael",
															   "Ulandus"});
			this.ComboSunsign5.Location = new System.Drawing.Point(8, 132);
			this.ComboSunsign5.MaxDropDownItems = 13;
			this.ComboSunsign5.Name = "ComboSunsign5";
			this.ComboSunsign5.Size = new System.Drawing.Size(121, 21);
			this.ComboSunsign5.TabIndex = 8;
			this.ComboSunsign5.Text = "Sunsign";
			// 
			// NumericSunsign4
			// 
			this.NumericSunsign4.Location = new System.Drawing.Point(140, 104);
			this.NumericSunsign4.Maximum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			0});
			this.NumericSunsign4.Minimum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			-2147483648});
			this.NumericSunsign4.Name = "NumericSunsign4";
			this.NumericSunsign4.Size = new System.Drawing.Size(52, 20);
			this.NumericSunsign4.TabIndex = 7;
			// 
			// ComboSunsign4
			// 
			this.ComboSunsign4.Items.AddRange(new object[] {
															   "Ahnu",
															   "Angberelius",
															   "Aralius",
															   "Feneri",
															   "Hirin",
															   "Lado",
															   "Masara",
															   "Nadai",
															   "Skorus",
															   "Tai",
															   "Tarael",
															   "Ulandus"});
			this.ComboSunsign4.Location = new System.Drawing.Point(8, 104);
			this.ComboSunsign4.MaxDropDownItems = 13;
			this.ComboSunsign4.Name = "ComboSunsign4";
			this.ComboSunsign4.Size = new System.Drawing.Size(121, 21);
			this.ComboSunsign4.TabIndex = 6;
			this.ComboSunsign4.Text = "Sunsign";
			// 
			// NumericSunsign3
			// 
			this.NumericSunsign3.Location = new System.Drawing.Point(140, 76);
			this.NumericSunsign3.Maximum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			0});
			this.NumericSunsign3.Minimum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			-2147483648});
			this.NumericSunsign3.Name = "NumericSunsign3";
			this.NumericSunsign3.Size = new System.Drawing.Size(52, 20);
			this.NumericSunsign3.TabIndex = 5;
			// 
			// ComboSunsign3
			// 
			this.ComboSunsign3.Items.AddRange(new object[] {
															   "Ahnu",
															   "Angberelius",
															   "Aralius",
															   "Feneri",
															   "Hirin",
															   "Lado",
															   "Masara",
															   "Nadai",
															   "Skorus",
															   "Tai",
															   "Tarael",
															   "Ulandus"});
			this.ComboSunsign3.Location = new System.Drawing.Point(8, 76);
			this.ComboSunsign3.MaxDropDownItems = 13;
			this.ComboSunsign3.Name = "ComboSunsign3";
			this.ComboSunsign3.Size = new System.Drawing.Size(121, 21);
			this.ComboSunsign3.TabIndex = 4;
			this.ComboSunsign3.Text = "Sunsign";
			// 
			// NumericSunsign2
			// 
			this.NumericSunsign2.Location = new System.Drawing.Point(140, 48);
			this.NumericSunsign2.Maximum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			0});
			this.NumericSunsign2.Minimum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			-2147483648});
			this.NumericSunsign2.Name = "NumericSunsign2";
			this.NumericSunsign2.Size = new System.Drawing.Size(52, 20);
			this.NumericSunsign2.TabIndex = 3;
			// 
			// ComboSunsign2
			// 
			this.ComboSunsign2.Items.AddRange(new object[] {
															   "Ahnu",
															   "Angberelius",
															   "Aralius",
															   "Feneri",
															   "Hirin",
															   "Lado",
															   "Masara",
															   "Nadai",
															   "Skorus",
															   "Tai",
															   "Tarael",
															   "Ulandus"});
			this.ComboSunsign2.Location = new System.Drawing.Point(8, 48);
			this.ComboSunsign2.MaxDropDownItems = 13;
			this.ComboSunsign2.Name = "ComboSunsign2";
			this.ComboSunsign2.Size = new System.Drawing.Size(121, 21);
			this.ComboSunsign2.TabIndex = 2;
			this.ComboSunsign2.Text = "Sunsign";
			// 
			// NumericSunsign1
			// 
			this.NumericSunsign1.Location = new System.Drawing.Point(140, 20);
			this.NumericSunsign1.Maximum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			0});
			this.NumericSunsign1.Minimum = new System.Decimal(new int[] {
																			5,
																			0,
																			0,
																			-2147483648});
			this.NumericSunsign1.Name = "NumericSunsign1";
			this.NumericSunsign1.Size = new System.Drawing.Size(52, 20);
			this.NumericSunsign1.TabIndex = 1;
			// 
			// ComboSunsign1
			// 
			this.ComboSunsign1.Items.AddRange(new object[] {
															   "Ahnu",
															   "Angberelius",
															   "Aralius",
															   "Feneri",
															   "Hirin",
															   "Lado",
															   "Masara",
															   "Nadai",
															   "Skorus",
															   "Tai",
															   "Tarael",
															   "Ulandus"});
			this.ComboSunsign1.Location = new System.Drawing.Point(8, 20);
			this.ComboSunsign1.MaxDropDownItems = 13;
			this.ComboSunsign1.Name = "ComboSunsign1";
			this.ComboSunsign1.Size = new System.Drawing.Size(121, 21);
			this.ComboSunsign1.TabIndex = 0;
			this.ComboSunsign1.Text = "Sunsign";
			// 
			// LabelOML
			// 
			this.LabelOML.Location = new System.Drawing.Point(376, 136);
			this.LabelOML.Name = "LabelOML";
			this.LabelOML.Size = new System.Drawing.Size(92, 32);
			this.LabelOML.TabIndex = 7;
			this.LabelOML.Text = "Opening Mastery Level";
			// 
			// NumericOML
			// 
			this.NumericOML.Location = new System.Drawing.Point(468, 140);
			this.NumericOML.Maximum = new System.Decimal(new int[] {
																	   12,
																	   0,
																	   0,
																	   0});
			this.NumericOML.Name = "NumericOML";
			this.NumericOML.Size = new System.Drawing.Size(56, 20);
			this.NumericOML.TabIndex = 7;
			// 
			// GroupPenalties
			// 
			this.GroupPenalties.Controls.Add(this.CheckInjuries);
			this.GroupPenalties.Controls.Add(this.CheckFatigue);
			this.GroupPenalties.Controls.Add(this.CheckEncumbrance);
			this.GroupPenalties.Location = new System.Drawing.Point(376, 36);
			this.GroupPenalties.Name = "GroupPenalties";
			this.GroupPenalties.Size = new System.Drawing.Size(148, 96);
			this.GroupPenalties.TabIndex = 6;
			this.GroupPenalties.TabStop = false;
			this.GroupPenalties.Text = "Standard Penalties";
			// 
			// CheckInjuries
			// 
			this.CheckInjuries.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckInjuries.Location = new System.Drawing.Point(8, 64);
			this.CheckInjuries.Name = "CheckInjuries";
			this.CheckInjuries.Size = new System.Drawing.Size(64, 24);
			this.CheckInjuries.TabIndex = 2;
			this.CheckInjuries.Text = "Injuries";
			// 
			// CheckFatigue
			// 
			this.CheckFatigue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckFatigue.Location = new System.Drawing.Point(8, 40);
			this.CheckFatigue.Name = "CheckFatigue";
			this.CheckFatigue.Size = new System.Drawing.Size(72, 24);
			this.CheckFatigue.TabIndex = 1;
			this.CheckFatigue.Text = "Fatigue";
			// 
			// CheckEncumbrance
			// 
			this.CheckEncumbrance.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckEncumbrance.Location = new System.Drawing.Point(8, 16);
			this.CheckEncumbrance.Name = "CheckEncumbrance";
			this.CheckEncumbrance.Size = new System.Drawing.Size(96, 24);
			this.CheckEncumbrance.TabIndex = 0;
			this.CheckEncumbrance.Text = "Encumbrance";
			// 
			// PictureLine
			// 
			this.PictureLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PictureLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PictureLine.Location = new System.Drawing.Point(-4, 208);
			this.PictureLine.Name = "PictureLine";
			this.PictureLine.Size = new System.Drawing.Size(548, 4);
			this.PictureLine.TabIndex = 9;
			this.PictureLine.TabStop = false;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonOK.Location = new System.Drawing.Point(364, 222);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(76, 23);
			this.ButtonOK.TabIndex = 9;
			this.ButtonOK.Text = "OK";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonCancel.Location = new System.Drawing.Point(452, 222);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(76, 23);
			this.ButtonCancel.TabIndex = 10;
			this.ButtonCancel.Text = "Cancel";
			// 
			// CheckAutomatic
			// 
			this.CheckAutomatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckAutomatic.Location = new System.Drawing.Point(384, 172);
			this.CheckAutomatic.Name = "CheckAutomatic";
			this.CheckAutomatic.Size = new System.Drawing.Size(136, 24);
			this.CheckAutomatic.TabIndex = 8;
			this.CheckAutomatic.Text = "Automatic Start Skill";
			// 
			// SkillDefinitionDlg
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(538, 258);
			this.ControlBox = false;
			this.Controls.Add(this.CheckAutomatic);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.PictureLine);
			this.Controls.Add(this.GroupPenalties);
			this.Controls.Add(this.NumericOML);
			this.Controls.Add(this.LabelOML);
			this.Controls.Add(this.GroupSunsign);
			this.Controls.Add(this.GroupAttributes);
			this.Controls.Add(this.ComboType);
			this.Controls.Add(this.LabelType);
			this.Controls.Add(this.LabelName);
			this.Controls.Add(this.TextName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SkillDefinitionDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Skill Definition";
			this.GroupAttributes.ResumeLayout(false);
			this.GroupSunsign.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericSunsign1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumericOML)).EndInit();
			this.GroupPenalties.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
