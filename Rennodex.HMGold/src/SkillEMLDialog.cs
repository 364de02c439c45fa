/*
 * Dialog with public controls for a skill's name, specialities, mastery level (0 to 150), skill
 * base, skill index and a practised-this-month check box, which callers fill in and read back
 * directly. Name, skill base and skill index are read-only. OK and Cancel set the DialogResult and
 * are bound to Enter and Esc through AcceptButton and CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.HMGold
{
	public class SkillEMLDialog : Form
	{
		public TextBox TextName;
		private Label LabelSpeciality;
		public TextBox TextSpecialitys;
		private Label LabelName;
		private Label LabelEML;
		public NumericUpDown NumericEML;
		public TextBox TextSB;
		public TextBox TextSI;
		private Panel panel1;
		private Button ButtonOK;
		private Button ButtonCancel;
		private Label LabelSB;
		private Label LabelSI;
		public CheckBox CheckPractised;
		private Container components = null;

		public SkillEMLDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose releases the component container, and the base form is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextName = new System.Windows.Forms.TextBox();
			this.LabelSpeciality = new System.Windows.Forms.Label();
			this.TextSpecialitys = new System.Windows.Forms.TextBox();
			this.LabelName = new System.Windows.Forms.Label();
			this.LabelEML = new System.Windows.Forms.Label();
			this.NumericEML = new System.Windows.Forms.NumericUpDown();
			this.LabelSB = new System.Windows.Forms.Label();
			this.TextSB = new System.Windows.Forms.TextBox();
			this.LabelSI = new System.Windows.Forms.Label();
			this.TextSI = new System.Windows.Forms.TextBox();
			this.CheckPractised = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.NumericEML)).BeginInit();
			this.SuspendLayout();
			// 
			// TextName
			// 
			this.TextName.Location = new System.Drawing.Point(80, 4);
			this.TextName.Name = "TextName";
			this.TextName.ReadOnly = true;
			this.TextName.Size = new System.Drawing.Size(364, 20);
			this.TextName.TabIndex = 0;
			this.TextName.Text = "";
			// 
			// LabelSpeciality
			// 
			this.LabelSpeciality.Location = new System.Drawing.Point(8, 36);
			this.LabelSpeciality.Name = "LabelSpeciality";
			this.LabelSpeciality.Size = new System.Drawing.Size(60, 16);
			this.LabelSpeciality.TabIndex = 1;
			this.LabelSpeciality.Text = "Speciality:";
			// 
			// TextSpecialitys
			// 
			this.TextSpecialitys.Location = new System.Drawing.Point(80, 32);
			this.TextSpecialitys.Name = "TextSpecialitys";
			this.TextSpecialitys.Size = new System.Drawing.Size(364, 20);
			this.TextSpecialitys.TabIndex = 2;
			this.TextSpecialitys.Text = "";
			// 
			// LabelName
			// 
			this.LabelName.Location = new System.Drawing.Point(8, 8);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(40, 16);
			this.LabelName.TabIndex = 3;
			this.LabelName.Text = "Name:";
			// 
			// LabelEML
			// 
			this.LabelEML.Location = new System.Drawing.Point(8, 76);
			this.LabelEML.Name = "LabelEML";
			this.LabelEML.Size = new System.Drawing.Size(104, 16);
			this.LabelEML.TabIndex = 4;
			this.LabelEML.Text = "Mastery Level (ML)";
			this.LabelEML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NumericEML
			// 
			this.NumericEML.Location = new System.Drawing.Point(108, 72);
			this.NumericEML.Maximum = new System.Decimal(new int[] {
																	   150,
																	   0,
																	   0,
																	   0});
			this.NumericEML.Name = "NumericEML";
			this.NumericEML.Size = new System.Drawing.Size(56, 20);
			this.NumericEML.TabIndex = 5;
			this.NumericEML.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// LabelSB
			// 
			this.LabelSB.Location = new System.Drawing.Point(180, 76);
			this.LabelSB.Name = "LabelSB";
			this.LabelSB.Size = new System.Drawing.Size(80, 16);
			this.LabelSB.TabIndex = 6;
			this.LabelSB.Text = "Skill Base (SB)";
			this.LabelSB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TextSB
			// 
			this.TextSB.Location = new System.Drawing.Point(260, 72);
			this.TextSB.Name = "TextSB";
			this.TextSB.ReadOnly = true;
			this.TextSB.Size = new System.Drawing.Size(44, 20);
			this.TextSB.TabIndex = 7;
			this.TextSB.Text = "0";
			this.TextSB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// LabelSI
			// 
			this.LabelSI.Location = new System.Drawing.Point(320, 76);
			this.LabelSI.Name = "LabelSI";
			this.LabelSI.Size = new System.Drawing.Size(80, 16);
			this.LabelSI.TabIndex = 8;
			this.LabelSI.Text = "Skill Index (SI)";
			this.LabelSI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TextSI
			// 
			this.TextSI.Location = new System.Drawing.Point(400, 72);
			this.TextSI.Name = "TextSI";
			this.TextSI.ReadOnly = true;
			this.TextSI.Size = new System.Drawing.Size(44, 20);
			this.TextSI.TabIndex = 9;
			this.TextSI.Text = "0";
			this.TextSI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CheckPractised
			// 
			this.CheckPractised.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CheckPractised.Location = new System.Drawing.Point(8, 104);
			this.CheckPractised.Name = "CheckPractised";
			this.CheckPractised.Size = new System.Drawing.Size(124, 20);
			this.CheckPractised.TabIndex = 10;
			this.CheckPractised.Text = "practised this month";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(-36, 132);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(496, 4);
			this.panel1.TabIndex = 11;
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonOK.Location = new System.Drawing.Point(284, 144);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 12;
			this.ButtonOK.Text = "OK";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonCancel.Location = new System.Drawing.Point(372, 144);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 13;
			this.ButtonCancel.Text = "Cancel";
			// 
			// SkillEMLDialog
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(452, 176);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ButtonCancel,
																		  this.ButtonOK,
																		  this.panel1,
																		  this.CheckPractised,
																		  this.TextSI,
																		  this.LabelSI,
																		  this.TextSB,
																		  this.LabelSB,
																		  this.NumericEML,
																		  this.LabelEML,
																		  this.LabelName,
																		  this.TextSpecialitys,
																		  this.LabelSpeciality,
																		  this.TextName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SkillEMLDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Skill Values";
			((System.ComponentModel.ISupportInitialize)(this.NumericEML)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
