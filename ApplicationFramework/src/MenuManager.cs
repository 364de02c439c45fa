using System;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace ApplicationFramework {
	public class MenuManager: IMenuManager,System.IDisposable {
		MainMenu        m_MainMenu;
		WindowManager   m_WindowManager;
		ListDictionary  m_ContextToMenu;

		public MenuManager() {			
			m_WindowManager = (WindowManager)ServiceProvider.GetService("WindowManager");
			m_MainMenu       = m_WindowManager.ApplicationFrame.Menu;
		    m_ContextToMenu = new ListDictionary();
			SortByIndex(m_MainMenu);
		}
		/// <summary>
		/// Puts each item where its Index says. The designer code sets Index after adding the
		/// items, which moves them on .NET but only records the number on Mono; AddMenu relies on
		/// the frame's items standing in that (ascending MergeOrder) order.
		/// </summary>
		static void SortByIndex(Menu menu) {
			MenuItem[] items = new MenuItem[menu.MenuItems.Count];
			int[] indexes = new int[items.Length];
			for (int i = 0; i < items.Length; ++i) {
				items[i] = menu.MenuItems[i];
				indexes[i] = items[i].Index;
			}
			Array.Sort(indexes, items);
			menu.MenuItems.Clear();
			menu.MenuItems.AddRange(items);
			foreach (MenuItem item in items) {
				SortByIndex(item);
			}
		}
		/// <summary>
		/// Items are kept in ascending MergeOrder. An equal MergeOrder with subitems merges those
		/// recursively into the existing item. Otherwise a clone is inserted before the first
		/// higher order, or at the end, so the source menu is left unchanged.
		/// </summary>
		void AddMenu(Menu toParentMenu, MenuItem addMenu) {
			for (int i = 0; i < toParentMenu.MenuItems.Count; ++i) {
				if (toParentMenu.MenuItems[i].MergeOrder == addMenu.MergeOrder) {
					if (addMenu.MenuItems.Count == 0) {
						// Two leaf items with the same MergeOrder cannot be merged.
						throw new System.ApplicationException("Duplicate Menu!");
					}
					foreach (MenuItem innerMenuitem in addMenu.MenuItems) {
						AddMenu((Menu)toParentMenu.MenuItems[i], innerMenuitem);
					}
					return; // menu was merged successfully
				}
				if (toParentMenu.MenuItems[i].MergeOrder > addMenu.MergeOrder) {
					toParentMenu.MenuItems.Add(i, (MenuItem)addMenu.CloneMenu());
					return; // was insert in the middle, done
				}
			}
			// insert at the end
			toParentMenu.MenuItems.Add((MenuItem)addMenu.CloneMenu());
		}

		public void AddMenu(MainMenu addMenuTitle) {
			foreach (MenuItem menuitem in addMenuTitle.MenuItems) {
				AddMenu(m_WindowManager.ApplicationFrame.Menu, menuitem);
			}
		}
		public void AddContextMenu(string context, ContextMenu menu) {
			// The first context menu for a context is stored itself, and later ones are merged
			// into it.
			if (!m_ContextToMenu.Contains(context)) 
			{
				m_ContextToMenu.Add(context, menu);
			} else {
				ContextMenu realMenu = (ContextMenu)m_ContextToMenu[context];
				realMenu.MergeMenu(menu);
			}
		}
		public ContextMenu GetContextMenu(string context) {
			if (!m_ContextToMenu.Contains(context)) {
				return null;
			}
			return (ContextMenu)m_ContextToMenu[context];
		}

		public void Dispose() {
			m_ContextToMenu = null;
			m_WindowManager = null;
			m_MainMenu = null;
		}
	}
}
