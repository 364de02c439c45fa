/*
 * Carries the kind of SkillList change and the skill involved to subscribers of SkillList.Changed.
 */
using System;

namespace Rennodex.Skills
{
	/// <summary>
	/// Summary description for SkillListEventArgs.
	/// </summary>
	public class SkillListEventArgs : System.EventArgs
	{
		public SkillListEventType EventType;
		public BaseSkill Skill;

		public SkillListEventArgs(SkillListEventType t,BaseSkill s)
		{
			EventType=t;
			Skill=s;
		}
	}
}
