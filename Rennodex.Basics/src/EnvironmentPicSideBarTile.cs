using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Basics
{
	/// <summary>
	/// Summary description for EnvironmentPicSideBarTile.
	/// </summary>
	public class EnvironmentPicSideBarTile : ApplicationFramework.SideBarTile
	{
		private System.Windows.Forms.PictureBox m_PictureBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EnvironmentPicSideBarTile()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Subscribes at construction; the image from the resources stays shown until
			// LoadPicture replaces it.
			Campaign.EnvironmentChanged += new EventHandler( Campaign_EnvironmentChanged );
		}

		public void LoadPicture()
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnvironmentPicSideBarTile));
			this.m_PictureBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// m_PictureBox
			// 
			this.m_PictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBox.Image")));
			this.m_PictureBox.Location = new System.Drawing.Point(5, 5);
			this.m_PictureBox.Name = "m_PictureBox";
			this.m_PictureBox.Size = new System.Drawing.Size(140, 105);
			this.m_PictureBox.TabIndex = 0;
			this.m_PictureBox.TabStop = false;
			// 
			// EnvironmentPicSideBarTile
			// 
			this.Controls.Add(this.m_PictureBox);
			this.Name = "EnvironmentPicSideBarTile";
			this.Size = new System.Drawing.Size(150, 116);
			this.Title = "Current Environment";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Ignores sender and e, so every environment change goes through LoadPicture whatever
		/// environment was chosen.
		/// </summary>
		private void Campaign_EnvironmentChanged( object sender, EventArgs e )
		{
			LoadPicture();
		}
	}
}
