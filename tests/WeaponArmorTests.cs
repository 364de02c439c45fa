/*
 * Reuses the Items pane helpers of ItemPaneTests to create weapons and armour through their
 * dialogs, then checks the item objects, their written XML and the saved database. Written
 * serializes an item into an element named by its ItemType, so two items count as equal when their
 * OuterXml strings match. Names get a fresh Guid so lookups by name find only items made here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Rennodex.HMGold;
using Rennodex.Items;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>Weapons and armour as item types of the Items pane.</summary>
	[Collection("App")]
	public class WeaponArmorTests : ItemPaneTests
	{
		public WeaponArmorTests(App app) : base(app) { }

		private static XmlElement Written(Item item)
		{
			XmlElement e = new XmlDocument().CreateElement(item.ItemType);
			item.WriteDOM(e);
			return e;
		}

		[Fact]
		public void NewAndEditAWeapon()
		{
			string name = "Round shield " + Guid.NewGuid();
			Weapon shield = (Weapon)New<WeaponDialog>("Weapon", d =>
			{
				// A new weapon's dialog opens with a quality of 12.
				Assert.Equal(12, d.m_NumericQuality.Value);
				d.m_TextName.Text = name;
				d.m_NumericWeight.Value = 6;
				d.m_ComboSkillGroup.Text = "Shields";
				d.m_DomainDefenseClass.SelectedIndex = (int)DefenseWeaponClass.T;
				d.m_CheckItemSet1.Checked = false;
				// The index counts down from 30, so 30 - 4 = 26 selects an impact of 4, which
				// MeleeImpact(Blunt) reads back below.
				d.m_DomainMeleeImpact0.SelectedIndex = 30 - 4;
			});
			Assert.Equal(name, shield.Name);
			Assert.Equal(6f, shield.SingleWeight);
			// IsShield is expected to follow from the Shields skill group chosen in the dialog.
			Assert.True(shield.IsShield);
			Assert.Equal(DefenseWeaponClass.T, shield.DefenseClass);
			// An A4 attack against the T defence class gives a modifier of -20.
			Assert.Equal(-20, Weapon.WeaponClassMod(AttackWeaponClass.A4, shield.DefenseClass, false));
			// Unchecking the first item set removes only Journey, leaving every other flag of All
			// set.
			Assert.Equal(ItemSet.All & ~ItemSet.Journey, shield.ItemSet);
			Assert.Equal(4, shield.MeleeImpact(WeaponAspect.Blunt));

			m_Tree.SelectedNode = Node(shield);
			App.When<WeaponDialog>(d => { d.m_NumericQuality.Value = 15; App.Click(d, "OK"); });
			Menu("MenuEdit");
			Assert.Equal(15, shield.Quality);
		}

		[Fact]
		public void NewAndEditAnArmour()
		{
			string name = "Leather cap " + Guid.NewGuid();
			bool shownLocations = false;
			Armor cap = (Armor)New<ArmorDialog>("Armor", d =>
			{
				d.m_TextName.Text = name;
				d.m_ComboMaterial.SelectedIndex = (int)ArmorMaterial.Leather;
				d.m_NumLayer.Value = 3;
				// The width is read inside the handler, while the dialog is shown, to check that
				// the location list is laid out.
				shownLocations = d.m_ListViewLocations.Items[0].Bounds.Width > 0;
				foreach (ListViewItem location in d.m_ListViewLocations.Items)
					location.Checked = location.Text == "skull";
			});
			Assert.True(shownLocations);
			Assert.Equal(name, cap.Name);
			Assert.Equal(ArmorMaterial.Leather, cap.Material);
			BodyTypeTable humanoid = BodyTypeTable.FindTable("Humanoid");
			// With only skull checked, the test takes humanoid location 0 as the skull, protected,
			// and location 1 as unprotected.
			Assert.True(cap.IsLocationProtected(new HitLocation(humanoid, 0)));
			Assert.False(cap.IsLocationProtected(new HitLocation(humanoid, 1)));
			// At a protected location the armour value must equal the base leather value for edged
			// blows.
			Assert.Equal(Armor.GetBaseArmorValue(ArmorMaterial.Leather, WeaponAspect.Edged), cap.GetArmorAt(new HitLocation(humanoid, 0), WeaponAspect.Edged));

			// a natural hide keeps its material when edited again
			m_Tree.SelectedNode = Node(cap);
			// The item is marked natural, with Leather chosen again, and saved with OK.
			App.When<ArmorDialog>(d => { d.m_CheckNatural.Checked = true; d.m_ComboMaterial.SelectedIndex = (int)ArmorMaterial.Leather; App.Click(d, "OK"); });
			Menu("MenuEdit");
			m_Tree.SelectedNode = Node(cap);
			// Custom is the start value, so the assertion fails if the second dialog never opens.
			ArmorMaterial shown = ArmorMaterial.Custom;
			// Cancel lets the second opening only read the shown material without changing the
			// armour.
			App.When<ArmorDialog>(d => { shown = (ArmorMaterial)d.m_ComboMaterial.SelectedIndex; App.Click(d, "Cancel"); });
			Menu("MenuEdit");
			Assert.Equal(ArmorMaterial.Leather, shown);
		}

		[Fact]
		public void CopiesOfWeaponsAndArmourKeepTheirValuesAndAreSaved()
		{
			Weapon sword = (Weapon)New<WeaponDialog>("Weapon", d => { d.m_TextName.Text = "Sword " + Guid.NewGuid(); d.m_CheckItemSet2.Checked = false; });
			Armor mail = (Armor)New<ArmorDialog>("Armor", d =>
			{
				d.m_TextName.Text = "Mail " + Guid.NewGuid();
				foreach (ListViewItem location in d.m_ListViewLocations.Items)
					location.Checked = location.Text.Contains("arm");
			});
			// Pasted copies must write the same XML as their originals, as must serialized round
			// trips below.
			Item swordCopy = Paste(sword);
			Item mailCopy = Paste(mail);
			Assert.Equal(Written(sword).OuterXml, Written(swordCopy).OuterXml);
			Assert.Equal(Written(mail).OuterXml, Written(mailCopy).OuterXml);
			Assert.Equal(Written(mail).OuterXml, Written(ItemTests.SerializedCopy(mail)).OuterXml);
			Assert.Equal(Written(sword).OuterXml, Written(ItemTests.SerializedCopy(sword)).OuterXml);

			((IPlugInService)ServiceProvider.GetService("PlugInService")).PlugIns.Cast<PlugIn>().Single(p => p.Name == "RENNODEXItems").Close();
			XmlDocument doc = new XmlDocument();
			doc.Load(App.Static<string>(typeof(ItemDatabase), "m_sPath"));
			ItemList read = new ItemList();
			read.ReadDOM((XmlElement)doc.SelectSingleNode("ItemDatabase"));
			// Two matches are the original and its pasted copy, both saved with identical XML.
			Assert.Equal(2, read.Cast<Item>().Count(i => i.Name == sword.Name && Written(i).OuterXml == Written(sword).OuterXml));
			Assert.Equal(2, read.Cast<Item>().Count(i => i.Name == mail.Name && Written(i).OuterXml == Written(mail).OuterXml));
		}
	}
}
