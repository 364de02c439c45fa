/*
 * Main MDI window of the application, built on ApplicationFrame: it inserts campaign and file
 * commands into the inherited menus and exits the program through the ApplicationFrame base. Main
 * sends trace output to a file, routes event-handler exceptions to a dialog and runs the frame.
 * DoStartup registers services in a fixed order: options, window manager, menu manager, then
 * plug-ins, and finally creates a first campaign. The menu handlers work on the static Campaign
 * for new, open, save, save-as, close and properties, and hand other files to the plug-in service.
 * Closing the window offers to save first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using ApplicationFramework;

using Rennodex.Basics;
using System.IO;

namespace Rennodex.Application
{
	/// <summary>
	/// The window's own menu items live here; the bars, main menu and File, Window and Extras items
	/// it adjusts come from ApplicationFrame.
	/// </summary>
	public class MainFrame : ApplicationFrame
	{
      /// <summary>
      /// Created in InitializeComponent and placed in the inherited m_MenuFile, which is relabelled
      /// "&amp;Campaign"; their Index values 0 to 9 follow their insertion order.
      /// </summary>
      private MenuItem m_MenuCampaignNewCampaign;
      private MenuItem m_MenuCampaignOpenCampaign;
      private MenuItem m_MenuCampaignSaveCamapaign;
      private MenuItem m_MenuCampaignSaveAsCapaign;
      private MenuItem m_MenuCampaignCloseCampaign;
      private MenuItem m_MenuCampaignSep;
      private MenuItem m_MenuCampaignOpenFile;
      private MenuItem m_MenuCampaignClose;
      private MenuItem m_MenuCampaignNew;
      private MenuItem m_MenuHelp;
      private MenuItem m_MenuHelpAbout;
      private MenuItem m_MenuCampaignCampaignProperties;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent runs last and dereferences inherited items such as m_MainMenu,
		/// m_MenuFile and m_MenuFileExit, so those must exist by then or a NullReferenceException
		/// follows.
		/// </summary>
		public MainFrame()
		{
         InitSideBar();
         InitTouchBar(DockSide.top);
         InitTouchBar(DockSide.left);
         InitToolBar();
         InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Contained components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainFrame));
         m_MenuCampaignNewCampaign = new MenuItem();
         m_MenuCampaignOpenCampaign = new MenuItem();
         m_MenuCampaignSaveCamapaign = new MenuItem();
         m_MenuCampaignSaveAsCapaign = new MenuItem();
         m_MenuCampaignCloseCampaign = new MenuItem();
         m_MenuCampaignSep = new MenuItem();
         m_MenuCampaignOpenFile = new MenuItem();
         m_MenuCampaignClose = new MenuItem();
         m_MenuCampaignNew = new MenuItem();
         m_MenuHelp = new MenuItem();
         m_MenuHelpAbout = new MenuItem();
         m_MenuCampaignCampaignProperties = new MenuItem();

         m_MainMenu.MenuItems.AddRange(new MenuItem[] {
                                                        this.m_MenuHelp});
         
         this.m_MenuWindow.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         this.m_MenuWindowToolbar.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         this.m_MenuExtras.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         this.m_MenuExtrasOptions.MergeType = System.Windows.Forms.MenuMerge.Add;

         m_MenuFile.MenuItems.AddRange(new MenuItem[] {
                                                       this.m_MenuCampaignNew,
                                                       this.m_MenuCampaignOpenFile,
                                                       this.m_MenuCampaignClose,
                                                       this.m_MenuCampaignSep,
                                                       this.m_MenuCampaignNewCampaign,
                                                       this.m_MenuCampaignOpenCampaign,
                                                       this.m_MenuCampaignSaveCamapaign,
                                                       this.m_MenuCampaignSaveAsCapaign,
                                                       this.m_MenuCampaignCloseCampaign,
                                                       this.m_MenuCampaignCampaignProperties});
         this.m_MenuFile.MergeOrder = 100;
         this.m_MenuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         this.m_MenuFile.Text = "&Campaign";
         
         this.m_MenuWindowSidebars.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         this.m_MenuCampaignNewCampaign.Index = 4;
         this.m_MenuCampaignNewCampaign.MergeOrder = 1010;
         this.m_MenuCampaignNewCampaign.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignNewCampaign.Text = "&New Campaign";
         this.m_MenuCampaignNewCampaign.Click += new System.EventHandler(this.m_MenuCampaignNewCampaign_Click);
         this.m_MenuCampaignOpenCampaign.Index = 5;
         this.m_MenuCampaignOpenCampaign.MergeOrder = 1020;
         this.m_MenuCampaignOpenCampaign.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignOpenCampaign.Text = "Open Campaign...";
         this.m_MenuCampaignOpenCampaign.Click += new System.EventHandler(this.m_MenuCampaignOpenCampaign_Click);
         this.m_MenuCampaignSaveCamapaign.Index = 6;
         this.m_MenuCampaignSaveCamapaign.MergeOrder = 1030;
         this.m_MenuCampaignSaveCamapaign.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignSaveCamapaign.Text = "Save Campaign";
         this.m_MenuCampaignSaveCamapaign.Click += new System.EventHandler(this.m_MenuCampaignSaveCamapaign_Click);
         this.m_MenuCampaignSaveAsCapaign.Index = 7;
         this.m_MenuCampaignSaveAsCapaign.MergeOrder = 1040;
         this.m_MenuCampaignSaveAsCapaign.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignSaveAsCapaign.Text = "Save Campaign As...";
         this.m_MenuCampaignSaveAsCapaign.Click += new System.EventHandler(this.m_MenuCampaignSaveAsCapaign_Click);
         this.m_MenuCampaignCloseCampaign.Index = 8;
         this.m_MenuCampaignCloseCampaign.MergeOrder = 1050;
         this.m_MenuCampaignCloseCampaign.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignCloseCampaign.Text = "Close Campaign";
         this.m_MenuCampaignCloseCampaign.Click += new System.EventHandler(this.m_MenuCampaignCloseCampaign_Click);
         this.m_MenuCampaignSep.DefaultItem = true;
         this.m_MenuCampaignSep.Index = 3;
         this.m_MenuCampaignSep.MergeOrder = 1000;
         this.m_MenuCampaignSep.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignSep.Text = "-";
         this.m_MenuCampaignOpenFile.Index = 1;
         this.m_MenuCampaignOpenFile.MergeOrder = 20;
         this.m_MenuCampaignOpenFile.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignOpenFile.Text = "Open ...";
         this.m_MenuCampaignOpenFile.Click += new System.EventHandler(this.m_MenuCampaignOpenFile_Click);
         this.m_MenuCampaignClose.Index = 2;
         this.m_MenuCampaignClose.MergeOrder = 99;
         this.m_MenuCampaignClose.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuCampaignClose.Text = "Close";
         this.m_MenuCampaignClose.Click += new System.EventHandler(this.m_MenuCampaignClose_Click);
         this.m_MenuCampaignNew.Index = 0;
         this.m_MenuCampaignNew.MergeOrder = 10;
         this.m_MenuCampaignNew.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         this.m_MenuCampaignNew.Text = "New";
         
         m_MenuHelp.Index = 3;
         m_MenuHelp.MenuItems.AddRange(new MenuItem[] {
                                                       this.m_MenuHelpAbout});
         m_MenuHelp.MergeOrder = 100000;
         m_MenuHelp.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
         m_MenuHelp.Text = "&Help";
         m_MenuHelpAbout.Index = 0;
         m_MenuHelpAbout.MergeOrder = 100000;
         m_MenuHelpAbout.MergeType = System.Windows.Forms.MenuMerge.Add;
         m_MenuHelpAbout.Text = "&About HÂRN Manager Gold...";
         m_MenuHelpAbout.Click += new System.EventHandler(this.m_MenuHelpAbout_Click);
         m_MenuCampaignCampaignProperties.Index = 9;
         m_MenuCampaignCampaignProperties.MergeOrder = 1060;
         m_MenuCampaignCampaignProperties.MergeType = System.Windows.Forms.MenuMerge.Add;
         m_MenuCampaignCampaignProperties.Text = "Campaign Properties...";
         m_MenuCampaignCampaignProperties.Click += new System.EventHandler(this.m_MenuCampaignCampaignProperties_Click);
         this.m_MenuFileSepExit.Index = 10;
         this.m_MenuFileSepExit.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.m_MenuFileExit.Index = 11;
         this.m_MenuFileExit.MergeType = System.Windows.Forms.MenuMerge.Add;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.BackColor = System.Drawing.SystemColors.Control;
         this.ClientSize = new System.Drawing.Size(1084, 610);
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.IsMdiContainer = true;
         this.Name = "MainFrame";
         this.Text = "RENNODEX Manager Gold V0.1";

      }
		#endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
		[STAThread]
		static void Main() 
      {
          // File.Create overwrites any earlier DebugTrace.txt in the current working directory, so
          // each run starts a fresh trace.
          System.IO.Stream osTrace = System.IO.File.Create("DebugTrace.txt");
          System.Diagnostics.TextWriterTraceListener TraceListener = new System.Diagnostics.TextWriterTraceListener(osTrace);

          System.Diagnostics.Trace.Listeners.Add(TraceListener);

          // As on .NET Framework, an exception that leaves an event handler is shown and the user may go on or quit.
          System.Windows.Forms.Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
          {
              if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
                  System.Windows.Forms.Application.Exit();
          };

          // Exceptions that escape Run are written to the trace, including one level of inner
          // exception, and the program then ends normally.
          try
          {
              System.Windows.Forms.Application.Run(new MainFrame());
          }
          catch (Exception ex)
          {
              System.Diagnostics.Trace.WriteLine("Exception occured:");
              System.Diagnostics.Trace.WriteLine(ex.Message);
              System.Diagnostics.Trace.WriteLine(ex.StackTrace);
              if (ex.InnerException != null)
              {
                  System.Diagnostics.Trace.WriteLine("Inner Exception:");
                  System.Diagnostics.Trace.WriteLine(ex.InnerException.Message);
                  System.Diagnostics.Trace.WriteLine(ex.InnerException.StackTrace);
              }
          }

          // Flush first so buffered trace text is written before the stream is closed.
          System.Diagnostics.Trace.Flush();
          osTrace.Close();
      }

      /// <summary>
      /// Order matters: the option service is registered before options are set, and plug-ins load
      /// only after the window and menu managers are registered. In the designer nothing here runs.
      /// </summary>
      protected override void DoStartup(SplashScreen ss)
      {
          if (!this.DesignMode)
          {
              // The install path is the folder of the executing assembly. Sub-paths are joined
              // with a backslash.
              String sInstallPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

              ss.Text = "Starting Option Service...";
              ss.SuppressDialog = true;
              OptionService oService = new OptionService();
              oService.ReadOptionDescription(sInstallPath + @"\" + @"MetaInfo");
              ServiceProvider.RegisterService("OptionService", oService);
              ss.Text = "Loading Options...";
              oService.SetOption("General.BaseDataPath", sInstallPath + @"\" + @"Data");
              oService.SetOption("General.BaseCodePath", sInstallPath);
              oService.SetOption("General.BaseUserPath", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\FRITZwork\RennodexManagerGold");

              // Reads back the option just set. CreateDirectory also creates any missing parent
              // folders.
              String sUserPath = (string)oService.GetOption("General.BaseUserPath");
              if (!Directory.Exists(sUserPath))
              {
                  Directory.CreateDirectory(sUserPath);
              }

              ss.Text = "Starting Window Manager...";
              WindowManager wService = new WindowManager(this);
              ServiceProvider.RegisterService("WindowManager", wService);

              ss.Text = "Starting Menu Manager...";
              MenuManager mService = new MenuManager();
              ServiceProvider.RegisterService("MenuManager", mService);

              ss.Text = "Starting PlugIn Manager";
              PlugInService pService = new PlugInService();
              ServiceProvider.RegisterService("PlugInService", pService);
              ss.Text = "Loading PlugIns";
              pService.BaseCodePath = sInstallPath;
              pService.LoadPlugIns(sInstallPath + @"\" + "MetaInfo" + @"\" + "PlugIns");

              // A first campaign, set up once every plug-in is initialised, as New Campaign does.
              ss.Text = "Starting Campaign";
              // Same arguments as the New and Close Campaign handlers use, so startup and reset
              // give the same campaign.
              Campaign.Init("New campaign", new RennodexTime(720, 1, 1), "Rennodex");
          }
      }

        #region Campaign Functions
        /// <summary>
        /// Resets the campaign, then opens its property editor on the fresh one.
        /// </summary>
        private void m_MenuCampaignNewCampaign_Click(object sender, EventArgs e)
        {
            Campaign.Init("New campaign", new RennodexTime(720, 1, 1), "Rennodex");
            Campaign.Edit(this);
        }

        /// <summary>
        /// The campaign is loaded only when the user confirms with OK.
        /// </summary>
        private void m_MenuCampaignOpenCampaign_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Load HÂRN Campaign";
            dlg.Filter = "HÂRN Campaign (*.RENNODEXCampaign)|*.RENNODEXCampaign|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.DefaultExt = ".RENNODEXCampaign";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Campaign.Load(dlg.FileName);
            }

            dlg.Dispose();
        }

        /// <summary>
        /// A campaign with no file path goes through Save As so the user can choose a file.
        /// </summary>
        private void m_MenuCampaignSaveCamapaign_Click(object sender, EventArgs e)
        {
            if (Campaign.FilePath == null)
            {
                m_MenuCampaignSaveAsCapaign_Click(sender, e);
            }
            else
            {
                Campaign.Save(Campaign.FilePath);
            }
        }

        private void m_MenuCampaignSaveAsCapaign_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Save HÂRN Campaign";
            dlg.Filter = "HÂRN Campaign (*.RENNODEXCampaign)|*.RENNODEXCampaign|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.DefaultExt = ".RENNODEXCampaign";
            // The dialog starts on the current file, or on a default name when none has been saved
            // yet.
            if (Campaign.FilePath == null)
                dlg.FileName = "New Campaign.RENNODEXCampaign";
            else
                dlg.FileName = Campaign.FilePath;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Campaign.Save(dlg.FileName);
            }

            dlg.Dispose();
        }

        /// <summary>
        /// Cancel keeps everything as it is. No discards the campaign and resets it without saving.
        /// </summary>
        private void m_MenuCampaignCloseCampaign_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Do you want to save the campaign data before closing?", "Close Campaign", MessageBoxButtons.YesNoCancel);

            switch (result)
            {
                case DialogResult.Cancel:
                    return;

                case DialogResult.Yes:
                    // Save is called before the reset; if it falls through to Save As and that
                    // dialog is cancelled, the campaign has no file and is kept.
                    m_MenuCampaignSaveCamapaign_Click(null, null);
                    if (Campaign.FilePath == null)
                        return;
                    Campaign.Init("New campaign", new RennodexTime(720, 1, 1), "Rennodex");
                    return;

                default:
                    Campaign.Init("New campaign", new RennodexTime(720, 1, 1), "Rennodex");
                    return;
            }
        }

        private void m_MenuCampaignCampaignProperties_Click(object sender, EventArgs e)
        {
            Campaign.Edit(this);
        }

        /// <summary>
        /// The dialog starts in the per-user folder that DoStartup created, and the chosen file
        /// goes to the plug-in service.
        /// </summary>
        private void m_MenuCampaignOpenFile_Click(object sender, EventArgs e)
        {
            OptionService osService = (OptionService)ServiceProvider.GetService("OptionService");
            PlugInService piService = (PlugInService)ServiceProvider.GetService("PlugInService");

            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.AddExtension = true;
            fileDlg.CheckFileExists = true;
            fileDlg.CheckPathExists = true;
            fileDlg.DereferenceLinks = true;
            fileDlg.InitialDirectory = (String)osService.GetOption("General.BaseUserPath");
            fileDlg.FileName = "";
            fileDlg.Multiselect = false;
            fileDlg.ReadOnlyChecked = false;
            fileDlg.RestoreDirectory = true;
            fileDlg.ShowReadOnly = false;
            fileDlg.Title = "Open File";
            fileDlg.ValidateNames = true;

            // Row 0 holds descriptions and row 1 the extensions, one column per extension. For
            // example, with ("A", ".a") and ("B", ".b") the loop builds "A (*.a)|*.a|B (*.b)|*.b",
            // and sAllDesc becomes "|All HÂRN Files|*.a;*.b".
            string[,] sExtension = piService.GetValidFileExtensions();
            String sFilter = "";
            String sAllDesc = "|All HÂRN Files|";
            for (int i = 0; i < sExtension.GetLength(1); i++)
            {
                if (sFilter.Length > 0)
                {
                    sFilter = sFilter + "|";
                }
                sFilter = sFilter + String.Format("{0} (*{1})|*{1}", sExtension[0, i], sExtension[1, i]);
                // "|All HÂRN Files|" is 16 characters, so a ';' separates the second and later
                // patterns.
                if (sAllDesc.Length > 16)
                {
                    sAllDesc = sAllDesc + ";";
                }
                sAllDesc = sAllDesc + "*" + sExtension[1, i];
            }
            // The combined entry is added only when at least one extension exists. Otherwise the
            // filter is just "All Files".
            if (sFilter.Length > 0)
            {
                sFilter = sFilter + sAllDesc + "|";
            }
            sFilter = sFilter + "All Files (*.*)|*.*";
            fileDlg.Filter = sFilter;
            // FilterIndex is 1-based and each extension adds one filter, so with n extensions the
            // index n + 1 selects the combined "All HÂRN Files" entry. With no extensions it is 1,
            // the "All Files" entry.
            fileDlg.FilterIndex = sExtension.GetLength(1) + 1;

            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                piService.OpenFile(fileDlg.FileName);
            }

            fileDlg.Dispose();
        }

        /// <summary>
        /// base.OnClosing runs first, so if another handler has already cancelled, the save prompt
        /// is skipped. Answering No closes without saving.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel != true)
            {
                DialogResult result = MessageBox.Show("Do you want to save the campaign data before exiting?", "Exit HÂRNManager", MessageBoxButtons.YesNoCancel);
                switch (result)
                {
                    case DialogResult.Yes:
                        m_MenuCampaignSaveCamapaign_Click(null, null);
                        // A cancelled Save As leaves the campaign without a file: stay open.
                        if (Campaign.FilePath == null)
                            e.Cancel = true;
                        break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Close closes only the active MDI child. With none open it does nothing.
        /// </summary>
        private void m_MenuCampaignClose_Click(object sender, EventArgs e)
        {
            if (ActiveMdiChild != null)
                ActiveMdiChild.Close();
        }

        /// <summary>
        /// The about dialog is supplied by ApplicationFrame.
        /// </summary>
        private void m_MenuHelpAbout_Click(object sender, EventArgs e)
        {
            this.ViewAboutDialog();
        }

    }
}
