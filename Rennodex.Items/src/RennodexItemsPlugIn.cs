using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ApplicationFramework;

namespace Rennodex.Items
{
	public class RennodexItemsPlugIn : PlugIn
	{
	
		/// <summary>
		/// Default constructor
		/// </summary>
		public RennodexItemsPlugIn()
		{
		}

		public override string Name{ get {return "RENNODEXItems";}}
		
		/// <summary>
		/// PreInit runs before Init, so the factory is ready when the database load calls
		/// ItemFactory.NewItem.
		/// </summary>
		public override bool PreInit()
		{
			Trace.WriteLine("RennodexItems PlugIn: PreInit");

			// at the moment, we must initialize our ItemFactory here
			// because we need it later in the serializeable interface
			// of some of our dockable classes... ARGH!
			string basecodepath=(string)((OptionService)ServiceProvider.GetService("OptionService")).GetOption("General.BaseCodePath");
			// Descriptor files are read from the MetaInfo\Items folder under the code path.
			ItemFactory.Init(basecodepath + @"\MetaInfo\Items");

			return true;
		}
		
		public override bool Init()
		{
			Trace.WriteLine("RennodexItems PlugIn: Init");

			string basedatapath=(string)((OptionService)ServiceProvider.GetService("OptionService")).GetOption("General.BaseDataPath");

			/*** Items stuff ***/
			ItemTreeView itemview=new ItemTreeView();
			itemview.Text="Items";
			itemview.Size=new System.Drawing.Size(50,600);

			// load the database in and bind it...
			ItemDatabase.Load(basedatapath);
			itemview.Mode=ItemTreeViewMode.Database;
			itemview.ItemList=ItemDatabase.ItemList;

			// create the items icon for below...
			System.IO.Stream instream=typeof(ItemList).Assembly.GetManifestResourceStream("Rennodex.Items.Items.ico");
			System.Drawing.Icon itemicon=new Icon(instream);
			// The stream can be closed once the icon has been built from it.
			instream.Close();

			// get the window manager
			IWindowManager winman=(IWindowManager)ServiceProvider.GetService("WindowManager");

			// we need a reasonable initial size for the floater...
			itemview.Size=new System.Drawing.Size(200,200);

			// add this sucker as a floater!
			winman.AddTouchPane(DockSide.left,"Items",100,itemview,itemicon,TouchControlWidth.Fixed);

			return true;
		}
		
		public override bool CanClose()
		{
			return true;
		}
		
		public override bool Close()
		{
			// save the item database (if modified)...
			if(ItemDatabase.ItemList!=null && ItemDatabase.ItemList.IsModified)
				ItemDatabase.Save();

			return true;
		}

		public override void OpenFile(string filename)
		{
		}
		

		public override void Dispose()
		{
		}

		public override void OnInitProject()
		{
		}

	}
}
