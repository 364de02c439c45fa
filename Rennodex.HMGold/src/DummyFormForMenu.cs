/*
 * Defines a main menu with a single Campaign item that holds New, Open, Close, the campaign
 * commands, Print and Print Preview, and Exit. Every item except Exit and the separator above it
 * carries MergeType MergeItems and a MergeOrder. When this menu is merged into another, items are
 * placed by MergeOrder, so the steps between 10, 20, 99, the 1000s and the 5000s leave room for
 * items from the other menu.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.HMGold
{
	public class DummyFormForMenu : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem m_MenuFile;
		private System.Windows.Forms.MenuItem m_MenuCampaignNewCampaign;
		private System.Windows.Forms.MenuItem m_MenuCampaignOpenFile;
		private System.Windows.Forms.MenuItem m_MenuCampaignNew;
		private System.Windows.Forms.MenuItem m_MenuCampaignClose;
		private System.Windows.Forms.MenuItem m_MenuCampaignOpenCampaign;
		private System.Windows.Forms.MenuItem m_MenuCampaignSaveCamapaign;
		private System.Windows.Forms.MenuItem m_MenuCampaignSaveAsCapaign;
		private System.Windows.Forms.MenuItem m_MenuCampaignCloseCampaign;
		private System.Windows.Forms.MenuItem m_MenuCampaignSep;
		private System.Windows.Forms.MenuItem m_MenuCampaignCampaignProperties;
		private System.Windows.Forms.MenuItem m_MenuFileSepExit;
		private System.Windows.Forms.MenuItem m_MenuFileExit;
		private System.Windows.Forms.MenuItem m_MenuCampaignPrint;
		private System.Windows.Forms.MenuItem m_MenuPrintSep;
		private System.Windows.Forms.MenuItem m_MenuCampaignPrintPreview;

		private System.ComponentModel.Container components = null;

		public DummyFormForMenu()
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
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.m_MenuFile = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignNew = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignOpenFile = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignClose = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignSep = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignNewCampaign = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignOpenCampaign = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignSaveCamapaign = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignSaveAsCapaign = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignCloseCampaign = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignCampaignProperties = new System.Windows.Forms.MenuItem();
			this.m_MenuPrintSep = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignPrint = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignPrintPreview = new System.Windows.Forms.MenuItem();
			this.m_MenuFileSepExit = new System.Windows.Forms.MenuItem();
			this.m_MenuFileExit = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.m_MenuFile});
			// 
			// m_MenuFile
			// 
			this.m_MenuFile.Index = 0;
			this.m_MenuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_MenuCampaignNew,
																					   this.m_MenuCampaignOpenFile,
																					   this.m_MenuCampaignClose,
																					   this.m_MenuCampaignSep,
																					   this.m_MenuCampaignNewCampaign,
																					   this.m_MenuCampaignOpenCampaign,
																					   this.m_MenuCampaignSaveCamapaign,
																					   this.m_MenuCampaignSaveAsCapaign,
																					   this.m_MenuCampaignCloseCampaign,
																					   this.m_MenuCampaignCampaignProperties,
																					   this.m_MenuPrintSep,
																					   this.m_MenuCampaignPrint,
																					   this.m_MenuCampaignPrintPreview,
																					   this.m_MenuFileSepExit,
																					   this.m_MenuFileExit});
			this.m_MenuFile.MergeOrder = 100;
			this.m_MenuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuFile.Text = "&Campaign";
			// 
			// m_MenuCampaignNew
			// 
			this.m_MenuCampaignNew.Index = 0;
			this.m_MenuCampaignNew.MergeOrder = 10;
			this.m_MenuCampaignNew.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignNew.Text = "New";
			// 
			// m_MenuCampaignOpenFile
			// 
			this.m_MenuCampaignOpenFile.Index = 1;
			this.m_MenuCampaignOpenFile.MergeOrder = 20;
			this.m_MenuCampaignOpenFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignOpenFile.Text = "Open ...";
			// 
			// m_MenuCampaignClose
			// 
			this.m_MenuCampaignClose.Index = 2;
			this.m_MenuCampaignClose.MergeOrder = 99;
			this.m_MenuCampaignClose.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignClose.Text = "Close";
			// 
			// m_MenuCampaignSep
			// 
			this.m_MenuCampaignSep.Index = 3;
			this.m_MenuCampaignSep.MergeOrder = 1000;
			this.m_MenuCampaignSep.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignSep.Text = "-";
			// 
			// m_MenuCampaignNewCampaign
			// 
			this.m_MenuCampaignNewCampaign.Index = 4;
			this.m_MenuCampaignNewCampaign.MergeOrder = 1010;
			this.m_MenuCampaignNewCampaign.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignNewCampaign.Text = "New Campaign";
			// 
			// m_MenuCampaignOpenCampaign
			// 
			this.m_MenuCampaignOpenCampaign.Index = 5;
			this.m_MenuCampaignOpenCampaign.MergeOrder = 1020;
			this.m_MenuCampaignOpenCampaign.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignOpenCampaign.Text = "Open Campaign...";
			// 
			// m_MenuCampaignSaveCamapaign
			// 
			this.m_MenuCampaignSaveCamapaign.Index = 6;
			this.m_MenuCampaignSaveCamapaign.MergeOrder = 1030;
			this.m_MenuCampaignSaveCamapaign.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignSaveCamapaign.Text = "Save Campaign";
			// 
			// m_MenuCampaignSaveAsCapaign
			// 
			this.m_MenuCampaignSaveAsCapaign.Index = 7;
			this.m_MenuCampaignSaveAsCapaign.MergeOrder = 1040;
			this.m_MenuCampaignSaveAsCapaign.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignSaveAsCapaign.Text = "Save Campaign As...";
			// 
			// m_MenuCampaignCloseCampaign
			// 
			this.m_MenuCampaignCloseCampaign.Index = 8;
			this.m_MenuCampaignCloseCampaign.MergeOrder = 1050;
			this.m_MenuCampaignCloseCampaign.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignCloseCampaign.Text = "Close Campaign";
			// 
			// m_MenuCampaignCampaignProperties
			// 
			this.m_MenuCampaignCampaignProperties.Index = 9;
			this.m_MenuCampaignCampaignProperties.MergeOrder = 1060;
			this.m_MenuCampaignCampaignProperties.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignCampaignProperties.Text = "Campaign Properties...";
			// 
			// m_MenuPrintSep
			// 
			this.m_MenuPrintSep.Index = 10;
			this.m_MenuPrintSep.MergeOrder = 5000;
			this.m_MenuPrintSep.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuPrintSep.Text = "-";
			// 
			// m_MenuCampaignPrint
			// 
			this.m_MenuCampaignPrint.Index = 11;
			this.m_MenuCampaignPrint.MergeOrder = 5010;
			this.m_MenuCampaignPrint.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignPrint.Text = "Print...";
			this.m_MenuCampaignPrint.Click += new System.EventHandler(this.m_MenuCampaignPrint_Click);
			// 
			// m_MenuCampaignPrintPreview
			// 
			this.m_MenuCampaignPrintPreview.Index = 12;
			this.m_MenuCampaignPrintPreview.MergeOrder = 5020;
			this.m_MenuCampaignPrintPreview.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignPrintPreview.Text = "Print Preview...";
			this.m_MenuCampaignPrintPreview.Click += new System.EventHandler(this.m_MenuCampaignPrintPreview_Click);
			// 
			// m_MenuFileSepExit
			// 
			this.m_MenuFileSepExit.Index = 13;
			this.m_MenuFileSepExit.Text = "-";
			// 
			// m_MenuFileExit
			// 
			this.m_MenuFileExit.Index = 14;
			this.m_MenuFileExit.Text = "Exit";
			// 
			// DummyFormForMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(848, 371);
			this.Menu = this.mainMenu1;
			this.Name = "DummyFormForMenu";
			this.Text = "DummyFormForMenu";
		}
		#endregion

		private void m_MenuCampaignPrint_Click(object sender, System.EventArgs e)
		{
		
		}

		private void m_MenuCampaignPrintPreview_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
