/*
 * Lets the user pick an option value from a fixed list of radio buttons. The constructor reads the
 * Sorted attribute, then walks the child Entry elements up to the closing Display tag, collecting
 * name/value pairs into m_Entries. CreateControls draws a label row, then a panel holding one
 * button per entry, one row each. Data2Control checks the button whose value text matches the
 * pending or stored option value. Control2Temp parses the first checked button's value back into
 * the option's type. Both need CreateControls to have run, since they use the buttons stored in
 * the entries.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace ApplicationFramework.Options
{

internal class GuiDataRadio : GuiDataBase
{
	#region Members
	private struct Entry
	{
		public string Name;
		public string Value;
		public RadioButton Button;
	}

	private Entry[] m_Entries;
	private Label m_Label;
	private bool m_Sorted = false;
	#endregion

	public GuiDataRadio(Option option, XmlTextReader rdr) : base(option, rdr)
	{
		ArrayList list = new ArrayList();
		
		// Get sorted
		rdr.MoveToFirstAttribute();
		do
		{
			switch (rdr.Name)
			{
				case "Sorted":
					m_Sorted = Boolean.Parse(rdr.Value);
					break;
			}
		}
		while (rdr.MoveToNextAttribute());

		// Read entries
		rdr.Read();
		// The loop ends on the closing Display tag, leaving the reader there.
		while (rdr.NodeType != XmlNodeType.EndElement || rdr.Name != "Display")
		{
			// End tags of nested elements are passed over. Start elements other than Entry are
			// ignored.
			if (rdr.NodeType != XmlNodeType.EndElement) switch (rdr.Name)
			{
				case "Entry":
				{
					Entry entry = new Entry();
					// GetAttribute returns null for a missing attribute. When Sorted is true, Name
					// must be present for CompareTo.
					entry.Name = rdr.GetAttribute("Name");
					entry.Value = rdr.GetAttribute("Value");

					if (m_Sorted)
					{
						bool added = false;
						// This is an insertion sort by name. An entry goes before the first
						// existing name it compares less than. For the names b, a, c the list
						// grows [b], [a,b], [a,b,c]. Equal names land after the existing ones, so
						// file order is kept among them.
						for (int i=0; i<list.Count; ++i)
						{
							if (entry.Name.CompareTo(((Entry) list[i]).Name) < 0)
							{
								list.Insert(i,entry);
								added = true;
								break;
							}
						}
						if (!added) list.Add(entry);
					}
					else list.Add(entry);
					break;
				}
			}
			rdr.Read();
		}
		
		// Create array
		m_Entries = new Entry[list.Count];
		list.CopyTo(m_Entries);
	}

	public override void CreateControls(ContainerControl parent, Graphics graphics, ToolTip tooltip, int column, ref int tabindex, ref int y)
	{
		// Label
		m_Label = CreateLabel(column, y, parent.Font, tooltip, ref tabindex);
		parent.Controls.Add(m_Label);

		// Next row...
		y += s_LineHeight;

		// Create radio buttons, in a panel of their own so that each option's buttons form one group
		Panel group = new Panel();
		group.Location = new Point(0, y);
		// The panel height is one line per entry, and button positions below are relative to the
		// panel, so the first button sits at its top.
		group.Size = new Size(parent.ClientRectangle.Width, s_LineHeight * m_Entries.Length);
		// The panel takes one tab index, and its buttons get the following ones.
		group.TabIndex = tabindex++;
		parent.Controls.Add(group);
		for (int i=0; i<m_Entries.Length; ++i)
		{
			RadioButton rb = new RadioButton();

			m_Entries[i].Button = rb;
			
			rb.Font = parent.Font;
			rb.Text = m_Entries[i].Name;
			rb.Tag = m_Entries[i].Value;
			rb.TabIndex = tabindex++;
			rb.Location = new Point(column, y - group.Top);
			rb.Size = new Size(parent.ClientRectangle.Width - column - s_LineHeight, s_LineHeight);

			group.Controls.Add(rb);

			tooltip.SetToolTip(rb, m_Description);

			y += s_LineHeight;
		}
		
		y += s_LinePadding;
	}

	public override void Data2Control()
	{
		object val = m_TempValue;
		if (val == null) val = m_Option.Value;

		for (int i=0; i<m_Entries.Length; ++i)
		{
			// Compared as text, so the Value attribute must match the option value written in the
			// invariant culture, e.g. "3" for an Int32 of 3 or "1.5" for a Single.
			m_Entries[i].Button.Checked = m_Entries[i].Value == Convert.ToString(val, CultureInfo.InvariantCulture);
		}
	}

	public override void Control2Temp()
	{
		// Get checked value
		string val = null;
		// The first checked button wins. If none is checked, val stays null.
		for (int i=0; i<m_Entries.Length; ++i)
		{
			if (m_Entries[i].Button.Checked)
			{
				val = m_Entries[i].Value;
				break;
			}
		}

		// Types not listed here, and no checked button, leave m_TempValue unchanged.
		if (val == null)
			return;
		// Integer types are parsed with the current culture, while the floating and decimal types
		// use the invariant culture.
		if (m_Option.Type == typeof(System.Int32))
			m_TempValue = Int32.Parse(val);
		else if (m_Option.Type == typeof(System.Int16))
			m_TempValue = Int16.Parse(val);
		else if (m_Option.Type == typeof(System.Byte))
			m_TempValue = Byte.Parse(val);
		else if (m_Option.Type == typeof(System.Single))
			m_TempValue = Single.Parse(val, CultureInfo.InvariantCulture);
		else if (m_Option.Type == typeof(System.Double))
			m_TempValue = Double.Parse(val, CultureInfo.InvariantCulture);
		else if (m_Option.Type == typeof(System.Decimal))
			m_TempValue = Decimal.Parse(val, CultureInfo.InvariantCulture);
		else if (m_Option.Type == typeof(System.String))
			m_TempValue = val;
		else if (m_Option.Type == typeof(System.Boolean))
			m_TempValue = Boolean.Parse(val);
		else if (m_Option.Type.IsEnum)
			m_TempValue = Enum.Parse(m_Option.Type, val);
	}

}

}
