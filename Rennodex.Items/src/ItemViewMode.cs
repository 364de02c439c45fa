/*
 * Names three view modes for item listings: Contents, Type, Alpha.
 */
using System;
using System.Windows.Forms;

namespace Rennodex.Items
{
	public enum ItemViewMode
	{
		Contents,
		Type,
		Alpha
	}
}
