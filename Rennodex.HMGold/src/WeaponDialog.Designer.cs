using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rennodex.CharacterBase;
using ApplicationFramework;

namespace Rennodex.HMGold {
	public partial class WeaponDialog : System.Windows.Forms.Form {
		/// <summary>
		/// Builds every control; the decimal int arrays are lo, mid, hi, flags (sign bit set means
		/// negative).
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.m_BtnCancel = new System.Windows.Forms.Button();
			this.m_BtnOK = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.m_NumericQuality = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.m_NumericWeight = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.m_NumericValue = new System.Windows.Forms.NumericUpDown();
			this.m_TextName = new System.Windows.Forms.TextBox();
			this.m_NumericChance0 = new System.Windows.Forms.NumericUpDown();
			this.m_Label240 = new System.Windows.Forms.Label();
			this.m_DomainMod256 = new System.Windows.Forms.DomainUpDown();
			this.m_Label120 = new System.Windows.Forms.Label();
			this.m_DomainMod128 = new System.Windows.Forms.DomainUpDown();
			this.m_Label60 = new System.Windows.Forms.Label();
			this.m_DomainMod064 = new System.Windows.Forms.DomainUpDown();
			this.m_Label30 = new System.Windows.Forms.Label();
			this.m_DomainMod032 = new System.Windows.Forms.DomainUpDown();
			this.m_Label12 = new System.Windows.Forms.Label();
			this.m_DomainMod016 = new System.Windows.Forms.DomainUpDown();
			this.m_Label5 = new System.Windows.Forms.Label();
			this.m_DomainMod008 = new System.Windows.Forms.DomainUpDown();
			this.m_Label2 = new System.Windows.Forms.Label();
			this.m_DomainMod004 = new System.Windows.Forms.DomainUpDown();
			this.m_GroupADClass = new System.Windows.Forms.GroupBox();
			this.m_DomainDefenseClass = new System.Windows.Forms.DomainUpDown();
			this.m_LabelDefenseClass = new System.Windows.Forms.Label();
			this.m_NumericAttackClass = new System.Windows.Forms.NumericUpDown();
			this.m_LabelAttackClass = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_ComboSkillGroup = new System.Windows.Forms.ComboBox();
			this.m_CheckNatural = new System.Windows.Forms.CheckBox();
			this.m_NumericSecondaryHand = new System.Windows.Forms.NumericUpDown();
			this.m_NumericPrimaryHand = new System.Windows.Forms.NumericUpDown();
			this.m_LabelSecundary = new System.Windows.Forms.Label();
			this.m_LabelPrimary = new System.Windows.Forms.Label();
			this.m_LabelMagic = new System.Windows.Forms.Label();
			this.m_NumericMagic = new System.Windows.Forms.NumericUpDown();
			this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_CheckItemSet7 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet6 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet5 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet4 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet3 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet2 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet1 = new System.Windows.Forms.CheckBox();
			this.m_CheckItemSet0 = new System.Windows.Forms.CheckBox();
			this.m_TextSkillSpeciality = new System.Windows.Forms.TextBox();
			this.m_LabelSpeciality = new System.Windows.Forms.Label();
			this.m_LabelMinimalStrength = new System.Windows.Forms.Label();
			this.m_NumMinimalStrength = new System.Windows.Forms.NumericUpDown();
			this.m_LabelImpactMelee = new System.Windows.Forms.Label();
			this.m_ComboAspect0 = new System.Windows.Forms.ComboBox();
			this.m_ComboAspect1 = new System.Windows.Forms.ComboBox();
			this.m_ComboAspect2 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.m_NumericChance2 = new System.Windows.Forms.NumericUpDown();
			this.m_NumericChance1 = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_NumericMakeTime = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.m_ComboMakeSkill = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.m_NumericMakeMaterial = new System.Windows.Forms.NumericUpDown();
			this.m_CheckLongWeapon = new System.Windows.Forms.CheckBox();
			this.m_CheckHV004 = new System.Windows.Forms.CheckBox();
			this.m_LabelHV = new System.Windows.Forms.Label();
			this.m_CheckHV064 = new System.Windows.Forms.CheckBox();
			this.m_CheckHV128 = new System.Windows.Forms.CheckBox();
			this.m_CheckHV256 = new System.Windows.Forms.CheckBox();
			this.m_CheckHV008 = new System.Windows.Forms.CheckBox();
			this.m_CheckHV016 = new System.Windows.Forms.CheckBox();
			this.m_CheckHV032 = new System.Windows.Forms.CheckBox();
			this.m_CheckPrimaryHandWhenMounted = new System.Windows.Forms.CheckBox();
			this.m_NumericHVBlock = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.m_NumericLVBlock = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.m_NumDrawWight = new System.Windows.Forms.NumericUpDown();
			this.m_NumericMountedMalus = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.m_DomainRange256Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange128Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange064Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange032Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange016Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange008Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange004Impact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange256Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange128Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange064Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange032Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange016Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange008Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange004Impact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange256Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange128Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange064Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange032Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange016Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange008Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainRange004Impact0 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainMeleeImpact2 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainMeleeImpact1 = new System.Windows.Forms.DomainUpDown();
			this.m_DomainMeleeImpact0 = new System.Windows.Forms.DomainUpDown();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericQuality)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericWeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericChance0)).BeginInit();
			this.m_GroupADClass.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericAttackClass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericSecondaryHand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericPrimaryHand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMagic)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMinimalStrength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericChance2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericChance1)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMakeTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMakeMaterial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericHVBlock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericLVBlock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumDrawWight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMountedMalus)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_BtnCancel
			// 
			this.m_BtnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_BtnCancel.Location = new System.Drawing.Point(480, 40);
			this.m_BtnCancel.Name = "m_BtnCancel";
			this.m_BtnCancel.TabIndex = 12;
			this.m_BtnCancel.Text = "Cancel";
			// 
			// m_BtnOK
			// 
			this.m_BtnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.m_BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_BtnOK.Location = new System.Drawing.Point(480, 8);
			this.m_BtnOK.Name = "m_BtnOK";
			this.m_BtnOK.TabIndex = 11;
			this.m_BtnOK.Text = "OK";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(284, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 16);
			this.label3.TabIndex = 17;
			this.label3.Text = "Quality";
			// 
			// m_NumericQuality
			// 
			this.m_NumericQuality.Location = new System.Drawing.Point(332, 20);
			this.m_NumericQuality.Maximum = new System.Decimal(new int[] {
																			 20,
																			 0,
																			 0,
																			 0});
			this.m_NumericQuality.Minimum = new System.Decimal(new int[] {
																			 1,
																			 0,
																			 0,
																			 0});
			this.m_NumericQuality.Name = "m_NumericQuality";
			this.m_NumericQuality.Size = new System.Drawing.Size(72, 20);
			this.m_NumericQuality.TabIndex = 16;
			this.m_ToolTip.SetToolTip(this.m_NumericQuality, "What weapon qualita has the weapon?");
			this.m_NumericQuality.Value = new System.Decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Pounds";
			// 
			// m_NumericWeight
			// 
			this.m_NumericWeight.DecimalPlaces = 2;
			this.m_NumericWeight.Location = new System.Drawing.Point(60, 20);
			this.m_NumericWeight.Maximum = new System.Decimal(new int[] {
																			100000,
																			0,
																			0,
																			0});
			this.m_NumericWeight.Name = "m_NumericWeight";
			this.m_NumericWeight.Size = new System.Drawing.Size(72, 20);
			this.m_NumericWeight.TabIndex = 14;
			this.m_ToolTip.SetToolTip(this.m_NumericWeight, "What is the wight of the weapon?");
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(152, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "Pence";
			// 
			// m_NumericValue
			// 
			this.m_NumericValue.DecimalPlaces = 2;
			this.m_NumericValue.Location = new System.Drawing.Point(196, 20);
			this.m_NumericValue.Maximum = new System.Decimal(new int[] {
																		   100000,
																		   0,
																		   0,
																		   0});
			this.m_NumericValue.Name = "m_NumericValue";
			this.m_NumericValue.Size = new System.Drawing.Size(72, 20);
			this.m_NumericValue.TabIndex = 12;
			this.m_ToolTip.SetToolTip(this.m_NumericValue, "How many does the weapon cost?");
			// 
			// m_TextName
			// 
			this.m_TextName.Location = new System.Drawing.Point(8, 20);
			this.m_TextName.Name = "m_TextName";
			this.m_TextName.Size = new System.Drawing.Size(268, 20);
			this.m_TextName.TabIndex = 0;
			this.m_TextName.Text = "TextName";
			this.m_ToolTip.SetToolTip(this.m_TextName, "Name of the Weapon");
			this.m_TextName.Validating += new System.ComponentModel.CancelEventHandler(this.m_TextName_Validating);
			this.m_TextName.Validated += new System.EventHandler(this.m_TextName_Validated);
			// 
			// m_NumericChance0
			// 
			this.m_NumericChance0.Location = new System.Drawing.Point(156, 44);
			this.m_NumericChance0.Maximum = new System.Decimal(new int[] {
																			 6,
																			 0,
																			 0,
																			 0});
			this.m_NumericChance0.Name = "m_NumericChance0";
			this.m_NumericChance0.Size = new System.Drawing.Size(68, 20);
			this.m_NumericChance0.TabIndex = 5;
			this.m_NumericChance0.ValueChanged += new System.EventHandler(this.m_NumericChance0_ValueChanged);
			// 
			// m_Label240
			// 
			this.m_Label240.Location = new System.Drawing.Point(8, 236);
			this.m_Label240.Name = "m_Label240";
			this.m_Label240.Size = new System.Drawing.Size(36, 20);
			this.m_Label240.TabIndex = 48;
			this.m_Label240.Text = "< 256";
			this.m_Label240.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod256
			// 
			this.m_DomainMod256.Items.Add("+50");
			this.m_DomainMod256.Items.Add("+45");
			this.m_DomainMod256.Items.Add("+40");
			this.m_DomainMod256.Items.Add("+35");
			this.m_DomainMod256.Items.Add("+30");
			this.m_DomainMod256.Items.Add("+25");
			this.m_DomainMod256.Items.Add("+20");
			this.m_DomainMod256.Items.Add("+15");
			this.m_DomainMod256.Items.Add("+10");
			this.m_DomainMod256.Items.Add("+5");
			this.m_DomainMod256.Items.Add("0");
			this.m_DomainMod256.Items.Add("-5");
			this.m_DomainMod256.Items.Add("-10");
			this.m_DomainMod256.Items.Add("-15");
			this.m_DomainMod256.Items.Add("-20");
			this.m_DomainMod256.Items.Add("-25");
			this.m_DomainMod256.Items.Add("-30");
			this.m_DomainMod256.Items.Add("-35");
			this.m_DomainMod256.Items.Add("-40");
			this.m_DomainMod256.Items.Add("-45");
			this.m_DomainMod256.Items.Add("-50");
			this.m_DomainMod256.Items.Add("-55");
			this.m_DomainMod256.Items.Add("-60");
			this.m_DomainMod256.Items.Add("-65");
			this.m_DomainMod256.Items.Add("-70");
			this.m_DomainMod256.Items.Add("-75");
			this.m_DomainMod256.Items.Add("-80");
			this.m_DomainMod256.Items.Add("-85");
			this.m_DomainMod256.Items.Add("-90");
			this.m_DomainMod256.Items.Add("-95");
			this.m_DomainMod256.Items.Add("-100");
			this.m_DomainMod256.Items.Add("n/a");
			this.m_DomainMod256.Location = new System.Drawing.Point(72, 236);
			this.m_DomainMod256.Name = "m_DomainMod256";
			this.m_DomainMod256.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod256.TabIndex = 50;
			this.m_DomainMod256.Text = "n/a";
			this.m_DomainMod256.SelectedItemChanged += new System.EventHandler(this.m_DomainMod256_SelectedItemChanged);
			// 
			// m_Label120
			// 
			this.m_Label120.Location = new System.Drawing.Point(8, 212);
			this.m_Label120.Name = "m_Label120";
			this.m_Label120.Size = new System.Drawing.Size(36, 20);
			this.m_Label120.TabIndex = 42;
			this.m_Label120.Text = "< 128";
			this.m_Label120.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod128
			// 
			this.m_DomainMod128.Items.Add("+50");
			this.m_DomainMod128.Items.Add("+45");
			this.m_DomainMod128.Items.Add("+40");
			this.m_DomainMod128.Items.Add("+35");
			this.m_DomainMod128.Items.Add("+30");
			this.m_DomainMod128.Items.Add("+25");
			this.m_DomainMod128.Items.Add("+20");
			this.m_DomainMod128.Items.Add("+15");
			this.m_DomainMod128.Items.Add("+10");
			this.m_DomainMod128.Items.Add("+5");
			this.m_DomainMod128.Items.Add("0");
			this.m_DomainMod128.Items.Add("-5");
			this.m_DomainMod128.Items.Add("-10");
			this.m_DomainMod128.Items.Add("-15");
			this.m_DomainMod128.Items.Add("-20");
			this.m_DomainMod128.Items.Add("-25");
			this.m_DomainMod128.Items.Add("-30");
			this.m_DomainMod128.Items.Add("-35");
			this.m_DomainMod128.Items.Add("-40");
			this.m_DomainMod128.Items.Add("-45");
			this.m_DomainMod128.Items.Add("-50");
			this.m_DomainMod128.Items.Add("-55");
			this.m_DomainMod128.Items.Add("-60");
			this.m_DomainMod128.Items.Add("-65");
			this.m_DomainMod128.Items.Add("-70");
			this.m_DomainMod128.Items.Add("-75");
			this.m_DomainMod128.Items.Add("-80");
			this.m_DomainMod128.Items.Add("-85");
			this.m_DomainMod128.Items.Add("-90");
			this.m_DomainMod128.Items.Add("-95");
			this.m_DomainMod128.Items.Add("-100");
			this.m_DomainMod128.Items.Add("n/a");
			this.m_DomainMod128.Location = new System.Drawing.Point(72, 212);
			this.m_DomainMod128.Name = "m_DomainMod128";
			this.m_DomainMod128.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod128.TabIndex = 44;
			this.m_DomainMod128.Text = "n/a";
			this.m_DomainMod128.SelectedItemChanged += new System.EventHandler(this.m_DomainMod128_SelectedItemChanged);
			// 
			// m_Label60
			// 
			this.m_Label60.Location = new System.Drawing.Point(8, 188);
			this.m_Label60.Name = "m_Label60";
			this.m_Label60.Size = new System.Drawing.Size(36, 20);
			this.m_Label60.TabIndex = 36;
			this.m_Label60.Text = "< 64";
			this.m_Label60.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod064
			// 
			this.m_DomainMod064.Items.Add("+50");
			this.m_DomainMod064.Items.Add("+45");
			this.m_DomainMod064.Items.Add("+40");
			this.m_DomainMod064.Items.Add("+35");
			this.m_DomainMod064.Items.Add("+30");
			this.m_DomainMod064.Items.Add("+25");
			this.m_DomainMod064.Items.Add("+20");
			this.m_DomainMod064.Items.Add("+15");
			this.m_DomainMod064.Items.Add("+10");
			this.m_DomainMod064.Items.Add("+5");
			this.m_DomainMod064.Items.Add("0");
			this.m_DomainMod064.Items.Add("-5");
			this.m_DomainMod064.Items.Add("-10");
			this.m_DomainMod064.Items.Add("-15");
			this.m_DomainMod064.Items.Add("-20");
			this.m_DomainMod064.Items.Add("-25");
			this.m_DomainMod064.Items.Add("-30");
			this.m_DomainMod064.Items.Add("-35");
			this.m_DomainMod064.Items.Add("-40");
			this.m_DomainMod064.Items.Add("-45");
			this.m_DomainMod064.Items.Add("-50");
			this.m_DomainMod064.Items.Add("-55");
			this.m_DomainMod064.Items.Add("-60");
			this.m_DomainMod064.Items.Add("-65");
			this.m_DomainMod064.Items.Add("-70");
			this.m_DomainMod064.Items.Add("-75");
			this.m_DomainMod064.Items.Add("-80");
			this.m_DomainMod064.Items.Add("-85");
			this.m_DomainMod064.Items.Add("-90");
			this.m_DomainMod064.Items.Add("-95");
			this.m_DomainMod064.Items.Add("-100");
			this.m_DomainMod064.Items.Add("n/a");
			this.m_DomainMod064.Location = new System.Drawing.Point(72, 188);
			this.m_DomainMod064.Name = "m_DomainMod064";
			this.m_DomainMod064.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod064.TabIndex = 38;
			this.m_DomainMod064.Text = "n/a";
			this.m_DomainMod064.SelectedItemChanged += new System.EventHandler(this.m_DomainMod064_SelectedItemChanged);
			// 
			// m_Label30
			// 
			this.m_Label30.Location = new System.Drawing.Point(8, 164);
			this.m_Label30.Name = "m_Label30";
			this.m_Label30.Size = new System.Drawing.Size(36, 20);
			this.m_Label30.TabIndex = 30;
			this.m_Label30.Text = "< 32";
			this.m_Label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod032
			// 
			this.m_DomainMod032.Items.Add("+50");
			this.m_DomainMod032.Items.Add("+45");
			this.m_DomainMod032.Items.Add("+40");
			this.m_DomainMod032.Items.Add("+35");
			this.m_DomainMod032.Items.Add("+30");
			this.m_DomainMod032.Items.Add("+25");
			this.m_DomainMod032.Items.Add("+20");
			this.m_DomainMod032.Items.Add("+15");
			this.m_DomainMod032.Items.Add("+10");
			this.m_DomainMod032.Items.Add("+5");
			this.m_DomainMod032.Items.Add("0");
			this.m_DomainMod032.Items.Add("-5");
			this.m_DomainMod032.Items.Add("-10");
			this.m_DomainMod032.Items.Add("-15");
			this.m_DomainMod032.Items.Add("-20");
			this.m_DomainMod032.Items.Add("-25");
			this.m_DomainMod032.Items.Add("-30");
			this.m_DomainMod032.Items.Add("-35");
			this.m_DomainMod032.Items.Add("-40");
			this.m_DomainMod032.Items.Add("-45");
			this.m_DomainMod032.Items.Add("-50");
			this.m_DomainMod032.Items.Add("-55");
			this.m_DomainMod032.Items.Add("-60");
			this.m_DomainMod032.Items.Add("-65");
			this.m_DomainMod032.Items.Add("-70");
			this.m_DomainMod032.Items.Add("-75");
			this.m_DomainMod032.Items.Add("-80");
			this.m_DomainMod032.Items.Add("-85");
			this.m_DomainMod032.Items.Add("-90");
			this.m_DomainMod032.Items.Add("-95");
			this.m_DomainMod032.Items.Add("-100");
			this.m_DomainMod032.Items.Add("n/a");
			this.m_DomainMod032.Location = new System.Drawing.Point(72, 164);
			this.m_DomainMod032.Name = "m_DomainMod032";
			this.m_DomainMod032.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod032.TabIndex = 32;
			this.m_DomainMod032.Text = "n/a";
			this.m_DomainMod032.SelectedItemChanged += new System.EventHandler(this.m_DomainMod032_SelectedItemChanged);
			// 
			// m_Label12
			// 
			this.m_Label12.Location = new System.Drawing.Point(8, 140);
			this.m_Label12.Name = "m_Label12";
			this.m_Label12.Size = new System.Drawing.Size(36, 20);
			this.m_Label12.TabIndex = 24;
			this.m_Label12.Text = "< 16";
			this.m_Label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod016
			// 
			this.m_DomainMod016.Items.Add("+50");
			this.m_DomainMod016.Items.Add("+45");
			this.m_DomainMod016.Items.Add("+40");
			this.m_DomainMod016.Items.Add("+35");
			this.m_DomainMod016.Items.Add("+30");
			this.m_DomainMod016.Items.Add("+25");
			this.m_DomainMod016.Items.Add("+20");
			this.m_DomainMod016.Items.Add("+15");
			this.m_DomainMod016.Items.Add("+10");
			this.m_DomainMod016.Items.Add("+5");
			this.m_DomainMod016.Items.Add("0");
			this.m_DomainMod016.Items.Add("-5");
			this.m_DomainMod016.Items.Add("-10");
			this.m_DomainMod016.Items.Add("-15");
			this.m_DomainMod016.Items.Add("-20");
			this.m_DomainMod016.Items.Add("-25");
			this.m_DomainMod016.Items.Add("-30");
			this.m_DomainMod016.Items.Add("-35");
			this.m_DomainMod016.Items.Add("-40");
			this.m_DomainMod016.Items.Add("-45");
			this.m_DomainMod016.Items.Add("-50");
			this.m_DomainMod016.Items.Add("-55");
			this.m_DomainMod016.Items.Add("-60");
			this.m_DomainMod016.Items.Add("-65");
			this.m_DomainMod016.Items.Add("-70");
			this.m_DomainMod016.Items.Add("-75");
			this.m_DomainMod016.Items.Add("-80");
			this.m_DomainMod016.Items.Add("-85");
			this.m_DomainMod016.Items.Add("-90");
			this.m_DomainMod016.Items.Add("-95");
			this.m_DomainMod016.Items.Add("-100");
			this.m_DomainMod016.Items.Add("n/a");
			this.m_DomainMod016.Location = new System.Drawing.Point(72, 140);
			this.m_DomainMod016.Name = "m_DomainMod016";
			this.m_DomainMod016.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod016.TabIndex = 26;
			this.m_DomainMod016.Text = "n/a";
			this.m_DomainMod016.SelectedItemChanged += new System.EventHandler(this.m_DomainMod016_SelectedItemChanged);
			// 
			// m_Label5
			// 
			this.m_Label5.Location = new System.Drawing.Point(8, 116);
			this.m_Label5.Name = "m_Label5";
			this.m_Label5.Size = new System.Drawing.Size(36, 20);
			this.m_Label5.TabIndex = 18;
			this.m_Label5.Text = "< 8";
			this.m_Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod008
			// 
			this.m_DomainMod008.Items.Add("+50");
			this.m_DomainMod008.Items.Add("+45");
			this.m_DomainMod008.Items.Add("+40");
			this.m_DomainMod008.Items.Add("+35");
			this.m_DomainMod008.Items.Add("+30");
			this.m_DomainMod008.Items.Add("+25");
			this.m_DomainMod008.Items.Add("+20");
			this.m_DomainMod008.Items.Add("+15");
			this.m_DomainMod008.Items.Add("+10");
			this.m_DomainMod008.Items.Add("+5");
			this.m_DomainMod008.Items.Add("0");
			this.m_DomainMod008.Items.Add("-5");
			this.m_DomainMod008.Items.Add("-10");
			this.m_DomainMod008.Items.Add("-15");
			this.m_DomainMod008.Items.Add("-20");
			this.m_DomainMod008.Items.Add("-25");
			this.m_DomainMod008.Items.Add("-30");
			this.m_DomainMod008.Items.Add("-35");
			this.m_DomainMod008.Items.Add("-40");
			this.m_DomainMod008.Items.Add("-45");
			this.m_DomainMod008.Items.Add("-50");
			this.m_DomainMod008.Items.Add("-55");
			this.m_DomainMod008.Items.Add("-60");
			this.m_DomainMod008.Items.Add("-65");
			this.m_DomainMod008.Items.Add("-70");
			this.m_DomainMod008.Items.Add("-75");
			this.m_DomainMod008.Items.Add("-80");
			this.m_DomainMod008.Items.Add("-85");
			this.m_DomainMod008.Items.Add("-90");
			this.m_DomainMod008.Items.Add("-95");
			this.m_DomainMod008.Items.Add("-100");
			this.m_DomainMod008.Items.Add("n/a");
			this.m_DomainMod008.Location = new System.Drawing.Point(72, 116);
			this.m_DomainMod008.Name = "m_DomainMod008";
			this.m_DomainMod008.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod008.TabIndex = 20;
			this.m_DomainMod008.Text = "n/a";
			this.m_DomainMod008.SelectedItemChanged += new System.EventHandler(this.m_DomainMod008_SelectedItemChanged);
			// 
			// m_Label2
			// 
			this.m_Label2.Location = new System.Drawing.Point(8, 92);
			this.m_Label2.Name = "m_Label2";
			this.m_Label2.Size = new System.Drawing.Size(36, 20);
			this.m_Label2.TabIndex = 12;
			this.m_Label2.Text = "< 4";
			this.m_Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_DomainMod004
			// 
			this.m_DomainMod004.Items.Add("+50");
			this.m_DomainMod004.Items.Add("+45");
			this.m_DomainMod004.Items.Add("+40");
			this.m_DomainMod004.Items.Add("+35");
			this.m_DomainMod004.Items.Add("+30");
			this.m_DomainMod004.Items.Add("+25");
			this.m_DomainMod004.Items.Add("+20");
			this.m_DomainMod004.Items.Add("+15");
			this.m_DomainMod004.Items.Add("+10");
			this.m_DomainMod004.Items.Add("+5");
			this.m_DomainMod004.Items.Add("0");
			this.m_DomainMod004.Items.Add("-5");
			this.m_DomainMod004.Items.Add("-10");
			this.m_DomainMod004.Items.Add("-15");
			this.m_DomainMod004.Items.Add("-20");
			this.m_DomainMod004.Items.Add("-25");
			this.m_DomainMod004.Items.Add("-30");
			this.m_DomainMod004.Items.Add("-35");
			this.m_DomainMod004.Items.Add("-40");
			this.m_DomainMod004.Items.Add("-45");
			this.m_DomainMod004.Items.Add("-50");
			this.m_DomainMod004.Items.Add("-55");
			this.m_DomainMod004.Items.Add("-60");
			this.m_DomainMod004.Items.Add("-65");
			this.m_DomainMod004.Items.Add("-70");
			this.m_DomainMod004.Items.Add("-75");
			this.m_DomainMod004.Items.Add("-80");
			this.m_DomainMod004.Items.Add("-85");
			this.m_DomainMod004.Items.Add("-90");
			this.m_DomainMod004.Items.Add("-95");
			this.m_DomainMod004.Items.Add("-100");
			this.m_DomainMod004.Items.Add("n/a");
			this.m_DomainMod004.Location = new System.Drawing.Point(72, 92);
			this.m_DomainMod004.Name = "m_DomainMod004";
			this.m_DomainMod004.Size = new System.Drawing.Size(60, 20);
			this.m_DomainMod004.TabIndex = 14;
			this.m_DomainMod004.Text = "n/a";
			this.m_DomainMod004.SelectedItemChanged += new System.EventHandler(this.m_DomainMod004_SelectedItemChanged);
			// 
			// m_GroupADClass
			// 
			this.m_GroupADClass.Controls.Add(this.m_DomainDefenseClass);
			this.m_GroupADClass.Controls.Add(this.m_LabelDefenseClass);
			this.m_GroupADClass.Controls.Add(this.m_NumericAttackClass);
			this.m_GroupADClass.Controls.Add(this.m_LabelAttackClass);
			this.m_GroupADClass.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_GroupADClass.Location = new System.Drawing.Point(244, 108);
			this.m_GroupADClass.Name = "m_GroupADClass";
			this.m_GroupADClass.Size = new System.Drawing.Size(140, 68);
			this.m_GroupADClass.TabIndex = 4;
			this.m_GroupADClass.TabStop = false;
			this.m_GroupADClass.Text = "Weapon Classes";
			// 
			// m_DomainDefenseClass
			// 
			this.m_DomainDefenseClass.Items.Add("1");
			this.m_DomainDefenseClass.Items.Add("2");
			this.m_DomainDefenseClass.Items.Add("3");
			this.m_DomainDefenseClass.Items.Add("4");
			this.m_DomainDefenseClass.Items.Add("B");
			this.m_DomainDefenseClass.Items.Add("R");
			this.m_DomainDefenseClass.Items.Add("H");
			this.m_DomainDefenseClass.Items.Add("T");
			this.m_DomainDefenseClass.Location = new System.Drawing.Point(88, 40);
			this.m_DomainDefenseClass.Name = "m_DomainDefenseClass";
			this.m_DomainDefenseClass.SelectedIndex = 0;
			this.m_DomainDefenseClass.Size = new System.Drawing.Size(44, 20);
			this.m_DomainDefenseClass.TabIndex = 3;
			this.m_DomainDefenseClass.Text = "1";
			this.m_ToolTip.SetToolTip(this.m_DomainDefenseClass, "What is the weapon defense class (1-4,B,R,H,T)?");
			// 
			// m_LabelDefenseClass
			// 
			this.m_LabelDefenseClass.Location = new System.Drawing.Point(4, 40);
			this.m_LabelDefenseClass.Name = "m_LabelDefenseClass";
			this.m_LabelDefenseClass.Size = new System.Drawing.Size(80, 20);
			this.m_LabelDefenseClass.TabIndex = 2;
			this.m_LabelDefenseClass.Text = "Defense Class";
			this.m_LabelDefenseClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_NumericAttackClass
			// 
			this.m_NumericAttackClass.Location = new System.Drawing.Point(88, 16);
			this.m_NumericAttackClass.Maximum = new System.Decimal(new int[] {
																				 5,
																				 0,
																				 0,
																				 0});
			this.m_NumericAttackClass.Name = "m_NumericAttackClass";
			this.m_NumericAttackClass.Size = new System.Drawing.Size(44, 20);
			this.m_NumericAttackClass.TabIndex = 1;
			this.m_ToolTip.SetToolTip(this.m_NumericAttackClass, "What is the weapon attack class (0-5)?");
			// 
			// m_LabelAttackClass
			// 
			this.m_LabelAttackClass.Location = new System.Drawing.Point(4, 16);
			this.m_LabelAttackClass.Name = "m_LabelAttackClass";
			this.m_LabelAttackClass.Size = new System.Drawing.Size(68, 20);
			this.m_LabelAttackClass.TabIndex = 0;
			this.m_LabelAttackClass.Text = "Attack Class";
			this.m_LabelAttackClass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Group";
			// 
			// m_ComboSkillGroup
			// 
			this.m_ComboSkillGroup.Items.AddRange(new object[] {
																   "Unarmed",
																   "Shields",
																   "Knives",
																   "Shortswords",
																   "Longswords",
																   "Clubs",
																   "Axes",
																   "Battleaxes",
																   "Flails",
																   "Staves",
																   "Polearms",
																   "Nets",
																   "Whips",
																   "Bows",
																   "Blowguns",
																   "Slings",
																   "Crossbows"});
			this.m_ComboSkillGroup.Location = new System.Drawing.Point(68, 16);
			this.m_ComboSkillGroup.MaxDropDownItems = 20;
			this.m_ComboSkillGroup.Name = "m_ComboSkillGroup";
			this.m_ComboSkillGroup.Size = new System.Drawing.Size(152, 21);
			this.m_ComboSkillGroup.TabIndex = 1;
			this.m_ComboSkillGroup.Text = "Unarmed";
			this.m_ToolTip.SetToolTip(this.m_ComboSkillGroup, "Which skill has the wearer to have for wielding this weapon?");
			// 
			// m_CheckNatural
			// 
			this.m_CheckNatural.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckNatural.Location = new System.Drawing.Point(8, 168);
			this.m_CheckNatural.Name = "m_CheckNatural";
			this.m_CheckNatural.Size = new System.Drawing.Size(104, 16);
			this.m_CheckNatural.TabIndex = 12;
			this.m_CheckNatural.Text = "Natural Weapon";
			this.m_ToolTip.SetToolTip(this.m_CheckNatural, "Is this a natural weapon (body part)");
			// 
			// m_NumericSecondaryHand
			// 
			this.m_NumericSecondaryHand.Increment = new System.Decimal(new int[] {
																					 5,
																					 0,
																					 0,
																					 0});
			this.m_NumericSecondaryHand.Location = new System.Drawing.Point(104, 44);
			this.m_NumericSecondaryHand.Maximum = new System.Decimal(new int[] {
																				   0,
																				   0,
																				   0,
																				   0});
			this.m_NumericSecondaryHand.Minimum = new System.Decimal(new int[] {
																				   100,
																				   0,
																				   0,
																				   -2147483648});
			this.m_NumericSecondaryHand.Name = "m_NumericSecondaryHand";
			this.m_NumericSecondaryHand.Size = new System.Drawing.Size(52, 20);
			this.m_NumericSecondaryHand.TabIndex = 3;
			// 
			// m_NumericPrimaryHand
			// 
			this.m_NumericPrimaryHand.Increment = new System.Decimal(new int[] {
																				   5,
																				   0,
																				   0,
																				   0});
			this.m_NumericPrimaryHand.Location = new System.Drawing.Point(104, 20);
			this.m_NumericPrimaryHand.Maximum = new System.Decimal(new int[] {
																				 0,
																				 0,
																				 0,
																				 0});
			this.m_NumericPrimaryHand.Minimum = new System.Decimal(new int[] {
																				 100,
																				 0,
																				 0,
																				 -2147483648});
			this.m_NumericPrimaryHand.Name = "m_NumericPrimaryHand";
			this.m_NumericPrimaryHand.Size = new System.Drawing.Size(52, 20);
			this.m_NumericPrimaryHand.TabIndex = 1;
			// 
			// m_LabelSecundary
			// 
			this.m_LabelSecundary.Location = new System.Drawing.Point(8, 44);
			this.m_LabelSecundary.Name = "m_LabelSecundary";
			this.m_LabelSecundary.Size = new System.Drawing.Size(88, 20);
			this.m_LabelSecundary.TabIndex = 2;
			this.m_LabelSecundary.Text = "Secondary Hand";
			this.m_LabelSecundary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LabelPrimary
			// 
			this.m_LabelPrimary.Location = new System.Drawing.Point(8, 20);
			this.m_LabelPrimary.Name = "m_LabelPrimary";
			this.m_LabelPrimary.Size = new System.Drawing.Size(88, 20);
			this.m_LabelPrimary.TabIndex = 0;
			this.m_LabelPrimary.Text = "Primary Hand";
			this.m_LabelPrimary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_LabelMagic
			// 
			this.m_LabelMagic.Location = new System.Drawing.Point(8, 72);
			this.m_LabelMagic.Name = "m_LabelMagic";
			this.m_LabelMagic.Size = new System.Drawing.Size(72, 16);
			this.m_LabelMagic.TabIndex = 4;
			this.m_LabelMagic.Text = "Magic Level";
			// 
			// m_NumericMagic
			// 
			this.m_NumericMagic.Location = new System.Drawing.Point(104, 68);
			this.m_NumericMagic.Maximum = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.m_NumericMagic.Name = "m_NumericMagic";
			this.m_NumericMagic.Size = new System.Drawing.Size(52, 20);
			this.m_NumericMagic.TabIndex = 5;
			// 
			// m_ErrorProvider
			// 
			this.m_ErrorProvider.ContainerControl = this;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_CheckItemSet7);
			this.groupBox1.Controls.Add(this.m_CheckItemSet6);
			this.groupBox1.Controls.Add(this.m_CheckItemSet5);
			this.groupBox1.Controls.Add(this.m_CheckItemSet4);
			this.groupBox1.Controls.Add(this.m_CheckItemSet3);
			this.groupBox1.Controls.Add(this.m_CheckItemSet2);
			this.groupBox1.Controls.Add(this.m_CheckItemSet1);
			this.groupBox1.Controls.Add(this.m_CheckItemSet0);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(284, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(136, 44);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ItemSet";
			// 
			// m_CheckItemSet7
			// 
			this.m_CheckItemSet7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet7.Location = new System.Drawing.Point(116, 16);
			this.m_CheckItemSet7.Name = "m_CheckItemSet7";
			this.m_CheckItemSet7.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet7.TabIndex = 7;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet7, "Is the weapon in own items 3?");
			// 
			// m_CheckItemSet6
			// 
			this.m_CheckItemSet6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet6.Location = new System.Drawing.Point(100, 16);
			this.m_CheckItemSet6.Name = "m_CheckItemSet6";
			this.m_CheckItemSet6.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet6.TabIndex = 6;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet6, "Is the weapon in own items 2?");
			// 
			// m_CheckItemSet5
			// 
			this.m_CheckItemSet5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet5.Location = new System.Drawing.Point(84, 16);
			this.m_CheckItemSet5.Name = "m_CheckItemSet5";
			this.m_CheckItemSet5.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet5.TabIndex = 5;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet5, "Is the weapon in own items 1?");
			// 
			// m_CheckItemSet4
			// 
			this.m_CheckItemSet4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet4.Location = new System.Drawing.Point(68, 16);
			this.m_CheckItemSet4.Name = "m_CheckItemSet4";
			this.m_CheckItemSet4.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet4.TabIndex = 4;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet4, "Is the weapon stored at home?");
			// 
			// m_CheckItemSet3
			// 
			this.m_CheckItemSet3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet3.Location = new System.Drawing.Point(52, 16);
			this.m_CheckItemSet3.Name = "m_CheckItemSet3";
			this.m_CheckItemSet3.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet3.TabIndex = 3;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet3, "Is the weapon worn during adventuring?");
			// 
			// m_CheckItemSet2
			// 
			this.m_CheckItemSet2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet2.Location = new System.Drawing.Point(36, 16);
			this.m_CheckItemSet2.Name = "m_CheckItemSet2";
			this.m_CheckItemSet2.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet2.TabIndex = 2;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet2, "Is the weapon worn while walking in a city?");
			// 
			// m_CheckItemSet1
			// 
			this.m_CheckItemSet1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet1.Location = new System.Drawing.Point(20, 16);
			this.m_CheckItemSet1.Name = "m_CheckItemSet1";
			this.m_CheckItemSet1.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet1.TabIndex = 1;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet1, "Is the weapon worn during a jouney?");
			// 
			// m_CheckItemSet0
			// 
			this.m_CheckItemSet0.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckItemSet0.Location = new System.Drawing.Point(4, 16);
			this.m_CheckItemSet0.Name = "m_CheckItemSet0";
			this.m_CheckItemSet0.Size = new System.Drawing.Size(16, 24);
			this.m_CheckItemSet0.TabIndex = 0;
			this.m_ToolTip.SetToolTip(this.m_CheckItemSet0, "Is the weapon worn during combat?");
			// 
			// m_TextSkillSpeciality
			// 
			this.m_TextSkillSpeciality.Location = new System.Drawing.Point(68, 40);
			this.m_TextSkillSpeciality.Name = "m_TextSkillSpeciality";
			this.m_TextSkillSpeciality.Size = new System.Drawing.Size(152, 20);
			this.m_TextSkillSpeciality.TabIndex = 3;
			this.m_TextSkillSpeciality.Text = "TextName";
			this.m_ToolTip.SetToolTip(this.m_TextSkillSpeciality, "What is the name of the speciality of the skill?");
			// 
			// m_LabelSpeciality
			// 
			this.m_LabelSpeciality.Location = new System.Drawing.Point(4, 40);
			this.m_LabelSpeciality.Name = "m_LabelSpeciality";
			this.m_LabelSpeciality.Size = new System.Drawing.Size(60, 16);
			this.m_LabelSpeciality.TabIndex = 2;
			this.m_LabelSpeciality.Text = "Speciality";
			// 
			// m_LabelMinimalStrength
			// 
			this.m_LabelMinimalStrength.Location = new System.Drawing.Point(108, 184);
			this.m_LabelMinimalStrength.Name = "m_LabelMinimalStrength";
			this.m_LabelMinimalStrength.Size = new System.Drawing.Size(168, 16);
			this.m_LabelMinimalStrength.TabIndex = 6;
			this.m_LabelMinimalStrength.Text = "Minimal Strength / Draw Weight";
			// 
			// m_NumMinimalStrength
			// 
			this.m_NumMinimalStrength.Location = new System.Drawing.Point(284, 180);
			this.m_NumMinimalStrength.Maximum = new System.Decimal(new int[] {
																				 25,
																				 0,
																				 0,
																				 0});
			this.m_NumMinimalStrength.Name = "m_NumMinimalStrength";
			this.m_NumMinimalStrength.Size = new System.Drawing.Size(44, 20);
			this.m_NumMinimalStrength.TabIndex = 7;
			// 
			// m_LabelImpactMelee
			// 
			this.m_LabelImpactMelee.Location = new System.Drawing.Point(120, 68);
			this.m_LabelImpactMelee.Name = "m_LabelImpactMelee";
			this.m_LabelImpactMelee.Size = new System.Drawing.Size(36, 20);
			this.m_LabelImpactMelee.TabIndex = 8;
			this.m_LabelImpactMelee.Text = "Melee";
			this.m_LabelImpactMelee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ComboAspect0
			// 
			this.m_ComboAspect0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboAspect0.Items.AddRange(new object[] {
																"Blunt",
																"Edged",
																"Point",
																"Fire",
																"Frost",
																"Squeeze",
																"Bite",
																"Claw",
																"Stab"});
			this.m_ComboAspect0.Location = new System.Drawing.Point(156, 16);
			this.m_ComboAspect0.Name = "m_ComboAspect0";
			this.m_ComboAspect0.Size = new System.Drawing.Size(68, 21);
			this.m_ComboAspect0.TabIndex = 1;
			this.m_ToolTip.SetToolTip(this.m_ComboAspect0, "Most common aspect the weapon hits");
			// 
			// m_ComboAspect1
			// 
			this.m_ComboAspect1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboAspect1.Items.AddRange(new object[] {
																"Blunt",
																"Edged",
																"Point",
																"Fire",
																"Frost",
																"Squeeze",
																"Bite",
																"Claw",
																"Stab"});
			this.m_ComboAspect1.Location = new System.Drawing.Point(228, 16);
			this.m_ComboAspect1.Name = "m_ComboAspect1";
			this.m_ComboAspect1.Size = new System.Drawing.Size(68, 21);
			this.m_ComboAspect1.TabIndex = 2;
			this.m_ToolTip.SetToolTip(this.m_ComboAspect1, "Second most common aspect the weoapon hits");
			// 
			// m_ComboAspect2
			// 
			this.m_ComboAspect2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboAspect2.Items.AddRange(new object[] {
																"Blunt",
																"Edged",
																"Point",
																"Fire",
																"Frost",
																"Squeeze",
																"Bite",
																"Claw",
																"Stab"});
			this.m_ComboAspect2.Location = new System.Drawing.Point(300, 16);
			this.m_ComboAspect2.Name = "m_ComboAspect2";
			this.m_ComboAspect2.Size = new System.Drawing.Size(68, 21);
			this.m_ComboAspect2.TabIndex = 3;
			this.m_ToolTip.SetToolTip(this.m_ComboAspect2, "Least common aspect the weoapon hits");
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(112, 44);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 20);
			this.label5.TabIndex = 4;
			this.label5.Text = "Chance";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(112, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 20);
			this.label6.TabIndex = 0;
			this.label6.Text = "Aspect";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_NumericChance2
			// 
			this.m_NumericChance2.Location = new System.Drawing.Point(300, 44);
			this.m_NumericChance2.Maximum = new System.Decimal(new int[] {
																			 6,
																			 0,
																			 0,
																			 0});
			this.m_NumericChance2.Name = "m_NumericChance2";
			this.m_NumericChance2.Size = new System.Drawing.Size(68, 20);
			this.m_NumericChance2.TabIndex = 7;
			this.m_NumericChance2.ValueChanged += new System.EventHandler(this.m_NumericChance2_ValueChanged);
			// 
			// m_NumericChance1
			// 
			this.m_NumericChance1.Location = new System.Drawing.Point(228, 44);
			this.m_NumericChance1.Maximum = new System.Decimal(new int[] {
																			 6,
																			 0,
																			 0,
																			 0});
			this.m_NumericChance1.Name = "m_NumericChance1";
			this.m_NumericChance1.Size = new System.Drawing.Size(68, 20);
			this.m_NumericChance1.TabIndex = 6;
			this.m_NumericChance1.ValueChanged += new System.EventHandler(this.m_NumericChance1_ValueChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.m_NumericMakeTime);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.m_ComboMakeSkill);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.m_NumericMakeMaterial);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(392, 108);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(164, 92);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Manufacturing";
			// 
			// m_NumericMakeTime
			// 
			this.m_NumericMakeTime.Location = new System.Drawing.Point(56, 64);
			this.m_NumericMakeTime.Maximum = new System.Decimal(new int[] {
																			  10000,
																			  0,
																			  0,
																			  0});
			this.m_NumericMakeTime.Name = "m_NumericMakeTime";
			this.m_NumericMakeTime.Size = new System.Drawing.Size(64, 20);
			this.m_NumericMakeTime.TabIndex = 5;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(120, 68);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(32, 16);
			this.label10.TabIndex = 6;
			this.label10.Text = "hours";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 16);
			this.label9.TabIndex = 4;
			this.label9.Text = "Time";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 44);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "Material";
			// 
			// m_ComboMakeSkill
			// 
			this.m_ComboMakeSkill.Items.AddRange(new object[] {
																  "Weaponcraft",
																  "Fletching"});
			this.m_ComboMakeSkill.Location = new System.Drawing.Point(56, 16);
			this.m_ComboMakeSkill.Name = "m_ComboMakeSkill";
			this.m_ComboMakeSkill.Size = new System.Drawing.Size(100, 21);
			this.m_ComboMakeSkill.TabIndex = 1;
			this.m_ComboMakeSkill.Text = "Weaponcraft";
			this.m_ToolTip.SetToolTip(this.m_ComboMakeSkill, "Which skill is needed to produce this weapon");
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(36, 20);
			this.label7.TabIndex = 0;
			this.label7.Text = "Skill";
			// 
			// m_NumericMakeMaterial
			// 
			this.m_NumericMakeMaterial.DecimalPlaces = 2;
			this.m_NumericMakeMaterial.Location = new System.Drawing.Point(56, 40);
			this.m_NumericMakeMaterial.Maximum = new System.Decimal(new int[] {
																				  100000,
																				  0,
																				  0,
																				  0});
			this.m_NumericMakeMaterial.Name = "m_NumericMakeMaterial";
			this.m_NumericMakeMaterial.Size = new System.Drawing.Size(100, 20);
			this.m_NumericMakeMaterial.TabIndex = 3;
			// 
			// m_CheckLongWeapon
			// 
			this.m_CheckLongWeapon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckLongWeapon.Location = new System.Drawing.Point(8, 192);
			this.m_CheckLongWeapon.Name = "m_CheckLongWeapon";
			this.m_CheckLongWeapon.Size = new System.Drawing.Size(104, 16);
			this.m_CheckLongWeapon.TabIndex = 13;
			this.m_CheckLongWeapon.Text = "Long Weapon";
			this.m_ToolTip.SetToolTip(this.m_CheckLongWeapon, "Is this a long weapon (>6 feet)");
			// 
			// m_CheckHV004
			// 
			this.m_CheckHV004.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV004.Location = new System.Drawing.Point(52, 92);
			this.m_CheckHV004.Name = "m_CheckHV004";
			this.m_CheckHV004.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV004.TabIndex = 13;
			this.m_ToolTip.SetToolTip(this.m_CheckHV004, "Has this weapon a high velocity at a range of up to 4 hexes");
			// 
			// m_LabelHV
			// 
			this.m_LabelHV.Location = new System.Drawing.Point(48, 76);
			this.m_LabelHV.Name = "m_LabelHV";
			this.m_LabelHV.Size = new System.Drawing.Size(24, 16);
			this.m_LabelHV.TabIndex = 71;
			this.m_LabelHV.Text = "HV";
			this.m_LabelHV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_CheckHV064
			// 
			this.m_CheckHV064.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV064.Location = new System.Drawing.Point(52, 188);
			this.m_CheckHV064.Name = "m_CheckHV064";
			this.m_CheckHV064.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV064.TabIndex = 37;
			this.m_ToolTip.SetToolTip(this.m_CheckHV064, "Has this weapon a high velocity at a range of up to 64 hexes");
			// 
			// m_CheckHV128
			// 
			this.m_CheckHV128.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV128.Location = new System.Drawing.Point(52, 212);
			this.m_CheckHV128.Name = "m_CheckHV128";
			this.m_CheckHV128.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV128.TabIndex = 43;
			this.m_ToolTip.SetToolTip(this.m_CheckHV128, "Has this weapon a high velocity at a range of up to 128 hexes");
			// 
			// m_CheckHV256
			// 
			this.m_CheckHV256.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV256.Location = new System.Drawing.Point(52, 236);
			this.m_CheckHV256.Name = "m_CheckHV256";
			this.m_CheckHV256.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV256.TabIndex = 49;
			this.m_ToolTip.SetToolTip(this.m_CheckHV256, "Has this weapon a high velocity at a range of up to 256 hexes");
			// 
			// m_CheckHV008
			// 
			this.m_CheckHV008.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV008.Location = new System.Drawing.Point(52, 116);
			this.m_CheckHV008.Name = "m_CheckHV008";
			this.m_CheckHV008.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV008.TabIndex = 19;
			this.m_ToolTip.SetToolTip(this.m_CheckHV008, "Has this weapon a high velocity at a range of up to 8 hexes");
			// 
			// m_CheckHV016
			// 
			this.m_CheckHV016.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV016.Location = new System.Drawing.Point(52, 140);
			this.m_CheckHV016.Name = "m_CheckHV016";
			this.m_CheckHV016.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV016.TabIndex = 25;
			this.m_ToolTip.SetToolTip(this.m_CheckHV016, "Has this weapon a high velocity at a range of up to 16 hexes");
			// 
			// m_CheckHV032
			// 
			this.m_CheckHV032.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckHV032.Location = new System.Drawing.Point(52, 164);
			this.m_CheckHV032.Name = "m_CheckHV032";
			this.m_CheckHV032.Size = new System.Drawing.Size(16, 20);
			this.m_CheckHV032.TabIndex = 31;
			this.m_ToolTip.SetToolTip(this.m_CheckHV032, "Has this weapon a high velocity at a range of up to 32 hexes");
			// 
			// m_CheckPrimaryHandWhenMounted
			// 
			this.m_CheckPrimaryHandWhenMounted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckPrimaryHandWhenMounted.Location = new System.Drawing.Point(8, 212);
			this.m_CheckPrimaryHandWhenMounted.Name = "m_CheckPrimaryHandWhenMounted";
			this.m_CheckPrimaryHandWhenMounted.Size = new System.Drawing.Size(104, 48);
			this.m_CheckPrimaryHandWhenMounted.TabIndex = 14;
			this.m_CheckPrimaryHandWhenMounted.Text = "No Penalty if in primary hand when mounted";
			this.m_ToolTip.SetToolTip(this.m_CheckPrimaryHandWhenMounted, "Is this a lance or something comparable");
			// 
			// m_NumericHVBlock
			// 
			this.m_NumericHVBlock.Increment = new System.Decimal(new int[] {
																			   5,
																			   0,
																			   0,
																			   0});
			this.m_NumericHVBlock.Location = new System.Drawing.Point(104, 116);
			this.m_NumericHVBlock.Maximum = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.m_NumericHVBlock.Minimum = new System.Decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 -2147483648});
			this.m_NumericHVBlock.Name = "m_NumericHVBlock";
			this.m_NumericHVBlock.Size = new System.Drawing.Size(52, 20);
			this.m_NumericHVBlock.TabIndex = 9;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 120);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(92, 16);
			this.label11.TabIndex = 8;
			this.label11.Text = "HV Block Penalty";
			// 
			// m_NumericLVBlock
			// 
			this.m_NumericLVBlock.Increment = new System.Decimal(new int[] {
																			   5,
																			   0,
																			   0,
																			   0});
			this.m_NumericLVBlock.Location = new System.Drawing.Point(104, 92);
			this.m_NumericLVBlock.Maximum = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.m_NumericLVBlock.Minimum = new System.Decimal(new int[] {
																			 100,
																			 0,
																			 0,
																			 -2147483648});
			this.m_NumericLVBlock.Name = "m_NumericLVBlock";
			this.m_NumericLVBlock.Size = new System.Drawing.Size(52, 20);
			this.m_NumericLVBlock.TabIndex = 7;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 96);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(92, 16);
			this.label12.TabIndex = 6;
			this.label12.Text = "LV Block Penalty";
			// 
			// m_NumDrawWight
			// 
			this.m_NumDrawWight.Location = new System.Drawing.Point(332, 180);
			this.m_NumDrawWight.Maximum = new System.Decimal(new int[] {
																		   25,
																		   0,
																		   0,
																		   0});
			this.m_NumDrawWight.Name = "m_NumDrawWight";
			this.m_NumDrawWight.Size = new System.Drawing.Size(44, 20);
			this.m_NumDrawWight.TabIndex = 8;
			// 
			// m_NumericMountedMalus
			// 
			this.m_NumericMountedMalus.Increment = new System.Decimal(new int[] {
																					5,
																					0,
																					0,
																					0});
			this.m_NumericMountedMalus.Location = new System.Drawing.Point(104, 140);
			this.m_NumericMountedMalus.Maximum = new System.Decimal(new int[] {
																				  0,
																				  0,
																				  0,
																				  0});
			this.m_NumericMountedMalus.Minimum = new System.Decimal(new int[] {
																				  100,
																				  0,
																				  0,
																				  -2147483648});
			this.m_NumericMountedMalus.Name = "m_NumericMountedMalus";
			this.m_NumericMountedMalus.Size = new System.Drawing.Size(52, 20);
			this.m_NumericMountedMalus.TabIndex = 11;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 144);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(92, 16);
			this.label13.TabIndex = 10;
			this.label13.Text = "Mounted Malus";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.m_ComboSkillGroup);
			this.groupBox3.Controls.Add(this.m_LabelSpeciality);
			this.groupBox3.Controls.Add(this.m_TextSkillSpeciality);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 108);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(228, 68);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Skill";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.m_NumericValue);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.m_NumericQuality);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.m_NumericWeight);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Location = new System.Drawing.Point(8, 52);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(412, 48);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Item Data";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.m_NumericSecondaryHand);
			this.groupBox5.Controls.Add(this.m_NumericPrimaryHand);
			this.groupBox5.Controls.Add(this.m_LabelSecundary);
			this.groupBox5.Controls.Add(this.m_LabelPrimary);
			this.groupBox5.Controls.Add(this.m_NumericHVBlock);
			this.groupBox5.Controls.Add(this.label11);
			this.groupBox5.Controls.Add(this.m_NumericLVBlock);
			this.groupBox5.Controls.Add(this.label12);
			this.groupBox5.Controls.Add(this.m_NumericMountedMalus);
			this.groupBox5.Controls.Add(this.label13);
			this.groupBox5.Controls.Add(this.m_LabelMagic);
			this.groupBox5.Controls.Add(this.m_NumericMagic);
			this.groupBox5.Controls.Add(this.m_CheckLongWeapon);
			this.groupBox5.Controls.Add(this.m_CheckPrimaryHandWhenMounted);
			this.groupBox5.Controls.Add(this.m_CheckNatural);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Location = new System.Drawing.Point(392, 204);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(164, 264);
			this.groupBox5.TabIndex = 10;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Modifiers";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.m_DomainRange256Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange128Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange064Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange032Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange016Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange008Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange004Impact2);
			this.groupBox6.Controls.Add(this.m_DomainRange256Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange128Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange064Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange032Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange016Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange008Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange004Impact1);
			this.groupBox6.Controls.Add(this.m_DomainRange256Impact0);
			this.groupBox6.Controls.Add(this.m_DomainRange128Impact0);
			this.groupBox6.Controls.Add(this.m_DomainRange064Impact0);
			this.groupBox6.Controls.Add(this.m_DomainRange032Impact0);
			this.groupBox6.Controls.Add(this.m_DomainRange016Impact0);
			this.groupBox6.Controls.Add(this.m_DomainRange008Impact0);
			this.groupBox6.Controls.Add(this.m_DomainRange004Impact0);
			this.groupBox6.Controls.Add(this.m_DomainMeleeImpact2);
			this.groupBox6.Controls.Add(this.m_DomainMeleeImpact1);
			this.groupBox6.Controls.Add(this.m_DomainMeleeImpact0);
			this.groupBox6.Controls.Add(this.m_CheckHV004);
			this.groupBox6.Controls.Add(this.m_LabelHV);
			this.groupBox6.Controls.Add(this.m_CheckHV064);
			this.groupBox6.Controls.Add(this.m_CheckHV128);
			this.groupBox6.Controls.Add(this.m_DomainMod256);
			this.groupBox6.Controls.Add(this.m_CheckHV256);
			this.groupBox6.Controls.Add(this.m_CheckHV008);
			this.groupBox6.Controls.Add(this.m_CheckHV016);
			this.groupBox6.Controls.Add(this.m_CheckHV032);
			this.groupBox6.Controls.Add(this.m_DomainMod064);
			this.groupBox6.Controls.Add(this.m_Label30);
			this.groupBox6.Controls.Add(this.m_DomainMod032);
			this.groupBox6.Controls.Add(this.m_Label12);
			this.groupBox6.Controls.Add(this.m_DomainMod016);
			this.groupBox6.Controls.Add(this.m_Label5);
			this.groupBox6.Controls.Add(this.m_DomainMod008);
			this.groupBox6.Controls.Add(this.m_Label2);
			this.groupBox6.Controls.Add(this.m_DomainMod004);
			this.groupBox6.Controls.Add(this.m_Label60);
			this.groupBox6.Controls.Add(this.m_Label240);
			this.groupBox6.Controls.Add(this.m_LabelImpactMelee);
			this.groupBox6.Controls.Add(this.m_Label120);
			this.groupBox6.Controls.Add(this.m_ComboAspect0);
			this.groupBox6.Controls.Add(this.m_ComboAspect1);
			this.groupBox6.Controls.Add(this.m_ComboAspect2);
			this.groupBox6.Controls.Add(this.label5);
			this.groupBox6.Controls.Add(this.label6);
			this.groupBox6.Controls.Add(this.m_NumericChance2);
			this.groupBox6.Controls.Add(this.m_NumericChance1);
			this.groupBox6.Controls.Add(this.m_NumericChance0);
			this.groupBox6.Controls.Add(this.m_DomainMod128);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Location = new System.Drawing.Point(8, 204);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(376, 264);
			this.groupBox6.TabIndex = 9;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Combat Values";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(72, 76);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(40, 16);
			this.label14.TabIndex = 106;
			this.label14.Text = "Range";
			// 
			// m_DomainRange256Impact2
			// 
			this.m_DomainRange256Impact2.Items.Add("30");
			this.m_DomainRange256Impact2.Items.Add("29");
			this.m_DomainRange256Impact2.Items.Add("28");
			this.m_DomainRange256Impact2.Items.Add("27");
			this.m_DomainRange256Impact2.Items.Add("26");
			this.m_DomainRange256Impact2.Items.Add("25");
			this.m_DomainRange256Impact2.Items.Add("24");
			this.m_DomainRange256Impact2.Items.Add("23");
			this.m_DomainRange256Impact2.Items.Add("22");
			this.m_DomainRange256Impact2.Items.Add("21");
			this.m_DomainRange256Impact2.Items.Add("20");
			this.m_DomainRange256Impact2.Items.Add("19");
			this.m_DomainRange256Impact2.Items.Add("18");
			this.m_DomainRange256Impact2.Items.Add("17");
			this.m_DomainRange256Impact2.Items.Add("16");
			this.m_DomainRange256Impact2.Items.Add("15");
			this.m_DomainRange256Impact2.Items.Add("14");
			this.m_DomainRange256Impact2.Items.Add("13");
			this.m_DomainRange256Impact2.Items.Add("12");
			this.m_DomainRange256Impact2.Items.Add("11");
			this.m_DomainRange256Impact2.Items.Add("10");
			this.m_DomainRange256Impact2.Items.Add("9");
			this.m_DomainRange256Impact2.Items.Add("8");
			this.m_DomainRange256Impact2.Items.Add("7");
			this.m_DomainRange256Impact2.Items.Add("6");
			this.m_DomainRange256Impact2.Items.Add("5");
			this.m_DomainRange256Impact2.Items.Add("4");
			this.m_DomainRange256Impact2.Items.Add("3");
			this.m_DomainRange256Impact2.Items.Add("2");
			this.m_DomainRange256Impact2.Items.Add("1");
			this.m_DomainRange256Impact2.Items.Add("0");
			this.m_DomainRange256Impact2.Items.Add("n/a");
			this.m_DomainRange256Impact2.Location = new System.Drawing.Point(308, 236);
			this.m_DomainRange256Impact2.Name = "m_DomainRange256Impact2";
			this.m_DomainRange256Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange256Impact2.TabIndex = 53;
			this.m_DomainRange256Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange128Impact2
			// 
			this.m_DomainRange128Impact2.Items.Add("30");
			this.m_DomainRange128Impact2.Items.Add("29");
			this.m_DomainRange128Impact2.Items.Add("28");
			this.m_DomainRange128Impact2.Items.Add("27");
			this.m_DomainRange128Impact2.Items.Add("26");
			this.m_DomainRange128Impact2.Items.Add("25");
			this.m_DomainRange128Impact2.Items.Add("24");
			this.m_DomainRange128Impact2.Items.Add("23");
			this.m_DomainRange128Impact2.Items.Add("22");
			this.m_DomainRange128Impact2.Items.Add("21");
			this.m_DomainRange128Impact2.Items.Add("20");
			this.m_DomainRange128Impact2.Items.Add("19");
			this.m_DomainRange128Impact2.Items.Add("18");
			this.m_DomainRange128Impact2.Items.Add("17");
			this.m_DomainRange128Impact2.Items.Add("16");
			this.m_DomainRange128Impact2.Items.Add("15");
			this.m_DomainRange128Impact2.Items.Add("14");
			this.m_DomainRange128Impact2.Items.Add("13");
			this.m_DomainRange128Impact2.Items.Add("12");
			this.m_DomainRange128Impact2.Items.Add("11");
			this.m_DomainRange128Impact2.Items.Add("10");
			this.m_DomainRange128Impact2.Items.Add("9");
			this.m_DomainRange128Impact2.Items.Add("8");
			this.m_DomainRange128Impact2.Items.Add("7");
			this.m_DomainRange128Impact2.Items.Add("6");
			this.m_DomainRange128Impact2.Items.Add("5");
			this.m_DomainRange128Impact2.Items.Add("4");
			this.m_DomainRange128Impact2.Items.Add("3");
			this.m_DomainRange128Impact2.Items.Add("2");
			this.m_DomainRange128Impact2.Items.Add("1");
			this.m_DomainRange128Impact2.Items.Add("0");
			this.m_DomainRange128Impact2.Items.Add("n/a");
			this.m_DomainRange128Impact2.Location = new System.Drawing.Point(308, 212);
			this.m_DomainRange128Impact2.Name = "m_DomainRange128Impact2";
			this.m_DomainRange128Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange128Impact2.TabIndex = 47;
			this.m_DomainRange128Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange064Impact2
			// 
			this.m_DomainRange064Impact2.Items.Add("30");
			this.m_DomainRange064Impact2.Items.Add("29");
			this.m_DomainRange064Impact2.Items.Add("28");
			this.m_DomainRange064Impact2.Items.Add("27");
			this.m_DomainRange064Impact2.Items.Add("26");
			this.m_DomainRange064Impact2.Items.Add("25");
			this.m_DomainRange064Impact2.Items.Add("24");
			this.m_DomainRange064Impact2.Items.Add("23");
			this.m_DomainRange064Impact2.Items.Add("22");
			this.m_DomainRange064Impact2.Items.Add("21");
			this.m_DomainRange064Impact2.Items.Add("20");
			this.m_DomainRange064Impact2.Items.Add("19");
			this.m_DomainRange064Impact2.Items.Add("18");
			this.m_DomainRange064Impact2.Items.Add("17");
			this.m_DomainRange064Impact2.Items.Add("16");
			this.m_DomainRange064Impact2.Items.Add("15");
			this.m_DomainRange064Impact2.Items.Add("14");
			this.m_DomainRange064Impact2.Items.Add("13");
			this.m_DomainRange064Impact2.Items.Add("12");
			this.m_DomainRange064Impact2.Items.Add("11");
			this.m_DomainRange064Impact2.Items.Add("10");
			this.m_DomainRange064Impact2.Items.Add("9");
			this.m_DomainRange064Impact2.Items.Add("8");
			this.m_DomainRange064Impact2.Items.Add("7");
			this.m_DomainRange064Impact2.Items.Add("6");
			this.m_DomainRange064Impact2.Items.Add("5");
			this.m_DomainRange064Impact2.Items.Add("4");
			this.m_DomainRange064Impact2.Items.Add("3");
			this.m_DomainRange064Impact2.Items.Add("2");
			this.m_DomainRange064Impact2.Items.Add("1");
			this.m_DomainRange064Impact2.Items.Add("0");
			this.m_DomainRange064Impact2.Items.Add("n/a");
			this.m_DomainRange064Impact2.Location = new System.Drawing.Point(308, 188);
			this.m_DomainRange064Impact2.Name = "m_DomainRange064Impact2";
			this.m_DomainRange064Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange064Impact2.TabIndex = 41;
			this.m_DomainRange064Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange032Impact2
			// 
			this.m_DomainRange032Impact2.Items.Add("30");
			this.m_DomainRange032Impact2.Items.Add("29");
			this.m_DomainRange032Impact2.Items.Add("28");
			this.m_DomainRange032Impact2.Items.Add("27");
			this.m_DomainRange032Impact2.Items.Add("26");
			this.m_DomainRange032Impact2.Items.Add("25");
			this.m_DomainRange032Impact2.Items.Add("24");
			this.m_DomainRange032Impact2.Items.Add("23");
			this.m_DomainRange032Impact2.Items.Add("22");
			this.m_DomainRange032Impact2.Items.Add("21");
			this.m_DomainRange032Impact2.Items.Add("20");
			this.m_DomainRange032Impact2.Items.Add("19");
			this.m_DomainRange032Impact2.Items.Add("18");
			this.m_DomainRange032Impact2.Items.Add("17");
			this.m_DomainRange032Impact2.Items.Add("16");
			this.m_DomainRange032Impact2.Items.Add("15");
			this.m_DomainRange032Impact2.Items.Add("14");
			this.m_DomainRange032Impact2.Items.Add("13");
			this.m_DomainRange032Impact2.Items.Add("12");
			this.m_DomainRange032Impact2.Items.Add("11");
			this.m_DomainRange032Impact2.Items.Add("10");
			this.m_DomainRange032Impact2.Items.Add("9");
			this.m_DomainRange032Impact2.Items.Add("8");
			this.m_DomainRange032Impact2.Items.Add("7");
			this.m_DomainRange032Impact2.Items.Add("6");
			this.m_DomainRange032Impact2.Items.Add("5");
			this.m_DomainRange032Impact2.Items.Add("4");
			this.m_DomainRange032Impact2.Items.Add("3");
			this.m_DomainRange032Impact2.Items.Add("2");
			this.m_DomainRange032Impact2.Items.Add("1");
			this.m_DomainRange032Impact2.Items.Add("0");
			this.m_DomainRange032Impact2.Items.Add("n/a");
			this.m_DomainRange032Impact2.Location = new System.Drawing.Point(308, 164);
			this.m_DomainRange032Impact2.Name = "m_DomainRange032Impact2";
			this.m_DomainRange032Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange032Impact2.TabIndex = 35;
			this.m_DomainRange032Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange016Impact2
			// 
			this.m_DomainRange016Impact2.Items.Add("30");
			this.m_DomainRange016Impact2.Items.Add("29");
			this.m_DomainRange016Impact2.Items.Add("28");
			this.m_DomainRange016Impact2.Items.Add("27");
			this.m_DomainRange016Impact2.Items.Add("26");
			this.m_DomainRange016Impact2.Items.Add("25");
			this.m_DomainRange016Impact2.Items.Add("24");
			this.m_DomainRange016Impact2.Items.Add("23");
			this.m_DomainRange016Impact2.Items.Add("22");
			this.m_DomainRange016Impact2.Items.Add("21");
			this.m_DomainRange016Impact2.Items.Add("20");
			this.m_DomainRange016Impact2.Items.Add("19");
			this.m_DomainRange016Impact2.Items.Add("18");
			this.m_DomainRange016Impact2.Items.Add("17");
			this.m_DomainRange016Impact2.Items.Add("16");
			this.m_DomainRange016Impact2.Items.Add("15");
			this.m_DomainRange016Impact2.Items.Add("14");
			this.m_DomainRange016Impact2.Items.Add("13");
			this.m_DomainRange016Impact2.Items.Add("12");
			this.m_DomainRange016Impact2.Items.Add("11");
			this.m_DomainRange016Impact2.Items.Add("10");
			this.m_DomainRange016Impact2.Items.Add("9");
			this.m_DomainRange016Impact2.Items.Add("8");
			this.m_DomainRange016Impact2.Items.Add("7");
			this.m_DomainRange016Impact2.Items.Add("6");
			this.m_DomainRange016Impact2.Items.Add("5");
			this.m_DomainRange016Impact2.Items.Add("4");
			this.m_DomainRange016Impact2.Items.Add("3");
			this.m_DomainRange016Impact2.Items.Add("2");
			this.m_DomainRange016Impact2.Items.Add("1");
			this.m_DomainRange016Impact2.Items.Add("0");
			this.m_DomainRange016Impact2.Items.Add("n/a");
			this.m_DomainRange016Impact2.Location = new System.Drawing.Point(308, 140);
			this.m_DomainRange016Impact2.Name = "m_DomainRange016Impact2";
			this.m_DomainRange016Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange016Impact2.TabIndex = 29;
			this.m_DomainRange016Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange008Impact2
			// 
			this.m_DomainRange008Impact2.Items.Add("30");
			this.m_DomainRange008Impact2.Items.Add("29");
			this.m_DomainRange008Impact2.Items.Add("28");
			this.m_DomainRange008Impact2.Items.Add("27");
			this.m_DomainRange008Impact2.Items.Add("26");
			this.m_DomainRange008Impact2.Items.Add("25");
			this.m_DomainRange008Impact2.Items.Add("24");
			this.m_DomainRange008Impact2.Items.Add("23");
			this.m_DomainRange008Impact2.Items.Add("22");
			this.m_DomainRange008Impact2.Items.Add("21");
			this.m_DomainRange008Impact2.Items.Add("20");
			this.m_DomainRange008Impact2.Items.Add("19");
			this.m_DomainRange008Impact2.Items.Add("18");
			this.m_DomainRange008Impact2.Items.Add("17");
			this.m_DomainRange008Impact2.Items.Add("16");
			this.m_DomainRange008Impact2.Items.Add("15");
			this.m_DomainRange008Impact2.Items.Add("14");
			this.m_DomainRange008Impact2.Items.Add("13");
			this.m_DomainRange008Impact2.Items.Add("12");
			this.m_DomainRange008Impact2.Items.Add("11");
			this.m_DomainRange008Impact2.Items.Add("10");
			this.m_DomainRange008Impact2.Items.Add("9");
			this.m_DomainRange008Impact2.Items.Add("8");
			this.m_DomainRange008Impact2.Items.Add("7");
			this.m_DomainRange008Impact2.Items.Add("6");
			this.m_DomainRange008Impact2.Items.Add("5");
			this.m_DomainRange008Impact2.Items.Add("4");
			this.m_DomainRange008Impact2.Items.Add("3");
			this.m_DomainRange008Impact2.Items.Add("2");
			this.m_DomainRange008Impact2.Items.Add("1");
			this.m_DomainRange008Impact2.Items.Add("0");
			this.m_DomainRange008Impact2.Items.Add("n/a");
			this.m_DomainRange008Impact2.Location = new System.Drawing.Point(308, 116);
			this.m_DomainRange008Impact2.Name = "m_DomainRange008Impact2";
			this.m_DomainRange008Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange008Impact2.TabIndex = 23;
			this.m_DomainRange008Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange004Impact2
			// 
			this.m_DomainRange004Impact2.Items.Add("30");
			this.m_DomainRange004Impact2.Items.Add("29");
			this.m_DomainRange004Impact2.Items.Add("28");
			this.m_DomainRange004Impact2.Items.Add("27");
			this.m_DomainRange004Impact2.Items.Add("26");
			this.m_DomainRange004Impact2.Items.Add("25");
			this.m_DomainRange004Impact2.Items.Add("24");
			this.m_DomainRange004Impact2.Items.Add("23");
			this.m_DomainRange004Impact2.Items.Add("22");
			this.m_DomainRange004Impact2.Items.Add("21");
			this.m_DomainRange004Impact2.Items.Add("20");
			this.m_DomainRange004Impact2.Items.Add("19");
			this.m_DomainRange004Impact2.Items.Add("18");
			this.m_DomainRange004Impact2.Items.Add("17");
			this.m_DomainRange004Impact2.Items.Add("16");
			this.m_DomainRange004Impact2.Items.Add("15");
			this.m_DomainRange004Impact2.Items.Add("14");
			this.m_DomainRange004Impact2.Items.Add("13");
			this.m_DomainRange004Impact2.Items.Add("12");
			this.m_DomainRange004Impact2.Items.Add("11");
			this.m_DomainRange004Impact2.Items.Add("10");
			this.m_DomainRange004Impact2.Items.Add("9");
			this.m_DomainRange004Impact2.Items.Add("8");
			this.m_DomainRange004Impact2.Items.Add("7");
			this.m_DomainRange004Impact2.Items.Add("6");
			this.m_DomainRange004Impact2.Items.Add("5");
			this.m_DomainRange004Impact2.Items.Add("4");
			this.m_DomainRange004Impact2.Items.Add("3");
			this.m_DomainRange004Impact2.Items.Add("2");
			this.m_DomainRange004Impact2.Items.Add("1");
			this.m_DomainRange004Impact2.Items.Add("0");
			this.m_DomainRange004Impact2.Items.Add("n/a");
			this.m_DomainRange004Impact2.Location = new System.Drawing.Point(308, 92);
			this.m_DomainRange004Impact2.Name = "m_DomainRange004Impact2";
			this.m_DomainRange004Impact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange004Impact2.TabIndex = 17;
			this.m_DomainRange004Impact2.Text = "domainUpDown1";
			// 
			// m_DomainRange256Impact1
			// 
			this.m_DomainRange256Impact1.Items.Add("30");
			this.m_DomainRange256Impact1.Items.Add("29");
			this.m_DomainRange256Impact1.Items.Add("28");
			this.m_DomainRange256Impact1.Items.Add("27");
			this.m_DomainRange256Impact1.Items.Add("26");
			this.m_DomainRange256Impact1.Items.Add("25");
			this.m_DomainRange256Impact1.Items.Add("24");
			this.m_DomainRange256Impact1.Items.Add("23");
			this.m_DomainRange256Impact1.Items.Add("22");
			this.m_DomainRange256Impact1.Items.Add("21");
			this.m_DomainRange256Impact1.Items.Add("20");
			this.m_DomainRange256Impact1.Items.Add("19");
			this.m_DomainRange256Impact1.Items.Add("18");
			this.m_DomainRange256Impact1.Items.Add("17");
			this.m_DomainRange256Impact1.Items.Add("16");
			this.m_DomainRange256Impact1.Items.Add("15");
			this.m_DomainRange256Impact1.Items.Add("14");
			this.m_DomainRange256Impact1.Items.Add("13");
			this.m_DomainRange256Impact1.Items.Add("12");
			this.m_DomainRange256Impact1.Items.Add("11");
			this.m_DomainRange256Impact1.Items.Add("10");
			this.m_DomainRange256Impact1.Items.Add("9");
			this.m_DomainRange256Impact1.Items.Add("8");
			this.m_DomainRange256Impact1.Items.Add("7");
			this.m_DomainRange256Impact1.Items.Add("6");
			this.m_DomainRange256Impact1.Items.Add("5");
			this.m_DomainRange256Impact1.Items.Add("4");
			this.m_DomainRange256Impact1.Items.Add("3");
			this.m_DomainRange256Impact1.Items.Add("2");
			this.m_DomainRange256Impact1.Items.Add("1");
			this.m_DomainRange256Impact1.Items.Add("0");
			this.m_DomainRange256Impact1.Items.Add("n/a");
			this.m_DomainRange256Impact1.Location = new System.Drawing.Point(236, 236);
			this.m_DomainRange256Impact1.Name = "m_DomainRange256Impact1";
			this.m_DomainRange256Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange256Impact1.TabIndex = 52;
			this.m_DomainRange256Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange128Impact1
			// 
			this.m_DomainRange128Impact1.Items.Add("30");
			this.m_DomainRange128Impact1.Items.Add("29");
			this.m_DomainRange128Impact1.Items.Add("28");
			this.m_DomainRange128Impact1.Items.Add("27");
			this.m_DomainRange128Impact1.Items.Add("26");
			this.m_DomainRange128Impact1.Items.Add("25");
			this.m_DomainRange128Impact1.Items.Add("24");
			this.m_DomainRange128Impact1.Items.Add("23");
			this.m_DomainRange128Impact1.Items.Add("22");
			this.m_DomainRange128Impact1.Items.Add("21");
			this.m_DomainRange128Impact1.Items.Add("20");
			this.m_DomainRange128Impact1.Items.Add("19");
			this.m_DomainRange128Impact1.Items.Add("18");
			this.m_DomainRange128Impact1.Items.Add("17");
			this.m_DomainRange128Impact1.Items.Add("16");
			this.m_DomainRange128Impact1.Items.Add("15");
			this.m_DomainRange128Impact1.Items.Add("14");
			this.m_DomainRange128Impact1.Items.Add("13");
			this.m_DomainRange128Impact1.Items.Add("12");
			this.m_DomainRange128Impact1.Items.Add("11");
			this.m_DomainRange128Impact1.Items.Add("10");
			this.m_DomainRange128Impact1.Items.Add("9");
			this.m_DomainRange128Impact1.Items.Add("8");
			this.m_DomainRange128Impact1.Items.Add("7");
			this.m_DomainRange128Impact1.Items.Add("6");
			this.m_DomainRange128Impact1.Items.Add("5");
			this.m_DomainRange128Impact1.Items.Add("4");
			this.m_DomainRange128Impact1.Items.Add("3");
			this.m_DomainRange128Impact1.Items.Add("2");
			this.m_DomainRange128Impact1.Items.Add("1");
			this.m_DomainRange128Impact1.Items.Add("0");
			this.m_DomainRange128Impact1.Items.Add("n/a");
			this.m_DomainRange128Impact1.Location = new System.Drawing.Point(236, 212);
			this.m_DomainRange128Impact1.Name = "m_DomainRange128Impact1";
			this.m_DomainRange128Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange128Impact1.TabIndex = 46;
			this.m_DomainRange128Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange064Impact1
			// 
			this.m_DomainRange064Impact1.Items.Add("30");
			this.m_DomainRange064Impact1.Items.Add("29");
			this.m_DomainRange064Impact1.Items.Add("28");
			this.m_DomainRange064Impact1.Items.Add("27");
			this.m_DomainRange064Impact1.Items.Add("26");
			this.m_DomainRange064Impact1.Items.Add("25");
			this.m_DomainRange064Impact1.Items.Add("24");
			this.m_DomainRange064Impact1.Items.Add("23");
			this.m_DomainRange064Impact1.Items.Add("22");
			this.m_DomainRange064Impact1.Items.Add("21");
			this.m_DomainRange064Impact1.Items.Add("20");
			this.m_DomainRange064Impact1.Items.Add("19");
			this.m_DomainRange064Impact1.Items.Add("18");
			this.m_DomainRange064Impact1.Items.Add("17");
			this.m_DomainRange064Impact1.Items.Add("16");
			this.m_DomainRange064Impact1.Items.Add("15");
			this.m_DomainRange064Impact1.Items.Add("14");
			this.m_DomainRange064Impact1.Items.Add("13");
			this.m_DomainRange064Impact1.Items.Add("12");
			this.m_DomainRange064Impact1.Items.Add("11");
			this.m_DomainRange064Impact1.Items.Add("10");
			this.m_DomainRange064Impact1.Items.Add("9");
			this.m_DomainRange064Impact1.Items.Add("8");
			this.m_DomainRange064Impact1.Items.Add("7");
			this.m_DomainRange064Impact1.Items.Add("6");
			this.m_DomainRange064Impact1.Items.Add("5");
			this.m_DomainRange064Impact1.Items.Add("4");
			this.m_DomainRange064Impact1.Items.Add("3");
			this.m_DomainRange064Impact1.Items.Add("2");
			this.m_DomainRange064Impact1.Items.Add("1");
			this.m_DomainRange064Impact1.Items.Add("0");
			this.m_DomainRange064Impact1.Items.Add("n/a");
			this.m_DomainRange064Impact1.Location = new System.Drawing.Point(236, 188);
			this.m_DomainRange064Impact1.Name = "m_DomainRange064Impact1";
			this.m_DomainRange064Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange064Impact1.TabIndex = 40;
			this.m_DomainRange064Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange032Impact1
			// 
			this.m_DomainRange032Impact1.Items.Add("30");
			this.m_DomainRange032Impact1.Items.Add("29");
			this.m_DomainRange032Impact1.Items.Add("28");
			this.m_DomainRange032Impact1.Items.Add("27");
			this.m_DomainRange032Impact1.Items.Add("26");
			this.m_DomainRange032Impact1.Items.Add("25");
			this.m_DomainRange032Impact1.Items.Add("24");
			this.m_DomainRange032Impact1.Items.Add("23");
			this.m_DomainRange032Impact1.Items.Add("22");
			this.m_DomainRange032Impact1.Items.Add("21");
			this.m_DomainRange032Impact1.Items.Add("20");
			this.m_DomainRange032Impact1.Items.Add("19");
			this.m_DomainRange032Impact1.Items.Add("18");
			this.m_DomainRange032Impact1.Items.Add("17");
			this.m_DomainRange032Impact1.Items.Add("16");
			this.m_DomainRange032Impact1.Items.Add("15");
			this.m_DomainRange032Impact1.Items.Add("14");
			this.m_DomainRange032Impact1.Items.Add("13");
			this.m_DomainRange032Impact1.Items.Add("12");
			this.m_DomainRange032Impact1.Items.Add("11");
			this.m_DomainRange032Impact1.Items.Add("10");
			this.m_DomainRange032Impact1.Items.Add("9");
			this.m_DomainRange032Impact1.Items.Add("8");
			this.m_DomainRange032Impact1.Items.Add("7");
			this.m_DomainRange032Impact1.Items.Add("6");
			this.m_DomainRange032Impact1.Items.Add("5");
			this.m_DomainRange032Impact1.Items.Add("4");
			this.m_DomainRange032Impact1.Items.Add("3");
			this.m_DomainRange032Impact1.Items.Add("2");
			this.m_DomainRange032Impact1.Items.Add("1");
			this.m_DomainRange032Impact1.Items.Add("0");
			this.m_DomainRange032Impact1.Items.Add("n/a");
			this.m_DomainRange032Impact1.Location = new System.Drawing.Point(236, 164);
			this.m_DomainRange032Impact1.Name = "m_DomainRange032Impact1";
			this.m_DomainRange032Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange032Impact1.TabIndex = 34;
			this.m_DomainRange032Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange016Impact1
			// 
			this.m_DomainRange016Impact1.Items.Add("30");
			this.m_DomainRange016Impact1.Items.Add("29");
			this.m_DomainRange016Impact1.Items.Add("28");
			this.m_DomainRange016Impact1.Items.Add("27");
			this.m_DomainRange016Impact1.Items.Add("26");
			this.m_DomainRange016Impact1.Items.Add("25");
			this.m_DomainRange016Impact1.Items.Add("24");
			this.m_DomainRange016Impact1.Items.Add("23");
			this.m_DomainRange016Impact1.Items.Add("22");
			this.m_DomainRange016Impact1.Items.Add("21");
			this.m_DomainRange016Impact1.Items.Add("20");
			this.m_DomainRange016Impact1.Items.Add("19");
			this.m_DomainRange016Impact1.Items.Add("18");
			this.m_DomainRange016Impact1.Items.Add("17");
			this.m_DomainRange016Impact1.Items.Add("16");
			this.m_DomainRange016Impact1.Items.Add("15");
			this.m_DomainRange016Impact1.Items.Add("14");
			this.m_DomainRange016Impact1.Items.Add("13");
			this.m_DomainRange016Impact1.Items.Add("12");
			this.m_DomainRange016Impact1.Items.Add("11");
			this.m_DomainRange016Impact1.Items.Add("10");
			this.m_DomainRange016Impact1.Items.Add("9");
			this.m_DomainRange016Impact1.Items.Add("8");
			this.m_DomainRange016Impact1.Items.Add("7");
			this.m_DomainRange016Impact1.Items.Add("6");
			this.m_DomainRange016Impact1.Items.Add("5");
			this.m_DomainRange016Impact1.Items.Add("4");
			this.m_DomainRange016Impact1.Items.Add("3");
			this.m_DomainRange016Impact1.Items.Add("2");
			this.m_DomainRange016Impact1.Items.Add("1");
			this.m_DomainRange016Impact1.Items.Add("0");
			this.m_DomainRange016Impact1.Items.Add("n/a");
			this.m_DomainRange016Impact1.Location = new System.Drawing.Point(236, 140);
			this.m_DomainRange016Impact1.Name = "m_DomainRange016Impact1";
			this.m_DomainRange016Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange016Impact1.TabIndex = 28;
			this.m_DomainRange016Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange008Impact1
			// 
			this.m_DomainRange008Impact1.Items.Add("30");
			this.m_DomainRange008Impact1.Items.Add("29");
			this.m_DomainRange008Impact1.Items.Add("28");
			this.m_DomainRange008Impact1.Items.Add("27");
			this.m_DomainRange008Impact1.Items.Add("26");
			this.m_DomainRange008Impact1.Items.Add("25");
			this.m_DomainRange008Impact1.Items.Add("24");
			this.m_DomainRange008Impact1.Items.Add("23");
			this.m_DomainRange008Impact1.Items.Add("22");
			this.m_DomainRange008Impact1.Items.Add("21");
			this.m_DomainRange008Impact1.Items.Add("20");
			this.m_DomainRange008Impact1.Items.Add("19");
			this.m_DomainRange008Impact1.Items.Add("18");
			this.m_DomainRange008Impact1.Items.Add("17");
			this.m_DomainRange008Impact1.Items.Add("16");
			this.m_DomainRange008Impact1.Items.Add("15");
			this.m_DomainRange008Impact1.Items.Add("14");
			this.m_DomainRange008Impact1.Items.Add("13");
			this.m_DomainRange008Impact1.Items.Add("12");
			this.m_DomainRange008Impact1.Items.Add("11");
			this.m_DomainRange008Impact1.Items.Add("10");
			this.m_DomainRange008Impact1.Items.Add("9");
			this.m_DomainRange008Impact1.Items.Add("8");
			this.m_DomainRange008Impact1.Items.Add("7");
			this.m_DomainRange008Impact1.Items.Add("6");
			this.m_DomainRange008Impact1.Items.Add("5");
			this.m_DomainRange008Impact1.Items.Add("4");
			this.m_DomainRange008Impact1.Items.Add("3");
			this.m_DomainRange008Impact1.Items.Add("2");
			this.m_DomainRange008Impact1.Items.Add("1");
			this.m_DomainRange008Impact1.Items.Add("0");
			this.m_DomainRange008Impact1.Items.Add("n/a");
			this.m_DomainRange008Impact1.Location = new System.Drawing.Point(236, 116);
			this.m_DomainRange008Impact1.Name = "m_DomainRange008Impact1";
			this.m_DomainRange008Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange008Impact1.TabIndex = 22;
			this.m_DomainRange008Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange004Impact1
			// 
			this.m_DomainRange004Impact1.Items.Add("30");
			this.m_DomainRange004Impact1.Items.Add("29");
			this.m_DomainRange004Impact1.Items.Add("28");
			this.m_DomainRange004Impact1.Items.Add("27");
			this.m_DomainRange004Impact1.Items.Add("26");
			this.m_DomainRange004Impact1.Items.Add("25");
			this.m_DomainRange004Impact1.Items.Add("24");
			this.m_DomainRange004Impact1.Items.Add("23");
			this.m_DomainRange004Impact1.Items.Add("22");
			this.m_DomainRange004Impact1.Items.Add("21");
			this.m_DomainRange004Impact1.Items.Add("20");
			this.m_DomainRange004Impact1.Items.Add("19");
			this.m_DomainRange004Impact1.Items.Add("18");
			this.m_DomainRange004Impact1.Items.Add("17");
			this.m_DomainRange004Impact1.Items.Add("16");
			this.m_DomainRange004Impact1.Items.Add("15");
			this.m_DomainRange004Impact1.Items.Add("14");
			this.m_DomainRange004Impact1.Items.Add("13");
			this.m_DomainRange004Impact1.Items.Add("12");
			this.m_DomainRange004Impact1.Items.Add("11");
			this.m_DomainRange004Impact1.Items.Add("10");
			this.m_DomainRange004Impact1.Items.Add("9");
			this.m_DomainRange004Impact1.Items.Add("8");
			this.m_DomainRange004Impact1.Items.Add("7");
			this.m_DomainRange004Impact1.Items.Add("6");
			this.m_DomainRange004Impact1.Items.Add("5");
			this.m_DomainRange004Impact1.Items.Add("4");
			this.m_DomainRange004Impact1.Items.Add("3");
			this.m_DomainRange004Impact1.Items.Add("2");
			this.m_DomainRange004Impact1.Items.Add("1");
			this.m_DomainRange004Impact1.Items.Add("0");
			this.m_DomainRange004Impact1.Items.Add("n/a");
			this.m_DomainRange004Impact1.Location = new System.Drawing.Point(236, 92);
			this.m_DomainRange004Impact1.Name = "m_DomainRange004Impact1";
			this.m_DomainRange004Impact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange004Impact1.TabIndex = 16;
			this.m_DomainRange004Impact1.Text = "domainUpDown1";
			// 
			// m_DomainRange256Impact0
			// 
			this.m_DomainRange256Impact0.Items.Add("30");
			this.m_DomainRange256Impact0.Items.Add("29");
			this.m_DomainRange256Impact0.Items.Add("28");
			this.m_DomainRange256Impact0.Items.Add("27");
			this.m_DomainRange256Impact0.Items.Add("26");
			this.m_DomainRange256Impact0.Items.Add("25");
			this.m_DomainRange256Impact0.Items.Add("24");
			this.m_DomainRange256Impact0.Items.Add("23");
			this.m_DomainRange256Impact0.Items.Add("22");
			this.m_DomainRange256Impact0.Items.Add("21");
			this.m_DomainRange256Impact0.Items.Add("20");
			this.m_DomainRange256Impact0.Items.Add("19");
			this.m_DomainRange256Impact0.Items.Add("18");
			this.m_DomainRange256Impact0.Items.Add("17");
			this.m_DomainRange256Impact0.Items.Add("16");
			this.m_DomainRange256Impact0.Items.Add("15");
			this.m_DomainRange256Impact0.Items.Add("14");
			this.m_DomainRange256Impact0.Items.Add("13");
			this.m_DomainRange256Impact0.Items.Add("12");
			this.m_DomainRange256Impact0.Items.Add("11");
			this.m_DomainRange256Impact0.Items.Add("10");
			this.m_DomainRange256Impact0.Items.Add("9");
			this.m_DomainRange256Impact0.Items.Add("8");
			this.m_DomainRange256Impact0.Items.Add("7");
			this.m_DomainRange256Impact0.Items.Add("6");
			this.m_DomainRange256Impact0.Items.Add("5");
			this.m_DomainRange256Impact0.Items.Add("4");
			this.m_DomainRange256Impact0.Items.Add("3");
			this.m_DomainRange256Impact0.Items.Add("2");
			this.m_DomainRange256Impact0.Items.Add("1");
			this.m_DomainRange256Impact0.Items.Add("0");
			this.m_DomainRange256Impact0.Items.Add("n/a");
			this.m_DomainRange256Impact0.Location = new System.Drawing.Point(164, 236);
			this.m_DomainRange256Impact0.Name = "m_DomainRange256Impact0";
			this.m_DomainRange256Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange256Impact0.TabIndex = 51;
			this.m_DomainRange256Impact0.Text = "domainUpDown1";
			// 
			// m_DomainRange128Impact0
			// 
			this.m_DomainRange128Impact0.Items.Add("30");
			this.m_DomainRange128Impact0.Items.Add("29");
			this.m_DomainRange128Impact0.Items.Add("28");
			this.m_DomainRange128Impact0.Items.Add("27");
			this.m_DomainRange128Impact0.Items.Add("26");
			this.m_DomainRange128Impact0.Items.Add("25");
			this.m_DomainRange128Impact0.Items.Add("24");
			this.m_DomainRange128Impact0.Items.Add("23");
			this.m_DomainRange128Impact0.Items.Add("22");
			this.m_DomainRange128Impact0.Items.Add("21");
			this.m_DomainRange128Impact0.Items.Add("20");
			this.m_DomainRange128Impact0.Items.Add("19");
			this.m_DomainRange128Impact0.Items.Add("18");
			this.m_DomainRange128Impact0.Items.Add("17");
			this.m_DomainRange128Impact0.Items.Add("16");
			this.m_DomainRange128Impact0.Items.Add("15");
			this.m_DomainRange128Impact0.Items.Add("14");
			this.m_DomainRange128Impact0.Items.Add("13");
			this.m_DomainRange128Impact0.Items.Add("12");
			this.m_DomainRange128Impact0.Items.Add("11");
			this.m_DomainRange128Impact0.Items.Add("10");
			this.m_DomainRange128Impact0.Items.Add("9");
			this.m_DomainRange128Impact0.Items.Add("8");
			this.m_DomainRange128Impact0.Items.Add("7");
			this.m_DomainRange128Impact0.Items.Add("6");
			this.m_DomainRange128Impact0.Items.Add("5");
			this.m_DomainRange128Impact0.Items.Add("4");
			this.m_DomainRange128Impact0.Items.Add("3");
			this.m_DomainRange128Impact0.Items.Add("2");
			this.m_DomainRange128Impact0.Items.Add("1");
			this.m_DomainRange128Impact0.Items.Add("0");
			this.m_DomainRange128Impact0.Items.Add("n/a");
			this.m_DomainRange128Impact0.Location = new System.Drawing.Point(164, 212);
			this.m_DomainRange128Impact0.Name = "m_DomainRange128Impact0";
			this.m_DomainRange128Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange128Impact0.TabIndex = 45;
			this.m_DomainRange128Impact0.Text = "domainUpDown1";
			// 
			// m_DomainRange064Impact0
			// 
			this.m_DomainRange064Impact0.Items.Add("30");
			this.m_DomainRange064Impact0.Items.Add("29");
			this.m_DomainRange064Impact0.Items.Add("28");
			this.m_DomainRange064Impact0.Items.Add("27");
			this.m_DomainRange064Impact0.Items.Add("26");
			this.m_DomainRange064Impact0.Items.Add("25");
			this.m_DomainRange064Impact0.Items.Add("24");
			this.m_DomainRange064Impact0.Items.Add("23");
			this.m_DomainRange064Impact0.Items.Add("22");
			this.m_DomainRange064Impact0.Items.Add("21");
			this.m_DomainRange064Impact0.Items.Add("20");
			this.m_DomainRange064Impact0.Items.Add("19");
			this.m_DomainRange064Impact0.Items.Add("18");
			this.m_DomainRange064Impact0.Items.Add("17");
			this.m_DomainRange064Impact0.Items.Add("16");
			this.m_DomainRange064Impact0.Items.Add("15");
			this.m_DomainRange064Impact0.Items.Add("14");
			this.m_DomainRange064Impact0.Items.Add("13");
			this.m_DomainRange064Impact0.Items.Add("12");
			this.m_DomainRange064Impact0.Items.Add("11");
			this.m_DomainRange064Impact0.Items.Add("10");
			this.m_DomainRange064Impact0.Items.Add("9");
			this.m_DomainRange064Impact0.Items.Add("8");
			this.m_DomainRange064Impact0.Items.Add("7");
			this.m_DomainRange064Impact0.Items.Add("6");
			this.m_DomainRange064Impact0.Items.Add("5");
			this.m_DomainRange064Impact0.Items.Add("4");
			this.m_DomainRange064Impact0.Items.Add("3");
			this.m_DomainRange064Impact0.Items.Add("2");
			this.m_DomainRange064Impact0.Items.Add("1");
			this.m_DomainRange064Impact0.Items.Add("0");
			this.m_DomainRange064Impact0.Items.Add("n/a");
			this.m_DomainRange064Impact0.Location = new System.Drawing.Point(164, 188);
			this.m_DomainRange064Impact0.Name = "m_DomainRange064Impact0";
			this.m_DomainRange064Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange064Impact0.TabIndex = 39;
			this.m_DomainRange064Impact0.Text = "domainUpDown1";
			// 
			// m_DomainRange032Impact0
			// 
			this.m_DomainRange032Impact0.Items.Add("30");
			this.m_DomainRange032Impact0.Items.Add("29");
			this.m_DomainRange032Impact0.Items.Add("28");
			this.m_DomainRange032Impact0.Items.Add("27");
			this.m_DomainRange032Impact0.Items.Add("26");
			this.m_DomainRange032Impact0.Items.Add("25");
			this.m_DomainRange032Impact0.Items.Add("24");
			this.m_DomainRange032Impact0.Items.Add("23");
			this.m_DomainRange032Impact0.Items.Add("22");
			this.m_DomainRange032Impact0.Items.Add("21");
			this.m_DomainRange032Impact0.Items.Add("20");
			this.m_DomainRange032Impact0.Items.Add("19");
			this.m_DomainRange032Impact0.Items.Add("18");
			this.m_DomainRange032Impact0.Items.Add("17");
			this.m_DomainRange032Impact0.Items.Add("16");
			this.m_DomainRange032Impact0.Items.Add("15");
			this.m_DomainRange032Impact0.Items.Add("14");
			this.m_DomainRange032Impact0.Items.Add("13");
			this.m_DomainRange032Impact0.Items.Add("12");
			this.m_DomainRange032Impact0.Items.Add("11");
			this.m_DomainRange032Impact0.Items.Add("10");
			this.m_DomainRange032Impact0.Items.Add("9");
			this.m_DomainRange032Impact0.Items.Add("8");
			this.m_DomainRange032Impact0.Items.Add("7");
			this.m_DomainRange032Impact0.Items.Add("6");
			this.m_DomainRange032Impact0.Items.Add("5");
			this.m_DomainRange032Impact0.Items.Add("4");
			this.m_DomainRange032Impact0.Items.Add("3");
			this.m_DomainRange032Impact0.Items.Add("2");
			this.m_DomainRange032Impact0.Items.Add("1");
			this.m_DomainRange032Impact0.Items.Add("0");
			this.m_DomainRange032Impact0.Items.Add("n/a");
			this.m_DomainRange032Impact0.Location = new System.Drawing.Point(164, 164);
			this.m_DomainRange032Impact0.Name = "m_DomainRange032Impact0";
			this.m_DomainRange032Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange032Impact0.TabIndex = 33;
			this.m_DomainRange032Impact0.Text = "domainUpDown1";
			// 
			// m_DomainRange016Impact0
			// 
			this.m_DomainRange016Impact0.Items.Add("30");
			this.m_DomainRange016Impact0.Items.Add("29");
			this.m_DomainRange016Impact0.Items.Add("28");
			this.m_DomainRange016Impact0.Items.Add("27");
			this.m_DomainRange016Impact0.Items.Add("26");
			this.m_DomainRange016Impact0.Items.Add("25");
			this.m_DomainRange016Impact0.Items.Add("24");
			this.m_DomainRange016Impact0.Items.Add("23");
			this.m_DomainRange016Impact0.Items.Add("22");
			this.m_DomainRange016Impact0.Items.Add("21");
			this.m_DomainRange016Impact0.Items.Add("20");
			this.m_DomainRange016Impact0.Items.Add("19");
			this.m_DomainRange016Impact0.Items.Add("18");
			this.m_DomainRange016Impact0.Items.Add("17");
			this.m_DomainRange016Impact0.Items.Add("16");
			this.m_DomainRange016Impact0.Items.Add("15");
			this.m_DomainRange016Impact0.Items.Add("14");
			this.m_DomainRange016Impact0.Items.Add("13");
			this.m_DomainRange016Impact0.Items.Add("12");
			this.m_DomainRange016Impact0.Items.Add("11");
			this.m_DomainRange016Impact0.Items.Add("10");
			this.m_DomainRange016Impact0.Items.Add("9");
			this.m_DomainRange016Impact0.Items.Add("8");
			this.m_DomainRange016Impact0.Items.Add("7");
			this.m_DomainRange016Impact0.Items.Add("6");
			this.m_DomainRange016Impact0.Items.Add("5");
			this.m_DomainRange016Impact0.Items.Add("4");
			this.m_DomainRange016Impact0.Items.Add("3");
			this.m_DomainRange016Impact0.Items.Add("2");
			this.m_DomainRange016Impact0.Items.Add("1");
			this.m_DomainRange016Impact0.Items.Add("0");
			this.m_DomainRange016Impact0.Items.Add("n/a");
			this.m_DomainRange016Impact0.Location = new System.Drawing.Point(164, 140);
			this.m_DomainRange016Impact0.Name = "m_DomainRange016Impact0";
			this.m_DomainRange016Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange016Impact0.TabIndex = 27;
			this.m_DomainRange016Impact0.Text = "domainUpDown1";
			// 
			// m_DomainRange008Impact0
			// 
			this.m_DomainRange008Impact0.Items.Add("30");
			this.m_DomainRange008Impact0.Items.Add("29");
			this.m_DomainRange008Impact0.Items.Add("28");
			this.m_DomainRange008Impact0.Items.Add("27");
			this.m_DomainRange008Impact0.Items.Add("26");
			this.m_DomainRange008Impact0.Items.Add("25");
			this.m_DomainRange008Impact0.Items.Add("24");
			this.m_DomainRange008Impact0.Items.Add("23");
			this.m_DomainRange008Impact0.Items.Add("22");
			this.m_DomainRange008Impact0.Items.Add("21");
			this.m_DomainRange008Impact0.Items.Add("20");
			this.m_DomainRange008Impact0.Items.Add("19");
			this.m_DomainRange008Impact0.Items.Add("18");
			this.m_DomainRange008Impact0.Items.Add("17");
			this.m_DomainRange008Impact0.Items.Add("16");
			this.m_DomainRange008Impact0.Items.Add("15");
			this.m_DomainRange008Impact0.Items.Add("14");
			this.m_DomainRange008Impact0.Items.Add("13");
			this.m_DomainRange008Impact0.Items.Add("12");
			this.m_DomainRange008Impact0.Items.Add("11");
			this.m_DomainRange008Impact0.Items.Add("10");
			this.m_DomainRange008Impact0.Items.Add("9");
			this.m_DomainRange008Impact0.Items.Add("8");
			this.m_DomainRange008Impact0.Items.Add("7");
			this.m_DomainRange008Impact0.Items.Add("6");
			this.m_DomainRange008Impact0.Items.Add("5");
			this.m_DomainRange008Impact0.Items.Add("4");
			this.m_DomainRange008Impact0.Items.Add("3");
			this.m_DomainRange008Impact0.Items.Add("2");
			this.m_DomainRange008Impact0.Items.Add("1");
			this.m_DomainRange008Impact0.Items.Add("0");
			this.m_DomainRange008Impact0.Items.Add("n/a");
			this.m_DomainRange008Impact0.Location = new System.Drawing.Point(164, 116);
			this.m_DomainRange008Impact0.Name = "m_DomainRange008Impact0";
			this.m_DomainRange008Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange008Impact0.TabIndex = 21;
			this.m_DomainRange008Impact0.Text = "domainUpDown1";
			// 
			// m_DomainRange004Impact0
			// 
			this.m_DomainRange004Impact0.Items.Add("30");
			this.m_DomainRange004Impact0.Items.Add("29");
			this.m_DomainRange004Impact0.Items.Add("28");
			this.m_DomainRange004Impact0.Items.Add("27");
			this.m_DomainRange004Impact0.Items.Add("26");
			this.m_DomainRange004Impact0.Items.Add("25");
			this.m_DomainRange004Impact0.Items.Add("24");
			this.m_DomainRange004Impact0.Items.Add("23");
			this.m_DomainRange004Impact0.Items.Add("22");
			this.m_DomainRange004Impact0.Items.Add("21");
			this.m_DomainRange004Impact0.Items.Add("20");
			this.m_DomainRange004Impact0.Items.Add("19");
			this.m_DomainRange004Impact0.Items.Add("18");
			this.m_DomainRange004Impact0.Items.Add("17");
			this.m_DomainRange004Impact0.Items.Add("16");
			this.m_DomainRange004Impact0.Items.Add("15");
			this.m_DomainRange004Impact0.Items.Add("14");
			this.m_DomainRange004Impact0.Items.Add("13");
			this.m_DomainRange004Impact0.Items.Add("12");
			this.m_DomainRange004Impact0.Items.Add("11");
			this.m_DomainRange004Impact0.Items.Add("10");
			this.m_DomainRange004Impact0.Items.Add("9");
			this.m_DomainRange004Impact0.Items.Add("8");
			this.m_DomainRange004Impact0.Items.Add("7");
			this.m_DomainRange004Impact0.Items.Add("6");
			this.m_DomainRange004Impact0.Items.Add("5");
			this.m_DomainRange004Impact0.Items.Add("4");
			this.m_DomainRange004Impact0.Items.Add("3");
			this.m_DomainRange004Impact0.Items.Add("2");
			this.m_DomainRange004Impact0.Items.Add("1");
			this.m_DomainRange004Impact0.Items.Add("0");
			this.m_DomainRange004Impact0.Items.Add("n/a");
			this.m_DomainRange004Impact0.Location = new System.Drawing.Point(164, 92);
			this.m_DomainRange004Impact0.Name = "m_DomainRange004Impact0";
			this.m_DomainRange004Impact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainRange004Impact0.TabIndex = 15;
			this.m_DomainRange004Impact0.Text = "domainUpDown1";
			// 
			// m_DomainMeleeImpact2
			// 
			this.m_DomainMeleeImpact2.Items.Add("30");
			this.m_DomainMeleeImpact2.Items.Add("29");
			this.m_DomainMeleeImpact2.Items.Add("28");
			this.m_DomainMeleeImpact2.Items.Add("27");
			this.m_DomainMeleeImpact2.Items.Add("26");
			this.m_DomainMeleeImpact2.Items.Add("25");
			this.m_DomainMeleeImpact2.Items.Add("24");
			this.m_DomainMeleeImpact2.Items.Add("23");
			this.m_DomainMeleeImpact2.Items.Add("22");
			this.m_DomainMeleeImpact2.Items.Add("21");
			this.m_DomainMeleeImpact2.Items.Add("20");
			this.m_DomainMeleeImpact2.Items.Add("19");
			this.m_DomainMeleeImpact2.Items.Add("18");
			this.m_DomainMeleeImpact2.Items.Add("17");
			this.m_DomainMeleeImpact2.Items.Add("16");
			this.m_DomainMeleeImpact2.Items.Add("15");
			this.m_DomainMeleeImpact2.Items.Add("14");
			this.m_DomainMeleeImpact2.Items.Add("13");
			this.m_DomainMeleeImpact2.Items.Add("12");
			this.m_DomainMeleeImpact2.Items.Add("11");
			this.m_DomainMeleeImpact2.Items.Add("10");
			this.m_DomainMeleeImpact2.Items.Add("9");
			this.m_DomainMeleeImpact2.Items.Add("8");
			this.m_DomainMeleeImpact2.Items.Add("7");
			this.m_DomainMeleeImpact2.Items.Add("6");
			this.m_DomainMeleeImpact2.Items.Add("5");
			this.m_DomainMeleeImpact2.Items.Add("4");
			this.m_DomainMeleeImpact2.Items.Add("3");
			this.m_DomainMeleeImpact2.Items.Add("2");
			this.m_DomainMeleeImpact2.Items.Add("1");
			this.m_DomainMeleeImpact2.Items.Add("0");
			this.m_DomainMeleeImpact2.Items.Add("n/a");
			this.m_DomainMeleeImpact2.Location = new System.Drawing.Point(308, 68);
			this.m_DomainMeleeImpact2.Name = "m_DomainMeleeImpact2";
			this.m_DomainMeleeImpact2.Size = new System.Drawing.Size(52, 20);
			this.m_DomainMeleeImpact2.TabIndex = 11;
			this.m_DomainMeleeImpact2.Text = "domainUpDown1";
			this.m_DomainMeleeImpact2.SelectedItemChanged += new System.EventHandler(this.m_DomainMeleeImpact2_SelectedItemChanged);
			// 
			// m_DomainMeleeImpact1
			// 
			this.m_DomainMeleeImpact1.Items.Add("30");
			this.m_DomainMeleeImpact1.Items.Add("29");
			this.m_DomainMeleeImpact1.Items.Add("28");
			this.m_DomainMeleeImpact1.Items.Add("27");
			this.m_DomainMeleeImpact1.Items.Add("26");
			this.m_DomainMeleeImpact1.Items.Add("25");
			this.m_DomainMeleeImpact1.Items.Add("24");
			this.m_DomainMeleeImpact1.Items.Add("23");
			this.m_DomainMeleeImpact1.Items.Add("22");
			this.m_DomainMeleeImpact1.Items.Add("21");
			this.m_DomainMeleeImpact1.Items.Add("20");
			this.m_DomainMeleeImpact1.Items.Add("19");
			this.m_DomainMeleeImpact1.Items.Add("18");
			this.m_DomainMeleeImpact1.Items.Add("17");
			this.m_DomainMeleeImpact1.Items.Add("16");
			this.m_DomainMeleeImpact1.Items.Add("15");
			this.m_DomainMeleeImpact1.Items.Add("14");
			this.m_DomainMeleeImpact1.Items.Add("13");
			this.m_DomainMeleeImpact1.Items.Add("12");
			this.m_DomainMeleeImpact1.Items.Add("11");
			this.m_DomainMeleeImpact1.Items.Add("10");
			this.m_DomainMeleeImpact1.Items.Add("9");
			this.m_DomainMeleeImpact1.Items.Add("8");
			this.m_DomainMeleeImpact1.Items.Add("7");
			this.m_DomainMeleeImpact1.Items.Add("6");
			this.m_DomainMeleeImpact1.Items.Add("5");
			this.m_DomainMeleeImpact1.Items.Add("4");
			this.m_DomainMeleeImpact1.Items.Add("3");
			this.m_DomainMeleeImpact1.Items.Add("2");
			this.m_DomainMeleeImpact1.Items.Add("1");
			this.m_DomainMeleeImpact1.Items.Add("0");
			this.m_DomainMeleeImpact1.Items.Add("n/a");
			this.m_DomainMeleeImpact1.Location = new System.Drawing.Point(236, 68);
			this.m_DomainMeleeImpact1.Name = "m_DomainMeleeImpact1";
			this.m_DomainMeleeImpact1.Size = new System.Drawing.Size(52, 20);
			this.m_DomainMeleeImpact1.TabIndex = 10;
			this.m_DomainMeleeImpact1.Text = "domainUpDown1";
			this.m_DomainMeleeImpact1.SelectedItemChanged += new System.EventHandler(this.m_DomainMeleeImpact1_SelectedItemChanged);
			// 
			// m_DomainMeleeImpact0
			// 
			this.m_DomainMeleeImpact0.Items.Add("30");
			this.m_DomainMeleeImpact0.Items.Add("29");
			this.m_DomainMeleeImpact0.Items.Add("28");
			this.m_DomainMeleeImpact0.Items.Add("27");
			this.m_DomainMeleeImpact0.Items.Add("26");
			this.m_DomainMeleeImpact0.Items.Add("25");
			this.m_DomainMeleeImpact0.Items.Add("24");
			this.m_DomainMeleeImpact0.Items.Add("23");
			this.m_DomainMeleeImpact0.Items.Add("22");
			this.m_DomainMeleeImpact0.Items.Add("21");
			this.m_DomainMeleeImpact0.Items.Add("20");
			this.m_DomainMeleeImpact0.Items.Add("19");
			this.m_DomainMeleeImpact0.Items.Add("18");
			this.m_DomainMeleeImpact0.Items.Add("17");
			this.m_DomainMeleeImpact0.Items.Add("16");
			this.m_DomainMeleeImpact0.Items.Add("15");
			this.m_DomainMeleeImpact0.Items.Add("14");
			this.m_DomainMeleeImpact0.Items.Add("13");
			this.m_DomainMeleeImpact0.Items.Add("12");
			this.m_DomainMeleeImpact0.Items.Add("11");
			this.m_DomainMeleeImpact0.Items.Add("10");
			this.m_DomainMeleeImpact0.Items.Add("9");
			this.m_DomainMeleeImpact0.Items.Add("8");
			this.m_DomainMeleeImpact0.Items.Add("7");
			this.m_DomainMeleeImpact0.Items.Add("6");
			this.m_DomainMeleeImpact0.Items.Add("5");
			this.m_DomainMeleeImpact0.Items.Add("4");
			this.m_DomainMeleeImpact0.Items.Add("3");
			this.m_DomainMeleeImpact0.Items.Add("2");
			this.m_DomainMeleeImpact0.Items.Add("1");
			this.m_DomainMeleeImpact0.Items.Add("0");
			this.m_DomainMeleeImpact0.Items.Add("n/a");
			this.m_DomainMeleeImpact0.Location = new System.Drawing.Point(164, 68);
			this.m_DomainMeleeImpact0.Name = "m_DomainMeleeImpact0";
			this.m_DomainMeleeImpact0.Size = new System.Drawing.Size(52, 20);
			this.m_DomainMeleeImpact0.TabIndex = 9;
			this.m_DomainMeleeImpact0.Text = "domainUpDown1";
			this.m_DomainMeleeImpact0.SelectedItemChanged += new System.EventHandler(this.m_DomainMeleeImpact0_SelectedItemChanged);
			// 
			// WeaponDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(562, 473);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.m_NumDrawWight);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.m_NumMinimalStrength);
			this.Controls.Add(this.m_LabelMinimalStrength);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_GroupADClass);
			this.Controls.Add(this.m_BtnCancel);
			this.Controls.Add(this.m_BtnOK);
			this.Controls.Add(this.m_TextName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WeaponDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Weapon";
			this.Load += new System.EventHandler(this.WeaponDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_NumericQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericWeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericChance0)).EndInit();
			this.m_GroupADClass.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_NumericAttackClass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericSecondaryHand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericPrimaryHand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMagic)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_NumMinimalStrength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericChance2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericChance1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMakeTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMakeMaterial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericHVBlock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericLVBlock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumDrawWight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericMountedMalus)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
