/*
 * A sidebar panel with a title, icon and merge order. It draws a white line along its bottom edge,
 * and its context menu moves it up or down, removes it, or raises ShowProperties. SideBar sets the
 * internal SideBar reference in AddTile and clears it in RemoveTile, and Index and the menu
 * handlers act through that reference. On Load the title is written into the Remove and properties
 * menu texts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ApplicationFramework
{
	public class SideBarTile : System.Windows.Forms.UserControl
	{
		#region member variables
		private SideBar m_SideBar = null;
		private Icon m_Icon = null;
		private string m_Title = "";
		private Pen m_LinePen = new Pen(Color.White);
		/// <summary>
		/// SideBar.AddTile reads MergeOrder only when the tile is added, so changing it afterwards
		/// does not re-sort the tiles.
		/// </summary>
		private uint m_MergeOrder = 0;
		protected System.Windows.Forms.ContextMenu m_ContextMenu;
		protected System.Windows.Forms.MenuItem m_MenuAutoResize;
		private System.Windows.Forms.MenuItem m_MenuMoveSep;
		private System.Windows.Forms.MenuItem m_MenuMoveUp;
		protected System.Windows.Forms.MenuItem m_MenuMoveDown;
		private System.Windows.Forms.MenuItem m_MenuRemove;
		private System.Windows.Forms.MenuItem m_MenuPropSep;
		private System.Windows.Forms.MenuItem m_MenuProperties;
		private System.ComponentModel.Container components = null;
		private bool m_IsIconic = false;
		/// <summary>
		/// The value is only stored here; SideBar places tiles by MergeOrder, not Order.
		/// </summary>
		private int m_Order = 0;
		#endregion

		#region events
		public event System.EventHandler ShowProperties;
		#endregion

		#region ------------constructors----------------
		public SideBarTile(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public SideBarTile()
		{
			InitializeComponent();
		}
		#endregion

		#region properties ---------------
		[Browsable(true)]
		public Icon Icon
		{
			get
			{
				return m_Icon;
			}
			set 
			{
				m_Icon = value;
			}
		}

		[Browsable(true)]
		public string Title
		{
			get
			{
				return m_Title;
			}
			set
			{
				m_Title = value;
			}
		}

		[Browsable(true)]
		public uint MergeOrder
		{
			get
			{
				return m_MergeOrder;
			}
			set
			{
				m_MergeOrder = value;
			}
		}

		[Browsable(true)]
		public int Order
		{
			get
			{
				return m_Order;
			}
			set
			{
				m_Order = value;
			}
		}
		
		public int Index
		{
			get 
			{
				// This is the tile's position in its owner's list, or -1 when it is not attached.
				if(m_SideBar != null)
					return m_SideBar.FindIndex(this);

				return -1;
			}
			set
			{
				// A negative value is ignored, and with no owner the setter does nothing;
				// SetAtIndex can only move the tile upward.
				if(value < 0)
					return;
	
				if(m_SideBar != null)
					m_SideBar.SetAtIndex(value,this);
				
			}
		}


		internal SideBar SideBar
		{
			get
			{
				return m_SideBar;
			}
			set
			{
				m_SideBar = value;
			}
		}

		internal bool IsIconic
		{
			get
			{
				return m_IsIconic;
			}
			set
			{
				m_IsIconic = value;
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(150, 80);
			}

		}
		#endregion

		#region overriden/ virtual methods
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		protected virtual void OnProperties()
		{
		
		}
		#endregion

		#region ----componente generado por el diseñador
		private void InitializeComponent()
		{
			this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_MenuAutoResize = new System.Windows.Forms.MenuItem();
			this.m_MenuMoveSep = new System.Windows.Forms.MenuItem();
			this.m_MenuMoveUp = new System.Windows.Forms.MenuItem();
			this.m_MenuMoveDown = new System.Windows.Forms.MenuItem();
			this.m_MenuRemove = new System.Windows.Forms.MenuItem();
			this.m_MenuPropSep = new System.Windows.Forms.MenuItem();
			this.m_MenuProperties = new System.Windows.Forms.MenuItem();
			// 
			// m_ContextMenu
			// 
			this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.m_MenuAutoResize,
																						  this.m_MenuMoveSep,
																						  this.m_MenuMoveUp,
																						  this.m_MenuMoveDown,
																						  this.m_MenuRemove,
																						  this.m_MenuPropSep,
																						  this.m_MenuProperties});
			// 
			// m_MenuAutoResize
			// 
			this.m_MenuAutoResize.Checked = true;
			this.m_MenuAutoResize.Index = 0;
			this.m_MenuAutoResize.Text = "Auto Resize";
			this.m_MenuAutoResize.Click += new System.EventHandler(this.m_MenuAutoResize_Click);
			// 
			// m_MenuMoveSep
			// 
			this.m_MenuMoveSep.Index = 1;
			this.m_MenuMoveSep.Text = "-";
			// 
			// m_MenuMoveUp
			// 
			this.m_MenuMoveUp.Index = 2;
			this.m_MenuMoveUp.Text = "Move up";
			this.m_MenuMoveUp.Click += new System.EventHandler(this.m_MenuMoveUp_Click);
			// 
			// m_MenuMoveDown
			// 
			this.m_MenuMoveDown.Index = 3;
			this.m_MenuMoveDown.Text = "Move down";
			this.m_MenuMoveDown.Click += new System.EventHandler(this.m_MenuMoveDown_Click);
			// 
			// m_MenuRemove
			// 
			this.m_MenuRemove.Index = 4;
			this.m_MenuRemove.Text = "Remove ";
			this.m_MenuRemove.Click += new System.EventHandler(this.m_MenuRemove_Click);
			// 
			// m_MenuPropSep
			// 
			this.m_MenuPropSep.Index = 5;
			this.m_MenuPropSep.Text = "-";
			// 
			// m_MenuProperties
			// 
			this.m_MenuProperties.Index = 6;
			this.m_MenuProperties.Text = " properties";
			this.m_MenuProperties.Click += new System.EventHandler(this.m_MenuProperties_Click);
			// 
			// SideBarTile
			// 
			this.BackColor = System.Drawing.Color.DimGray;
			this.ContextMenu = this.m_ContextMenu;
			this.Name = "SideBarTile";
			this.Size = new System.Drawing.Size(150, 80);
			this.Load += new System.EventHandler(this.SideBarTile_Load);
			this.MouseEnter += new System.EventHandler(this.SideBarTile_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.SideBarTile_MouseLeave);

		}
		#endregion

		#region virtual methods

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The bottom pixel row is y = Height-1; drawing at Height would fall outside the
			// control.
			e.Graphics.DrawLine(m_LinePen, 0, Height-1, Width, Height-1);
		}
		#endregion

		#region controlvisual methods
		private void SideBarTile_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void SideBarTile_MouseLeave(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region ---------- user events ------
		private void m_MenuAutoResize_Click(object sender, System.EventArgs e)
		{
		}

		private void m_MenuMoveUp_Click(object sender, System.EventArgs e)
		{
			// This requires the tile to have been added to a SideBar; otherwise m_SideBar is null.
			m_SideBar.MoveTileUp(this);
		}

		private void m_MenuMoveDown_Click(object sender, System.EventArgs e)
		{
			m_SideBar.MoveTileDown(this);
		}

		private void m_MenuRemove_Click(object sender, System.EventArgs e)
		{
			m_SideBar.RemoveTile(this);
		}

		private void m_MenuProperties_Click(object sender, System.EventArgs e)
		{
			// The sender is the menu item, not the tile.
			if(ShowProperties != null)
				ShowProperties(sender,e);
		}

		private void SideBarTile_Load(object sender, System.EventArgs e)
		{
			// This runs once at Load, so a title of "Files" gives "Remove Files" and "Files
			// properties"; a later Title change does not update the menu.
			m_MenuRemove.Text += m_Title;
			m_MenuProperties.Text = m_Title + m_MenuProperties.Text ;

		}
		#endregion		
	}
}
