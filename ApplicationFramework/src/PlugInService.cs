/*
 * Builds plug-ins from XML descriptor files in a folder: each file names an assembly and a class,
 * which is created and added to the list. The plug-ins then run through three initialisation
 * passes. Plug-ins register file extensions through AddFileType, and OpenFile routes a path to the
 * registered plug-in or else starts it as a process. Project save and load, CanClose and Close fan
 * out to every loaded plug-in in list order.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


namespace ApplicationFramework{

	public class PlugInService : IPlugInService, IDisposable
	{
		private ArrayList m_PlugIns = new System.Collections.ArrayList();
		/// <summary>
		/// Keys are extensions exactly as given to AddFileType; OpenFile looks them up with
		/// Path.GetExtension, which includes the dot (".txt"), and string keys compare
		/// case-sensitively.
		/// </summary>
		private ListDictionary m_ExtensionToPlugIn = new System.Collections.Specialized.ListDictionary();

		/// <summary>
		/// One entry per registered extension: display description, extension, and the plug-in that
		/// opens it.
		/// </summary>
		private struct FileData
		{
			public string Description;
			public string Extension ;
			public PlugIn PlugIn;

			public FileData(string desc, string ext,PlugIn plugin)
			{
				Description = desc;
				Extension = ext;
				PlugIn = plugin;
 			}
		}

		public PlugInService()
		{
		}


		public IEnumerable PlugIns
		{
			get
			{
				return m_PlugIns;
			}
		}

		private string m_BaseCodePath = "";
		public string BaseCodePath
		{
			get
			{
				return m_BaseCodePath;
			}
			set
			{
				m_BaseCodePath=value;
			}
		}

		private PlugIn FindPlugInByName(string name)
		{
			foreach(PlugIn p in m_PlugIns)
			{
				// The first match in load order wins, and the name comparison is case-sensitive.
				if(p.Name.Equals(name))
					return p;
			}
			return null;
		}

		public void LoadPlugIns(string path)
		{
			LoadPlugIns(path,null);
		}

		/// <summary>
		/// ss may be null to skip progress text; every file is loaded before any plug-in is
		/// initialised.
		/// </summary>
		public void LoadPlugIns(string path,SplashScreen ss)
		{
			m_PlugIns = new ArrayList(25);
			FindPlugIns(path,ref m_PlugIns,ss);
			if(ss!=null) ss.Text="Initializing PlugIns";
			InitPlugIns(m_PlugIns);
		}

		//scans the provided path for plugins, creates the plugins and puts them in the list
		private void FindPlugIns(string path, ref ArrayList plugins,SplashScreen ss)
		{
			// Only the given folder is scanned, not its subfolders.
			string[] xmlfiles = Directory.GetFiles(path,"*.xml");

			foreach (string spath in xmlfiles)
			{
				if(ss!=null) ss.Text = "Loading Plugin: "+Path.GetFileNameWithoutExtension(spath);

				PlugIn pg = null;

				// Any failure from LoadPlugIn is reported and that file skipped; the scan goes on
				// with the next file.
				try
				{
					pg = LoadPlugIn(spath);
				}
				catch(Exception e)
				{
					MessageBox.Show(spath+":\n"+e.Message,"Error loding Plugin");
				}

				// pg stays null when the root element isn't PlugIn, when loading threw, or when
				// CreateInstance found no class of that name.
				if(pg!=null)
				{
					plugins.Add(pg);
					if(ss!=null) ss.Text = "Plugin: "+pg.Name + " loaded";
				}
			}
		}

		//Handles all the XMl stuf to load a plugin from a XML file
		PlugIn LoadPlugIn(string spath)
		{
			XmlTextReader xmlTextReader = null;
			PlugIn pg = null;

			try
			{
				xmlTextReader = new XmlTextReader(spath);
				xmlTextReader.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
				// With no resolver, external DTDs and entities are not fetched.
				xmlTextReader.XmlResolver = null;
				// The first Read lands on the XML declaration and the second on the root element;
				// a file without a declaration, or with a comment before the root, fails the check
				// below and yields null.
				xmlTextReader.Read();
				xmlTextReader.Read();

				if (xmlTextReader.NodeType == XmlNodeType.Element
					&& xmlTextReader.Name == "PlugIn")
				{
					// Load assembly and get type
					string classname = xmlTextReader.GetAttribute("ClassName");
					// AssemblyPath is joined to BaseCodePath with a backslash; with the default
					// empty base, "x.dll" becomes "\x.dll", the root of the current drive.
					string apath = m_BaseCodePath + "\\" + xmlTextReader.GetAttribute("AssemblyPath");

					Assembly a = Assembly.LoadFrom(apath);
					// If the class isn't a PlugIn the cast throws; the catch below closes the
					// reader and FindPlugIns reports the error.
					pg = (PlugIn)a.CreateInstance(classname);

				}

				xmlTextReader.Close();
			}
			catch (Exception e)
			{
				if(xmlTextReader!=null)
					xmlTextReader.Close();

				pg=null;
				// The reader is closed before the exception reaches the caller.
				throw e;
			}


			return pg;
		}

		//Initializes all the plugins
		void InitPlugIns(ArrayList plugins)
		{
			// The three passes are separate, so every plug-in finishes PreInit before any Init,
			// and every Init finishes before any PostInit.
			foreach (PlugIn pg in plugins)
			{
				pg.PreInit();
			}

			foreach (PlugIn pg in plugins)
			{
				pg.Init();
			}

			foreach (PlugIn pg in plugins)
			{
				pg.PostInit();
			}
		}

		public void AddFileType(PlugIn p, string filetypename, string fileextension)
		{
			// ListDictionary.Add throws ArgumentException if the extension is already registered,
			// so a second plug-in cannot claim the same extension.
			m_ExtensionToPlugIn.Add(fileextension,new PlugInService.FileData(filetypename,fileextension,p));
		}

		//returns an array of valid file extenions casting the objects returned by the dictionary.
		public string [,] GetValidFileExtensions()
		{
			// Row 0 holds descriptions and row 1 holds extensions, one column per type; two
			// registered types give a 2x2 array, and none gives 2x0.
			string [,]fileData = new string [2,m_ExtensionToPlugIn.Count];
			int index = 0;

			foreach(PlugInService.FileData dp in m_ExtensionToPlugIn.Values )
			{
				fileData[0,index]=dp.Description;
				fileData[1,index]=dp.Extension;
				index++;
			}

			return fileData;
		}

		public void OpenFile(string sPath)
		{
			// The indexer returns null for an unregistered extension, and such a path is passed to
			// Process.Start with empty arguments.
			object dp = m_ExtensionToPlugIn[Path.GetExtension(sPath)];
			if (dp != null)
			{
				((PlugInService.FileData)dp).PlugIn.OpenFile(sPath);
			}
			else
			{
				Process.Start(sPath, String.Empty);
			}
		}

		public void OnSaveProject(XmlElement projectelement)
		{
			XmlElement pgElement = projectelement.OwnerDocument.CreateElement("PlugInData");

			foreach (PlugIn pg in m_PlugIns)
			{
				pg.OnSaveProject(pgElement);
			}


			projectelement.AppendChild(pgElement);

		}

		public void OnLoadProject(XmlElement projectelement)
		{
			// "./PlugInData" selects the direct child written by OnSaveProject; if it is absent,
			// no plug-in is called.
			XmlElement pgElement = (XmlElement) projectelement.SelectSingleNode("."+"/"+ "PlugInData");

			if (pgElement!=null)
			{
				foreach (PlugIn pg in m_PlugIns)
				{
					pg.OnLoadProject(pgElement);
				}
			}
		}

		public PlugIn FindPluginForExtension(string extension)
		{
			// For an unregistered extension the indexer gives null, and unboxing it to FileData
			// throws instead of returning null.
			return ((FileData)m_ExtensionToPlugIn[extension]).PlugIn;
		}

		public bool CanClose()
		{
			bool allow=true;

			foreach (PlugIn pg in m_PlugIns)
			{
				// &= does not short-circuit, so every plug-in's CanClose runs even after one
				// refuses; the result is true only if all agree, and true for an empty list.
				allow &= pg.CanClose();
			}

			return allow;
		}

		public bool Close()
		{
			bool allow=true;

			foreach (PlugIn pg in m_PlugIns)
			{
				// As with CanClose, every plug-in is closed, and one false result makes the
				// overall result false.
				allow &= pg.Close();
			}

			return allow;
		}

		public void Dispose()
		{
		}

	}
}
