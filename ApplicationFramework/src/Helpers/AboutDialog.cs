/*
 * Shows a fixed-size information window with the framework's assembly version, a list of loaded
 * plug-ins and their assembly versions, and three link labels that open web pages. On Load, the
 * version and the plug-in list are filled from the plug-in service, replacing the designer
 * placeholder text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ApplicationFramework.Helpers 
{
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label m_LabelFramework;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel m_LinkLabelGarvorio;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Its DialogResult, together with the form's CancelButton setting, lets both a click and
		/// the Escape key close the dialog.
		/// </summary>
		private System.Windows.Forms.Button m_CloseButton;
		private System.Windows.Forms.LinkLabel m_LinkLabelPrilelin;
		private System.Windows.Forms.LinkLabel m_LinkLabelWelradex;
		private System.Windows.Forms.ListView m_PluginList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutDialog()
		{
			//
			// Required for Windows Form Designer support
			//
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutDialog));
			this.label1 = new System.Windows.Forms.Label();
			this.m_LabelFramework = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_PluginList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_LinkLabelGarvorio = new System.Windows.Forms.LinkLabel();
			this.m_LinkLabelPrilelin = new System.Windows.Forms.LinkLabel();
			this.m_LinkLabelWelradex = new System.Windows.Forms.LinkLabel();
			this.label5 = new System.Windows.Forms.Label();
			this.m_CloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(164, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Application Framework Version:";
			// 
			// m_LabelFramework
			// 
			this.m_LabelFramework.Location = new System.Drawing.Point(208, 104);
			this.m_LabelFramework.Name = "m_LabelFramework";
			this.m_LabelFramework.Size = new System.Drawing.Size(96, 16);
			this.m_LabelFramework.TabIndex = 1;
			this.m_LabelFramework.Text = "1,2,3,4";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Loaded Modules:";
			// 
			// m_PluginList
			// 
			this.m_PluginList.BackColor = System.Drawing.Color.Black;
			this.m_PluginList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_PluginList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnHeader1,
																						   this.columnHeader2});
			this.m_PluginList.ForeColor = System.Drawing.Color.White;
			this.m_PluginList.LabelWrap = false;
			this.m_PluginList.Location = new System.Drawing.Point(4, 152);
			this.m_PluginList.MultiSelect = false;
			this.m_PluginList.Name = "m_PluginList";
			this.m_PluginList.Size = new System.Drawing.Size(304, 97);
			this.m_PluginList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_PluginList.TabIndex = 3;
			this.m_PluginList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "PlugIn Name";
			this.columnHeader1.Width = 202;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Version";
			this.columnHeader2.Width = 100;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.Yellow;
			this.label3.Location = new System.Drawing.Point(4, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(260, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Copyrights:";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Yellow;
			this.label4.Location = new System.Drawing.Point(4, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.TabIndex = 5;
			this.label4.Text = "HÂRN, HÂRNWORLD:";
			// 
			// m_LinkLabelGarvorio
			// 
			this.m_LinkLabelGarvorio.LinkColor = System.Drawing.Color.Red;
			this.m_LinkLabelGarvorio.Location = new System.Drawing.Point(144, 28);
			this.m_LinkLabelGarvorio.Name = "m_LinkLabelGarvorio";
			this.m_LinkLabelGarvorio.Size = new System.Drawing.Size(120, 16);
			this.m_LinkLabelGarvorio.TabIndex = 6;
			this.m_LinkLabelGarvorio.TabStop = true;
			this.m_LinkLabelGarvorio.Text = "Garvorio Games Inc.";
			this.m_LinkLabelGarvorio.VisitedLinkColor = System.Drawing.Color.Red;
			this.m_LinkLabelGarvorio.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_LinkLabelGarvorio_LinkClicked);
			// 
			// m_LinkLabelPrilelin
			// 
			this.m_LinkLabelPrilelin.LinkColor = System.Drawing.Color.Red;
			this.m_LinkLabelPrilelin.Location = new System.Drawing.Point(144, 48);
			this.m_LinkLabelPrilelin.Name = "m_LinkLabelPrilelin";
			this.m_LinkLabelPrilelin.Size = new System.Drawing.Size(120, 16);
			this.m_LinkLabelPrilelin.TabIndex = 7;
			this.m_LinkLabelPrilelin.TabStop = true;
			this.m_LinkLabelPrilelin.Text = "Prilelin Productions";
			this.m_LinkLabelPrilelin.VisitedLinkColor = System.Drawing.Color.Red;
			this.m_LinkLabelPrilelin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// m_LinkLabelWelradex
			// 
			this.m_LinkLabelWelradex.LinkColor = System.Drawing.Color.Red;
			this.m_LinkLabelWelradex.Location = new System.Drawing.Point(144, 72);
			this.m_LinkLabelWelradex.Name = "m_LinkLabelWelradex";
			this.m_LinkLabelWelradex.Size = new System.Drawing.Size(120, 16);
			this.m_LinkLabelWelradex.TabIndex = 9;
			this.m_LinkLabelWelradex.TabStop = true;
			this.m_LinkLabelWelradex.Text = "WelraDex";
			this.m_LinkLabelWelradex.VisitedLinkColor = System.Drawing.Color.Red;
			this.m_LinkLabelWelradex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Yellow;
			this.label5.Location = new System.Drawing.Point(4, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "All Programming";
			// 
			// m_CloseButton
			// 
			this.m_CloseButton.BackColor = System.Drawing.Color.DimGray;
			this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CloseButton.ForeColor = System.Drawing.Color.White;
			this.m_CloseButton.Location = new System.Drawing.Point(119, 260);
			this.m_CloseButton.Name = "m_CloseButton";
			this.m_CloseButton.TabIndex = 10;
			this.m_CloseButton.Text = "Close";
			// 
			// AboutDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Black;
			this.CancelButton = this.m_CloseButton;
			this.ClientSize = new System.Drawing.Size(312, 291);
			this.Controls.Add(this.m_CloseButton);
			this.Controls.Add(this.m_LinkLabelWelradex);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.m_LinkLabelPrilelin);
			this.Controls.Add(this.m_LinkLabelGarvorio);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_PluginList);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_LabelFramework);
			this.Controls.Add(this.label1);
			this.ForeColor = System.Drawing.Color.Yellow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Version Info";
			this.Load += new System.EventHandler(this.AboutDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs once when the form loads, and needs the service provider to already hold a service
		/// under the key "PlugInService".
		/// </summary>
		private void AboutDialog_Load(object sender, System.EventArgs e)
		{
			// Application Framework version
			m_LabelFramework.Text = typeof(AboutDialog).Assembly.GetName().Version.ToString();

			// PlugIn Version List
			IPlugInService service = (IPlugInService)ApplicationFramework.ServiceProvider.GetService("PlugInService");

			ListViewItem item;
			// The list sorts ascending, so rows appear by plug-in name rather than in load order.
			foreach( PlugIn plugin in service.PlugIns )
			{
				string[] str = new string[2];

				str[0] = plugin.Name;
				// This is the version of the assembly that defines the plug-in's concrete type, so
				// plug-ins from one assembly show the same version.
				str[1] = plugin.GetType().Assembly.GetName().Version.ToString();
				item = new ListViewItem(str);

				m_PluginList.Items.Add(item);
			}
		}

		/// <summary>
		/// Each link handler passes a web address to Process.Start, which opens it with the
		/// system's default handler.
		/// </summary>
		private void m_LinkLabelGarvorio_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.garvoriogames.example/");
		}	

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.prilelin.example/");
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.welradex.example/");
		}
	}
}
