namespace Rennodex.CharacterBase {
  using System;
  using System.Drawing;
  using System.Collections;
  using System.ComponentModel;
  using System.Windows.Forms;
  using ApplicationFramework;

  /// <summary>
  /// The main user control that lists character and the lists that contain
  /// these characters.
  /// </summary>
  public class CharacterTreeView : System.Windows.Forms.UserControl {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The list whose data this tree view displays
    /// </summary>
    protected CharacterList m_CharacterList;

    #region Tree View

    /// <summary>
    /// The TreeView containing the characters and character lists.
    /// </summary>
    protected TreeView m_TreeView;

    /// <summary>
    /// The context menu for the tree view.
    /// </summary>
    private ContextMenu m_ContextMenu;

    #region nodes

    /// <summary>
    /// A node within the tree to hold characters.
    /// </summary>
    internal class CharacterNode : TreeNode, IDisposable {
      /// <summary>
      /// The character this node is displaying
      /// </summary>
      protected BaseCharacter m_Character;

      /// <summary>
      /// Initializes a new instance of the <see cref="CharacterNode"/> class.
      /// </summary>
      /// <param name="c">The character to display.</param>
      public CharacterNode(BaseCharacter c) {
        // The setter both subscribes to Changed and sets the label, so a node built here is live
        // from the start.
        Character = c;
      }


      /// <summary>
      /// Gets or sets the character being represented by this node
      /// </summary>
      /// <value>The character.</value>
      public BaseCharacter Character {
        get { return m_Character; }
        set {
          // Unhook from the old character first so a reassigned node stops reacting to the
          // character it no longer shows.
          if (m_Character != null) {
            m_Character.Changed -= new CharacterChangedEvent(this.CharacterChanged);
          }

          m_Character = value;

          // A null character leaves the node unsubscribed and keeps its previous text.
          if (m_Character != null) {
            m_Character.Changed += new CharacterChangedEvent(this.CharacterChanged);
            this.UpdateNode();
          }
        }
      } // end public BaseCharacter Character

      /// <summary>
      /// Cleans up any resources being used.
      /// </summary>
      public void Dispose() {
        // Character events keep this node alive and updating until it unsubscribes, so every node
        // removed from the tree must be disposed first.
        if (m_Character != null) {
          m_Character.Changed -= new CharacterChangedEvent(this.CharacterChanged);
        }
      }

      /// <summary>
      /// Updates the node.
      /// </summary>
      protected void CharacterChanged(
        object sender, 
        CharacterChangedEventArgs e) {
        // Only changes to the INFO section can alter the name, so other sections do not relabel
        // the node.
        if (e.Section == "INFO") {
          UpdateNode();
        }
      }

      /// <summary>
      /// Updates the node.
      /// </summary>
      protected void UpdateNode() {
        if (m_Character != null) {
          Text = m_Character.Name;
        }
      }
    } // end internal class CharacterNode : TreeNode, IDisposable

    /// <summary>
    /// A node within the tree to hold character lists
    /// </summary>
    internal class CharacterListNode : TreeNode, IDisposable {
      /// <summary>
      /// the list of characters this node is displaying
      /// </summary>
      protected CharacterList m_CharacterList;
      /// <summary>
      /// Whether this node was expanded in the last tree refresh
      /// </summary>
      protected bool m_WasExpanded;

      /// <summary>
      /// Initializes a new instance of the <see cref="CharacterListNode"/> class.
      /// </summary>
      /// <param name="cl">The CharacterList to be displayed in this node.</param>
      public CharacterListNode(CharacterList cl) {
        // Set before the CharacterList setter runs, because that setter builds the child nodes
        // straight away.
        m_WasExpanded = false;
        this.CharacterList = cl;
      }

      /// <summary>
      /// Gets or sets the character list being represented by this node
      /// </summary>
      /// <value>The character list.</value>
      public CharacterList CharacterList {
        get { return m_CharacterList; }
        set {
          if (m_CharacterList != null) {
            m_CharacterList.Changed -= new CharacterListEventHandler(this.CharacterListChanged);
          }

          // The node is rebuilt from the new list before it subscribes, so no list event can
          // arrive halfway through filling the children.
          m_CharacterList = value;
          this.UpdateNode();

          if (m_CharacterList != null) {
            m_CharacterList.Changed += new CharacterListEventHandler(this.CharacterListChanged);
          }
        }
      } // end public CharacterList CharacterList 

      /// <summary>
      /// Cleans up any resources being used.
      /// </summary>
      public void Dispose() {
        if (m_CharacterList != null) {
          m_CharacterList.Changed -= new CharacterListEventHandler(this.CharacterListChanged);
        }
      }


      /// <summary>
      /// Updates the node.
      /// </summary>
      protected void UpdateNode() {
        // Only the text is guarded; the loops below read the list anyway, so a null list throws
        // here.
        if (m_CharacterList != null) {
          Text = m_CharacterList.Name;
        }

        // Existing children are disposed and cleared, so each call rebuilds the sub-lists and
        // characters. Sub-lists always come before characters.
        foreach (IDisposable o in Nodes) {
          o.Dispose();
        }

        Nodes.Clear();

        foreach (CharacterList list in m_CharacterList.CharacterLists) {
          Nodes.Add(new CharacterListNode(list));
        }

        foreach (BaseCharacter character in m_CharacterList.Characters) {
          Nodes.Add(new CharacterNode(character));
        } 
      }

      /// <summary>
      /// Called when the character list changes
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="CharacterListEventArgs"/> instance containing the event data.</param>
      protected void CharacterListChanged(
        object sender,
        CharacterListEventArgs e
        ) {
        // DataChanged rebuilds through UpdateNode, which replaces the children.
        switch (e.EventType) {
          case CharacterListEventType.DataChanged:
            this.UpdateNode();
            break;
          case CharacterListEventType.CharacterAdded:
            Nodes.Add(new CharacterNode(e.Character));
            break;
          case CharacterListEventType.CharacterRemoved:
            // Matches on reference equality with the event's character, so only that exact
            // instance loses its node.
            foreach (TreeNode o in this.Nodes) {
              if (o is CharacterNode) {
                if (((CharacterNode)o).Character == e.Character) {
                  ((CharacterNode)o).Dispose();
                  this.Nodes.Remove(o);
                }
              }
            }
            break;
          case CharacterListEventType.ListAdded:
            Nodes.Add(new CharacterListNode(e.CharacterList));
            break;
          case CharacterListEventType.ListRemoved:
            // Matches on the same list instance, disposing the node so it drops its list
            // subscription.
            foreach (TreeNode o in this.Nodes) {
              if (o is CharacterListNode) {
                if (((CharacterListNode)o).CharacterList == e.CharacterList) {
                  ((CharacterListNode)o).Dispose();
                  this.Nodes.Remove(o);
                }
              }
            }
            break;
        }
      }
    } // end internal class CharacterListNode : TreeNode

    #endregion
    #endregion

    #region Menu Items

    /// <summary>
    /// Menuitem for editing
    /// </summary>
    private MenuItem MenuEdit;

    /// <summary>
    /// Menu item for creating a new list.
    /// </summary>
    private MenuItem MenuNewCharacterList;

    /// <summary>
    /// Menu item for creating a new NPC
    /// </summary>
    private MenuItem MenuNewCharacter;

    /// <summary>
    /// A separator for the menu items
    /// </summary>
    private MenuItem menuItem4;

    /// <summary>
    /// Menu item for cutting
    /// </summary>
    private MenuItem MenuCut;

    /// <summary>
    /// Menu item for copying
    /// </summary>
    private MenuItem MenuCopy;

    /// <summary>
    /// Menu item for pasting
    /// </summary>
    private MenuItem MenuPaste;

    /// <summary>
    /// Menu item for deleting Objects within the tree.
    /// </summary>
    private MenuItem MenuDelete;

    #endregion
    #region Public Interface

    /// <summary>
    /// Initializes a new instance of the <see cref="CharacterTreeView"/> class.
    /// </summary>
    public CharacterTreeView() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
    }


    /// <summary>
    /// Gets or sets the list of characters to be displayed
    /// </summary>
    /// <value>The list of Characters and Lists thereof</value>
    public CharacterList CharacterList {
      // The root list itself gets no node; its sub-lists and characters become the top-level
      // nodes.
      get { return m_CharacterList; }
      set {
        // The old root is unhooked before the swap so its events stop reaching this control.
        if (m_CharacterList != null) {
          m_CharacterList.Changed -= new CharacterListEventHandler(this.CharacterListChanged);
        }

        m_CharacterList = value;
        // Filled before subscribing. The existing top-level nodes are cleared first, so a
        // reassignment replaces what is already shown.
        this.ClearTree();
        this.UpdateTree();

        if (m_CharacterList != null) {
          m_CharacterList.Changed += new CharacterListEventHandler(this.CharacterListChanged);
        }
      }
    } // end public CharacterList CharacterList 
    #endregion

    #region Private/Protected Interface

    /// <summary>
    /// Removes the tree view items.
    /// </summary>
    protected void ClearTree() {
      // Only the top-level nodes are disposed here; nested nodes keep their subscriptions until
      // their own parent node disposes them.
      foreach (IDisposable o in m_TreeView.Nodes) {
        o.Dispose();
      }

      m_TreeView.Nodes.Clear();
    }

    /// <summary>
    /// Updates the tree view display.
    /// </summary>
    protected void UpdateTree() {
      // A null root leaves the tree as it is.
      if (m_CharacterList == null) {
        return;
      }

      // Same order as the nested nodes: sub-lists first, then characters.
      foreach (CharacterList list in m_CharacterList.CharacterLists) {
        m_TreeView.Nodes.Add(new CharacterListNode(list));
      }

      foreach (BaseCharacter character in m_CharacterList.Characters) {
        m_TreeView.Nodes.Add(new CharacterNode(character));
      }      
    }

    /// <summary>
    /// Called when the character list changes
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="CharacterListEventArgs"/> instance containing the event data.</param>
    protected void CharacterListChanged(object sender, CharacterListEventArgs e) {
      // The root has no DataChanged branch, so a data change on the root list does not rebuild the
      // top level.
      switch (e.EventType) {
        case CharacterListEventType.CharacterAdded:
          m_TreeView.Nodes.Add(new CharacterNode(e.Character));
          break;
        case CharacterListEventType.CharacterRemoved:
          foreach (TreeNode o in m_TreeView.Nodes) {
            if (o is CharacterNode) {
              if (((CharacterNode)o).Character == e.Character) {
                ((CharacterNode)o).Dispose();
                m_TreeView.Nodes.Remove(o);
              }
            }
          }
          break;
        case CharacterListEventType.ListAdded:
          // A list still carrying the default name from MenuNewCharacterList_Click goes straight
          // into label editing so the user can name it. Any list that happens to be named "New
          // List" does the same.
          CharacterListNode node = new CharacterListNode(e.CharacterList);

          m_TreeView.Nodes.Add(node);

          if (node.Text == "New List") {
            node.BeginEdit();
          }
          break;
        case CharacterListEventType.ListRemoved:
          foreach (TreeNode o in m_TreeView.Nodes) {
            if (o is CharacterListNode) {
              if (((CharacterListNode)o).CharacterList == e.CharacterList) {
                ((CharacterListNode)o).Dispose();
                m_TreeView.Nodes.Remove(o);
              }
            }
          }
          break;
      }
    } // end protected void CharacterListChanged

    #endregion

    #region Windows Designer Code Region

    /// <summary>
    /// Disposes the specified disposing.
    /// </summary>
    /// <param name="disposing">Whether this is the disposing or finalize call</param>
    protected override void Dispose(bool disposing) {
      // Top-level nodes are cleared and the root unhooked before base disposal, so no list event
      // reaches a disposed tree view.
      if (disposing) {
        ClearTree();

        if (m_CharacterList != null) {
          m_CharacterList.Changed -= new CharacterListEventHandler(this.CharacterListChanged);
        }

        if (components != null) {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// <para>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </para>
    /// </summary>
    private void InitializeComponent() {
      this.m_TreeView = new System.Windows.Forms.TreeView();
      this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
      this.MenuEdit = new System.Windows.Forms.MenuItem();
      this.MenuNewCharacter = new System.Windows.Forms.MenuItem();
      this.MenuNewCharacterList = new System.Windows.Forms.MenuItem();
      this.menuItem4 = new System.Windows.Forms.MenuItem();
      this.MenuCut = new System.Windows.Forms.MenuItem();
      this.MenuCopy = new System.Windows.Forms.MenuItem();
      this.MenuPaste = new System.Windows.Forms.MenuItem();
      this.MenuDelete = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // m_TreeView
      // 
      this.m_TreeView.AllowDrop = true;
      this.m_TreeView.ContextMenu = this.m_ContextMenu;
      this.m_TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_TreeView.HideSelection = false;
      this.m_TreeView.ImageIndex = -1;
      this.m_TreeView.LabelEdit = true;
      this.m_TreeView.Location = new System.Drawing.Point(0, 0);
      this.m_TreeView.Name = "m_TreeView";
      this.m_TreeView.SelectedImageIndex = -1;
      this.m_TreeView.Size = new System.Drawing.Size(268, 416);
      this.m_TreeView.TabIndex = 0;
      this.m_TreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_TreeView_MouseDown);
      this.m_TreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragOver);
      this.m_TreeView.DoubleClick += new System.EventHandler(this.m_TreeView_DoubleClick);
      this.m_TreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.m_TreeView_AfterLabelEdit);
      this.m_TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragEnter);
      this.m_TreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_TreeView_ItemDrag);
      this.m_TreeView.DragLeave += new System.EventHandler(this.m_TreeView_DragLeave);
      this.m_TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_TreeView_DragDrop);
      // 
      // m_ContextMenu
      // 
      this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuEdit,
            this.MenuNewCharacter,
            this.MenuNewCharacterList,
            this.menuItem4,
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
      // MenuNewCharacter
      // 
      this.MenuNewCharacter.Index = 1;
      this.MenuNewCharacter.Shortcut = System.Windows.Forms.Shortcut.Ins;
      this.MenuNewCharacter.Text = "New Character";
      this.MenuNewCharacter.Click += new System.EventHandler(this.MenuNewCharacter_Click);
      // 
      // MenuNewCharacterList
      // 
      this.MenuNewCharacterList.Index = 2;
      this.MenuNewCharacterList.Text = "New &List";
      this.MenuNewCharacterList.Click += new System.EventHandler(this.MenuNewCharacterList_Click);
      // 
      // menuItem4
      // 
      this.menuItem4.Index = 3;
      this.menuItem4.Text = "-";
      // 
      // MenuCut
      // 
      this.MenuCut.Index = 4;
      this.MenuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
      this.MenuCut.Text = "Cu&t";
      this.MenuCut.Click += new System.EventHandler(this.MenuCut_Click);
      // 
      // MenuCopy
      // 
      this.MenuCopy.Index = 5;
      this.MenuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
      this.MenuCopy.Text = "&Copy";
      this.MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
      // 
      // MenuPaste
      // 
      this.MenuPaste.Index = 6;
      this.MenuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
      this.MenuPaste.Text = "&Paste";
      this.MenuPaste.Click += new System.EventHandler(this.MenuPaste_Click);
      // 
      // MenuDelete
      // 
      this.MenuDelete.Index = 7;
      this.MenuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
      this.MenuDelete.Text = "&Delete";
      this.MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
      // 
      // CharacterTreeView
      // 
      this.Controls.Add(this.m_TreeView);
      this.Name = "CharacterTreeView";
      this.Size = new System.Drawing.Size(268, 416);
      this.ResumeLayout(false);

    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Handles the Popup event of the context menu.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void m_ContextMenu_Popup(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// Handles the DoubleClick event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void m_TreeView_DoubleClick(object sender, System.EventArgs e) {
      // A double-click acts exactly like the Edit menu item on the selected node.
      MenuEdit_Click(sender, e);
    }

    /// <summary>
    /// Handles the Click event of the MenuEdit control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuEdit_Click(object sender, System.EventArgs e) {
      TreeNode n = m_TreeView.SelectedNode;

      if (n != null) {

        // A character opens its editor; a list node is renamed in place, and the new name is
        // applied in AfterLabelEdit.
        if (n is CharacterNode) {
          ((CharacterNode)n).Character.Edit();
        } else {
          n.BeginEdit();
        }

      }
    }

    /// <summary>
    /// Handles the Click event of the MenuNewCharacter control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuNewCharacter_Click(object sender, System.EventArgs e) {
      // Target list: the root when nothing is selected, the parent list of a selected character,
      // or the selected list itself.
      TreeNode n = m_TreeView.SelectedNode;
      CharacterList list = null;

      if (n == null) {
        list = m_CharacterList;
      } else if (n is CharacterNode) {
        if (n.Parent == null) {
          list = m_CharacterList;
        } else {
          // A character node with a parent always sits under a CharacterListNode, because only
          // those nodes receive child nodes.
          list = ((CharacterListNode)n.Parent).CharacterList;
        }
      } else {
        list = ((CharacterListNode)n).CharacterList;
      }

      BaseCharacter character = CharacterFactory.CreateCharacter();
      // Added before Edit so the new node is already in the tree while the editor is open.
      list.Add(character);
      
      character.Edit();
    }

    /// <summary>
    /// Handles the Click event of the MenuNewCharacterList control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuNewCharacterList_Click(object sender, System.EventArgs e) {
      TreeNode n = m_TreeView.SelectedNode;
      CharacterList list = null;

      if (n == null) {
        list = m_CharacterList;
      } else if (n is CharacterNode) {
        if (n.Parent == null) {
          list = m_CharacterList;
        } else {
          list = ((CharacterListNode)n.Parent).CharacterList;
        }
      } else {
        list = ((CharacterListNode)n).CharacterList;
      }

      // The name must be set before Add, because the ListAdded handler checks this text to start
      // label editing.
      CharacterList newList = new CharacterList();
      newList.Name = "New List";

      list.Add(newList);
    }

    /// <summary>
    /// Handles the Click event of the MenuCut control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuCut_Click(object sender, System.EventArgs e) {
      TreeNode n = m_TreeView.SelectedNode;

      if (n == null) {
        return;
      }

      // Only characters can be cut; a selected list does nothing.
      if (n is CharacterNode) {
        ArrayList characters = new ArrayList();
        // Cut puts the instance itself on the clipboard, unlike copy, which puts a clone.
        characters.Add(((CharacterNode)n).Character);

        Clipboard.SetDataObject(
          new DataObject(BaseCharacter.ClipboardFormat, characters)
          );

        CharacterList list = null;

        // n has already been checked for null and is a CharacterNode here, so only the parent test
        // decides the list.
        if (n == null) {
          list = m_CharacterList;
        } else if (n is CharacterNode) {
          if (n.Parent == null) {
            list = m_CharacterList;
          } else {
            list = ((CharacterListNode)n.Parent).CharacterList;
          }
        } else {
          list = ((CharacterListNode)n).CharacterList;
        }

        // Removing the character raises CharacterRemoved, and that handler disposes and removes
        // the node.
        list.Remove(((CharacterNode)n).Character);
      }
    }

    /// <summary>
    /// Handles the Click event of the MenuCopy control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuCopy_Click(object sender, System.EventArgs e) {
      TreeNode n = m_TreeView.SelectedNode;

      if (n == null) {
        return;
      }

      if (n is CharacterNode) {
        ArrayList characters = new ArrayList();
        // A clone goes on the clipboard, so later edits to the original do not change what is
        // pasted.
        characters.Add(((CharacterNode)n).Character.Clone());

        Clipboard.SetDataObject(
          new DataObject(BaseCharacter.ClipboardFormat, characters)
          );
      }
    }

    /// <summary>
    /// Handles the Click event of the MenuPaste control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuPaste_Click(object sender, System.EventArgs e) {
      IDataObject data = Clipboard.GetDataObject();

      // Pastes nothing unless the clipboard holds the character format.
      if (data.GetDataPresent(BaseCharacter.ClipboardFormat)) {
        TreeNode n = m_TreeView.SelectedNode;
        CharacterList list = null;

        if (n == null) {
          list = m_CharacterList;
        } else if (n is CharacterNode) {
          if (n.Parent == null) {
            list = m_CharacterList;
          } else {
            list = ((CharacterListNode)n.Parent).CharacterList;
          }
        } else {
          list = ((CharacterListNode)n).CharacterList;
        }

        if (list != null) {
          object o = data.GetData(BaseCharacter.ClipboardFormat);
          // The data is assumed to be the ArrayList that cut, copy or drag put there. A clone of
          // each is added, so every paste adds separate objects.
          ArrayList characters = (ArrayList)o;

          foreach (BaseCharacter c in characters) {
            list.Add((BaseCharacter)c.Clone());
          }
        }
      }
    }

    /// <summary>
    /// Handles the Click event of the MenuDelete control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void MenuDelete_Click(object sender, System.EventArgs e) {
      // A list node is removed from its parent list, or from the root when it is top-level.
      TreeNode n = m_TreeView.SelectedNode;
      CharacterList list = null;

      if (n == null) {
        return;
      }

      if (n is CharacterNode) {
        if (n.Parent == null) {
          list = m_CharacterList;
        } else {
          list = ((CharacterListNode)n.Parent).CharacterList;
        }

        list.Remove(((CharacterNode)n).Character);
      } else {
        if (n.Parent == null) {
          list = m_CharacterList;
        } else {
          list = ((CharacterListNode)n.Parent).CharacterList;
        }

        list.Remove(((CharacterListNode)n).CharacterList);
      }
    }

    /// <summary>
    /// Handles the MouseDown event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
    private void m_TreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
      if (e.Button == System.Windows.Forms.MouseButtons.Right) {
        // A right-click selects the node under the cursor, or clears the selection on empty space,
        // before the context menu opens.
        m_TreeView.SelectedNode = m_TreeView.GetNodeAt(e.X, e.Y);
      }
    }

    /// <summary>
    /// Handles a label edit, changing the name of the object.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="NodeLabelEditEventArgs"/> instance containing the event data.</param>
    private void m_TreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
      // A null label means the user left the text unchanged, so the name is kept as it is.
      if (e.Label == null || e.CancelEdit) {
        return;
      }

      // The node text is not set here; the tree view applies the accepted label itself.
      if (e.Node is CharacterNode) {
        ((CharacterNode)e.Node).Character.Name = e.Label;
      } else {
        ((CharacterListNode)e.Node).CharacterList.Name = e.Label;
      }
    }

    /// <summary>
    /// Handles the ItemDrag event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ItemDragEventArgs"/> instance containing the event data.</param>
    private void m_TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
      if (e.Item is CharacterNode) {
        ArrayList characters = new ArrayList();
        // The drag carries a clone and the source is never removed, so even though the effect is
        // Move, the result is a copy.
        characters.Add(((CharacterNode)e.Item).Character.Clone());

        DoDragDrop(
          new DataObject(BaseCharacter.ClipboardFormat, characters),
          DragDropEffects.Move
          );
      }
    }

    /// <summary>
    /// Handles the DragDrop event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void m_TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
      IDataObject data = e.Data;

      if (data.GetDataPresent(BaseCharacter.ClipboardFormat)) {
        // Drop coordinates are taken from the live mouse position, converted from screen
        // coordinates to tree coordinates.
        TreeNode n = m_TreeView.GetNodeAt(m_TreeView.PointToClient(Control.MousePosition));
        CharacterList list = null;

        // Same target rule as paste: empty space means root, a character means its parent list, a
        // list means itself.
        if (n == null) {
          list = m_CharacterList;
        } else if (n is CharacterNode) {
          if (n.Parent == null) {
            list = m_CharacterList;
          } else {
            list = ((CharacterListNode)n.Parent).CharacterList;
          }
        } else {
          list = ((CharacterListNode)n).CharacterList;
        }

        if (list != null) {
          object o = data.GetData(BaseCharacter.ClipboardFormat);
          ArrayList characters = (ArrayList)o;

          foreach (BaseCharacter c in characters) {
            list.Add(c);
          }

          // Setting Move tells the drag source the drop took effect.
          e.Effect = DragDropEffects.Move;
        }
      }
    }

    /// <summary>
    /// Handles the DragEnter event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void m_TreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
      // Only drags in the character format are accepted; anything else shows the no-drop cursor.
      e.Effect = e.Data.GetDataPresent(BaseCharacter.ClipboardFormat) ? DragDropEffects.Move : DragDropEffects.None;
    }

    /// <summary>
    /// Handles the DragLeave event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void m_TreeView_DragLeave(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// Handles the DragOver event of the m_TreeView control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    private void m_TreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
      e.Effect = e.Data.GetDataPresent(BaseCharacter.ClipboardFormat) ? DragDropEffects.Move : DragDropEffects.None;
    }
    #endregion
  }

} // end namespace Rennodex.CharacterBase
