/*
 * Hooks the character feature into the application framework. Init adds a Campaign > New >
 * Character menu, initializes the character factory from the base code path and registers the
 * .RENNODEXCharacter file type. It then docks a player list pane and the NPC tree pane on the
 * left. The project callbacks keep the shared Players list in step with the project document, and
 * after each change they pass the list's characters to Campaign. OpenFile loads a character file
 * through LoadCharacterFromFile and opens its editor.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.IO;

namespace Rennodex.CharacterBase
{
	/// <summary>
	/// Summary description for RennodexCharacterBasePlugIn.
	/// </summary>
	public class RennodexCharacterBasePlugIn : ApplicationFramework.PlugIn
	{
		private MainMenu m_MainMenu;
		private MenuItem m_MenuCampaign;
		private MenuItem m_MenuCampaignNew;
		private MenuItem m_MenuCampaignNewCharacter;
		public RennodexCharacterBasePlugIn()
		{
		}

		/// <summary>
		/// Parses the whole file as XML and builds a character only from a root element named
		/// Character; any other root gives null. FilePath is set to filename, so the character
		/// remembers which file it came from. A missing or malformed file makes XmlDocument.Load
		/// throw.
		/// </summary>
		public static BaseCharacter LoadCharacterFromFile( string filename )
		{
			XmlDocument doc = new XmlDocument();
			BaseCharacter newchar = null;

			doc.Load( filename );

			XmlElement chardef = (XmlElement)doc.SelectSingleNode( "Character" ) ;

			if (chardef != null)
			{
				newchar = CharacterFactory.CreateCharacter();
				newchar.Read( chardef );
				newchar.FilePath = filename;
			}

			return newchar;
		}

		#region Overrides
		public override string Name
		{
			get
			{
				return "RENNODEXCharacterBase";
			}
		}

		public override bool PreInit()
		{
			return true;
		}

		/// <summary>
		/// InitMenu runs first and creates m_MainMenu, which Dispose later relies on.
		/// </summary>
		public override bool Init()
		{
			InitMenu();

			ApplicationFramework.OptionService optionservice = (ApplicationFramework.OptionService)
				ApplicationFramework.ServiceProvider.GetService( "OptionService" );

			string codepath = (string)optionservice.GetOption("General.BaseCodePath");

			CharacterFactory.Initialize( codepath, "\\MetaInfo\\Character" );

			ApplicationFramework.IPlugInService plugins = (ApplicationFramework.IPlugInService)
				ApplicationFramework.ServiceProvider.GetService( "PlugInService" );

			// Registers the same extension that the NPC tree lists and creates files with.
			plugins.AddFileType( (ApplicationFramework.PlugIn)this, "HÂRN Character", ".RENNODEXCharacter" );

			string basepath = (string)optionservice.GetOption("General.BaseUserPath");

			CharacterListView childView = new CharacterListView();
			childView.BackColor = Color.AliceBlue;
			childView.CharacterList = Players.CharacterList;
			childView.Mode = CharacterListViewMode.Player;
			childView.Name = "PlayerView";
			childView.View = System.Windows.Forms.View.LargeIcon;
			childView.TabIndex = 4;
			// The icon comes from a resource embedded in the assembly that contains CharacterList,
			// and the stream is closed once the Icon has been built from it.
			System.IO.Stream ms = typeof(CharacterList).Assembly.GetManifestResourceStream( "Rennodex.CharacterBase.PlugIn.Players.ico");
			System.Drawing.Icon icon = new Icon( ms );
			ms.Close();

			// Campaign receives the current player characters at startup; OnInitProject and
			// OnLoadProject repeat this after they refill the list.
			Rennodex.Basics.Campaign.SetPlayers(Players.CharacterList.Characters);

			ApplicationFramework.IWindowManager wm = (ApplicationFramework.IWindowManager)
				ApplicationFramework.ServiceProvider.GetService( "WindowManager" );
			
			wm.AddTouchPane( ApplicationFramework.DockSide.left, "Players", 100, childView, icon, ApplicationFramework.TouchControlWidth.Full );

			NPCTree npc = new NPCTree();
			ms = typeof(CharacterList).Assembly.GetManifestResourceStream( "Rennodex.CharacterBase.PlugIn.NPCs.ico");
			Icon npcicon = new Icon( ms );
			ms.Close();
			
			wm.AddTouchPane( ApplicationFramework.DockSide.left, "NPCs", 300, npc, npcicon, ApplicationFramework.TouchControlWidth.Full );

			return true;
		}

		public override bool CanClose()
		{
			return true;
		}

		public override bool Close()
		{
			// if there were changes save them
			if ( CharacterDatabase.CharacterList.IsModified )
			{
				CharacterDatabase.Save();
			}
			return true;
		}

		public override void OpenFile(string filename)
		{
			BaseCharacter npc = LoadCharacterFromFile( filename );
			// A file without a "Character" root makes LoadCharacterFromFile return null: there is
			// nothing to edit.
			if (npc != null)
				npc.Edit();
		}

		/// <summary>
		/// A new project starts with an empty player list, and Campaign is given that emptied list.
		/// </summary>
		public override void OnInitProject()
		{
			Players.CharacterList.Clear();

			Rennodex.Basics.Campaign.SetPlayers(Players.CharacterList.Characters );
		}

		/// <summary>
		/// Writes the player list into a Players child element of the plug-in's project element,
		/// which OnLoadProject reads back.
		/// </summary>
		public override void OnSaveProject( System.Xml.XmlElement pielement )
		{
			XmlElement plrs = pielement.OwnerDocument.CreateElement("Players");
			Players.CharacterList.WriteDOM( plrs );
			pielement.AppendChild( plrs );
		}

		public override void OnLoadProject( System.Xml.XmlElement pielement )
		{
			XmlElement plrs = (XmlElement)pielement.SelectSingleNode( "Players");
			// The list is cleared before reading, so a project without a Players element loads
			// with no players instead of keeping the previous project's players.
			Players.CharacterList.Clear();

			if (plrs != null)
			{
				Players.CharacterList.ReadDOM( plrs );
			}

			Rennodex.Basics.Campaign.SetPlayers(Players.CharacterList.Characters );
		}

		public override void Dispose()
		{
			base.Dispose();
			// m_MainMenu is set only in InitMenu, so this call expects Init to have run.
			m_MainMenu.Dispose();
		}
		#endregion

		#region Menu and Tools
		private void InitToolbars()
		{
		}

		private void InitControls()
		{
		}

		/// <summary>
		/// Builds a Campaign menu with a New submenu that holds a Character item. The two outer
		/// levels use MergeItems so their items merge with menus at the same merge position, while
		/// the Character item uses Add. The menu is then handed to the menu manager; without one,
		/// it is built but never added.
		/// </summary>
		private void InitMenu()
		{
			// 
			// m_MainMenu
			// 
			this.m_MainMenu = new System.Windows.Forms.MainMenu();
			this.m_MenuCampaign = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignNew = new System.Windows.Forms.MenuItem();
			this.m_MenuCampaignNewCharacter = new System.Windows.Forms.MenuItem();
			this.m_MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.m_MenuCampaign});
			// 
			// m_MenuCampaign
			// 
			this.m_MenuCampaign.Index = 0;
			this.m_MenuCampaign.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.m_MenuCampaignNew});
			this.m_MenuCampaign.MergeOrder = 100;
			this.m_MenuCampaign.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaign.Text = "&Campaign";
			// 
			// m_MenuCampaignNew
			// 
			this.m_MenuCampaignNew.Index = 0;
			this.m_MenuCampaignNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.m_MenuCampaignNewCharacter});
			this.m_MenuCampaignNew.MergeOrder = 10;
			this.m_MenuCampaignNew.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.m_MenuCampaignNew.Text = "New";
			// 
			// m_MenuCampaignNewCharacter
			// 
			this.m_MenuCampaignNewCharacter.Index = 0;
			this.m_MenuCampaignNewCharacter.MergeOrder = 100;
			this.m_MenuCampaignNewCharacter.MergeType = System.Windows.Forms.MenuMerge.Add;
			this.m_MenuCampaignNewCharacter.Text = "&Character";
			this.m_MenuCampaignNewCharacter.Click += new System.EventHandler(this.m_MenuCampaignNewCharacter_Click);

			// add the menu to the application
			ApplicationFramework.IMenuManager mm = (ApplicationFramework.IMenuManager)
				ApplicationFramework.ServiceProvider.GetService( "MenuManager" );

			if (mm != null)
			{
				mm.AddMenu( m_MainMenu );
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Creates a fresh character and opens its editor directly; unlike New NPC in the tree,
		/// nothing is saved to disk here.
		/// </summary>
		private void m_MenuCampaignNewCharacter_Click(object sender, System.EventArgs e)
		{
			BaseCharacter npc = CharacterFactory.CreateCharacter();
			npc.Edit();
		}
		#endregion
	}
}
