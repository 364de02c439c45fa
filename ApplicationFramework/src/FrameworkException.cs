/*
 * An application exception that carries a severity and the full name of the assembly that
 * constructed it, and can show itself to the user in a message box. Both constructors record the
 * caller's assembly, and the message-only constructor defaults the severity to Recoverable. IsStop
 * is true only for Kill, and Show picks the box icon from the severity.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ApplicationFramework {
    /// <summary>
    /// Summary description for FrameworkException.
    /// </summary>
    public class FrameworkException : ApplicationException {
        protected string m_ModuleName;
        protected ExceptionSeverity m_Severity;


        public FrameworkException( ExceptionSeverity s, string text )
            : base( text ) {
            // GetCallingAssembly gives the assembly whose code invoked this constructor, and Show
            // uses its name as the message box caption.
            m_ModuleName = Assembly.GetCallingAssembly().FullName;
            m_Severity = s;
        }

        public FrameworkException( string text )
            : base( text ) {
            m_ModuleName = Assembly.GetCallingAssembly().FullName;
            m_Severity = ExceptionSeverity.Recoverable;
        }


        public ExceptionSeverity Severity {
            get {
                return m_Severity;
            }
        }

        public string ModuleName {
            get {
                return m_ModuleName;
            }
        }

        public bool IsStop {
            get {
                return ( m_Severity == ExceptionSeverity.Kill );
            }
        }

        public virtual void Show() {
            MessageBoxIcon icon;
            switch ( m_Severity ) {
                case ExceptionSeverity.Info:
                    icon = MessageBoxIcon.Information;
                    break;
                case ExceptionSeverity.Warning:
                    icon = MessageBoxIcon.Warning;
                    break;
                // Recoverable shares the Warning icon, so only Kill shows the Stop icon.
                case ExceptionSeverity.Recoverable:
                    icon = MessageBoxIcon.Warning;
                    break;
                case ExceptionSeverity.Kill:
                    icon = MessageBoxIcon.Stop;
                    break;
                default:
                    icon = 0;
                    break;
            }
            MessageBox.Show( Message, m_ModuleName, MessageBoxButtons.OK, icon );
        }
    }
}
