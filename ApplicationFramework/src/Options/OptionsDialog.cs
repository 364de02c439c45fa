/*
 * Lists each option that has GUI data in a tree built from its dotted display path, and lays out
 * the selected node's options in the scrolling panel. Edits are first copied from the controls
 * into each option's temporary value whenever the page changes. OK then copies every temporary
 * value into the option's data, so Cancel leaves the data untouched. OnLoad runs first: it resets
 * the temporary values and sets the shared line height that the layout uses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;			  
using System.Collections;
using System.ComponentModel;

using UtilityLibrary;

namespace ApplicationFramework.Options {
	internal class OptionsDialog : Form {
		ArrayList m_DisplayedOptions;
		/// <summary>
		/// Tree node holding the options whose display path ends at it; a node that ends no path
		/// holds none and shows an empty page.
		/// </summary>
		class OptionTreeNode: TreeNode {			
			ArrayList m_Options;
			public OptionTreeNode(string name) {
				this.m_Options = new ArrayList();
				this.Text = name;
			}

			public void AddOption(Option option) {
				this.m_Options.Add(option);
			}

			public System.Collections.IEnumerable Options {
				get {
					return m_Options;
				} 
			}
		}

		public OptionsDialog() {
			m_DisplayedOptions = new ArrayList();
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		protected override void OnLoad(EventArgs e) {
			OptionService optionservice = (OptionService)ServiceProvider.GetService("OptionService");

			// A throwaway text box gives the height of one input line in the dialog's font;
			// FillOptionControl starts the first row half of it down.
			TextBox tbox = new TextBox();			
			tbox.Font = this.Font; // measure this font
			GuiDataBase.LineHeight = tbox.PreferredHeight;
			tbox.Dispose(); 

			foreach (Option option in optionservice.Options) {
				if (option.m_GuiData != null) {				
					option.m_GuiData.ResetTemp();
					InsertOptionIntoTree(option);
				}
			}
			m_TreeView.ExpandAll();
			// The dialog is scaled to its font before Load; the page is fitted into the scaled panel.
			m_Panel_Resize(this, EventArgs.Empty);
		}

		void InsertOptionIntoTree(Option option) {
			// Each dot-separated segment is matched by text against the current level's children
			// and added if absent, e.g. "Editor.Fonts" finds or adds "Editor" and below it
			// "Fonts", which gets the option. Only this method adds nodes, so the cast to
			// OptionTreeNode holds.
			string[]   pathelements = option.m_GuiData.DisplayPath.Split('.');
			OptionTreeNode addedtreenode = null;

			TreeNodeCollection currentnodecollection = m_TreeView.Nodes;
			for (int i = 0; i < pathelements.Length; ++i) {
				OptionTreeNode foundchild = null;
				foreach (TreeNode node in  currentnodecollection) {
					if (node.Text == pathelements[i]) {
						foundchild = (OptionTreeNode)node;
						break;
					}
				}
				if (foundchild == null) {
					addedtreenode = new OptionTreeNode(pathelements[i]);
					currentnodecollection.Add(addedtreenode);					
					currentnodecollection = addedtreenode.Nodes;
				} else {
					addedtreenode = foundchild;
					currentnodecollection = addedtreenode.Nodes;
				}
			}
			if (addedtreenode != null) {
				addedtreenode.AddOption(option);
			}
		}

		void FillOptionControl(System.Collections.IEnumerable options) {
			// Saves the replaced page's edits into the temporary values before its controls are
			// disposed; on the first page the list is empty.
			Control2Temp();
			m_DisplayedOptions.Clear();

			// clear the old controls
			foreach (Control control in m_OptionControl.Controls) {				
				if (control != null) {
					control.Dispose();
				}
			}
			this.m_OptionControl.Controls.Clear();

			int   row        = 1;
			int   line       = GuiDataBase.LineHeight / 2;
			int   labelwidth = 0;
		   
				// do some magic to calculate the label width
			Graphics g = this.m_OptionControl.CreateGraphics();
			Font currentfont = this.Font;

			// Label column is the widest wanted label plus 20 percent, capped at two thirds of the
			// panel: wanted widths of 80 and 100 give 120, and on a 452-pixel panel the cap is
			// 301.
			foreach (Option option in options) {
				labelwidth = System.Math.Max((int)(option.m_GuiData.GetWantedLabelWidth(g, currentfont) * 1.2f), labelwidth);
			}
			labelwidth = System.Math.Min(labelwidth, m_OptionControl.Size.Width * 2/3);

			foreach (Option option in options) {
				m_DisplayedOptions.Add(option);
				option.m_GuiData.CreateControls(this.m_OptionControl, g, m_OptionControl.m_ToolTip, labelwidth, ref row, ref line);
				option.m_GuiData.Data2Control();
			}
			g.Dispose();
			g = null;
		}

		void Control2Temp() {
			foreach (Option option in m_DisplayedOptions) {
				if (option.m_GuiData != null) {
					option.m_GuiData.Control2Temp();
				}
			}
		}

		void InitializeComponent() {			
			this.m_Panel = new System.Windows.Forms.Panel();
			this.m_SplitterTreeOptions = new System.Windows.Forms.Splitter();
			this.m_TreeView = new System.Windows.Forms.TreeView();
			this.m_OptionControl = new OptionControl();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_ButtonOK = new System.Windows.Forms.Button();
			this.m_Panel.SuspendLayout();
			this.SuspendLayout();

			this.m_Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
            this.m_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_Panel.Controls.Add(this.m_SplitterTreeOptions);
            this.m_Panel.Controls.Add(this.m_TreeView);
            this.m_Panel.Controls.Add(this.m_OptionControl);
            this.m_Panel.Location = new System.Drawing.Point(4, 4);
            this.m_Panel.Name = "m_Panel";
            this.m_Panel.Size = new System.Drawing.Size(644, 380);
            this.m_Panel.TabIndex = 1;
            this.m_Panel.Resize += new System.EventHandler(this.m_Panel_Resize);

            this.m_SplitterTreeOptions.Location = new System.Drawing.Point(188, 0);
            this.m_SplitterTreeOptions.Name = "m_SplitterTreeOptions";
            this.m_SplitterTreeOptions.Size = new System.Drawing.Size(3, 378);
            this.m_SplitterTreeOptions.TabIndex = 5;
			this.m_SplitterTreeOptions.TabStop = false;			
            this.m_SplitterTreeOptions.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(m_SplitterTreeOptions_SplitterMoved);

            this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_TreeView.HideSelection = false;
            this.m_TreeView.ImageIndex = -1;
            this.m_TreeView.Location = new System.Drawing.Point(0, 0);
            this.m_TreeView.Name = "m_TreeView";
            this.m_TreeView.SelectedImageIndex = -1;
            this.m_TreeView.Size = new System.Drawing.Size(188, 378);
            this.m_TreeView.TabIndex = 2;
            this.m_TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_TreeView_AfterSelect);

			this.m_OptionControl.AutoScroll = true;
			this.m_OptionControl.BackColor = System.Drawing.SystemColors.Control;
            this.m_OptionControl.Location = new System.Drawing.Point(192, 0);
			this.m_OptionControl.Name = "m_OptionControl";
			this.m_OptionControl.Size = new System.Drawing.Size(452, 380);
			this.m_OptionControl.TabIndex = 4;

			this.m_ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.Location = new System.Drawing.Point(556, 392);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 6;
			this.m_ButtonCancel.Text = "Cancel";
			this.m_ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ButtonOK.Location = new System.Drawing.Point(468, 392);
			this.m_ButtonOK.Name = "m_ButtonOK";
			this.m_ButtonOK.TabIndex = 5;
			this.m_ButtonOK.Text = "OK";
			this.m_ButtonOK.Click += new System.EventHandler(this.m_ButtonOK_Click);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(652, 423);
			this.Controls.Add(this.m_ButtonOK);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_Panel);
			this.Name = "OptionsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.m_Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}		
		
		void m_TreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			FillOptionControl(((OptionTreeNode)e.Node).Options);
		}

        void m_SplitterTreeOptions_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Option panel starts 4 pixels right of the splitter's left edge (its 3-pixel width
            // plus a gap) and fills the rest; a splitter at 188 puts it at 192.
            int splitterXPos = m_SplitterTreeOptions.Location.X + 4;
            this.m_OptionControl.Location = new System.Drawing.Point(splitterXPos, 0);
			this.m_OptionControl.Size = new System.Drawing.Size(m_Panel.ClientRectangle.Width - splitterXPos, m_Panel.ClientRectangle.Height);
        }

        void m_Panel_Resize(object sender, System.EventArgs e)
        {
            int splitterXPos = m_SplitterTreeOptions.Location.X + 4;
            this.m_OptionControl.Location = new System.Drawing.Point(splitterXPos, 0);
			this.m_OptionControl.Size = new System.Drawing.Size(m_Panel.ClientRectangle.Width - splitterXPos, m_Panel.ClientRectangle.Height);
        }	   
		/// <summary>
		/// Temp2Data runs for every option with GUI data, not only the current page, so edits from
		/// earlier pages are applied too.
		/// </summary>
		void m_ButtonOK_Click(object sender, System.EventArgs e) {			
			Control2Temp(); // push last changes to temp data

			OptionService optionservice = (OptionService)ServiceProvider.GetService("OptionService");
			foreach(Option option in optionservice.Options) {
				if (option.m_GuiData != null) {
					option.m_GuiData.Temp2Data();
				}
			}
			
			Close();
		}
		
		System.Windows.Forms.TreeView    m_TreeView;
		OptionControl                    m_OptionControl;
        System.Windows.Forms.Panel       m_Panel;        
		System.Windows.Forms.Button       m_ButtonCancel;
		System.Windows.Forms.Button       m_ButtonOK;
		System.Windows.Forms.Splitter     m_SplitterTreeOptions;
		System.ComponentModel.Container components = null;
	}
}
