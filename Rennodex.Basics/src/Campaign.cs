/*
 * Holds the single running campaign as static state: name, region, game clock, environment,
 * weather, players and a queue of appointments sorted by alert time. Init, Edit, Load and the Time
 * setter set the clock first and then reschedule the next-day appointment, because AddAppointment
 * judges each appointment against the current time. AddTime advances the clock one minute at a
 * time through ToNextTime. It pauses at the head appointment's alert time to fire it through
 * CheckAppointments, and each minute rolls for an encounter and a weather change. A true result
 * from an encounter or an appointment stops the advance early. Save and Load round-trip the state
 * as XML with a Campaign root, a Weather child, plug-in data and an Options element.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ApplicationFramework;
using Rennodex.Basics.Protocol;

namespace Rennodex.Basics
{
    public class Campaign : IDisposable
    {
        /// <summary>
        /// Every event is raised with a null sender; NameChanged and AppointmentListChanged also
        /// pass null args, the others a fresh EventArgs, so handlers must read state from the
        /// static members.
        /// </summary>
        public static event EventHandler TimeChanged;
        public static event EventHandler NextDay;
        public static event EventHandler NextMonth;
        public static event EventHandler MinuteChanged;
        public static event EventHandler NameChanged;
        public static event EventHandler EnvironmentChanged;
        public static event EventHandler WeatherChanged;
        public static event EventHandler AppointmentListChanged;

        #region Initialization, Edit, Properties
        /// <summary>
        /// Resets the campaign in dependency order: name and time before the log, the clock before
        /// the next-day appointment, and plug-ins last, so they see the finished state.
        /// </summary>
        public static void Init(string name, RennodexTime start, string region)
        {
            // FilePath reads null until Save or Load succeeds.
            m_FilePath = null;

            m_Region = region;

            m_Name = name;
            OnNameChanged();

            m_GameTime = start;
            OnTimeChanged();

            m_Environ = Environ.UrbanLawful;
            OnEnvironmentChanged();

            // Placed after name and time because Protocol.Init takes both; true empties the log.
            InitProtocol(true);

            // A new campaign starts with no appointments; the next-day appointment is added after
            // the clock is set, since AddAppointment compares against the game time.
            m_Appointments = new ArrayList();
            m_NextDayAppointment = null;
            ScheduleNextDay();

            WeatherGenerator.Init(region);

            IPlugInService ps = (IPlugInService)ApplicationFramework.ServiceProvider.GetService("PlugInService");
            foreach (PlugIn p in ps.PlugIns)
            {
                p.OnInitProject();
            }
        }

        static string m_Name;
        static string m_Region;
        /// <summary>
        /// Clock value in effect until Init or Load replaces it.
        /// </summary>
        static RennodexTime m_GameTime = new RennodexTime(720, 1, 1);
        static Environ m_Environ;
        static Weather m_Weather;
        /// <summary>
        /// Kept sorted ascending by AlertTime, so index 0 is always the next due appointment.
        /// </summary>
        static ArrayList m_Appointments = new ArrayList();
        static IList m_Players;

        static string m_FilePath;

        protected static IAppointment m_NextDayAppointment;

        public static RennodexTime Now
        {
            get
            {
                return m_GameTime;
            }
        }

        public static string FilePath
        {
            get
            {
                return m_FilePath;
            }
        }


        /// <summary>
        /// Returns true only when the dialog is confirmed; the environment, weather and
        /// appointments are left untouched.
        /// </summary>
        public static bool Edit(IWin32Window parent)
        {
            CampaignDialog cd = new CampaignDialog();
            cd.CampaignName = m_Name;
            cd.CampaignRegion = m_Region;
            cd.DateTime = m_GameTime;
            if (cd.ShowDialog(parent) == DialogResult.OK)
            {
                m_Name = cd.CampaignName;
                m_Region = cd.CampaignRegion;
                OnNameChanged();

                m_GameTime = cd.DateTime;
                // Rescheduled before TimeChanged, so handlers reading FirstAppointment already see
                // the new midnight entry.
                ScheduleNextDay();
                OnTimeChanged();
                // false points the log at the new name and time but keeps its entries.
                InitProtocol(false);

                return true;
            }
            return false;
        }
        #endregion

        #region Appointments
        public static IList Appointments
        {
            get { return m_Appointments; }
        }

        /// <summary>
        /// Past alerts are rejected with false and not queued; an alert equal to now fires at once,
        /// is not queued and returns true whatever Reached returns. Later alerts are queued in
        /// order. For example, with the clock at 10:00, alerts at 9:59, 10:00 and 10:30 give false,
        /// immediate firing, and insertion.
        /// </summary>
        public static bool AddAppointment(IAppointment appointment)
        {
            RennodexTime t = appointment.AlertTime;

            if (t < m_GameTime)
            {
                return false;
            }

            if (t == m_GameTime)
            {
                appointment.Reached();
                return true;
            }

            // Inserts before the first strictly later alert, so equal alert times keep insertion
            // order.
            for (int i=0; i<m_Appointments.Count; i++)
            {
                if (t < ((IAppointment)m_Appointments[i]).AlertTime)
                {
                    m_Appointments.Insert(i, appointment);
                    // Subscribed so the list can be re-sorted when this appointment's alert time
                    // moves.
                    appointment.AlarmTimeChanged += new EventHandler(appointment_AlarmTimeChanged);
                    OnAppointmentListChanged();
                    return true;
                }
            }

            m_Appointments.Add(appointment);
            appointment.AlarmTimeChanged += new EventHandler(appointment_AlarmTimeChanged);
            OnAppointmentListChanged();
            return true;
        }

        /// <summary>
        /// Unsubscribes only a queued appointment; Remove does nothing for an absent one, yet
        /// AppointmentListChanged is still raised.
        /// </summary>
        public static void RemoveAppointment(IAppointment appointment)
        {
            if (m_Appointments.Contains(appointment))
            {
                appointment.AlarmTimeChanged -= new EventHandler(appointment_AlarmTimeChanged);
            }

            m_Appointments.Remove(appointment);
            OnAppointmentListChanged();
        }

        /// <summary>
        /// (Re)schedules the midnight actions for the midnight after the current clock, so a clock
        /// set directly (Edit, Load, Time) neither skips nor loses them.
        /// </summary>
        private static void ScheduleNextDay()
        {
            if (m_NextDayAppointment != null)
            {
                RemoveAppointment(m_NextDayAppointment);
            }
            m_NextDayAppointment = new NextDayAppointment();
            AddAppointment(m_NextDayAppointment);
        }

        /// <summary>
        /// The campaign's log, kept in the user folder under the campaign's name; a new or opened
        /// campaign starts it empty.
        /// </summary>
        private static void InitProtocol(bool newLog)
        {
            Rennodex.Basics.Protocol.Protocol.Init((string)OptionService.GetValue("General.BaseUserPath"), m_Name, m_GameTime);
            if (newLog)
            {
                Rennodex.Basics.Protocol.Protocol.Clear();
            }
        }

        /// <summary>
        /// The earliest pending appointment, or null when the queue is empty.
        /// </summary>
        public static IAppointment FirstAppointment
        {
            get
            {
                if (m_Appointments.Count > 0)
                {
                    return (IAppointment)m_Appointments[0];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Fires at most one appointment per call, the head, and only if it is due. It is dequeued
        /// and unsubscribed before Reached runs, and Reached's result tells AddTime whether to
        /// stop.
        /// </summary>
        protected static bool CheckAppointments()
        {
            while (m_Appointments.Count > 0)
            {
                if (((IAppointment)m_Appointments[0]).AlertTime > m_GameTime)
                {
                    return false;
                }
                else
                {
                    IAppointment app = (IAppointment)m_Appointments[0];
                    m_Appointments.RemoveAt(0);
                    // Listeners see the shortened list before the appointment's Reached handler
                    // runs.
                    OnAppointmentListChanged();
                    app.AlarmTimeChanged -= new EventHandler(appointment_AlarmTimeChanged);
                    return app.Reached();
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the sender to its new sorted place; strict &lt; puts it after others with the same
        /// alert time.
        /// </summary>
        private static void appointment_AlarmTimeChanged(object sender, EventArgs e)
        {
            m_Appointments.Remove(sender);

            for (int i=0; i<m_Appointments.Count; i++)
            {
                if (((IAppointment)sender).AlertTime < ((IAppointment)m_Appointments[i]).AlertTime)
                {
                    m_Appointments.Insert(i, (IAppointment)sender);
                    OnAppointmentListChanged();
                    return;
                }
            }

            m_Appointments.Add((IAppointment)sender);
            OnAppointmentListChanged();
        }

        private static void OnAppointmentListChanged()
        {
            if (AppointmentListChanged != null)
            {
                AppointmentListChanged(null, null);
            }
        }
        #endregion // Appointments

        #region Time Management
        public static RennodexTime Time
        {
            get
            {
                // Returns a copy, so callers changing the result cannot move the clock.
                return new RennodexTime(m_GameTime);
            }
            set
            {
                // Setting an equal time skips rescheduling and the event.
                if (m_GameTime != value)
                {
                    m_GameTime = value;
                    ScheduleNextDay();
                    OnTimeChanged();
                }
            }
        }

        /// <summary>
        /// Advances by one tick, whose length RennodexTime.Timetick derives from the current
        /// environment.
        /// </summary>
        public static bool AddTimeTick()
        {
            return AddTime(RennodexTime.Timetick(m_Environ));
        }

        /// <summary>
        /// Positive spans run in chunks that end at each due appointment. For example, at 10:00
        /// with an alert at 10:05, AddTime(20 min) advances 5 minutes, fires the alert, then
        /// advances the other 15 minutes if Reached returned false. A true result from a minute
        /// check or an appointment returns at once and drops the rest of the span.
        /// </summary>
        public static bool AddTime(RennodexTimeSpan ts)
        {
            RennodexTimeSpan oneminute = new RennodexTimeSpan(0,0,0,0,1,0);

            if (ts.IsNull)
            {
                return false;
            }

            if (ts.IsPositiv)
            {
                while (ts.IsPositiv)
                {
                    RennodexTimeSpan tspart = ts;
                    if (m_Appointments.Count > 0)
                    {
                        // cut if appointment is due in between, otherwise do complete part
                        RennodexTimeSpan untilappointment = ((IAppointment)m_Appointments[0]).AlertTime - m_GameTime;
                        // An appointment already past is due now.
                        if (!untilappointment.IsPositiv)
                        {
                            // Treats an overdue head as due now, so the zero-length chunk fires it
                            // without moving the clock.
                            untilappointment = new RennodexTimeSpan();
                        }
                        if (untilappointment <= tspart)
                        {
                            tspart = untilappointment;
                            ts -= untilappointment;


                            if (ToNextTime(tspart))
                            {
                                OnTimeChanged();
                                return true;
                            }

                            // When Reached returns false the loop continues with the remaining
                            // span against the new head.
                            if (CheckAppointments())
                            {
                                OnTimeChanged();
                                return true;
                            }
                        }
                        else
                        {
                            if (ToNextTime(tspart))
                            {
                                OnTimeChanged();
                                return true;
                            }

                            OnTimeChanged();
                            return false;
                        }
                    }
                    else // no appointments, just add time
                    {
                        if (ToNextTime(ts))
                        {
                            OnTimeChanged();
                            return true;
                        }

                        OnTimeChanged();
                        return false;
                    }
                }
            }
            else // negative timespans
            {
                // Negative spans move the clock back directly, with no minute checks and no
                // appointments fired.
                m_GameTime += ts;
                OnTimeChanged();
            }


            // Reached when the remaining span is used up exactly at an appointment, or for
            // negative spans.
            OnTimeChanged();
            return false;
        }

        /// <summary>
        /// Steps whole minutes, running OnMinuteChanged after each, and returns true as soon as one
        /// reports an event. Only when all whole minutes pass is the leftover under a minute added.
        /// </summary>
        protected static bool ToNextTime(RennodexTimeSpan ts)
        {
            RennodexTimeSpan oneminute = new RennodexTimeSpan(0,0,0,0,1,0);

            while (ts >= oneminute)
            {
                ts.SubMinutes(1);
                m_GameTime.AddMinutes(1);
                if (OnMinuteChanged())
                {
                    return true;
                }
            }

            // Leftover seconds are added without encounter or weather checks.
            if (ts.Seconds > 0)
            {
                m_GameTime.AddSeconds(ts.Seconds);
            }

            return false;
        }

        protected static void OnTimeChanged()
        {
            if (TimeChanged != null)
            {
                TimeChanged(null, new EventArgs());
            }
        }

        internal static void OnNextDay()
        {
            if (NextDay != null)
            {
                NextDay(null, new EventArgs());
            }
        }

        internal static void OnNextMonth()
        {
            // Time yields a copy, so stepping back a month leaves the clock alone; in month 3 of
            // year 721 the log is saved as 721/2.
            RennodexTime t = Time;
            t.SubMonths(1);

            Rennodex.Basics.Protocol.Protocol.SaveAndReset((short)t.Year, (short)t.Month);

            if (NextMonth != null)
            {
                NextMonth(null, new EventArgs());
            }

        }

        /// <summary>
        /// |= evaluates both tests every minute, so the weather roll happens even when an encounter
        /// occurred.
        /// </summary>
        protected static bool OnMinuteChanged()
        {
            bool reached = false;

            reached |= OnEncounterTest();

            reached |= OnWeatherTest();

            if (MinuteChanged != null)
            {
                MinuteChanged(null, new EventArgs());
            }

            return reached;
        }
        #endregion // Time Management

        #region Environment Management
        public static Environ Environment
        {
            get
            {
                return m_Environ;
            }
            set
            {
                if (value != m_Environ)
                {
                    m_Environ = value;
                    OnEnvironmentChanged();
                }
            }
        }

        protected static void OnEnvironmentChanged()
        {
            if (EnvironmentChanged != null)
            {
                EnvironmentChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// Rolls for the current environment and daylight; a generated encounter is logged and
        /// halts time only if Show returns true.
        /// </summary>
        protected static bool OnEncounterTest()
        {
            if (EncounterGenerator.TestForEncounter(m_Environ, m_GameTime.IsDaylight))
            {
                Encounter enc = EncounterGenerator.GenerateEncounter(m_Environ, Time);
                if (enc.Show())
                {
                    Rennodex.Basics.Protocol.Protocol.AppendRecord(Time, "Random Encounter:\n" + enc.Description);
                    return true;
                }
            }
            return false;
        }
        #endregion // Environment Management

        #region Weather Management
        protected static void OnWeatherChanged()
        {
            if (WeatherChanged != null)
            {
                WeatherChanged(null, new EventArgs());
            }
        }

        public static Weather Weather
        {
            get
            {
                return m_Weather;
            }
            set
            {
                m_Weather = value;
                OnWeatherChanged();
            }
        }

        protected static bool TestForWeatherChange()
        {
            return (Die.W(1, 240) == 1);
        }

        /// <summary>
        /// Returns false on every path, so weather changes are logged and announced but never stop
        /// a time advance.
        /// </summary>
        protected static bool OnWeatherTest()
        {
            if (TestForWeatherChange())
            {
                // The next weather depends on the current weather's index, the season and
                // daylight.
                m_Weather = WeatherGenerator.GenerateNextWeather(m_Weather.Index, m_GameTime.Season, m_GameTime.IsDaylight);
                Rennodex.Basics.Protocol.Protocol.AppendRecord(Time, m_Weather.FullDescription);
                OnWeatherChanged();
            }

            return false;
        }

        #endregion // Weather Management

        public static IList Players
        {
            get
            {
                return m_Players;
            }
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes to it show through Players.
        /// </summary>
        public static void SetPlayers(IList p)
        {
            m_Players = p;
        }

        public static void Save(string FilePath)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Campaign");
            doc.AppendChild(root);

            root.SetAttribute("Name", m_Name);
            root.SetAttribute("Region", m_Region);

            root.SetAttribute("Time", m_GameTime.ToString());
            // "G" writes the enum member name, which Load reads back with Enum.Parse.
            root.SetAttribute("Environment", m_Environ.ToString("G"));

            XmlElement weather = doc.CreateElement("Weather");
            m_Weather.WriteDOM(weather);
            root.AppendChild(weather);

            IPlugInService ps = (IPlugInService)ApplicationFramework.ServiceProvider.GetService("PlugInService");
            foreach (PlugIn p in ps.PlugIns)
            {
                p.OnSaveProject(root);
            }

            OptionService os = (OptionService)ApplicationFramework.ServiceProvider.GetService("OptionService");
            XmlElement optionsElement = doc.CreateElement("Options");
            os.WriteDataDOM(SaveType.Project, optionsElement);
            root.AppendChild(optionsElement);

            // The path is recorded only after the document is written; if writing throws, FilePath
            // keeps its old value.
            doc.Save(FilePath);
            m_FilePath = FilePath;
        }

        public static void Load(string FilePath)
        {
            XmlDocument doc = new XmlDocument();
            // Keeps the parser from resolving external DTDs or entities while loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(FilePath);

                XmlElement root = (XmlElement)doc.SelectSingleNode("Campaign");

                string attr = root.GetAttribute("Name");
                if (attr != null)
                {
                    m_Name = attr;
                    OnNameChanged();
                }

                attr = root.GetAttribute("Region");
                if (attr != null)
                {
                    m_Region = attr;
                }

                attr = root.GetAttribute("Time");
                if (attr != null)
                {
                    m_GameTime = RennodexTime.Parse(attr);
                    // Rescheduled right after the clock is set, as in Edit, so the midnight
                    // appointment matches the loaded time.
                    ScheduleNextDay();
                    OnTimeChanged();
                }
                // Runs after name and time are loaded, so the fresh log belongs to the loaded
                // campaign.
                InitProtocol(true);

                attr = root.GetAttribute("Environment");
                if (attr != null)
                {
                    m_Environ = (Environ)Enum.Parse(m_Environ.GetType(), attr);
                    OnEnvironmentChanged();
                }

                XmlElement weather = (XmlElement)root.SelectSingleNode("Weather");
                if (weather != null)
                {
                    m_Weather.ReadDOM(weather);
                    OnWeatherChanged();
                }

                IPlugInService ps = (IPlugInService)ApplicationFramework.ServiceProvider.GetService("PlugInService");
                foreach (PlugIn p in ps.PlugIns)
                {
                    p.OnLoadProject(root);
                }

                XmlElement optionsElement =  (XmlElement)root.SelectSingleNode("Options");
                if (optionsElement != null)
                {
                    OptionService os = (OptionService)ApplicationFramework.ServiceProvider.GetService("OptionService");
                    os.ReadDataDOM(optionsElement);
                }
                m_FilePath = FilePath;
            }
            catch (Exception ex)
            {
                throw new FrameworkException(ExceptionSeverity.Recoverable, "Could not load Campaign:\n"+ex.Message);
            }
        }

        /// <summary>
        /// Mirrors the campaign name into the main window title when a window manager is
        /// registered, then raises NameChanged.
        /// </summary>
        public static void OnNameChanged()
        {
            IWindowManager wm = (IWindowManager)ApplicationFramework.ServiceProvider.GetService("WindowManager");
            if (wm != null)
            {
                wm.ApplicationFrame.Text = m_Name;
            }

            if (NameChanged != null)
            {
                NameChanged(null, null);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
