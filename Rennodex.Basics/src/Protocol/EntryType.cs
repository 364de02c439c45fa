using System;

namespace Rennodex.Basics.Protocol
{

	///<summary>
	///Types generating log entries
	///</summary>
	public enum EntryType
	{
		///<summary>
		///Undefined
		///</summary>
		undef		= 	0,
		///<summary>
		///humans fight humans (or creatures)
		///</summary>
		Combat		= 	1,
		///<summary>
		///log entered by the user (generates ChangedEventArgs)
		///</summary>
		User		= 	2,
		///<summary>
		///automated weather events
		///</summary>
		Weather		= 	3,
		///<summary>
		///automated system events
		///</summary>
		SystemEvent	= 	4,
		///<summary>
		///automated actions
		///</summary>
		Action		= 	5,
		///<summary>
		///healing
		///</summary>
		Healing		=	6,
		///<summary>
		///automated events triggered by user-events
		///or other automated events  (not user-generated)
		///but is no automated system or weather event
		///</summary>
		UserEvent	= 	7
	}

	///<summary>
	///Reasons why something changed
	///</summary>
	public enum EventReason
	{
		///<summary>
		///New entry added (via AppendText)
		///</summary>
		Appended 	= 0,

		///<summary>
		///The contents have changed.
		///</summary>
		Changed	 	= 1,

		///<summary>
		///Mass change
		///</summary>
		MassChange 	= 2
	}
}
