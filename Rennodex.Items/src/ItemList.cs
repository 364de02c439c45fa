/*
 * Holds an ordered collection of items, optionally owned by a container item, and offers recursive
 * searches, weight totals, path lookups and an XML round trip. Add, Del and Clear keep each item's
 * Parent and this list's handler on the item's Changed event in step, and report each change
 * through ItemListEvent. Nesting works through each container item exposing its own ItemList, so
 * Contains, Load, Find and GetWornArmor walk the whole tree depth first. Binary serialization
 * stores the WriteDOM XML as one string and rebuilds the list through ReadDOM and ItemFactory.
 */
using System;
using System.Collections;

using System.Xml;
using System.Text;

using System.Runtime.Serialization;
using ApplicationFramework;


namespace Rennodex.Items
{
        /// <summary>
        /// The ItemList class represents a collection of Items
        /// </summary>
	[Serializable]
        public class ItemList : System.Collections.IEnumerable,ISerializable,IDOMSerializable,IDeserializationCallback
        {
                /// <summary>
                /// Raised by the item list if the items inside the item list change,
                /// you need to register a delegate to it to get this event...
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                public event ItemListEventHandler ItemListEvent ;

                /// <summary>
                /// Set by MaxContents, Clear, Add and Del; IsModified also reports changes inside
                /// any direct item.
                /// </summary>
                private bool m_Modified=false; // set to true if something on the ItemList changes

                // in order to detect who and what currently selected items in the
                // ItemList belong to, we need to keep a link to the container
                // item that owns us (currently only used by the ItemTreeView class)
                // the toplevel itemlist has this member set to NULL
                protected Item m_ParentItem=null;
                
                protected System.Collections.ArrayList m_Items=new System.Collections.ArrayList();
		
                /// <summary>
                /// Maximum total weight for Add; zero or less turns the check off.
                /// </summary>
                protected float m_MaxContents=0;


                public ItemList()
                {
                }

                /// <summary>
                /// The passed ArrayList itself becomes the backing store, so changes made through
                /// either reference show in both; its items get no Parent and no Changed handler
                /// here.
                /// </summary>
                public ItemList(System.Collections.ArrayList al)
                {
                        m_Items=al;
                }



// ************************************************************
// General methods
                public Item Parent
                {
                        get {return m_ParentItem;}
                        set {m_ParentItem=value;}
                }

                public float MaxContents
		{
			get
			{
				return m_MaxContents;
			}
			set
			{
				m_MaxContents=value;
				m_Modified=true;
			}
		}

                
                public virtual bool IsModified
                {
                        get
                        {
                                // A ContainerItem's IsModified also checks its own list, so a
                                // change at any depth reaches the top.
                                if(m_Modified)
                                        return true;

                                foreach(Item item in m_Items)
                                        if(item.IsModified) return true;

                                return false;
                        }

                        set
                        {
                                // Setting false resets this list and every direct item; setting
                                // true marks only the list itself.
                                if(!value)
                                {
                                        m_Modified=false;
                                        foreach(Item item in m_Items)
                                                item.IsModified=false;
                                }
                                else
                                        m_Modified=true;
                        }
                }
                
                public bool Contains(Item suchitem,ItemSet itemset)
                {
                        foreach(Item item in m_Items)
                        {
                                // An item matches only if it is in the set, but containers are
                                // searched whether or not they are in the set themselves.
                                if(item.IsInSet(itemset) && item==suchitem)
                                        return true;

                                if(item.IsContainer)
                                        if(item.ItemList.Contains(suchitem,itemset))
                                                return true;
                        }
                        return false;
                }

                
                public float Load(ItemSet itemset)
                {
                        float load=0;
			
                        foreach(Item item in m_Items)
                        {
				// Example: a container whose Weight is 2 but which lies outside the set, holding
				// an in-set item weighing 3, adds 0 + 3 = 3.
				if(item.IsContainer)
				{
					if(item.IsInSet(itemset))
						load+=item.Weight;
					load+=item.ItemList.Load(itemset);
				}
				else
				{
					if(item.IsInSet(itemset))
						load+=item.Weight;
				}
                        }
                        return load;
                }

                public Item Find(string suchname,ItemSet itemset)
                {
                        foreach(Item item in m_Items)
                        {
                                // Returns the first match in depth-first order; names must be
                                // equal exactly, case included.
                                if(item.IsInSet(itemset) && item.Name==suchname)
                                        return item;

                                if(item.IsContainer)
                                {
                                        Item container_find=item.ItemList.Find(suchname,itemset);
                                        if(container_find!=null)
                                                return container_find;
                                }
                        }
                        return null;
                }

                public void GetWornArmor(ref System.Collections.ArrayList al,ItemSet itemset)
                {
                        foreach(Item item in m_Items)
                        {
                                // Appends to al, rather than returning, every in-set item at any
                                // depth whose ItemType is "Armor".
                                if(item.IsInSet(itemset) && item.ItemType=="Armor")
                                        al.Add(item);

                                if(item.IsContainer)
                                        item.ItemList.GetWornArmor(ref al,itemset);
                        }
                }


		public string GetPathOfItem(Item pathitem)
		{
			// An empty string means either null input or an item that is not found anywhere in
			// this tree.
			if(pathitem==null)
				return "";
			
			if(!Contains(pathitem,ItemSet.All))
				return "";


			foreach(Item item in m_Items)
			{
				if(item==pathitem)
					return item.Name;

				// Container names go through XmlConvert.EncodeName before the backslash, but the
				// final item name does not; e.g. Rope inside Bag gives "Bag\Rope".
				if(item.IsContainer)
					if(item.ItemList.Contains(pathitem,ItemSet.All))
						return XmlConvert.EncodeName(item.Name) + '\\' + item.ItemList.GetPathOfItem(pathitem);


			}
			
			return "";
		}

// ************************************************************
// Serializable/deserializable/Object/Copy methods
                private ItemList(SerializationInfo info, StreamingContext c) // serialization ctor
                {
                        // now mis-use the DOMSerialization routines to do the rest
                        // of the serialization
                        XmlDocument doc=new XmlDocument();
                        // A null resolver keeps LoadXml from fetching any external resource the
                        // XML refers to.
                        doc.XmlResolver=null;
                        doc.LoadXml(info.GetString("ItemList"));

                        // GetObjectData writes a root named ItemList; any other root leaves the
                        // list empty.
                        XmlElement node=(XmlElement)doc.SelectSingleNode("ItemList");
                        if(node!=null)
                                ReadDOM(node);
                }

                void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) // serializable
                {
                        // now mis-use the DOMSerialization routines to do the rest
                        // of the serialization
                        XmlDocument doc=new XmlDocument();
                        XmlElement root=doc.CreateElement("ItemList");
                        WriteDOM(root);
                        doc.AppendChild(root);
                        info.AddValue("ItemList",doc.InnerXml);
                }

                /// <summary>
                /// Runs after the whole object graph has been deserialized and reattaches each item
                /// to this list.
                /// </summary>
                public void OnDeserialization(object sender)
                {
                        // lets rebuild the itemlist/items hierarchy...
                        foreach(Item item in m_Items)
                        {
                                item.Parent=this;
                        }
                }

                
                public void WriteDOM(XmlElement e)
                {
			// ToString here and float.Parse in ReadDOM both use the current culture's number
			// format.
			e.SetAttribute("MaxContentsWeight",m_MaxContents.ToString());
			

			foreach(Item item in m_Items)
			{
				// Each child element is named after the item's ItemType; ReadDOM hands that name
				// to ItemFactory, so it must match a registered type name.
				XmlElement  ie=e.OwnerDocument.CreateElement(item.ItemType);
				item.WriteDOM(ie);
				e.AppendChild(ie);
			}
                }
                
		public void ReadDOM(XmlElement e)
                {
                        // A missing attribute gives an empty string, which float.Parse rejects
                        // with a FormatException.
                        m_MaxContents=float.Parse(e.GetAttribute("MaxContentsWeight"));
			

			// It all migrates into this code
			foreach(XmlElement itemnode in e.ChildNodes)
			{
				Item item=ItemFactory.NewItem(itemnode);

				// Items are appended without raising events or attaching a Changed handler;
				// callers that reload, such as ContainerItem.ReadDOM, call Clear first.
				m_Items.Add(item);
				item.Parent=this;
			}
                }

                
                public void Clear()
                {
                        // An empty list is left alone: no modified flag is set and no event is
                        // raised.
                        if(m_Items.Count > 0)
                        {
                                m_Modified=true;

                                foreach(Item item in m_Items)
                                {
                                        // Removing the handler stops detached items from raising
                                        // ItemChanged on this list.
                                        item.Changed-=new EventHandler(item_Changed);
                                        item.Parent=null;
                                }

                                m_Items.Clear();

                                // A single Mass event with a null item stands for the whole clear,
                                // instead of one Removed event per item.
                                OnItemListEvent(ItemListEventType.Mass,null);
                        }
                }

                public bool Add(Item item)
                {
                        
			// Example: with MaxContents 10 and a current Weight of 7, an item weighing 4 (total
			// 11) is refused and nothing changes, while one weighing 3 (total 10) is accepted.
			if(m_MaxContents>0 && m_MaxContents < Weight+item.Weight)
				return false;

                        m_Modified=true;

                        m_Items.Add(item);
                        item.Parent=this;

                        // link the item with us
                        item.Changed+=new EventHandler(item_Changed);
			OnItemListEvent(ItemListEventType.Added,item);

                        return true;
                }
                
                public void Del(Item item)
                {
                        m_Modified=true;
			item.Changed-=new EventHandler(item_Changed);
			// If the item is not in the list, Remove does nothing, but the flag, the Parent reset
			// and the Removed event still follow.
			m_Items.Remove(item);
			item.Parent=null;
			OnItemListEvent(ItemListEventType.Removed,item);
                }

//////////////////////////////////////////////////////////////////
		/// <summary>
	        /// Gets the count of contained items
        	/// </summary>
		public long Count
		{
			get
			{
				// Counts direct items only; the contents of containers are not included.
				return m_Items.Count;
			}
		}
        
		/// <summary>
		/// Gets the contained item's weight
		/// </summary>
		public float Weight
		{
			get
			{
				// Sums each direct item's Weight, so nested contents count only as far as a
				// container's own Weight includes them.
				float Weight=0;
				foreach(Item item in m_Items)
				{
					Weight+=item.Weight;
				}
				return Weight;
			}
		}
	
		public IEnumerator GetEnumerator()
		{
			// Enumerates the backing ArrayList directly, so adding or removing items during a
			// foreach throws InvalidOperationException.
			return m_Items.GetEnumerator();
		}


		public IList GetItemsOfType(string type)
		{
			// This filter and the two after it look at direct items only and return a new list, so
			// changing the result leaves this list as it was.
			System.Collections.ArrayList filtered=new System.Collections.ArrayList();

			foreach(Item item in m_Items)
				if(item.ItemType==type)
					filtered.Add(item);

			return (IList)filtered;
		}

		public IList GetItemsInItemset(ItemSet itemset)
		{
			System.Collections.ArrayList filtered=new System.Collections.ArrayList();

			foreach(Item item in m_Items)
				if(item.IsInSet(itemset))
					filtered.Add(item);

			return (IList)filtered;
		}

		public IList GetItemsOfTypeInItemset(string type,ItemSet itemset)
		{
			System.Collections.ArrayList filtered=new System.Collections.ArrayList();

			foreach(Item item in m_Items)
				if(item.ItemType==type && item.IsInSet(itemset))
					filtered.Add(item);

			return (IList)filtered;
		}

		public void CopyDeepFrom(ItemList il)
		{
			// Appends a Clone of every item without clearing, raising events or attaching Changed
			// handlers; ContainerItem.CopyFrom clears the list beforehand.
			foreach(Item item in il)
			{
				Item clone=item.Clone();
				m_Items.Add(clone);
				clone.Parent=this;
			}
		}
		public string GetPath()
		{
			// A top-level list has no parent item and yields an empty path.
			if(m_ParentItem==null)
				return "";

			return m_ParentItem.GetPath();

		}

		public Item GetItemFromPath(string path)
		{
			if(path.Length==0)
				return null;


			// Only the first '€' splits the path; the rest stays in part2 for the recursive call,
			// e.g. "Bag€Pouch€Coin" finds Bag, then resolves "Pouch€Coin" in Bag's contents.
			int empos=path.IndexOf('€');

			// Position 0, a leading separator, is handled the same way, so the whole string is
			// searched as one name.
			if(empos<=0)
			{
				// no € found, this is a real item path...

				return Find(path,ItemSet.All);
			}

			string part1=path.Substring(0,empos);
			string part2=path.Substring(empos+1);

			// Find searches the whole tree, so the first part can name a container at any depth.
			Item item1=Find(part1,ItemSet.All);
			
			if(item1!=null && item1.IsContainer)
				return item1.ItemList.GetItemFromPath(part2);


			return null;
		}

		protected void OnItemListEvent(ItemListEventType t,Item i)
		{
			// Raised only when at least one handler is attached, with the list itself as sender.
			if(ItemListEvent!=null)
				ItemListEvent(this,new ItemListEventArgs(t,i));
		}

		private void item_Changed(object sender, EventArgs e)
		{
			// Forwards an item's Changed event as ItemChanged, with that item as the event's Item.
			OnItemListEvent(ItemListEventType.ItemChanged,(Item)sender);
		}
	}
}
