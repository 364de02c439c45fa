/*
 * Plugs a set of campaign tools into the host application: an Environment menu, three toolbars,
 * two left touch panes and five sidebar tiles. Each is registered through services fetched by name
 * from ServiceProvider. Init builds the menu, then the toolbars, then the panes and tiles, and
 * reports success. Toolbar and sidebar events write straight into the static Campaign state: ticks
 * advance the time, edits replace it, and both weather controls set the weather. The encounter
 * menu item rolls an encounter for the current environment and time and logs it to the protocol
 * when its dialog confirms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ApplicationFramework;

namespace Rennodex.Basics
{
  public class RennodexBasicsPlugIn : ApplicationFramework.PlugIn
  {
    private System.Windows.Forms.MainMenu m_MainMenu;
    private System.Windows.Forms.MenuItem m_MenuEnvironment;
    private System.Windows.Forms.MenuItem m_MenuEnvironmentEncounter;
    private System.Windows.Forms.MenuItem m_MenuEnvironmentCalender;

    private WeatherSidebarTile m_WeatherSidebar       =  null;
    private WeatherToolbar     m_WeatherToolbar       =  null; 
     
    public RennodexBasicsPlugIn()
    {
    }

    public override string Name
    {
      get
      {
        return "RENNODEXBasics";
      }
    }
    public override bool PreInit()
    {
      return true;
    }
    public override bool Init()
    {
      InitMenu();
      InitToolbars();
      InitControls();
      return true;
    }
    public override bool CanClose()
    {
      return true;
    }
    public override bool Close()
    {
      return true;
    }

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
      base.Dispose ();

      m_MainMenu.Dispose();
    }

    private void InitToolbars()
    {
      IWindowManager ow = (IWindowManager)ApplicationFramework.ServiceProvider.GetService("WindowManager");

      // Toolbar für Begegnungen
      EncounterToolbar et = new EncounterToolbar();
      ow.AddToolbar("Environment", 2200, et);

      // Toolbar für Zeit-Steuerung
      GameTimeToolbar gtt = new GameTimeToolbar();
      // Ticks only advance the campaign time through DoTimeTick; replacing the time is left to the
      // Changed handler below.
      gtt.Tick  += new System.EventHandler(this.DoTimeTick);
      // Editing the toolbar's spinners sets the campaign clock.
      gtt.Changed += new System.EventHandler(this.DoTimeChanged);
      ow.AddToolbar("Time", 2100, gtt);

      // Toolbar für Weather-Steuerung
      m_WeatherToolbar = new WeatherToolbar();
      // The toolbar is kept in a field so ws_WeatherChanged can tell it apart from the sidebar
      // tile, which shares this handler.
      m_WeatherToolbar.WeatherChanged += new EventHandler(this.ws_WeatherChanged);
      ow.AddToolbar("Weather", 2300, m_WeatherToolbar);
    }

    private void InitControls()
    {
      IWindowManager ow = (IWindowManager)ApplicationFramework.ServiceProvider.GetService("WindowManager");

      // Constructing the control subscribes it to Protocol.Changed, so records appended from now
      // on appear as grid rows.
      Rennodex.Basics.Protocol.ProtocolCtrl pc = new Rennodex.Basics.Protocol.ProtocolCtrl();
      pc.Name = "ProtocolView";
      pc.Size = new System.Drawing.Size(100, 300);
      
      // Both icons come from resources embedded in the assembly that holds CalenderCtrl; the
      // stream is closed once the Icon has been built from it.
      System.IO.Stream fs = typeof(Rennodex.Basics.Appointments.CalenderCtrl).Assembly.GetManifestResourceStream("Rennodex.Basics.Icons.Protocol.ico");
      System.Drawing.Icon ninePatchIcon = new System.Drawing.Icon(fs);
      fs.Close();
      ow.AddTouchPane(DockSide.left, "Protocol", 100, pc, ninePatchIcon, TouchControlWidth.Full);

      Rennodex.Basics.Appointments.CalenderCtrl cc = new Rennodex.Basics.Appointments.CalenderCtrl();
      cc.Name = "CalenderView";
      cc.Size = new System.Drawing.Size(100, 300);

      fs = typeof(Rennodex.Basics.Appointments.CalenderCtrl).Assembly.GetManifestResourceStream("Rennodex.Basics.Icons.Calender.ico");
      System.Drawing.Icon ninePatchIcon2 = new System.Drawing.Icon(fs);
      fs.Close();
      ow.AddTouchPane(DockSide.left, "Calender", 300, cc, ninePatchIcon2, TouchControlWidth.Full);

      // Sidebar tiles are added in this order: time, encounter, environment picture, calendar,
      // weather.
      TimeAndDate.TimeSideBarTile tt = new Rennodex.Basics.TimeAndDate.TimeSideBarTile();
      ow.AddSideBarTile(tt);

      EncounterSideBarTile es = new EncounterSideBarTile();
      ow.AddSideBarTile(es);

      EnvironmentPicSideBarTile eps = new EnvironmentPicSideBarTile();
      ow.AddSideBarTile(eps);

      Rennodex.Basics.Appointments.CalenderSideBar cs = new Rennodex.Basics.Appointments.CalenderSideBar();
      ow.AddSideBarTile(cs);

      m_WeatherSidebar = new WeatherSidebarTile();
      m_WeatherSidebar.WeatherChanged += new EventHandler(this.ws_WeatherChanged);
      ow.AddSideBarTile(m_WeatherSidebar);
    }

    private void DoTimeTick(object sender, System.EventArgs e)
    {
      // Aktualle Zeit ohne Event weiterzählen
      Campaign.AddTimeTick();
    }

    private void DoTimeChanged(object sender, System.EventArgs e)
    {
      // The cast holds because this handler is attached only to the GameTimeToolbar in
      // InitToolbars; the toolbar's time replaces Campaign.Time outright.
      Campaign.Time = ((GameTimeToolbar)sender).Time;
    }

    private void ws_WeatherChanged(object sender, EventArgs e)
    {
      // Senders are matched by reference; a sender that is neither stored control leaves
      // Campaign.Weather unchanged.
      if (sender == m_WeatherSidebar)
      {
        Campaign.Weather = m_WeatherSidebar.Weather;
      }
      else if (sender == m_WeatherToolbar)
      {
        Campaign.Weather = m_WeatherToolbar.Weather;
      }
    }    

    private void InitMenu()
    {
      this.m_MainMenu = new System.Windows.Forms.MainMenu();
      this.m_MenuEnvironment = new System.Windows.Forms.MenuItem();
      this.m_MenuEnvironmentEncounter = new System.Windows.Forms.MenuItem();
      this.m_MenuEnvironmentCalender = new System.Windows.Forms.MenuItem();
      // 
      // m_MainMenu
      //       
      this.m_MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.m_MenuEnvironment});
      // 
      // m_MenuEnvironment
      // 
      this.m_MenuEnvironment.Index = 0;      
      // Environment holds two items. MergeItems with MergeOrder 6000 lets the host merge it with
      // its own menus, and the items' orders of 1000 and 2000 place Encounter before Calender.
      this.m_MenuEnvironment.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.m_MenuEnvironmentEncounter,
                                                                                       this.m_MenuEnvironmentCalender});
      this.m_MenuEnvironment.MergeOrder = 6000;
      this.m_MenuEnvironment.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
      this.m_MenuEnvironment.Text = "&Environment";
      // 
      // m_MenuEnvironmentEncounter
      // 
      this.m_MenuEnvironmentEncounter.Index = 0;
      this.m_MenuEnvironmentEncounter.MergeOrder = 1000;
      this.m_MenuEnvironmentEncounter.MergeType = System.Windows.Forms.MenuMerge.Add;
      this.m_MenuEnvironmentEncounter.Text = "Roll for &Encounter ...";
      this.m_MenuEnvironmentEncounter.Click += new System.EventHandler(this.m_MenuEnvironmentEncounter_Click);
      //
      // m_MenuEnvironmentCalender
      //
      this.m_MenuEnvironmentCalender.Index = 0;
      this.m_MenuEnvironmentCalender.MergeOrder = 2000;
      this.m_MenuEnvironmentCalender.MergeType = System.Windows.Forms.MenuMerge.Add;
      this.m_MenuEnvironmentCalender.Text = "Show Calender ...";
      this.m_MenuEnvironmentCalender.Click += new System.EventHandler(this.m_MenuEnvironmentCalender_Click);

      // Without a MenuManager service the menu is built but never shown.
      IMenuManager im = (ApplicationFramework.IMenuManager)ApplicationFramework.ServiceProvider.GetService("MenuManager");
      if (im != null)
      {
        im.AddMenu(m_MainMenu);
      }
    }

    #region Eventhandler

    private void m_MenuOptionsEnvironment_Click(object sender, System.EventArgs e)
    {
    }

    private void m_MenuEnvironmentEncounter_Click(object sender, System.EventArgs e)
    {
      // Begenung würfeln
      Rennodex.Basics.Encounter enc;
      enc  =  Rennodex.Basics.EncounterGenerator.GenerateEncounter(Basics.Campaign.Environment, Basics.Campaign.Now);

      // Only an encounter confirmed in its dialog is logged. The protocol entry uses the current
      // campaign time, and ProtocolCtrl shows it as a new row through the Appended event.
      if (enc.Show() == true)
      {
        // The line break shows in the grid but becomes a space when Protocol.Save writes the file.
        Rennodex.Basics.Protocol.Protocol.AppendRecord(Campaign.Now,
          "Random Encounter:\n" + enc.Description);
      }
    }

    private void m_MenuEnvironmentCalender_Click(object sender, System.EventArgs e)
    {
      Rennodex.Basics.Appointments.AppointmentsDialog ad = new Rennodex.Basics.Appointments.AppointmentsDialog();
      ad.ShowDialog();
      // ShowDialog leaves the form undisposed after it closes, so it is disposed here.
      ad.Dispose();
    }

    #endregion Eventhandler
  }
}
