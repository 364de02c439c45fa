using System.Windows.Forms;

namespace Rennodex.Basics
{
    /// <summary>
    /// A class encapsulating an encounter, providing means of 
    /// loading, displaying, saving and adjusting.
    /// </summary>
    public class Encounter
    {
        /// <summary>
        /// These codes are not used by the class itself; the meaning of each value belongs to
        /// whoever reads them.
        /// </summary>
        public const byte Accept = 1;
        public const byte Reroll = 2;
        public const byte Cancel = 3;

        // Data members
        protected string m_Description;
        protected Environ m_Environ;
        protected RennodexTime m_Time;

        /// <summary>
        /// Constructs an empty encounter.
        /// </summary>
        public Encounter()
        { }

        /// <summary>
        /// Constructs an encounter with initial values.
        /// </summary>
        public Encounter(Environ e, RennodexTime t, string desc)
        {
            m_Environ = e;
            m_Time = t;
            m_Description = desc;
        }

        /// <summary>
        /// Gets/sets the encounter description.
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        /// <summary>
        /// Shows the EncounterDialog, allowing the unser to edit the encounter description.
        /// </summary>
        public bool Show()
        {
            // Environ and time are passed only for display; only the description is copied back.
            EncounterDialog dlg = new EncounterDialog();

            dlg.m_Environ = m_Environ;
            dlg.m_Time = m_Time;
            dlg.Description = m_Description;

            // Only OK saves the description; any other result leaves the encounter unchanged and
            // returns false.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_Description = dlg.Description;
                return true;
            }

            return false;
        }
    }
}
