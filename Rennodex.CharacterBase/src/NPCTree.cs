/*
 * Shows the subfolders of the NPCs folder under the configured base data path as a tree, with
 * their character files, and carries edits made on the tree over to the file system. Each folder
 * node's Tag holds its full directory path and each character node's Tag the full path of its
 * .RENNODEXCharacter file. Image index 0 marks a folder and 1 a character. MouseDown selects the
 * right-clicked node, and the Popup and click handlers all work on the selected node: they act on
 * its Tag path on disk, then add, remove or retag nodes so that Tags keep matching disk paths.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace Rennodex.CharacterBase
{
	/// <summary>
	/// Zusammenfassung für NPCTree.
	/// </summary>
	internal class NPCTree : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Every node's Tag is a path string, and the handlers cast it to string without checks, so
		/// any node added to this view needs a string Tag.
		/// </summary>
		private System.Windows.Forms.TreeView m_TreeView;
		private System.Windows.Forms.ContextMenu m_ContextMenu;
		private System.Windows.Forms.MenuItem m_MenuNewNPC;
		private System.Windows.Forms.MenuItem m_MenuSeparator1;
		private System.Windows.Forms.MenuItem m_MenuCut;
		private System.Windows.Forms.MenuItem m_MenuCopy;
		private System.Windows.Forms.MenuItem m_MenuPaste;
		private System.Windows.Forms.MenuItem m_MenuDelete;
		private System.Windows.Forms.MenuItem m_MenuSep2;
		private System.Windows.Forms.MenuItem m_MenuProperties;
		private System.Windows.Forms.MenuItem m_MenuNewFolder;
		/// <summary>
		/// Folder nodes use image 0 and character nodes use image 1, as both image index and
		/// selected image index.
		/// </summary>
		private System.Windows.Forms.ImageList m_ImageList;
		private System.ComponentModel.IContainer components;
		public NPCTree()
		{
			//
			// Erforderlich für die Windows.Forms-Klassenzusammensetzung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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
		/// <summary>
		/// Recursively fills parent, whose Tag must be a directory path, with one node per
		/// subdirectory followed by one node per character file directly in that directory.
		/// Subfolders therefore come before characters among a node's children. For example, a
		/// folder holding subfolder A and file Bob.RENNODEXCharacter gets the children A (image 0)
		/// and Bob (image 1).
		/// </summary>
		private void FillDirectoryNode(TreeNode parent)
		{
			string[] serverpaths = System.IO.Directory.GetDirectories( (string)parent.Tag );

			foreach ( string sp in serverpaths )
			{
				// GetFileNameWithoutExtension drops everything from the last dot, so a folder
				// named v1.2 is labelled v1, while the Tag keeps the full path.
				TreeNode node = new TreeNode(System.IO.Path.GetFileNameWithoutExtension(sp), 0, 0);
				node.Tag = sp;
				// The child is filled before it is attached, so its whole subtree is built depth
				// first before it joins parent.
				FillDirectoryNode( node );
				parent.Nodes.Add( node );
			}
			{
				// The pattern keeps only character files, so other files in the folder get no
				// node.
				string[] characters = System.IO.Directory.GetFiles( (string)parent.Tag, "*.RENNODEXCharacter" );

				foreach ( string character in characters )
				{
					TreeNode node = new TreeNode(System.IO.Path.GetFileNameWithoutExtension(character),1,1);
					node.Tag = character;
					parent.Nodes.Add( node );
				}
			}
		}

		/// <summary>
		/// Any Tag whose extension is not exactly ".RENNODEXCharacter" counts as a folder. A folder
		/// whose name ends in that extension would be taken for a character.
		/// </summary>
		private bool IsDirectoryNode(TreeNode node)
		{
			return System.IO.Path.GetExtension( (string)node.Tag ) != ".RENNODEXCharacter";
		}

		/// <summary>
		/// Rebuilds the Tag of every descendant from its parent's Tag, keeping each file name.
		/// </summary>
		private void UpdateChildTags(TreeNode parent)
		{
			foreach ( TreeNode child in parent.Nodes )
			{
				// Paths are joined with a backslash. Example: when folder X\Old is renamed to
				// X\New, child X\Old\Bob.RENNODEXCharacter becomes X\New\Bob.RENNODEXCharacter,
				// and the recursive call then fixes the Tags of Bob's own children.
				child.Tag = (string)parent.Tag + "\\" + System.IO.Path.GetFileName( (string)child.Tag );
				UpdateChildTags( child );
			}
		}

		/// <summary>
		/// Returns a base name with no folder and no extension. It is the proposal itself if that
		/// file is free, otherwise "proposal (n)" with the smallest free n from 1 up. For example,
		/// if "New Character.RENNODEXCharacter" and "New Character (1).RENNODEXCharacter" exist, the result
		/// is "New Character (2)". Only files are checked, not folders of the same name.
		/// </summary>
		private string NextName(string dir, string proposal, string extension)
		{
			if (!System.IO.File.Exists( dir + "\\" + proposal + extension ))
			{
				return proposal;
			}

			int num = 0;
			string f;
			do
			{
				num++;
				f = String.Format( "{0}\\{1} ({2}){3}", dir, proposal, num.ToString(), extension );
			}
			while (System.IO.File.Exists( f ));

			return String.Format( "{0} ({1})", proposal, num.ToString() );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NPCTree));
			this.m_TreeView = new System.Windows.Forms.TreeView();
			this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_MenuNewNPC = new System.Windows.Forms.MenuItem();
			this.m_MenuNewFolder = new System.Windows.Forms.MenuItem();
			this.m_MenuSeparator1 = new System.Windows.Forms.MenuItem();
			this.m_MenuCut = new System.Windows.Forms.MenuItem();
			this.m_MenuCopy = new System.Windows.Forms.MenuItem();
			this.m_MenuPaste = new System.Windows.Forms.MenuItem();
			this.m_MenuDelete = new System.Windows.Forms.MenuItem();
			this.m_MenuSep2 = new System.Windows.Forms.MenuItem();
			this.m_MenuProperties = new System.Windows.Forms.MenuItem();
			this.m_ImageList = new System.Windows.Forms.ImageList(components);
			this.SuspendLayout();
			// 
			// m_TreeView
			// 
			this.m_TreeView.AllowDrop = true;
			this.m_TreeView.ContextMenu = this.m_ContextMenu;
			this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_TreeView.FullRowSelect = true;
			this.m_TreeView.ImageList = this.m_ImageList;
			this.m_TreeView.LabelEdit = true;
			this.m_TreeView.Location = new System.Drawing.Point(0, 0);
			this.m_TreeView.Name = "m_TreeView";
			this.m_TreeView.Size = new System.Drawing.Size(216, 504);
			this.m_TreeView.TabIndex = 0;
			this.m_TreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_TreeView_MouseDown);
			this.m_TreeView.DoubleClick += new System.EventHandler(this.m_TreeView_DoubleClick);
			this.m_TreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.m_TreeView_AfterLabelEdit);
			this.m_TreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_TreeView_ItemDrag);
			this.m_TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragDrop);
			// 
			// m_ContextMenu
			// 
			this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.m_MenuNewNPC,
																						  this.m_MenuNewFolder,
																						  this.m_MenuSeparator1,
																						  this.m_MenuCut,
																						  this.m_MenuCopy,
																						  this.m_MenuPaste,
																						  this.m_MenuDelete,
																						  this.m_MenuSep2,
																						  this.m_MenuProperties});
			this.m_ContextMenu.Popup += new System.EventHandler(this.m_ContextMenu_Popup);
			// 
			// m_MenuNewNPC
			// 
			this.m_MenuNewNPC.Index = 0;
			this.m_MenuNewNPC.Text = "New NPC...";
			this.m_MenuNewNPC.Click += new System.EventHandler(this.m_MenuNewNPC_Click);
			// 
			// m_MenuNewFolder
			// 
			this.m_MenuNewFolder.Index = 1;
			this.m_MenuNewFolder.Text = "New Folder";
			this.m_MenuNewFolder.Click += new System.EventHandler(this.m_MenuNewFolder_Click);
			// 
			// m_MenuSeparator1
			// 
			this.m_MenuSeparator1.Index = 2;
			this.m_MenuSeparator1.Text = "-";
			// 
			// m_MenuCut
			// 
			this.m_MenuCut.Index = 3;
			this.m_MenuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.m_MenuCut.Text = "Cut";
			this.m_MenuCut.Click += new System.EventHandler(this.m_MenuCut_Click);
			// 
			// m_MenuCopy
			// 
			this.m_MenuCopy.Index = 4;
			this.m_MenuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.m_MenuCopy.Text = "Copy";
			this.m_MenuCopy.Click += new System.EventHandler(this.m_MenuCopy_Click);
			// 
			// m_MenuPaste
			// 
			this.m_MenuPaste.Index = 5;
			this.m_MenuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.m_MenuPaste.Text = "Paste";
			this.m_MenuPaste.Click += new System.EventHandler(this.m_MenuPaste_Click);
			// 
			// m_MenuDelete
			// 
			this.m_MenuDelete.Index = 6;
			this.m_MenuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.m_MenuDelete.Text = "Delete";
			this.m_MenuDelete.Click += new System.EventHandler(this.m_MenuDelete_Click);
			// 
			// m_MenuSep2
			// 
			this.m_MenuSep2.Index = 7;
			this.m_MenuSep2.Text = "-";
			// 
			// m_MenuProperties
			// 
			this.m_MenuProperties.DefaultItem = true;
			this.m_MenuProperties.Index = 8;
			this.m_MenuProperties.Text = "Properties...";
			this.m_MenuProperties.Click += new System.EventHandler(this.m_MenuProperties_Click);
			// 
			// m_ImageList
			// 
			this.m_ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
			this.m_ImageList.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// NPCTree
			// 
			this.Controls.Add(this.m_TreeView);
			this.Name = "NPCTree";
			this.Size = new System.Drawing.Size(216, 504);
			this.Load += new System.EventHandler(this.NPCTree_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// Top-level nodes are the subfolders of the NPCs folder under General.BaseDataPath. Files
		/// lying directly in NPCs get no node, because only GetDirectories is called at this level.
		/// If the NPCs folder does not exist, GetDirectories throws.
		/// </summary>
		private void NPCTree_Load(object sender, System.EventArgs e)
		{
			ApplicationFramework.OptionService service = (ApplicationFramework.OptionService)
				ApplicationFramework.ServiceProvider.GetService( "OptionService" );

			string rootdir = (string)service.GetOption("General.BaseDataPath") + "\\NPCs";

			string[] dirs = System.IO.Directory.GetDirectories( rootdir );
			foreach ( string sp in dirs )
			{
				TreeNode node = new TreeNode(System.IO.Path.GetFileNameWithoutExtension(sp), 0, 0);
				node.Tag = sp;
				FillDirectoryNode( node );
				m_TreeView.Nodes.Add( node );
			}
		}

		private void m_TreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// A null Label means the user ended the edit without supplying a new text, so nothing
			// is moved or renamed.
			if (!e.CancelEdit && e.Label != null)
			{
				if ( IsDirectoryNode( e.Node ) )
				{
					// The new name is placed in the same parent directory as the old folder.
					System.IO.Directory.Move( (string)e.Node.Tag, System.IO.Path.GetDirectoryName( (string)e.Node.Tag ) + "\\" + e.Label );
					// GetDirectoryName of the old Tag still yields the parent folder, so the same
					// new path is rebuilt here. UpdateChildTags then rewrites every descendant's
					// Tag, which would otherwise still point into the old folder name.
					e.Node.Tag = System.IO.Path.GetDirectoryName( (string)e.Node.Tag ) + "\\" + e.Label;
					UpdateChildTags( e.Node );
				}
				else
				{
					// A character keeps its extension: renaming Bob to Ann moves
					// X\Bob.RENNODEXCharacter to X\Ann.RENNODEXCharacter. The label is used
					// exactly as typed.
					System.IO.File.Move( (string)e.Node.Tag, System.IO.Path.GetDirectoryName( (string)e.Node.Tag ) + "\\" + e.Label + ".RENNODEXCharacter" );
					e.Node.Tag = System.IO.Path.GetDirectoryName( (string)e.Node.Tag ) + "\\" + e.Label + ".RENNODEXCharacter";
				}
				e.Node.Text = e.Label;
			}
		}

		private void m_TreeView_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click behaves like Properties: it opens the selected character and does
			// nothing on a folder or when nothing is selected.
			m_MenuProperties_Click( null, null );
		}

		private void m_TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
		}

		private void m_TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}

		/// <summary>
		/// Creates a default character in the selected folder, or in the folder holding the
		/// selected character, and saves it under a free name. It then starts label editing so the
		/// user can rename it at once, and AfterLabelEdit turns that rename into a file move.
		/// </summary>
		private void m_MenuNewNPC_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null )
			{
				return;
			}
			if ( !IsDirectoryNode( node ) )
			{
				node = node.Parent;
			}

			BaseCharacter newnpc = CharacterFactory.CreateCharacter();
			// NextName checks the disk, not the tree. For example, if New Character is already
			// saved there, the new file is named New Character (1).
			string newname = NextName( (string)node.Tag, "New Character", ".RENNODEXCharacter" );
			newnpc.FilePath = (string)node.Tag + "\\" + newname + ".RENNODEXCharacter";
			// The file is written before the node is added, so the node appears only for a
			// character that has been saved.
			newnpc.Save( newnpc.FilePath );

			TreeNode newnode = new TreeNode(newname, 1, 1);
			newnode.Tag = newnpc.FilePath;
			node.Nodes.Add( newnode );
			node.Expand();

			newnode.BeginEdit();
		}

		/// <summary>
		/// Creates a folder named New Directory in the target folder and starts renaming it. If
		/// that folder already exists on disk, no second one is made: the first child node with
		/// that text is selected and put into edit mode instead, and if no such child exists,
		/// nothing happens.
		/// </summary>
		private void m_MenuNewFolder_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node != null )
			{
				// On a character node, the new folder goes into the folder that contains it.
				if ( !IsDirectoryNode( node ) )
				{
					node = node.Parent;
				}
				string path = (string)node.Tag;

				if ( System.IO.Directory.Exists( path + "\\New Directory" ) )
				{
					TreeNode iterdir = node.FirstNode;

					while( iterdir != null )
					{
						if (iterdir.Text == "New Directory" )
						{
							node.Expand();

							m_TreeView.SelectedNode = iterdir;
							iterdir.BeginEdit();
							return;
						}
						iterdir = iterdir.NextNode;
					}
				}
				else
				{
					System.IO.Directory.CreateDirectory( path + "\\New Directory" );

					TreeNode newdir = new TreeNode("New Directory", 0, 0);
					newdir.Tag = path + "\\New Directory";
					node.Nodes.Add( newdir );
					node.Expand();
					m_TreeView.SelectedNode = newdir;
					newdir.BeginEdit();
				}
			}
		}

		private void m_MenuCut_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null )
			{
				return;
			}
			if ( IsDirectoryNode( node ) )
			{
				return;
			}

			// The character is loaded and put on the clipboard before its file is deleted, so a
			// paste can save it again. When loading returns null, the file and node are kept.
			BaseCharacter npc = CharacterFactory.LoadCharacter( (string)node.Tag );
			if (npc != null)
			{
				ArrayList al = new ArrayList();
				al.Add( npc );
				// Stores an ArrayList of characters under BaseCharacter.ClipboardFormat, which is
				// the shape Paste reads back.
				System.Windows.Forms.Clipboard.SetDataObject( new DataObject( BaseCharacter.ClipboardFormat, al ) );
			}
			else
			{
				return;
			}
			
			// From here on the character exists only on the clipboard until it is pasted.
			File.Delete( (string)node.Tag );
			node.Parent.Nodes.Remove( node );
		}

		private void m_MenuCopy_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null )
			{
				return;
			}
			if ( IsDirectoryNode( node ) )
			{
				return;
			}

			// Works like Cut but leaves the file and node in place; if loading returns null, the
			// clipboard is left unchanged.
			BaseCharacter npc = CharacterFactory.LoadCharacter( (string)node.Tag );
			if (npc != null)
			{
				ArrayList al = new ArrayList();
				al.Add( npc );
				System.Windows.Forms.Clipboard.SetDataObject( new DataObject( BaseCharacter.ClipboardFormat, al ) );
			}
		}

		/// <summary>
		/// Saves each character on the clipboard as a new file in the target folder, named after
		/// the character's Name and made unique by NextName.
		/// </summary>
		private void m_MenuPaste_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null )
			{
				return;
			}
			if ( !IsDirectoryNode( node ) )
			{
				node = node.Parent;
			}

			System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();

			if ( data != null && data.GetDataPresent( BaseCharacter.ClipboardFormat ) )
			{
				object item = data.GetData( BaseCharacter.ClipboardFormat );
				// The clipboard data is cast to ArrayList, the shape that Cut and Copy store.
				ArrayList chars = (System.Collections.ArrayList)item;

				foreach ( BaseCharacter npc in chars )
				{
					string newname = NextName( (string)node.Tag, npc.Name, ".RENNODEXCharacter" );
					npc.FilePath = (string)node.Tag + "\\" + newname + ".RENNODEXCharacter";
					// Each file is saved before the next iteration calls NextName, so two pasted
					// characters with the same Name get distinct files, for example Bob and Bob
					// (1).
					npc.Save( npc.FilePath );

					TreeNode newnode = new TreeNode(newname, 1, 1);
					newnode.Tag = npc.FilePath;
					node.Nodes.Add( newnode );
				}
				node.Expand();
			}
		}

		/// <summary>
		/// After confirmation, deletes on disk first and then removes the node. A folder is deleted
		/// recursively together with all of its subfolders and character files.
		/// </summary>
		private void m_MenuDelete_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null )
			{
				return;
			}
			if ( IsDirectoryNode( node ) )
			{
				System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show( m_TreeView, "Deleting a directory also deletes all subdirectories and contained NPCs irreversably!\nAre you sure to delete?", "Delete Directory", System.Windows.Forms.MessageBoxButtons.OKCancel);
				if (result == DialogResult.OK)
				{
					Directory.Delete( (string)node.Tag, true );
					// Top-level folder nodes have no parent node, so they are removed from the
					// view's own node collection.
					if (node.Parent == null)
					{
						m_TreeView.Nodes.Remove( node );
					}
					else
					{
						node.Parent.Nodes.Remove( node );
					}
				}
			}
			else
			{
				System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show( m_TreeView, "Are you sure to delete the NPC?", "Delete NPC", System.Windows.Forms.MessageBoxButtons.OKCancel);
				if (result == DialogResult.OK)
				{
					File.Delete( (string)node.Tag );
					node.Parent.Nodes.Remove( node );
				}
			}
		}

		/// <summary>
		/// Passes the character's file path to the window manager's application frame to open;
		/// folders and an empty selection are ignored.
		/// </summary>
		private void m_MenuProperties_Click(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null || IsDirectoryNode(node) )
			{
				return;
			}

			ApplicationFramework.IWindowManager wm = (ApplicationFramework.IWindowManager)
				ApplicationFramework.ServiceProvider.GetService( "WindowManager");

			wm.ApplicationFrame.OpenFile( (string)node.Tag );
		}

		/// <summary>
		/// Sets which items are enabled to suit the selected node just before the menu appears.
		/// </summary>
		private void m_ContextMenu_Popup(object sender, System.EventArgs e)
		{
			TreeNode node = m_TreeView.SelectedNode;

			if ( node == null )
			{
				m_MenuNewNPC.Enabled = false;
				m_MenuNewFolder.Enabled = true;
				m_MenuCut.Enabled = false;
				m_MenuCopy.Enabled = false;
				m_MenuDelete.Enabled = false;
				m_MenuProperties.Enabled = false;
				m_MenuPaste.Enabled = false;
				return;
			}
			bool isdir = IsDirectoryNode( node );

			m_MenuNewNPC.Enabled = true;
			m_MenuNewFolder.Enabled = true;
			m_MenuCut.Enabled = !isdir;
			m_MenuCopy.Enabled = !isdir;
			m_MenuDelete.Enabled = true;
			m_MenuProperties.Enabled = !isdir;

			// Paste depends only on whether the clipboard holds data in the character format, for
			// folders and characters alike, because Paste falls back to the character's folder.
			m_MenuPaste.Enabled = System.Windows.Forms.Clipboard.ContainsData( BaseCharacter.ClipboardFormat );
		}

		private void m_TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click first moves the selection to the node under the pointer, because every
			// menu handler acts on SelectedNode. Over empty space GetNodeAt returns null, which
			// clears the selection and gives the menu its no-selection state.
			if (e.Button == MouseButtons.Right)
			{
				// select right clicked node
				m_TreeView.SelectedNode = m_TreeView.GetNodeAt( e.X, e.Y );
			}
		}

		#endregion
	}
}
