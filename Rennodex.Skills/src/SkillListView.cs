/*
 * Shows a SkillList in a details ListView with Name, ML, SB and SI columns, and can filter by
 * skill type. Each row is a SkillListViewItem that listens to its own skill's Changed event and
 * redraws itself. The view listens to the list's Changed event to add, remove or rebuild rows.
 * Rows must be disposed before they are cleared, so that skills stop calling back into them. The
 * context menu and drag and drop move an ArrayList of skills under BaseSkill.ClipboardFormat.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Rennodex.Skills
{
	/// <summary>
	/// SkillListView - a simple ListView based view for SkillLists.
	/// Know to work in a SkillTreeView.
	/// </summary>
	public class SkillListView : System.Windows.Forms.UserControl
	{
		#region List View actions
		/// <summary>
		/// SkillListViewItem - contains a reference to the skill.
		/// </summary>
		internal class SkillListViewItem : System.Windows.Forms.ListViewItem,IDisposable
		{
			/// <summary>
			/// The skill whose Changed event this row subscribes to in its constructor. Dispose
			/// removes that subscription; without it, the skill would keep the row alive and keep
			/// updating it.
			/// </summary>
			protected BaseSkill m_Skill;

			public SkillListViewItem(BaseSkill skill)
			{
				m_Skill=skill;
				
				m_Skill.Changed+=new EventHandler(SkillChanged);

				UpdateData();
			}

			public BaseSkill Skill
			{
				get
				{
					return m_Skill;
				}
			}

			public void Dispose()
			{
				// Removing a new delegate works because delegates compare equal when their target
				// and method are the same.
				if (m_Skill!=null)
					m_Skill.Changed-=new EventHandler(SkillChanged);
			}

			protected void UpdateData()
			{
				SubItems.Clear();
				// The item text and sub-items follow the column order: FullName, ML, SkillBase and
				// SkillIndex. For example, ML 73 shows SI 7.
				Text=m_Skill.FullName;
				SubItems.AddRange(
					new string[] { 
						m_Skill.ML.ToString(),
						m_Skill.SkillBase.ToString(),
						m_Skill.SkillIndex.ToString()
						
					});

			}

			protected void SkillChanged(object sender,EventArgs e)
			{
				UpdateData();
			}
		}
		#endregion

		/// <summary>
		/// Raised after Mode or SkillType is assigned.
		/// </summary>
		public EventHandler ModeChanged;

		protected SkillList m_SkillList;
		protected SkillListViewMode m_Mode;
		/// <summary>
		/// Filters rows only while m_Mode is Type.
		/// </summary>
		protected SkillType m_SkillType;

		/// <summary>
		/// Set by DragEnter and read by each DragOver during the same drag.
		/// </summary>
		protected bool DropAllowed=false;

		private System.Windows.Forms.ContextMenu m_ContextMenu;
		private System.Windows.Forms.ListView m_ListView;
		private System.Windows.Forms.ColumnHeader m_ColumnName;
		private System.Windows.Forms.ColumnHeader m_ColumnML;
		private System.Windows.Forms.ColumnHeader m_ColumnSB;
		private System.Windows.Forms.ColumnHeader m_ColumnSI;
		private System.Windows.Forms.MenuItem MenuEdit;
		private System.Windows.Forms.MenuItem MenuNew;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem MenuCut;
		private System.Windows.Forms.MenuItem MenuCopy;
		private System.Windows.Forms.MenuItem MenuPaste;
		private System.Windows.Forms.MenuItem MenuDelete;

		private System.ComponentModel.Container components = null;

		public SkillListView()
		{
			m_Mode=SkillListViewMode.All;
			m_SkillType=SkillType.Combat;

			InitializeComponent();
		}


		#region Properties
		/// <summary>
		/// SkillList - the list of skill to work with
		/// </summary>
		public SkillList SkillList
		{
			get
			{
				return m_SkillList;
			}
			// Unsubscribes from the old list before replacing it, so the old list's events no
			// longer reach this view. Rebuilds the rows, then subscribes to the new list. A null
			// list leaves the view empty.
			set
			{
				if (m_SkillList!=null)
					m_SkillList.Changed-=new SkillListEventHandler(SkillListChanged);

				m_SkillList=value;
				
				DeleteContents();
				FillContents();

				if (m_SkillList!=null)
					m_SkillList.Changed+=new SkillListEventHandler(SkillListChanged);
			}
		}

		/// <summary>
		/// Mode - the mode of the SkillListView (show by type or all).
		/// </summary>
		public SkillListViewMode Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode=value;
				DeleteContents();
				FillContents();
				OnModeChanged();
			}
		}

		/// <summary>
		/// SkillTyoe - set the skill type of the SkillListView and
		/// change the mode to SkillType.
		/// </summary>
		public SkillType SkillType
		{
			get
			{
				return m_SkillType;
			}
			// Assigning a skill type also switches to Type mode. The rows are rebuilt and
			// ModeChanged is raised even when the value is the same.
			set
			{
				m_Mode=SkillListViewMode.Type;
				m_SkillType=value;
				DeleteContents();
				FillContents();
				OnModeChanged();
			}
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Disposes the rows so that their skill subscriptions are released along with the
				// control.
				DeleteContents();

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion 

		#region List Contents Handling

		/// <summary>
		/// Delete the contents of the Listview.
		/// </summary>
		protected void DeleteContents()
		{
			// Items.Clear alone would leave each row subscribed to its skill.
			foreach (SkillListViewItem d in m_ListView.Items)
			{
				d.Dispose();
			}
			m_ListView.Items.Clear();
		}

		/// <summary>
		/// Fill the Listview with skills.
		/// </summary>
		protected void FillContents()
		{
			if (m_SkillList!=null)
			{
				foreach (BaseSkill s in m_SkillList)
				{
					FillSkill(s);
				}
			}
		}

		/// <summary>
		/// Fill a single skill.
		/// </summary>
		/// <param name="s"></param>
		protected void FillSkill(BaseSkill s)
		{
			// In Type mode only skills of m_SkillType get a row. For example, with Combat
			// selected, a Language skill is skipped.
			if (m_Mode==SkillListViewMode.All ||
				m_SkillType==s.SkillType)
				m_ListView.Items.Add(new SkillListViewItem(s));
		}
		#endregion

		#region Changed Events

		/// <summary>
		/// Action to do when the mode changes.
		/// </summary>
		protected virtual void OnModeChanged()
		{
			if (ModeChanged!=null)
			  ModeChanged(this,new EventArgs());
		}

		/// <summary>
		/// Action to do when the list changed (add, remove, change mass)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void SkillListChanged(Object sender,SkillListEventArgs e)
		{
			// Added goes through FillSkill, so the type filter applies. Removed looks up rows by
			// skill reference, and Mass rebuilds every row.
			switch (e.EventType)
			{
				case SkillListEventType.Added:
					FillSkill(e.Skill);
					break;
				case SkillListEventType.Removed:
					foreach (SkillListViewItem i in m_ListView.Items)
					{
						if (i.Skill==e.Skill)
						{
							i.Dispose();
							i.Remove();
						}
					}
					break;
				case SkillListEventType.Mass:
					DeleteContents();
					FillContents();
					break;
			}
		}
		#endregion

		#region Winforms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
			this.MenuEdit = new System.Windows.Forms.MenuItem();
			this.MenuNew = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.MenuCut = new System.Windows.Forms.MenuItem();
			this.MenuCopy = new System.Windows.Forms.MenuItem();
			this.MenuPaste = new System.Windows.Forms.MenuItem();
			this.MenuDelete = new System.Windows.Forms.MenuItem();
			this.m_ListView = new System.Windows.Forms.ListView();
			this.m_ColumnName = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnML = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnSB = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnSI = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_ContextMenu
			// 
			this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.MenuEdit,
																						  this.MenuNew,
																						  this.menuItem3,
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
			this.MenuNew.Text = "&New Natural Skill...";
			this.MenuNew.Click += new System.EventHandler(this.MenuNew_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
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
																						 this.m_ColumnName,
																						 this.m_ColumnML,
																						 this.m_ColumnSB,
																						 this.m_ColumnSI});
			this.m_ListView.ContextMenu = this.m_ContextMenu;
			this.m_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_ListView.Location = new System.Drawing.Point(0, 0);
			this.m_ListView.Name = "m_ListView";
			this.m_ListView.Size = new System.Drawing.Size(400, 372);
			this.m_ListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_ListView.TabIndex = 0;
			this.m_ListView.View = System.Windows.Forms.View.Details;
			this.m_ListView.DoubleClick += new System.EventHandler(this.m_ListView_DoubleClick);
			this.m_ListView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragOver);
			this.m_ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragDrop);
			this.m_ListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragEnter);
			this.m_ListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_ListView_ItemDrag);
			// 
			// m_ColumnName
			// 
			this.m_ColumnName.Text = "Name";
			this.m_ColumnName.Width = 200;
			// 
			// m_ColumnML
			// 
			this.m_ColumnML.Text = "ML";
			this.m_ColumnML.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_ColumnML.Width = 40;
			// 
			// m_ColumnSB
			// 
			this.m_ColumnSB.Text = "SB";
			this.m_ColumnSB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_ColumnSB.Width = 40;
			// 
			// m_ColumnSI
			// 
			this.m_ColumnSI.Text = "SI";
			this.m_ColumnSI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_ColumnSI.Width = 40;
			// 
			// SkillListView
			// 
			this.Controls.Add(this.m_ListView);
			this.Name = "SkillListView";
			this.Size = new System.Drawing.Size(400, 372);
			this.ResumeLayout(false);

		}
		#endregion

		#region Context Menu

		private void m_ContextMenu_Popup(object sender, System.EventArgs e)
		{
			int cnt=m_ListView.SelectedIndices.Count;

			// Edit needs exactly one selected row, and Paste needs the skill format on the
			// clipboard.
			MenuEdit.Enabled=cnt==1;
			MenuNew.Enabled=true;
			MenuCut.Enabled=cnt>0;
			MenuCopy.Enabled=cnt>0;
			MenuPaste.Enabled=Clipboard.ContainsData(BaseSkill.ClipboardFormat);
			MenuDelete.Enabled=cnt>0;
		}

		private void MenuEdit_Click(object sender, System.EventArgs e)
		{
			if (m_ListView.SelectedItems.Count!=1)
				return;

			SkillListViewItem s=(SkillListViewItem)m_ListView.SelectedItems[0];
         s.Skill.EditSkill(m_ListView);
		}

		private void MenuNew_Click(object sender, System.EventArgs e)
		{
			// The skill is added before the editor opens, so it is already in the list while being
			// edited. A false return from EditSkill removes it again.
			BaseSkill s=SkillFactory.NewSkill(SkillType.Combat);
			m_SkillList.Add(s);
			if (!s.EditSkill(m_ListView))
			  m_SkillList.Del(s);
		}

		private void MenuCut_Click(object sender, System.EventArgs e)
		{
			// Cut puts the removed skill objects themselves on the clipboard, while Copy puts
			// Clone results there.
			ArrayList d=new ArrayList();
			foreach (SkillListViewItem i in m_ListView.SelectedItems)
			{
				m_SkillList.Del(i.Skill);
				d.Add(i.Skill);
			}

			if (d.Count>0)
			  Clipboard.SetDataObject(new DataObject(BaseSkill.ClipboardFormat,d));
		}

		private void MenuCopy_Click(object sender, System.EventArgs e)
		{
			ArrayList d=new ArrayList();
			foreach (SkillListViewItem i in m_ListView.SelectedItems)
			{
				d.Add(i.Skill.Clone());
			}

			if (d.Count>0)
				Clipboard.SetDataObject(new DataObject(BaseSkill.ClipboardFormat,d));
		}

		private void MenuPaste_Click(object sender, System.EventArgs e)
		{			
			IDataObject d=Clipboard.GetDataObject();
			if (d!=null && d.GetDataPresent(BaseSkill.ClipboardFormat))
			{
				ArrayList skilldata=(ArrayList)d.GetData(BaseSkill.ClipboardFormat);

				foreach (BaseSkill c in skilldata)
				{
					// A clone of each is added, so pasting the same clipboard twice adds separate
					// skills.
					BaseSkill s=(BaseSkill)c.Clone();
					m_SkillList.Add(s);
					// BaseSkill's own OpenSkill throws NotSupportedException, so what happens here
					// depends on the concrete class chosen by SkillFactory.
					s.OpenSkill();
				}
			}
		}

		private void MenuDelete_Click(object sender, System.EventArgs e)
		{
			foreach (SkillListViewItem i in m_ListView.SelectedItems)
			{
				m_SkillList.Del(i.Skill);
			}
		}
		#endregion

		#region Drag and drop operations

		private void m_ListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			ArrayList skills=new ArrayList();

			foreach (SkillListViewItem i in m_ListView.SelectedItems)
			{
				// Dragging offers clones with the Copy effect only, so the dragged rows stay in
				// their list.
				skills.Add(i.Skill.Clone());
			}

			if (skills.Count>0)
				DoDragDrop(new DataObject(BaseSkill.ClipboardFormat,skills),DragDropEffects.Copy);
		}

		private void m_ListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(BaseSkill.ClipboardFormat))
			{
				ArrayList skills=(ArrayList)e.Data.GetData(BaseSkill.ClipboardFormat);
			
				// Dropped objects are added as they arrive, without the second Clone that paste
				// makes.
				foreach (BaseSkill s in skills)
				{				
					m_SkillList.Add(s);
					s.OpenSkill();
				}
			}
		}

		private void m_ListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Allow dragging from everywhere, clone the skill and add the clone.
			// Leave the source untouched.

			if (e.Data.GetDataPresent(BaseSkill.ClipboardFormat))
			{
				DropAllowed=true;
			}
			else
				DropAllowed=false;
		}

		private void m_ListView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//set the drop allowed status.
			if (DropAllowed)
				e.Effect=DragDropEffects.Copy;
			else
				e.Effect=DragDropEffects.None;
		}

		private void m_ListView_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking edits the selection, which requires exactly one selected row.
			MenuEdit_Click(sender,e);
		}
		#endregion
	}
}
