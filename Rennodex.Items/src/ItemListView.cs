using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.Items
{
	public class ItemListView : System.Windows.Forms.UserControl, System.Collections.IComparer
	{
		#region Implementation Stuff

		// A list item
		internal class ItemListItem : System.Windows.Forms.ListViewItem, IDisposable
			{
			#region implementation
			protected Item			m_Item;

			// Creation
			public ItemListItem(Item i)
				{
				m_Item = i;
				m_Item.Changed += new EventHandler(ItemChanged);
				// Create the subitem data
				UpdateData();
				}

			// Create the subitem data
			protected void UpdateData()
				{
				// A null item leaves the old subitems in place; the Item setter can assign null.
				if(m_Item != null)
					{
					// Clear the subitem data
					SubItems.Clear();
					// Prepate the item data
					long count = m_Item.Count;
					// Count goes into Text because the first column of a ListViewItem is its own
					// text; SubItems.Clear keeps only that first entry, so the other four are
					// re-added in column order.
					Text = count.ToString();
					// Add the subitems
					SubItems.AddRange(new String[] {
						m_Item.Name,
						m_Item.Quality.ToString(),
						m_Item.SingleWeight.ToString("#####0.00"),
						m_Item.SingleValue.ToString("#####0.00")
						});
					}
				}

			// Find out what has changed and act accordingly
			protected void ItemChanged(object sender, System.EventArgs e)
				{
				// Update the list
				UpdateData();
				// Re-sort if necesssary
				ListView.Sort();
				}
			#endregion

			// Property: Actual item
			public Item Item
				{
				// The handler moves from the old item to the new one so a row never reacts to an
				// item it no longer shows.
				set
					{
					// Release the existing item
					if(m_Item != null)
						m_Item.Changed -= new EventHandler(ItemChanged);
					// Set pointer
					m_Item = value;
					// Update the data
					UpdateData();
					// Register to the new item
					if(m_Item != null)
						m_Item.Changed += new EventHandler(ItemChanged);
					}
				get
					{
					return m_Item;
					}
				}
			

			// IDisposable: Terminate item
			public void Dispose()
				{
				// Release the item
				if(m_Item != null)
					m_Item.Changed -= new EventHandler(ItemChanged);
				m_Item = null;
				}
			}
		#endregion

		#region Data

		protected ItemList			m_ItemList;
		protected ItemViewMode		m_ItemViewMode;

		protected ItemSet			m_Filter = ItemSet.All;
		protected bool				m_AllowDrop;

		private ContextMenu			m_ContextMenu;
		private System.Windows.Forms.ListView m_ListView;
		private System.Windows.Forms.ColumnHeader m_ColumnCount;
		private System.Windows.Forms.ColumnHeader m_ColumnName;
		private System.Windows.Forms.ColumnHeader m_ColumnQuality;
		private System.Windows.Forms.ColumnHeader m_ColumnWeight;
		private System.Windows.Forms.ColumnHeader m_ColumnValue;
		private System.Windows.Forms.MenuItem MenuEdit;
		private System.Windows.Forms.MenuItem MenuNew;
		private System.Windows.Forms.MenuItem MenuNewItem;
		private System.Windows.Forms.MenuItem MenuNewContainer;
		private System.Windows.Forms.MenuItem MenuNewWeapon;
		private System.Windows.Forms.MenuItem MenuNewArmor;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem MenuCut;
		private System.Windows.Forms.MenuItem MenuCopy;
		private System.Windows.Forms.MenuItem MenuPaste;
		private System.Windows.Forms.MenuItem MenuDelete;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Construction

		public ItemListView()
			{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Intialize de facto databases
			m_ItemViewMode = ItemViewMode.Contents;
			m_ItemList = null;

			// Adjust settings
			m_AllowDrop = false;

			// Initialize sort order
			m_ListView.ListViewItemSorter = this;
			}

		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if (components != null) 
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}

		#endregion

		#region Properties

		public ItemList ItemList
			{
			// The old list is unhooked before replacing it so its events no longer reach this
			// view; null empties the view.
			set
				{
				// Unregister from events
				if(m_ItemList != null)
					m_ItemList.ItemListEvent -= new ItemListEventHandler(ItemListChanged);

				// Remember List
				m_ItemList = value;

				// Empty visible list
				ClearList();

				// Fill new list
				FillList();
				
				// Register to events
				if(m_ItemList != null)
					m_ItemList.ItemListEvent += new ItemListEventHandler(ItemListChanged);
				}
			get
				{
				return m_ItemList;
				}
			}

		public ItemSet Filter
			{
			set
				{
				// Setting the same filter again does not rebuild the list.
				if(m_Filter != value)
					{
					// Remember Filter
					m_Filter = value;

					// Empty visible list
					ClearList();

					// Fill new list
					FillList();
					}
				}
			get
				{
				return m_Filter;
				}
			}

		#endregion

		#region List Access

		/// <summary>
		/// Each row is disposed before clearing so items no longer reach rows that are gone.
		/// </summary>
		protected void ClearList()
			{
			// Release all entries
			foreach(ItemListItem item in m_ListView.Items)
				item.Dispose();
			// Clear Item List
			m_ListView.Items.Clear();
			}

		protected void FillList()
			{
			if(m_ItemList != null) 
				foreach(Item i in m_ItemList)
					if(i.IsInSet(m_Filter))
						m_ListView.Items.Add(new ItemListItem(i));
			}

		// An event from the list
		public void ItemListChanged(object sender, ItemListEventArgs e)
			{
			// New items are shown only when they are in the Filter set, as in FillList. Other event
			// types are ignored.
			switch(e.EventType)
				{
				// Add list item
				case ItemListEventType.Added:
					if(e.Item.IsInSet(m_Filter))
						m_ListView.Items.Add(new ItemListItem(e.Item));
					break;
				// Remove list item
				case ItemListEventType.Removed:
					// Every row holding the removed item is disposed so it stops listening to that
					// item's Changed event.
					foreach(ItemListItem i in m_ListView.Items)
						if(i.Item == e.Item)
							{
							// Release item
							i.Dispose();
							// Remove List item
							m_ListView.Items.Remove(i);
							}
					break;
				}
			}

		/// <summary>
		/// Sort comparer set in the constructor: rows are ordered by the item's Name alone,
		/// ignoring the column text, so equal names keep no fixed order.
		/// </summary>
		public int Compare(object x, object y)
			{
			return ((ItemListItem)x).Item.Name.CompareTo(((ItemListItem)y).Item.Name);
			}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
			{
			this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
			this.MenuEdit = new System.Windows.Forms.MenuItem();
			this.MenuNew = new System.Windows.Forms.MenuItem();
			this.MenuNewItem = new System.Windows.Forms.MenuItem();
			this.MenuNewContainer = new System.Windows.Forms.MenuItem();
			this.MenuNewWeapon = new System.Windows.Forms.MenuItem();
			this.MenuNewArmor = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.MenuCut = new System.Windows.Forms.MenuItem();
			this.MenuCopy = new System.Windows.Forms.MenuItem();
			this.MenuPaste = new System.Windows.Forms.MenuItem();
			this.MenuDelete = new System.Windows.Forms.MenuItem();
			this.m_ListView = new System.Windows.Forms.ListView();
			this.m_ColumnCount = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnName = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnQuality = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnWeight = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnValue = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_ContextMenu
			// 
			this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.MenuEdit,
																						   this.MenuNew,
																						   this.menuItem7,
																						   this.MenuCut,
																						   this.MenuCopy,
																						   this.MenuPaste,
																						   this.MenuDelete});
			this.m_ContextMenu.Popup += new System.EventHandler(this.m_ContextMenu_Popup);
			// 
			// MenuEdit
			// 
			this.MenuEdit.DefaultItem = true;
			this.MenuEdit.Index = 0;
			this.MenuEdit.Text = "Edit...";
			this.MenuEdit.Click += new System.EventHandler(this.MenuEdit_Click);
			// 
			// MenuNew
			// 
			this.MenuNew.Index = 1;
			this.MenuNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.MenuNewItem,
																					this.MenuNewContainer,
																					this.MenuNewWeapon,
																					this.MenuNewArmor});
			this.MenuNew.Text = "New";
			// 
			// MenuNewItem
			// 
			this.MenuNewItem.Index = 0;
			this.MenuNewItem.Text = "Item...";
			this.MenuNewItem.Click += new System.EventHandler(this.MenuNewItem_Click);
			// 
			// MenuNewContainer
			// 
			this.MenuNewContainer.Index = 1;
			this.MenuNewContainer.Text = "Container...";
			this.MenuNewContainer.Click += new System.EventHandler(this.MenuNewContainer_Click);
			// 
			// MenuNewWeapon
			// 
			this.MenuNewWeapon.Index = 2;
			this.MenuNewWeapon.Text = "Weapon...";
			this.MenuNewWeapon.Click += new System.EventHandler(this.MenuNewWeapon_Click);
			// 
			// MenuNewArmor
			// 
			this.MenuNewArmor.Index = 3;
			this.MenuNewArmor.Text = "Armor...";
			this.MenuNewArmor.Click += new System.EventHandler(this.MenuNewArmor_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// MenuCut
			// 
			this.MenuCut.Index = 3;
			this.MenuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.MenuCut.Text = "Cu&t";
			this.MenuCut.Click += new System.EventHandler(this.MenuCut_Click);
			// 
			// MenuCopy
			// 
			this.MenuCopy.Index = 4;
			this.MenuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.MenuCopy.Text = "&Copy";
			this.MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
			// 
			// MenuPaste
			// 
			this.MenuPaste.Index = 5;
			this.MenuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.MenuPaste.Text = "&Paste";
			this.MenuPaste.Click += new System.EventHandler(this.MenuPaste_Click);
			// 
			// MenuDelete
			// 
			this.MenuDelete.Index = 6;
			this.MenuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.MenuDelete.Text = "&Delete";
			this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
			// 
			// m_ListView
			// 
			this.m_ListView.AllowDrop = true;
			this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.m_ColumnCount,
																						 this.m_ColumnName,
																						 this.m_ColumnQuality,
																						 this.m_ColumnWeight,
																						 this.m_ColumnValue});
			this.m_ListView.ContextMenu = this.m_ContextMenu;
			this.m_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListView.FullRowSelect = true;
			this.m_ListView.GridLines = true;
			this.m_ListView.Location = new System.Drawing.Point(0, 0);
			this.m_ListView.Name = "m_ListView";
			this.m_ListView.Size = new System.Drawing.Size(436, 228);
			this.m_ListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_ListView.TabIndex = 0;
			this.m_ListView.View = System.Windows.Forms.View.Details;
			this.m_ListView.DoubleClick += new System.EventHandler(this.m_ListView_DoubleClick);
			this.m_ListView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragOver);
			this.m_ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragDrop);
			this.m_ListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragEnter);
			this.m_ListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_ListView_ItemDrag);
			this.m_ListView.DragLeave += new System.EventHandler(this.m_ListView_DragLeave);
			this.m_ListView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.m_ListView_GiveFeedback);
			// 
			// m_ColumnCount
			// 
			this.m_ColumnCount.Text = "Count";
			this.m_ColumnCount.Width = 48;
			// 
			// m_ColumnName
			// 
			this.m_ColumnName.Text = "Name";
			this.m_ColumnName.Width = 150;
			// 
			// m_ColumnQuality
			// 
			this.m_ColumnQuality.Text = "Quality";
			this.m_ColumnQuality.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_ColumnWeight
			// 
			this.m_ColumnWeight.Text = "Weight";
			this.m_ColumnWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_ColumnValue
			// 
			this.m_ColumnValue.Text = "Value";
			this.m_ColumnValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ItemListView
			// 
			this.Controls.Add(this.m_ListView);
			this.Name = "ItemListView";
			this.Size = new System.Drawing.Size(436, 228);
			this.ResumeLayout(false);

			}
		#endregion

		#region GUI Support

		private DragDropEffects GetDropEffect(DragDropEffects allowed)
			{
			// Move is offered when the source allows both Copy and Move; Shift then forces
			// Copy. Any other combination yields Copy.
			if((allowed & (DragDropEffects.Copy | DragDropEffects.Move)) == (DragDropEffects.Copy | DragDropEffects.Move))
				if((Control.ModifierKeys & Keys.Shift) != 0)
					return DragDropEffects.Copy;
				else 
					return DragDropEffects.Move;
			else 
				return DragDropEffects.Copy;
			}

		#endregion

		#region Context menu

		private void m_ContextMenu_Popup(object sender, System.EventArgs e)
			{
			// New and Paste need a contents view with a list to add to.
			bool canAdd = (m_ItemViewMode == ItemViewMode.Contents) && (m_ItemList != null);
			MenuEdit.Enabled = m_ListView.FocusedItem != null;
			MenuNewItem.Enabled = canAdd;
			MenuNewContainer.Enabled = canAdd;
			MenuNewWeapon.Enabled = canAdd;
			MenuNewArmor.Enabled = canAdd;
			MenuCut.Enabled = (m_ListView.SelectedItems.Count > 0);
			MenuCopy.Enabled = (m_ListView.SelectedItems.Count > 0);
			MenuPaste.Enabled = canAdd;
			}

		private void MenuEdit_Click(object sender, System.EventArgs e)
			{
			// FocusedItem can be set without being selected; selecting it before editing keeps the
			// edited row highlighted.
			ItemListItem item = ((ItemListItem)m_ListView.FocusedItem);
			if(item != null)
				{
				// Edit focused item
				item.Selected = true;
				item.Item.Edit(m_ListView);
				}
			}

		private void MenuCut_Click(object sender, System.EventArgs e)
			{
			if(m_ListView.SelectedItems.Count > 0)
				{
				// Create a selection array
				ArrayList list = new ArrayList();
				// Clones go to the clipboard so the items stay usable after the originals are
				// deleted below and can be pasted more than once.
				foreach(ItemListItem i in m_ListView.SelectedItems)
					// Carefully clone item
					list.Add(i.Item.Clone());
				// Fill the clipboard
				Clipboard.SetDataObject(new DataObject(Item.ClipboardFormat, list));

				// Create a delete array
				ArrayList delete = new ArrayList();
				// The items are first collected into a separate array because Del raises Removed,
				// and that event takes rows out of SelectedItems while it would still be
				// enumerated.
				foreach(ItemListItem i in m_ListView.SelectedItems)
					delete.Add(i.Item);

				// Delete selected items
				foreach(Item item in delete)
					item.Parent.Del(item);
				}
			}

		private void MenuCopy_Click(object sender, System.EventArgs e)
			{
			if(m_ListView.SelectedItems.Count > 0)
				{
				// Create a selection array
				ArrayList list = new ArrayList();
				foreach(ItemListItem i in m_ListView.SelectedItems)
					// Carefully clone item
					list.Add(i.Item.Clone());
				// Fill the clipboard
				Clipboard.SetDataObject(new DataObject(Item.ClipboardFormat, list));
				}
			}

		/// <summary>
		/// Each pasted item is cloned before it is added, so pasting the same data twice adds
		/// separate instances.
		/// </summary>
		private void MenuPaste_Click(object sender, System.EventArgs e)
			{
			// Paste only to contents view
			if(m_ItemViewMode == ItemViewMode.Contents && m_ItemList != null)
				{
				// Get the data
				IDataObject data = Clipboard.GetDataObject();

				// Do we have a valid format?
				if(data != null && data.GetDataPresent(Item.ClipboardFormat))
					{
					// Get the freeze drying pack
					ArrayList list = ((ArrayList)data.GetData(Item.ClipboardFormat));
					// Thaw it
					foreach(Item item in list)
						m_ItemList.Add(item.Clone());
					}
				}		
			}

		private void MenuDelete_Click(object sender, System.EventArgs e)
			{
			// Create a selection array
			ArrayList list = new ArrayList();
			// The list is built first so that deleting, which removes rows through
			// ItemListChanged, does not change SelectedItems during enumeration.
			foreach(ItemListItem i in m_ListView.SelectedItems)
				list.Add(i.Item);

			// Delete selected items
			foreach(Item item in list)
				item.Parent.Del(item);
			}

		private void MenuNewItem_Click(object sender, System.EventArgs e)
			{
			// The item is added only if the edit dialog reports acceptance.
			Item item = new Thing();
			if (item.Edit(m_ListView)) m_ItemList.Add(item);
			}

		private void MenuNewContainer_Click(object sender, System.EventArgs e)
			{
			Item item = new ContainerItem();
			if (item.Edit(m_ListView)) m_ItemList.Add(item);
			}

		private void MenuNewWeapon_Click(object sender, System.EventArgs e)
			{
			Item item = ItemFactory.NewItem("Weapon");
			if (item.Edit(m_ListView)) m_ItemList.Add(item);
			}

		private void MenuNewArmor_Click(object sender, System.EventArgs e)
			{
			Item item = ItemFactory.NewItem("Armor");
			if (item.Edit(m_ListView)) m_ItemList.Add(item);
			}
		#endregion

		#region List Event Handling

		/// <summary>
		/// The row under the mouse is found again here because DoubleClick carries no position;
		/// only that row stays selected while it is edited.
		/// </summary>
		private void m_ListView_DoubleClick(object sender, System.EventArgs e)
			{
			// Convert mouse to client coordinates
			Point cp = m_ListView.PointToClient(Control.MousePosition);
			// Check item beneath cursor
			ItemListItem item = (ItemListItem)m_ListView.GetItemAt(cp.X, cp.Y);
			if(item != null)
				{
				// Discard old selection
				foreach(ItemListItem it in m_ListView.SelectedItems)
					it.Selected = false;

				// Edit item beneath cursor
				item.Selected = true;
				item.Item.Edit(m_ListView);
				}
			}

		private void m_ListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
			{
			// e.Item is the ListViewItem being dragged; the cast holds because every entry this
			// control adds is an ItemListItem.
			ItemListItem item = (ItemListItem)e.Item;
			if(item != null)
				{
				// Create a selection array
				ArrayList selection = new ArrayList();

				// A dragged row inside the selection drags the whole selection; otherwise the
				// selection is replaced by that row alone, so the drag never carries rows the user
				// cannot see as selected.
				if(item.Selected)
					// Dragged item is part of selection
					foreach(ItemListItem it in m_ListView.SelectedItems)
						selection.Add(it.Item);
				else
					// Dragged item is not part of selection
					{
					// We create a new selection
					foreach(ItemListItem it in m_ListView.SelectedItems)
						it.Selected = false;

					// Dragged item is only selected item
					item.Selected = true;

					// Make it the selection, too
					selection.Add(item.Item);
					}

				// Drag selection and listen to the return code
				DragDropEffects effect = DoDragDrop(new DataObject(Item.ClipboardFormat, selection), DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);

				// If dragged items have been moved, elete them here
				if(effect == DragDropEffects.Move)
					{
					// Removal happens only after DoDragDrop returns Move, so a cancelled drag or a
					// copy leaves the source list untouched. Dropping back onto this same list
					// adds the items and then removes them again here.
					foreach(Item delitem in selection)
						// Delete selected items
						delitem.Parent.Del(delitem);
					}
				}
			}

		/// <summary>
		/// Items are added whether the drag came from this list or another; the source removes its
		/// copies when the effect is Move.
		/// </summary>
		private void m_ListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
			{
			// Get object
			ArrayList list = (ArrayList)e.Data.GetData(Item.ClipboardFormat);

			// Drag was from here?
			if(list != null)
				// Wir schreiben die Items jetzt an die richtige Stelle
				foreach(Item item in list)
					m_ItemList.Add(item.Clone());

			// Notify windows
			e.Effect = GetDropEffect(e.AllowedEffect);

			// Cancel auto-Drop
			m_AllowDrop = false;
			}

		/// <summary>
		/// The decision is cached at entry so DragOver need not query the data format on every
		/// move.
		/// </summary>
		private void m_ListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
			{
			// Drop items here only if they are items
			m_AllowDrop = e.Data.GetDataPresent(Item.ClipboardFormat);
			}

		private void m_ListView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
			{
			if(m_AllowDrop)
				// Accept required effect
				e.Effect = GetDropEffect(e.AllowedEffect);			
			}

		private void m_ListView_DragLeave(object sender, System.EventArgs e)
			{
			m_AllowDrop = false;
			}
		#endregion

		private void m_ListView_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
			{
			}
		}
	}
