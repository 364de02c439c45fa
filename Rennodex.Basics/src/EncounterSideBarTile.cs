/*
 * Sidebar tile that shows and edits the campaign environment: choosing an item writes
 * Campaign.Environment, updates the caption label and raises Changed, while a handler subscribed
 * at load pushes outside changes back into the combo and label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ApplicationFramework;

namespace Rennodex.Basics
{
	/// <summary>
	/// EncounterSideBarTile.
	/// </summary>
	class EncounterSideBarTile : ApplicationFramework.SideBarTile
	{
		public event EventHandler Changed;
		private System.Windows.Forms.ComboBox m_ComboEnvironment;
		private System.Windows.Forms.Label m_Label;
		private ApplicationFramework.HotExtenderProvider m_Hot;
		private System.ComponentModel.IContainer components;

		public EncounterSideBarTile()
		{
			InitializeComponent();

			// Turn on hotting for it
			m_Hot.SetHot( m_ComboEnvironment, true );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			// Removes the Campaign subscription that Load adds outside design mode.
			if ( !DesignMode )
			{
				Campaign.EnvironmentChanged -= new EventHandler( OnWorldEnvironmentChanged );
			}
			
				base.Dispose(disposing);
		}

		private void OnWorldEnvironmentChanged( object sender, EventArgs e )
		{
			m_ComboEnvironment.SelectedIndex = (int)Campaign.Environment;
			m_Label.Text = m_ComboEnvironment.Text;
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ComboEnvironment = new System.Windows.Forms.ComboBox();
			this.m_Label = new System.Windows.Forms.Label();
			this.m_Hot = new ApplicationFramework.HotExtenderProvider(this.components);
			this.SuspendLayout();
			// 
			// m_ComboEnvironment
			// 
			this.m_ComboEnvironment.BackColor = System.Drawing.Color.DimGray;
			this.m_ComboEnvironment.ForeColor = System.Drawing.SystemColors.Control;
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
			this.m_ComboEnvironment.Location = new System.Drawing.Point(12, 4);
			this.m_ComboEnvironment.MaxDropDownItems = 20;
			this.m_ComboEnvironment.Name = "m_ComboEnvironment";
			this.m_ComboEnvironment.Size = new System.Drawing.Size(128, 21);
			this.m_ComboEnvironment.TabIndex = 1;
			this.m_ComboEnvironment.SelectedIndexChanged += new System.EventHandler(this.m_ComboEnvironment_SelectedIndexChanged);
			// 
			// m_Label
			// 
			this.m_Label.ForeColor = System.Drawing.SystemColors.Control;
			this.m_Label.Location = new System.Drawing.Point(13, 7);
			this.m_Label.Name = "m_Label";
			this.m_Label.Size = new System.Drawing.Size(103, 16);
			this.m_Label.TabIndex = 2;
			this.m_Label.Text = "Urban";
			// 
			// m_Hot
			// 
			this.m_Hot.HostControl = this;
			// 
			// EncounterSideBarTile
			// 
			this.Controls.Add(this.m_ComboEnvironment);
			this.Controls.Add(this.m_Label);
			this.ForeColor = System.Drawing.SystemColors.Control;
			this.Name = "EncounterSideBarTile";
			this.Size = new System.Drawing.Size(150, 32);
			this.Title = "Environment";
			this.Load += new System.EventHandler(this.EncounterSideBarTile_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_ComboEnvironment_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The item index is cast straight to Environ, so the item order has to follow
			// Environ's numeric values. Changed is raised with null event args.
			Campaign.Environment = (Environ)m_ComboEnvironment.SelectedIndex;
			m_Label.Text = m_ComboEnvironment.Text;
			if ( Changed != null )
			{
				Changed( this, null );
			}
		}

		private void EncounterSideBarTile_Load(object sender, System.EventArgs e)
		{
			if ( !DesignMode )
			{
				// Setting the index here also fires SelectedIndexChanged when it differs, which
				// writes the same value back and raises Changed.
				m_ComboEnvironment.SelectedIndex = (int)Campaign.Environment;
				Campaign.EnvironmentChanged += new EventHandler( OnWorldEnvironmentChanged );
			}
		}
	}
}
