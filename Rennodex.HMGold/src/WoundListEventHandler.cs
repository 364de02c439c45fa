/*
 * Delegate for wound list notifications, which carries the sender and a WoundListEventArgs.
 */
namespace Rennodex.HMGold
{
	public delegate void WoundListEventHandler(object sender, WoundListEventArgs e);
}
