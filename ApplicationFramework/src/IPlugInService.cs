using System.Collections;
using System.Xml;

namespace ApplicationFramework
{
	/// <summary>
	/// This interface exports plugin services.
	/// This should then be implemented and given the the plugins.
	/// </summary>
	public interface IPlugInService
	{
		IEnumerable PlugIns{ get;}
		void LoadPlugIns(string path);
		void LoadPlugIns(string path,SplashScreen ss);
		/// <summary>
		/// Presumably asks each loaded plug-in before the application shuts down.
		/// </summary>
		bool CanClose();
		bool Close();
		/// <summary>
		/// Forwards the project element so that each plug-in can store its own state.
		/// </summary>
		void OnSaveProject(XmlElement projectelement);
		void OnLoadProject(XmlElement projectelement);
		/// <summary>
		/// Links a file extension to the plug-in that OpenFile sends those files to.
		/// </summary>
		void AddFileType(PlugIn p, string filetypename, string fileextension);
		PlugIn FindPluginForExtension(string extension);
		void OpenFile(string sPath);
	}
}
