/*
 * Defines the window services a host offers: adding and removing toolbars, docked controls,
 * sidebar tiles and touch panes, opening MDI children, and showing progress for an IProgressable
 * task, either modal or not.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ApplicationFramework
{
	/// <summary>
	/// Summary description for IWindowManager.
	/// </summary>
	public interface IWindowManager
	{
		void AddToolbar( string name, int order, Control c );
		void RemoveToolbar( string name );

		void AddControl( DockSide cs, int order, Control c );
		void RemoveControl( DockSide cs, Control c );

		void AddSideBarTile( SideBarTile sbt );
		void RemoveSideBarTile( SideBarTile sbt );

		/// <summary>
		/// A touch pane can be opened by name, but it is removed and closed by dock side and
		/// control.
		/// </summary>
		void AddTouchPane( DockSide ds, string name, int order, Control c, Icon icon, TouchControlWidth tcw );
		void RemoveTouchPane( DockSide ds, Control c );
		void OpenTouchPane( string name );
		void OpenTouchPane( DockSide ds, Control c );
		void CloseTouchPane( DockSide ds, Control c );


		void OpenMDIChild( Form f );
		
		void ShowProgressable( IProgressable progressable, string title, string description );
		void ShowModalProgressable( IProgressable progressable, string title, string description );

		Control FocusedControl { get; }
        ApplicationFrame ApplicationFrame { get; }
	}
}
