/*
 * A WinForms user control that shows and edits the info section of one BaseCharacter: long name,
 * short name, player and master descriptions, picture and player flag. Data moves both ways.
 * Assigning Character copies the character's values into the controls through UpdateForm, and each
 * control's change handler writes user edits back to the character. While a character is attached,
 * the control listens to its Changed event and refreshes only for the "INFO" section. Both Dispose
 * paths remove that subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Rennodex.CharacterBase
{
	public class CharacterInfoCtrl : System.Windows.Forms.UserControl, System.IDisposable, ICharacterSectionControl
	{
		/// <summary>
		/// The character being edited. It is null until the Character setter assigns one, so every
		/// handler checks for null before writing to it.
		/// </summary>
		protected BaseCharacter	m_Character;
		private System.Windows.Forms.Label LabelName;
		private System.Windows.Forms.TextBox TextName;
		private System.Windows.Forms.Label LabelInfo;
		private System.Windows.Forms.TextBox TextInfo;
		private System.Windows.Forms.Label m_LabelShortname;
		public System.Windows.Forms.TextBox m_TextShortname;
		private System.Windows.Forms.PictureBox m_PictureCtrl;
		private System.Windows.Forms.Button m_LoadPictureButton;
		public System.Windows.Forms.CheckBox m_CheckPlayer;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TextBox m_MasterDescription;
		private System.Windows.Forms.Panel m_InfoPanel;
		private System.Windows.Forms.Panel m_PlayerInfoPanel;
		private System.Windows.Forms.Panel m_MasterInfoPanel;
		private System.Windows.Forms.Label m_MasterInfoLabel;
		private System.Windows.Forms.Label m_PlayerInfoLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.CheckBox m_CheckNPC;

		public CharacterInfoCtrl() : base()
		{
			m_Character = null;
			InitializeComponent();
		}
		
		protected void UpdateForm()
		{
			// With no character attached the controls keep whatever text they already hold.
			if (m_Character == null)
				return;
			// Each assignment that changes a control's value raises that control's change handler,
			// which writes the value back into m_Character. This happens on the
			// CharacterInfoChanged path as well as in the setter.
			TextName.Text = m_Character.LongName;
			m_TextShortname.Text = m_Character.Name;
			TextInfo.Text = m_Character.PlayerDescription;
			m_MasterDescription.Text = m_Character.MasterDescription;
			m_PictureCtrl.Image = m_Character.Image;
			m_CheckPlayer.Checked = m_Character.IsPlayer;
		}
		
		protected void CharacterInfoChanged(object sender, CharacterChangedEventArgs e)
		{
			// Only changes to the "INFO" section refresh this tab; other sections are ignored.
			if (e.Section == "INFO")
				UpdateForm();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Removing the handler here stops the character's Changed event from keeping a
			// reference to this disposed control and calling into it.
			if (disposing && m_Character != null)
			{
				m_Character.Changed -= new CharacterChangedEvent(CharacterInfoChanged);
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.LabelName = new System.Windows.Forms.Label();
			this.TextName = new System.Windows.Forms.TextBox();
			this.LabelInfo = new System.Windows.Forms.Label();
			this.TextInfo = new System.Windows.Forms.TextBox();
			this.m_LabelShortname = new System.Windows.Forms.Label();
			this.m_TextShortname = new System.Windows.Forms.TextBox();
			this.m_PictureCtrl = new System.Windows.Forms.PictureBox();
			this.m_LoadPictureButton = new System.Windows.Forms.Button();
			this.m_CheckPlayer = new System.Windows.Forms.CheckBox();
			this.m_InfoPanel = new System.Windows.Forms.Panel();
			this.m_MasterInfoPanel = new System.Windows.Forms.Panel();
			this.m_MasterInfoLabel = new System.Windows.Forms.Label();
			this.m_MasterDescription = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.m_PlayerInfoPanel = new System.Windows.Forms.Panel();
			this.m_PlayerInfoLabel = new System.Windows.Forms.Label();
			this.m_CheckNPC = new System.Windows.Forms.CheckBox();
			this.m_InfoPanel.SuspendLayout();
			this.m_MasterInfoPanel.SuspendLayout();
			this.m_PlayerInfoPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelName
			// 
			this.LabelName.Location = new System.Drawing.Point( 8, 32 );
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(40, 16);
			this.LabelName.TabIndex = 3;
			this.LabelName.Text = "Name:";
			// 
			// TextName
			// 
			this.TextName.Anchor = (System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.TextName.Location = new System.Drawing.Point(76, 28);
			this.TextName.Name = "TextName";
			this.TextName.Size = new System.Drawing.Size(316, 20);
			this.TextName.TabIndex = 4;
			this.TextName.Text = "Name";
			this.TextName.TextChanged += new System.EventHandler(this.TextName_TextChanged);
			// 
			// LabelInfo
			// 
			this.LabelInfo.Location = new System.Drawing.Point( 8, 76 );
			this.LabelInfo.Name = "LabelInfo";
			this.LabelInfo.Size = new System.Drawing.Size(40, 16);
			this.LabelInfo.TabIndex = 6;
			this.LabelInfo.Text = "Info:";
			// 
			// TextInfo
			// 
			this.TextInfo.Anchor = (System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.TextInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextInfo.Location = new System.Drawing.Point(0, 12);
			this.TextInfo.Multiline = true;
			this.TextInfo.Name = "TextInfo";
			this.TextInfo.Size = new System.Drawing.Size(631, 144);
			this.TextInfo.TabIndex = 7;
			this.TextInfo.Text = "textBox1";
			this.TextInfo.TextChanged += new System.EventHandler(this.TextInfo_TextChanged);
			// 
			// m_LabelShortname
			// 
			this.m_LabelShortname.Location = new System.Drawing.Point( 8, 8);
			this.m_LabelShortname.Name = "m_LabelShortname";
			this.m_LabelShortname.Size = new System.Drawing.Size(64, 16);
			this.m_LabelShortname.TabIndex = 0;
			this.m_LabelShortname.Text = "Shortname:";
			// 
			// m_TextShortname
			// 
			this.m_TextShortname.Location = new System.Drawing.Point(76, 4);
			this.m_TextShortname.Name = "m_TextShortname";
			this.m_TextShortname.Size = new System.Drawing.Size(188, 20);
			this.m_TextShortname.TabIndex = 1;
			this.m_TextShortname.Text = "";
			this.m_TextShortname.TextChanged += new System.EventHandler(this.m_TextShortname_TextChanged);
			// 
			// m_PictureCtrl
			// 
			this.m_PictureCtrl.Anchor = (System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.m_PictureCtrl.BackColor = System.Drawing.Color.White;
			this.m_PictureCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_PictureCtrl.Location = new System.Drawing.Point(576, 4);
			this.m_PictureCtrl.Name = "m_PictureCtrl";
			this.m_PictureCtrl.Size = new System.Drawing.Size(64, 64);
			this.m_PictureCtrl.TabIndex = 6;
			this.m_PictureCtrl.TabStop = false;
			// 
			// m_LoadPictureButton
			// 
			this.m_LoadPictureButton.Anchor = (System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.m_LoadPictureButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_LoadPictureButton.Location = new System.Drawing.Point(576, 68);
			this.m_LoadPictureButton.Name = "m_LoadPictureButton";
			this.m_LoadPictureButton.Size = new System.Drawing.Size(64, 23);
			this.m_LoadPictureButton.TabIndex = 5;
			this.m_LoadPictureButton.Text = "Load...";
			this.m_LoadPictureButton.Click += new System.EventHandler(this.m_LoadPictureButton_Click);
			// 
			// m_CheckPlayer
			// 
			this.m_CheckPlayer.Location = new System.Drawing.Point(332, 4);
			this.m_CheckPlayer.Name = "m_CheckPlayer";
			this.m_CheckPlayer.Size = new System.Drawing.Size(68, 20);
			this.m_CheckPlayer.TabIndex = 2;
			this.m_CheckPlayer.Text = "Is Player";
			this.m_CheckPlayer.CheckedChanged += new System.EventHandler(this.m_CheckPlayer_CheckedChanged);
			// 
			// m_InfoPanel
			// 
			this.m_InfoPanel.Anchor = (System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_InfoPanel.Controls.Add(this.m_MasterInfoPanel);
			this.m_InfoPanel.Controls.Add(this.splitter1);
			this.m_InfoPanel.Controls.Add(this.m_PlayerInfoPanel);
			this.m_InfoPanel.Location = new System.Drawing.Point(8, 96);
			this.m_InfoPanel.Name = "m_InfoPanel";
			this.m_InfoPanel.Size = new System.Drawing.Size(632, 244);
			this.m_InfoPanel.TabIndex = 8;
			// 
			// m_MasterInfoPanel
			// 
			this.m_MasterInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_MasterInfoPanel.Controls.Add(this.m_MasterInfoLabel);
			this.m_MasterInfoPanel.Controls.Add(this.m_MasterDescription);
			this.m_MasterInfoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_MasterInfoPanel.Location = new System.Drawing.Point(0, 159);
			this.m_MasterInfoPanel.Name = "m_MasterInfoPanel";
			this.m_MasterInfoPanel.Size = new System.Drawing.Size(632, 85);
			this.m_MasterInfoPanel.TabIndex = 2;
			// 
			// m_MasterInfoLabel
			// 
			this.m_MasterInfoLabel.BackColor = System.Drawing.SystemColors.Info;
			this.m_MasterInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_MasterInfoLabel.Location = new System.Drawing.Point(0, 0);
			this.m_MasterInfoLabel.Name = "m_MasterInfoLabel";
			this.m_MasterInfoLabel.Size = new System.Drawing.Size(150, 12);
			this.m_MasterInfoLabel.TabIndex = 1;
			this.m_MasterInfoLabel.Text = "Master Information";
			// 
			// m_MasterDescription
			// 
			this.m_MasterDescription.Anchor = (System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_MasterDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_MasterDescription.Location = new System.Drawing.Point(0, 12);
			this.m_MasterDescription.Multiline = true;
			this.m_MasterDescription.Name = "m_MasterDescription";
			this.m_MasterDescription.Size = new System.Drawing.Size(631, 72);
			this.m_MasterDescription.TabIndex = 0;
			this.m_MasterDescription.Text = "MasterInfo";
			this.m_MasterDescription.TextChanged += new System.EventHandler(this.m_MasterDescription_TextChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 156);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(632, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// m_PlayerInfoPanel
			// 
			this.m_PlayerInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_PlayerInfoPanel.Controls.Add(this.TextInfo);
			this.m_PlayerInfoPanel.Controls.Add(this.m_PlayerInfoLabel);
			this.m_PlayerInfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_PlayerInfoPanel.Location = new System.Drawing.Point(0, 0);
			this.m_PlayerInfoPanel.Name = "m_PlayerInfoPanel";
			this.m_PlayerInfoPanel.Size = new System.Drawing.Size(632, 156);
			this.m_PlayerInfoPanel.TabIndex = 0;
			// 
			// m_PlayerInfoLabel
			// 
			this.m_PlayerInfoLabel.BackColor = System.Drawing.SystemColors.Info;
			this.m_PlayerInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_PlayerInfoLabel.Location = new System.Drawing.Point(0, 0);
			this.m_PlayerInfoLabel.Name = "m_PlayerInfoLabel";
			this.m_PlayerInfoLabel.Size = new System.Drawing.Size(150, 12);
			this.m_PlayerInfoLabel.TabIndex = 2;
			this.m_PlayerInfoLabel.Text = "Player Information";
			// 
			// m_CheckNPC
			// 
			this.m_CheckNPC.Location = new System.Drawing.Point(420, 4);
			this.m_CheckNPC.Name = "m_CheckNPC";
			this.m_CheckNPC.Size = new System.Drawing.Size(120, 20);
			this.m_CheckNPC.TabIndex = 9;
			this.m_CheckNPC.Text = "Detailed Character";
			// 
			// CharacterInfoCtrl
			// 
			this.Controls.Add(this.m_CheckNPC);
			this.Controls.Add(this.m_InfoPanel);
			this.Controls.Add(this.m_CheckPlayer);
			this.Controls.Add(this.m_LoadPictureButton);
			this.Controls.Add(this.m_PictureCtrl);
			this.Controls.Add(this.m_TextShortname);
			this.Controls.Add(this.m_LabelShortname);
			this.Controls.Add(this.LabelInfo);
			this.Controls.Add(this.TextName);
			this.Controls.Add(this.LabelName);
			this.Name = "CharacterInfoCtrl";
			this.Size = new System.Drawing.Size(648, 348);
			this.m_InfoPanel.ResumeLayout(false);
			this.m_MasterInfoPanel.ResumeLayout(false);
			this.m_PlayerInfoPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_LoadPictureButton_Click(object sender, System.EventArgs e)
		{
			// The dialog is disposed explicitly on the success and error paths below rather than
			// by a using block.
			System.Windows.Forms.OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.AddExtension = true;
			openDialog.CheckFileExists = true;
			openDialog.CheckPathExists = true;
			openDialog.DereferenceLinks = true;
			openDialog.Filter = "Image Files (*.jpg;*.bmp;*png;*.gif;*.tiff;*.tif)|*.jpg;*.jpe;*.bmp;*png;*.gif;*.tiff;*.tif|All files (*.*)|*.*" ;
			openDialog.FilterIndex= 0;
			openDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			openDialog.Multiselect = false;
			openDialog.ReadOnlyChecked = false;
			openDialog.RestoreDirectory = true;
			openDialog.ShowReadOnly = false;
			openDialog.Title = "Load a map image";
			openDialog.ValidateNames = true;

			System.Drawing.Image	new_img = null;
			// If the dialog is cancelled, the picture box and the character keep their current
			// image.
			if (openDialog.ShowDialog() == DialogResult.OK)
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					// Image.FromFile throws for a missing file or an unsupported format, and the
					// catch below reports that to the user.
					new_img = Image.FromFile(openDialog.FileName);
				}
				catch (Exception ex)
				{
					// Every exit path disposes the dialog and restores the cursor itself, since
					// there is no finally block.
					openDialog.Dispose();
					this.Cursor = Cursors.Arrow;
					MessageBox.Show("Could not load image:\n" + ex.Message, "Load character image");
					return;
				}
				try
				{
					// The loaded image object is shared by the picture box and the character
					// rather than copied.
					m_PictureCtrl.Image = new_img;
					m_Character.Image = new_img;
					openDialog.Dispose();
				}
				catch (ApplicationFramework.FrameworkException fe)
				{
					openDialog.Dispose();
					this.Cursor = Cursors.Arrow;
					if (!fe.IsStop)
					{
						fe.Show();
						return;
					}
					throw;
				}
				this.Cursor = Cursors.Arrow;
			}
		}
		
		void IDisposable.Dispose()
		{
			// Component.Dispose() runs Dispose(true) above, which already removes the Changed
			// handler when a character is set, so the removal below repeats that step.
			base.Dispose();
			
			if (m_Character != null)
			{
				// A new delegate over the same target and method compares equal, so this removes
				// the handler added in the Character setter.
				m_Character.Changed -= new CharacterChangedEvent(CharacterInfoChanged);
			}
		}
		
		private void m_CheckPlayer_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_Character != null)
			{
				m_Character.IsPlayer = m_CheckPlayer.Checked;
			}
		}
		
		/// <summary>
		/// Each text handler copies its box's whole current text into the matching character
		/// property on every keystroke. Before a character is assigned, edits are not stored
		/// anywhere.
		/// </summary>
		private void TextName_TextChanged(object sender, System.EventArgs e)
		{
			if (m_Character != null)
			{
				m_Character.LongName = TextName.Text;
			}
		}
		
		private void m_TextShortname_TextChanged(object sender, System.EventArgs e)
		{
			if (m_Character != null)
			{
				m_Character.Name = m_TextShortname.Text;
			}
		}
		
		private void TextInfo_TextChanged(object sender, System.EventArgs e)
		{
			if (m_Character != null)
			{
				m_Character.PlayerDescription = TextInfo.Text;
			}
		}
		
		private void m_MasterDescription_TextChanged(object sender, System.EventArgs e)
		{
			if (m_Character != null)
			{
				m_Character.MasterDescription = m_MasterDescription.Text;
			}
		}

		public string TabName
		{
			// Fixed caption for this section, the same for every instance.
			get	{ return "Info"; }
		}
		
		public int SequenceNr
		{
			// Returns a fixed value for this tab, 100.
			get { return 100; }
		}
		
		public BaseCharacter Character
		{
			get
			{
				return m_Character;
			}
			set
			{
				// Assigning the same character again is a no-op, so the handler is never
				// subscribed twice.
				if ((m_Character != value))
				{
					// Unsubscribe from the old character first, or it would keep refreshing this
					// control after being replaced.
					if (m_Character != null)
					{
						m_Character.Changed -= new CharacterChangedEvent(CharacterInfoChanged);
					}
					
					// If value is null, UpdateForm returns at once, so the controls keep showing
					// the previous character's values. No subscription is made in that case.
					m_Character = value;
					// UpdateForm runs before Changed is subscribed, and it writes into the text
					// boxes and the checkbox, whose change handlers push the same values straight
					// back into the new character.
					UpdateForm();
					
					if (m_Character != null)
					{
						m_Character.Changed += new CharacterChangedEvent(CharacterInfoChanged);
					}
				}
			}
		}
	}
}
