/*
 * These tests cover the Basics plug-in's environment choice, protocol log, weather and random
 * encounters in the shared App. Each starts a campaign at a fixed time, and whenever time
 * advances, any EncounterDialog is answered with "Ignore" through App.Always. LogTexts reads each
 * Protocol entry's Text property by reflection, so the tests can compare the log's contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ApplicationFramework;
using Rennodex.Basics;
using Xunit;
using Protocol = Rennodex.Basics.Protocol.Protocol;

namespace Rennodex.Tests
{
	/// <summary>The Basics plug-in's environment, log, weather and encounter jobs.</summary>
	[Collection("App")]
	public class LogWeatherEncounterTests
	{
		private readonly App m_App;
		public LogWeatherEncounterTests(App app) { m_App = app; }

		private static string[] LogTexts()
		{
			// Text is read by reflection, so the entry type itself is not needed here.
			return Protocol.Entries.Cast<object>().Select(e => (string)App.Prop(e, "Text")).ToArray();
		}

		[Fact]
		public void ToolbarAndTileChooseTheEnvironmentAndItsTick()
		{
			m_App.NewCampaign("Roads", new RennodexTime(721, 1, 1, 1, 0, 0));
			ComboBox toolbar = App.Field<ComboBox>(App.Find<EncounterToolbar>(m_App.Frame, t => true), "m_ComboEnvironment");
			ComboBox tile = App.Field<ComboBox>(App.Find<SideBarTile>(m_App.Frame, t => t.GetType().Name == "EncounterSideBarTile"), "m_ComboEnvironment");
			// The combos' indices are the Environ values cast to int; a choice in either control
			// updates the campaign and the other control.
			toolbar.SelectedIndex = (int)Environ.Safe;
			Assert.Equal(Environ.Safe, Campaign.Environment);
			Assert.Equal((int)Environ.Safe, tile.SelectedIndex);
			tile.SelectedIndex = (int)Environ.HighwayLawful;
			Assert.Equal(Environ.HighwayLawful, Campaign.Environment);
			Assert.Equal((int)Environ.HighwayLawful, toolbar.SelectedIndex);
			using (App.Always(f => f is EncounterDialog, "Ignore"))
				Campaign.AddTimeTick();
			Assert.Equal(new RennodexTime(721, 1, 1, 5, 0, 0), Campaign.Now);
		}

		[Fact]
		public void ProtocolPaneListsEntriesAndTheMonthChangeSavesAndClearsIt()
		{
			m_App.NewCampaign("Chronicle", new RennodexTime(721, 4, 30, 22, 0, 0));
			SourceGrid.Grid grid = App.Field<SourceGrid.Grid>(m_App.Pane("Protocol"), "m_Grid");
			// A new campaign's protocol grid starts empty; each appended record adds one row, with
			// its text in column 1.
			Assert.Equal(0, grid.Rows);
			bool resized = false;
			m_App.Pane("Protocol").SizeChanged += delegate { resized = true; };
			m_App.Pane("Protocol").Width += 10;
			Assert.True(resized);
			Protocol.AppendRecord(Campaign.Now, "The party reaches the ford");
			Assert.Equal(1, grid.Rows);
			Assert.Equal("The party reaches the ford", grid[0, 1].Value);

			string dir = (string)OptionService.GetValue("General.BaseUserPath");
			// Files left from earlier runs are removed so that Single finds only this run's file.
			foreach (string old in Directory.GetFiles(dir, "Chronicle_721_04.*")) File.Delete(old);
			Campaign.Environment = Environ.Safe;
			using (App.Always(f => f is EncounterDialog, "Ignore"))
				Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 3, 0, 0));
			string file = Directory.GetFiles(dir, "Chronicle_721_04.*").Single();
			Assert.Contains("721 04 30 22:00:00\tThe party reaches the ford", File.ReadAllLines(file));
			Assert.DoesNotContain("The party reaches the ford", LogTexts());
			Assert.Equal(LogTexts().Length, grid.Rows);
		}

		[Fact]
		public void WeatherIsSetFromTheToolbarShownInTheTileAndChangesWithTime()
		{
			m_App.NewCampaign("Storms", new RennodexTime(721, 7, 2, 8, 0, 0));
			ComboBox toolbar = App.Field<ComboBox>(App.Find<WeatherToolbar>(m_App.Frame, t => true), "m_ComboPrecipitation");
			ComboBox tile = App.Field<ComboBox>(App.Find<SideBarTile>(m_App.Frame, t => t.GetType().Name == "WeatherSidebarTile"), "m_ComboPrecipitation");
			toolbar.SelectedIndex = (int)WeatherPrecipitation.thunderstormhail;
			Assert.Equal(WeatherPrecipitation.thunderstormhail, Campaign.Weather.Precipitation);
			Assert.Equal((int)WeatherPrecipitation.thunderstormhail, tile.SelectedIndex);

			Campaign.Environment = Environ.Safe;
			using (App.Always(f => f is EncounterDialog, "Ignore"))
				Campaign.AddTime(new RennodexTimeSpan(0, 0, 2, 0, 0, 0));
			// The latest entry starting "It is" is the current weather's full description, and
			// both combos show its precipitation.
			string logged = LogTexts().Last(t => t.StartsWith("It is"));
			Assert.Equal(Campaign.Weather.FullDescription, logged);
			Assert.Equal((int)Campaign.Weather.Precipitation, tile.SelectedIndex);
			Assert.Equal((int)Campaign.Weather.Precipitation, toolbar.SelectedIndex);
		}

		[Fact]
		public void RolledEncountersOfTwoEnvironmentsAreLoggedWhenAccepted()
		{
			m_App.NewCampaign("Wanderers", new RennodexTime(721, 5, 3, 12, 0, 0));
			// Each environment's accepted encounter starts with "Town: " for UrbanLawful and
			// "Wilderness: " otherwise, and is logged after "Random Encounter:\n".
			foreach (Environ env in new[] { Environ.UrbanLawful, Environ.Wilderness })
			{
				Campaign.Environment = env;
				string description = null;
				App.When<EncounterDialog>(d =>
				{
					description = d.Description;
					App.Click(d, "Accept");
				});
				m_App.Menu("Environment", "Roll for Encounter ...").PerformClick();
				Assert.StartsWith(env == Environ.UrbanLawful ? "Town: " : "Wilderness: ", description);
				Assert.Equal("Random Encounter:\n" + description, LogTexts().Last());
			}
			int count = LogTexts().Length;
			// Ignoring an encounter adds no log entry.
			App.When<EncounterDialog>(d => App.Click(d, "Ignore"));
			m_App.Menu("Environment", "Roll for Encounter ...").PerformClick();
			Assert.Equal(count, LogTexts().Length);
		}
	}
}
