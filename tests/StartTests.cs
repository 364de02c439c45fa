/*
 * Checks that the started application shows its main frame, registers five named services, gives a
 * rooted base data path ending in Data, and has the top menus Campaign, Extras, Window and Help in
 * that order, ignoring Environment.
 */
using System.Linq;
using System.Windows.Forms;
using ApplicationFramework;
using Xunit;

namespace Rennodex.Tests
{
	[Collection("App")]
	public class StartTests
	{
		private readonly App m_App;
		public StartTests(App app) { m_App = app; }

		[Fact]
		public void StartReachesTheMainWindowWithItsServices()
		{
			Assert.True(m_App.Frame.Visible);
			foreach (string name in new[] { "OptionService", "WindowManager", "MenuManager", "PlugInService", "SelectionProvider" })
				Assert.NotNull(ServiceProvider.GetService(name));
			string data = (string)OptionService.GetValue("General.BaseDataPath");
			Assert.EndsWith("Data", data);
			Assert.True(System.IO.Path.IsPathRooted(data));
			// ConvertAll only sizes the array to the menu count; the loop below fills in each
			// text.
			string[] menus = System.Array.ConvertAll(new MenuItem[m_App.Frame.Menu.MenuItems.Count], i => "");
			for (int i = 0; i < menus.Length; i++) menus[i] = m_App.Frame.Menu.MenuItems[i].Text;
			Assert.Equal(new[] { "&Campaign", "&Extras", "&Window", "&Help" }, menus.Where(m => m != "&Environment"));
		}
	}
}
