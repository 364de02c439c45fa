using System.Drawing;
using System.Windows.Forms;

namespace ApplicationFramework.Options
{
	/// <summary>
	/// Hosts the option editors; m_ToolTip is public so the editors can attach their descriptions.
	/// </summary>
	internal class OptionControl : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.ToolTip m_ToolTip;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public OptionControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components (the tooltip) is disposed here; the child controls are released by
			// base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			// 
			// OptionControl
			// 
			this.Name = "OptionControl";
			this.Size = new System.Drawing.Size(308, 484);
		}
		#endregion
	}
}
