// Stand-in for UtilityLibrary's WinControls OutlookBar (no registry serves it): a header button for
// each band, the current band's control filling the space below its header.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace UtilityLibrary.WinControls
{
	public enum BorderType { None, FixedSingle, Fixed3D, Custom }

	public class OutlookBarBand
	{
		internal Button Header;
		public OutlookBarBand(string text, Control childControl)
		{
			Text = text;
			ChildControl = childControl;
		}
		public string Text;
		public Control ChildControl;
	}

	public class OutlookBarBandCollection : IEnumerable
	{
		private readonly ArrayList m_Bands = new ArrayList();
		private readonly OutlookBar m_Owner;

		internal OutlookBarBandCollection(OutlookBar owner) { m_Owner = owner; }

		public int Count { get { return m_Bands.Count; } }
		public OutlookBarBand this[int index] { get { return (OutlookBarBand)m_Bands[index]; } }
		public int IndexOf(OutlookBarBand band) { return m_Bands.IndexOf(band); }

		public void Add(OutlookBarBand band)
		{
			m_Bands.Add(band);
			m_Owner.BandsChanged();
		}

		public void Clear()
		{
			m_Bands.Clear();
			m_Owner.BandsChanged();
		}

		public IEnumerator GetEnumerator() { return m_Bands.GetEnumerator(); }
	}

	public class OutlookBar : Control
	{
		private const int HeaderHeight = 22;
		private readonly OutlookBarBandCollection m_Bands;
		private int m_Current = -1;

		public OutlookBar() { m_Bands = new OutlookBarBandCollection(this); }

		/// <summary>
		/// Only stored: this stub animates nothing and draws no background bitmap, border or
		/// colors, while the library's bar uses them for its look.
		/// </summary>
		public int AnimationSpeed;
		public Bitmap BackgroundBitmap;
		public BorderType BorderType;
		public Color LeftTopColor;
		public Color RightBottomColor;

		public OutlookBarBandCollection Bands { get { return m_Bands; } }

		public int GetCurrentBand() { return m_Current; }

		public void SetCurrentBand(int index)
		{
			if (index < 0 || index >= m_Bands.Count) return;
			m_Current = index;
			PerformLayout();
		}

		internal void BandsChanged()
		{
			Controls.Clear();
			foreach (OutlookBarBand band in m_Bands)
			{
				band.Header = new Button();
				band.Header.Text = band.Text;
				band.Header.FlatStyle = FlatStyle.Flat;
				band.Header.Tag = band;
				band.Header.Click += new EventHandler(Header_Click);
				Controls.Add(band.Header);
				if (band.ChildControl != null) Controls.Add(band.ChildControl);
			}
			if (m_Current >= m_Bands.Count || m_Current < 0) m_Current = m_Bands.Count > 0 ? 0 : -1;
			PerformLayout();
		}

		private void Header_Click(object sender, EventArgs e)
		{
			SetCurrentBand(m_Bands.IndexOf((OutlookBarBand)((Button)sender).Tag));
		}

		/// <summary>Headers of the bands up to the current one stack at the top, the others at
		/// the bottom; the current band's control fills the space between.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int n = m_Bands.Count;
			int bodyHeight = Math.Max(0, Height - n * HeaderHeight);
			int y = 0;
			for (int i = 0; i < n; i++)
			{
				OutlookBarBand band = m_Bands[i];
				band.Header.SetBounds(0, y, Width, HeaderHeight);
				y += HeaderHeight;
				if (band.ChildControl == null) continue;
				band.ChildControl.Dock = DockStyle.None;
				band.ChildControl.Visible = i == m_Current;
				if (i == m_Current)
				{
					band.ChildControl.SetBounds(0, y, Width, bodyHeight);
					y += bodyHeight;
				}
			}
		}
	}
}
