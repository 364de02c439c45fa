using System.Collections;

namespace ApplicationFramework
{
	/// <summary>
	/// Allows to expose selectedobjects to framework, e.g. for property browser.
	/// </summary>
	public interface ISelectionProvider
	{
		/// <summary>
		/// The objects currently selected, for example for the property browser.
		/// </summary>
		IList SelectedObjects {get;}
	}
}
