/*
 * Declares the handler signature that reports an option's name and new value.
 */
using System.Windows.Forms;

namespace ApplicationFramework
{
    public delegate void OptionChangedHandler( string optionname, object newvalue );
}
