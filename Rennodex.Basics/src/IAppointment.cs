/*
 * Describes a timed appointment that raises events when it changes or its alarm time changes. It
 * holds an alert time and an optional repeat period, can be edited through a dialog, and reports
 * whether it is reached.
 */
using System;
using Rennodex.Basics.TimeAndDate;

namespace Rennodex.Basics
{
	public interface IAppointment
	{
		event System.EventHandler Changed;
		event System.EventHandler AlarmTimeChanged;
		
		string Type {get; set;}
		string Name {get; set;}
		string Info {get; set;}
		RennodexTime AlertTime {get; set;}
		RennodexTimeSpan Period {get; set;}
		bool Reoccuring {get; set;}
		bool ShowMessage {get; set;}
		bool DoLogging {get; set;}
		bool IsEditable {get;}
		
		System.Windows.Forms.DialogResult Edit();
		bool Reached();
	}
}
