/*
 * Connects the module to the application framework. PreInit loads body-type tables from the
 * configured base data path and subscribes to the character print and print-preview events, and
 * Init then creates the health event handler. Both handlers share one lazily created
 * PrintDocument. Each wraps it in print data for the sending character and lets the user choose
 * what to print. It then copies in the application frame's page settings, computes page numbers,
 * and prints or previews. The remaining overrides accept every close and take no action on file or
 * project events.
 */
using System;
using System.CodeDom;
using System.Xml;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms;

using ApplicationFramework;
using Rennodex.Basics;
using Rennodex.Items;
using Rennodex.Skills;
using Rennodex.CharacterBase;

namespace Rennodex.HMGold
{
	public class HMGoldPlugIn : PlugIn
	{
		private HealthEventHandler m_HealthEventHandler = null;
		private PrintDocument m_PrintDocument = null;



		public HMGoldPlugIn()
		{
		}

		public override string Name
		{
			get { return "HMGold"; }
		}

		/// <summary>
		/// Reads General.BaseDataPath from the option service and loads tables from its BodyTypes
		/// subfolder, so a base path of Data gives Data\BodyTypes; the cast throws if the option
		/// holds a non-string value.
		/// </summary>
		public override bool PreInit()
		{
			Trace.WriteLine("HMGold PlugIn: PreInit");
			OptionService optionService = (OptionService)ServiceProvider.GetService("OptionService");
			string path = (string)optionService.GetOption("General.BaseDataPath");
			BodyTypeTable.InitTables(path + "\\BodyTypes");

			// add events
			BaseCharacter.Print += new EventHandler(BaseCharacter_Print);
			BaseCharacter.PrintPreview += new EventHandler(BaseCharacter_PrintPreview);

			return true;
		}

		public override bool Init()
		{
			Trace.WriteLine("HMGold PlugIn: Init");
			m_HealthEventHandler = new HealthEventHandler();

			return true;
		}

		/// <summary>
		/// Closing is never blocked, and Close has nothing to release.
		/// </summary>
		public override bool CanClose()
		{
			return true;
		}

		public override bool Close()
		{
			return true;
		}

		/// <summary>
		/// File and project events need no work in this plug-in.
		/// </summary>
		public override void OpenFile(string filename)
		{
		}

		public override void OnInitProject()
		{
		}

		public override void OnSaveProject(XmlElement pielement)
		{
		}

		public override void OnLoadProject(XmlElement pielement)
		{
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// The sender must be the character to print; any other sender makes the cast throw before
		/// any dialog is shown.
		/// </summary>
		private void BaseCharacter_Print(object sender, EventArgs e)
		{
			PrintDialog printDialog = null;
			HMGoldCharacterPrintData printData = null;

			IWindowManager wm = (IWindowManager)ServiceProvider.GetService("WindowManager");

			// One PrintDocument is reused by print and preview alike, so page settings are copied
			// onto it each time, and so is the standard print controller, as the print dialog and
			// the preview leave their own on it.
			if (m_PrintDocument == null)
			{
				m_PrintDocument = new PrintDocument();
			}

			try
			{
				printData = new HMGoldCharacterPrintData(m_PrintDocument, (BaseCharacter)sender);
				printDialog = new PrintDialog();
				PrintSelectDialog dlg = new PrintSelectDialog(printData);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					m_PrintDocument.DefaultPageSettings = wm.ApplicationFrame.PageSettings;
					m_PrintDocument.PrintController = new StandardPrintController();
					printDialog.Document = m_PrintDocument;
					DialogResult result = printDialog.ShowDialog();
					if (result == DialogResult.OK)
					{
						// Page numbers are computed only once both dialogs are confirmed, right
						// before printing starts.
						printData.CalcPageNumbers();
						m_PrintDocument.Print();
					}
				}
				dlg.Dispose();
			}
			finally
			{
				// Runs even if printing throws; either object can still be null when the cast or a
				// constructor failed first.
				if (printData != null)
				{
					printData.Dispose();
				}
				if (printDialog != null)
				{
					printDialog.Dispose();
				}
			}
		}

		/// <summary>
		/// Follows the print flow without the printer dialog; IsPreview is set before the selection
		/// dialog receives the print data.
		/// </summary>
		private void BaseCharacter_PrintPreview(object sender, EventArgs e)
		{
			IWindowManager wm = (IWindowManager)ServiceProvider.GetService("WindowManager");

			PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
			if (m_PrintDocument == null)
			{
				m_PrintDocument = new PrintDocument();
			}
			HMGoldCharacterPrintData printData = new HMGoldCharacterPrintData(m_PrintDocument, (BaseCharacter)sender);
			printData.IsPreview = true;
			PrintSelectDialog dlg = new PrintSelectDialog(printData);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				m_PrintDocument.DefaultPageSettings = wm.ApplicationFrame.PageSettings;
				m_PrintDocument.PrintController = new StandardPrintController();
				printData.CalcPageNumbers();
				printPreviewDialog.Document = m_PrintDocument;
				printPreviewDialog.ShowDialog();
			}
			// Disposed whether or not the selection was confirmed, which also unhooks the print
			// data from the shared document.
			printData.Dispose();
			printPreviewDialog.Dispose();
			dlg.Dispose();
		}
	}
}
