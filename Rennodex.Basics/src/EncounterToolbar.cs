/*
 * Toolbar control with the same environment combo: choosing an item writes Campaign.Environment
 * and invokes Changed, and at load it takes the current value and subscribes WorldEnvironChanged
 * to keep the combo in step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Basics
{
	/// <summary>
	/// Summary description for EncounterToolbar.
	/// </summary>
	public class EncounterToolbar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// A public delegate field rather than an event, so outside code can assign or invoke it
		/// directly.
		/// </summary>
		public EventHandler Changed;
		private System.Windows.Forms.ComboBox m_ComboEnvironment;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EncounterToolbar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ComboEnvironment = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// m_ComboEnvironment
			// 
			this.m_ComboEnvironment.Items.AddRange(new object[] {
																													"Urban (lawful)",
																													"Urban (lawlessl)",
																													"Rural (lawful)",
																													"Rural (lawless)",
																													"Wilderness",
																													"Highway (lawful)",
																													"Highway (lawless)",
																													"Underworld",
																													"River",
																													"Sealanes",
																													"OpenSea",
																													"Safe"});
			this.m_ComboEnvironment.Location = new System.Drawing.Point(0, 0);
			this.m_ComboEnvironment.MaxDropDownItems = 20;
			this.m_ComboEnvironment.Name = "m_ComboEnvironment";
			this.m_ComboEnvironment.Size = new System.Drawing.Size(132, 21);
			this.m_ComboEnvironment.TabIndex = 0;
			this.m_ComboEnvironment.SelectedIndexChanged += new System.EventHandler(this.m_ComboEnvironment_SelectedIndexChanged);
			// 
			// EncounterToolbar
			// 
			this.Controls.Add(this.m_ComboEnvironment);
			this.Name = "EncounterToolbar";
			this.Size = new System.Drawing.Size(132, 24);
			this.Load += new System.EventHandler(this.EncounterToolbar_Load);
			this.ResumeLayout(false);

		}
		#endregion

		protected void WorldEnvironChanged( object sender, EventArgs e )
		{
			m_ComboEnvironment.SelectedIndex = (int)Campaign.Environment;
		}

		private void m_ComboEnvironment_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The index is cast directly to Environ, so item order must follow Environ's numeric
			// values.
			Campaign.Environment = (Environ)m_ComboEnvironment.SelectedIndex;
			if ( Changed != null )
			{
				Changed( this, new EventArgs() );
			}
		}

		private void EncounterToolbar_Load(object sender, System.EventArgs e)
		{
			if ( !DesignMode )
			{
				// Setting the selection here also runs the SelectedIndexChanged handler when the
				// index changes.
				m_ComboEnvironment.SelectedIndex = (int)Campaign.Environment;
				Campaign.EnvironmentChanged += new EventHandler( WorldEnvironChanged );
			}
		}
	}
}
