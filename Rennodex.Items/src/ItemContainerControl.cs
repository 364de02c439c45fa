/*
 * Shows one ItemList in two views side by side: a tree view in Container mode docked left and a
 * list view filling the rest, with a splitter between them. The ItemList and Filter properties
 * store the new value and pass it on to both child views, so the two always show the same list
 * under the same filter.
 */
using System.Drawing;
using System.Windows.Forms;
using ApplicationFramework;

namespace Rennodex.Items
{
	/// <summary>
	/// Summary description for ItemContainerControl.
	/// </summary>
	public class ItemContainerControl : System.Windows.Forms.UserControl
	{
		protected ItemList m_ItemList; // underlying ItemList
		private Rennodex.Items.ItemTreeView m_TreeView;
		private System.Windows.Forms.Splitter splitter1;
		private Rennodex.Items.ItemListView m_ListView;
		protected ItemSet m_Filter=ItemSet.All;

		private System.ComponentModel.Container components = null;

		public ItemContainerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ItemList ItemList
		{
			get
			{
				return m_ItemList;
			}
			set
			{
				m_ItemList=value;
				m_TreeView.ItemList=value;
				m_ListView.ItemList=value;
			}
		}

		public ItemSet Filter
		{
			get{return m_Filter;}
			set
			{
				// If the filter is assigned its current value again, the child views are left
				// untouched.
				if(m_Filter!=value)
				{
					m_Filter=value;
					m_TreeView.Filter=value;
					m_ListView.Filter=value;
				}
			}
		}

		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.m_TreeView = new Rennodex.Items.ItemTreeView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.m_ListView = new Rennodex.Items.ItemListView();
			this.SuspendLayout();
			// 
			// m_TreeView
			// 
			this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_TreeView.ItemList = null;
			this.m_TreeView.Mode = Rennodex.Items.ItemTreeViewMode.Container;
			this.m_TreeView.Name = "m_TreeView";
			this.m_TreeView.Size = new System.Drawing.Size(188, 364);
			this.m_TreeView.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(188, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 364);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// m_ListView
			// 
			this.m_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ListView.ItemList = null;
			this.m_ListView.Location = new System.Drawing.Point(191, 0);
			this.m_ListView.Name = "m_ListView";
			this.m_ListView.Size = new System.Drawing.Size(429, 364);
			this.m_ListView.TabIndex = 2;
			// 
			// ItemContainerControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_ListView,
																		  this.splitter1,
																		  this.m_TreeView});
			this.Name = "ItemContainerControl";
			this.Size = new System.Drawing.Size(620, 364);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
