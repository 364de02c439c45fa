/*
 * Edits a string option as a file or folder path. The constructor reads its settings from the
 * reader's current element attributes: folder or file browsing, filter, default extension and
 * existence checks. CreateControls puts a label on one row and a text box with a Browse button on
 * the next, advancing the shared tab index and y position. The button's dialog starts from the
 * text box content and writes the chosen path back into it. Data2Control and Control2Temp move the
 * value between the text box and the pending value, so both need CreateControls to have run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ApplicationFramework.Options
{

internal class GuiDataPath : GuiDataBase
{
	#region Members
	private Label m_Label;
	private TextBox m_TextBox;
	private Button m_Button;
	/// <summary>
	/// Folder browsing is the default; only Directory="false" switches to the file dialog.
	/// </summary>
	private bool m_Directory = true;
	private string m_Filter = "*.*|*.*";
	private string m_Extension = "";
	private bool m_CheckFileExists = false;
	private bool m_CheckPathExists = false;
	#endregion

	#region Constructor
	public GuiDataPath(Option option, XmlTextReader rdr) : base(option, rdr)
	{
		rdr.MoveToFirstAttribute();
		// Unknown attribute names are ignored; Boolean.Parse throws on anything but true or false.
		do
		{
			switch (rdr.Name)
			{
				case "Directory":
					m_Directory = Boolean.Parse(rdr.Value);
					break;
				case "Filter":
					m_Filter = rdr.Value;
					break;
				case "Extension":
					m_Extension = rdr.Value;
					break;
				case "CheckFileExists":
					m_CheckFileExists = Boolean.Parse(rdr.Value);
					break;
				case "CheckPathExists":
					m_CheckPathExists = Boolean.Parse(rdr.Value);
					break;
			}
		}
		while(rdr.MoveToNextAttribute());
	}
	#endregion

	public override void CreateControls(ContainerControl parent, Graphics graphics, ToolTip tooltip, int column, ref int tabindex, ref int y)
	{
		// Create label
		m_Label = CreateLabel(column, y, parent.Font, tooltip, ref tabindex);

		m_Label.TextAlign = ContentAlignment.BottomLeft;
		parent.Controls.Add(m_Label);

		// Next row...
		y += s_LineHeight;
		
		// Create input text box
		m_TextBox = new TextBox();
		
		m_TextBox.TabIndex = tabindex++;

		// The cast requires the option's value to be a string.
		m_TextBox.Text = (string) m_Option.Value;
		m_TextBox.MaxLength = 1024;

		m_TextBox.Location = new Point(s_LineHeight / 2,y);
		// With a line height of 20 and a client width of 300, the box spans x 10 to 210 and the
		// button x 220 to 280.
		m_TextBox.Size = new Size(parent.ClientRectangle.Width - s_LineHeight * 5, s_LineHeight);

		tooltip.SetToolTip(m_TextBox, m_Description);

		parent.Controls.Add(m_TextBox);

		// Create new button
		m_Button = new Button();
		
		m_Button.Font = parent.Font;
		m_Button.Text = "Browse ...";
		m_Button.TabIndex = tabindex++;
		
		m_Button.Location = new Point(parent.ClientRectangle.Width - s_LineHeight * 4, y);
		m_Button.Size = new Size(s_LineHeight * 3, s_LineHeight);

		m_Button.Click +=new EventHandler(m_Button_Click);

		parent.Controls.Add(m_Button);

		tooltip.SetToolTip(m_Button, m_Description);

		// Next row
		y += s_LineHeight + s_LinePadding;
	}

	public override void Data2Control()
	{
		// A null pending value means nothing has been edited yet, so the stored option value is
		// shown.
		if (m_TempValue == null)
			m_TextBox.Text = (string) m_Option.Value;
		else
			m_TextBox.Text = (string) m_TempValue;
	}

	public override void Control2Temp()
	{
		m_TempValue = m_TextBox.Text;
	}

	private void m_Button_Click(object sender, EventArgs e)
	{
		if (m_Directory)
		{
			// Browse directory
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			
			dlg.Description = m_Description;
			dlg.SelectedPath = m_TextBox.Text;
			dlg.ShowNewFolderButton = true;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				m_TextBox.Text = dlg.SelectedPath;
			}
		}
		else
		{
			// Browse file
			OpenFileDialog dlg = new OpenFileDialog();

			// A default extension is only appended when the Extension attribute gave a non-empty
			// one.
			dlg.AddExtension = m_Extension.Length > 0;
			dlg.CheckFileExists = m_CheckFileExists;
			dlg.CheckPathExists = m_CheckPathExists;
			dlg.DefaultExt = m_Extension;
			dlg.FileName = m_TextBox.Text;
			dlg.Filter = m_Filter;
			// FilterIndex is 1-based, so the first filter pair is preselected.
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.ShowHelp = true;
			dlg.Title = m_Name;
			dlg.ValidateNames = true;
			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				m_TextBox.Text = dlg.FileName;
			}
		}
	}

}

}
