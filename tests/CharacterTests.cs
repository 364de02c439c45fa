/*
 * Drives the character part of the program through the shared App fixture: the tests open menus by
 * their text, reach private controls and menu items by field name through reflection, and check
 * the character object behind each window. The helpers find a new character window by comparing
 * the frame's MDI children before and after a click, find a tab by its title and its first
 * control, and close a window after clearing its modified flag. A test that expects a dialog
 * registers the answer with App.When or App.ChooseFile before the click that opens it. The frame
 * and its panes last for the whole collection, so tests start campaigns of their own and use
 * GUID-based names and temporary files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Rennodex.Basics;
using Rennodex.CharacterBase;
using Rennodex.HMGold;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>The CharacterBase plug-in: the character window, the Players and NPCs panes.</summary>
	[Collection("App")]
	public class CharacterTests
	{
		private readonly App m_App;
		public CharacterTests(App app) { m_App = app; }

		/// <summary>Campaign > New > Character: the character window that opens.</summary>
		public static CharacterView NewCharacter(App app)
		{
			// Snapshot taken before the click, so the new window is the only difference; Single
			// throws if the menu opened no window or more than one.
			Form[] before = app.Frame.MdiChildren;
			app.Menu("Campaign", "New", "Character").PerformClick();
			return (CharacterView)app.Frame.MdiChildren.Except(before).Single();
		}

		public static TabPage Tab(CharacterView view, string name)
		{
			// Single throws when no tab has the title or when two tabs share it.
			return App.Field<TabControl>(view, "m_Tab").TabPages.Cast<TabPage>().Single(p => p.Text == name);
		}

		public static T Page<T>(CharacterView view, string name) where T : Control
		{
			// The page is taken to be the tab's first child control; the cast throws if that
			// control is of another type.
			return (T)Tab(view, name).Controls[0];
		}

		public static void Close(CharacterView view)
		{
			// The flag is cleared first, so the window closes as for an unchanged character, and
			// no dialog is answered here.
			view.m_Character.IsModified = false;
			view.Close();
		}

		[Fact]
		public void NewCharacterOpensTheCharacterWindowWithItsTabs()
		{
			CharacterView view = NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			// The kind of character that Campaign > New > Character makes here.
			Assert.Equal("HMGCharacter", c.GetType().Name);
			Assert.Same(m_App.Frame, view.MdiParent);
			string[] tabs = App.Field<TabControl>(view, "m_Tab").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
			// Only the first three tabs are checked; more may follow them.
			Assert.Equal(new[] { "Info", "Attributes", "Appearance" }, tabs.Take(3));
			Assert.NotNull(c.Image);

			// Typing into the box updates the character's Name at once, with no OK or save step.
			Page<CharacterInfoCtrl>(view, "Info").m_TextShortname.Text = "Ewan";
			Assert.Equal("Ewan", c.Name);
			NumericUpDown strength = App.Field<NumericUpDown>(Page<Control>(view, "Attributes"), "NumericStrength");
			strength.Value = 14;
			Assert.Equal(14, ((IAttributes)c).Strength.Value);
			AppearanceSectionCtrl appearance = Page<AppearanceSectionCtrl>(view, "Appearance");
			appearance.m_NumHeight.Value = 72;
			// Index 0 picks the first hair colour, and the character is compared with the combo's
			// own text, so the test does not depend on the colours in the list.
			appearance.m_ComboHairColor.SelectedIndex = 0;
			Assert.Equal(72f, ((IAppearance)c).Height);
			Assert.Equal(appearance.m_ComboHairColor.Text, ((IAppearance)c).HairColor);
			// Weight is never set here: the character's weight has to match what the weight box
			// shows.
			Assert.Equal(((IAppearance)c).Weight, (float)appearance.m_NumWeight.Value);

			// the light frame's weights rise with the height
			((IAppearance)c).Frame = 7;
			// With frame 7, heights 83, 84 and 85 give three weights, and each one must be
			// strictly larger than the one before.
			float[] weights = new float[3];
			for (int h = 0; h < 3; h++)
			{
				((IAppearance)c).Height = 83 + h;
				weights[h] = ((IAppearance)c).Weight;
			}
			Assert.True(weights[0] < weights[1] && weights[1] < weights[2]);
			// Campaign > Close acts on the window that Activate has just made current; clearing
			// the flag first lets it close without a save question.
			c.IsModified = false;
			view.Activate();
			m_App.Menu("Campaign", "Close").PerformClick();
			Assert.True(view.IsDisposed);
		}

		[Fact]
		public void SaveAsThenOpenShowsTheSameCharacter()
		{
			CharacterView view = NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			// Eight hex digits of a GUID keep the name, and so the temporary file, unique between
			// runs.
			c.Name = "Saved " + Guid.NewGuid().ToString("N").Substring(0, 8);
			((IAttributes)c).Will.Value = 17;
			((IAppearance)c).Height = 60;
			string file = Path.Combine(Path.GetTempPath(), c.Name + ".RENNODEXCharacter");
			// Registered before the click: the Save As dialog's title starts with "Save
			// Character", the path goes into its file name box, and Save confirms it.
			App.ChooseFile("Save Character", file, "Save");
			App.Field<MenuItem>(view, "m_MenuFileSaveAs").PerformClick();
			// A successful Save As stores the chosen path on the character and clears its modified
			// flag.
			Assert.Equal(file, c.FilePath);
			Assert.False(c.IsModified);
			Close(view);

			Form[] before = m_App.Frame.MdiChildren;
			App.ChooseFile("Open File", file, "Open");
			// The menu text includes the space before the dots.
			m_App.Menu("Campaign", "Open ...").PerformClick();
			CharacterView opened = (CharacterView)m_App.Frame.MdiChildren.Except(before).Single();
			Assert.Equal(c.Name, opened.m_Character.Name);
			Assert.Equal(17, ((IAttributes)opened.m_Character).Will.Value);
			Assert.Equal(60f, ((IAppearance)opened.m_Character).Height);

			// Save writes to the file it came from, and a file of another kind opens nothing
			((IAttributes)opened.m_Character).Will.Value = 9;
			App.Field<MenuItem>(opened, "m_MenuFileSave").PerformClick();
			// The file is read back through CharacterFactory, not through the window, so the
			// assertion checks what Save wrote to the file the character came from.
			Assert.Equal(9, ((IAttributes)CharacterFactory.LoadCharacter(file)).Will.Value);
			Close(opened);
			string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".RENNODEXCharacter");
			// The file has the character extension but a Campaign root element; OpenFile must add
			// no window for it.
			File.WriteAllText(other, "<Campaign/>");
			before = m_App.Frame.MdiChildren;
			m_App.Frame.OpenFile(other);
			Assert.Equal(before.Length, m_App.Frame.MdiChildren.Length);
		}

		[Fact]
		public void PlayersAreTickedKeptInTheCampaignAndClearedByANewOne()
		{
			m_App.NewCampaign("Party", new RennodexTime(721, 1, 1));
			CharacterView view = NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			c.Name = "Player " + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Ticking Player is enough to put the character into the campaign's player list; the
			// pane's list view shows it by name.
			Page<CharacterInfoCtrl>(view, "Info").m_CheckPlayer.Checked = true;
			Assert.Contains(c, Players.CharacterList.Characters.Cast<BaseCharacter>());
			ListView pane = App.Field<ListView>(m_App.Pane("Players"), "m_ListView");
			Assert.Contains(c.Name, pane.Items.Cast<ListViewItem>().Select(i => i.Text));
			// Closing the window keeps the character in the player list.
			Close(view);

			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".RENNODEXCampaign");
			// Saved to a temporary file, then replaced by an empty campaign whose player list must
			// be empty.
			Campaign.Save(file);
			m_App.NewCampaign("Empty", new RennodexTime(721, 1, 1));
			Assert.Empty(Players.CharacterList.Characters);
			// Loading restores exactly one player with the same name, and the list view captured
			// before shows it again.
			Campaign.Load(file);
			Assert.Equal(c.Name, Players.CharacterList.Characters.Cast<BaseCharacter>().Single().Name);
			Assert.Contains(c.Name, pane.Items.Cast<ListViewItem>().Select(i => i.Text));
			File.Delete(file);
		}

		[Fact]
		public void PlayersPaneNewEditCopyPasteDeleteAndViews()
		{
			m_App.NewCampaign("Pane", new RennodexTime(721, 1, 1));
			((IWindowManager)ServiceProvider.GetService("WindowManager")).OpenTouchPane("Players");
			Control pane = m_App.Pane("Players");
			ListView list = App.Field<ListView>(pane, "m_ListView");

			Form[] before = m_App.Frame.MdiChildren;
			// New in the pane opens a character window; after it closes, the fresh campaign holds
			// exactly this one player.
			App.Field<MenuItem>(pane, "m_MenuNew").PerformClick();
			CharacterView view = (CharacterView)m_App.Frame.MdiChildren.Except(before).Single();
			BaseCharacter c = view.m_Character;
			c.Name = "Archer";
			((IAttributes)c).Eyesight.Value = 16;
			Close(view);
			Assert.Equal(c, Players.CharacterList.Characters.Cast<BaseCharacter>().Single());

			// Copy then Paste of the first row adds a distinct character that carries the same
			// name and Eyesight.
			list.Items[0].Selected = true;
			App.Field<MenuItem>(pane, "m_MenuCopy").PerformClick();
			App.Field<MenuItem>(pane, "m_MenuPaste").PerformClick();
			BaseCharacter copy = Players.CharacterList.Characters.Cast<BaseCharacter>().Last();
			Assert.NotSame(c, copy);
			Assert.Equal("Archer", copy.Name);
			Assert.Equal(16, ((IAttributes)copy).Eyesight.Value);

			before = m_App.Frame.MdiChildren;
			// Selects only the second row, the copy, so Edit opens its window and Delete then
			// removes it, leaving the original alone.
			foreach (ListViewItem item in list.Items) item.Selected = item.Index == 1;
			App.Field<MenuItem>(pane, "m_MenuEdit").PerformClick();
			Close((CharacterView)m_App.Frame.MdiChildren.Except(before).Single());
			App.Field<MenuItem>(pane, "m_MenuDelete").PerformClick();
			Assert.Equal(c, Players.CharacterList.Characters.Cast<BaseCharacter>().Single());

			// Load... of a file that holds no character adds nothing
			string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".RENNODEXCharacter");
			// Load of a file whose root is not a character leaves the list unchanged.
			File.WriteAllText(other, "<Campaign/>");
			App.ChooseFile("Open File", other, "Open");
			App.Field<MenuItem>(pane, "m_MenuLoad").PerformClick();
			Assert.Equal(c, Players.CharacterList.Characters.Cast<BaseCharacter>().Single());

			// The view menu items switch the pane's list view between details and large icons.
			App.Field<MenuItem>(pane, "m_MenuViewDetails").PerformClick();
			Assert.Equal(View.Details, list.View);
			App.Field<MenuItem>(pane, "m_MenuViewLargeIcons").PerformClick();
			Assert.Equal(View.LargeIcon, list.View);
		}

		[Fact]
		public void NpcsAreMadeRenamedCopiedAndOpenedInTheirFolders()
		{
			Control npcs = m_App.Pane("NPCs");
			((IWindowManager)ServiceProvider.GetService("WindowManager")).OpenTouchPane("NPCs");
			TreeView tree = App.Field<TreeView>(npcs, "m_TreeView");
			// The tree's image list holds two images.
			Assert.Equal(2, App.Field<ImageList>(npcs, "m_ImageList").Images.Count);
			TreeNode town = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Townsfolk");
			tree.SelectedNode = town;
			// New Folder makes a child of the selected Townsfolk node and selects it.
			App.Field<MenuItem>(npcs, "m_MenuNewFolder").PerformClick();
			TreeNode folder = tree.SelectedNode;
			// Cancels the label edit that New Folder starts, so the test can raise AfterLabelEdit
			// itself with the name it chooses.
			folder.EndEdit(true);
			string name = "Guards " + Guid.NewGuid().ToString("N").Substring(0, 6);
			App.Call(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(folder, name));
			// The node's Tag holds the folder's path; backslashes become slashes so the check also
			// works where the path separator is a slash.
			Assert.True(Directory.Exists(((string)folder.Tag).Replace('\\', '/')));

			tree.SelectedNode = folder;
			// New NPC in the selected folder adds one character node, renamed below, whose Tag is
			// the path of a file on disk.
			App.Field<MenuItem>(npcs, "m_MenuNewNPC").PerformClick();
			TreeNode npc = folder.Nodes.Cast<TreeNode>().Single();
			npc.EndEdit(true);
			App.Call(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(npc, "Sergeant"));
			Assert.Equal("Sergeant", npc.Text);
			Assert.True(File.Exists(((string)npc.Tag).Replace('\\', '/')));

			tree.SelectedNode = npc;
			App.Field<MenuItem>(npcs, "m_MenuCopy").PerformClick();
			App.Field<MenuItem>(npcs, "m_MenuPaste").PerformClick();
			// Copy and Paste of the NPC in the same folder leaves two nodes there.
			Assert.Equal(2, folder.Nodes.Count);

			Form[] before = m_App.Frame.MdiChildren;
			tree.SelectedNode = npc;
			// Properties opens the NPC from its own file, and the window starts unmodified.
			App.Field<MenuItem>(npcs, "m_MenuProperties").PerformClick();
			CharacterView view = (CharacterView)m_App.Frame.MdiChildren.Except(before).Single();
			Assert.Equal(((string)npc.Tag).Replace('\\', '/'), view.m_Character.FilePath.Replace('\\', '/'));
			Assert.False(view.m_Character.IsModified);
			Close(view);

			// New Folder on a character makes it beside the character; a renamed folder's
			// characters still open
			tree.SelectedNode = npc;
			// With a character selected, the new folder goes into the character's folder rather
			// than under the character.
			App.Field<MenuItem>(npcs, "m_MenuNewFolder").PerformClick();
			tree.SelectedNode.EndEdit(true);
			Assert.Same(folder, tree.SelectedNode.Parent);
			// After the folder is renamed, the NPC's Tag must still lead to a file that exists.
			App.Call(tree, "OnAfterLabelEdit", new NodeLabelEditEventArgs(folder, name + " old"));
			Assert.True(File.Exists(((string)npc.Tag).Replace('\\', '/')));

			tree.SelectedNode = folder;
			// Registered before Delete, which asks for confirmation in a message box; OK lets it
			// remove the folder from disk.
			App.Answer("OK");
			App.Field<MenuItem>(npcs, "m_MenuDelete").PerformClick();
			Assert.False(Directory.Exists(((string)folder.Tag).Replace('\\', '/')));
		}
	}
}
