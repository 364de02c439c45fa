/*
 * Stacks tiles vertically: m_Tiles holds their order, each tile is also a child control, and
 * UpdateLayout places them top to bottom. AddTile inserts a tile by MergeOrder, highest first.
 * MoveTileUp and MoveTileDown swap neighbours. SetAtIndex repeats MoveTileUp until the tile
 * reaches the requested position.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ApplicationFramework
{
	public class SideBar : System.Windows.Forms.UserControl
	{
		private ArrayList m_Tiles = new System.Collections.ArrayList(20);
		private System.Windows.Forms.ListView m_ListView;
		private System.ComponentModel.Container components = null;


		public SideBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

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
		}

		public int FindIndex(SideBarTile sbt)
		{
			// This is a reference comparison, so only that exact instance matches.
			for(int i=0;i<m_Tiles.Count;i++)
			{
				if(m_Tiles[i] == sbt)
					return i;
			}

			return -1;
		}

		public SideBarTile FindByTitle(string title)
		{
			foreach(SideBarTile sbt in m_Tiles)
			{
				if(sbt.Title == title)
					return sbt;
			}

			return null;

		}

		public void SetAtIndex(int index, SideBarTile sbt)
		{
			// An index equal to Count passes this check. The loop below only moves the tile toward
			// the top, so a target below its current position leaves it in place; a tile at 3 with
			// target 1 takes two MoveTileUp calls.
			if(index < 0 || index > m_Tiles.Count)
				return;

			if(!m_Tiles.Contains(sbt))
				AddTile(sbt);

			for(int i = FindIndex(sbt);i>index;i=FindIndex(sbt))
			{
				MoveTileUp(sbt);
			}
		}

		public void AddTile(SideBarTile tile)
		{
			int pos = -1;
			for(int i=0;i<m_Tiles.Count;i++)
			{
				// The tile goes before the first tile with an equal or lower MergeOrder, which
				// keeps the list descending and puts a newcomer ahead of equals: orders [5,3] plus
				// a new 3 give [5,3new,3].
				if(tile.MergeOrder >= ((SideBarTile)m_Tiles[i]).MergeOrder)
				{
					pos = i;
					m_Tiles.Insert(pos,tile);
					break;
				}
			}
			if(pos == -1)
				m_Tiles.Add(tile);

			Controls.Add(tile);
			tile.SideBar = this;
			tile.Show();
			UpdateLayout() ;
		}

		public void RemoveTile(SideBarTile tile)
		{
			tile.Hide();
			m_Tiles.Remove(tile);
			Controls.Remove(tile);
			tile.SideBar = null;
			UpdateLayout() ;
		}

		public void MoveTileUp(SideBarTile tile)
		{
			int index =  m_Tiles.IndexOf(tile) ;
			if(index >= 1)
			{
				SideBarTile next  = (SideBarTile) m_Tiles[index-1];
				m_Tiles[index-1] = tile;
				m_Tiles[index] = next;
				UpdateLayout() ;
			}
		}

		public  void MoveTileDown(SideBarTile tile)
		{
			int index =  m_Tiles.IndexOf(tile) ;
			if(index >= 0 && index < m_Tiles.Count -1)
			{
				SideBarTile next  = (SideBarTile) m_Tiles[index+1];
				m_Tiles[index+1] = tile;
				m_Tiles[index] = next;
				UpdateLayout() ;
			}
		}

		private void UpdateLayout()
		{
			int y = 0;
			foreach(SideBarTile sbt in m_Tiles)
			{
				sbt.Location = new Point(0, y);
				// Each tile's top is the sum of the heights above it; heights 80 and 120 put the
				// third tile at y=200.
				y = y + sbt.Height;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ListView = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// m_ListView
			// 
			this.m_ListView.BackColor = System.Drawing.Color.Gray;
			this.m_ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_ListView.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_ListView.Location = new System.Drawing.Point(0, 452);
			this.m_ListView.Name = "m_ListView";
			this.m_ListView.Size = new System.Drawing.Size(150, 48);
			this.m_ListView.TabIndex = 0;
			this.m_ListView.View = System.Windows.Forms.View.List;
			// 
			// SideBar
			// 
			this.BackColor = System.Drawing.Color.DimGray;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_ListView});
			this.Name = "SideBar";
			this.Size = new System.Drawing.Size(150, 500);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
