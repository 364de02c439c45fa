using System.Windows.Forms;

namespace ApplicationFramework
{
	/// <summary>
	/// Summary description for IMenuManager.
	/// </summary>
	public interface IMenuManager
	{
		/// <summary>
		/// Menus are handed over whole, and context menus are registered under a string key.
		/// </summary>
		void AddMenu( MainMenu m );
		void AddContextMenu( string context, ContextMenu menu );
		ContextMenu GetContextMenu( string context );
	}
}
