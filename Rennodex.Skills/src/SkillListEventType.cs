/*
 * Shared enums and the handler signature for skill list change notifications.
 */
using System;
using System.Windows.Forms;

namespace Rennodex.Skills
{
	public enum SkillListViewMode	{	All, Type }
	public delegate void	SkillListEventHandler(Object sender, SkillListEventArgs e);
	/// <summary>
	/// Mass makes the skill tree view clear and rebuild every skill node.
	/// </summary>
	public enum SkillListEventType	{	Added, Removed, Mass }
}
