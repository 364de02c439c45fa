/*
 * A Windows Forms MDI frame that hosts a plug-in workbench: a rebar of toolbars, a right-docked
 * sidebar of tiles, up to four edge control containers and up to four touch bars. The plug-in
 * layer fills these through the internal methods. Construction starts a splash screen, and the
 * Load handler then runs the DoStartup hook, opens files named on the command line, restores the
 * saved layout from isolated storage, reads shared and per-user option files, and closes the
 * splash. Two hashtables link the generated Window-menu items to their toolbar bands and sidebar
 * tiles, so that menu clicks and saved state can reach them. Derived classes must call the Init
 * methods before plug-ins add content, because the Add methods either skip or dereference the
 * containers those methods create.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.ComponentModel;

using RebarDotNet;

namespace ApplicationFramework
{
	/// <summary>
	/// Summary description for ApplicationFrame.
	/// </summary>
	public class ApplicationFrame : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.MainMenu m_MainMenu;
		protected System.Windows.Forms.MenuItem m_MenuFileSepExit;
		protected System.Windows.Forms.MenuItem m_MenuFileExit;
		protected System.Windows.Forms.MenuItem m_MenuWindow;
		protected System.Windows.Forms.MenuItem m_MenuWindowToolbar;
		protected System.Windows.Forms.MenuItem m_MenuExtras;
		protected System.Windows.Forms.MenuItem m_MenuExtrasOptions;
		protected System.Windows.Forms.MenuItem m_MenuFile;

		/// <summary>
		/// Slots are 0 left, 1 top, 2 right and 3 bottom, the same order used by AddControl,
		/// InitControlContainer and the Docking attributes of the saved state; a slot stays null
		/// until InitControlContainer fills it.
		/// </summary>
		private ControlContainer[]			m_ControlContainer	= new ControlContainer[4];
		private RebarWrapper				m_ToolbarContainer;
		/// <summary>
		/// Indexed by the DockSide value cast to int; SaveState writes that index as Nr and
		/// LoadState uses it to pick the bar again.
		/// </summary>
		private TouchBar[]					m_TouchBars			= new TouchBar[4];
		protected SideBar					m_SideBar;
		protected System.Windows.Forms.MenuItem m_MenuWindowSidebars;
		/// <summary>
		/// Keys are the checkable items under Window &gt; Toolbars; each value is the BandWrapper
		/// that its item toggles.
		/// </summary>
		private Hashtable					m_MenuToToolbar		= new Hashtable(20);
		/// <summary>
		/// Keys are the items under Window &gt; Sidebars; each value is the SideBarTile that its
		/// item shows or hides, and SaveState walks these values.
		/// </summary>
		private Hashtable					m_MenuToSidebar		= new Hashtable(20);
		/// <summary>
		/// Created in the constructor outside design mode, then stopped, disposed and set to null
		/// at the end of the Load handler.
		/// </summary>
		private SplashScreen				m_SplashScreen		= null;
		/// <summary>
		/// Created lazily by the PageSettings property or by ShowPageSettingsDialog, whichever runs
		/// first.
		/// </summary>
		private System.Drawing.Printing.PageSettings m_PageSettings	= null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Outside design mode the splash starts here, so it stays visible through all the work
		/// done in ApplicationFrame_Load, which stops it.
		/// </summary>
		public ApplicationFrame()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			if (!DesignMode)
			{
				m_SplashScreen = new SplashScreen(this);
				m_SplashScreen.Icon = this.Icon;
				m_SplashScreen.Text = "Starting Application";
				m_SplashScreen.Start();
			}
		}

		/// <summary>
		/// Called from the Load handler with the live splash screen, before command-line files are
		/// opened and before LoadState runs, and not called in design mode.
		/// </summary>
		protected virtual void DoStartup(SplashScreen ss)
		{
		}

		/// <summary>
		/// Creates default settings on first access so callers never get null, and shares the same
		/// instance with ShowPageSettingsDialog.
		/// </summary>
		public PageSettings PageSettings
		{
			get
			{
				if (m_PageSettings == null)
				{
					m_PageSettings				= new PageSettings();
				}
				return m_PageSettings;
			}
		}

		/// <summary>
		/// The dialog is handed the shared settings object; on OK the field takes the dialog's
		/// PageSettings.
		/// </summary>
		public virtual void ShowPageSettingsDialog()
		{
			PageSetupDialog psd				= new PageSetupDialog();
			if (m_PageSettings == null)
			{
				m_PageSettings				= new PageSettings();
			}

			psd.PageSettings				= m_PageSettings;
			if (psd.ShowDialog() == DialogResult.OK)
			{
				m_PageSettings				= psd.PageSettings;
			}
		}
		/// <summary>
		/// This method can be used to open a file by using the associated plug-in.
		/// </summary>
		public void OpenFile(string path)
		{
			// The plug-in is chosen by extension, so for "report.xml" it is looked up under
			// ".xml". Failures from the lookup or the open propagate to the caller; the Load
			// handler ignores them for command-line files.
			IPlugInService pi	= (IPlugInService) ServiceProvider.GetService("PlugInService");
			PlugIn p			= pi.FindPluginForExtension(Path.GetExtension(path));
			p.OpenFile(path);
		}
		#region methods that are only here for the PlugIn class
		/// <summary>
		/// Wraps the control in a rebar band keyed by name and sized to the control's width. The
		/// order is stored in Tag and becomes the ID that SaveState writes and LoadState matches,
		/// so two toolbars added with the same order share one saved visibility. A checked item
		/// under Window &gt; Toolbars is mapped to the band for ToolBarMenuItem_Click.
		/// </summary>
		internal void AddToolbar(string name, int order, Control c)
		{
			BandWrapper bp	= new BandWrapper();
			bp.Caption		= name;
			bp.Child		= c;
			bp.Tag			= order;
			bp.Header		= -1;
			bp.IdealWidth	= c.Size.Width;
			bp.MinWidth		= c.Size.Width;
			bp.MinHeight	= 22;
			bp.Integral		= 1;
			bp.Key			= name;
			bp.MaxHeight	= 0;
			bp.ShowIcon		= true;
			bp.ShowCaption	= false;
			bp.NewRow		= false;

			m_ToolbarContainer.Bands.Add(bp);
			MenuItem tbmi	= new MenuItem(MenuMerge.Add, order, Shortcut.None, name, new EventHandler(ToolBarMenuItem_Click), null, null, null);
			tbmi.Checked	= true;
			m_MenuWindowToolbar.MenuItems.Add(tbmi);
			m_MenuToToolbar.Add(tbmi, bp);
		}

		/// <summary>
		/// Removes the band whose key is the name, and its entry under Window &gt; Toolbars.
		/// </summary>
		internal void RemoveToolbar(string name)
		{
			// Iterates a copy of the keys because entries are removed from the hashtable inside
			// the loop, and changing a collection while enumerating it throws. Every band whose
			// key equals the name is removed.
			foreach(MenuItem tbmi in new ArrayList(m_MenuToToolbar.Keys))
			{
				BandWrapper bp	= (BandWrapper) m_MenuToToolbar[tbmi];
				if(bp.Key != name)
					continue;
				m_ToolbarContainer.Bands.Remove(bp);
				m_MenuWindowToolbar.MenuItems.Remove(tbmi);
				m_MenuToToolbar.Remove(tbmi);
			}
		}

		/// <summary>
		/// Maps each side to the fixed slot used by InitControlContainer; if that side's container
		/// was never initialised, the control is dropped without error.
		/// </summary>
		internal void AddControl(DockSide ds, int order, Control c)
		{
			switch(ds)
			{
				case DockSide.left:
					if(m_ControlContainer[0] != null)
						m_ControlContainer[0].AddControl(order, c);
					break;

				case DockSide.top:
					if(m_ControlContainer[1] != null)
						m_ControlContainer[1].AddControl(order, c);
					break;

				case DockSide.right:
					if(m_ControlContainer[2] != null)
						m_ControlContainer[2].AddControl(order, c);
					break;

				case DockSide.bottom:
					if(m_ControlContainer[3] != null)
						m_ControlContainer[3].AddControl(order, c);
					break;
			}
		}

		/// <summary>
		/// The item starts checked, and the Sidebars popup later re-syncs the check with the tile's
		/// Visible state. Every tile's item uses merge order 100.
		/// </summary>
		internal void AddSideBarTile(SideBarTile sbt)
		{
			MenuItem mi	= new MenuItem(MenuMerge.Add, 100, Shortcut.None, sbt.Title, new EventHandler(SidebarMenuItem_Click), null, null, null);
			mi.Checked	= true;
			this.m_MenuWindowSidebars.MenuItems.Add(mi);
			m_MenuToSidebar.Add(mi, sbt);

			m_SideBar.AddTile(sbt);
		}

		/// <summary>
		/// Only the sidebar is changed; the menu item and the m_MenuToSidebar entry remain, so
		/// SaveState still writes the tile.
		/// </summary>
		internal void RemoveSideBarTile(SideBarTile sbt)
		{
			m_SideBar.RemoveTile(sbt);
		}

		/// <summary>
		/// If InitTouchBar was not called for this side, the pane is not created.
		/// </summary>
		internal void AddTouchPane(DockSide ds, string name, int order, Control c, Icon icon, TouchControlWidth tcw)
		{
			if(m_TouchBars[(int)ds] != null)
				m_TouchBars[(int)ds].Add(new TouchPane(name, c, icon, order, tcw));
		}

		internal void RemoveTouchPane(DockSide ds, Control c)
		{
			// Panes is copied into an ArrayList so that Remove can change the bar's own collection
			// during the loop; every pane hosting c is removed.
			if(m_TouchBars[(int)ds] != null)
				foreach(TouchPane pane in new ArrayList((ICollection) m_TouchBars[(int)ds].Panes))
					if(pane.Control == c)			m_TouchBars[(int)ds].Remove(pane);
		}

		/// <summary>
		/// Searches the bars in array order and opens only the first pane whose name matches, then
		/// returns.
		/// </summary>
		internal void OpenTouchPane(string name)
		{
			foreach(TouchBar tb in m_TouchBars)
			{
				if(tb != null)
				{
					foreach(TouchPane p in tb.Panes)
					{
						if(p.Name == name)
						{
							tb.OpenPane(p);
							return;
						}
					}
				}
			}
		}

		internal void OpenTouchPane(DockSide ds, Control c)
		{
			// Unlike RemoveTouchPane, this enumerates the live Panes collection.
			if(m_TouchBars[(int)ds] != null)
				foreach(TouchPane pane in m_TouchBars[(int)ds].Panes)
					if(pane.Control == c)			m_TouchBars[(int)ds].OpenPane(pane);
		}

		internal void CloseTouchPane(DockSide ds, Control c)
		{
			// ClosePane takes no pane argument, so the call goes to the bar as a whole once c is
			// found among its panes.
			if(m_TouchBars[(int)ds] != null)
				foreach(TouchPane pane in m_TouchBars[(int)ds].Panes)
					if(pane.Control == c)			m_TouchBars[(int)ds].ClosePane();
		}

		internal void CloseAllTouchPanes()
		{
			foreach(TouchBar tb in m_TouchBars)
            {
				if(tb != null)						tb.ClosePane();
            }
		}

		internal void OpenMDIChild(Form f)
		{
			// All touch panes are closed before the form is parented to this frame and shown.
			this.CloseAllTouchPanes();
			f.MdiParent			= this;
			f.Show();
		}
		#endregion

		#region utility methods
		/// <summary>
		/// Repeated calls for a side return early, so each side gets at most one bar. The 16x16
		/// size is only a starting size, because docking stretches the bar along its edge. Setting
		/// TabIndex to Controls.Count places the bar after the controls already added.
		/// </summary>
		protected void InitTouchBar(DockSide ds)
		{
			if(m_TouchBars[(int)ds] != null)
				return;

			TouchBar tbTemp	= new TouchBar();
			tbTemp.BackColor= Color.WhiteSmoke;
			tbTemp.ForeColor= SystemColors.ControlDarkDark;
			tbTemp.Location = new System.Drawing.Point(0, 0);
			tbTemp.Size		= new System.Drawing.Size(16, 16);
			tbTemp.TabIndex	= this.Controls.Count;

			switch(ds)
			{
				case DockSide.left:		tbTemp.Dock = DockStyle.Left;	break;
				case DockSide.top:		tbTemp.Dock = DockStyle.Top;	break;
				case DockSide.right:	tbTemp.Dock = DockStyle.Right;	break;
				case DockSide.bottom:	tbTemp.Dock = DockStyle.Bottom;	break;
				default: break;
			}

			m_TouchBars[(int)ds]		= tbTemp;
			this.Controls.Add(tbTemp);
		}

		/// <summary>
		/// AddToolbar, SaveState and LoadState use m_ToolbarContainer without a null check, so this
		/// must run before any of them.
		/// </summary>
		protected void InitToolBar()
		{
			this.m_ToolbarContainer		= new RebarWrapper();

			this.m_ToolbarContainer.Dock		= DockStyle.Top;
			this.m_ToolbarContainer.Location	= new System.Drawing.Point(0, 0);
			this.m_ToolbarContainer.Name		= "m_ToolbarContainer";
			this.m_ToolbarContainer.Size		= new System.Drawing.Size(1044, 4);
			this.m_ToolbarContainer.TabIndex	= this.Controls.Count;
			this.m_ToolbarContainer.Text		= "ToolbarContainer";
			this.Controls.Add(this.m_ToolbarContainer);
		}

		/// <summary>
		/// AddSideBarTile and RemoveSideBarTile dereference m_SideBar directly, so this must run
		/// first; LoadState checks it for null.
		/// </summary>
		protected void InitSideBar()
		{
			this.m_SideBar						= new SideBar();
			this.m_SideBar.BackColor			= Color.DimGray;
			this.m_SideBar.Dock					= DockStyle.Right;
			this.m_SideBar.Location				= new System.Drawing.Point(894, 4);
			this.m_SideBar.Name					= "m_SideBar";
			this.m_SideBar.Size					= new System.Drawing.Size(150, 610);
			this.m_SideBar.TabIndex				= this.Controls.Count;
			this.Controls.Add(m_SideBar);
		}

		/// <summary>
		/// Left is always "outlook" style and top and bottom are "tabs". The right side takes its
		/// style from the RightControlContainerType app setting, and any other or missing value
		/// leaves the container's default type. SuspendLayout stops layout from running once for
		/// each control added.
		/// </summary>
		protected void InitControlContainer(DockSide ds)
		{
			System.Collections.Specialized.NameValueCollection nv	= (System.Collections.Specialized.NameValueCollection) System.Configuration.ConfigurationSettings.AppSettings;

			Rectangle MDIArea		= ClientRectangle;
			ArrayList controls		= new ArrayList();
			this.SuspendLayout();

			switch(ds)
			{
				case DockSide.left:
					if(m_ControlContainer[0] == null)
						m_ControlContainer[0] = CreateControlContainer(DockStyle.Left, "outlook", Controls.Count, ref MDIArea, ref controls);
					break;

				case DockSide.right:
					if(m_ControlContainer[2] == null)
						m_ControlContainer[2] = CreateControlContainer(DockStyle.Right, nv["RightControlContainerType"], Controls.Count, ref MDIArea, ref controls);
					break;

				case DockSide.top:
					if(m_ControlContainer[1] == null)
						m_ControlContainer[1] = CreateControlContainer(DockStyle.Top, "tabs", Controls.Count, ref MDIArea, ref controls);
					break;

				case DockSide.bottom:
					if(m_ControlContainer[3] == null)
						m_ControlContainer[3] = CreateControlContainer(DockStyle.Bottom, "tabs", Controls.Count, ref MDIArea, ref controls);
					break;
			}

			// CreateControlContainer lists the container before its splitter, and adding them in
			// reverse puts the splitter ahead of the container in Controls. As a result, docking
			// places the container against the edge and the splitter just inside it.
			for(int i = controls.Count - 1; i >= 0; i--)
				this.Controls.Add((Control) controls[i]);

			ResumeLayout();
		}

		/// <summary>
		/// Puts a container and a 3-pixel splitter against one edge of MDIArea and shrinks MDIArea
		/// by both: 200 wide for left and right, 100 high for top and bottom. For a 1044x614 client
		/// area with Right, the container lands at x 844, MDIArea.Width drops to 844, the splitter
		/// lands at 841, and the width ends at 841.
		/// </summary>
		private ControlContainer CreateControlContainer(DockStyle ds, string type, int tabindex, ref Rectangle MDIArea, ref ArrayList controls)
		{
			ControlContainer temp	= null;
			Splitter splitter		= null;

			temp = new ControlContainer();
			if(type == "outlook")					temp.ControlContainerType = ControlContainerType.outlook;
			else if(type == "tabs")					temp.ControlContainerType = ControlContainerType.tabs;

			// The splitter takes the next tab index but is excluded from tabbing.
			temp.TabIndex			= tabindex;
			temp.Dock				= ds;
			splitter				= new Splitter();
			splitter.Dock			= ds;
			splitter.TabIndex		= tabindex + 1;
			splitter.TabStop		= false;

			switch(ds)
			{
				case DockStyle.Left:
				case DockStyle.Right:	
					if(ds == DockStyle.Left)
					{
						temp.Location		= new Point(MDIArea.Left, MDIArea.Top + 4);
						temp.Size			= new Size(200, MDIArea.Height);
						controls.Add(temp);
						// With Left on a 1044x614 area, the container sits at (0,4) with size
						// 200x614, so X moves to 200, the splitter goes at (200,4), and X ends at
						// 203.
						MDIArea.X			+= 200;

						splitter.Location	= new Point(MDIArea.Left, MDIArea.Top + 4);
						splitter.Size		= new Size(3, MDIArea.Height);
						controls.Add(splitter);
						MDIArea.X			+= 3;
					}
					else
					{
						temp.Location		= new Point(MDIArea.Width - 200, MDIArea.Top + 4);
						temp.Size			= new Size(200, MDIArea.Height);
						controls.Add(temp);
						MDIArea.Width		-= 200;

						splitter.Location	= new Point(MDIArea.Right - 3, MDIArea.Top + 4);
						splitter.Size		= new Size(3, MDIArea.Height);
						controls.Add(splitter);
						MDIArea.Width		-= 3;
					}
					break;

				case DockStyle.Top:		
				case DockStyle.Bottom:	
					if(ds == DockStyle.Top)
					{
						temp.Location		= new Point(MDIArea.Left, MDIArea.Top + 4);
						temp.Size			= new Size(MDIArea.Width, 100);
						controls.Add(temp);
						MDIArea.Y			+= 100;

						splitter.Location	= new Point(MDIArea.Left, MDIArea.Top + 4);
						splitter.Size		= new Size(MDIArea.Width, 3);
						controls.Add(splitter);
						MDIArea.Y			+= 3;
					}
					else
					{
						temp.Location		= new Point(MDIArea.Width, MDIArea.Bottom - 100);
						temp.Size			= new Size(MDIArea.Width, 100);
						controls.Add(temp);
						MDIArea.Height		-= 100;

						splitter.Location	= new Point(MDIArea.Width, MDIArea.Bottom - 3);
						splitter.Size		= new Size(MDIArea.Width, 3);
						controls.Add(splitter);
						MDIArea.Height		-= 3;
					}
					break;
			}
			return temp;
		}

		protected void ViewAboutDialog()
		{
			ApplicationFramework.Helpers.AboutDialog td	= new ApplicationFramework.Helpers.AboutDialog();
			
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed
			// explicitly here.
			td.ShowDialog();
			td.Dispose();
		}
		#endregion

		#region methods that handle the state of the workbench
		protected void SaveState()
		{
			// The file lives in user- and assembly-scoped isolated storage, and FileMode.Create
			// replaces any earlier copy.
			IsolatedStorageFile isoFile			= IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			IsolatedStorageFileStream isoStream	= new IsolatedStorageFileStream("WorkbenchState.xml", System.IO.FileMode.Create, isoFile);
			XmlTextWriter tw					= new XmlTextWriter(isoStream, System.Text.Encoding.UTF8);
			tw.Formatting						= Formatting.Indented;

			try
			{
				// Passing true marks the document as standalone in the XML declaration.
				tw.WriteStartDocument(true);
				tw.WriteStartElement("WorkbenchSettings");
				// the main window
				tw.WriteStartElement("MainWnd");
				tw.WriteAttributeString("X", this.Left.ToString());
				tw.WriteAttributeString("Y", this.Top.ToString());
				tw.WriteAttributeString("W", this.Width.ToString());
				tw.WriteAttributeString("H", this.Height.ToString());
				tw.WriteEndElement();

				tw.WriteStartElement("Docking");
				// Left and right save a width and top and bottom save a height; containers that
				// were never initialised are left out, and LoadState then keeps their current
				// size.
				if(m_ControlContainer[0] != null)					tw.WriteAttributeString("Left", m_ControlContainer[0].Width.ToString());
				if(m_ControlContainer[1] != null)					tw.WriteAttributeString("Top", m_ControlContainer[1].Height.ToString());
				if(m_ControlContainer[2] != null)					tw.WriteAttributeString("Right", m_ControlContainer[2].Width.ToString());
				if(m_ControlContainer[3] != null)					tw.WriteAttributeString("Bottom", m_ControlContainer[3].Height.ToString());
				tw.WriteEndElement();

				// the toolbars
				tw.WriteStartElement("Toolbars");
				foreach(BandWrapper bw in m_ToolbarContainer.Bands)
				{
					tw.WriteStartElement("Bar");
					tw.WriteAttributeString("Visible", bw.Visible.ToString());
					// The ID is the order passed to AddToolbar, which LoadState uses to find the
					// band again.
					tw.WriteAttributeString("ID", ((int)bw.Tag).ToString());
					tw.WriteAttributeString("X", bw.Location.X.ToString());
					tw.WriteAttributeString("Y", bw.Location.Y.ToString());
					tw.WriteEndElement();
				}
				tw.WriteEndElement();

				// the sidebar tiles
				tw.WriteStartElement("SidebarTiles");
				foreach(SideBarTile sb in m_MenuToSidebar.Values)
				{
					tw.WriteStartElement("SideBarTile");
					// EncodeName escapes characters that are invalid in XML names, so a space
					// becomes _x0020_; LoadState reverses this with DecodeName.
					tw.WriteAttributeString("Title", XmlConvert.EncodeName(sb.Title));
					tw.WriteAttributeString("Visible", sb.Visible.ToString());
					tw.WriteAttributeString("Index", sb.Index.ToString());	
					tw.WriteEndElement();
				}
				tw.WriteEndElement();

				// the touchbar panes
				tw.WriteStartElement("TouchbarPanes");
				// Bars that were never initialised write nothing, so the saved Nr values can skip
				// numbers.
				for(int i = 0; i < 4; i++)
				{
					TouchBar tb	= m_TouchBars[i];

					if(tb != null)
					{
						tw.WriteStartElement("TouchBar");
						tw.WriteAttributeString("Nr", i.ToString());

						foreach(TouchPane pane in tb.Panes)
						{
							tw.WriteStartElement("Pane");
							tw.WriteAttributeString("Name", XmlConvert.EncodeName(pane.Name));
							// The "G" format writes the enum member name, which Enum.Parse in
							// LoadState turns back into the value.
							tw.WriteAttributeString("TouchControlWidth", pane.TouchControlWidth.ToString("G"));
							tw.WriteAttributeString("Height", pane.WantedHeight.ToString());
							tw.WriteAttributeString("Width", pane.WantedWidth.ToString());
							tw.WriteEndElement();
						}
						tw.WriteEndElement();
					}
				}

				// the sidebar
				foreach(SideBarTile sb in m_MenuToSidebar.Values)
				{
					tw.WriteStartElement("SideBarTile");
					tw.WriteAttributeString("Title", XmlConvert.EncodeName(sb.Title));
					tw.WriteAttributeString("Visible", sb.Visible.ToString());
					tw.WriteAttributeString("Index", sb.Index.ToString());
					tw.WriteEndElement();
				}
				tw.WriteEndElement();

				tw.WriteEndElement();
				tw.WriteEndDocument();
			}
			catch(Exception e)
			{
				// The writer is closed before rethrowing, so the isolated storage stream is not
				// left open.
				tw.Close();
				throw e;
			}
			tw.Close();
		}

		protected void LoadState()
		{
			// The switch is honoured only past index 0 of the command line, which starts with the
			// program path.
			if(Environment.CommandLine.IndexOf("/defaultsettings") > 0)			return;
			IsolatedStorageFile isoFile			= IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			IsolatedStorageFileStream isoStream;
			try
			{
				// A missing or unopenable state file returns quietly, keeping the current layout.
				isoStream = new IsolatedStorageFileStream("WorkbenchState.xml", System.IO.FileMode.Open, isoFile);
			}
			catch(Exception)	{		return;		}

			XmlTextReader tr					= null;
			try
			{
				tr								= new XmlTextReader(isoStream);
				tr.WhitespaceHandling			= WhitespaceHandling.None;

				// With whitespace skipped, the first Read reaches the XML declaration and the
				// second reaches the WorkbenchSettings start element; the loop then advances node
				// by node until that element's end tag.
				tr.Read();
				tr.Read();
				while(tr.NodeType != XmlNodeType.EndElement || tr.Name != "WorkbenchSettings")
				{
					if(tr.NodeType == XmlNodeType.Element)
					{
						// MainWnd
						if(tr.Name == "MainWnd")
						{
							Location						= new Point(int.Parse(tr.GetAttribute("X")), int.Parse(tr.GetAttribute("Y")));
							int w							= int.Parse(tr.GetAttribute("W"));
							int h							= int.Parse(tr.GetAttribute("H"));
							Size							= new Size(w, h);
						}
						// the dockings
						if(tr.Name == "Docking")
						{
							string str;
							// Each size is applied only when its attribute is present and
							// non-empty and its container exists.
							if(	(str = tr.GetAttribute("Left")) != null && str.Length > 0 && m_ControlContainer[0] != null)			m_ControlContainer[0].Width		= int.Parse(str);
							if(	(str = tr.GetAttribute("Top")) != null && str.Length > 0 && m_ControlContainer[1] != null)			m_ControlContainer[1].Height	= int.Parse(str);
							if(	(str = tr.GetAttribute("Right")) != null && str.Length > 0 && m_ControlContainer[2] != null)		m_ControlContainer[2].Width		= int.Parse(str);
							if(	(str = tr.GetAttribute("Bottom")) != null && str.Length > 0 && m_ControlContainer[3] != null)		m_ControlContainer[3].Height	= int.Parse(str);
						}
						// the toolbars
						if(tr.Name == "Toolbars")
						{
							// Steps into the Toolbars children. The inner loop consumes
							// consecutive Bar nodes and stops on the Toolbars end tag, which the
							// outer Read then passes.
							tr.Read();
							while(tr.Name == "Bar")
							{
								if(tr.NodeType == XmlNodeType.Element)
								{
									int id					= int.Parse(tr.GetAttribute("ID"));
									Point p					= new Point(int.Parse(tr.GetAttribute("X")), int.Parse(tr.GetAttribute("Y")));
									foreach(MenuItem tbmi in m_MenuToToolbar.Keys)
									{
										BandWrapper bw		= (BandWrapper) m_MenuToToolbar[tbmi];
										// The chained assignment gives the band's visibility and
										// its menu check mark the same saved value, for every band
										// whose Tag equals the ID.
										if((int)bw.Tag == id)	tbmi.Checked = bw.Visible = bool.Parse(tr.GetAttribute("Visible"));
									}
								}
								tr.Read();
							}
						}
						// the sidebar tiles
						if(tr.Name == "SidebarTiles")
						{
							tr.Read();
							while(tr.Name == "SideBarTile")
							{
								if(tr.NodeType == XmlNodeType.Element)
								{
									string title			= XmlConvert.DecodeName(tr.GetAttribute("Title"));
									bool visible			= bool.Parse(tr.GetAttribute("Visible"));
									int index				= int.Parse(tr.GetAttribute("Index"));
									if(m_SideBar != null)
									{
										SideBarTile sbt		= m_SideBar.FindByTitle(title);

										// A tile saved as hidden but currently shown is removed,
										// and a tile still shown is moved to its saved index;
										// titles that match no tile are ignored.
										if(sbt != null && sbt.Visible == true && visible == false)			m_SideBar.RemoveTile(sbt);		
										if(sbt != null && sbt.Visible == true)								m_SideBar.SetAtIndex(index, sbt);
									}
								}
								tr.Read();
							}
						}
						// touchbar panes
						if(tr.Name == "TouchbarPanes")
						{
							tr.Read();
							while(tr.Name == "TouchBar")
							{
								if(tr.NodeType == XmlNodeType.Element)
								{
									// Nr selects the bar slot directly; a value outside 0-3 throws
									// and lands in the catch below.
									int nr					= int.Parse(tr.GetAttribute("Nr"));
									TouchBar tb				= m_TouchBars[nr];

									tr.Read();
									if(tb != null)
									{
										// Panes are matched by decoded name, and saved panes with
										// no match are skipped.
										while(tr.Name == "Pane")
										{
											if(tr.NodeType == XmlNodeType.Element)
											{
												TouchPane tp		= tb.FindPane(XmlConvert.DecodeName(tr.GetAttribute("Name")));

												if(tp != null)
												{
													tp.TouchControlWidth	= (TouchControlWidth) Enum.Parse(typeof(TouchControlWidth), tr.GetAttribute("TouchControlWidth"));
													tp.WantedHeight			= int.Parse(tr.GetAttribute("Height"));
													tp.WantedWidth			= int.Parse(tr.GetAttribute("Width"));
												}
											}
											tr.Read();
										}
									}
								}
								tr.Read();
							}
						}
					}
					tr.Read();
				}
				tr.Close();
			}
			catch(Exception)
			{
				// On any read or parse error the reader is closed and the state file is deleted
				// before rethrowing, so the next LoadState finds no file and returns.
				if(tr != null)				tr.Close();
				isoFile.DeleteFile("WorkbenchState.xml");
				throw;
			}
		}
		#endregion

		#region window generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			// Runs whether disposing is true or false, after the base form has been disposed.
			ServiceProvider.Dispose();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_MainMenu = new System.Windows.Forms.MainMenu();
			this.m_MenuFile = new System.Windows.Forms.MenuItem();
			this.m_MenuFileSepExit = new System.Windows.Forms.MenuItem();
			this.m_MenuFileExit = new System.Windows.Forms.MenuItem();
			this.m_MenuExtras = new System.Windows.Forms.MenuItem();
			this.m_MenuExtrasOptions = new System.Windows.Forms.MenuItem();
			this.m_MenuWindow = new System.Windows.Forms.MenuItem();
			this.m_MenuWindowToolbar = new System.Windows.Forms.MenuItem();
			this.m_MenuWindowSidebars = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// m_MainMenu
			// 
			this.m_MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_MenuFile,
																					   this.m_MenuExtras,
																					   this.m_MenuWindow});
			// 
			// m_MenuFile
			// 
			this.m_MenuFile.Index = 0;
			this.m_MenuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_MenuFileSepExit,
																					   this.m_MenuFileExit});
			this.m_MenuFile.Text = "&File";
			// 
			// m_MenuFileSepExit
			// 
			this.m_MenuFileSepExit.Index = 0;
			this.m_MenuFileSepExit.MergeOrder = 99999;
			this.m_MenuFileSepExit.Text = "-";
			// 
			// m_MenuFileExit
			// 
			this.m_MenuFileExit.Index = 1;
			this.m_MenuFileExit.MergeOrder = 100000;
			this.m_MenuFileExit.Text = "E&xit";
			this.m_MenuFileExit.Click += new System.EventHandler(this.m_MenuFileExit_Click);
			// 
			// m_MenuExtras
			// 
			this.m_MenuExtras.Index = 1;
			this.m_MenuExtras.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.m_MenuExtrasOptions});
			this.m_MenuExtras.MergeOrder = 70000;
			this.m_MenuExtras.Text = "&Extras";
			// 
			// m_MenuExtrasOptions
			// 
			this.m_MenuExtrasOptions.Index = 0;
			this.m_MenuExtrasOptions.MergeOrder = 30000;
			this.m_MenuExtrasOptions.Text = "&Options...";
			this.m_MenuExtrasOptions.Click += new System.EventHandler(this.m_MenuExtrasOptions_Click);
			// 
			// m_MenuWindow
			// 
			this.m_MenuWindow.Index = 2;
			this.m_MenuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.m_MenuWindowToolbar,
																						 this.m_MenuWindowSidebars});
			this.m_MenuWindow.MergeOrder = 80000;
			this.m_MenuWindow.Text = "&Window";
			// 
			// m_MenuWindowToolbar
			// 
			this.m_MenuWindowToolbar.Index = 0;
			this.m_MenuWindowToolbar.MergeOrder = 20000;
			this.m_MenuWindowToolbar.Text = "Toolbars";
			// 
			// m_MenuWindowSidebars
			// 
			this.m_MenuWindowSidebars.Index = 1;
			this.m_MenuWindowSidebars.Text = "Sidebars";
			this.m_MenuWindowSidebars.Popup += new System.EventHandler(this.m_MenuWindowSidebars_Popup);
			// 
			// ApplicationFrame
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1044, 614);
			this.Menu = this.m_MainMenu;
			this.Name = "ApplicationFrame";
			this.Text = "ApplicationFrame";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ApplicationFrame_Closing);
			this.Load += new System.EventHandler(this.ApplicationFrame_Load);
			this.Closed += new System.EventHandler(this.ApplicationFrame_Closed);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		private void m_MenuFileExit_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, which can cancel, and then Closed.
			Close();
		}

		private void m_MenuExtrasOptions_Click(object sender, System.EventArgs e)
		{
			OptionService os	= (OptionService) ServiceProvider.GetService("OptionService");
			// If no option service is registered, the menu item does nothing.
			if(os != null)		os.Edit("");
		}

		private void ApplicationFrame_Load(object sender, System.EventArgs e)
		{
			// register generic services
			ServiceProvider.RegisterService("SelectionProvider", new SelectionProvider(this));
			// The selection provider is registered before DoStartup runs, so it is available
			// throughout startup.
			if(!DesignMode)
			{
				DoStartup(m_SplashScreen);
			}
			string[] args	= Environment.GetCommandLineArgs();
			// Index 0 is the executable, so files start at index 1; errors are ignored per file so
			// one bad path does not stop startup.
			for(int i = 1; i < args.Length; i++)
			{
				string str	= args[i];
				if(!DesignMode)
					m_SplashScreen.Text	= "Loading File: " + str;
				try
				{
					OpenFile(str);
				}
				catch(Exception)	{	}
			}
			if(!DesignMode)
			{
				m_SplashScreen.Text			= "Displaying Application Frame";
			}
			// Runs after DoStartup and the file opens, because it only adjusts toolbars, tiles and
			// panes that already exist.
			LoadState();

			// now load the options (common and user specific)
			OptionService os				= (OptionService) ServiceProvider.GetService("OptionService");
			if(os != null)
			{
				string commonPath				= Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				// The shared file under the common application data folder is read first and the
				// per-user file second, both from the same subfolder.
				string filePath					= commonPath + "\\WelraDex\\RennodexMaster\\Options.xml";
				if(File.Exists(filePath))
				{
					XmlTextReader tr			= new XmlTextReader(filePath);
					tr.WhitespaceHandling		= WhitespaceHandling.None;
					// The two Reads skip the declaration and leave the reader on the root element
					// before ReadData takes over.
					tr.Read();
					tr.Read();
					os.ReadData(tr);
					tr.Close();
				}

				commonPath						= Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				filePath						= commonPath + "\\WelraDex\\RennodexMaster\\Options.xml";
				if(File.Exists(filePath))
				{
					XmlTextReader tr			= new XmlTextReader(filePath);
					tr.WhitespaceHandling		= WhitespaceHandling.None;
					tr.Read();
					tr.Read();
					os.ReadData(tr);
					tr.Close();
				}
			}
			if(!DesignMode)
			{
				m_SplashScreen.Stop();
				m_SplashScreen.Dispose();
				m_SplashScreen				= null;
			}
			// Brings the frame to the foreground after the splash has been removed.
			Activate();
		}

		private void ApplicationFrame_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!DesignMode)
			{
				// first we ask each plugin if we can really close
				IPlugInService pis				= (IPlugInService) ServiceProvider.GetService("PlugInService");
				// Closing goes ahead when no plug-in service is registered; otherwise it is
				// cancelled if the service reports that it cannot close.
				if(pis != null)					e.Cancel = !pis.CanClose();
			}
		}

		private void ApplicationFrame_Closed(object sender, System.EventArgs e)
		{
			if(!DesignMode)
			{
				// Saves the layout, then writes options with SaveType.System to the common folder
				// and SaveType.User to the per-user folder. Each folder is created if missing and
				// each file is overwritten. Plug-ins are closed last, after their options are
				// written.
				SaveState();

				// the options
				OptionService os				= (OptionService) ServiceProvider.GetService("OptionService");
				if(os != null)
				{
					string commonPath				= Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\WelraDex\\RennodexMaster";
					if(!Directory.Exists(commonPath))
					{
						Directory.CreateDirectory(commonPath);
					}
					string filePath					= commonPath + "\\Options.xml";
					XmlTextWriter tw				= new XmlTextWriter(filePath, System.Text.Encoding.UTF8);
					tw.Formatting					= Formatting.Indented;
					tw.WriteStartDocument();
					os.WriteData(SaveType.System, tw);
					tw.WriteEndDocument();
					tw.Close();

					commonPath						= Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\WelraDex\\RennodexMaster";
					if(!Directory.Exists(commonPath))
					{
						Directory.CreateDirectory(commonPath);
					}
					filePath						= commonPath + "\\Options.xml";
					tw								= new XmlTextWriter(filePath, System.Text.Encoding.UTF8);
					tw.Formatting					= Formatting.Indented;
					tw.WriteStartDocument();
					os.WriteData(SaveType.User, tw);
					tw.WriteEndDocument();
					tw.Close();
				}

				// finally we close each plugin
				IPlugInService pis				= (IPlugInService) ServiceProvider.GetService("PlugInService");
				if(pis != null)					pis.Close();
			}
		}

		private void ToolBarMenuItem_Click(object sender, System.EventArgs e)
		{
			// The sender is the menu item created in AddToolbar, which is the key of its band.
			BandWrapper b	= (BandWrapper) m_MenuToToolbar[sender];
			b.Visible		= !b.Visible;
			((MenuItem) sender).Checked = b.Visible;
		}

		private void m_MenuWindowSidebars_Popup(object sender, System.EventArgs e)
		{
			// Re-syncs each check mark with the tile's real visibility, which RemoveSideBarTile
			// and LoadState can change without touching the menu. Items with no mapped tile are
			// hidden.
			foreach(MenuItem mi in ((MenuItem) sender).MenuItems)
			{
				SideBarTile sbt	= (SideBarTile) m_MenuToSidebar[mi];
				if(sbt != null)
				{
					mi.Checked	= sbt.Visible;
				}
				else
				{
					mi.Visible	= false;
				}
			}
		}

		private void SidebarMenuItem_Click(object sender, EventArgs e)
		{
			SideBarTile sbt	= (SideBarTile) m_MenuToSidebar[sender];
			if(sbt != null)
			{
				// The toggle follows the tile's current Visible state rather than the menu check
				// mark.
				if(sbt.Visible == true)		m_SideBar.RemoveTile(sbt);
				else						m_SideBar.AddTile(sbt);
			}
		}
	}
}
