/*
 * These tests exercise the main frame of the shared App: the options dialog, reading and writing
 * the options file, Window-menu toggles, touch-pane sizes, About, saving the layout, routing a
 * file to its plug-in, and merging plug-in menus. Several tests change global options or the
 * frame's layout and put them back at the end, since the collection shares one application.
 * TestPlugIn registers a file type and records the path that OpenFile hands it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>The main window's own jobs (001 MainFrame on 002 ApplicationFramework).</summary>
	[Collection("App")]
	public class FrameTests
	{
		private readonly App m_App;
		public FrameTests(App app) { m_App = app; }

		[Fact]
		public void OptionsDialogEditsAnOptionAndOkWritesItBack()
		{
			// The old path is kept so it can be restored at the end.
			string old = (string)OptionService.GetValue("General.BaseUserPath");
			bool browseOnPage = false;
			App.When(f => f.GetType().Name == "OptionsDialog", f =>
			{
				TreeView tree = App.Find<TreeView>(f, t => true);
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "General");
				// The path's text box is found by the text it holds now.
				App.Find<TextBox>(f, t => t.Text == old).Text = "/tmp/elsewhere";
				// True when no "Browse ..." button sticks out past its parent's client width.
				browseOnPage = App.Find<Button>(f, b => b.Text == "Browse ..." && b.Right > b.Parent.ClientSize.Width) == null;
				App.Click(f, "OK");
			});
			m_App.Menu("Extras", "Options...").PerformClick();
			Assert.Equal("/tmp/elsewhere", OptionService.GetValue("General.BaseUserPath"));
			Assert.True(browseOnPage);
			OptionService.SetValue("General.BaseUserPath", old);
		}

		[Fact]
		public void HealthOptionsAreChosenEachInItsOwnGroup()
		{
			// a stored value that no button stands for is kept
			OptionService.SetValue("Character.Health.Encumbrance", (byte)3);
			bool fatigueKept = false;
			App.When(f => f.GetType().Name == "OptionsDialog", f =>
			{
				TreeView tree = App.Find<TreeView>(f, t => true);
				// The Character node's first child is the page that holds the health options.
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Character").Nodes[0];
				App.Find<RadioButton>(f, r => r.Text == "All rolled by hand").Checked = true;
				App.Find<RadioButton>(f, r => r.Text == "Condition skill").Checked = true;
				fatigueKept = App.Find<RadioButton>(f, r => r.Text == "Load only").Checked;
				App.Click(f, "OK");
			});
			m_App.Menu("Extras", "Options...").PerformClick();
			Assert.True(fatigueKept);
			Assert.Equal(Rennodex.HMGold.HRAutomatic.NonAutomatic, OptionService.GetValue("Character.Health.AutomaticHealing"));
			Assert.Equal(Rennodex.HMGold.HRTargetType.Condition, OptionService.GetValue("Character.Health.HealingRoll"));
			Assert.Equal((byte)3, OptionService.GetValue("Character.Health.Encumbrance"));
			// Writes back the values the other tests expect to find.
			OptionService.SetValue("Character.Health.Encumbrance", (byte)5);
			OptionService.SetValue("Character.Health.AutomaticHealing", Rennodex.HMGold.HRAutomatic.FullAutomatic);
			OptionService.SetValue("Character.Health.HealingRoll", Rennodex.HMGold.HRTargetType.Endurance);
		}

		[Fact]
		public void SavedOptionsAreReadBackIncludingEnumsAndSkippingUnknownTypes()
		{
			// A fresh folder with a description file of three options: an unknown type, an enum
			// with default Monday and an Int32.
			string dir = Path.Combine(Path.GetTempPath(), "rennodex-options-" + Guid.NewGuid());
			Directory.CreateDirectory(Path.Combine(dir, "Options"));
			File.WriteAllText(Path.Combine(dir, "Options", "Test.Options.xml"),
				"<?xml version=\"1.0\"?>\n<OptionDescriptions>\n" +
				"<OptionDescription Name=\"T.Unknown\" SaveType=\"User\" Type=\"No.Such.Type\" Default=\"x\">\n</OptionDescription>\n" +
				"<OptionDescription Name=\"T.Day\" SaveType=\"User\" Type=\"System.DayOfWeek\" Default=\"Monday\">\n</OptionDescription>\n" +
				"<OptionDescription Name=\"T.Count\" SaveType=\"User\" Type=\"System.Int32\" Default=\"3\">\n</OptionDescription>\n" +
				"</OptionDescriptions>\n");
			OptionService written = new OptionService();
			// Reading the descriptions must skip No.Such.Type and still parse the enum's default.
			written.ReadOptionDescription(dir);
			Assert.Equal(DayOfWeek.Monday, written.GetOption("T.Day"));
			written.SetOption("T.Day", DayOfWeek.Friday);
			written.SetOption("T.Count", 7);

			// as ApplicationFrame_Closed writes and ApplicationFrame_Load reads the options file
			string file = Path.Combine(dir, "Options.xml");
			XmlTextWriter tw = new XmlTextWriter(file, System.Text.Encoding.UTF8);
			tw.WriteStartDocument();
			written.WriteData(SaveType.User, tw);
			tw.WriteEndDocument();
			tw.Close();

			OptionService read = new OptionService();
			read.ReadOptionDescription(dir);
			XmlTextReader tr = new XmlTextReader(file);
			tr.WhitespaceHandling = WhitespaceHandling.None;
			// With whitespace skipped, the first Read gives the XML declaration and the second the
			// root element, where ReadData starts.
			tr.Read();
			tr.Read();
			read.ReadData(tr);
			tr.Close();
			Assert.Equal(DayOfWeek.Friday, read.GetOption("T.Day"));
			Assert.Equal(7, read.GetOption("T.Count"));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void WindowMenuTogglesToolbarsAndSidebarTiles()
		{
			MenuItem time = m_App.Menu("Window", "Toolbars", "Time");
			// m_MenuToToolbar maps each toolbar menu item to its rebar band. The Time toolbar
			// starts shown, so the first click hides it and the second shows it again.
			RebarDotNet.BandWrapper band = (RebarDotNet.BandWrapper)App.Field<Hashtable>(m_App.Frame, "m_MenuToToolbar")[time];
			time.PerformClick();
			Assert.False(band.Visible);
			Assert.False(band.Child.Visible);
			Assert.False(time.Checked);
			time.PerformClick();
			Assert.True(band.Child.Visible);
			Assert.True(time.Checked);

			MenuItem weather = m_App.Menu("Window", "Sidebars", "Weather");
			// m_MenuToSidebar maps each sidebar menu item to its tile; two clicks hide the tile
			// and then show it again.
			SideBarTile tile = (SideBarTile)App.Field<Hashtable>(m_App.Frame, "m_MenuToSidebar")[weather];
			weather.PerformClick();
			Assert.False(tile.Visible);
			weather.PerformClick();
			Assert.True(tile.Visible);
		}

		[Fact]
		public void TouchPanesOpenAtTheSizeOfTheirControl()
		{
			m_App.Frame.Refresh();
			Control skills = m_App.Pane("Skills");
			// The control is sized to 300x100 before the pane opens. The pane's grandparent comes
			// out 8 pixels wider and higher at 308x108, and after closing and reopening the
			// control is still 300x100.
			skills.Size = new Size(300, 100);
			IWindowManager wm = (IWindowManager)ServiceProvider.GetService("WindowManager");
			wm.OpenTouchPane("Skills");
			Assert.Equal(new Size(308, 108), skills.Parent.Parent.Size);
			wm.CloseTouchPane(DockSide.left, skills);
			wm.OpenTouchPane("Skills");
			Assert.Equal(new Size(300, 100), skills.Size);
			wm.CloseTouchPane(DockSide.left, skills);
		}

		[Fact]
		public void AboutListsTheLoadedPlugIns()
		{
			string[] names = null;
			App.When(f => f is ApplicationFramework.Helpers.AboutDialog, f =>
			{
				// Each About row is given as its first column, a space, then its second column.
				names = App.Find<ListView>(f, l => true).Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
				f.Close();
			});
			// The Help menu has exactly one item.
			m_App.Menu("Help").MenuItems.Cast<MenuItem>().Single().PerformClick();
			Assert.Contains("RENNODEXBasics 0.1.0.0", names);
		}

		[Fact]
		public void WorkbenchLayoutIsSavedAndRestored()
		{
			Size size = m_App.Frame.Size;
			MenuItem time = m_App.Menu("Window", "Toolbars", "Time");
			// Saves a 900x640 frame with the Time toolbar hidden, then changes both, so LoadState
			// must bring back the saved pair.
			m_App.Frame.Size = new Size(900, 640);
			time.PerformClick();
			App.Call(m_App.Frame, "SaveState");
			m_App.Frame.Size = new Size(1000, 700);
			time.PerformClick();
			App.Call(m_App.Frame, "LoadState");
			Assert.Equal(new Size(900, 640), m_App.Frame.Size);
			Assert.False(((RebarDotNet.BandWrapper)App.Field<Hashtable>(m_App.Frame, "m_MenuToToolbar")[time]).Visible);
			Assert.False(time.Checked);
			// Shows the toolbar again, restores the size and saves once more, leaving the stored
			// layout as it was.
			time.PerformClick();
			m_App.Frame.Size = size;
			App.Call(m_App.Frame, "SaveState");
		}

		[Fact]
		public void OpenHandsTheChosenFileToThePlugInOfItsType()
		{
			TestPlugIn plugin = new TestPlugIn();
			PlugInService service = (PlugInService)ServiceProvider.GetService("PlugInService");
			// Files ending in ".rtest" are routed to the test plug-in.
			service.AddFileType(plugin, "Test File", ".rtest");
			string file = Path.Combine(Path.GetTempPath(), "one.rtest");
			// An empty file is enough; only the path the plug-in receives is checked.
			File.WriteAllText(file, "");

			string[] filters = null;
			string selected = null;
			App.When(f => f.Text == "Open File", f =>
			{
				// Mono's file dialog: the filter combo shows the selected filter, the file name combo is empty
				ComboBox filter = App.Find<ComboBox>(f, c => c.Items.Count > 0 && c.Items[0].ToString().Contains("*"));
				filters = filter.Items.Cast<object>().Select(o => o.ToString()).ToArray();
				selected = filter.Text;
				App.FileNameBox(f).Text = file;
				App.Click(f, "Open");
			});
			m_App.Menu("Campaign", "Open ...").PerformClick();
			Assert.Equal(file, plugin.Opened);
			// each type, then all the types' files together (chosen), then all files
			Assert.Equal("Test File (*.rtest)", filters[filters.Length - 3]);
			Assert.Equal(filters[filters.Length - 2], selected);
			Assert.Equal("All Files (*.*)", filters[filters.Length - 1]);

			plugin.Opened = null;
			// Opening directly through the frame routes to the same plug-in.
			m_App.Frame.OpenFile(file);
			Assert.Equal(file, plugin.Opened);
		}

		[Fact]
		public void PlugInMenusMergeByMergeOrder()
		{
			// A plug-in menu with Campaign (MergeOrder 100), which holds New (MergeOrder 10),
			// which holds Test Thing.
			MainMenu menu = new MainMenu();
			MenuItem campaign = new MenuItem("&Campaign");
			campaign.MergeOrder = 100;
			MenuItem newItem = new MenuItem("New");
			newItem.MergeOrder = 10;
			MenuItem thing = new MenuItem("Test Thing");
			newItem.MenuItems.Add(thing);
			campaign.MenuItems.Add(newItem);
			menu.MenuItems.Add(campaign);

			((IMenuManager)ServiceProvider.GetService("MenuManager")).AddMenu(menu);

			MenuItem frameCampaign = m_App.Menu("Campaign");
			// New is merged into the frame's own New rather than added twice, it sorts first, Exit
			// stays last, and Test Thing appears under New.
			Assert.Equal("New", frameCampaign.MenuItems[0].Text);
			Assert.Single(frameCampaign.MenuItems.Cast<MenuItem>(), m => m.Text == "New");
			Assert.Equal("E&xit", frameCampaign.MenuItems[frameCampaign.MenuItems.Count - 1].Text);
			Assert.NotNull(App.Menu(frameCampaign, "New", "Test Thing"));
		}
	}

	/// <summary>A plug-in of the tests' own that registers a file type and records what it is handed.</summary>
	public class TestPlugIn : PlugIn
	{
		/// <summary>
		/// The last path handed to OpenFile; every lifecycle member returns true.
		/// </summary>
		public string Opened;
		public override string Name { get { return "Test"; } }
		public override bool PreInit() { return true; }
		public override bool Init() { return true; }
		public override bool PostInit() { return true; }
		public override bool CanClose() { return true; }
		public override bool Close() { return true; }
		public override void OpenFile(string filename) { Opened = filename; }
		public override void OnInitProject() { }
		public override void OnSaveProject(XmlElement pielement) { }
		public override void OnLoadProject(XmlElement pielement) { }
	}
}
