using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.HMGold
{
	/// <summary>
	/// The healing rolls that are made by hand: one token editor per wound, in which the roll,
	/// the physician's help and the success are entered; OK takes them.
	/// </summary>
	internal class HealingRollDialog : Form
	{
		public HealingRollDialog(ICollection editors)
		{
			Panel panel = new Panel();
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			foreach (Control editor in editors)
			{
				editor.Dock = DockStyle.Top;
				editor.Height = 64;
				panel.Controls.Add(editor);
			}

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;

			Controls.Add(panel);
			Controls.Add(ok);
			AcceptButton = ok;
			ClientSize = new Size(520, 360);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Healing Rolls";
		}
	}
}
