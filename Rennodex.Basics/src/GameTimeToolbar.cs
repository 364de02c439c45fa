using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using System.ComponentModel;
using Rennodex.Basics.TimeAndDate;

namespace Rennodex.Basics
{
	/// <summary>
	/// A date control that mirrors Campaign.Time and refreshes when the campaign time changes.
	/// </summary>
	public class GameTimeToolbar : RennodexDateCtrl
	{
		private System.ComponentModel.IContainer components = null;

		public GameTimeToolbar() 
		{
			InitializeComponent();

			// Set after InitializeComponent so the spinners show the campaign time from the start.
			Time = Campaign.Time;

			Campaign.TimeChanged+=new EventHandler(WorldTimeChanged);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
				components?.Dispose();

			// Unhook from Campaign.TimeChanged on every dispose path so a disposed toolbar is not
			// updated.
			Campaign.TimeChanged-=new EventHandler(WorldTimeChanged);

			base.Dispose(disposing);
		}

		protected void WorldTimeChanged(object sender, EventArgs e)
		{
			Time = Campaign.Time;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
