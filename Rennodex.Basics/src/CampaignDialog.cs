/*
 * Modal form for editing a campaign's name, region and current game time. Callers set
 * CampaignName, CampaignRegion and DateTime before showing it and read them back after it closes.
 * The properties read and write the controls directly, so the form keeps no separate copy of the
 * values. OK and Cancel set the dialog result and also answer Enter and Escape.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Rennodex.Basics.TimeAndDate;

namespace Rennodex.Basics
{
	/// <summary>
	/// Dialog for editing the properties of a campaign.
	/// </summary>
	public class CampaignDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_TextName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox m_ComboRegion;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button m_ButtonOK;
		private System.Windows.Forms.Button m_ButtonCancel;
		private Rennodex.Basics.TimeAndDate.RennodexDateControl rennodexDateControl1;
		private Rennodex.Basics.TimeAndDate.RennodexTimeControl rennodexTimeControl1;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because every property reads or writes a control
		/// that it creates.
		/// </summary>
		public CampaignDialog()
		{
			InitializeComponent();
		}
		
		public string CampaignName
		{
			get
			{
				// Returns the text as typed, possibly empty, with no trimming or checking.
				return m_TextName.Text;
			}
			set
			{
				m_TextName.Text = value;
			}
		}
		
		public string CampaignRegion
		{
			get
			{
				// For a drop-down list this is the selected item's text, or empty while nothing is
				// selected, which is the state right after construction.
				return m_ComboRegion.Text;
			}
			set
			{
				// The combo is a drop-down list, so a value that is not one of its items leaves
				// the selection unchanged.
				m_ComboRegion.SelectedItem = value;
			}
		}

		/// <summary>
		/// Combines the date from the date control with the hour, minute and second from the time
		/// control.
		/// </summary>
		public RennodexTime DateTime
		{
			get
			{
				// Hour, minute and second are overwritten below, so only the date part of this
				// value is used.
				RennodexTime l_Time = rennodexDateControl1.Time;
				
				l_Time.Hour = rennodexTimeControl1.Time.Hour;
				l_Time.Minute = rennodexTimeControl1.Time.Minute;
				l_Time.Second = rennodexTimeControl1.Time.Second;

				return l_Time;
			}
			set
			{
				// Both controls receive the same value; each shows only its own part of it.
				rennodexDateControl1.Time = value;
				rennodexTimeControl1.Time = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class cleans up.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CampaignDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.m_TextName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_ComboRegion = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_ButtonOK = new System.Windows.Forms.Button();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.rennodexDateControl1 = new Rennodex.Basics.TimeAndDate.RennodexDateControl();
			this.rennodexTimeControl1 = new Rennodex.Basics.TimeAndDate.RennodexTimeControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(124, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name of the Campaign:";
			// 
			// m_TextName
			// 
			this.m_TextName.Location = new System.Drawing.Point(132, 4);
			this.m_TextName.Name = "m_TextName";
			this.m_TextName.Size = new System.Drawing.Size(224, 20);
			this.m_TextName.TabIndex = 1;
			this.m_TextName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Region:";
			// 
			// m_ComboRegion
			// 
			this.m_ComboRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboRegion.Items.AddRange(new object[] {
															   "Rennodex",
															   "Ivinia"});
			this.m_ComboRegion.Location = new System.Drawing.Point(132, 32);
			this.m_ComboRegion.Name = "m_ComboRegion";
			this.m_ComboRegion.Size = new System.Drawing.Size(224, 21);
			this.m_ComboRegion.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Current Game Time:";
			// 
			// m_ButtonOK
			// 
			this.m_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ButtonOK.Location = new System.Drawing.Point(212, 132);
			this.m_ButtonOK.Name = "m_ButtonOK";
			this.m_ButtonOK.Size = new System.Drawing.Size(68, 20);
			this.m_ButtonOK.TabIndex = 5;
			this.m_ButtonOK.Text = "OK";
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.Location = new System.Drawing.Point(288, 132);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.Size = new System.Drawing.Size(68, 20);
			this.m_ButtonCancel.TabIndex = 6;
			this.m_ButtonCancel.Text = "Cancel";
			// 
			// rennodexDateControl1
			// 
			this.rennodexDateControl1.Location = new System.Drawing.Point(132, 64);
			this.rennodexDateControl1.Name = "rennodexDateControl1";
			this.rennodexDateControl1.Size = new System.Drawing.Size(224, 20);
			this.rennodexDateControl1.TabIndex = 7;
			this.rennodexDateControl1.Time = ((Rennodex.Basics.RennodexTime)(resources.GetObject("rennodexDateControl1.Time")));
			// 
			// rennodexTimeControl1
			// 
			this.rennodexTimeControl1.Location = new System.Drawing.Point(132, 92);
			this.rennodexTimeControl1.Name = "rennodexTimeControl1";
			this.rennodexTimeControl1.Size = new System.Drawing.Size(132, 20);
			this.rennodexTimeControl1.TabIndex = 8;
			this.rennodexTimeControl1.Time = ((Rennodex.Basics.RennodexTime)(resources.GetObject("rennodexTimeControl1.Time")));
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(0, 120);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(364, 4);
			this.panel1.TabIndex = 9;
			// 
			// CampaignDialog
			// 
			this.AcceptButton = this.m_ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonCancel;
			this.ClientSize = new System.Drawing.Size(362, 161);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.rennodexTimeControl1);
			this.Controls.Add(this.rennodexDateControl1);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_ButtonOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_ComboRegion);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_TextName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CampaignDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Campaign Properties";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
