using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.Skills
{
	/// <summary>
	/// Tree control that shows a SkillList grouped under one parent node per SkillType. Only the
	/// mode where the list has no SkillOwner fills the tree; the other mode throws.
	/// </summary>
	public class SkillTreeView : System.Windows.Forms.UserControl
	{
		protected SkillList m_SkillList;	// Liste der Skills welche angezeigt werden soll
		protected ArrayList m_ParentNodes;	// Zu jedem SkillType gibt es einen ParentNode
		private System.Windows.Forms.TreeView m_TreeView;
		private System.Windows.Forms.ContextMenu m_ContextMenu;
		private System.Windows.Forms.MenuItem MenuDelete;
		private System.Windows.Forms.MenuItem MenuCopy;
		private System.Windows.Forms.MenuItem MenuPaste;
		private System.Windows.Forms.MenuItem MenuNew;
		private System.Windows.Forms.MenuItem MenuEdit;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem MenuCut;
		private System.ComponentModel.Container components = null;
	
		public SkillTreeView()
		{
			InitializeComponent();
			m_ParentNodes = null;
		}//End Constructor

		/// <summary>
		/// Setting the list unhooks the old list's Changed handler before the swap and hooks the
		/// new one after the refill, so only one list ever drives the tree.
		/// </summary>
		public SkillList SkillList
		{
			set
			{
				//wenn schon eine SkillList existiert den EventHandler wieder löschen
				if (m_SkillList != null)
					m_SkillList.Changed -= new SkillListEventHandler(SkillListChanged);
				
				m_SkillList = value;
				DeleteContents();	//evt Vorhandene Einträge, falls vorhanden, löschen
				FillContents();		//neue Eintäge eintragen
				
				//wenn eine neue SkillList erstellt wurde den EventHandler unterklinken
				if (m_SkillList != null)
					m_SkillList.Changed += new SkillListEventHandler(SkillListChanged);
			}//End SkillList-set

			get{ return m_SkillList; }
		}//End SkillList

		/// <summary>
		/// Only top-level nodes are visited; a SkillParentNode disposes its own SkillNode children.
		/// Skill nodes are detached from their skills and removed; parent nodes stay in the tree.
		/// </summary>
		protected void DeleteContents()
		{
			foreach(System.Windows.Forms.TreeNode  node in m_TreeView.Nodes)
			{
				if (node is SkillNode)
					((SkillNode)node).Dispose();
				else if (node is SkillParentNode)
				{
					((SkillParentNode)node).Dispose();
					node.Nodes.Clear();
				}
			}//End foreach
		}//End DeleteContents

		protected void FillContents()
		{
			if (m_SkillList == null)
				return;


			if (m_SkillList.SkillOwner == null)
				FillDataBase();
			else
				FillSkills();
		}//End FillContents

		/// <summary>
		/// The parent nodes are built only once, while m_ParentNodes is null. The skills of the
		/// current list are added on every call.
		/// </summary>
		protected void FillDataBase()
		{
			if (m_ParentNodes == null)
			{
				//die Parentnodes für die TreeView erzeugen
				m_ParentNodes = new ArrayList();
				m_ParentNodes.Add(new SkillParentNode(SkillType.Combat, "Combat"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Communication, "Communication"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Craft, "Craft"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Language, "Language"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Magic, "Magic"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Physical, "Physical"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Psionics, "Psionics"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Ritual, "Ritual"));
				m_ParentNodes.Add(new SkillParentNode(SkillType.Script, "Script"));
				
				// The array size must match the number of parent nodes added above; the TreeView
				// sorts them, so display order is alphabetical whatever the order here.
				m_TreeView.Nodes.AddRange(new TreeNode[9]{
					(SkillParentNode)m_ParentNodes[0],
					(SkillParentNode)m_ParentNodes[1],
					(SkillParentNode)m_ParentNodes[2],
					(SkillParentNode)m_ParentNodes[3],
					(SkillParentNode)m_ParentNodes[4],
					(SkillParentNode)m_ParentNodes[5],
					(SkillParentNode)m_ParentNodes[6],
					(SkillParentNode)m_ParentNodes[7],
					(SkillParentNode)m_ParentNodes[8],
				});

			}//End if not filled with nodes (all SkillTypes)

			//die Skills an die korrekte Stelle der TreeView einfügen;
			foreach(BaseSkill skill in m_SkillList)
				FillDataBaseSkill(skill);
		}//End FillDataBase

		/// <summary>
		/// A skill whose SkillType has no parent node is never placed in the tree.
		/// </summary>
		protected void FillDataBaseSkill(BaseSkill s)
		{
			SkillNode node = new SkillNode(s);
			// The cast assumes every top-level node is a SkillParentNode; any other node type here
			// would throw an InvalidCastException.
			foreach(SkillParentNode parentnode in m_TreeView.Nodes)
				if (parentnode.SkillType == s.SkillType)
				{
					parentnode.Nodes.Add(node);
					break;
				}//End if neccessary SkillParentNode found
		}//End FillDatabaseSkill

		protected void SkillListChanged(object sender, SkillListEventArgs e)
		{
			switch(e.EventType)
			{
				case SkillListEventType.Added:
					FillDataBaseSkill(e.Skill);
					break;
						
				// The skill is looked up by reference in each category, so a removal for a skill
				// not shown is ignored.
				case SkillListEventType.Removed:
					SkillNode n = null;
					foreach (SkillParentNode pn in m_TreeView.Nodes)
					{
						n = pn.FindNode(e.Skill);
						if (n != null) 
							break;
					}//End foreach
						
					if (n != null)
						n.Remove();
					break;

				// Mass reuses the setter's clear-and-fill path; the parent nodes are kept and
				// the skill nodes are rebuilt here.
				case SkillListEventType.Mass:
					DeleteContents();
					FillContents();
					break;
			}//End switch
		}//End SkillListChanged

		/// <summary>
		/// Reached whenever the list has a SkillOwner, so assigning such a list to this control
		/// throws.
		/// </summary>
		protected void FillSkills()
		{
			throw new Exception("wurde als nicht nötig erachtet");
		}//End FillSkills

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				DeleteContents();			//Einträge löschen
				m_ParentNodes = null;		//und nicht mehr benötigte SkillParentNodes löschen
				if(components != null)		//Alles andere löschen
					components.Dispose();
			}//End if disposing
			base.Dispose( disposing );
		}//End Dispose

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
			this.MenuEdit = new System.Windows.Forms.MenuItem();
			this.MenuNew = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuCut = new System.Windows.Forms.MenuItem();
			this.MenuCopy = new System.Windows.Forms.MenuItem();
			this.MenuPaste = new System.Windows.Forms.MenuItem();
			this.MenuDelete = new System.Windows.Forms.MenuItem();
			this.m_TreeView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// m_ContextMenu
			// 
			this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.MenuEdit,
																						  this.MenuNew,
																						  this.menuItem2,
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
			this.MenuEdit.Text = "&Edit...";
			this.MenuEdit.Click += new System.EventHandler(this.MenuEdit_Click);
			// 
			// MenuNew
			// 
			this.MenuNew.Index = 1;
			this.MenuNew.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.MenuNew.Text = "&New...";
			this.MenuNew.Click += new System.EventHandler(this.MenuNew_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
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
			this.MenuDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.MenuDelete.Text = "&Delete";
			this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
			// 
			// m_TreeView
			// 
			this.m_TreeView.ContextMenu = this.m_ContextMenu;
			this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TreeView.ImageIndex = -1;
			this.m_TreeView.Name = "m_TreeView";
			this.m_TreeView.SelectedImageIndex = -1;
			this.m_TreeView.Size = new System.Drawing.Size(116, 300);
			this.m_TreeView.Sorted = true;
			this.m_TreeView.TabIndex = 0;
			this.m_TreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_TreeView_MouseDown);
			this.m_TreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragOver);
			this.m_TreeView.DoubleClick += new System.EventHandler(this.m_TreeView_DoubleClick);
			this.m_TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragEnter);
			this.m_TreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_TreeView_ItemDrag);
			this.m_TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragDrop);
			// 
			// SkillTreeView
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_TreeView});
			this.Name = "SkillTreeView";
			this.Size = new System.Drawing.Size(116, 300);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A clone is dragged, so the drop target never shares the skill instance shown in this
		/// tree. The data is wrapped in an ArrayList to match the clipboard format used by cut and
		/// copy.
		/// </summary>
		private void m_TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if (e.Item is SkillNode)
			{
				ArrayList l = new ArrayList();
				l.Add(((SkillNode)e.Item).Skill.Clone());
				DoDragDrop(new DataObject(BaseSkill.ClipboardFormat, l), DragDropEffects.Copy);
			}//End if SkillNode then Drag
		}//End m_TreeView_ItemDrag

		/// <summary>
		/// The tree refuses every drop; dragging only works outward.
		/// </summary>
		private void m_TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;		//no Drag and Drop support
		}//End m_TreeView_DragDrop

		private void m_TreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;		//no Drag and Drop support
		}//End m_TreeView_DragEnter

		private void m_TreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;		//no Drag and Drop support
		}//End m_TreeView_DragOver

		/// <summary>
		/// Selects the node under the cursor before the context menu pops up, so the menu acts on
		/// the clicked node. Clicking empty space selects null.
		/// </summary>
		private void m_TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				//select the node for context over which the right mouse button was pressed
				System.Drawing.Point p = Control.MousePosition;
				p = m_TreeView.PointToClient(p);
				m_TreeView.SelectedNode = m_TreeView.GetNodeAt(p);
			}//End if popupmenu was pressed
		}//End m_TreeView_MouseDown

		private void m_TreeView_DoubleClick(object sender, System.EventArgs e)
		{
			MenuEdit_Click(sender, e);	//doubleclick equal with Edit the item
		}//End m_TreeView_DoubleClick

		/// <summary>
		/// New and Paste stay enabled with nothing selected; their handlers then do nothing or
		/// paste into the list.
		/// </summary>
		private void m_ContextMenu_Popup(object sender, System.EventArgs e)
		{
			bool IsSkillSelected = (m_TreeView.SelectedNode is SkillNode);
			MenuEdit.Enabled = IsSkillSelected;
			MenuNew.Enabled = true;
			MenuCut.Enabled = IsSkillSelected;
			MenuCopy.Enabled = IsSkillSelected;
			MenuPaste.Enabled = true;
			MenuDelete.Enabled = IsSkillSelected;
		}//End m_ContextMenu_Popup

		private void MenuEdit_Click(object sender, System.EventArgs e)
		{
			if (m_TreeView.SelectedNode is SkillNode)
				((SkillNode)m_TreeView.SelectedNode).Skill.EditType(m_TreeView);
		}//End MenuEdit_Click

		/// <summary>
		/// For a skill node the new skill goes into the category of its parent.
		/// </summary>
		private void MenuNew_Click(object sender, System.EventArgs e)
		{
			if (m_TreeView.SelectedNode is SkillNode)
				((SkillParentNode)m_TreeView.SelectedNode.Parent).CreateNewSkill();
			else if (m_TreeView.SelectedNode is SkillParentNode)
				((SkillParentNode)m_TreeView.SelectedNode).CreateNewSkill();
		}//End MenuNewMenu_Click

		/// <summary>
		/// The skill is removed from the list first, which also removes its node through
		/// SkillListChanged. The clipboard then receives a clone of the removed skill.
		/// </summary>
		private void MenuCut_Click(object sender, System.EventArgs e)
		{
			if (m_TreeView.SelectedNode is SkillNode)
			{
				SkillNode sn = (SkillNode)m_TreeView.SelectedNode;
				m_SkillList.Del(sn.Skill);
				ArrayList al = new ArrayList();
				al.Add(sn.Skill.Clone());
				Clipboard.SetDataObject(new DataObject(BaseSkill.ClipboardFormat, al));

			}//End if selected item is SkillNode
		}//End MenuCut_Click

		private void MenuCopy_Click(object sender, System.EventArgs e)
		{		
			TreeNode tn = m_TreeView.SelectedNode;
			if (tn is SkillNode)
			{
				ArrayList al = new ArrayList();
				al.Add(((SkillNode)tn).Skill.Clone());
				Clipboard.SetDataObject(new DataObject(BaseSkill.ClipboardFormat, al));
			}//End if selected item is SkillNode
		}//End MenuCopy_Click

		/// <summary>
		/// A clone of each pasted skill is added to the list, and the Added event places it in
		/// the tree. The selected node plays no part.
		/// </summary>
		private void MenuPaste_Click(object sender, System.EventArgs e)
		{
			TreeNode tn = m_TreeView.SelectedNode;
			IDataObject dto = Clipboard.GetDataObject();
			if (dto != null && dto.GetDataPresent(BaseSkill.ClipboardFormat))
			{
				if (m_SkillList.SkillOwner == null)
				{
					ArrayList al = (ArrayList)dto.GetData(BaseSkill.ClipboardFormat);
					foreach (BaseSkill s in al)
						m_SkillList.Add((BaseSkill)s.Clone());
				}//End if SkillTreeView is in Database mode
				else
					throw new Exception("SkillTreeView is not in Database mode");

			}//End if DataObject in the clipboard is an arraylist
		}//End MenuPaste_Click

		private void MenuDelete_Click(object sender, System.EventArgs e)
		{
			if (m_TreeView.SelectedNode is SkillNode)
				m_SkillList.Del(((SkillNode)m_TreeView.SelectedNode).Skill);
		}//End MenuDelete_Click

		internal class SkillNode : TreeNode, IDisposable
		{
			protected BaseSkill m_Skill;
			/// <summary>
			/// The base constructor already sets the text; the Skill setter sets it again and
			/// subscribes to Changed.
			/// </summary>
			public SkillNode(BaseSkill skill) : base(skill.Name)
			{
				Skill = skill;
			}//End Constructor

			/// <summary>
			/// Unsubscribing keeps the skill from holding this node alive and from renaming it
			/// later.
			/// </summary>
			public void Dispose()
			{
				if (m_Skill != null)
				{
					m_Skill.Changed -= new EventHandler(SkillChanged);
					m_Skill = null;
				}//End if Skill has an EventHandler Method
			}//End Dispose

			public BaseSkill Skill
			{
				get{return m_Skill;}
				set
				{
					if (m_Skill != null)
						m_Skill.Changed -= new EventHandler(SkillChanged);
					
					m_Skill = value;
					if (m_Skill != null)
					{
						Text = m_Skill.Name;
						m_Skill.Changed += new EventHandler(SkillChanged);
					}
				}//End set
			}//End Skill

			/// <summary>
			/// Keeps the node's label equal to the skill's name after every change.
			/// </summary>
			public void SkillChanged(Object sender, EventArgs e)
			{
				Text = m_Skill.Name;
			}//End SkillChanged
		}//End SkillNode

		internal class SkillParentNode : TreeNode, IDisposable
		{
			protected SkillType m_SkillType;
			public SkillParentNode(SkillType type, string name) : base(name)
			{
				m_SkillType = type;
			}//End Constructor

			public void Dispose()
			{
				foreach (SkillNode n in Nodes)
					n.Dispose();					//jeden SkillNode auch disposen
			}//End Dispose

			public SkillType SkillType
			{
				get{return m_SkillType;}
			}//End SkillType

			/// <summary>
			/// The skill is added only if the edit dialog returns true. The cast assumes the
			/// TreeView's direct parent is a SkillTreeView.
			/// </summary>
			public void CreateNewSkill()
			{
				BaseSkill s = SkillFactory.NewSkill(m_SkillType);
				if (s.EditType(TreeView))
					((SkillTreeView)TreeView.Parent).SkillList.Add(s);
			}//End CreateNewSkill

			public SkillNode FindNode(BaseSkill s)
			{
				foreach (SkillNode n in Nodes)
					if (n.Skill == s)
						return n;
				return null;
			}//End FindNode
		}//End SkillParentNode
	}//End SkillTreeView
}//End namespace
