/*
 * A WinForms user control that shows a WoundList as a details ListView, one row per wound, with
 * description, IP, bleeding rate, HR text and status columns. The WoundList setter moves the
 * subscription to the new list's Changed event, and WoundListChanged adds or removes rows as
 * wounds come and go. Each row is a WoundItem that listens to its own wound and redraws itself
 * when that wound changes. Menu and double-click handlers act on the single selected wound, either
 * by calling Edit on it or Del on the list, and Popup sets which entries are enabled from the
 * current selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rennodex.HMGold
{
	public class WoundListView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The list being shown; when null, the view stays empty.
		/// </summary>
		protected WoundList m_WoundList;

		private System.Windows.Forms.ContextMenu m_ContextMenu;
		private System.Windows.Forms.ListView m_ListView;
		private System.Windows.Forms.ColumnHeader m_ColumnDescription;
		private System.Windows.Forms.ColumnHeader m_ColumnIP;
		private System.Windows.Forms.ColumnHeader m_ColumnBlood;
		private System.Windows.Forms.ColumnHeader m_ColumnHR;
		private System.Windows.Forms.ColumnHeader m_ColumnStatus;
		private System.Windows.Forms.MenuItem m_ContextMenuEdit;
		private System.Windows.Forms.MenuItem m_ContextMenuDelete;
		private System.Windows.Forms.MenuItem m_ContextMenu_NewWound;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem m_ContextMenu_ApplyStrike;
		private System.Windows.Forms.MenuItem m_ContextMenu_Tourniquet;
		private System.Windows.Forms.MenuItem m_ContextMenu_Treatment;
		private System.Windows.Forms.MenuItem m_ContextMenu_HealingRoll;
		private System.ComponentModel.Container components = null;

        public WoundListView() 
		{
			InitializeComponent();
		}

		#region Contents handling

		public WoundList WoundList 
		{
			get { return m_WoundList; }
			set {
				// Rows of the old list are disposed first so their items stop listening to wounds
				// that are no longer displayed.
				if (m_WoundList != null) 
				{
					ClearContents();
					m_WoundList.Changed -= new WoundListEventHandler(this.WoundListChanged);
				}
				m_WoundList = value;
				ClearContents();
				FillContents();
				if (m_WoundList != null) 
				{
					m_WoundList.Changed += new WoundListEventHandler(this.WoundListChanged);
				}
			}
		}

		protected void ClearContents()
		{
			// Each row is disposed before clearing; otherwise its handler stays attached to the
			// wound and keeps the row alive and updating.
			foreach (WoundItem w in m_ListView.Items)
				w.Dispose();
			m_ListView.Items.Clear();
		}

		protected void FillContents()
		{
			if (m_WoundList != null) 
			{
				foreach (Wound w in m_WoundList) 
				{
					m_ListView.Items.Add(new WoundItem(w));
				}
			}
		}
		
		protected void WoundListChanged(object sender, WoundListEventArgs e)
		{
			switch (e.EventType) 
			{
				case WoundListEventType.Added:
					m_ListView.Items.Add(new WoundItem(e.Wound));
					break;
				case WoundListEventType.Removed:
					foreach (WoundItem i in m_ListView.Items) 
					{
						if (i.Wound == e.Wound) 
						{
							i.Dispose();
							i.Remove();
						}
					}
					break;
				case WoundListEventType.Mass:
					ClearContents();
					FillContents();
					break;
				// No work is needed here, because each WoundItem already redraws itself from its
				// own wound's Changed event.
				case WoundListEventType.Changed:
					break;
				default:
					// Any new WoundListEventType value needs a case here, or this handler throws.
					throw new Exception("unknown WoundListEventType");
			}
		}

		#endregion

		internal class WoundItem : ListViewItem, IDisposable
		{
			protected Wound m_Wound;

			public WoundItem(Wound w)
			{
				m_Wound = w;
				m_Wound.Changed += new EventHandler(this.WoundChanged);
				UpdateState();
			}

			public Wound Wound 
			{
				get { return m_Wound; }
			}

			public void Dispose()
			{
				m_Wound.Changed -= new EventHandler(this.WoundChanged);
				m_Wound = null;
			}

			protected void UpdateState()
			{
				this.SubItems.Clear();
				Text = m_Wound.DescriptionText;
				// Sub-items follow the column order after Description: IP, Blood, HR, Status.
				SubItems.AddRange(new string [] {
													m_Wound.IP.ToString(),
													m_Wound.BleedingRate.ToString(),
													m_Wound.HRText,
													m_Wound.Status
												}
								  );
				
				// Bleeding takes precedence over infected, and infected over untreated; for
				// example, a bleeding infected wound shows salmon.
				if (m_Wound.IsBleeding) 
				{
					BackColor = Color.Salmon;
				} else if (m_Wound.IsInfected) {
					BackColor = Color.Orange;
				} else if (m_Wound.IsUntreated) {
					BackColor = Color.LightYellow;
				} else {
					BackColor = Color.White;
				}
			}

			protected void WoundChanged(Object sender, EventArgs e)
			{
				UpdateState();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				ClearContents();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_ContextMenuEdit = new System.Windows.Forms.MenuItem();
			this.m_ContextMenuDelete = new System.Windows.Forms.MenuItem();
			this.m_ListView = new System.Windows.Forms.ListView();
			this.m_ColumnDescription = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnIP = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnBlood = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnHR = new System.Windows.Forms.ColumnHeader();
			this.m_ColumnStatus = new System.Windows.Forms.ColumnHeader();
			this.m_ContextMenu_NewWound = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_ContextMenu_Tourniquet = new System.Windows.Forms.MenuItem();
			this.m_ContextMenu_Treatment = new System.Windows.Forms.MenuItem();
			this.m_ContextMenu_HealingRoll = new System.Windows.Forms.MenuItem();
			this.m_ContextMenu_ApplyStrike = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// m_ContextMenu
			// 
			this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.m_ContextMenuEdit,
																						  this.m_ContextMenuDelete,
																						  this.m_ContextMenu_NewWound,
																						  this.m_ContextMenu_ApplyStrike,
																						  this.menuItem1,
																						  this.m_ContextMenu_Tourniquet,
																						  this.m_ContextMenu_Treatment,
																						  this.m_ContextMenu_HealingRoll});
			this.m_ContextMenu.Popup += new System.EventHandler(this.m_ContextMenu_Popup);
			// 
			// m_ContextMenuEdit
			// 
			this.m_ContextMenuEdit.DefaultItem = true;
			this.m_ContextMenuEdit.Index = 0;
			this.m_ContextMenuEdit.Text = "&Edit...";
			this.m_ContextMenuEdit.Click += new System.EventHandler(this.m_ContextMenuEdit_Click);
			// 
			// m_ContextMenuDelete
			// 
			this.m_ContextMenuDelete.Index = 1;
			this.m_ContextMenuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.m_ContextMenuDelete.Text = "&Delete";
			this.m_ContextMenuDelete.Click += new System.EventHandler(this.m_ContextMenuDelete_Click);
			// 
			// m_ListView
			// 
			this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.m_ColumnDescription,
																						 this.m_ColumnIP,
																						 this.m_ColumnBlood,
																						 this.m_ColumnHR,
																						 this.m_ColumnStatus});
			this.m_ListView.ContextMenu = this.m_ContextMenu;
			this.m_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListView.FullRowSelect = true;
			this.m_ListView.GridLines = true;
			this.m_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_ListView.Location = new System.Drawing.Point(0, 0);
			this.m_ListView.MultiSelect = false;
			this.m_ListView.Name = "m_ListView";
			this.m_ListView.Size = new System.Drawing.Size(520, 260);
			this.m_ListView.TabIndex = 0;
			this.m_ListView.View = System.Windows.Forms.View.Details;
			this.m_ListView.DoubleClick += new System.EventHandler(this.m_ListView_DoubleClick);
			// 
			// m_ColumnDescription
			// 
			this.m_ColumnDescription.Text = "Description";
			this.m_ColumnDescription.Width = 200;
			// 
			// m_ColumnIP
			// 
			this.m_ColumnIP.Text = "IP";
			this.m_ColumnIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_ColumnIP.Width = 40;
			// 
			// m_ColumnBlood
			// 
			this.m_ColumnBlood.Text = "Blood";
			this.m_ColumnBlood.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_ColumnBlood.Width = 50;
			// 
			// m_ColumnHR
			// 
			this.m_ColumnHR.Text = "HR";
			this.m_ColumnHR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_ColumnHR.Width = 40;
			// 
			// m_ColumnStatus
			// 
			this.m_ColumnStatus.Text = "Status";
			this.m_ColumnStatus.Width = 180;
			// 
			// m_ContextMenu_NewWound
			// 
			this.m_ContextMenu_NewWound.Index = 2;
			this.m_ContextMenu_NewWound.Text = "New Wound...";
			this.m_ContextMenu_NewWound.Click += new System.EventHandler(this.m_ContextMenu_NewWound_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// m_ContextMenu_Tourniquet
			// 
			this.m_ContextMenu_Tourniquet.Index = 5;
			this.m_ContextMenu_Tourniquet.Text = "Tourniquet Bleeding...";
			this.m_ContextMenu_Tourniquet.Click += new System.EventHandler(this.m_ContextMenu_Tourniquet_Click);
			// 
			// m_ContextMenu_Treatment
			// 
			this.m_ContextMenu_Treatment.Index = 6;
			this.m_ContextMenu_Treatment.Text = "Treat Wound...";
			this.m_ContextMenu_Treatment.Click += new System.EventHandler(this.m_ContextMenu_Treatment_Click);
			// 
			// m_ContextMenu_HealingRoll
			// 
			this.m_ContextMenu_HealingRoll.Index = 7;
			this.m_ContextMenu_HealingRoll.Text = "Healing Roll..";
			this.m_ContextMenu_HealingRoll.Click += new System.EventHandler(this.m_ContextMenu_HealingRoll_Click);
			// 
			// m_ContextMenu_ApplyStrike
			// 
			this.m_ContextMenu_ApplyStrike.Enabled = false;
			this.m_ContextMenu_ApplyStrike.Index = 3;
			this.m_ContextMenu_ApplyStrike.Text = "Apply Strike...";
			this.m_ContextMenu_ApplyStrike.Click += new System.EventHandler(this.m_ContextMenu_ApplyStrike_Click);
			// 
			// WoundListView
			// 
			this.Controls.Add(this.m_ListView);
			this.Name = "WoundListView";
			this.Size = new System.Drawing.Size(520, 260);
			this.Resize += new System.EventHandler(this.WoundListView_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		private void m_ListView_DoubleClick(object sender, System.EventArgs e)
		{
			// Editing needs exactly one selected row, the same as the Edit menu entry.
			if (m_ListView.SelectedItems.Count == 1)
			{
				((WoundItem)m_ListView.SelectedItems[0]).Wound.Edit(m_ListView);
			}
		}

		private void m_ContextMenuEdit_Click(object sender, System.EventArgs e)
		{
			if (m_ListView.SelectedItems.Count == 1)
			{
				((WoundItem)m_ListView.SelectedItems[0]).Wound.Edit(m_ListView);
			}
		}

		private void m_ContextMenuDelete_Click(object sender, System.EventArgs e)
		{
			// Del raises the list's Removed event, and WoundListChanged then disposes and removes
			// the matching row.
			foreach (WoundItem i in m_ListView.SelectedItems)
				m_WoundList.Del(i.Wound);
		}

		private void WoundListView_Resize(object sender, System.EventArgs e)
		{
			// Starts at 4 and adds the first four column widths so that Status fills the rest. For
			// example, a width of 520 minus (4+200+40+50+40) leaves 186.
			int width = 4;
			for (int i=0; i<4; i++)
				width += m_ListView.Columns[i].Width;
			m_ListView.Columns[4].Width = m_ListView.Width - width;
		}

		private void m_ContextMenu_NewWound_Click(object sender, System.EventArgs e)
		{
			// The starting hit location comes from the character's body type table with both
			// arguments zero. Character must be a non-null IAppearance, or this call fails.
			HitLocation hl;
			((IAppearance)m_WoundList.Character).BodyTypeTable.MeleeStrikeTableHit(
				0, 0, out hl);
			Wound w = new Wound(hl, WeaponAspect.Blunt, WoundSeverity.Minor, 5, 0);
			w.Character = m_WoundList.Character;
			// The character is set before Edit, and the wound joins the list only when Edit
			// returns true.
			if (w.Edit(this))
				m_WoundList.Add(w);
		}

		private void m_ContextMenu_ApplyStrike_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Not yet implemented");
		}

		private void m_ContextMenu_Tourniquet_Click(object sender, System.EventArgs e)
		{
			if (m_ListView.SelectedItems.Count == 1)
			{
				Wound w = ((WoundItem)m_ListView.SelectedItems[0]).Wound;
				if (w.BleedingRate > 0)
				{
					MessageBox.Show("Not yet implemented");
				}
			}
		}

		private void m_ContextMenu_Treatment_Click(object sender, System.EventArgs e)
		{
			if (m_ListView.SelectedItems.Count == 1)
			{
				Wound w = ((WoundItem)m_ListView.SelectedItems[0]).Wound;
				MessageBox.Show("Not yet implemented");
			}
		}

		private void m_ContextMenu_HealingRoll_Click(object sender, System.EventArgs e)
		{
			if (m_ListView.SelectedItems.Count == 1)
			{
				Wound w = ((WoundItem)m_ListView.SelectedItems[0]).Wound;
				MessageBox.Show("Not yet implemented");
			}
		}

		private void m_ContextMenu_Popup(object sender, System.EventArgs e)
		{
			Wound w = null;
			if (m_ListView.SelectedItems.Count == 1) 
			{
				w = ((WoundItem)m_ListView.SelectedItems[0]).Wound;
			}

			// update items
			this.m_ContextMenuEdit.Enabled = (w != null);
			this.m_ContextMenuDelete.Enabled = (w != null);
			this.m_ContextMenu_NewWound.Enabled = true;
			// This overrides the designer's Enabled = false every time the menu opens.
			this.m_ContextMenu_ApplyStrike.Enabled = true;
			this.m_ContextMenu_Tourniquet.Enabled = (w != null) && w.IsBleeding;
			this.m_ContextMenu_Treatment.Enabled = (w != null) && w.IsUntreated;
			this.m_ContextMenu_HealingRoll.Enabled = true;

		}
	}
}
