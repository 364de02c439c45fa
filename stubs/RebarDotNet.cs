// Stand-in for the RebarDotNet library (no registry serves it): a tool strip that lays out its
// bands side by side, each band showing its child control, and hides or shows a band with Visible.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace RebarDotNet
{
	public class BandWrapper
	{
		private bool m_Visible = true;
		internal RebarWrapper Owner;

		public string Caption;
		public object Tag;
		public int Header;
		public int IdealWidth;
		public int MinWidth;
		public int MinHeight;
		public int Integral;
		public string Key;
		public int MaxHeight;
		public bool ShowIcon;
		public bool ShowCaption;
		public bool NewRow;
		public Control Child;

		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; if (Owner != null) Owner.LayoutBands(); }
		}

		public Point Location
		{
			get { return Child != null ? Child.Location : Point.Empty; }
		}
	}

	public class BandCollection : IEnumerable
	{
		private readonly ArrayList m_Bands = new ArrayList();
		private readonly RebarWrapper m_Owner;

		internal BandCollection(RebarWrapper owner) { m_Owner = owner; }

		public int Count { get { return m_Bands.Count; } }
		public BandWrapper this[int index] { get { return (BandWrapper)m_Bands[index]; } }

		public void Add(BandWrapper band)
		{
			band.Owner = m_Owner;
			m_Bands.Add(band);
			if (band.Child != null) m_Owner.Controls.Add(band.Child);
			m_Owner.LayoutBands();
		}

		public void Remove(BandWrapper band)
		{
			m_Bands.Remove(band);
			band.Owner = null;
			if (band.Child != null) m_Owner.Controls.Remove(band.Child);
			m_Owner.LayoutBands();
		}

		public IEnumerator GetEnumerator() { return m_Bands.GetEnumerator(); }
	}

	public class RebarWrapper : Control
	{
		private readonly BandCollection m_Bands;

		public RebarWrapper() { m_Bands = new BandCollection(this); }

		public BandCollection Bands { get { return m_Bands; } }

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutBands();
		}

		/// <summary>Places the visible bands left to right, wrapping to a new row where the width
		/// runs out (or the band asks for one), and sizes the strip to fit the rows.</summary>
		internal void LayoutBands()
		{
			int x = 0, y = 0, rowHeight = 0;
			foreach (BandWrapper b in m_Bands)
			{
				if (b.Child == null) continue;
				b.Child.Visible = b.Visible;
				if (!b.Visible) continue;
				int w = Math.Max(b.MinWidth, b.Child.Width);
				int h = Math.Max(b.MinHeight, b.Child.Height);
				if (x > 0 && (b.NewRow || x + w > Width))
				{
					x = 0;
					y += rowHeight + 2;
					rowHeight = 0;
				}
				b.Child.SetBounds(x + 2, y + 2, w, h);
				x += w + 6;
				rowHeight = Math.Max(rowHeight, h);
			}
			int height = rowHeight > 0 ? y + rowHeight + 4 : 4;
			if (Height != height) Height = height;
		}
	}
}

// The code names this namespace of the library in using lines only.
namespace RebarControlNs
{
	internal static class NamespaceMarker
	{
	}
}
