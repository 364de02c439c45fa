/*
 * Base for one editable option row in an options panel. XML attributes give the control type, the
 * label text, the display path and the tooltip, and subclasses build the controls. An edit moves
 * the value from Option to control (Data2Control), then from control to a pending temp
 * (Control2Temp), then from temp to Option (Temp2Data); ResetTemp discards the pending value.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace ApplicationFramework.Options
{
	public class DataType
	{
		public DataType()
		{
		}
	}

	internal abstract class GuiDataBase : IDisposable
	{
		/// <summary>
		/// Shared by every row, so set LineHeight before any labels are built.
		/// </summary>
		protected static int s_LineHeight;
		protected static int s_LinePadding;
		protected System.Type m_ControlType;
		protected string m_Name;
		protected string m_Path;
		protected string m_Description;
		protected readonly Option m_Option;

		public abstract void CreateControls
			(
			ContainerControl parent,
			Graphics graphics,
			ToolTip tooltip,
			int column,
			ref int tabindex,
			ref int y
			);
		public abstract void Data2Control();
		public abstract void Control2Temp();

		protected object m_TempValue = null;

		public GuiDataBase(Option option)
		{
			m_Option = option;
		}
		public GuiDataBase(Option option, XmlTextReader rdr)
			: this(option)
		{
			m_ControlType = Type.GetType(rdr.GetAttribute("Type"));
			m_Name = rdr.GetAttribute("Name");
			m_Path =rdr.GetAttribute("Path");
			m_Description = rdr.GetAttribute("Description");
		}
		public string DisplayPath
		{
			get { return m_Path; }
		}
		public string DisplayDescription
		{
			get { return m_Description; }
		}
		public static int LineHeight
		{
			get { return s_LineHeight; }
			set 
			{
				s_LineHeight = value;
				// Example: a height of 20 gives padding 3; a height of 5 gives 5/6 = 0, which is
				// raised to 1.
				s_LinePadding = Math.Max(1, s_LineHeight / 6);
			}
		}
		
		public virtual int GetWantedLabelWidth
			(
			Graphics g,
			Font f
			)
		{
			return (int)g.MeasureString(m_Name, f).Width;
		}
		public void ResetTemp()
		{
			m_TempValue = null;
		}
		protected Label CreateLabel
			(
			int column,
			int y,
			Font font,
			ToolTip tooltip,
			ref int tabindex
			)
		{
			// Example: LineHeight 20 and column 150 place the label at x 10 with width 130;
			// tabindex advances so the next control gets the following index.
			Label label = new Label
				{
				Font = font,
				TabIndex = tabindex++,
				Text = m_Name,
				Location = new Point(s_LineHeight / 2, y),
				Size = new Size(column - s_LineHeight, s_LineHeight)
				};
			tooltip.SetToolTip(label, m_Description);
			return label;
		}

		public virtual void Dispose()
		{
		}

		public virtual void Temp2Data()
		{
			// A null temp means nothing was edited; != on object compares references, so any new
			// temp instance is written.
			if (m_TempValue != null && m_TempValue != m_Option.Value)
			{
				m_Option.Value = m_TempValue;
			}
		}
	}
}
