/*
 * Shows one generated encounter: the caller sets m_Environ and m_Time (and may preset Description)
 * before the form loads, Load generates a description through EncounterGenerator only if none was
 * preset, and Reroll replaces it. Accept returns OK and Ignore or Escape returns Cancel; the form
 * has no control box, so it is closed through its buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Basics
{
	/// <summary>
	/// Dialog showing a random encounter.
	/// </summary>
	public class EncounterDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_LabelTime;
		private System.Windows.Forms.Label m_LabelDescription;
		private System.Windows.Forms.TextBox m_TextTime;
		private System.Windows.Forms.Button m_ButtonReroll;
		private System.Windows.Forms.Button m_ButtonAccept;
		private System.Windows.Forms.Button m_ButtonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Read by CreateEncounter and Load; set both before the form loads, because Load calls
		/// m_Time.ToString() directly.
		/// </summary>
		public Environ m_Environ;
		public bool m_Daylight;
		public RennodexTime m_Time;
		private System.Windows.Forms.TextBox m_TextDescription;
		private System.Windows.Forms.Button m_ButtonStop;

		public EncounterDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Overwrites whatever the description box holds, including text the user typed, since that
		/// box is editable.
		/// </summary>
		protected void CreateEncounter()
		{
			Encounter encounter;

			encounter = EncounterGenerator.GenerateEncounter( m_Environ, m_Time );
			m_TextDescription.Text = encounter.Description;
		}
	
		/// <summary>
		/// A non-empty value set before loading makes Load keep it instead of generating a new
		/// encounter.
		/// </summary>
		public string Description
		{
			get
			{
				return m_TextDescription.Text;
			}
			set
			{
				m_TextDescription.Text = value;
			}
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

#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_LabelTime = new System.Windows.Forms.Label();
			this.m_LabelDescription = new System.Windows.Forms.Label();
			this.m_TextTime = new System.Windows.Forms.TextBox();
			this.m_TextDescription = new System.Windows.Forms.TextBox();
			this.m_ButtonReroll = new System.Windows.Forms.Button();
			this.m_ButtonAccept = new System.Windows.Forms.Button();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_ButtonStop = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_LabelTime
			// 
			this.m_LabelTime.Location = new System.Drawing.Point(8, 12);
			this.m_LabelTime.Name = "m_LabelTime";
			this.m_LabelTime.Size = new System.Drawing.Size(64, 16);
			this.m_LabelTime.TabIndex = 0;
			this.m_LabelTime.Text = "Time";
			// 
			// m_LabelDescription
			// 
			this.m_LabelDescription.Location = new System.Drawing.Point(8, 36);
			this.m_LabelDescription.Name = "m_LabelDescription";
			this.m_LabelDescription.Size = new System.Drawing.Size(64, 16);
			this.m_LabelDescription.TabIndex = 1;
			this.m_LabelDescription.Text = "Description";
			// 
			// m_TextTime
			// 
			this.m_TextTime.Location = new System.Drawing.Point(84, 8);
			this.m_TextTime.Name = "m_TextTime";
			this.m_TextTime.ReadOnly = true;
			this.m_TextTime.Size = new System.Drawing.Size(384, 20);
			this.m_TextTime.TabIndex = 2;
			this.m_TextTime.Text = "";
			// 
			// m_TextDescription
			// 
			this.m_TextDescription.Location = new System.Drawing.Point(84, 36);
			this.m_TextDescription.Multiline = true;
			this.m_TextDescription.Name = "m_TextDescription";
			this.m_TextDescription.Size = new System.Drawing.Size(384, 100);
			this.m_TextDescription.TabIndex = 6;
			this.m_TextDescription.Text = "";
			// 
			// m_ButtonReroll
			// 
			this.m_ButtonReroll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_ButtonReroll.Location = new System.Drawing.Point(84, 148);
			this.m_ButtonReroll.Name = "m_ButtonReroll";
			this.m_ButtonReroll.TabIndex = 3;
			this.m_ButtonReroll.Text = "&Reroll";
			this.m_ButtonReroll.Click += new System.EventHandler(this.m_ButtonReroll_Click);
			// 
			// m_ButtonAccept
			// 
			this.m_ButtonAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_ButtonAccept.Location = new System.Drawing.Point(224, 148);
			this.m_ButtonAccept.Name = "m_ButtonAccept";
			this.m_ButtonAccept.TabIndex = 4;
			this.m_ButtonAccept.Text = "&Accept";
			this.m_ButtonAccept.Click += new System.EventHandler(this.m_ButtonAccept_Click);
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_ButtonCancel.Location = new System.Drawing.Point(308, 148);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 5;
			this.m_ButtonCancel.Text = "&Ignore";
			// 
			// m_ButtonStop
			// 
			this.m_ButtonStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonStop.Enabled = false;
			this.m_ButtonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_ButtonStop.Location = new System.Drawing.Point(392, 148);
			this.m_ButtonStop.Name = "m_ButtonStop";
			this.m_ButtonStop.TabIndex = 7;
			this.m_ButtonStop.Text = "&Stop";
			this.m_ButtonStop.Click += new System.EventHandler(this.m_ButtonStop_Click);
			// 
			// EncounterDialog
			// 
			this.AcceptButton = this.m_ButtonAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonCancel;
			this.ClientSize = new System.Drawing.Size(476, 183);
			this.ControlBox = false;
			this.Controls.Add(this.m_ButtonStop);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_ButtonAccept);
			this.Controls.Add(this.m_ButtonReroll);
			this.Controls.Add(this.m_TextTime);
			this.Controls.Add(this.m_LabelDescription);
			this.Controls.Add(this.m_LabelTime);
			this.Controls.Add(this.m_TextDescription);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "EncounterDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Random Encounter";
			this.Load += new System.EventHandler(this.EncounterDialog_Load);
			this.ResumeLayout(false);

		}
#endregion

		private void m_ButtonReroll_Click(object sender, System.EventArgs e)
		{
			// Re-roll the encounter for the dialog
			CreateEncounter();
		}

		private void EncounterDialog_Load(object sender, System.EventArgs e)
		{
			// Create a new encounter if this is not a reloaded encounter
			if ( m_TextDescription.Text.Length == 0 )
			{
				CreateEncounter();
			}
			m_TextTime.Text = m_Time.ToString();
		}

		private void m_ButtonAccept_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Stop starts disabled; its handler sets OK and closes, like Accept.
		/// </summary>
		private void m_ButtonStop_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
