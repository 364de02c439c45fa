using System;
using System.Windows.Forms;

namespace Rennodex.Basics
{
    /// <summary>
    /// Implements an appointment, that triggers midnight actions 
    /// (like registering the first day of a new month)
    /// </summary>
    internal class NextDayAppointment : IAppointment
    {
        /// <summary>
        /// The alert is always the next midnight; AlertTime returns this field and its setter does
        /// nothing.
        /// </summary>
        protected RennodexTime m_Date;

        public NextDayAppointment()
        {
            // Midnight is built from the current campaign time: clear the time of day, then step
            // one day forward, so the first alert is the coming midnight.
            m_Date = Campaign.Time;
            // Set the date and time
            m_Date.Hour = 0;
            m_Date.Minute = 0;
            m_Date.Second = 0;
            // Make the date just after midnight
            m_Date.AddDays(1);
        }

        #region IAppointment Members

        #region Events

        public event EventHandler Changed;
        public event EventHandler AlarmTimeChanged;

        #endregion

        #region Properties

        public string Type
        {
            get
            {
                return "internal";
            }
            set
            { /* Readonly, do nothing */ }
        }


        public string Name
        {
            get
            {
                return "MidnightActions";
            }
            set
            { /* Readonly, do nothing */ }
        }


        // Gets/sets the name (short text description of the event)
        public string Info
        {
            get
            { return ""; }
            set
            { }
        }

        // Gets/sets the date & hour of first occurence
        public RennodexTime AlertTime
        {
            get
            { return m_Date; }
            set
            { }
        }

        public RennodexTimeSpan Period
        {
            get
            {
                // A one-step period from this constructor; Reached does its own rescheduling, so
                // nothing here relies on it.
                return new RennodexTimeSpan(0, 0, 1);
            }
            set
            { }
        }

        // Gets/sets if this alert is to occur more than once, meaning
        // when its timestamp is passed, it should be rescheduled the
        // period time and wait for the next occurence
        public Boolean Reoccuring
        {
            get
            {
                return true;
            }
            set
            { }
        }

        // Gets/sets if a message should be shown,
        public Boolean ShowMessage
        {
            get
            {
                return false;
            }
            set
            { }
        }


        // Gets/sets if the alert should be logged.
        public Boolean DoLogging
        {
            get
            {
                return false;
            }
            set
            { }
        }

        public bool IsEditable
        {
            get 
            { 
                // Not editable, so the appointment lists never show it and it cannot be deleted
                // from the UI.
                return false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the information about an alert, so that the GM can adjust it
        /// to his liking. No changes are done to the alert when calling the function
        /// </summary>
        public DialogResult Edit()
        {
            // Don't display anything
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Activates the alert.
        /// </summary>
        public Boolean Reached()
        {
            // Day actions run first, then month actions, for each midnight reached.
            Campaign.OnNextDay();
            // m_Date still holds the midnight just reached, so Day 1 means a new month has begun.
            if (m_Date.Day == 1)
                Campaign.OnNextMonth();
            // Make the date just midnight (untill the clock reaches this date just after midnight)
            m_Date.AddDays(1);
            Campaign.AddAppointment(this);
            // Call does not stop the event
            return false;
        }

        /// <summary>
        /// Notifies anyone listening that the Alert information has been changed.
        /// </summary>
        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, null);
        }

        /// <summary>
        /// Notifies anyone listening that the Alarmtime has changed for the alert.
        /// </summary>
        protected void OnAlarmTimeChanged()
        {
            if (AlarmTimeChanged != null)
                AlarmTimeChanged(this, null);
        }

        #endregion

        #endregion
    }
}
