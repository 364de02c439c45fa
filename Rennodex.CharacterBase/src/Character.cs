using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

using Rennodex.CharacterBase;
using ApplicationFramework;

namespace Rennodex.CharacterBase
{
	/// <summary>
	/// BaseCharacter contains all of the basic elements that HÂRN characters need.
	/// For special purposes, each game will have exactly one type of character,
	/// which is specified by filling in the class within the
	/// <c>CharacterFactory</c>.
	/// </summary>
	/// <seealso cref="CharacterFactory"/>
	/// <seealso cref="Rennodex.CharacterBase.CharacterFactory"/>
	[Serializable()]
	public abstract class BaseCharacter : ICloneable, ISerializable
	{
		/// <summary>
		/// Fires when the character changes.
		/// </summary>
		public event CharacterChangedEvent Changed;

		/// <summary>
		/// Fires when the character is to be previewed.
		/// </summary>
		public static event EventHandler PrintPreview;

		/// <summary>
		/// Fires when the character is to be printed.
		/// </summary>
		public static event EventHandler Print;

		/// <summary>
		/// Create a character with the default image.
		/// </summary>
		public BaseCharacter()
		{
			// The icon is an embedded resource of this assembly, so a renamed resource or
			// namespace makes the stream null and the constructor throws.
			Stream stream = typeof(BaseCharacter).Assembly.GetManifestResourceStream("Rennodex.CharacterBase.Controls_Dialogs.Default.ico");
			Icon icon = new Icon(stream);
			// The icon is copied into a bitmap below, so only the resource stream needs closing
			// here.
			stream.Close();
			m_Image = icon.ToBitmap();
		}

		/// <summary>
		/// Gets the name of the character.
		/// </summary>
		public string Name
		{
			get
			{
				return m_ShortName;
			}
			set
			{
				// Setters fire Changed only on a real change, so assigning the same value leaves
				// IsModified untouched.
				if (m_ShortName != value)
				{
					m_ShortName = value;
					OnChanged(InfoSection);
				}
			}
		}

		/// <summary>
		/// Gets the long name of the character.
		/// </summary>
		public string LongName
		{
			get
			{
				return m_LongName;
			}
			set
			{
				if (m_LongName != value)
				{
					m_LongName = value;
					OnChanged(InfoSection);
				}
			}
		}

		/// <summary>
		/// Gets the description of the character.
		/// </summary>
		public string PlayerDescription
		{
			get
			{
				return m_PlayerDescription;
			}
			set
			{
				if (m_PlayerDescription != value)
				{
					m_PlayerDescription = value;
					OnChanged(InfoSection);
				}
			}
		}

		public string MasterDescription
		{
			get
			{
				return m_MasterDescription;
			}
			set
			{
				if (m_MasterDescription != value)
				{
					m_MasterDescription = value;
					OnChanged(InfoSection);
				}
			}
		}

		/// <summary>
		/// Gets if this character is detailed or just an NPC.
		/// </summary>
		public bool IsDetailed
		{
			get
			{
				return m_IsDetailed;
			}
			set
			{
				if (m_IsDetailed != value)
				{
					m_IsDetailed = value;
					OnChanged(InfoSection);
				}
			}
		}

		/// <summary>
		/// Gets the name of the player.
		/// </summary>
		public string PlayerName
		{
			get
			{
				return m_PlayerName;
			}
			set
			{
				if (m_PlayerName != value)
				{
					m_PlayerName = value;
					OnChanged(InfoSection);
				}
			}
		}

		/// <summary>
		/// Gets the character's image.
		/// </summary>
		public Image Image
		{
			get
			{
				return m_Image;
			}
			set
			{
				if (m_Image != value)
				{
					m_Image = value;
					OnChanged(InfoSection);
				}
			}
		}

		/// <summary>
		/// Gets if this character is a player character.
		/// </summary>
		public bool IsPlayer
		{
			get
			{
				// Player status is membership in the shared Players list rather than a field, so
				// it is not copied by Clone or written to XML.
				return Players.CharacterList.Contains(this);
			}
			set
			{
				// Both branches check Contains first, so setting the same value twice never adds a
				// duplicate or removes a missing entry.
				if (value == false && Players.CharacterList.Contains(this))
					Players.CharacterList.Remove(this);
				else if (value && !Players.CharacterList.Contains(this))
					Players.CharacterList.Add(this);
			}
		}

		/// <summary>
		/// Gets or sets if this character has been modified since it was last saved.
		/// </summary>
		public bool IsModified
		{
			get
			{
				return m_Modified;
			}
			set
			{
				m_Modified = value;
			}
		}

		/// <summary>
		/// Gets the sections.
		/// </summary>
		public IList Sections
		{
			get
			{
				return m_CS;
			}
		}

		/// <summary>
		/// Gets the gender-specific pronoun.
		/// </summary>
		public string He
		{
			get
			{
				switch(m_Gender)
				{
					case Gender.He : return "He";
					case Gender.She: return "She";
					// Any gender other than He or She, including It, falls through to the neutral
					// pronoun.
					default	: return "It";
				}
			}
		}

		/// <summary>
		/// Gets the gender-specific pronoun.
		/// </summary>
		public string he
		{
			get
			{
				switch(m_Gender)
				{
					case Gender.He : return "he";
					case Gender.She: return "she";
					default	: return "it";
				}
			}
		}

		/// <summary>
		/// Gets the gender-specific possessive pronoun.
		/// </summary>
		public string His
		{
			get
			{
				switch(m_Gender)
				{
					case Gender.He : return "His";
					case Gender.She: return "Her";
					default : return "Its";
				}
			}
		}

		/// <summary>
		/// Gets the gender-specific possessive pronoun.
		/// </summary>
		public string his
		{
			get
			{
				switch(m_Gender)
				{
					case Gender.He : return "his";
					case Gender.She: return "her";
					default : return "its";
				}
			}
		}

		/// <summary>
		/// Edit this character.
		/// </summary>
		public virtual void Edit()
		{
			CharacterView cv = new CharacterView(this);
					
			// Add the info page.
			CharacterInfoCtrl cicp = new CharacterInfoCtrl();
			cicp.Dock = DockStyle.Fill;
			cicp.Character = this;	
			cv.AddPage(cicp);
			
			// Add the section pages.
			foreach(ICharacterSection cs in m_CS)
			{
				// Sections may return null to have no edit page; a returned control must implement
				// ICharacterSectionControl or the cast throws.
				Control ctrl = cs.CreateEditPage();
				if (ctrl != null)
				{
					ctrl.Dock = DockStyle.Fill;
					((ICharacterSectionControl)ctrl).Character = this;
					cv.AddPage(ctrl);
				}
			}

			// Open...
			IWindowManager wm = (IWindowManager)ServiceProvider.GetService("WindowManager");
			wm.OpenMDIChild(cv);
		}

		/// <summary>
		/// Save the character under the specified filepath.
		/// </summary>
		/// <param name="filepath">Where to save this character.</param>
		public void SaveAs(string filepath)
		{
			// A null or empty path only seeds the dialog with the user folder and the character
			// name; the user still picks the final file.
			if (filepath == null || filepath.Length == 0)
			{
				OptionService os = (OptionService)ServiceProvider.GetService("OptionService");
				filepath = Path.Combine((string)os.GetOption("General.BaseUserPath"), Name + ".RENNODEXCharacter");
			}

			SaveFileDialog sfd = new SaveFileDialog();
			sfd.AddExtension		= true;
			sfd.CheckPathExists		= true;
			sfd.DefaultExt			= "RENNODEXCharacter";
			sfd.FileName			= filepath;
			sfd.RestoreDirectory	= true;
			sfd.Title 				= "Save Character";
			sfd.ValidateNames		= true;
			sfd.Filter				= "HÂRN Character Files (*.RENNODEXCharacter)|*.RENNODEXCharacter|All files (*.*)|*.*";
			sfd.FilterIndex			= 0;

			// Cancelling returns without saving and leaves FilePath unchanged.
			if (sfd.ShowDialog() == DialogResult.OK)
			{
				filepath = sfd.FileName;
			}
			else
			{
				sfd.Dispose();
				return;
			}
			sfd.Dispose();

			Save(filepath);
		}

		/// <summary>
		/// Save the character with the current filename.
		/// </summary>
		public void Save(string filepath)
		{
			XmlDocument doc = null;
			try
			{
				// Create Document.
				doc = new XmlDocument();

				// Create Main Element.		
				XmlElement main = doc.CreateElement("Character");
		
				// Write Data.
				Write(main);
		
				// Insert Element into Document.
				doc.AppendChild(main);

				// Save Document.
				doc.Save(filepath);
			}
			catch (Exception ex)
			{
				// Any failure while building or writing the document is rethrown as a
				// caution-level FrameworkException carrying the original message.
				throw new FrameworkException(ExceptionSeverity.Warning, "Could not save character.\n" + ex.Message);
			}
			// FilePath is set only after a successful write, so a failed save keeps the previous
			// path.
			FilePath = filepath;
		}

		/// <summary>
		/// Called whenever a change happens.
		/// </summary>
		/// <param name="sectionname">The name of the changed section.  Automatically sets <c>IsModified</c> flag.</param>
		public void OnChanged(string sectionname)
		{
			// Every change, even one with no listeners, marks the character as modified.
			IsModified = true;
			if (Changed != null)
				Changed(this, new CharacterChangedEventArgs(sectionname));
		}

		/// <summary>
		/// Preview this character.
		/// </summary>
		public virtual void DoPrintPreview()
		{
			if (PrintPreview != null)
				PrintPreview(this, null);
		}

		/// <summary>
		/// Print this character.
		/// </summary>
		public virtual void DoPrint()
		{
			if (Print != null)
				Print(this, null);
		}

		/// <summary>
		/// Initialize a fresh new character.
		/// </summary>
		public virtual void Init()
		{
			OptionService os = (OptionService)ServiceProvider.GetService("OptionService");
			string filepath = (string)os.GetOption("General.BaseDataPath");
			// This replaces the embedded default image with a file under the data path and throws
			// if that file is missing. Image.FromFile is given a path in this system's own form,
			// as it bypasses the runtime's path mapping.
			m_Image = Image.FromFile(Path.Combine(filepath, "Icons", "Knight1.png").Replace('\\', Path.DirectorySeparatorChar));
		}

		/// <summary>
		/// Read the character from a Node.
		/// </summary>
		/// <param name="charnode">The node of the character.</param>
		public virtual void Read(XmlElement charnode)
		{
			// A missing DetailedPC attribute keeps the current value instead of failing in
			// Boolean.Parse.
			if (charnode.GetAttribute("DetailedPC").Length > 0)
				m_IsDetailed = Boolean.Parse(charnode.GetAttribute("DetailedPC"));
			// GetAttribute returns an empty string for a missing attribute, so absent names load
			// as empty, not null.
			m_ShortName = charnode.GetAttribute("ShortName");
			m_LongName = charnode.GetAttribute("LongName");

			XmlElement pnode = (XmlElement)charnode.SelectSingleNode("PlayerDescription");
			if (pnode != null)
				m_PlayerDescription = pnode.InnerText;
			else
				m_PlayerDescription = "";

			XmlElement mnode = (XmlElement)charnode.SelectSingleNode("MasterDescription");
			if (mnode != null)
				m_MasterDescription = mnode.InnerText;
			else
				m_MasterDescription = "";

			XmlElement inode = (XmlElement)charnode.SelectSingleNode("Image");
			if (inode != null)
			{
				// Length must be present and numeric or Int32.Parse throws, though only the hex
				// text sizes the buffer.
				int Length = Int32.Parse(inode.GetAttribute("Length"));
				Byte[] data = XmlHelper.HexStringToByte(inode.InnerText);
				
				MemoryStream ms = new MemoryStream(data, 0, data.Length, false, false);
				// This goes through the Image setter, so it fires Changed; IsModified is cleared
				// at the end of Read anyway.
				Image img = Image.FromStream(ms);
				Image = new Bitmap(img);
				img.Dispose();
				ms.Close();
			}
	
			// Sections read from the same character element, so their element names must not clash
			// with PlayerDescription, MasterDescription or Image.
			if (m_CS != null)
				for (int i=0; i<m_CS.Length; i++)
					m_CS[i].Read(charnode);

			// Clearing the flag last undoes the modification marks set by the setters and sections
			// during loading.
			IsModified = false;
		}

		/// <summary>
		/// The Writeing function.
		/// </summary>
		/// <param name="charnode">The Node that the character is in.</param>
		public virtual void Write(XmlElement charnode)
		{
			charnode.SetAttribute("DetailedPC", m_IsDetailed.ToString());
			charnode.SetAttribute("ShortName", m_ShortName);
			charnode.SetAttribute("LongName", m_LongName);

			// Empty descriptions are not written; Read turns a missing element back into an empty
			// string, so the round trip keeps the value.
			if (m_PlayerDescription != null && m_PlayerDescription.Length > 0)
			{
				XmlElement pnode = charnode.OwnerDocument.CreateElement("PlayerDescription");
				pnode.InnerText = m_PlayerDescription;
				charnode.AppendChild(pnode);
			}

			if (m_MasterDescription != null && m_MasterDescription.Length > 0)
			{
				XmlElement mnode = charnode.OwnerDocument.CreateElement("MasterDescription");
				mnode.InnerText = m_MasterDescription;
				charnode.AppendChild(mnode);
			}

			if (Image != null)
			{
				XmlElement inode = charnode.OwnerDocument.CreateElement("Image");
				// The capacity is only a hint of four bytes per pixel; the PNG data is usually
				// smaller and the stream grows if needed.
				MemoryStream ms = new MemoryStream(Image.Size.Width * Image.Size.Height * 4);
				ms.Position = 0;
				Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				ms.Position = 0;
				inode.SetAttribute("Length", ms.Length.ToString());
				// GetBuffer can be longer than the data, so only ms.Length bytes are converted to
				// hex.
				inode.InnerText = XmlHelper.BytesToHexString(ms.GetBuffer(), (int)ms.Length);
				ms.Close();

				charnode.AppendChild(inode);
				
			}

			if (m_CS != null)
				for (int i=0; i<m_CS.Length; i++)
					m_CS[i].Write(charnode);
		}

		public virtual Control CreateEditPage()
		{
			CharacterInfoCtrl cicp = new CharacterInfoCtrl();
			cicp.Character = this;
			return cicp;
		}

		/// <summary>
		/// Make a total duplicate of a character for editing.
		/// </summary>
		public virtual object Clone()
		{
			// The factory decides the concrete type, and its sections come from there; section
			// data and gender are not copied.
			BaseCharacter rtn = CharacterFactory.CreateCharacter();
			rtn.m_ShortName	 = this.m_ShortName;
			rtn.m_LongName 	 = this.m_LongName;
			rtn.m_PlayerDescription = this.m_PlayerDescription;
			rtn.m_MasterDescription = this.m_MasterDescription;
			rtn.m_PlayerName = this.m_PlayerName;
			// The image is shared by reference, not duplicated.
			rtn.m_Image		 = this.m_Image;
			// The copy starts unmodified whatever the state of the source.
			rtn.m_Modified	 = false;
			rtn.m_IsDetailed = this.m_IsDetailed;

			return rtn;
		}

		/// <summary>
		/// For .NET Remoting.
		/// </summary>
		protected BaseCharacter(SerializationInfo info, StreamingContext c)
		{

		}
		/// <summary>
		/// For .NET Remoting.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		#region BaseCharacter -> Fields

		// Constants
		private const string InfoSection = "INFO";
		/// <summary>
		/// Registers the clipboard format once per process when the class is first used.
		/// </summary>
		public static readonly string ClipboardFormat = DataFormats.GetFormat("Rennodex.Character").Name;
				
		// File Path, or Memory only
		public string FilePath = string.Empty;
		
		// Basic Info
		private string m_ShortName = "New Character";
		private string m_LongName = "";
		private string m_PlayerDescription = "";
		private string m_MasterDescription = "";
		private string m_PlayerName = null;
		private Image m_Image = null;
		private bool m_IsDetailed = true;

		// Security State
		protected bool m_Modified = false;

		// Abstract part
		protected ICharacterSection [] m_CS = null;

		// Gender
		protected Gender m_Gender = Gender.He;

		// Enumerations
		protected enum Gender
		{
			He = 0,
			She = 1,
			It = 2,
		}
		#endregion
	}

	public class CharacterChangedEventArgs : EventArgs
	{
		public readonly string Section;

		public CharacterChangedEventArgs(string section)
		{
			Section = section;
		}
	}
}
