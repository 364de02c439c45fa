using System.Drawing;

namespace ApplicationFramework {
	public partial class TouchBar {
		/// <summary>
		/// Lays the panes' tabs one after another along the bar, each as long as its text and icon
		/// need and as thick as the bar, then repaints.
		/// </summary>
		private void RecalcPanes() {
			int pos = m_Abstand;
			foreach (TouchPane tp in m_Panes) {
				int length = tp.NeededWidth;
				if (IsHorizontal) {
					tp.m_ClientRect = new Rectangle(pos, 0, length, Height);
				} else {
					tp.m_ClientRect = new Rectangle(0, pos, Width, length);
				}
				pos += length + m_Abstand;
			}
			Invalidate();
		}
	}
}
