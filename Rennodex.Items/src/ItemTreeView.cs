/*
 * Shows an ItemList in a WinForms tree that has two modes and keeps itself in step with the list's
 * events. In Database mode it shows one group node for each type from ItemFactory, holding that
 * type's items, and a context menu for editing, creating, copying, pasting and deleting. In
 * Container mode it shows the items that pass Filter as top-level nodes, and a container item
 * shows its own contents as child nodes. Each node hooks item and list events, so nodes must be
 * disposed before they are dropped, which ClearTree does. Clipboard and drag-and-drop both move an
 * ArrayList of item clones under Item.ClipboardFormat.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Items
{
	/// <summary>
	/// Database groups items by type and assigns the context menu; Container lists filtered items
	/// flat with no menu.
	/// </summary>
	public enum ItemTreeViewMode
	{
		Database,
		Container
	}

	/// <summary>
	/// Summary description for ItemTreeView.
	/// </summary>
	public class ItemTreeView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Sorted and docked to fill the control; every node lives here.
		/// </summary>
		private System.Windows.Forms.TreeView m_TreeView;

		/// <summary>
		/// Starts as Container; changing it through Mode swaps the context menu and rebuilds the
		/// tree.
		/// </summary>
		protected ItemTreeViewMode m_Mode;

		private System.Windows.Forms.ContextMenu DatabaseMenu;
		private System.Windows.Forms.MenuItem MenuNew;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem MenuCopy;
		private System.Windows.Forms.MenuItem MenuPaste;
		private System.Windows.Forms.MenuItem MenuDelete;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem MenuEdit;
	
		/// <summary>
		/// While assigned, its ItemListEvent is routed to ItemListChanged.
		/// </summary>
		protected ItemList m_ItemList;

		/// <summary>
		/// Only Container mode applies it, both when building the tree and when handling Added
		/// events.
		/// </summary>
		private ItemSet m_Filter = ItemSet.All;
		
		/// <summary>
		/// Set by DragEnter when the data carries Item.ClipboardFormat and cleared on leave or
		/// drop; DragOver sets an effect only while it is true.
		/// </summary>
		protected bool m_AllowDrop;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The mode is set directly rather than through Mode, so no menu is attached and no tree is
		/// built until ItemList is assigned.
		/// </summary>
		public ItemTreeView()
		{
			m_Mode = ItemTreeViewMode.Container;
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// ContextMenu-Verknuepfung setzen
			DatabaseMenu.Popup += new System.EventHandler(Menu_Popup);
			
			// Drag&Drop setup
			m_AllowDrop = false;
		}
		
		//
		// Properties
		//
		
		public ItemList ItemList
		{
			get
			{
				return m_ItemList;
			}
			// The old list is unhooked before it is replaced, so no stale handler keeps updating
			// this tree. InitTree runs even for the same value, and a null list leaves an empty
			// tree.
			set
			{
				if (m_ItemList!=null) m_ItemList.ItemListEvent -= new ItemListEventHandler(ItemListChanged);
				
				m_ItemList = value;
				
				if (m_ItemList!=null) m_ItemList.ItemListEvent += new ItemListEventHandler(ItemListChanged);
				
				InitTree();
			}
		}

		public ItemSet Filter
		{
			get
			{
				return m_Filter;
			}
			// Rebuilds only on a real change; in Database mode the rebuilt tree ignores the
			// filter.
			set
			{
				if (m_Filter != value)
				{
					m_Filter = value;
					
					InitTree();
				}
			}
		}

		public ItemTreeViewMode Mode
		{
			get
			{
				return m_Mode;
			}
			// The menu is switched before InitTree so that the rebuilt tree already has the
			// matching menu.
			set
			{
				if (m_Mode != value)
				{
					m_Mode = value;
					switch (m_Mode)
					{
						case ItemTreeViewMode.Database : m_TreeView.ContextMenu = DatabaseMenu; break;
						// The container tree has no context menu, as after construction.
						case ItemTreeViewMode.Container : m_TreeView.ContextMenu = null; break;
					}
					InitTree();
				}
			}
		}

		//
		// Helpers
		//

		protected void InitTree()
		{
			// Disposes the old nodes; the init methods call ClearTree again, which then finds no
			// nodes.
			ClearTree();

			// Any value outside the two enum members throws here.
			switch (m_Mode)
			{
				case ItemTreeViewMode.Database : InitDatabaseTree(); break;
				case ItemTreeViewMode.Container : InitContainerTree(); break;
				default : throw new System.Exception("Unknown ItemTreeViewMode");
			}
		}
		
		protected void InitDatabaseTree()
		{
			ClearTree();
			
			if (m_ItemList==null) return;
			
			// Every available type gets a group node, even when the list holds none of that type.
			string[] itemtypes = ItemFactory.AvailableItemTypes;
			
			foreach (string type in itemtypes)
			{
				// The group node hooks the whole list itself and later adds only Added items whose
				// ItemType matches its text.
				ItemListTreeNode iltn = new ItemListTreeNode(type, m_ItemList);
				m_TreeView.Nodes.Add(iltn);
				InsertItems(iltn.Nodes, m_ItemList.GetItemsOfType(type));
			}
		}
		
		protected void InitContainerTree()
		{
			ClearTree();
			
			if (m_ItemList==null) return;

			// The capacity is only a hint; filtered-out items leave slots unused.
			ArrayList tns = new ArrayList((int)m_ItemList.Count);
			
			foreach (Item i in m_ItemList)
			{
				// Items for which IsInSet returns false get no node.
				if (i.IsInSet(m_Filter))
					tns.Add(new ItemTreeNode(ItemTreeViewMode.Container, i));
			}
			
			// The nodes are added in one AddRange call instead of one Add per item.
			if (tns.Count>0)
			{
				ItemTreeNode[] tna = new ItemTreeNode[tns.Count];
				tns.CopyTo(tna);
				m_TreeView.Nodes.AddRange(tna);
			}
		}
		
		protected void InsertItems(TreeNodeCollection col, IEnumerable al)
		{
			foreach (Item i in al)
			{
				// The parameterless constructor is used so that UpdateState does not run before
				// the node has a tree.
				ItemTreeNode tn = new ItemTreeNode();
				// The node is attached before Item is set, so the setter finds TreeView and the
				// owning control's mode. In Database mode the text becomes the bare name, and a
				// container's children also take that mode.
				col.Add(tn);
				tn.Item = i;
			}
		}

		protected void ClearTree()
		{
			// Disposing each node unhooks its item and list handlers before the nodes are dropped.
			foreach (IDisposable tn in m_TreeView.Nodes) tn.Dispose();
			m_TreeView.Nodes.Clear();
		}
		
		//
		// Overrides
		//

		/// <summary>
    /// Clean up any resources being used.
    /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unhooks the list and disposes the nodes only on explicit disposal, not during
			// finalization.
			if (disposing)
			{
				if (m_ItemList!=null) m_ItemList.ItemListEvent -= new ItemListEventHandler(ItemListChanged);
				
				ClearTree();
				
				if (components != null) components.Dispose();
			}
			
			base.Dispose( disposing );
		}
		
		#region Event Handling
		
		//
		// Event Handling
		//
		
		// m_ItemList geändert
		protected void ItemListChanged(object sender, ItemListEventArgs e)
		{
			// Applies single-item changes to the top level in place; Mass rebuilds the whole tree.
			switch (e.EventType)
			{
				// Database mode ignores these here because the type group nodes handle them.
				case ItemListEventType.Added :
					// Database mode ignores these here because the type group nodes handle them.
					if (m_Mode == ItemTreeViewMode.Container && e.Item.IsInSet(m_Filter)) m_TreeView.Nodes.Add(new ItemTreeNode(m_Mode, e.Item));
					
					break;
				
				case ItemListEventType.Removed :
					if (m_Mode == ItemTreeViewMode.Container)
					{
						// Every top-level node that shows the removed item is taken out and
						// disposed.
						foreach (ItemTreeNode iltn in  m_TreeView.Nodes)
						{
							if (iltn.Item == e.Item)
							{
								m_TreeView.Nodes.Remove(iltn);
								iltn.Dispose();
							}
						}
					}

					break;
				
				// Rebuilds the tree for the current mode.
				case ItemListEventType.Mass :
					if (m_Mode == ItemTreeViewMode.Container)
						InitContainerTree();
					else
						InitDatabaseTree();
					
					break;
				
				// Node text follows the item's own Changed event instead.
				case ItemListEventType.ItemChanged :
					
					break;
			}
		}

		#endregion
		
		#region Visual Designer-Code

		///<summary>
		/// Initialisiert das Steuerelement.
		///</summary>
		private void InitializeComponent()
		{
			this.m_TreeView = new System.Windows.Forms.TreeView();
			DatabaseMenu = new System.Windows.Forms.ContextMenu();
			MenuEdit = new System.Windows.Forms.MenuItem();
			MenuNew = new System.Windows.Forms.MenuItem();
			menuItem2 = new System.Windows.Forms.MenuItem();
			MenuCopy = new System.Windows.Forms.MenuItem();
			MenuPaste = new System.Windows.Forms.MenuItem();
			menuItem6 = new System.Windows.Forms.MenuItem();
			MenuDelete = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// m_TreeView
			// 
			this.m_TreeView.AllowDrop = true;
			this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TreeView.HideSelection = false;
			this.m_TreeView.ImageIndex = -1;
			this.m_TreeView.Location = new System.Drawing.Point(0, 0);
			this.m_TreeView.Name = "m_TreeView";
			this.m_TreeView.SelectedImageIndex = -1;
			this.m_TreeView.Size = new System.Drawing.Size(128, 292);
			this.m_TreeView.Sorted = true;
			this.m_TreeView.TabIndex = 0;
			this.m_TreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_TreeView_MouseDown);
			this.m_TreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragOver);
			this.m_TreeView.DoubleClick += new System.EventHandler(this.m_TreeView_DoubleClick);
			this.m_TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragEnter);
			this.m_TreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_TreeView_ItemDrag);
			this.m_TreeView.DragLeave += new System.EventHandler(this.m_TreeView_DragLeave);
			this.m_TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragDrop);
			// 
			// DatabaseMenu
			// 
			DatabaseMenu.MenuItems.AddRange(
			new System.Windows.Forms.MenuItem[] {MenuEdit, MenuNew, menuItem2, MenuCopy, MenuPaste, menuItem6, MenuDelete});
			// 
			// MenuEdit
			// 
			MenuEdit.DefaultItem = true;
			MenuEdit.Index = 0;
			MenuEdit.Text = "&Edit..";
			MenuEdit.Click += new System.EventHandler(MenuEdit_Click);
			// 
			// MenuNew
			// 
			MenuNew.Index = 1;
			MenuNew.Text = "&New...";
			MenuNew.Click += new System.EventHandler(MenuNew_Click);
			// 
			// menuItem2
			// 
			menuItem2.Index = 2;
			menuItem2.Text = "-";
			// 
			// MenuCopy
			// 
			MenuCopy.Index = 3;
			MenuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			MenuCopy.Text = "&Copy";
			MenuCopy.Click += new System.EventHandler(MenuCopy_Click);
			// 
			// MenuPaste
			// 
			MenuPaste.Index = 4;
			MenuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			MenuPaste.Text = "&Paste";
			MenuPaste.Click += new System.EventHandler(MenuPaste_Click);
			// 
			// menuItem6
			// 
			menuItem6.Index = 5;
			menuItem6.Text = "-";
			// 
			// MenuDelete
			// 
			MenuDelete.Index = 6;
			MenuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			MenuDelete.Text = "Del";
			MenuDelete.Click += new System.EventHandler(MenuDelete_Click);
			// 
			// ItemTreeView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.m_TreeView);
			this.Name = "ItemTreeView";
			this.Size = new System.Drawing.Size(128, 292);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// A tree node bound to one Item. It refreshes its text on the item's Changed event, and
		/// for a container item it mirrors the contents list as child nodes through that list's
		/// events. Dispose must be called to unhook both.
		/// </summary>
		private class ItemTreeNode : TreeNode, IDisposable
		{
			protected Item m_Item;
			
			public ItemTreeNode() : base()
			{
				
			}
			
			/// <summary>
			/// The mode is passed in because a freshly built node has no TreeView to read it from.
			/// </summary>
			public ItemTreeNode(ItemTreeViewMode mode, Item i) : this()
			{
				Item = i;
				UpdateState(mode);
			}
			
			public Item Item
			{
				get
				{
					return m_Item;
				}
				
				set
				{
					if (m_Item!=null)
					{
						m_Item.Changed -= new EventHandler(ItemDataChanged);
						// Falls Item der alte war: alle Verknuepfungen zerstoeren
						if (m_Item.IsContainer)
						{
							// Detaches from the old container's contents and disposes its child
							// nodes before they are cleared.
							m_Item.ItemList.ItemListEvent -= new ItemListEventHandler(ItemContentsChanged);

							DisposeNodes();
							Nodes.Clear();
						}
					}
					m_Item = value;
					
					if (m_Item!=null)
					{
						// Provisional text; UpdateState below replaces it when the node is already
						// in a tree.
						Text = m_Item.ToString();
						m_Item.Changed += new EventHandler(ItemDataChanged);
	
						if (m_Item.IsContainer)
						{
							m_Item.ItemList.ItemListEvent += new ItemListEventHandler(ItemContentsChanged);
							// Builds the child nodes at once for the new container.
							FillChildren(m_Item.ItemList);
						}
					}
					// TreeView.Parent is cast to ItemTreeView, so the node must live inside this
					// control's tree.
					if (TreeView!=null && TreeView.Parent!=null)
						UpdateState(((ItemTreeView)TreeView.Parent).Mode);
				}
			}
			
			/// <summary>
			/// The text depends on the mode: for example, an item named "Bag" with Count 2 reads
			/// "Bag" in Database mode and "Bag (2)" in Container mode.
			/// </summary>
			protected void UpdateState(ItemTreeViewMode mode)
			{
				switch (mode)
				{
					case ItemTreeViewMode.Database :
						Text = m_Item.Name;
						break;
						
					case ItemTreeViewMode.Container :
						Text = m_Item.Name + " (" + m_Item.Count + ")";
						break;
				}
			}
			
			/// <summary>
			/// Called before the node is attached (from the constructor), so the children then fall
			/// back to Container mode.
			/// </summary>
			protected void FillChildren(ItemList il)
			{
				ItemTreeNode[] tna = new ItemTreeNode[il.Count];
				
				int i = 0;
				foreach (Item ti in il)
				{
					if (TreeView!=null && TreeView.Parent!=null)
					{
						tna[i++] = new ItemTreeNode(((ItemTreeView)TreeView.Parent).Mode, ti);
					}
					else
					{
						tna[i++] = new ItemTreeNode(ItemTreeViewMode.Container, ti);
					}
				}
				
				this.Nodes.AddRange(tna);
			}
			
			//
			// Event Handling
			//
			
			protected void ItemDataChanged(object sender, EventArgs e)
			{
				if (TreeView!=null && TreeView.Parent!=null)
				{
					UpdateState(((ItemTreeView)TreeView.Parent).Mode);
				}
				else
				{
					UpdateState(ItemTreeViewMode.Container);
				}
			}
			
			/// <summary>
			/// Mirrors the container's contents; added children take the owning control's mode, or
			/// Container when the node is detached.
			/// </summary>
			protected void ItemContentsChanged(object sender, ItemListEventArgs e)
			{
				switch (e.EventType)
				{
					case ItemListEventType.Added :
						if (TreeView!=null && TreeView.Parent!=null)
						{
							this.Nodes.Add(new ItemTreeNode(((ItemTreeView)TreeView.Parent).Mode, e.Item));
						}
						else
						{
							this.Nodes.Add(new ItemTreeNode(ItemTreeViewMode.Container, e.Item));
						}
						
						break;
					
					case ItemListEventType.Removed :
						foreach (ItemTreeNode itn in Nodes)
						{
							if (itn.Item == e.Item) Nodes.Remove(itn);
						}
						
						break;
					
					// Disposes and rebuilds every child from the container's current list.
					case ItemListEventType.Mass :
						DisposeNodes();
						Nodes.Clear();
						FillChildren(m_Item.ItemList);
						
						break;
						
					case ItemListEventType.ItemChanged :
						
						break;
				}
			}

			#region IDisposable Members

			/// <summary>
			/// Unhooks the item's Changed event, a container's contents list and the children.
			/// </summary>
			public void Dispose()
			{
				// Handles entfernen
				if (m_Item!=null) m_Item.Changed -= new EventHandler(ItemDataChanged);
				// The contents list is unhooked only for a container item, because only then was
				// it hooked.
				if (m_Item!=null && m_Item.IsContainer) m_Item.ItemList.ItemListEvent -= new ItemListEventHandler(ItemContentsChanged);
				
				DisposeNodes();
			}
			
			/// <summary>
			/// Disposes the whole subtree recursively but leaves the nodes in place; callers clear
			/// them.
			/// </summary>
			protected void DisposeNodes()
			{
				IDisposable id;
				
				foreach (TreeNode tn in this.Nodes)
				{
					id = tn as IDisposable;
					if (id != null) id.Dispose();
				}
			}
			
			#endregion
		}

		/// <summary>
		/// A group node for one item type in Database mode. Its Text is the type name, and it adds
		/// or removes item nodes as the shared list reports changes.
		/// </summary>
		private class ItemListTreeNode : TreeNode, IDisposable
		{
			protected ItemList m_ItemList;

			protected bool m_ContainerMode;

			public ItemListTreeNode(string it, ItemList il)
			{
				m_ItemList = il;
				m_ItemList.ItemListEvent += new ItemListEventHandler(ItemListChanged);
				Text = it;
				
				m_ContainerMode = false;
			}
			
			/// <summary>
			/// Unlike the type constructor, this one hooks no list event until ItemList is set.
			/// </summary>
			public ItemListTreeNode(ItemList il)
			{
				m_ItemList = il;
				Text = "Thing";
				
				m_ContainerMode = true;
			}
			
			/// <summary>
			/// The type is the node text given at construction.
			/// </summary>
			public string ItemType
			{
				get
				{
					return Text;
				}
			}
			
			public ItemList ItemList
			{
				get
				{
					return m_ItemList;
				}
				// Moves the event hook from the old list to the new one.
				set
				{
					if (m_ItemList!=null) m_ItemList.ItemListEvent -= new ItemListEventHandler(ItemListChanged);
					
					m_ItemList = value;
					
					if (m_ItemList!=null) m_ItemList.ItemListEvent += new ItemListEventHandler(ItemListChanged);
				}
			}
			
			/// <summary>
			/// Mass events are left to ItemTreeView, which rebuilds and so replaces this node.
			/// </summary>
			protected void ItemListChanged(object sender, ItemListEventArgs e)
			{
				switch (e.EventType)
				{
					case ItemListEventType.Added :
						// Items of other types belong to another group node.
						if (e.Item.ItemType!=Text) return;
						ItemTreeNode iltn = new ItemTreeNode(ItemTreeViewMode.Database, e.Item);
						Nodes.Add(iltn);
						
						break;
					
					case ItemListEventType.Removed :
						foreach (TreeNode tn in Nodes)
						{
							if (tn is ItemTreeNode && ((ItemTreeNode)tn).Item == e.Item)
							{
								((ItemTreeNode)tn).Dispose();
								Nodes.Remove(tn);
							}
						}
						
						break;
				}
			}
			
			#region IDisposable Members

			/// <summary>
			/// Explicit, so ClearTree reaches it through its IDisposable cast.
			/// </summary>
			void IDisposable.Dispose()
			{
				// Handles entfernen
				if (m_ItemList!=null) m_ItemList.ItemListEvent -= new ItemListEventHandler(ItemListChanged);
				
				IDisposable id;
				
				foreach (TreeNode tn in this.Nodes)
				{
					id = tn as IDisposable;
					if (id != null) id.Dispose();
				}
			}
			
			#endregion
		}

		/// <summary>
		/// Edit, copy and delete are off on group nodes; with no selection, tn is null, the test
		/// gives true and they stay on. Paste depends only on the clipboard format.
		/// </summary>
		private void Menu_Popup(object sender, EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;
			
			bool tni = !(tn is ItemListTreeNode);
			
			MenuEdit.Enabled = tni;
			MenuCopy.Enabled = tni;
			MenuDelete.Enabled = tni;
			
			MenuPaste.Enabled = Clipboard.ContainsData(Item.ClipboardFormat);
		}
		
		/// <summary>
		/// Does nothing on a group node or with nothing selected.
		/// </summary>
		private void MenuEdit_Click(object sender, EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;
			
			if (tn is ItemTreeNode)
			{
				((ItemTreeNode)tn).Item.Edit(m_TreeView);
			}
		}
		
		/// <summary>
		/// Database mode only; Container mode does nothing.
		/// </summary>
		private void MenuNew_Click(object sender, EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;
			
			switch (m_Mode)
			{
				// The type is the one of the group the selection is in; with nothing selected
				// there is none.
				case ItemTreeViewMode.Database : 
				{
					// The type is the one of the group the selection is in; with nothing selected
					// there is none.
					while (tn != null && !(tn is ItemListTreeNode))
						tn = tn.Parent;
					if (tn == null)
						break;
					Item i = ItemFactory.NewItem(((ItemListTreeNode)tn).ItemType);
					// The item joins the list only when Edit returns true; the list event then
					// adds its node.
					if (i.Edit(m_TreeView))	m_ItemList.Add(i);

					break;
				}
				
				case ItemTreeViewMode.Container : break;
			}

		}
		
		/// <summary>
		/// The clipboard gets a clone inside an ArrayList, the same payload that dragging uses.
		/// </summary>
		private void MenuCopy_Click(object sender, EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;
			
			if (tn is ItemTreeNode)
			{
				ArrayList al = new ArrayList();
				al.Add(((ItemTreeNode)tn).Item.Clone());
				
				Clipboard.SetDataObject(new DataObject(Item.ClipboardFormat, al));
			}
		}
		
		/// <summary>
		/// Each item is cloned again on the way in, so the list never holds the instance read from
		/// the data object.
		/// </summary>
		private void MenuPaste_Click(object sender, EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;

			IDataObject dao = Clipboard.GetDataObject();
			
			if (dao != null && dao.GetDataPresent(Item.ClipboardFormat))
			{
				switch (m_Mode)
				{
					case ItemTreeViewMode.Database : 
					{
						ArrayList al = (ArrayList)dao.GetData(Item.ClipboardFormat);
						
						foreach (Item i in al)
						{
							m_ItemList.Add(i.Clone());
						}
						break;
					}
					// Container mode has no menu, so only the shortcut path could reach this.
					default : throw new Exception("unknown ItemTreeViewMode");
				}
			}
		}
		
		/// <summary>
		/// Removes the item through its Parent's Del, not through m_ItemList, so nested items can
		/// be deleted.
		/// </summary>
		private void MenuDelete_Click(object sender, EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;
			
			if (tn is ItemTreeNode)
			{
				Item i = ((ItemTreeNode)tn).Item;
				
				i.Parent.Del(i);
			}
		}
		
		#region Drag&Drop
		
		//
		// Drag&Drop
		//
		
		private void m_TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// On RightButtonDown change the selected node
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Clicking empty space selects null, which the menu handlers then treat as no
                // selection.
                m_TreeView.SelectedNode = m_TreeView.GetNodeAt(new Point(e.X, e.Y));
            }

	    }
		
		/// <summary>
		/// A double-click edits the selection, just like the default Edit menu item.
		/// </summary>
		private void m_TreeView_DoubleClick(object sender, System.EventArgs e)
		{
			MenuEdit_Click(sender, e);	
		}
		
		/// <summary>
		/// Database mode accepts only an exactly-Copy drag, so Copy|Move gives None. Container mode
		/// refuses a drop onto a non-container item and otherwise prefers Move over Copy; for
		/// example, Copy|Move|Link over empty space gives Move.
		/// </summary>
		protected virtual System.Windows.Forms.DragDropEffects GetDropEffect(System.Windows.Forms.DragDropEffects allowed)
		{
			bool notcontadd = true;

			switch (m_Mode)
			{
				case ItemTreeViewMode.Database : 
					if (allowed == DragDropEffects.Copy)
						return DragDropEffects.Copy; 
					return DragDropEffects.None;

				case ItemTreeViewMode.Container : 
				{
					// Control.MousePosition is in screen coordinates and must be turned into tree
					// coordinates.
					TreeNode tn = m_TreeView.GetNodeAt(m_TreeView.PointToClient(Control.MousePosition));
				
					if (tn != null && tn is ItemTreeNode && !((ItemTreeNode)tn).Item.IsContainer) notcontadd = false;
					
					if (notcontadd)
					{
						if ((allowed & DragDropEffects.Move)!=0)
							return DragDropEffects.Move;
						else
							if ((allowed & DragDropEffects.Copy)!=0)
								return DragDropEffects.Copy;
							else
								return DragDropEffects.None;
					}
					else
						return DragDropEffects.None;
				}
				default : throw new Exception("unbekannter Mode im ItemTreeView");
			}
		}
		
		/// <summary>
		/// Database drags offer Copy only. Container drags offer Copy, Move and Link, and the
		/// source item is deleted afterwards only when the drop reports Move.
		/// </summary>
		private void m_TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			switch (m_Mode)
			{
				case ItemTreeViewMode.Database :
				{
					if (e.Item is ItemTreeNode)
					{
						ArrayList al = new ArrayList();
						al.Add(((ItemTreeNode)e.Item).Item.Clone());
						this.DoDragDrop(new DataObject(Item.ClipboardFormat, al), DragDropEffects.Copy);
					}
				
					break;
				}
				case ItemTreeViewMode.Container :
				{
					if (e.Item is ItemTreeNode)
					{
						ArrayList al = new ArrayList();
						al.Add(((ItemTreeNode)e.Item).Item.Clone());
						DragDropEffects dde = this.DoDragDrop(new DataObject(Item.ClipboardFormat, al), DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
						// DoDragDrop returns once the drop is finished, so the target has already
						// added its clone.
						if (dde != DragDropEffects.Move) return;
						
						((ItemTreeNode)e.Item).Item.Parent.Del(((ItemTreeNode)e.Item).Item);
					}

					break;
				}
			}
		}

		/// <summary>
		/// Dropping on empty space, or any drop in Database mode, adds clones to this control's
		/// list. Dropping on a container item adds them to its contents, and dropping on any other
		/// item adds nothing.
		/// </summary>
		private void m_TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			ArrayList al = (ArrayList)e.Data.GetData(Item.ClipboardFormat);
			
			if (al!=null)
			{
				TreeNode tn = m_TreeView.GetNodeAt(m_TreeView.PointToClient(Control.MousePosition));

				if (tn == null || m_Mode == ItemTreeViewMode.Database )
				{
					foreach (Item i in al) m_ItemList.Add(i.Clone());
				}
				else
				if (((ItemTreeNode)tn).Item.IsContainer)
				{
					ItemList il = ((ItemTreeNode)tn).Item.ItemList;
					
					foreach (Item i in al) il.Add(i.Clone());
				}
			}

			// This effect goes back to the source's DoDragDrop. Move there deletes the original,
			// even when the drop landed in the same list.
			e.Effect = GetDropEffect(e.AllowedEffect);
			m_AllowDrop = false;
		}
		
		 private void m_TreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only sets the flag; e.Effect is left for DragOver to choose.
			m_AllowDrop = e.Data.GetDataPresent(Item.ClipboardFormat);

        }
        
        private void m_TreeView_DragLeave(object sender, System.EventArgs e)
        {
			m_AllowDrop = false;
        }
        
        private void m_TreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
			if (m_AllowDrop) { e.Effect = GetDropEffect(e.AllowedEffect); }
        }
        
        #endregion
    }
}
