/*
 * Edits one piece of armour or clothing through a modal form whose public controls the caller
 * fills before showing it and reads back afterwards. The constructor loads the body tables into
 * the location combo. On Load the location list is built from the selected table, with rows
 * checked from Locations. Picking a material copies its preset protection values into the nine
 * damage boxes, and the Natural checkbox pins the layer to 0 and switches material to Custom.
 * Pressing OK writes the checked rows' indexes back into Locations before the form closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Rennodex;
using Rennodex.Items;

namespace Rennodex.HMGold {
	/// <summary>
	/// Dialog that edits one piece of armour or clothing. Callers read and write its public
	/// controls directly, and pass covered hit locations in and out through Locations.
	/// </summary>
	public class ArmorDialog : System.Windows.Forms.Form {
		private System.Windows.Forms.Button m_ButtonCancel;
		private System.Windows.Forms.Button m_ButtonOK;
		private System.Windows.Forms.Label m_LabelQuality;
		public System.Windows.Forms.NumericUpDown m_NumQuality;
		private System.Windows.Forms.Label m_LabelPounds;
		public System.Windows.Forms.NumericUpDown m_NumWeight;
		private System.Windows.Forms.Label m_LabelPence;
		public System.Windows.Forms.NumericUpDown m_NumValue;
		public System.Windows.Forms.TextBox m_TextName;
		/// <summary>
		/// Disabled, read-only and held at 1 by the designer (minimum 1, value 1), so the user
		/// cannot change the count.
		/// </summary>
		public System.Windows.Forms.NumericUpDown m_NumCount;
		public System.Windows.Forms.CheckBox m_CheckNatural;
		public System.Windows.Forms.ListView m_ListViewLocations;
		private System.Windows.Forms.Label m_LabelLocationTable;
		public System.Windows.Forms.ComboBox m_ComboLocationTable;
		public System.Windows.Forms.CheckBox m_CheckWholeBody;
		private System.Windows.Forms.Label m_LabelMaterial;
		public System.Windows.Forms.ComboBox m_ComboMaterial;
		private System.Windows.Forms.Label m_LabelBlunt;
		public System.Windows.Forms.NumericUpDown m_NumBlunt;
		public System.Windows.Forms.NumericUpDown m_NumEdged;
		private System.Windows.Forms.Label m_LabelEdged;
		public System.Windows.Forms.NumericUpDown m_NumPoint;
		private System.Windows.Forms.Label m_LabelPoint;
		private System.Windows.Forms.Label m_LabelFireFrost;
		private System.Windows.Forms.Label m_LabelSize;
		public System.Windows.Forms.NumericUpDown m_NumSize;
		private System.Windows.Forms.Label m_LabelMagicLevel;
		public System.Windows.Forms.NumericUpDown m_NumMagicLevel;
		private System.Windows.Forms.GroupBox m_GroupCoverage;
		private System.Windows.Forms.GroupBox m_GroupProtection;
		private System.Windows.Forms.ErrorProvider m_ErrorProvider;
		/// <summary>
		/// The same list instance is shared with the caller. UpdateLocations reads it on every
		/// rebuild, and m_ButtonOK_Click clears and refills it in place, so a caller holding a
		/// reference sees the result.
		/// </summary>
		public System.Collections.ArrayList Locations = new ArrayList();
		private System.Windows.Forms.Label m_LabelLayer;
		public System.Windows.Forms.NumericUpDown m_NumLayer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.NumericUpDown m_NumFire;
		public System.Windows.Forms.NumericUpDown m_NumSqueeze;
		public System.Windows.Forms.NumericUpDown m_NumBite;
		public System.Windows.Forms.NumericUpDown m_NumFrost;
		public System.Windows.Forms.NumericUpDown m_NumClaw;
		public System.Windows.Forms.NumericUpDown m_NumStab;
		public Rennodex.Items.ItemSetCtrl m_ItemSetCtrl;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolTip m_Tooltips;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ArmorDialog() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the designer's placeholder strings with BodyTypeTable objects.
			// UpdateLocations casts SelectedItem to that type, so strings must never remain in the
			// list.
			m_ComboLocationTable.Items.Clear();
			foreach (BodyTypeTable a in BodyTypeTable.Tables) {
				m_ComboLocationTable.Items.Add(a);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Owned components such as the tooltip are released only on an explicit Dispose, not
			// on the finalizer path.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_ButtonOK = new System.Windows.Forms.Button();
			this.m_LabelQuality = new System.Windows.Forms.Label();
			this.m_NumQuality = new System.Windows.Forms.NumericUpDown();
			this.m_LabelPounds = new System.Windows.Forms.Label();
			this.m_NumWeight = new System.Windows.Forms.NumericUpDown();
			this.m_LabelPence = new System.Windows.Forms.Label();
			this.m_NumValue = new System.Windows.Forms.NumericUpDown();
			this.m_TextName = new System.Windows.Forms.TextBox();
			this.m_NumCount = new System.Windows.Forms.NumericUpDown();
			this.m_CheckNatural = new System.Windows.Forms.CheckBox();
			this.m_ListViewLocations = new System.Windows.Forms.ListView();
			this.m_LabelLocationTable = new System.Windows.Forms.Label();
			this.m_ComboLocationTable = new System.Windows.Forms.ComboBox();
			this.m_CheckWholeBody = new System.Windows.Forms.CheckBox();
			this.m_LabelMaterial = new System.Windows.Forms.Label();
			this.m_ComboMaterial = new System.Windows.Forms.ComboBox();
			this.m_LabelBlunt = new System.Windows.Forms.Label();
			this.m_NumBlunt = new System.Windows.Forms.NumericUpDown();
			this.m_NumEdged = new System.Windows.Forms.NumericUpDown();
			this.m_LabelEdged = new System.Windows.Forms.Label();
			this.m_NumPoint = new System.Windows.Forms.NumericUpDown();
			this.m_LabelPoint = new System.Windows.Forms.Label();
			this.m_NumFire = new System.Windows.Forms.NumericUpDown();
			this.m_LabelFireFrost = new System.Windows.Forms.Label();
			this.m_LabelSize = new System.Windows.Forms.Label();
			this.m_NumSize = new System.Windows.Forms.NumericUpDown();
			this.m_LabelMagicLevel = new System.Windows.Forms.Label();
			this.m_NumMagicLevel = new System.Windows.Forms.NumericUpDown();
			this.m_GroupCoverage = new System.Windows.Forms.GroupBox();
			this.m_NumLayer = new System.Windows.Forms.NumericUpDown();
			this.m_LabelLayer = new System.Windows.Forms.Label();
			this.m_GroupProtection = new System.Windows.Forms.GroupBox();
			this.m_NumStab = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.m_NumSqueeze = new System.Windows.Forms.NumericUpDown();
			this.m_NumBite = new System.Windows.Forms.NumericUpDown();
			this.m_NumClaw = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_NumFrost = new System.Windows.Forms.NumericUpDown();
			this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_ItemSetCtrl = new Rennodex.Items.ItemSetCtrl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_Tooltips = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_NumQuality)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumWeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumBlunt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumEdged)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumFire)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMagicLevel)).BeginInit();
			this.m_GroupCoverage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumLayer)).BeginInit();
			this.m_GroupProtection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumStab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumSqueeze)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumBite)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumClaw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumFrost)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonCancel.Location = new System.Drawing.Point(492, 52);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 7;
			this.m_ButtonCancel.Text = "Cancel";
			// 
			// m_ButtonOK
			// 
			this.m_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonOK.Location = new System.Drawing.Point(492, 20);
			this.m_ButtonOK.Name = "m_ButtonOK";
			this.m_ButtonOK.TabIndex = 6;
			this.m_ButtonOK.Text = "OK";
			this.m_ButtonOK.Click += new System.EventHandler(this.m_ButtonOK_Click);
			// 
			// m_LabelQuality
			// 
			this.m_LabelQuality.Location = new System.Drawing.Point(360, 20);
			this.m_LabelQuality.Name = "m_LabelQuality";
			this.m_LabelQuality.Size = new System.Drawing.Size(44, 16);
			this.m_LabelQuality.TabIndex = 4;
			this.m_LabelQuality.Text = "Quality:";
			// 
			// m_NumQuality
			// 
			this.m_NumQuality.Increment = new System.Decimal(new int[] {
																		   5,
																		   0,
																		   0,
																		   0});
			this.m_NumQuality.Location = new System.Drawing.Point(408, 16);
			this.m_NumQuality.Maximum = new System.Decimal(new int[] {
																		 200,
																		 0,
																		 0,
																		 0});
			this.m_NumQuality.Name = "m_NumQuality";
			this.m_NumQuality.Size = new System.Drawing.Size(56, 20);
			this.m_NumQuality.TabIndex = 5;
			this.m_Tooltips.SetToolTip(this.m_NumQuality, "Quality of the armour (40 is bad, 75 is normal; 90 is good)");
			// 
			// m_LabelPounds
			// 
			this.m_LabelPounds.Location = new System.Drawing.Point(4, 20);
			this.m_LabelPounds.Name = "m_LabelPounds";
			this.m_LabelPounds.Size = new System.Drawing.Size(48, 16);
			this.m_LabelPounds.TabIndex = 0;
			this.m_LabelPounds.Text = "Pounds:";
			// 
			// m_NumWeight
			// 
			this.m_NumWeight.DecimalPlaces = 2;
			this.m_NumWeight.Increment = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.m_NumWeight.Location = new System.Drawing.Point(52, 16);
			this.m_NumWeight.Maximum = new System.Decimal(new int[] {
																		100000,
																		0,
																		0,
																		0});
			this.m_NumWeight.Name = "m_NumWeight";
			this.m_NumWeight.Size = new System.Drawing.Size(76, 20);
			this.m_NumWeight.TabIndex = 1;
			this.m_Tooltips.SetToolTip(this.m_NumWeight, "Weight of the armour (in pounds)");
			// 
			// m_LabelPence
			// 
			this.m_LabelPence.Location = new System.Drawing.Point(184, 20);
			this.m_LabelPence.Name = "m_LabelPence";
			this.m_LabelPence.Size = new System.Drawing.Size(44, 16);
			this.m_LabelPence.TabIndex = 2;
			this.m_LabelPence.Text = "Pence:";
			// 
			// m_NumValue
			// 
			this.m_NumValue.DecimalPlaces = 2;
			this.m_NumValue.Location = new System.Drawing.Point(228, 16);
			this.m_NumValue.Maximum = new System.Decimal(new int[] {
																	   100000,
																	   0,
																	   0,
																	   0});
			this.m_NumValue.Name = "m_NumValue";
			this.m_NumValue.Size = new System.Drawing.Size(76, 20);
			this.m_NumValue.TabIndex = 3;
			this.m_Tooltips.SetToolTip(this.m_NumValue, "Price of the armour (in pence)");
			// 
			// m_TextName
			// 
			this.m_TextName.Location = new System.Drawing.Point(108, 24);
			this.m_TextName.Name = "m_TextName";
			this.m_TextName.Size = new System.Drawing.Size(224, 20);
			this.m_TextName.TabIndex = 1;
			this.m_TextName.Text = "";
			this.m_Tooltips.SetToolTip(this.m_TextName, "Name of this piece of armour/clothing");
			this.m_TextName.Validating += new System.ComponentModel.CancelEventHandler(this.m_TextName_Validating);
			this.m_TextName.Validated += new System.EventHandler(this.m_TextName_Validated);
			// 
			// m_NumCount
			// 
			this.m_NumCount.Enabled = false;
			this.m_NumCount.Location = new System.Drawing.Point(8, 24);
			this.m_NumCount.Maximum = new System.Decimal(new int[] {
																	   100000,
																	   0,
																	   0,
																	   0});
			this.m_NumCount.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.m_NumCount.Name = "m_NumCount";
			this.m_NumCount.ReadOnly = true;
			this.m_NumCount.Size = new System.Drawing.Size(92, 20);
			this.m_NumCount.TabIndex = 0;
			this.m_Tooltips.SetToolTip(this.m_NumCount, "Number of items (is always one for armour)");
			this.m_NumCount.Value = new System.Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			// 
			// m_CheckNatural
			// 
			this.m_CheckNatural.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckNatural.Location = new System.Drawing.Point(92, 76);
			this.m_CheckNatural.Name = "m_CheckNatural";
			this.m_CheckNatural.Size = new System.Drawing.Size(128, 16);
			this.m_CheckNatural.TabIndex = 4;
			this.m_CheckNatural.Text = "Natural Armor (Hide)";
			this.m_Tooltips.SetToolTip(this.m_CheckNatural, "Checked if it is the natural skin/hide of a being");
			this.m_CheckNatural.CheckedChanged += new System.EventHandler(this.m_CheckNatural_CheckedChanged);
			// 
			// m_ListViewLocations
			// 
			this.m_ListViewLocations.CheckBoxes = true;
			this.m_ListViewLocations.Columns.Add("Location", 290, System.Windows.Forms.HorizontalAlignment.Left);
			this.m_ListViewLocations.Location = new System.Drawing.Point(240, 16);
			this.m_ListViewLocations.Name = "m_ListViewLocations";
			this.m_ListViewLocations.Size = new System.Drawing.Size(312, 124);
			this.m_ListViewLocations.TabIndex = 8;
			this.m_Tooltips.SetToolTip(this.m_ListViewLocations, "Ceck which parts of the body are covered by this armour/clothing");
			this.m_ListViewLocations.View = System.Windows.Forms.View.Details;
			// 
			// m_LabelLocationTable
			// 
			this.m_LabelLocationTable.Location = new System.Drawing.Point(12, 24);
			this.m_LabelLocationTable.Name = "m_LabelLocationTable";
			this.m_LabelLocationTable.Size = new System.Drawing.Size(84, 16);
			this.m_LabelLocationTable.TabIndex = 0;
			this.m_LabelLocationTable.Text = "LocationTable:";
			// 
			// m_ComboLocationTable
			// 
			this.m_ComboLocationTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboLocationTable.Items.AddRange(new object[] {
																	  "humanoid",
																	  "quadruped",
																	  "custom"});
			this.m_ComboLocationTable.Location = new System.Drawing.Point(92, 20);
			this.m_ComboLocationTable.Name = "m_ComboLocationTable";
			this.m_ComboLocationTable.Size = new System.Drawing.Size(144, 21);
			this.m_ComboLocationTable.TabIndex = 1;
			this.m_Tooltips.SetToolTip(this.m_ComboLocationTable, "Defines for what type of body the armour/clothing is made");
			this.m_ComboLocationTable.SelectedIndexChanged += new System.EventHandler(this.m_ComboLocationTable_SelectedIndexChanged);
			// 
			// m_CheckWholeBody
			// 
			this.m_CheckWholeBody.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckWholeBody.Location = new System.Drawing.Point(92, 96);
			this.m_CheckWholeBody.Name = "m_CheckWholeBody";
			this.m_CheckWholeBody.Size = new System.Drawing.Size(104, 16);
			this.m_CheckWholeBody.TabIndex = 5;
			this.m_CheckWholeBody.Text = "Whole Body";
			this.m_Tooltips.SetToolTip(this.m_CheckWholeBody, "Checked if it covers the whole body");
			this.m_CheckWholeBody.CheckedChanged += new System.EventHandler(this.m_CheckWholeBody_CheckedChanged);
			// 
			// m_LabelMaterial
			// 
			this.m_LabelMaterial.Location = new System.Drawing.Point(8, 24);
			this.m_LabelMaterial.Name = "m_LabelMaterial";
			this.m_LabelMaterial.Size = new System.Drawing.Size(52, 16);
			this.m_LabelMaterial.TabIndex = 0;
			this.m_LabelMaterial.Text = "Material:";
			// 
			// m_ComboMaterial
			// 
			this.m_ComboMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboMaterial.Items.AddRange(new object[] {
																 "Cloth",
																 "Leather",
																 "Quilt",
																 "Kurbul",
																 "Ring",
																 "Scale",
																 "Mail",
																 "Plate",
																 "Custom"});
			this.m_ComboMaterial.Location = new System.Drawing.Point(88, 20);
			this.m_ComboMaterial.MaxDropDownItems = 12;
			this.m_ComboMaterial.Name = "m_ComboMaterial";
			this.m_ComboMaterial.Size = new System.Drawing.Size(104, 21);
			this.m_ComboMaterial.TabIndex = 1;
			this.m_Tooltips.SetToolTip(this.m_ComboMaterial, "Material from which the armour/clothing is made");
			this.m_ComboMaterial.SelectedIndexChanged += new System.EventHandler(this.m_ComboMaterial_SelectedIndexChanged);
			// 
			// m_LabelBlunt
			// 
			this.m_LabelBlunt.Location = new System.Drawing.Point(88, 52);
			this.m_LabelBlunt.Name = "m_LabelBlunt";
			this.m_LabelBlunt.Size = new System.Drawing.Size(44, 16);
			this.m_LabelBlunt.TabIndex = 4;
			this.m_LabelBlunt.Text = "Blunt";
			this.m_LabelBlunt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_NumBlunt
			// 
			this.m_NumBlunt.Location = new System.Drawing.Point(88, 72);
			this.m_NumBlunt.Maximum = new System.Decimal(new int[] {
																	   30,
																	   0,
																	   0,
																	   0});
			this.m_NumBlunt.Name = "m_NumBlunt";
			this.m_NumBlunt.Size = new System.Drawing.Size(44, 20);
			this.m_NumBlunt.TabIndex = 5;
			this.m_Tooltips.SetToolTip(this.m_NumBlunt, "How much blunt damage the armour absorbs");
			// 
			// m_NumEdged
			// 
			this.m_NumEdged.Location = new System.Drawing.Point(140, 72);
			this.m_NumEdged.Maximum = new System.Decimal(new int[] {
																	   30,
																	   0,
																	   0,
																	   0});
			this.m_NumEdged.Name = "m_NumEdged";
			this.m_NumEdged.Size = new System.Drawing.Size(44, 20);
			this.m_NumEdged.TabIndex = 7;
			this.m_Tooltips.SetToolTip(this.m_NumEdged, "How much edged damage the armour absorbs");
			// 
			// m_LabelEdged
			// 
			this.m_LabelEdged.Location = new System.Drawing.Point(140, 52);
			this.m_LabelEdged.Name = "m_LabelEdged";
			this.m_LabelEdged.Size = new System.Drawing.Size(44, 16);
			this.m_LabelEdged.TabIndex = 6;
			this.m_LabelEdged.Text = "Edged";
			this.m_LabelEdged.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_NumPoint
			// 
			this.m_NumPoint.Location = new System.Drawing.Point(192, 72);
			this.m_NumPoint.Maximum = new System.Decimal(new int[] {
																	   30,
																	   0,
																	   0,
																	   0});
			this.m_NumPoint.Name = "m_NumPoint";
			this.m_NumPoint.Size = new System.Drawing.Size(44, 20);
			this.m_NumPoint.TabIndex = 9;
			this.m_Tooltips.SetToolTip(this.m_NumPoint, "How much pointed damage the armour absorbs");
			// 
			// m_LabelPoint
			// 
			this.m_LabelPoint.Location = new System.Drawing.Point(192, 52);
			this.m_LabelPoint.Name = "m_LabelPoint";
			this.m_LabelPoint.Size = new System.Drawing.Size(44, 16);
			this.m_LabelPoint.TabIndex = 8;
			this.m_LabelPoint.Text = "Point";
			this.m_LabelPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_NumFire
			// 
			this.m_NumFire.Location = new System.Drawing.Point(244, 72);
			this.m_NumFire.Maximum = new System.Decimal(new int[] {
																	  30,
																	  0,
																	  0,
																	  0});
			this.m_NumFire.Name = "m_NumFire";
			this.m_NumFire.Size = new System.Drawing.Size(44, 20);
			this.m_NumFire.TabIndex = 11;
			this.m_Tooltips.SetToolTip(this.m_NumFire, "How much fire damage the armour absorbs");
			// 
			// m_LabelFireFrost
			// 
			this.m_LabelFireFrost.Location = new System.Drawing.Point(240, 52);
			this.m_LabelFireFrost.Name = "m_LabelFireFrost";
			this.m_LabelFireFrost.Size = new System.Drawing.Size(56, 16);
			this.m_LabelFireFrost.TabIndex = 10;
			this.m_LabelFireFrost.Text = "Fire";
			this.m_LabelFireFrost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_LabelSize
			// 
			this.m_LabelSize.Location = new System.Drawing.Point(12, 124);
			this.m_LabelSize.Name = "m_LabelSize";
			this.m_LabelSize.Size = new System.Drawing.Size(60, 16);
			this.m_LabelSize.TabIndex = 6;
			this.m_LabelSize.Text = "Body Size:";
			// 
			// m_NumSize
			// 
			this.m_NumSize.Location = new System.Drawing.Point(92, 120);
			this.m_NumSize.Maximum = new System.Decimal(new int[] {
																	  10,
																	  0,
																	  0,
																	  0});
			this.m_NumSize.Name = "m_NumSize";
			this.m_NumSize.Size = new System.Drawing.Size(76, 20);
			this.m_NumSize.TabIndex = 7;
			this.m_Tooltips.SetToolTip(this.m_NumSize, "Defines the body size this armour/clothing is made");
			// 
			// m_LabelMagicLevel
			// 
			this.m_LabelMagicLevel.Location = new System.Drawing.Point(208, 24);
			this.m_LabelMagicLevel.Name = "m_LabelMagicLevel";
			this.m_LabelMagicLevel.Size = new System.Drawing.Size(72, 16);
			this.m_LabelMagicLevel.TabIndex = 2;
			this.m_LabelMagicLevel.Text = "Magic Level:";
			// 
			// m_NumMagicLevel
			// 
			this.m_NumMagicLevel.Location = new System.Drawing.Point(280, 20);
			this.m_NumMagicLevel.Maximum = new System.Decimal(new int[] {
																		   10,
																		   0,
																		   0,
																		   0});
			this.m_NumMagicLevel.Name = "m_NumMagicLevel";
			this.m_NumMagicLevel.Size = new System.Drawing.Size(44, 20);
			this.m_NumMagicLevel.TabIndex = 3;
			this.m_Tooltips.SetToolTip(this.m_NumMagicLevel, "Any magical protection (if applicable at all)");
			this.m_NumMagicLevel.ValueChanged += new System.EventHandler(this.m_NumMagicLevel_ValueChanged);
			// 
			// m_GroupCoverage
			// 
			this.m_GroupCoverage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.m_NumLayer,
																						  this.m_LabelLayer,
																						  this.m_CheckNatural,
																						  this.m_CheckWholeBody,
																						  this.m_ComboLocationTable,
																						  this.m_LabelLocationTable,
																						  this.m_ListViewLocations,
																						  this.m_LabelSize,
																						  this.m_NumSize});
			this.m_GroupCoverage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_GroupCoverage.Location = new System.Drawing.Point(8, 108);
			this.m_GroupCoverage.Name = "m_GroupCoverage";
			this.m_GroupCoverage.Size = new System.Drawing.Size(560, 148);
			this.m_GroupCoverage.TabIndex = 4;
			this.m_GroupCoverage.TabStop = false;
			this.m_GroupCoverage.Text = "Coverage";
			// 
			// m_NumLayer
			// 
			this.m_NumLayer.Location = new System.Drawing.Point(92, 48);
			this.m_NumLayer.Maximum = new System.Decimal(new int[] {
																	   10,
																	   0,
																	   0,
																	   0});
			this.m_NumLayer.Name = "m_NumLayer";
			this.m_NumLayer.Size = new System.Drawing.Size(52, 20);
			this.m_NumLayer.TabIndex = 3;
			this.m_Tooltips.SetToolTip(this.m_NumLayer, "Defines how near to the skin this piece of clothing/armour is worn (0=skin; 1=dir" +
				"ectly on skin; 10=outmost layer)");
			// 
			// m_LabelLayer
			// 
			this.m_LabelLayer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_LabelLayer.Location = new System.Drawing.Point(12, 52);
			this.m_LabelLayer.Name = "m_LabelLayer";
			this.m_LabelLayer.Size = new System.Drawing.Size(32, 16);
			this.m_LabelLayer.TabIndex = 2;
			this.m_LabelLayer.Text = "Layer";
			// 
			// m_GroupProtection
			// 
			this.m_GroupProtection.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.m_NumStab,
																							this.label5,
																							this.m_NumSqueeze,
																							this.m_NumBite,
																							this.m_NumClaw,
																							this.label1,
																							this.label2,
																							this.label3,
																							this.label4,
																							this.m_NumFrost,
																							this.m_LabelMaterial,
																							this.m_ComboMaterial,
																							this.m_LabelMagicLevel,
																							this.m_NumMagicLevel,
																							this.m_NumEdged,
																							this.m_NumPoint,
																							this.m_NumFire,
																							this.m_LabelFireFrost,
																							this.m_LabelPoint,
																							this.m_LabelBlunt,
																							this.m_LabelEdged,
																							this.m_NumBlunt});
			this.m_GroupProtection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_GroupProtection.Location = new System.Drawing.Point(8, 268);
			this.m_GroupProtection.Name = "m_GroupProtection";
			this.m_GroupProtection.Size = new System.Drawing.Size(560, 104);
			this.m_GroupProtection.TabIndex = 5;
			this.m_GroupProtection.TabStop = false;
			this.m_GroupProtection.Text = "Protection";
			// 
			// m_NumStab
			// 
			this.m_NumStab.Location = new System.Drawing.Point(504, 72);
			this.m_NumStab.Maximum = new System.Decimal(new int[] {
																	  30,
																	  0,
																	  0,
																	  0});
			this.m_NumStab.Name = "m_NumStab";
			this.m_NumStab.Size = new System.Drawing.Size(44, 20);
			this.m_NumStab.TabIndex = 21;
			this.m_Tooltips.SetToolTip(this.m_NumStab, "How much stab damage the armour absorbs");
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(500, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 20;
			this.label5.Text = "Stab";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_NumSqueeze
			// 
			this.m_NumSqueeze.Location = new System.Drawing.Point(348, 72);
			this.m_NumSqueeze.Maximum = new System.Decimal(new int[] {
																		 30,
																		 0,
																		 0,
																		 0});
			this.m_NumSqueeze.Name = "m_NumSqueeze";
			this.m_NumSqueeze.Size = new System.Drawing.Size(44, 20);
			this.m_NumSqueeze.TabIndex = 15;
			this.m_Tooltips.SetToolTip(this.m_NumSqueeze, "How much squeeze damage the armour absorbs");
			// 
			// m_NumBite
			// 
			this.m_NumBite.Location = new System.Drawing.Point(400, 72);
			this.m_NumBite.Maximum = new System.Decimal(new int[] {
																	  30,
																	  0,
																	  0,
																	  0});
			this.m_NumBite.Name = "m_NumBite";
			this.m_NumBite.Size = new System.Drawing.Size(44, 20);
			this.m_NumBite.TabIndex = 17;
			this.m_Tooltips.SetToolTip(this.m_NumBite, "How much bite damage the armour absorbs");
			// 
			// m_NumClaw
			// 
			this.m_NumClaw.Location = new System.Drawing.Point(452, 72);
			this.m_NumClaw.Maximum = new System.Decimal(new int[] {
																	  30,
																	  0,
																	  0,
																	  0});
			this.m_NumClaw.Name = "m_NumClaw";
			this.m_NumClaw.Size = new System.Drawing.Size(44, 20);
			this.m_NumClaw.TabIndex = 19;
			this.m_Tooltips.SetToolTip(this.m_NumClaw, "How much tear damage the armour absorbs");
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(448, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 18;
			this.label1.Text = "Claw";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(400, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 16);
			this.label2.TabIndex = 16;
			this.label2.Text = "Bite";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(296, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Frost";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(344, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 16);
			this.label4.TabIndex = 14;
			this.label4.Text = "Squeeze";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_NumFrost
			// 
			this.m_NumFrost.Location = new System.Drawing.Point(296, 72);
			this.m_NumFrost.Maximum = new System.Decimal(new int[] {
																	   30,
																	   0,
																	   0,
																	   0});
			this.m_NumFrost.Name = "m_NumFrost";
			this.m_NumFrost.Size = new System.Drawing.Size(44, 20);
			this.m_NumFrost.TabIndex = 13;
			this.m_Tooltips.SetToolTip(this.m_NumFrost, "How much frost damage the armour absorbs");
			// 
			// m_ErrorProvider
			// 
			this.m_ErrorProvider.ContainerControl = this;
			// 
			// m_ItemSetCtrl
			// 
			this.m_ItemSetCtrl.ItemSet = Rennodex.Items.ItemSet.All;
			this.m_ItemSetCtrl.Location = new System.Drawing.Point(344, 8);
			this.m_ItemSetCtrl.Name = "m_ItemSetCtrl";
			this.m_ItemSetCtrl.Size = new System.Drawing.Size(136, 40);
			this.m_ItemSetCtrl.TabIndex = 2;
			this.m_ItemSetCtrl.Changed += new System.EventHandler(this.m_ItemSetCtrl_Changed);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.m_LabelPounds,
																					this.m_NumWeight,
																					this.m_LabelPence,
																					this.m_NumValue,
																					this.m_LabelQuality,
																					this.m_NumQuality});
			this.groupBox1.Location = new System.Drawing.Point(8, 52);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(472, 44);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Item Data";
			// 
			// ArmorDialog
			// 
			this.AcceptButton = this.m_ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonCancel;
			this.ClientSize = new System.Drawing.Size(574, 377);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.m_ItemSetCtrl,
																		  this.m_GroupProtection,
																		  this.m_GroupCoverage,
																		  this.m_ButtonCancel,
																		  this.m_ButtonOK,
																		  this.m_TextName,
																		  this.m_NumCount});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ArmorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Armour";
			this.Load += new System.EventHandler(this.ArmorDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_NumQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumWeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumBlunt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumEdged)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumFire)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumMagicLevel)).EndInit();
			this.m_GroupCoverage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_NumLayer)).EndInit();
			this.m_GroupProtection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_NumStab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumSqueeze)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumBite)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumClaw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumFrost)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected void UpdateBEPF() {
		}

		protected void UpdateLocations() {
			// The caller must select a table before the dialog loads.
			BodyTypeTable tbl = (BodyTypeTable)this.m_ComboLocationTable.SelectedItem;
			// Rows are rebuilt from Locations alone, and Locations changes only on OK. A check
			// clicked in the list since the dialog opened is dropped when the table changes.
			m_ListViewLocations.Items.Clear();
			// With no table selected, tbl is null here and enumerating its HitLocations throws
			// NullReferenceException.
			foreach (HitLocation loc in tbl.HitLocations) {
				ListViewItem item = new ListViewItem(loc.Name);
				// The OK handler casts this Tag back to HitLocation to read its Index, so every
				// row must carry one.
				item.Tag = loc;
				// Locations holds HitLocation indexes, not names. Each row is pre-checked if its
				// index is present, so checks survive switching tables and back.
				item.Checked = Locations.Contains(loc.Index);
				m_ListViewLocations.Items.Add(item);
			}
		}

		private void m_CheckWholeBody_CheckedChanged(object sender, System.EventArgs e) {
			if (m_CheckWholeBody.Checked) {
				foreach (ListViewItem item in m_ListViewLocations.Items) {
					// Checks every location whose name does not contain "eye" (case-sensitive).
					// Clearing the checkbox leaves the current checks as they are.
					item.Checked = item.Text.IndexOf("eye") < 0;
				}
			}
		}

		private void m_ComboLocationTable_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Fires both when the caller sets the selection before showing the form and when the
			// user picks a table. In the first case Load rebuilds the same list again.
			UpdateLocations();
		}

		private void m_ComboMaterial_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Index 8 is "Custom", which keeps the protection values as typed. Other indices are
			// cast straight to ArmorMaterial, so the combo's item order must match that enum's
			// order.
			if (m_ComboMaterial.SelectedIndex != 8) {
				// For example, index 0 ("Cloth") becomes (ArmorMaterial)0.
				ArmorMaterial mat = (ArmorMaterial)m_ComboMaterial.SelectedIndex;

				// Each preset must lie in 0..30, the designer range of these boxes. NumericUpDown
				// throws ArgumentOutOfRangeException for a value outside it.
				m_NumBlunt.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Blunt);
				m_NumEdged.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Edged);
				m_NumPoint.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Point);
				m_NumFire.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Fire);
				m_NumFrost.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Frost);
				m_NumSqueeze.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Squeeze);
				m_NumBite.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Bite);
				m_NumClaw.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Claw);
				m_NumStab.Value = Armor.GetBaseArmorValue(mat, WeaponAspect.Stab);
			}
		}

		private void m_ComboVariant_SelectedIndexChanged(object sender, System.EventArgs e) {
			UpdateBEPF();
		}

		private void m_NumMagicLevel_ValueChanged(object sender, System.EventArgs e) {
		}

		private void m_ButtonOK_Click(object sender, System.EventArgs e) {
			// Locations is rebuilt from the checked rows only when OK is pressed. Cancel returns
			// the list the caller supplied, unchanged.
			Locations.Clear();

			// The Click handler runs before the form closes with the button's DialogResult, so
			// Locations is complete when ShowDialog returns to the caller.
			foreach (ListViewItem item in m_ListViewLocations.Items) {
				if (item.Checked) {
					Locations.Add(((HitLocation)item.Tag).Index);
				}
			}
		}

		/// <summary>
		/// Runs after the caller has set the fields, so the location list reflects the chosen table
		/// and Locations.
		/// </summary>
		private void ArmorDialog_Load(object sender, System.EventArgs e) {
			this.UpdateBEPF();
			this.UpdateLocations();
		}

		private void m_TextName_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			// Cancelling keeps focus in the name box until the character is removed. The Validated
			// handler clears the error afterwards.
			if (m_TextName.Text.IndexOf('€') >= 0) {
				m_ErrorProvider.SetError(m_TextName, "The character '€' is not allowed in item names");
				e.Cancel = true;
			}
		}

		private void m_TextName_Validated(object sender, System.EventArgs e) {
			// Validated runs only when Validating was not cancelled, so the error icon stays until
			// the name no longer contains the character.
			m_ErrorProvider.SetError(m_TextName, "");
		}

		private void m_CheckNatural_CheckedChanged(object sender, System.EventArgs e) {
			// Natural hide is worn at layer 0, the skin, so the layer is fixed there and locked.
			this.m_NumLayer.Enabled = !m_CheckNatural.Checked;
			if (m_CheckNatural.Checked) {
				// 0 is the minimum of this box, whose designer range is 0..10.
				m_NumLayer.Value = 0;
			}

			// Either state of the checkbox switches material to Custom. The material handler then
			// leaves the protection values untouched, so hide values are not overwritten by a
			// material preset.
			this.m_ComboMaterial.SelectedIndex = 8;
		}

		private void m_ItemSetCtrl_Changed(object sender, System.EventArgs e) {
		}
	}
}
