/*
 * Exposes a process-wide player background color, fixed at AliceBlue because no shown code assigns
 * it, and a static Changed handler field.
 */
using System;
using System.Drawing;
using ApplicationFramework;

namespace Rennodex.Basics
{
    public class AppOptions
    {
        protected AppOptions()
        {
        }

        public static Color PlayerBackColor
        {
            get
            {
                return m_PlayerBackColor;
            }
        }

        static Color m_PlayerBackColor = Color.AliceBlue;

        public static EventHandler Changed;
    }
}
