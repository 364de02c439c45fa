/*
 * A modal form for editing an item's count, name, per-piece value and weight, quality, ammunition
 * flag and item sets. Its controls are public, so the caller fills and reads them around
 * ShowDialog, while the OK and Cancel buttons set DialogResult. Its own logic is limited to
 * checking the name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Items
{
	public class ThingDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.NumericUpDown NumCount;
		public System.Windows.Forms.NumericUpDown NumValue;
		public System.Windows.Forms.NumericUpDown NumWeight;
		public System.Windows.Forms.NumericUpDown NumQuality;
		private System.Windows.Forms.Button BtnOK;
		private System.Windows.Forms.Button BtnCancel;
		public System.Windows.Forms.TextBox TextName;
		private System.Windows.Forms.ToolTip m_Tooltip;
		public System.Windows.Forms.CheckBox m_CheckAmmunition;
		private System.Windows.Forms.ErrorProvider m_ErrorProvider;
		private System.Windows.Forms.GroupBox groupBox1;
		public ItemSetCtrl m_ItemSetCtrl;
		
		private System.ComponentModel.IContainer components;

		public ThingDialog()
		{
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.NumCount = new System.Windows.Forms.NumericUpDown();
			this.TextName = new System.Windows.Forms.TextBox();
			this.NumValue = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.NumWeight = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.NumQuality = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.BtnOK = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.m_Tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.m_CheckAmmunition = new System.Windows.Forms.CheckBox();
			this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_ItemSetCtrl = new Rennodex.Items.ItemSetCtrl();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.NumCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumWeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NumQuality)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// NumCount
			// 
			this.NumCount.Location = new System.Drawing.Point(8, 16);
			this.NumCount.Maximum = new decimal(new int[] {
															  100000,
															  0,
															  0,
															  0});
			this.NumCount.Minimum = new decimal(new int[] {
															  1,
															  0,
															  0,
															  0});
			this.NumCount.Name = "NumCount";
			this.NumCount.Size = new System.Drawing.Size(56, 20);
			this.NumCount.TabIndex = 0;
			this.m_Tooltip.SetToolTip(this.NumCount, "How many of this items are it");
			this.NumCount.Value = new decimal(new int[] {
															1,
															0,
															0,
															0});
			// 
			// TextName
			// 
			this.TextName.Location = new System.Drawing.Point(64, 16);
			this.TextName.Name = "TextName";
			this.TextName.Size = new System.Drawing.Size(240, 20);
			this.TextName.TabIndex = 1;
			this.TextName.Text = "TextName";
			this.m_Tooltip.SetToolTip(this.TextName, "Name of this item");
			this.TextName.Validating += new System.ComponentModel.CancelEventHandler(this.TextName_Validating);
			this.TextName.Validated += new System.EventHandler(this.TextName_Validated);
			// 
			// NumValue
			// 
			this.NumValue.DecimalPlaces = 2;
			this.NumValue.Increment = new decimal(new int[] {
																 25,
																 0,
																 0,
																 131072});
			this.NumValue.Location = new System.Drawing.Point(224, 16);
			this.NumValue.Maximum = new decimal(new int[] {
															  100000,
															  0,
															  0,
															  0});
			this.NumValue.Name = "NumValue";
			this.NumValue.Size = new System.Drawing.Size(64, 20);
			this.NumValue.TabIndex = 3;
			this.m_Tooltip.SetToolTip(this.NumValue, "How much costs a single one of this item");
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(136, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Pence per piece";
			// 
			// NumWeight
			// 
			this.NumWeight.DecimalPlaces = 2;
			this.NumWeight.Location = new System.Drawing.Point(56, 16);
			this.NumWeight.Maximum = new decimal(new int[] {
															   100000,
															   0,
															   0,
															   0});
			this.NumWeight.Name = "NumWeight";
			this.NumWeight.Size = new System.Drawing.Size(68, 20);
			this.NumWeight.TabIndex = 1;
			this.m_Tooltip.SetToolTip(this.NumWeight, "How heavy is a single peace of this item");
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Pounds";
			// 
			// NumQuality
			// 
			this.NumQuality.Increment = new decimal(new int[] {
																  5,
																  0,
																  0,
																  0});
			this.NumQuality.Location = new System.Drawing.Point(372, 16);
			this.NumQuality.Maximum = new decimal(new int[] {
																200,
																0,
																0,
																0});
			this.NumQuality.Name = "NumQuality";
			this.NumQuality.Size = new System.Drawing.Size(60, 20);
			this.NumQuality.TabIndex = 5;
			this.m_Tooltip.SetToolTip(this.NumQuality, "Waht is the quality of this item (75 is average)");
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(324, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Quality";
			// 
			// BtnOK
			// 
			this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtnOK.Location = new System.Drawing.Point(456, 16);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.TabIndex = 5;
			this.BtnOK.Text = "OK";
			// 
			// BtnCancel
			// 
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtnCancel.Location = new System.Drawing.Point(456, 48);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.TabIndex = 6;
			this.BtnCancel.Text = "Cancel";
			// 
			// m_CheckAmmunition
			// 
			this.m_CheckAmmunition.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckAmmunition.Location = new System.Drawing.Point(64, 96);
			this.m_CheckAmmunition.Name = "m_CheckAmmunition";
			this.m_CheckAmmunition.Size = new System.Drawing.Size(108, 16);
			this.m_CheckAmmunition.TabIndex = 4;
			this.m_CheckAmmunition.Text = "Is Ammunition";
			this.m_Tooltip.SetToolTip(this.m_CheckAmmunition, "Check if this item is used as ammunition");
			// 
			// m_ErrorProvider
			// 
			this.m_ErrorProvider.ContainerControl = this;
			this.m_ErrorProvider.DataMember = "";
			// 
			// m_ItemSetCtrl
			// 
			this.m_ItemSetCtrl.ItemSet = Rennodex.Items.ItemSet.None;
			this.m_ItemSetCtrl.Location = new System.Drawing.Point(312, 4);
			this.m_ItemSetCtrl.Name = "m_ItemSetCtrl";
			this.m_ItemSetCtrl.Size = new System.Drawing.Size(136, 36);
			this.m_ItemSetCtrl.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.NumWeight);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.NumValue);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.NumQuality);
			this.groupBox1.Location = new System.Drawing.Point(8, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 44);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Item Data";
			// 
			// ThingDialog
			// 
			this.AcceptButton = this.BtnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(538, 117);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.m_ItemSetCtrl);
			this.Controls.Add(this.m_CheckAmmunition);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnOK);
			this.Controls.Add(this.TextName);
			this.Controls.Add(this.NumCount);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ThingDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Item Data";
			((System.ComponentModel.ISupportInitialize)(this.NumCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumWeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NumQuality)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void TextName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// '€' is the separator Item.GetPath puts between names, so a name containing it would
			// read as two path segments; cancelling keeps focus in the box and shows the error
			// icon.
			if(this.TextName.Text.IndexOf('€') >= 0)
			{
				this.m_ErrorProvider.SetError(this.TextName, "The character '€' is not allowed in item names");
				e.Cancel = true;
			}
		}

		private void TextName_Validated(object sender, System.EventArgs e)
		{
			// Runs only after validation passes, removing any earlier error mark.
			this.m_ErrorProvider.SetError(this.TextName, "");
		}
	}
}
