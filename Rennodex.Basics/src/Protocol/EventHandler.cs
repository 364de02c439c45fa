namespace Rennodex.Basics.Protocol
{
	///<summary>
	///Event handler for changed events
	///</summary>
	internal delegate void ChangedEventHandler(
		object sender, ChangedEventArgs e);

}
