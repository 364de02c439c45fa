/*
 * Drives the Skills plug-in's tree pane through its menu items and skill definition dialog, then
 * checks each result by writing the skill with WriteDOM into a throwaway element and reading its
 * attributes. The constructor opens the pane and reaches its private tree view. New snapshots the
 * database's skill list, selects a category node, arms a handler that fills and confirms the
 * dialog, clicks New, and returns the one skill absent from the snapshot. Names carry a fresh Guid
 * so that lookups by name match only the skill made here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Rennodex.HMGold;
using Rennodex.Skills;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>The Skills plug-in's database pane, with the rules set's Skill class.</summary>
	[Collection("App")]
	public class SkillTests
	{
		private readonly SkillTreeView m_Pane;
		private readonly TreeView m_Tree;

		public SkillTests(App app)
		{
			((IWindowManager)ServiceProvider.GetService("WindowManager")).OpenTouchPane("Skills");
			m_Pane = (SkillTreeView)app.Pane("Skills");
			m_Tree = App.Field<TreeView>(m_Pane, "m_TreeView");
		}

		private TreeNode Category(string name)
		{
			// Single fails the test if no top-level node, or more than one, has this text.
			return m_Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
		}

		private void Menu(string name)
		{
			App.Field<MenuItem>(m_Pane, name).PerformClick();
		}

		private static XmlElement Written(BaseSkill skill)
		{
			XmlElement e = new XmlDocument().CreateElement("Skill");
			skill.WriteDOM(e);
			return e;
		}

		/// <summary>New... on a category, the definition dialog answered by fill.</summary>
		private BaseSkill New(string category, Action<SkillDefinitionDlg> fill)
		{
			// The snapshot lets Except isolate the added skill; Single then fails if the dialog
			// added none or more than one.
			BaseSkill[] before = SkillDatabase.SkillList.Cast<BaseSkill>().ToArray();
			m_Tree.SelectedNode = Category(category);
			// The handler must be in place before MenuNew is clicked, because the dialog appears
			// during that click.
			App.When<SkillDefinitionDlg>(d => { fill(d); App.Click(d, "OK"); });
			Menu("MenuNew");
			return SkillDatabase.SkillList.Cast<BaseSkill>().Except(before).Single();
		}

		[Fact]
		public void PaneShowsTheNineCategoriesWithTheDatabaseSkills()
		{
			// Both sides are sorted, so only the set of category names counts, not the tree's
			// order.
			Assert.Equal(Enum.GetNames(typeof(SkillType)).OrderBy(n => n), m_Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
			Assert.Contains("Condition", Category("Physical").Nodes.Cast<TreeNode>().Select(n => n.Text));
		}

		[Fact]
		public void NewSkillsOfTwoCategoriesGetTheirPenaltiesAndTheDialogsValues()
		{
			string name = "Fencing " + Guid.NewGuid();
			BaseSkill fencing = New("Combat", d =>
			{
				// A Combat skill's dialog opens with encumbrance checked, while the Communication
				// dialog below opens with injuries unchecked.
				Assert.True(d.CheckEncumbrance.Checked);
				d.TextName.Text = name;
				d.ComboAttribute1.SelectedIndex = (int)Rennodex.HMGold.SkillAttribute.Dex;
				// The combo's index is not the enum's sequence value, so SunsignSequenceToAlpha
				// converts it; the written attribute must then read back as Tarael.
				d.ComboSunsign1.SelectedIndex = SkillDefinitionDlg.SunsignSequenceToAlpha((int)Rennodex.Basics.Sunsign.Tarael);
				d.NumericSunsign1.Value = 2;
				d.NumericOML.Value = 3;
			});
			Assert.Equal(SkillType.Combat, fencing.SkillType);
			XmlElement e = Written(fencing);
			Assert.Equal(name, e.GetAttribute("Name"));
			Assert.Equal("Dex", e.GetAttribute("Attribute1"));
			Assert.Equal("Tarael", e.GetAttribute("Sunsign1"));
			// Only the first sunsign was set, so the second is written as None.
			Assert.Equal("None", e.GetAttribute("Sunsign2"));
			Assert.Equal("3", e.GetAttribute("OML"));
			Assert.Contains(name, Category("Combat").Nodes.Cast<TreeNode>().Select(n => n.Text));

			BaseSkill oratory = New("Communication", d =>
			{
				Assert.False(d.CheckInjuries.Checked);
				d.TextName.Text = "Oratory " + Guid.NewGuid();
			});
			Assert.Equal(SkillType.Communication, oratory.SkillType);
			Assert.Equal("False", Written(oratory).GetAttribute("ApplyFatigueMalus"));

			// Each SkillType value must come back from the factory as a skill of that same type.
			foreach (SkillType type in Enum.GetValues(typeof(SkillType)))
				Assert.Equal(type, SkillFactory.NewSkill(type).SkillType);
		}

		[Fact]
		public void EditCopyPasteAndDeleteASkill()
		{
			BaseSkill skill = New("Craft", d => d.TextName.Text = "Weaving " + Guid.NewGuid());
			// The node is matched by its Skill property, by reference, rather than by its text.
			TreeNode node = Category("Craft").Nodes.Cast<TreeNode>().Single(n => App.Prop(n, "Skill") == skill);
			m_Tree.SelectedNode = node;
			string renamed = "Tapestry " + Guid.NewGuid();
			App.When<SkillDefinitionDlg>(d => { d.TextName.Text = renamed; d.NumericOML.Value = 4; App.Click(d, "OK"); });
			Menu("MenuEdit");
			Assert.Equal(renamed, skill.Name);
			Assert.Equal(renamed, node.Text);
			Assert.Equal("4", Written(skill).GetAttribute("OML"));

			// Copy and Paste with the node still selected add a second skill of the same name,
			// which must keep the edited OML of 4.
			Menu("MenuCopy");
			Menu("MenuPaste");
			BaseSkill[] copies = SkillDatabase.SkillList.Cast<BaseSkill>().Where(s => s.Name == renamed).ToArray();
			Assert.Equal(2, copies.Length);
			Assert.Equal("4", Written(copies[1]).GetAttribute("OML"));

			// The original node is reselected before deleting, so exactly one skill of that name
			// remains.
			m_Tree.SelectedNode = node;
			Menu("MenuDelete");
			Assert.Single(SkillDatabase.SkillList.Cast<BaseSkill>(), s => s.Name == renamed);
		}

		[Fact]
		public void ExitSavesTheDatabase()
		{
			BaseSkill skill = New("Script", d => d.TextName.Text = "Lakise " + Guid.NewGuid());
			((IPlugInService)ServiceProvider.GetService("PlugInService")).PlugIns.Cast<PlugIn>().Single(p => p.Name == "RENNODEXSkills").Close();
			// Closing the RENNODEXSkills plug-in is expected to have saved the database to the
			// file at SkillDatabase's private path, which a fresh SkillList reads back.
			XmlDocument doc = new XmlDocument();
			doc.Load(App.Static<string>(typeof(SkillDatabase), "m_sPath"));
			SkillList read = new SkillList();
			read.ReadDOM((XmlElement)doc.SelectSingleNode("SkillDatabase"));
			Assert.Equal(SkillType.Script, read.Cast<BaseSkill>().Single(s => s.Name == skill.Name).SkillType);
		}
	}
}
