using System;
using System.Windows.Forms;
using System.Xml;

using Rennodex.CharacterBase;
using Rennodex.Items;

namespace Rennodex.HMGold
{
	/// <summary>
	/// The items a character carries: the item list, the items in the left and right hand and the
	/// item set that filters both the page and the load.
	/// </summary>
	public class CharacterSectionItems : ICharacterSection, IItems
	{
		public static readonly string SectionName = "ITEMS";

		private BaseCharacter m_Character = null;
		private ItemList m_ItemList = new ItemList();
		private Item m_LeftHandItem = null;
		private Item m_RightHandItem = null;
		private ItemSet m_ItemSet = ItemSet.All;

		public CharacterSectionItems()
		{
			m_ItemList.ItemListEvent += new ItemListEventHandler(ItemListChanged);
		}

		private void ItemListChanged(object sender, ItemListEventArgs e)
		{
			if (m_Character != null)
				m_Character.OnChanged(SectionName);
		}

		#region IItems Members

		public ItemList ItemList
		{
			get { return m_ItemList; }
		}

		public Item LeftHandItem
		{
			get { return m_LeftHandItem; }
			set
			{
				m_LeftHandItem = value;
				m_Character.OnChanged(SectionName);
			}
		}

		public Item RightHandItem
		{
			get { return m_RightHandItem; }
			set
			{
				m_RightHandItem = value;
				m_Character.OnChanged(SectionName);
			}
		}

		/// <summary>
		/// The weight of the items of the chosen item set.
		/// </summary>
		public float Load
		{
			get { return m_ItemList.Load(m_ItemSet); }
		}

		public ItemSet ItemSet
		{
			get { return m_ItemSet; }
			set
			{
				if (m_ItemSet != value)
				{
					m_ItemSet = value;
					m_Character.OnChanged(SectionName);
				}
			}
		}

		#endregion

		#region ICharacterSection Members

		public void Init(BaseCharacter c)
		{
			m_Character = c;
		}

		/// <summary>
		/// Writes an Items element: the item set, the list and each hand's item.
		/// </summary>
		public void Write(XmlElement charnode)
		{
			XmlElement secnode = charnode.OwnerDocument.CreateElement("Items");
			secnode.SetAttribute("ItemSet", m_ItemSet.ToString("G"));
			XmlElement listnode = charnode.OwnerDocument.CreateElement("ItemList");
			m_ItemList.WriteDOM(listnode);
			secnode.AppendChild(listnode);
			WriteHand(secnode, "LeftHand", m_LeftHandItem);
			WriteHand(secnode, "RightHand", m_RightHandItem);
			charnode.AppendChild(secnode);
		}

		/// <summary>
		/// An item of the character's own list is written as its path in the list, any other as
		/// the item itself.
		/// </summary>
		private void WriteHand(XmlElement secnode, string hand, Item item)
		{
			if (item == null)
				return;
			XmlElement handnode = secnode.OwnerDocument.CreateElement(hand);
			if (m_ItemList.Contains(item, ItemSet.All))
			{
				handnode.SetAttribute("Path", item.GetPath());
			}
			else
			{
				XmlElement itemnode = secnode.OwnerDocument.CreateElement(item.ItemType);
				item.WriteDOM(itemnode);
				handnode.AppendChild(itemnode);
			}
			secnode.AppendChild(handnode);
		}

		public void Read(XmlElement charnode)
		{
			XmlElement secnode = (XmlElement)charnode.SelectSingleNode("Items");
			if (secnode == null)
				return;
			m_ItemSet = (ItemSet)Enum.Parse(typeof(ItemSet), secnode.GetAttribute("ItemSet"));
			m_ItemList.Clear();
			m_ItemList.ReadDOM((XmlElement)secnode.SelectSingleNode("ItemList"));
			m_LeftHandItem = ReadHand(secnode, "LeftHand");
			m_RightHandItem = ReadHand(secnode, "RightHand");
		}

		private Item ReadHand(XmlElement secnode, string hand)
		{
			XmlElement handnode = (XmlElement)secnode.SelectSingleNode(hand);
			if (handnode == null)
				return null;
			if (handnode.HasAttribute("Path"))
				return m_ItemList.GetItemFromPath(handnode.GetAttribute("Path"));
			return ItemFactory.NewItem((XmlElement)handnode.FirstChild);
		}

		public void CopyFrom(ICharacterSection from)
		{
			CharacterSectionItems o = (CharacterSectionItems)from;
			m_ItemSet = o.m_ItemSet;
			m_ItemList.Clear();
			m_ItemList.CopyDeepFrom(o.m_ItemList);
			m_LeftHandItem = o.m_LeftHandItem != null ? o.m_LeftHandItem.Clone() : null;
			m_RightHandItem = o.m_RightHandItem != null ? o.m_RightHandItem.Clone() : null;
		}

		public Control CreateEditPage()
		{
			return new CharacterItemPageCtrl();
		}

		/// <summary>
		/// The items are printed on the combat and equipment sheets, not on the character sheet.
		/// </summary>
		public void Print(CharacterPrintData printdata)
		{
		}

		#endregion
	}
}
