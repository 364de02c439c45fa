namespace Rennodex.CharacterBase {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
  using ApplicationFramework;

	/// <summary>
	/// The form that contains the view of a Character.
	/// </summary>
	public class CharacterView : System.Windows.Forms.Form {
    #region Controls
    /// <summary>
    /// The tab control that displays the data
    /// </summary>
    private System.Windows.Forms.TabControl m_Tab;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The form's main menu
    /// </summary>
    private System.Windows.Forms.MainMenu m_CharacterMainMenu;

    /// <summary>
    /// The campaign menu of this form
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuFile;

    /// <summary>
    /// Saves the current character
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuFileSave;

    /// <summary>
    /// Saves the current character to a different file name
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuFileSaveAs;

    /// <summary>
    /// Displays the generic page settings dialog box
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuCampaignPageSettings;

    /// <summary>
    /// Displays the generic print preview
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuCampaignPrintPreview;

    /// <summary>
    /// Displays the generic print dialog box
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuCampaignPrint;

    /// <summary>
    /// The separator before the print menu items
    /// </summary>
    private System.Windows.Forms.MenuItem m_MenuCampaignPrintSep;

    #endregion

    #region Character

    /// <summary>
    /// The character being displayed on this form
    /// </summary>
    public BaseCharacter m_Character = null;

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="CharacterView"/> class.
    /// </summary>
    /// <param name="c">The character being viewed in this window.</param>
    public CharacterView(BaseCharacter c) {
      // Set before InitializeComponent so the character is available to any handler the form
      // raises.
      m_Character = c;

      InitializeComponent();
    }

    /// <summary>
    /// Adds the page.
    /// </summary>
    /// <param name="ctrl">The CTRL.</param>
    public void AddPage(Control ctrl) {
      // Every control passed in must implement ICharacterSectionControl, or the cast throws.
      TabPage page = new TabPage(((ICharacterSectionControl)ctrl).TabName); 

      page.Controls.Add(ctrl);
      page.Location = new System.Drawing.Point(4, 22);
      page.Size = new System.Drawing.Size(628, 360);
      // SequenceNr sets tab order only; pages still appear in the order they are added.
      page.TabIndex = ((ICharacterSectionControl)ctrl).SequenceNr;
      m_Tab.Controls.Add(page);
    }

    #region Windows Designer Code Region
    /// <summary>
    /// Disposes the specified disposing.
    /// </summary>
    /// <param name="disposing">Whether this is the disposing or finalize call</param>
    protected override void Dispose( bool disposing ) {
      if ( disposing ) {
        if ( components != null ) {
          components.Dispose();
        }
      }

      base.Dispose( disposing );
    }

    /// <summary>
    /// <para>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </para>
    /// </summary>
    private void InitializeComponent() {
      this.m_Tab = new System.Windows.Forms.TabControl();
      this.m_CharacterMainMenu = new MainMenu();
      this.m_MenuFile = new System.Windows.Forms.MenuItem();
      this.m_MenuFileSave = new System.Windows.Forms.MenuItem();
      this.m_MenuFileSaveAs = new System.Windows.Forms.MenuItem();
      this.m_MenuCampaignPrintSep = new System.Windows.Forms.MenuItem();
      this.m_MenuCampaignPageSettings = new System.Windows.Forms.MenuItem();
      this.m_MenuCampaignPrintPreview = new System.Windows.Forms.MenuItem();
      this.m_MenuCampaignPrint = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // m_Tab
      // 
      this.m_Tab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_Tab.Location = new System.Drawing.Point(0, 0);
      this.m_Tab.Name = "m_Tab";
      this.m_Tab.SelectedIndex = 0;
      this.m_Tab.Size = new System.Drawing.Size(636, 386);
      this.m_Tab.TabIndex = 0;
      this.m_Tab.SelectedIndexChanged += new System.EventHandler(this.m_Tab_SelectedIndexChanged);
      // 
      // m_CharacterMainMenu
      // 
      this.m_CharacterMainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.m_MenuFile});
      // 
      // m_MenuFile
      // 
      this.m_MenuFile.Index = 0;
      this.m_MenuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.m_MenuFileSave,
                        this.m_MenuFileSaveAs,
                        this.m_MenuCampaignPrintSep,
                        this.m_MenuCampaignPageSettings,
                        this.m_MenuCampaignPrintPreview,
                        this.m_MenuCampaignPrint});
      this.m_MenuFile.MergeOrder = 100;
      this.m_MenuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
      this.m_MenuFile.Text = "&Campaign";
      // 
      // m_MenuFileSave
      // 
      this.m_MenuFileSave.Index = 0;
      this.m_MenuFileSave.MergeOrder = 50;
      this.m_MenuFileSave.Text = "&Save";
      this.m_MenuFileSave.Click += new System.EventHandler(this.m_MenuFileSave_Click);
      // 
      // m_MenuFileSaveAs
      // 
      this.m_MenuFileSaveAs.Index = 1;
      this.m_MenuFileSaveAs.MergeOrder = 60;
      this.m_MenuFileSaveAs.Text = "Save &As...";
      this.m_MenuFileSaveAs.Click += new System.EventHandler(this.m_MenuFileSaveAs_Click);
      // 
      // m_MenuCampaignPrintSep
      // 
      this.m_MenuCampaignPrintSep.Index = 2;
      this.m_MenuCampaignPrintSep.MergeOrder = 5000;
      this.m_MenuCampaignPrintSep.Text = "-";
      // 
      // m_MenuCampaignPageSettings
      // 
      this.m_MenuCampaignPageSettings.Index = 3;
      this.m_MenuCampaignPageSettings.MergeOrder = 5010;
      this.m_MenuCampaignPageSettings.Text = "Page Settings...";
      this.m_MenuCampaignPageSettings.Click += new System.EventHandler(this.m_MenuCampaignPageSettings_Click);
      // 
      // m_MenuCampaignPrintPreview
      // 
      this.m_MenuCampaignPrintPreview.Index = 4;
      this.m_MenuCampaignPrintPreview.MergeOrder = 5020;
      this.m_MenuCampaignPrintPreview.Text = "Print Preview...";
      this.m_MenuCampaignPrintPreview.Click += new System.EventHandler(this.m_MenuCampaignPrintPreview_Click);
      // 
      // m_MenuCampaignPrint
      // 
      this.m_MenuCampaignPrint.Index = 5;
      this.m_MenuCampaignPrint.MergeOrder = 5030;
      this.m_MenuCampaignPrint.Text = "Print...";
      this.m_MenuCampaignPrint.Click += new System.EventHandler(this.m_MenuCampaignPrint_Click);
      // 
      // CharacterView
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(636, 386);
      this.Controls.Add(this.m_Tab);
      this.Menu = this.m_CharacterMainMenu;
      this.Name = "CharacterView";
      this.Text = "CharacterView";
      this.Load += new System.EventHandler(this.CharacterView_Load);
      this.ResumeLayout(false);
    }

    #endregion

    #region Events
    /// <summary>
    /// Called when the form is closing.
    /// </summary>
    /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
      // Only non-player characters with changes prompt. Cancel skips saving but still closes,
      // because e.Cancel is never set.
      if (m_Character.IsModified && !m_Character.IsPlayer) {
        DialogResult retval = MessageBox.Show("The NPC has been changed. Do you want to save the data before closing?", "Close Character Editor", MessageBoxButtons.OKCancel);

        if (retval == DialogResult.OK) {
          // As the Save menu: a character without a file is saved with SaveAs.
          m_MenuFileSave_Click(this, EventArgs.Empty);
        }
      }

      base.OnClosing(e);
    }

    /// <summary>
    /// Handles the Load event of the CharacterView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void CharacterView_Load(object sender, System.EventArgs e) {
      if (m_Character != null) {
        this.Text = m_Character.LongName;
      }
    }

    /// <summary>
    /// Handles the SelectedIndexChanged event of the m_Tab control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_Tab_SelectedIndexChanged(object sender, System.EventArgs e) {
      if (m_Character == null) return;
    }

    /// <summary>
    /// Handles the Click event of the m_MenuFileSave control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_MenuFileSave_Click(object sender, System.EventArgs e) {
      // Moving focus away from the editing control first lets a pending edit commit before saving.
      this.m_Tab.Focus();

      // A null or empty path counts as never saved, so the save-as path is used instead.
      if (m_Character.FilePath != null && m_Character.FilePath.Length > 0) {
        m_Character.Save(m_Character.FilePath);
      } else {
        m_Character.SaveAs(null);
      }
    }

    /// <summary>
    /// Handles the Click event of the m_MenuFileSaveAs control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_MenuFileSaveAs_Click(object sender, System.EventArgs e) {
      this.m_Tab.Focus();

      m_Character.SaveAs(null);
    }

    /// <summary>
    /// Handles the Click event of the m_MenuCampaignNewCharacter control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_MenuCampaignNewCharacter_Click(object sender, System.EventArgs e) {
      BaseCharacter c = CharacterFactory.CreateCharacter();

      c.Edit();
    }

    /// <summary>
    /// Handles the Click event of the m_MenuCampaignPageSettings control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_MenuCampaignPageSettings_Click(object sender, System.EventArgs e) {
      // Looks the window manager up by service name and casts it; the page settings dialog belongs
      // to the application frame, not to this form.
      ApplicationFramework.IWindowManager wim = (ApplicationFramework.IWindowManager)ServiceProvider.GetService("WindowManager");

      wim.ApplicationFrame.ShowPageSettingsDialog();
    }

    /// <summary>
    /// Handles the Click event of the m_MenuCampaignPrintPreview control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_MenuCampaignPrintPreview_Click(object sender, System.EventArgs e) {
      m_Character.DoPrintPreview();
    }

    /// <summary>
    /// Handles the Click event of the m_MenuCampaignPrint control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_MenuCampaignPrint_Click(object sender, System.EventArgs e) {
      m_Character.DoPrint();
    }
    #endregion
	}

} // end namespace Rennodex.CharacterBase
