/*
 * Shows a CharacterList as rows of a WinForms ListView and keeps the rows in step with it. Setting
 * CharacterList subscribes to the list's Changed event. Each row is a CharacterItem that
 * subscribes to its own character's Changed event and keeps its portrait thumbnails in the view's
 * shared image lists. New, Load, Cut, Paste, Delete and drag-and-drop all call Add or Remove on
 * m_CharacterList, and the rows change when the list reports the change. The Mode picks the column
 * order and the drag effects, and DragEnter must run before DragOver and DragDrop because it sets
 * m_DropAllowed.
 */
using Rennodex;
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ApplicationFramework;


namespace Rennodex.CharacterBase
{
    /// <summary>
    /// A UserControl that wraps one docked ListView. Outside code reads the selection through
    /// SelectedCharacters, OtherCharacters and SelectedCount, not through the inner list.
    /// </summary>
    public class CharacterListView : System.Windows.Forms.UserControl
    {
        #region Members

            /// <summary>
            /// Raised after the inner list's selection changes, with this control as the sender.
            /// </summary>
            public event System.EventHandler SelectionChanged;
            /// <summary>
            /// The list on show, which is null until CharacterList is set. The menu and drag
            /// handlers call Add and Remove on it directly.
            /// </summary>
            protected CharacterList         m_CharacterList;
            /// <summary>
            /// Docked to fill the control from 0,0, so a point converted with this control's
            /// PointToClient also fits the list.
            /// </summary>
            protected System.Windows.Forms.ListView         m_ListView;
            /// <summary>
            /// Picks the column order in the Mode setter and the effect rules in
            /// GetDragDropEffects.
            /// </summary>
            protected CharacterListViewMode m_Mode;
            /// <summary>
            /// Set on each DragEnter from whether the data carries the character format.
            /// GetDragDropEffects returns None while it is false.
            /// </summary>
            protected bool                  m_DropAllowed;
            /// <summary>
            /// The built-in menu. OnContextMenuChanged falls back to it when the control's own
            /// ContextMenu is cleared.
            /// </summary>
            private System.Windows.Forms.ContextMenu m_ContextMenu;
            /// <summary>
            /// Holds the 32x32 thumbnails. CharacterItem keeps it index-aligned with
            /// m_SmallImageList, so one ImageIndex serves both views.
            /// </summary>
            private System.Windows.Forms.ImageList m_LargeImageList;
            private System.Windows.Forms.ImageList m_SmallImageList;
            /// <summary>
            /// The column headers are kept as fields so the Mode setter can add the same header
            /// objects back in another order.
            /// </summary>
            private System.Windows.Forms.ColumnHeader ColumnName;
            private System.Windows.Forms.ColumnHeader ColumnInjury;
            private System.Windows.Forms.ColumnHeader ColumnFatigue;
            private System.Windows.Forms.ColumnHeader ColumnBloodloss;
            private System.Windows.Forms.ColumnHeader ColumnState;
            private System.Windows.Forms.ColumnHeader ColumnWeight;
            private System.Windows.Forms.ColumnHeader ColumnInitiative;
            /// <summary>
            /// The MergeOrder values of these items fall in spaced groups (1000s, 8000s, 100000s).
            /// Items from the merged "Character" menu are placed by their own MergeOrder before,
            /// between or after these groups.
            /// </summary>
            private System.Windows.Forms.MenuItem m_MenuEdit;
            private System.Windows.Forms.MenuItem m_MenuNew;
            private System.Windows.Forms.MenuItem m_MenuCCPDSep;
            private System.Windows.Forms.MenuItem m_MenuCut;
            private System.Windows.Forms.MenuItem m_MenuCopy;
            private System.Windows.Forms.MenuItem m_MenuPaste;
            private System.Windows.Forms.MenuItem m_MenuDelete;
            private System.Windows.Forms.MenuItem m_MenuViewSep;
            private System.Windows.Forms.MenuItem m_MenuView;
            private System.Windows.Forms.MenuItem m_MenuViewLargeIcons;
            private System.Windows.Forms.MenuItem m_MenuViewSmallIcons;
            private System.Windows.Forms.MenuItem m_MenuViewList;
            private System.Windows.Forms.MenuItem m_MenuViewDetails;
            private System.Windows.Forms.MenuItem m_MenuLoad;

            /// <summary> 
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction & Init & Dispose

            /// <summary>
            /// The mode is set before InitializeComponent, so the Mode setter's column rebuild is
            /// skipped for the default mode. The designer's column order already matches the
            /// Character layout.
            /// </summary>
            public CharacterListView()
            {
                m_Mode = CharacterListViewMode.Character;
                
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // give HÂRN default colors
                m_ListView.BackColor = this.BackColor;

                // Get the Character Context menu
                IMenuManager menuManager = (IMenuManager)ServiceProvider.GetService("MenuManager");
                // The menu manager is looked up by name through the service locator. When it
                // returns no "Character" menu, the merge below is skipped.
                ContextMenu characterMenu = menuManager.GetContextMenu("Character");

                // Merge the character Context Menu with the default one
                if (characterMenu!=null)
                    m_ContextMenu.MergeMenu(characterMenu);
            }

            /// <summary> 
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose( bool disposing )
            {
                // Unhooks the list before the base dispose, so a later list change cannot reach a
                // disposed control.
                if (m_CharacterList != null)
                {
                    // A new delegate over the same method and target compares equal to the one
                    // added in the CharacterList setter, so this removes that subscription.
                    m_CharacterList.Changed -= new CharacterListEventHandler(CharacterListEventHandler);
                }

                // Runs on both dispose paths so every item drops its character subscription.
                ClearListView();

                // The components container also owns both image lists, because they were created
                // with it, so they are released here too.
                if( disposing )
                {
                    if (components != null)
                        components.Dispose();
                }
                base.Dispose( disposing );
            }

            #region Component Designer generated code
            /// <summary> 
            /// Required method for Designer support - do not modify 
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
               this.components = new System.ComponentModel.Container();
               this.m_ListView = new System.Windows.Forms.ListView();
               this.ColumnName = new System.Windows.Forms.ColumnHeader();
               this.ColumnState = new System.Windows.Forms.ColumnHeader();
               this.ColumnInitiative = new System.Windows.Forms.ColumnHeader();
               this.ColumnInjury = new System.Windows.Forms.ColumnHeader();
               this.ColumnFatigue = new System.Windows.Forms.ColumnHeader();
               this.ColumnBloodloss = new System.Windows.Forms.ColumnHeader();
               this.ColumnWeight = new System.Windows.Forms.ColumnHeader();
               this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
               this.m_MenuEdit = new System.Windows.Forms.MenuItem();
               this.m_MenuNew = new System.Windows.Forms.MenuItem();
               this.m_MenuCCPDSep = new System.Windows.Forms.MenuItem();
               this.m_MenuCut = new System.Windows.Forms.MenuItem();
               this.m_MenuCopy = new System.Windows.Forms.MenuItem();
               this.m_MenuPaste = new System.Windows.Forms.MenuItem();
               this.m_MenuDelete = new System.Windows.Forms.MenuItem();
               this.m_MenuViewSep = new System.Windows.Forms.MenuItem();
               this.m_MenuView = new System.Windows.Forms.MenuItem();
               this.m_MenuViewLargeIcons = new System.Windows.Forms.MenuItem();
               this.m_MenuViewSmallIcons = new System.Windows.Forms.MenuItem();
               this.m_MenuViewList = new System.Windows.Forms.MenuItem();
               this.m_MenuViewDetails = new System.Windows.Forms.MenuItem();
               this.m_LargeImageList = new System.Windows.Forms.ImageList(this.components);
               this.m_SmallImageList = new System.Windows.Forms.ImageList(this.components);
               this.m_MenuLoad = new System.Windows.Forms.MenuItem();
               this.SuspendLayout();
               // 
               // m_ListView
               // 
               this.m_ListView.AllowDrop = true;
               this.m_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                            this.ColumnName,
                                                                                            this.ColumnState,
                                                                                            this.ColumnInitiative,
                                                                                            this.ColumnInjury,
                                                                                            this.ColumnFatigue,
                                                                                            this.ColumnBloodloss,
                                                                                            this.ColumnWeight});
               this.m_ListView.ContextMenu = this.m_ContextMenu;
               this.m_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
               this.m_ListView.FullRowSelect = true;
               this.m_ListView.HideSelection = false;
               this.m_ListView.LargeImageList = this.m_LargeImageList;
               this.m_ListView.Location = new System.Drawing.Point(0, 0);
               this.m_ListView.Name = "m_ListView";
               this.m_ListView.Size = new System.Drawing.Size(612, 100);
               this.m_ListView.SmallImageList = this.m_SmallImageList;
               this.m_ListView.TabIndex = 0;
               this.m_ListView.View = System.Windows.Forms.View.List;
               this.m_ListView.DoubleClick += new System.EventHandler(this.m_ListView_DoubleClick);
               this.m_ListView.DragOver += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragOver);
               this.m_ListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragDrop);
               this.m_ListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_ListView_AfterLabelEdit);
               this.m_ListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_ListView_DragEnter);
               this.m_ListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_ListView_ItemDrag);
               this.m_ListView.SelectedIndexChanged += new System.EventHandler(this.m_ListView_SelectedIndexChanged);
               // 
               // ColumnName
               // 
               this.ColumnName.Text = "Name";
               this.ColumnName.Width = 200;
               // 
               // ColumnState
               // 
               this.ColumnState.Text = "State";
               this.ColumnState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
               this.ColumnState.Width = 100;
               // 
               // ColumnInitiative
               // 
               this.ColumnInitiative.Text = "Ini";
               this.ColumnInitiative.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
               this.ColumnInitiative.Width = 40;
               // 
               // ColumnInjury
               // 
               this.ColumnInjury.Text = "IP";
               this.ColumnInjury.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.ColumnInjury.Width = 40;
               // 
               // ColumnFatigue
               // 
               this.ColumnFatigue.Text = "Fatigue";
               this.ColumnFatigue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.ColumnFatigue.Width = 40;
               // 
               // ColumnBloodloss
               // 
               this.ColumnBloodloss.Text = "Bloodloss";
               this.ColumnBloodloss.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.ColumnBloodloss.Width = 40;
               // 
               // ColumnWeight
               // 
               this.ColumnWeight.Text = "Weight";
               this.ColumnWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
               this.ColumnWeight.Width = 40;
               // 
               // m_ContextMenu
               // 
               this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                             this.m_MenuEdit,
                                                                                             this.m_MenuNew,
                                                                                             this.m_MenuLoad,
                                                                                             this.m_MenuCCPDSep,
                                                                                             this.m_MenuCut,
                                                                                             this.m_MenuCopy,
                                                                                             this.m_MenuPaste,
                                                                                             this.m_MenuDelete,
                                                                                             this.m_MenuViewSep,
                                                                                             this.m_MenuView});
               this.m_ContextMenu.Popup += new System.EventHandler(this.ContextMenu_Popup);
               // 
               // m_MenuEdit
               // 
               this.m_MenuEdit.DefaultItem = true;
               this.m_MenuEdit.Index = 0;
               this.m_MenuEdit.MergeOrder = 1000;
               this.m_MenuEdit.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuEdit.Text = "&Edit...";
               this.m_MenuEdit.Click += new System.EventHandler(this.MenuEdit_Click);
               // 
               // m_MenuNew
               // 
               this.m_MenuNew.Index = 1;
               this.m_MenuNew.MergeOrder = 1010;
               this.m_MenuNew.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuNew.Text = "New...";
               this.m_MenuNew.Click += new System.EventHandler(this.MenuNew_Click);
               // 
               // m_MenuCCPDSep
               // 
               this.m_MenuCCPDSep.Index = 3;
               this.m_MenuCCPDSep.MergeOrder = 8000;
               this.m_MenuCCPDSep.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuCCPDSep.Text = "-";
               // 
               // m_MenuCut
               // 
               this.m_MenuCut.Index = 4;
               this.m_MenuCut.MergeOrder = 8005;
               this.m_MenuCut.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
               this.m_MenuCut.Text = "Cu&t";
               this.m_MenuCut.Click += new System.EventHandler(this.MenuCut_Click);
               // 
               // m_MenuCopy
               // 
               this.m_MenuCopy.Index = 5;
               this.m_MenuCopy.MergeOrder = 8010;
               this.m_MenuCopy.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
               this.m_MenuCopy.Text = "&Copy";
               this.m_MenuCopy.Click += new System.EventHandler(this.MenuCopy_Click);
               // 
               // m_MenuPaste
               // 
               this.m_MenuPaste.Index = 6;
               this.m_MenuPaste.MergeOrder = 8020;
               this.m_MenuPaste.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
               this.m_MenuPaste.Text = "&Paste";
               this.m_MenuPaste.Click += new System.EventHandler(this.MenuPaste_Click);
               // 
               // m_MenuDelete
               // 
               this.m_MenuDelete.Index = 7;
               this.m_MenuDelete.MergeOrder = 8030;
               this.m_MenuDelete.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
               this.m_MenuDelete.Text = "&Delete";
               this.m_MenuDelete.Click += new System.EventHandler(this.MenuDelete_Click);
               // 
               // m_MenuViewSep
               // 
               this.m_MenuViewSep.Index = 8;
               this.m_MenuViewSep.MergeOrder = 100000;
               this.m_MenuViewSep.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuViewSep.Text = "-";
               // 
               // m_MenuView
               // 
               this.m_MenuView.Index = 9;
               this.m_MenuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.m_MenuViewLargeIcons,
                                                                                          this.m_MenuViewSmallIcons,
                                                                                          this.m_MenuViewList,
                                                                                          this.m_MenuViewDetails});
               this.m_MenuView.MergeOrder = 100010;
               this.m_MenuView.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuView.Text = "View";
               this.m_MenuView.Popup += new System.EventHandler(this.MenuView_Popup);
               // 
               // m_MenuViewLargeIcons
               // 
               this.m_MenuViewLargeIcons.Index = 0;
               this.m_MenuViewLargeIcons.MergeOrder = 100;
               this.m_MenuViewLargeIcons.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuViewLargeIcons.Text = "&Large Icons";
               this.m_MenuViewLargeIcons.Click += new System.EventHandler(this.MenuViewLargeIcons_Click);
               // 
               // m_MenuViewSmallIcons
               // 
               this.m_MenuViewSmallIcons.Index = 1;
               this.m_MenuViewSmallIcons.MergeOrder = 200;
               this.m_MenuViewSmallIcons.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuViewSmallIcons.Text = "&Small Icons";
               this.m_MenuViewSmallIcons.Click += new System.EventHandler(this.MenuViewSmallIcons_Click);
               // 
               // m_MenuViewList
               // 
               this.m_MenuViewList.Index = 2;
               this.m_MenuViewList.MergeOrder = 300;
               this.m_MenuViewList.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuViewList.Text = "L&ist";
               this.m_MenuViewList.Click += new System.EventHandler(this.MenuViewList_Click);
               // 
               // m_MenuViewDetails
               // 
               this.m_MenuViewDetails.Index = 3;
               this.m_MenuViewDetails.MergeOrder = 400;
               this.m_MenuViewDetails.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuViewDetails.Text = "&Details";
               this.m_MenuViewDetails.Click += new System.EventHandler(this.MenuViewDetails_Click);
               // 
               // m_LargeImageList
               // 
               this.m_LargeImageList.ImageSize = new System.Drawing.Size(32, 32);
               this.m_LargeImageList.TransparentColor = System.Drawing.Color.Transparent;
               // 
               // m_SmallImageList
               // 
               this.m_SmallImageList.ImageSize = new System.Drawing.Size(16, 16);
               this.m_SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
               // 
               // m_MenuLoad
               // 
               this.m_MenuLoad.Index = 2;
               this.m_MenuLoad.MergeOrder = 1020;
               this.m_MenuLoad.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
               this.m_MenuLoad.Text = "&Load ...";
               this.m_MenuLoad.Click += new System.EventHandler(this.m_MenuLoad_Click);
               // 
               // CharacterListView
               // 
               this.Controls.Add(this.m_ListView);
               this.Name = "CharacterListView";
               this.Size = new System.Drawing.Size(612, 100);
               this.ResumeLayout(false);

            }
            #endregion    

        #endregion

        #region Properties


            /// <summary>
            /// Setting a list moves the Changed subscription from the old list to the new one and
            /// rebuilds all items. Null is allowed and leaves the view empty.
            /// </summary>
            public CharacterList CharacterList
            {
                get
                {
                    return m_CharacterList;
                }
                set
                {
                    // Unsubscribing first means a list that has been swapped out no longer calls
                    // into this view.
                    if(m_CharacterList != null)
                    {
                        m_CharacterList.Changed -= new CharacterListEventHandler(CharacterListEventHandler);
                    }
    
                    m_CharacterList = value;

                    if(m_CharacterList != null)
                    {
                        m_CharacterList.Changed += new CharacterListEventHandler(CharacterListEventHandler);
                    }
                    // Clear disposes the old items first, so they unsubscribe from their
                    // characters before the new ones are created.
                    ClearListView();
                    // Adds one row per character, in the order the list enumerates Characters.
                    FillListView();
                }
            }

            /// <summary>
            /// Passes straight through to the inner list. The View menu sets the same property, and
            /// MenuView_Popup reads it back for the check marks.
            /// </summary>
            public View View
            {
                get
                {
                    return m_ListView.View;
                }
                set
                {
                    m_ListView.View = value;
                }
            }

            /// <summary>
            /// Assigning the current mode does nothing. Any other value rebuilds the columns in
            /// place of the existing ones.
            /// </summary>
            public CharacterListViewMode Mode
            {
                get
                {
                    return m_Mode;
                }
                set
                {
                    if (m_Mode==value)
                        return;

                    m_Mode = value;

                    // Player mode shares the Character column order.
                    switch(m_Mode)
                    {
                        case CharacterListViewMode.Character:
                        case CharacterListViewMode.Player:
                            m_ListView.Columns.Clear();
                            // The fields still hold the header objects after Clear, so each
                            // header's text, width and alignment carry over to the new order.
                            m_ListView.Columns.AddRange(new ColumnHeader[] {ColumnName, ColumnState, ColumnInitiative, ColumnInjury, ColumnFatigue, ColumnBloodloss, ColumnWeight});
                            break;
                        case CharacterListViewMode.Action:
                            m_ListView.Columns.Clear();
                            // Action mode moves initiative to the first column.
                            m_ListView.Columns.AddRange(new ColumnHeader[] {ColumnInitiative, ColumnName, ColumnState, ColumnInjury, ColumnFatigue, ColumnBloodloss, ColumnWeight});
                            break;
                    }
                }
            }
            
            
            /// <summary>
            /// Counts selected rows. Each row holds one character, so this is also the number of
            /// selected characters.
            /// </summary>
            public int SelectedCount
            {
                get
                {
                    return m_ListView.SelectedIndices.Count;
                }
            }

            public void ReSort()
            {
            }

            /// <summary>
            /// Returns a snapshot copy. Later selection changes do not affect a list already
            /// returned.
            /// </summary>
            public System.Collections.IEnumerable SelectedCharacters
            {
                get
                {
                    ArrayList list = new ArrayList();
                    // Characters come out in the order of the selection collection.
                    foreach (CharacterItem characterItem in m_ListView.SelectedItems)
                    {
                        list.Add(characterItem.Character);
                    }
                    return list;
                }
            }

            /// <summary>
            /// Every item not currently selected, in display order.
            /// </summary>
            public System.Collections.IEnumerable OtherCharacters
            {
                get
                {
                    ArrayList list = new ArrayList();
                    foreach (CharacterItem characterItem in m_ListView.Items)
                    {
                        // Contains is checked for each row, so the selection is searched once per
                        // item.
                        if (m_ListView.SelectedItems.Contains(characterItem))
                            continue;
                        list.Add(characterItem.Character);
                    }
                    return list;
                }
            }

        #endregion

        #region Overrides

            /// <summary>
            /// A context menu set on the control replaces the built-in menu on the inner list.
            /// Clearing it restores the built-in one.
            /// </summary>
            protected override void OnContextMenuChanged(EventArgs e)
            {
                // Right-clicks land on the docked ListView, not on this control, so the menu has
                // to be set on the inner list to take effect.
                if (this.ContextMenu != null)
                {
                    m_ListView.ContextMenu = this.ContextMenu;
                }
                else
                {
                    m_ListView.ContextMenu = m_ContextMenu;
                }
            }

            protected override void OnBackColorChanged(EventArgs e)
            {
                base.OnBackColorChanged (e);
                // Guarded because the base constructor can raise this event before
                // InitializeComponent has created m_ListView.
                if (m_ListView != null)
                {
                    m_ListView.BackColor = this.BackColor;
                }
            }

            /// <summary>
            /// The null check skips raising the event when nobody has subscribed.
            /// </summary>
            protected void OnSelectionChanged()
            {
                if (SelectionChanged != null)
                {
                    SelectionChanged(this, new System.EventArgs());
                }
            }
            
        #endregion

        #region Helpers

            /// <summary>
            /// Each item is disposed before the list is cleared, so no character keeps an event
            /// reference to a removed row.
            /// </summary>
            protected void ClearListView()
            {
                // The image lists are left as they are, so the thumbnails of removed items stay
                // and rows created later take higher indices.
                foreach (CharacterItem characterItem in m_ListView.Items)
                {
                    characterItem.Dispose();
                }

                m_ListView.Items.Clear();
            }

            protected void FillListView()
            {
                if (m_CharacterList != null)
                {
                    // Each row is built from its character. The CharacterItem constructor adds the
                    // thumbnails and the change subscription.
                    foreach (BaseCharacter c in m_CharacterList.Characters)
                    {
                        m_ListView.Items.Add(new CharacterItem(this, c));
                    }
                }
            }

            /// <summary>
            /// Keeps the rows in step with the list. "Mass" means a bulk change, so the whole view
            /// is rebuilt rather than patched.
            /// </summary>
            private void CharacterListEventHandler(object sender, CharacterListEventArgs e)
            {
                switch (e.EventType)
                {
                    case CharacterListEventType.CharacterAdded:
                        // A new character's row is appended at the end, whatever its position in
                        // the list.
                        m_ListView.Items.Add(new CharacterItem(this, e.Character));
                        break;
                    case CharacterListEventType.CharacterRemoved:
                        foreach(CharacterItem myCI in m_ListView.Items)
                        {
                            // Rows are matched by reference, so only the row for that exact object
                            // is dropped and a clone of it keeps its own row.
                            if (myCI.Character==e.Character)
                            {
                                myCI.Dispose();
                                m_ListView.Items.Remove(myCI);
                            }
                        }
                        break;
                    case CharacterListEventType.Mass:
                        ClearListView();
                        FillListView();
                        break;
                }
            }
        
            /// <summary>
            /// Turns the allowed effects and key state into the effect shown to the user. Nothing
            /// is accepted unless the last DragEnter carried character data.
            /// </summary>
            protected DragDropEffects GetDragDropEffects(DragDropEffects ddAllowed, int keystate)
            {
                if (!m_DropAllowed)
                    return DragDropEffects.None;

                // For example, Character mode with Copy|Move allowed and no Ctrl gives Copy.
                // Action mode with Link|Copy|Move gives Link, and with only Move it gives Copy.
                switch (m_Mode)
                {
                    case CharacterListViewMode.Player:
                        // Bit 8 of KeyState is the Ctrl key.
                        if ((keystate & 8) != 0)
                        {
                            // Player mode with Ctrl prefers Copy, then Move.
                            if ((ddAllowed & DragDropEffects.Copy) != 0)
                                return DragDropEffects.Copy;
                            if ((ddAllowed & DragDropEffects.Move) != 0)
                                return DragDropEffects.Move;
                            else
                                return DragDropEffects.None;
                        }
                        else
                        {
                            // Without Ctrl the effects are swapped: a source offering Move gets
                            // Copy, and a source offering only Copy gets Move.
                            if ((ddAllowed & DragDropEffects.Move) != 0)
                                return DragDropEffects.Copy;
                            if ((ddAllowed & DragDropEffects.Copy) != 0)
                                return DragDropEffects.Move;
                            else
                                return DragDropEffects.None;
                        }
                    case CharacterListViewMode.Character:
                        // Character mode with Ctrl follows the same swapped rule as Player mode
                        // without Ctrl.
                        if ((keystate & 8) != 0)
                        {
                            if ((ddAllowed & DragDropEffects.Move) != 0)
                                return DragDropEffects.Copy;
                            if ((ddAllowed & DragDropEffects.Copy) != 0)
                                return DragDropEffects.Move;
                            else
                                return DragDropEffects.None;
                        }
                        else
                        {
                            if ((ddAllowed & DragDropEffects.Copy) != 0)
                                return DragDropEffects.Copy;
                            if ((ddAllowed & DragDropEffects.Move) != 0)
                                return DragDropEffects.Move;
                            else
                                return DragDropEffects.None;
                        }
                    // Action mode prefers Link and otherwise reports Copy, even when the source
                    // did not offer Copy.
                    case CharacterListViewMode.Action:
                        if ((ddAllowed & DragDropEffects.Link) != 0)
                            return DragDropEffects.Link;
                        else
                            return DragDropEffects.Copy;
                }
                // Reached only for a mode that none of the cases above names.
                return DragDropEffects.None;
            }

            #region EventHandlerCalls
            private void ContextMenu_Popup(object sender, System.EventArgs e)
            {
            }

            /// <summary>
            /// Opens the editor for each selected character in turn.
            /// </summary>
            private void MenuEdit_Click(object sender, System.EventArgs e)
            {
                // Edit runs for one character after another, on the selection as it stands when
                // the menu item is clicked.
                foreach (CharacterItem item in m_ListView.SelectedItems)
                {
                    item.Character.Edit();
                }
            }

            private void MenuNew_Click(object sender, System.EventArgs e)
            {
                // The new character is added to the list before editing, so it appears in the view
                // even when the editor is cancelled.
                BaseCharacter c = CharacterFactory.CreateCharacter();
                m_CharacterList.Add(c);
                c.Edit();
            }

            private void m_MenuLoad_Click(object sender, System.EventArgs e)
            {
                // Options come from the same service locator as the menu manager in the
                // constructor.
                OptionService os = (OptionService)ServiceProvider.GetService("OptionService");

                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.AddExtension = true;
                fileDialog.CheckFileExists = true;
                fileDialog.CheckPathExists = true;
                fileDialog.DereferenceLinks = true;
                fileDialog.Filter = "HÂRN Character (*.RENNODEXCharacter)|*.RENNODEXCharacter|All files (*.*)|*.*";
                fileDialog.FilterIndex = 0;
                // "General.BaseUserPath" must be a string option; the cast fails on any other
                // type.
                fileDialog.InitialDirectory = (string)os.GetOption("General.BaseUserPath");
                fileDialog.FileName = "";
                fileDialog.Multiselect = false;
                fileDialog.ReadOnlyChecked = false;
                fileDialog.RestoreDirectory = true;
                fileDialog.ShowReadOnly = false;
                fileDialog.Title = "Open File";
                fileDialog.ValidateNames = true;

                // Dispose follows the dialog so its handle is released whichever button closes it.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // A null result adds nothing to the list.
                    BaseCharacter c = RennodexCharacterBasePlugIn.LoadCharacterFromFile(fileDialog.FileName);
                    if (c != null)
                        m_CharacterList.Add(c);
                }
                fileDialog.Dispose();
            }

            private void MenuCut_Click(object sender, System.EventArgs e)
            {
                ArrayList list = new ArrayList();

                foreach (CharacterItem characterItem in m_ListView.SelectedItems)
                {
                    // Clones are placed on the clipboard, so a later paste adds new objects rather
                    // than the ones removed here.
                    list.Add(characterItem.Character.Clone());
                }

                // With nothing selected, the clipboard is left untouched and nothing is removed,
                // unlike Copy.
                if (list.Count > 0)
                {
                    DataObject data = new DataObject(BaseCharacter.ClipboardFormat, list);
                    Clipboard.SetDataObject(data);
               
                    foreach (CharacterItem characterItem in m_ListView.SelectedItems)
                    {
                        // The originals are removed from the list, and their rows go when the list
                        // reports CharacterRemoved.
                        m_CharacterList.Remove(characterItem.Character);
                    }
                }
            }

            private void MenuCopy_Click(object sender, System.EventArgs e)
            {
                ArrayList list = new ArrayList();

                foreach (CharacterItem ci in m_ListView.SelectedItems)
                {
                    // Cloned at copy time, so the clipboard holds objects separate from those
                    // still in the list.
                    list.Add(ci.Character.Clone());
                }

                // With nothing selected, this still replaces the clipboard with an empty list.
                DataObject data = new DataObject(BaseCharacter.ClipboardFormat, list);
                Clipboard.SetDataObject(data);
            }

            private void MenuPaste_Click(object sender, System.EventArgs e)
            {
                IDataObject data = Clipboard.GetDataObject();
                // Paste does nothing unless the clipboard holds the character format.
                if (data != null && data.GetDataPresent(BaseCharacter.ClipboardFormat))
                {
                    // The previous cursor is restored after all characters have been added.
                    Cursor OldCursor = System.Windows.Forms.Cursor.Current;

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // The clipboard data must be an ArrayList of BaseCharacter, since both this
                    // cast and the one in the loop below require it.
                    ArrayList list = (ArrayList) data.GetData(BaseCharacter.ClipboardFormat);

                    foreach (BaseCharacter c in list)
                    {
                        // Each paste clones again, so pasting twice adds two distinct sets of
                        // characters, not the same objects twice.
                        m_CharacterList.Add((BaseCharacter)c.Clone());
                    }

                    System.Windows.Forms.Cursor.Current = OldCursor;
                }
            }

            private void MenuDelete_Click(object sender, System.EventArgs e)
            {
                // Unlike Cut, nothing goes to the clipboard, so deleted characters cannot be
                // pasted back.
                foreach (CharacterItem characterItem in m_ListView.SelectedItems)
                {
                    m_CharacterList.Remove(characterItem.Character);
                }
            }

            private void MenuView_Popup(object sender, System.EventArgs e)
            {
                // All four marks are cleared first so only the current view ends up checked. A
                // view outside these four leaves none checked.
                m_MenuViewLargeIcons.Checked = false;
                m_MenuViewSmallIcons.Checked = false;
                m_MenuViewList.Checked = false;
                m_MenuViewDetails.Checked = false;
            
                switch (m_ListView.View)
                {
                    case View.LargeIcon:
                        m_MenuViewLargeIcons.Checked = true;
                        break;
                    case View.SmallIcon:
                        m_MenuViewSmallIcons.Checked = true;
                        break;
                    case View.List:
                        m_MenuViewList.Checked = true;
                        break;
                    case View.Details:
                        m_MenuViewDetails.Checked = true;
                        break;
                }
            }

            private void MenuViewLargeIcons_Click(object sender, System.EventArgs e)
            {
                // The large-icon view draws from m_LargeImageList, which CharacterItem fills at
                // the same index as the small list.
                m_ListView.View = View.LargeIcon;
            }

            private void MenuViewSmallIcons_Click(object sender, System.EventArgs e)
            {
                m_ListView.View = View.SmallIcon;
            }

            private void MenuViewList_Click(object sender, System.EventArgs e)
            {
                m_ListView.View = View.List;
            }

            private void MenuViewDetails_Click(object sender, System.EventArgs e)
            {
                m_ListView.View = View.Details;
            }

            /// <summary>
            /// Opens the character under the mouse pointer; a double-click on empty space does
            /// nothing.
            /// </summary>
            private void m_ListView_DoubleClick(object sender, System.EventArgs e)
            {
                // Control.MousePosition is in screen coordinates. Converting it with this control
                // works for the list because the list fills the control from 0,0.
                Point p = PointToClient( Control.MousePosition );
                
                // GetItemAt returns null over empty space. Every item added in this control is a
                // CharacterItem, so the cast holds.
                CharacterItem item = (CharacterItem) m_ListView.GetItemAt(p.X, p.Y);
                if (item!=null)
                    item.Character.Edit();
            }

            /// <summary>
            /// The label edit carries only the row's index, so the row is looked up in Items to
            /// reach its character.
            /// </summary>
            private void m_ListView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
            {
                // A cancelled edit leaves the name unchanged. A confirmed edit writes the label
                // straight to the character; the row refreshes through CharacterChanged.
                if (!e.CancelEdit)
                {
                    ((CharacterItem)m_ListView.Items[e.Item]).Character.Name = e.Label;
                }
            }

            private void m_ListView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
            {
                // Holds the original characters, not clones, so the target receives these same
                // objects.
                ArrayList characterList = new ArrayList();

                foreach (CharacterItem characterItem in m_ListView.SelectedItems)
                {
                    characterList.Add(characterItem.Character);
                }
            
                // Player mode offers only Link, so a target can only link to its characters and
                // never copy or move them.
                DragDropEffects ddeAllowed = DragDropEffects.None;

                // The allowed effects depend on the mode of the view the drag starts from, not on
                // the target's mode.
                switch(Mode)
                {
                    case CharacterListViewMode.Action:
                        ddeAllowed = DragDropEffects.Link | DragDropEffects.Copy | DragDropEffects.Move;
                        break;
                    case CharacterListViewMode.Player:
                        ddeAllowed = DragDropEffects.Link;
                        break;
                    case CharacterListViewMode.Character:
                        ddeAllowed = DragDropEffects.Link | DragDropEffects.Copy | DragDropEffects.Move;
                        break;
                }

                // With nothing selected, no drag is started at all.
                if (characterList.Count>0)
                {
                    // Blocks until the drop ends. The returned effect decides whether the
                    // characters leave this list.
                    DragDropEffects result = DoDragDrop( new System.Windows.Forms.DataObject(BaseCharacter.ClipboardFormat, characterList), ddeAllowed);
                    switch (result)
                    {
                        // A combined Copy|Move result leaves this list as it is, and so does Link.
                        case DragDropEffects.Copy | DragDropEffects.Move:
                            break;
                        case DragDropEffects.Link:
                            break;
                        case DragDropEffects.Copy:
                            // On Copy the originals, now held by the target, are removed here and
                            // clones are appended back. With two characters dragged, both are
                            // removed first and then two clones are added at the end, so the two
                            // lists hold separate objects.
                            foreach (BaseCharacter c in characterList)
                            {
                                m_CharacterList.Remove(c);
                            }
                            foreach (BaseCharacter c in characterList)
                            {
                                m_CharacterList.Add(((BaseCharacter)c.Clone()));
                            }
                            break;
                        // A move removes the dragged characters from this list after the target
                        // has taken them.
                        case DragDropEffects.Move:
                            // The removal runs after DoDragDrop returns, so the target has already
                            // added these objects to its own list.
                            foreach (BaseCharacter c in characterList)
                            {
                                m_CharacterList.Remove(c);
                            }
                            break;
                    }
                }
                return;
            }

            /// <summary>
            /// Each character in the dropped list is added to this list, for Copy, Move or Link
            /// alike.
            /// </summary>
            private void m_ListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
            {
                // Data without the character format is refused outright, whatever m_DropAllowed
                // holds.
                if (e.Data.GetDataPresent(BaseCharacter.ClipboardFormat))
                {
                    // The effect is worked out again at drop time, so the key state when the
                    // button is released decides it.
                    e.Effect = GetDragDropEffects(e.AllowedEffect, e.KeyState);
                    switch (e.Effect)
                    {
                        case DragDropEffects.Copy:
                        case DragDropEffects.Move:
                        case DragDropEffects.Link:
                            ArrayList list = (ArrayList)e.Data.GetData(BaseCharacter.ClipboardFormat);
                            foreach (BaseCharacter myChar in list)
                            {
                                // The dropped objects are added as they are, without cloning. For
                                // a Move, the source removes them from its own list after this
                                // returns.
                                m_CharacterList.Add(myChar);
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }

            /// <summary>
            /// Whether the data carries characters is stored once per drag, for DragOver and
            /// DragDrop to use.
            /// </summary>
            private void m_ListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
            {
                // The format check is made here once, not on every DragOver.
                if (e.Data.GetDataPresent(BaseCharacter.ClipboardFormat))
                {
                    m_DropAllowed = true;
                }
                else
                {
                    m_DropAllowed = false;
                }

                // Gives the first effect shown, using the flag just stored.
                e.Effect = GetDragDropEffects(e.AllowedEffect, e.KeyState);
            }

            private void m_ListView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
            {
                // Worked out again on every move, so pressing or releasing Ctrl during the drag
                // changes the effect.
                e.Effect = GetDragDropEffects(e.AllowedEffect, e.KeyState);
            }
        
            /// <summary>
            /// Forwards the inner list's selection change as this control's SelectionChanged event.
            /// </summary>
            private void m_ListView_SelectedIndexChanged(object sender, System.EventArgs e)
            {
                // Routed through OnSelectionChanged so that subclasses and listeners see one
                // event.
                OnSelectionChanged();
            }
            #endregion
            
        #endregion
    
        #region InternalClasses
            /// <summary>
            /// List entry for one character. It keeps the character's portrait in the owning view's
            /// image lists and listens to the character's Changed event so the label and icon
            /// follow edits.
            /// </summary>
            internal class CharacterItem : System.Windows.Forms.ListViewItem , IDisposable
            {
                /// <summary>
                /// Null after Dispose. UpdateEntry then does nothing and Character returns null.
                /// </summary>
                protected BaseCharacter     m_Character;
                /// <summary>
                /// The owning view. As a nested class, the item can write to the view's private
                /// image lists.
                /// </summary>
                protected CharacterListView m_CLV;
                /// <summary>
                /// The image last turned into thumbnails. UpdateEntry compares it by reference to
                /// spot a new portrait.
                /// </summary>
                protected System.Drawing.Image           m_Image;
                /// <summary>
                /// This item's slot in both image lists. It is set once in the constructor and
                /// never changes.
                /// </summary>
                protected int               m_IconIndex;

                /// <summary>
                /// create a new CharacterItem
                /// </summary>
                public CharacterItem(CharacterListView clv, BaseCharacter c)
                {
                    m_CLV = clv;
                    m_Character = c;

                    // The next free slot in the large list becomes this item's icon index. The
                    // small and large lists always get their images added together, so the same
                    // index points at the matching 16x16 and 32x32 thumbnail. With three items
                    // already shown, this item gets index 3.
                    m_IconIndex = m_CLV.m_LargeImageList.Images.Count;
                    // The character's Image must not be null, since thumbnails are taken from it
                    // straight away.
                    m_Image = m_Character.Image;
                    // GetThumbnailImage scales to exactly 16x16 and 32x32, whatever the portrait's
                    // aspect ratio.
                    m_CLV.m_SmallImageList.Images.Add(m_Image.GetThumbnailImage( 16, 16,null,new IntPtr()));
                    m_CLV.m_LargeImageList.Images.Add(m_Image.GetThumbnailImage( 32, 32,null,new IntPtr()));
                    // Set after both thumbnails are added, so the index already points at a real
                    // image in either view.
                    ImageIndex = m_IconIndex;

                    UpdateEntry();
                    // Subscribed last, so UpdateEntry above runs once without a change event.
                    // Dispose must unsubscribe, or the character keeps this item alive.
                    m_Character.Changed += new CharacterChangedEvent(CharacterChanged);
                }

                protected void UpdateEntry()
                {
                    // After Dispose the character is null, so a late call changes nothing.
                    if (m_Character!=null)
                    {
                        // check for new image
                        if (m_Image != m_Character.Image)
                        {
                            m_Image = m_Character.Image;
                            // Replaces the thumbnails in place at the item's own slot, so other
                            // items' indices do not shift.
                            m_CLV.m_SmallImageList.Images[m_IconIndex] = m_Image.GetThumbnailImage( 16, 16,null,new IntPtr());
                            m_CLV.m_LargeImageList.Images[m_IconIndex] = m_Image.GetThumbnailImage( 32, 32,null,new IntPtr());
                            // Repaints the whole control because the image list changed behind the
                            // ListView's back.
                            m_CLV.Invalidate();
                        }

                        // Clearing the subitems also resets the first subitem, so Text is set
                        // afterwards to restore the name.
                        SubItems.Clear();
                        // Only the name is shown. The other columns stay empty because no subitems
                        // are added after the Clear.
                        Text = m_Character.Name;
                    }
                }

                /// <summary>
                /// Read by the view for selection, editing, clipboard and drag. It is null once the
                /// item is disposed.
                /// </summary>
                public BaseCharacter Character
                {
                    get
                    {
                        return m_Character;
                    }
                }

                /// <summary>
                /// Detaches from the character and the owning view. The item may still sit in the
                /// ListView, so callers remove it separately.
                /// </summary>
                public void Dispose()
                {
                    // Delegate equality matches the handler added in the constructor, so that
                    // subscription is removed.
                    if (m_Character!=null)
                    {
                        m_Character.Changed -= new CharacterChangedEvent(CharacterChanged);
                    }
                    // Clearing both references means neither the character nor the view is reached
                    // through this item any more.
                    m_Character = null;
                    m_CLV = null;
                }

                /// <summary>
                /// Only the "INFO" section refreshes the entry. Changes reported under any other
                /// section name leave the row as it is.
                /// </summary>
                public void CharacterChanged(object sender, CharacterChangedEventArgs e)
                {
                    // A C# switch on a string compares case-sensitively, so a section named "info"
                    // in lower case would not refresh the row.
                    switch(e.Section)
                    {
                        case "INFO":
                            UpdateEntry();
                            break;
                        default:
                            break;
                    }
                }
            }
        #endregion
    }
}
