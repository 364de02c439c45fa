/*
 * Drives the running MainFrame through its Campaign and Environment menus, the time toolbar, the
 * side-bar tiles and the Calender pane, then checks the static Campaign state and the saved file.
 * Every dialog the code under test opens is modal, so each test arms an App.When, Answer or
 * ChooseFile timer before the click that opens it; the click only returns once that timer has
 * answered. All tests share one App frame through the "App" collection, so each one starts by
 * creating its own campaign rather than relying on state left by another.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Rennodex.Basics;
using Rennodex.Basics.Appointments;
using Rennodex.Basics.TimeAndDate;
using Xunit;

namespace Rennodex.Tests
{
	/// <summary>The Basics plug-in's campaign, time, calendar and environment jobs.</summary>
	[Collection("App")]
	public class CampaignTests
	{
		/// <summary>
		/// The shared fixture; Campaign state is static, so it carries over between tests unless a
		/// new campaign replaces it.
		/// </summary>
		private readonly App m_App;
		public CampaignTests(App app) { m_App = app; }

		private static string TempFile(string name)
		{
			// The GUID prefix keeps files from separate runs apart in the shared temp folder.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
		}

		[Fact]
		public void NewCampaignSetsNameAndDateAndTheTitle()
		{
			// NewCampaign arms the CampaignDialog answer before clicking the menu, so the modal
			// dialog is filled and confirmed.
			m_App.NewCampaign("Vale of Arain", new RennodexTime(721, 3, 5, 10, 0, 0));
			Assert.Equal("Vale of Arain", m_App.Frame.Text);
			Assert.Equal(new RennodexTime(721, 3, 5, 10, 0, 0), Campaign.Now);
			Assert.Equal(1, Campaign.Appointments.Count);

			m_App.NewCampaign("Second", new RennodexTime(721, 3, 5, 10, 0, 0));
			// A second New Campaign must leave the count at one, not add a second appointment.
			Assert.Equal(1, Campaign.Appointments.Count);
		}

		[Fact]
		public void SaveAsOpenAndSaveAgainWriteAndReadTheCampaignFile()
		{
			m_App.NewCampaign("Saved Campaign", new RennodexTime(722, 4, 9, 8, 30, 0));
			Campaign.Environment = Environ.Wilderness;
			string file = TempFile("saved.RENNODEXCampaign");
			// Armed before the menu click, because the Save dialog blocks PerformClick until it is
			// answered.
			App.ChooseFile("Save ", file, "Save");
			m_App.Menu("Campaign", "Save Campaign As...").PerformClick();
			Assert.True(File.Exists(file));

			// Switching to another campaign first makes the later asserts prove that the values
			// came from the file.
			m_App.NewCampaign("Other", new RennodexTime(720, 1, 1));
			App.ChooseFile("Load ", file, "Open");
			m_App.Menu("Campaign", "Open Campaign...").PerformClick();
			Assert.Equal("Saved Campaign", m_App.Frame.Text);
			Assert.Equal(new RennodexTime(722, 4, 9, 8, 30, 0), Campaign.Now);
			Assert.Equal(Environ.Wilderness, Campaign.Environment);
			Assert.Equal(file, Campaign.FilePath);

			Campaign.Time = new RennodexTime(722, 4, 10, 9, 0, 0);
			// No dialog is armed here, so Save Campaign is expected to write straight to the
			// FilePath that Open set.
			m_App.Menu("Campaign", "Save Campaign").PerformClick();
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// The Time attribute holds year, zero-padded month and day, then the time: 722-4-10
			// 9:00 becomes "722 04 10 09:00:00".
			Assert.Equal("722 04 10 09:00:00", doc.DocumentElement.GetAttribute("Time"));
			File.Delete(file);
		}

		[Fact]
		public void CloseCampaignCancelKeepsItAndNoStartsANewOne()
		{
			m_App.NewCampaign("Kept", new RennodexTime(721, 1, 1));
			// Cancel on the save prompt must keep the campaign open.
			App.Answer("Cancel");
			m_App.Menu("Campaign", "Close Campaign").PerformClick();
			Assert.Equal("Kept", m_App.Frame.Text);
			// Yes, then a cancelled Save As: neither closing nor exiting loses the campaign
			App.Answer("Yes");
			App.When(f => f.Text.StartsWith("Save "), f => App.Click(f, "Cancel"));
			m_App.Menu("Campaign", "Close Campaign").PerformClick();
			Assert.Equal("Kept", m_App.Frame.Text);
			// OnClosing is called by reflection with its own CancelEventArgs so the test can read
			// back whether closing was stopped.
			System.ComponentModel.CancelEventArgs exit = new System.ComponentModel.CancelEventArgs();
			App.Answer("Yes");
			App.When(f => f.Text.StartsWith("Save "), f => App.Click(f, "Cancel"));
			App.Call(m_App.Frame, "OnClosing", exit);
			Assert.True(exit.Cancel);
			App.Answer("No");
			m_App.Menu("Campaign", "Close Campaign").PerformClick();
			// "No" discards the campaign without saving, and the frame falls back to the title of
			// a fresh campaign.
			Assert.Equal("New campaign", m_App.Frame.Text);
		}

		[Fact]
		public void PropertiesChangeNameAndClockAndMidnightStillComes()
		{
			m_App.NewCampaign("Before", new RennodexTime(721, 1, 1, 12, 0, 0));
			App.When<CampaignDialog>(d =>
			{
				App.Field<TextBox>(d, "m_TextName").Text = "After";
				d.DateTime = new RennodexTime(721, 1, 5, 23, 58, 0);
				App.Click(d, "OK");
			});
			m_App.Menu("Campaign", "Campaign Properties...").PerformClick();
			Assert.Equal("After", m_App.Frame.Text);
			GameTimeToolbar toolbar = App.Find<GameTimeToolbar>(m_App.Frame, t => true);
			// The toolbar's minute spinner follows the clock that the Properties dialog set.
			Assert.Equal(58, App.Field<NumericUpDown>(toolbar, "m_NumericMinute").Value);

			int days = 0;
			EventHandler counter = delegate { days++; };
			Campaign.NextDay += counter;
			Campaign.Environment = Environ.Safe;
			// Traced: 721-1-5 23:58 plus five minutes crosses midnight to 721-1-6 00:03, so
			// NextDay must fire exactly once.
			Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 0, 5, 0));
			Campaign.NextDay -= counter;
			Assert.Equal(1, days);
			Assert.Equal(new RennodexTime(721, 1, 6, 0, 3, 0), Campaign.Now);
		}

		[Fact]
		public void TimeAdvancesByToolbarTileAndSpinnersAndPassesMonths()
		{
			m_App.NewCampaign("Clock", new RennodexTime(721, 2, 30, 23, 0, 0));
			// Advancing the clock may bring up encounter dialogs; Always answers each with Ignore
			// until the using block disposes its timer.
			using (App.Always(f => f is EncounterDialog, "Ignore"))
			{
				Campaign.Environment = Environ.UrbanLawful;
				GameTimeToolbar toolbar = App.Find<GameTimeToolbar>(m_App.Frame, t => true);
				App.Field<Button>(toolbar, "m_ButtonTick").PerformClick();
				Assert.Equal(new RennodexTime(721, 2, 30, 23, 1, 0), Campaign.Now);

				// Setting a spinner's value moves the campaign clock at once.
				App.Field<NumericUpDown>(toolbar, "m_NumericMinute").Value = 50;
				Assert.Equal(new RennodexTime(721, 2, 30, 23, 50, 0), Campaign.Now);
				NumericUpDown seconds = App.Field<NumericUpDown>(toolbar, "m_NumericSecond");
				seconds.Value = 5;
				// The test expects stepping down to borrow from the minute, giving 23:49:55, and
				// stepping back up to return to 23:50:00.
				seconds.DownButton();
				Assert.Equal(new RennodexTime(721, 2, 30, 23, 49, 55), Campaign.Now);
				seconds.UpButton();
				Assert.Equal(new RennodexTime(721, 2, 30, 23, 50, 0), Campaign.Now);

				int months = 0;
				EventHandler counter = delegate { months++; };
				Campaign.NextMonth += counter;
				SideBarTile tile = App.Find<SideBarTile>(m_App.Frame, t => t.GetType().Name == "TimeSideBarTile");
				Campaign.Environment = Environ.Safe;
				// Press raises OnClick directly, because the tile's button may not have a window
				// yet.
				App.Press(App.Field<Button>(tile, "m_ButtonAddHour"));
				Campaign.NextMonth -= counter;
				// Traced: 721-2-30 23:50 plus one hour rolls over to 721-3-1 00:50, so month 2 has
				// 30 days here and NextMonth fires once.
				Assert.Equal(new RennodexTime(721, 3, 1, 0, 50, 0), Campaign.Now);
				Assert.Equal(1, months);
				Assert.Equal("Kelen", App.Field<Label>(tile, "m_LabelMonth").Text);

				App.Press(App.Field<Button>(tile, "m_ButtonAddDay"));
				Assert.Equal(new RennodexTime(721, 3, 2, 0, 50, 0), Campaign.Now);
			}
		}

		[Fact]
		public void AppointmentsAreCreatedShownEditedFiredAndDeleted()
		{
			m_App.NewCampaign("Calendar", new RennodexTime(721, 6, 10, 22, 0, 0));
			Campaign.Environment = Environ.Safe;
			AppointmentsDialog shown = null;
			App.When<AppointmentsDialog>(d =>
			{
				shown = d;
				App.When<AppointmentDialog>(a =>
				{
					App.Field<TextBox>(a, "m_TextName").Text = "Meet the baron";
					App.Field<RennodexTimeControl>(a, "m_RennodexTimeAlert").Time = new RennodexTime(721, 6, 10, 22, 30, 0);
					App.Field<CheckBox>(a, "m_CheckShowMessage").Checked = true;
					App.Field<CheckBox>(a, "m_CheckDoLogging").Checked = true;
					App.Click(a, "OK");
				});
				// The nested When is armed before "New ..." so the AppointmentDialog it opens is
				// filled and confirmed first; Close then ends the outer dialog.
				App.Click(d, "New ...");
				App.Click(d, "Close");
			});
			m_App.Menu("Environment", "Show Calender ...").PerformClick();
			// Close must both end and dispose the calendar dialog.
			Assert.True(shown.IsDisposed);

			// Single with IsEditable picks the one appointment made here, apart from the one the
			// campaign starts with.
			IAppointment meeting = Campaign.Appointments.Cast<IAppointment>().Single(a => a.IsEditable);
			Assert.Equal("Meet the baron", meeting.Name);
			Assert.True(meeting.ShowMessage);
			Assert.Equal(new RennodexTime(721, 6, 10, 22, 30, 0), meeting.AlertTime);
			CalenderSideBar tile = App.Find<CalenderSideBar>(m_App.Frame, t => true);
			Assert.Equal("Meet the baron", App.Field<Label>(tile, "m_LabelName").Text);

			// edited from the Calender pane, then fired by the clock (answering the message)
			App.Press(App.Field<Button>(tile, "m_ButtonCalender"));
			CalenderCtrl pane = (CalenderCtrl)m_App.Pane("Calender");
			Assert.True(pane.IsHandleCreated);
			ListView list = App.Field<ListView>(pane, "m_ListView");
			// Both selection and focus are set on the row before Edit is clicked.
			list.Items[0].Selected = true;
			list.Items[0].Focused = true;
			App.When<AppointmentDialog>(a =>
			{
				App.Field<TextBox>(a, "m_TextName").Text = "Meet the duke";
				App.Click(a, "OK");
			});
			App.Click(pane, "Edit ...");
			Assert.Equal("Meet the duke", meeting.Name);
			Assert.Equal(new RennodexTime(721, 6, 10, 22, 30, 0), meeting.AlertTime);

			App.Answer("No");
			// Traced: 22:00 plus thirty minutes reaches the 22:30 alert; the message box is
			// answered No, the appointment must leave the list, and, with logging checked, a
			// protocol entry must begin with its edited name.
			Campaign.AddTime(new RennodexTimeSpan(0, 0, 0, 0, 30, 0));
			Assert.DoesNotContain(meeting, Campaign.Appointments.Cast<IAppointment>());
			Assert.Contains(Rennodex.Basics.Protocol.Protocol.Entries.Cast<object>(), e => ((string)App.Prop(e, "Text")).StartsWith("Meet the duke"));

			// one from the tile, deleted in the pane
			App.When<AppointmentDialog>(a =>
			{
				App.Field<TextBox>(a, "m_TextName").Text = "Market day";
				App.Field<RennodexTimeControl>(a, "m_RennodexTimeAlert").Time = new RennodexTime(721, 6, 10, 23, 30, 0);
				App.Click(a, "OK");
			});
			App.Press(App.Field<Button>(tile, "m_ButtonNewAppointment"));
			Assert.Equal("Market day", App.Field<Label>(tile, "m_LabelName").Text);
			// The fired meeting is gone, so row 0 is now "Market day"; deleting it must leave no
			// editable appointment.
			list.Items[0].Selected = true;
			App.Click(pane, "Delete");
			Assert.Empty(Campaign.Appointments.Cast<IAppointment>().Where(a => a.IsEditable));
			((IWindowManager)ServiceProvider.GetService("WindowManager")).CloseTouchPane(DockSide.left, pane);
		}
	}
}
