using System;

namespace ApplicationFramework
{
	public enum ProgressState
	{
		Empty,
		Initialised,
		Running,
		Aborted,
		Finished,
	}

	/// <summary>
	/// Summary description for IProgressable.
	/// </summary>
	public interface IProgressable
	{
		/// <summary>
		/// A fraction from 0 to 1, not a percentage; for example, 0.25 means a quarter done.
		/// </summary>
		float CurrentProgress{ get;} //0 to 1
		string CurrentItemName{ get;}
		ProgressState State{ get;}

		void Start();//attach to progressform
		void Abort();//cancel function
		/// <summary>
		/// Raised when the work ends, which the progress display can use to close itself.
		/// </summary>
		event EventHandler Finished;
	}
}
