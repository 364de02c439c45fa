/*
 * These xUnit tests drive a character window's Health, Items and Skills pages and the database
 * panes through their private controls, menu items and dialogs, then check the character or the
 * databases. Each dialog is answered by a handler registered with App.When before the click that
 * opens it. The character tests start from CharacterTests.NewCharacter and close the view at the
 * end. SavedAndRead round-trips a character through a file, so the tests can check what was stored
 * and not just the live object. The healing test starts a new campaign, changes the environment
 * and the automatic-healing option, and puts the option and the player flag back before closing.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ApplicationFramework;
using Rennodex.Basics;
using Rennodex.CharacterBase;
using Rennodex.HMGold;
using Rennodex.Items;
using Rennodex.Skills;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>The Health, Items and Skills tabs of a character, and daily healing.</summary>
	[Collection("App")]
	public class CharacterSectionTests
	{
		/// <summary>
		/// The shared App fixture that xUnit injects for the "App" collection; it creates
		/// characters and campaigns and finds the frame's panes.
		/// </summary>
		private readonly App m_App;
		public CharacterSectionTests(App app) { m_App = app; }

		/// <summary>
		/// Saves c to a temporary file named by a new GUID, so separate runs never share a file. It
		/// loads that file through CharacterFactory, deletes it and returns the loaded copy, a
		/// separate object from c.
		/// </summary>
		private static BaseCharacter SavedAndRead(BaseCharacter c)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".RENNODEXCharacter");
			c.Save(file);
			BaseCharacter read = CharacterFactory.LoadCharacter(file);
			File.Delete(file);
			return read;
		}

		/// <summary>
		/// Adds one wound through the Health page's context menu. The handler must be registered
		/// before PerformClick, because the click opens the WoundDialog. Every wound gets a
		/// bleeding rate of 3, and only a serious one has its healing rate set to MI. The new wound
		/// is taken to be the last entry of the list.
		/// </summary>
		private static Wound NewWound(WoundListView view, WoundSeverity severity, int ip)
		{
			// The list is read before the click so that the new entry can be looked up in it
			// afterwards.
			WoundList list = view.WoundList;
			App.When<WoundDialog>(d =>
			{
				// The combo's index is the enum value cast to int, so the combo's entries must be
				// in the enum's order.
				d.m_ComboSeverity.SelectedIndex = (int)severity;
				if (severity == WoundSeverity.Serious)
					d.m_DomainHR.SelectedIndex = (int)HealingRate.MI;
				d.m_NumericIP.Value = ip;
				d.m_NumericBleedingRate.Value = 3;
				App.Click(d, "OK");
			});
			App.Field<MenuItem>(view, "m_ContextMenu_NewWound").PerformClick();
			// Count is cast because it is used as an int index; Count - 1 is the newest wound.
			return list[(int)list.Count - 1];
		}

		[Fact]
		public void WoundsAreMadeEditedDeletedAndSavedWithTheCharacter()
		{
			CharacterView view = CharacterTests.NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			IHealth health = (IHealth)c;
			App.Field<TabControl>(view, "m_Tab").SelectedTab = CharacterTests.Tab(view, "Health");
			WoundListView wounds = App.Field<WoundListView>(CharacterTests.Page<Control>(view, "Health"), "m_WoundListView");
			Wound cut = NewWound(wounds, WoundSeverity.Minor, 3);
			Wound gash = NewWound(wounds, WoundSeverity.Serious, 6);
			// A minor wound of 3 and a serious one of 6 sum to 9; two bleeding rates of 3 sum to
			// 6.
			Assert.Equal(9, health.IPs);
			Assert.Equal(6, health.BleedingRate);
			Assert.Equal("9", App.Field<TextBox>(CharacterTests.Page<Control>(view, "Health"), "m_TextIP").Text);

			// a serious wound opens again in the dialog; a change reaches the character
			c.IsModified = false;
			ListView list = App.Field<ListView>(wounds, "m_ListView");
			// Item 1 is the serious wound, the second one added.
			list.Items[1].Selected = true;
			App.When<WoundDialog>(d => { d.m_NumericIP.Value = 7; App.Click(d, "OK"); });
			App.Field<MenuItem>(wounds, "m_ContextMenuEdit").PerformClick();
			// Raising the serious wound from 6 to 7 gives 3 + 7 = 10.
			Assert.Equal(10, health.IPs);
			Assert.True(c.IsModified);

			IHealth read = (IHealth)SavedAndRead(c);
			Assert.Equal(2, read.WoundList.Count);
			Assert.Equal(10, read.IPs);
			// The MI healing rate, which NewWound sets only on serious wounds, survives the file
			// round trip.
			Assert.Equal(HealingRate.MI, read.WoundList[1].m_HR);

			// Only item 0, the minor wound of 3, stays selected, so deleting it leaves 10 - 3 = 7.
			foreach (ListViewItem item in list.Items) item.Selected = item.Index == 0;
			App.Field<MenuItem>(wounds, "m_ContextMenuDelete").PerformClick();
			Assert.Equal(1, health.WoundList.Count);
			Assert.Equal(7, health.IPs);
			CharacterTests.Close(view);
		}

		[Fact]
		public void ItemsAreMadeDroppedIntoAHandAndSavedWithTheCharacter()
		{
			CharacterView view = CharacterTests.NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			IItems items = (IItems)c;
			Control page = CharacterTests.Page<Control>(view, "Items");
			ItemListView listView = App.Field<ItemListView>(App.Field<ItemContainerControl>(page, "m_ItemContainer"), "m_ListView");

			// Weights 1 (Dagger), 5 (Rope) and 2 (Pack) give the load of 8 checked below.
			App.When<WeaponDialog>(d => { d.m_TextName.Text = "Dagger"; d.m_NumericWeight.Value = 1; App.Click(d, "OK"); });
			App.Field<MenuItem>(listView, "MenuNewWeapon").PerformClick();
			App.When<ThingDialog>(d => { d.TextName.Text = "Rope"; d.NumWeight.Value = 5; App.Click(d, "OK"); });
			App.Field<MenuItem>(listView, "MenuNewItem").PerformClick();
			App.When<ContainerItemDialog>(d => { d.TextName.Text = "Pack"; d.NumWeight.Value = 2; App.Click(d, "OK"); });
			App.Field<MenuItem>(listView, "MenuNewContainer").PerformClick();
			// Cancelling the armour dialog adds nothing, so the list stays at three items in
			// creation order.
			App.When<ArmorDialog>(d => App.Click(d, "Cancel"));
			App.Field<MenuItem>(listView, "MenuNewArmor").PerformClick();
			Assert.Equal(new[] { "Dagger", "Rope", "Pack" }, items.ItemList.Cast<Item>().Select(i => i.Name));
			Assert.Equal(8f, items.Load);

			// the dagger dragged onto the right hand, a database item dropped onto the list
			Item dagger = items.ItemList.Cast<Item>().First();
			TextBox right = App.Field<TextBox>(page, "m_TextRightHand");
			// The dagger is wrapped in an ArrayList under Item.ClipboardFormat.
			DataObject data = new DataObject(Item.ClipboardFormat, new ArrayList { dagger });
			// The protected drag handlers are called by reflection: enter with Link allowed, then
			// the drop with Link as the effect.
			App.Call(right, "OnDragEnter", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.None));
			App.Call(right, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
			// Same, not Equal: the hand holds the very item in the list.
			Assert.Same(dagger, items.RightHandItem);
			Assert.Equal("Dagger", right.Text);

			BaseCharacter read = SavedAndRead(c);
			IItems readItems = (IItems)read;
			Assert.Equal(new[] { "Dagger", "Rope", "Pack" }, readItems.ItemList.Cast<Item>().Select(i => i.Name));
			// After loading, the right hand again refers to the loaded list's first item, not to a
			// separate copy.
			Assert.Same(readItems.ItemList.Cast<Item>().First(), readItems.RightHandItem);
			Assert.Null(readItems.LeftHandItem);

			// narrowed to Combat, a new Home item joins the list but neither view shows it
			ItemSetCtrl sets = App.Field<ItemSetCtrl>(page, "itemSetCtrl1");
			// Narrows the shown item sets; the new Pot belongs only to Home.
			sets.ItemSet = ItemSet.Combat | ItemSet.Journey;
			App.Field<CheckBox>(sets, "m_CheckItemSet1").Checked = false;
			App.When<ThingDialog>(d => { d.TextName.Text = "Pot"; d.m_ItemSetCtrl.ItemSet = ItemSet.Home; App.Click(d, "OK"); });
			App.Field<MenuItem>(listView, "MenuNewItem").PerformClick();
			Assert.Equal("Pot", items.ItemList.Cast<Item>().Last().Name);
			// Still the three earlier items: Pot is in ItemList but the list view leaves it out,
			// and the tree below does the same.
			Assert.Equal(3, App.Field<ListView>(listView, "m_ListView").Items.Count);
			TreeView tree = App.Field<TreeView>(App.Field<ItemTreeView>(App.Field<ItemContainerControl>(page, "m_ItemContainer"), "m_TreeView"), "m_TreeView");
			Assert.Equal(3, tree.Nodes.Count);
			CharacterTests.Close(view);
		}

		[Fact]
		public void SkillsAreMadeDroppedEditedAndSavedWithTheCharacter()
		{
			CharacterView view = CharacterTests.NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			((IAttributes)c).Strength.Value = 12;
			((IAttributes)c).Endurance.Value = 12;
			((IAttributes)c).Will.Value = 12;
			// All three attributes are set to 12, so the expected Condition ML is 12 * 5 = 60.
			SkillListView skills = ((CharacterSkillPageCtrl)CharacterTests.Page<Control>(view, "Skills")).m_SkillListView;

			// Condition dragged from the Skills pane: opened at its skill base times its OML
			BaseSkill condition = (BaseSkill)SkillDatabase.SkillList.FindSkill("Condition").Clone();
			DataObject data = new DataObject(BaseSkill.ClipboardFormat, new ArrayList { condition });
			// The drop handler is called directly, with the skill list view as the sender.
			App.Call(skills, "m_ListView_DragDrop", skills, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
			Assert.Equal(12 * 5, ((ISkills)c).GetML("Condition"));
			ListView list = App.Field<ListView>(skills, "m_ListView");
			((IAttributes)c).Strength.Value = 15;
			// After Strength rises to 15, column 2 shows 13, so the row follows the attributes
			// when they change. Strength goes back to 12 so the saved ML stays 60.
			Assert.Equal("13", list.Items[0].SubItems[2].Text);
			((IAttributes)c).Strength.Value = 12;

			App.When<SkillEMLDialog>(d => { d.TextName.Text = "Fencing"; d.NumericEML.Value = 44; App.Click(d, "OK"); });
			App.Field<MenuItem>(skills, "MenuNew").PerformClick();
			// The new skill is the last one in the list.
			BaseSkill unarmed = ((ISkills)c).SkillList.Cast<BaseSkill>().Last();
			Assert.Equal(44, unarmed.ML);

			// Selects only the row whose Skill is this object, so Edit and later Delete act on it
			// alone.
			foreach (ListViewItem item in list.Items) item.Selected = App.Prop(item, "Skill") == unarmed;
			App.When<SkillEMLDialog>(d => { d.NumericEML.Value = 51; App.Click(d, "OK"); });
			App.Field<MenuItem>(skills, "MenuEdit").PerformClick();
			Assert.Equal(51, unarmed.ML);

			ISkills read = (ISkills)SavedAndRead(c);
			Assert.Equal(60, read.GetML("Condition"));
			Assert.Equal(51, read.GetML(unarmed.Name));

			// The new skill's row is still selected, so only it goes and Condition remains as the
			// single skill.
			App.Field<MenuItem>(skills, "MenuDelete").PerformClick();
			Assert.Equal(1, ((ISkills)c).SkillList.Count);
			CharacterTests.Close(view);
		}

		[Fact]
		public void WithNothingCopiedTheMenusOpenAndPasteDoesNothing()
		{
			// With the clipboard empty there is nothing to paste anywhere.
			Clipboard.Clear();
			CharacterView view = CharacterTests.NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			ItemListView items = App.Field<ItemListView>(App.Field<ItemContainerControl>(CharacterTests.Page<Control>(view, "Items"), "m_ItemContainer"), "m_ListView");
			SkillListView skills = ((CharacterSkillPageCtrl)CharacterTests.Page<Control>(view, "Skills")).m_SkillListView;
			long skillCount = ((ISkills)c).SkillList.Count;
			// OnPopup is raised by reflection, as opening the menu would, so that the menu sets
			// its items' Enabled state.
			App.Call(App.Field<ContextMenu>(skills, "m_ContextMenu"), "OnPopup", EventArgs.Empty);
			Assert.False(App.Field<MenuItem>(skills, "MenuPaste").Enabled);
			// The paste handlers are called directly even though the menu item is disabled, to
			// show they change nothing.
			App.Call(skills, "MenuPaste_Click", null, EventArgs.Empty);
			App.Call(items, "MenuPaste_Click", null, EventArgs.Empty);
			Assert.Equal(skillCount, ((ISkills)c).SkillList.Count);
			Assert.Equal(0, ((IItems)c).ItemList.Count);
			CharacterTests.Close(view);

			// The same checks run on the database panes: after a paste the item, skill and player
			// counts are unchanged.
			IWindowManager wm = (IWindowManager)ServiceProvider.GetService("WindowManager");
			wm.OpenTouchPane("Items");
			Control pane = m_App.Pane("Items");
			long itemCount = ItemDatabase.ItemList.Count;
			App.Call(App.Field<ContextMenu>(pane, "DatabaseMenu"), "OnPopup", EventArgs.Empty);
			Assert.False(App.Field<MenuItem>(pane, "MenuPaste").Enabled);
			App.Call(pane, "MenuPaste_Click", null, EventArgs.Empty);
			Assert.Equal(itemCount, ItemDatabase.ItemList.Count);
			pane = m_App.Pane("Skills");
			skillCount = SkillDatabase.SkillList.Count;
			App.Call(pane, "MenuPaste_Click", null, EventArgs.Empty);
			Assert.Equal(skillCount, SkillDatabase.SkillList.Count);
			pane = m_App.Pane("Players");
			int players = Players.CharacterList.Characters.Count;
			App.Call(pane, "MenuPaste_Click", null, EventArgs.Empty);
			Assert.Equal(players, Players.CharacterList.Characters.Count);
			pane = m_App.Pane("NPCs");
			// The NPC pane's menu is raised with its first node selected.
			App.Field<TreeView>(pane, "m_TreeView").SelectedNode = App.Field<TreeView>(pane, "m_TreeView").Nodes[0];
			App.Call(App.Field<ContextMenu>(pane, "m_ContextMenu"), "OnPopup", EventArgs.Empty);
			Assert.False(App.Field<MenuItem>(pane, "m_MenuPaste").Enabled);
		}

		[Fact]
		public void PlayersWoundsGetTheirHealingRollAtMidnight()
		{
			// The campaign starts at 23:00, so the two-hour step below passes midnight.
			m_App.NewCampaign("Healers", new RennodexTime(721, 2, 3, 23, 0, 0));
			Campaign.Environment = Environ.Safe;
			CharacterView view = CharacterTests.NewCharacter(m_App);
			BaseCharacter c = view.m_Character;
			c.Name = "Wounded";
			c.IsPlayer = true;
			WoundListView wounds = App.Field<WoundListView>(CharacterTests.Page<Control>(view, "Health"), "m_WoundListView");
			Wound first = NewWound(wounds, WoundSeverity.Minor, 4);
			// Each wound's bleeding rate is set to 0 right after it is made.
			first.BleedingRate = 0;
			Wound second = NewWound(wounds, WoundSeverity.Minor, 4);
			second.BleedingRate = 0;

			// With full automatic healing no roll dialog is expected; any message box is read and
			// closed with OK.
			OptionService.SetValue("Character.Health.AutomaticHealing", HRAutomatic.FullAutomatic);
			string shown = null;
			App.When(f => f.GetType().Name == "MessageBoxForm", f => { shown = App.Find<Label>(f, l => true)?.Text ?? f.Controls.Cast<Control>().Select(k => k.Text).FirstOrDefault(); App.Click(f, "OK"); });
			Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 2, 0, 0));
			// A wound has either had its roll or is gone from the list.
			Assert.True(first.m_AlreadyHealingRolled || !((IHealth)c).WoundList.Cast<Wound>().Contains(first));
			Assert.True(second.m_AlreadyHealingRolled || !((IHealth)c).WoundList.Cast<Wound>().Contains(second));

			// With non-automatic healing the "Healing Rolls" form opens. The handler clicks the PP
			// token on the third wound's editor, closes the token form and confirms.
			OptionService.SetValue("Character.Health.AutomaticHealing", HRAutomatic.NonAutomatic);
			Wound third = NewWound(wounds, WoundSeverity.Minor, 4);
			third.BleedingRate = 0;
			// a physical penalty above 100 can still be opened in its editor
			NewWound(wounds, WoundSeverity.Minor, 50);
			NewWound(wounds, WoundSeverity.Minor, 50);
			bool rolled = false;
			App.When(f => f.Text == "Healing Rolls", f =>
			{
				rolled = true;
				HRTokenEditor editor = App.Find<HRTokenEditor>(f, e => e.Wound == third);
				editor.OnTokenClicked(App.Field<Token>(editor, "m_TokenPP"), System.Drawing.Point.Empty);
				App.Field<Form>(editor, "m_TokenForm").Close();
				App.Click(f, "OK");
			});
			App.Answer("OK");
			Campaign.AddTime(new RennodexTimeSpan(0, 0, 1, 0, 0, 0));
			Assert.True(rolled);
			Assert.True(third.m_AlreadyHealingRolled || !((IHealth)c).WoundList.Cast<Wound>().Contains(third));

			// an infection improves by 1 on an ordinary success and by 2 on an astounding one
			third.m_Infected = true;
			// An infection rate of 2 becomes 3 after MS and 5 after CS.
			third.m_InfectedHR = 2;
			third.ApplyHealing(new Success(Success.MS));
			Assert.Equal(3, third.m_InfectedHR);
			third.ApplyHealing(new Success(Success.CS));
			Assert.Equal(5, third.m_InfectedHR);
			// Restores FullAutomatic, the value the other tests restore too, and clears the player
			// flag, because the App fixture is shared.
			OptionService.SetValue("Character.Health.AutomaticHealing", HRAutomatic.FullAutomatic);
			c.IsPlayer = false;
			CharacterTests.Close(view);
		}
	}
}
