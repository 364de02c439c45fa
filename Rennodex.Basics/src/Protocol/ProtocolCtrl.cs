/*
 * Shows the static protocol log as a two-column grid, with time on the left and text on the right.
 * It keeps the grid in step through the Protocol.Changed delegate, which it subscribes to on
 * construction. An Appended change adds one row at the end. A MassChange resizes the grid to
 * Protocol.Count rows and rewrites each row from Protocol.Entries. Both row builders print the
 * full date only when the day differs from the entry in the previous row, read from that row's
 * time-cell Tag, so rows must be built top to bottom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ApplicationFramework;

namespace Rennodex.Basics.Protocol
{
  public class ProtocolCtrl : System.Windows.Forms.UserControl
  {
    private SourceGrid.Grid               m_Grid;
    protected SourceGrid.CellVisualProperties m_DateCellVP;
    protected SourceGrid.CellVisualProperties m_TextCellVP;

    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    public ProtocolCtrl()
    {
      //
      // Erforderlich für die Windows.Forms-Klassenkompositions-Unterstützung
      //
      InitializeComponent();

      // Each control instance adds its own handler to the static delegate, so each one sees every
      // change.
      Protocol.Changed += new ChangedEventHandler(this.ProtocolChanged);
      m_Grid.SetColWidth(0, 100);
      // Initial widths; OnSizeChanged recomputes column 1 from the control width.
      m_Grid.SetColWidth(1, 600);
      m_Grid.BackColor  = Color.Linen;
      m_Grid.ForeColor  = Color.Maroon;

      // Style shared by every time cell; m_TextCellVP below differs only in its text colour pair.
      m_DateCellVP  =  new SourceGrid.CellVisualProperties(true,
                                                            Color.Linen, Color.SandyBrown,
                                                            Color.Linen, Color.SandyBrown,
                                                            this.Font, System.Drawing.ContentAlignment.TopLeft, null,
                                                            System.Drawing.ContentAlignment.TopLeft, false,
                                                            this.Cursor,
                                                            new SourceGrid.Border(Color.Maroon, 0),
                                                            new SourceGrid.Border(Color.Linen, 1),
                                                            new SourceGrid.Border(Color.Linen, 1),
                                                            new SourceGrid.Border(Color.SandyBrown, 1),
                                                            new SourceGrid.Border(Color.Linen, 10));

      m_TextCellVP  =  new SourceGrid.CellVisualProperties(true,
                                                            Color.Linen, Color.Maroon,
                                                            Color.Linen, Color.Maroon,
                                                            this.Font, System.Drawing.ContentAlignment.TopLeft, null,
                                                            System.Drawing.ContentAlignment.TopLeft, false,
                                                            this.Cursor,
                                                            new SourceGrid.Border(Color.Maroon, 0),
                                                            new SourceGrid.Border(Color.Linen, 1),
                                                            new SourceGrid.Border(Color.Linen, 1),
                                                            new SourceGrid.Border(Color.SandyBrown, 1),
                                                            new SourceGrid.Border(Color.Linen, 10));
    }

    /// <summary> 
    /// Die verwendeten Ressourcen bereinigen.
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
    }

    #region Vom Komponenten-Designer generierter Code
    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_Grid = new SourceGrid.Grid();
      this.SuspendLayout();
      // 
      // m_Grid
      // 
      this.m_Grid.AutoSizeMinWidth = 20;
      this.m_Grid.AutoSizeMinHeight = 20;
      this.m_Grid.BackColor = System.Drawing.Color.White;
      this.m_Grid.CellsContainerCursor = System.Windows.Forms.Cursors.Default;
      this.m_Grid.CellsContainerToolTipText = "";
      this.m_Grid.Cols = 3;
      this.m_Grid.CustomScrollArea = new System.Drawing.Size(150, 0);
      this.m_Grid.CustomScrollPosition = new System.Drawing.Point(0, 0);
      this.m_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_Grid.EnableMultiSelection = false;
      this.m_Grid.FixedCols = 0;
      this.m_Grid.FixedRows = 0;
      this.m_Grid.GridContextMenu = SourceGrid.GridContextMenu.None;
      this.m_Grid.GridScrollPosition = new System.Drawing.Point(0, 0);
      this.m_Grid.Location = new System.Drawing.Point(0, 0);
      this.m_Grid.Name = "m_Grid";
      this.m_Grid.Redraw = true;
      this.m_Grid.Rows = 0;
      this.m_Grid.SelectionMode = SourceGrid.GridSelectionMode.Row;
      this.m_Grid.Size = new System.Drawing.Size(376, 44);
      this.m_Grid.TabIndex = 0;
      this.m_Grid.ToolTipActive = true;
      this.m_Grid.Validating += new System.ComponentModel.CancelEventHandler(this.m_Grid_Validating);
      this.m_Grid.Validated += new System.EventHandler(this.m_Grid_Validated);
      // 
      // ProtocolCtrl
      //
      this.BackColor = System.Drawing.Color.Linen;
      this.Controls.Add(this.m_Grid);
      this.ForeColor = System.Drawing.Color.Maroon;
      this.Name = "ProtocolCtrl";
      this.Size = new System.Drawing.Size(376, 44);
      this.ResumeLayout(false);
    }
    #endregion

    #region Ereignishandler

    internal void ProtocolChanged(object sender, ChangedEventArgs e)
    {
      switch (e.Reason)
      {
        case EventReason.Appended:
          // The current row count is passed as r, so r is 0 only while the grid is empty.
          AddRow(this.m_Grid.Rows, e.Entry);
          break;

        case EventReason.MassChange:
          // Grid neu dimensionieren und alle Einträge der Liste in die neue Tabelle schieben
          this.m_Grid.Redim(Protocol.Count, 2);
          // Rows are filled in list order, each one after the row it compares its date with.
          int r  =  0;
          foreach (Entry myentry in Protocol.Entries)
          {
            FillRow(r++, myentry);
          }
          break;

        default:
          break;
      }
    }

    internal void AddRow(int r, Entry e)
    {
      SourceGrid.Cell c1 = null;

      // falls es sich nicht um die 1. Zeile handelt erzeuge eine Zelle mit dem korrekten Datum
      // ansonsten eine Zelle mit ganz älterem Datum (01.01.1400), damit ein neuer Eintrag zwingend angelegt wird
      if (r > 0)
      {
        // Compares with the entry stored in the last row's time cell, which AddRow sets through
        // Tag.
        Entry lastentry      =  (Entry)this.m_Grid[this.m_Grid.Rows-1,0].Tag;
        // If that cell holds no entry, RennodexTime.Min makes GetTimeString print the full date.
        if (lastentry != null)
          c1 = new SourceGrid.Cell(e.GetTimeString(lastentry.Time), null, m_DateCellVP);
        else
          c1 = new SourceGrid.Cell(e.GetTimeString(RennodexTime.Min), null, m_DateCellVP);
      }
      else
        c1 = new SourceGrid.Cell(e.GetTimeString(RennodexTime.Min), null, m_DateCellVP);

      // Eintrag merken als Nutzlast der Zelle
      c1.Tag = e;
  
      SourceGrid.Cell c2 = new SourceGrid.Cell(e.Text, null, m_TextCellVP);

			// Appended text cells get a text box editor; cells written by FillRow get none.
			c2.CellEditor   =  new SourceGrid.CellEditor.TextBoxEditor();
			c2.EditableMode =  SourceGrid.EditableMode.Default;

      this.m_Grid.AddRow(this.m_Grid.Rows, c1, c2);
      
      // Sizes the new row to its content, which may be a two-line date and time.
      this.m_Grid.AutoSizeRow(this.m_Grid.Rows-1, 10);
    }
    internal void FillRow(int r, Entry e)
    {
      SourceGrid.Cell c1 = null;

      // falls es sich nicht um die 1. Zeile handelt erzeuge eine Zelle mit dem korrekten Datum
      // ansonsten eine Zelle mit ganz älterem Datum (01.01.1400), damit ein neuer Eintrag zwingend angelegt wird
      if (r > 0)
      {
        // Reads the row just above r, so FillRow must be called with r counting up from 0.
        Entry lastentry  =  (Entry)this.m_Grid[r-1,0].Tag;
        if (lastentry != null)
          c1 = new SourceGrid.Cell(e.GetTimeString(lastentry.Time), null, m_DateCellVP);
        else
          c1 = new SourceGrid.Cell(e.GetTimeString(RennodexTime.Min), null, m_DateCellVP);
      }
      else
        c1 = new SourceGrid.Cell(e.GetTimeString(RennodexTime.Min), null, m_DateCellVP);

      SourceGrid.Cell c2 = new SourceGrid.Cell(e.Text, null, m_TextCellVP);

      // Writes over existing cells, so Redim must have created row r first.
      this.m_Grid[r,0]  =  c1;
      this.m_Grid[r,1]  =  c2;

      this.m_Grid.AutoSizeRow(r, 10);
    }
    #endregion

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      this.m_Grid.Width  =  this.Width;
      m_Grid.SetColWidth(0, 100);
      // Column 1 takes the width left after column 0 plus 4 more pixels, but never less than 100:
      // a width of 500 gives 396, and a width of 150 gives 100.
      m_Grid.SetColWidth(1, Math.Max(100, this.Width-104));
    }

    /// <summary>
    /// Left empty; wired to the grid's Validated event in InitializeComponent.
    /// </summary>
    private void m_Grid_Validated(object sender, System.EventArgs e)
    {
    }

    private void m_Grid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }
  }
}
