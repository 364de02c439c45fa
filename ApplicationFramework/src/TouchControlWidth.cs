/*
 * Enumerates the full or fixed widths passed when adding a touch pane.
 */
namespace ApplicationFramework
{
	public enum TouchControlWidth
	{
        Full,
        Fixed
	}

}
