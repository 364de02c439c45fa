/*
 * Tests the Items database pane through the shared App fixture. ItemPaneTests opens the Items
 * touch pane and keeps its tree; New selects a type's group, queues a dialog answer that fills the
 * fields and clicks OK, clicks MenuNew and returns the single item ItemDatabase.ItemList gained,
 * and Paste does the same for Copy and Paste. Node finds an item's node by comparing the node's
 * non-public Item property with the item. The tests cover creation, editing, copying and deleting,
 * a binary serialization round trip of containers, and the database file written when the plug-in
 * closes.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Rennodex.Items;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>The Items pane (an ItemTreeView in Database mode) as the tests drive it.</summary>
	public abstract class ItemPaneTests
	{
		/// <summary>
		/// The pane itself; its private tree and menu items are reached by field name.
		/// </summary>
		protected readonly ItemTreeView m_Pane;
		protected readonly TreeView m_Tree;

		protected ItemPaneTests(App app)
		{
			((IWindowManager)ServiceProvider.GetService("WindowManager")).OpenTouchPane("Items");
			m_Pane = (ItemTreeView)app.Pane("Items");
			m_Tree = App.Field<TreeView>(m_Pane, "m_TreeView");
		}

		protected TreeNode Group(string type)
		{
			return m_Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == type);
		}

		protected void Menu(string name)
		{
			App.Field<MenuItem>(m_Pane, name).PerformClick();
		}

		/// <summary>New... on a group, the dialog answered by fill.</summary>
		protected Item New<T>(string type, Action<T> fill) where T : Form
		{
			m_Tree.SelectedNode = Group(type);
			// Snapshot taken before the dialog opens; Except and Single throw if OK added no item
			// or more than one.
			Item[] before = ItemDatabase.ItemList.Cast<Item>().ToArray();
			// Registered before the click, because the dialog opens while MenuNew is still being
			// handled.
			App.When<T>(d => { fill(d); App.Click(d, "OK"); });
			Menu("MenuNew");
			return ItemDatabase.ItemList.Cast<Item>().Except(before).Single();
		}

		/// <summary>The node that shows the item.</summary>
		protected TreeNode Node(Item item)
		{
			// Compares by reference: the node's non-public Item property must be this very item.
			return Group(item.ItemType).Nodes.Cast<TreeNode>().Single(n => App.Prop(n, "Item") == item);
		}

		/// <summary>Copy and Paste of the item: the pasted item.</summary>
		protected Item Paste(Item item)
		{
			m_Tree.SelectedNode = Node(item);
			Menu("MenuCopy");
			// Snapshot taken after Copy, so only the pasted item differs.
			Item[] before = ItemDatabase.ItemList.Cast<Item>().ToArray();
			Menu("MenuPaste");
			return ItemDatabase.ItemList.Cast<Item>().Except(before).Single();
		}
	}

	/// <summary>The Items plug-in's database pane.</summary>
	[Collection("App")]
	public class ItemTests : ItemPaneTests
	{
		public ItemTests(App app) : base(app) { }

		[Fact]
		public void PaneShowsAGroupPerTypeAndNewAddsItemsOfEachType()
		{
			// Superset: the groups include these three types, and more may exist.
			Assert.Superset(new[] { "Thing", "Food", "Container" }.ToHashSetish(), m_Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToHashSetish());

			Item rope = New<ThingDialog>("Thing", d => { d.TextName.Text = "Rope"; d.NumCount.Value = 2; d.NumWeight.Value = 1.5m; });
			Item bread = New<FoodDialog>("Food", d => { d.TextName.Text = "Bread"; d.m_NumValidDays.Value = 4; d.m_CheckDrinkable.Checked = false; });
			// A new container starts with a maximum weight of 999999; 40 becomes the list's
			// MaxContents.
			Item sack = New<ContainerItemDialog>("Container", d => { d.TextName.Text = "Sack"; Assert.Equal(999999, d.NumMaxWeight.Value); d.NumMaxWeight.Value = 40; });

			Assert.Equal("Rope", rope.Name);
			// Count 2 at weight 1.5 gives 3, so Weight is the total over the count.
			Assert.Equal(3f, rope.Weight);
			Assert.Equal("Bread", bread.Name);
			Assert.Equal("Food", bread.ItemType);
			Assert.Equal(40f, sack.ItemList.MaxContents);
			Assert.Contains(rope, ItemDatabase.ItemList.Cast<Item>());
			Assert.Equal("Rope", Node(rope).Text);

			// New with nothing selected does nothing, on an item inside a group it uses that group
			m_Tree.SelectedNode = null;
			Menu("MenuNew");
			// With an item selected, New opens the dialog of that item's group, here cancelled.
			m_Tree.SelectedNode = Node(rope);
			App.When<ThingDialog>(d => App.Click(d, "Cancel"));
			Menu("MenuNew");
		}

		[Fact]
		public void EditWritesTheDialogBackAndTheLabelFollows()
		{
			Item cheese = New<FoodDialog>("Food", d => { d.TextName.Text = "Cheese"; d.m_NumNutrient.Value = 300; });
			TreeNode node = Node(cheese);
			m_Tree.SelectedNode = node;
			App.When<FoodDialog>(d =>
			{
				// Edit opens the dialog holding the item's current values.
				Assert.Equal(300, d.m_NumNutrient.Value);
				d.TextName.Text = "Old cheese";
				d.m_NumValidDays.Value = 40;
				// ItemSet is a flags value; two flags are combined here.
				d.m_ItemSetCtrl.ItemSet = ItemSet.Journey | ItemSet.Home;
				App.Click(d, "OK");
			});
			Menu("MenuEdit");
			Assert.Equal("Old cheese", cheese.Name);
			Assert.Equal("Old cheese", node.Text);
			Assert.Equal(ItemSet.Journey | ItemSet.Home, cheese.ItemSet);
			// The tooltip shows the new valid days.
			Assert.Contains("40 days", cheese.TooltipText);
		}

		[Fact]
		public void CopyPasteAndDeleteOfAContainerWithContents()
		{
			Item chest = New<ContainerItemDialog>("Container", d => { d.TextName.Text = "Chest"; d.m_ItemSetCtrl.ItemSet = ItemSet.Home; d.NumMaxWeight.Value = 30; });
			Thing coin = new Thing();
			coin.Name = "Coin";
			// A change inside a container's own list marks the whole database modified.
			ItemDatabase.ItemList.IsModified = false;
			chest.ItemList.Add(coin);
			Assert.True(ItemDatabase.ItemList.IsModified);

			Item copy = Paste(chest);
			Assert.NotSame(chest, copy);
			Assert.Equal("Chest", copy.Name);
			Assert.Equal(ItemSet.Home, copy.ItemSet);
			Assert.Equal(30f, copy.ItemList.MaxContents);
			Item copiedCoin = copy.ItemList.Cast<Item>().Single();
			Assert.Equal("Coin", copiedCoin.Name);
			// The pasted container holds its own copy of the coin, whose Parent is the copy's
			// list.
			Assert.Same(copy.ItemList, copiedCoin.Parent);
			copiedCoin.Parent.Del(copiedCoin);
			Assert.Equal(0, copy.ItemList.Count);

			// A GUID in the name makes counting by name count only this test's items in the shared
			// database.
			string name = "Apple " + Guid.NewGuid();
			Food apple = (Food)New<FoodDialog>("Food", d => d.TextName.Text = name);
			m_Tree.SelectedNode = Node(apple);
			Menu("MenuCopy");
			Menu("MenuPaste");
			Assert.Equal(2, ItemDatabase.ItemList.Cast<Item>().Count(i => i.Name == name));

			m_Tree.SelectedNode = Node(apple);
			// Deletes the original node; the pasted copy of the same name remains.
			Menu("MenuDelete");
			Assert.Equal(1, ItemDatabase.ItemList.Cast<Item>().Count(i => i.Name == name));
		}

		/// <summary>What the clipboard does with an item on Windows: a serialized copy.</summary>
		public static T SerializedCopy<T>(T o)
		{
			// Round trip through memory; the position goes back to 0 before reading, or
			// Deserialize would start at the end of the stream.
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			bf.Serialize(ms, o);
			ms.Position = 0;
			return (T)bf.Deserialize(ms);
		}

		[Fact]
		public void FoodAndContainersSurviveSerialization()
		{
			Food food = new Food();
			food.Name = "Wine";
			food.ItemSet = ItemSet.City;
			ContainerItem bag = new ContainerItem();
			bag.Name = "Bag";
			bag.ItemList.Add(food);
			ContainerItem copy = SerializedCopy(bag);
			Assert.Equal("Bag", copy.Name);
			Food wine = (Food)copy.ItemList.Cast<Item>().Single();
			Assert.Equal(ItemSet.City, wine.ItemSet);
			// Parent links inside the copy are restored: the food's Parent is the copied list,
			// whose Parent is the copied bag.
			Assert.Same(copy.ItemList, wine.Parent);
			Assert.Same(copy, copy.ItemList.Parent);
		}

		[Fact]
		public void ExitSavesTheDatabaseAndItReadsBackWithContainerContents()
		{
			Item box = New<ContainerItemDialog>("Container", d => d.TextName.Text = "Box");
			Thing knife = new Thing();
			knife.Name = "Knife";
			box.ItemList.Add(knife);
			// The plug-in is found by its Name through the plug-in service; closing it writes the
			// database file read below.
			PlugIn items = ((IPlugInService)ServiceProvider.GetService("PlugInService")).PlugIns.Cast<PlugIn>().Single(p => p.Name == "RENNODEXItems");
			items.Close();

			XmlDocument doc = new XmlDocument();
			// The file's path is read from a private static field of ItemDatabase.
			doc.Load(App.Static<string>(typeof(ItemDatabase), "m_sPath"));
			ItemList read = new ItemList();
			read.ReadDOM((XmlElement)doc.SelectSingleNode("ItemDatabase"));
			// Last, because other tests in the shared database may have made items named Box too.
			Item readBox = read.Cast<Item>().Last(i => i.Name == "Box");
			// Top-level counts must match between the file and the list in memory.
			Assert.Equal(ItemDatabase.ItemList.Count, read.Count);
			Assert.Equal("Container", readBox.ItemType);
			Assert.Equal("Knife", readBox.ItemList.Cast<Item>().Single().Name);
		}
	}

	internal static class SetHelper
	{
		/// <summary>
		/// A set of the strings; duplicates collapse, so Superset compares names only.
		/// </summary>
		public static System.Collections.Generic.HashSet<string> ToHashSetish(this System.Collections.Generic.IEnumerable<string> s)
		{
			return new System.Collections.Generic.HashSet<string>(s);
		}
	}
}
