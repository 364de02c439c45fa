using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.Items
{
	/// <summary>
	/// The item dialog of a container: the fields of a Thing (one piece, no ammunition) plus the
	/// most weight it holds. Callers read and write the public controls directly.
	/// </summary>
	public class ContainerItemDialog : ThingDialog
	{
		public System.Windows.Forms.NumericUpDown NumMaxWeight;
		private System.Windows.Forms.Label m_LabelMaxWeight;

		public ContainerItemDialog()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.NumMaxWeight = new System.Windows.Forms.NumericUpDown();
			this.m_LabelMaxWeight = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.NumMaxWeight)).BeginInit();
			this.SuspendLayout();
			// 
			// NumCount, m_CheckAmmunition: a container is one piece and no ammunition
			// 
			this.NumCount.Visible = false;
			this.m_CheckAmmunition.Visible = false;
			// 
			// m_LabelMaxWeight
			// 
			this.m_LabelMaxWeight.Location = new System.Drawing.Point(8, 100);
			this.m_LabelMaxWeight.Name = "m_LabelMaxWeight";
			this.m_LabelMaxWeight.Size = new System.Drawing.Size(120, 16);
			this.m_LabelMaxWeight.Text = "Holds at most (pounds)";
			// 
			// NumMaxWeight
			// 
			this.NumMaxWeight.DecimalPlaces = 2;
			this.NumMaxWeight.Location = new System.Drawing.Point(132, 96);
			this.NumMaxWeight.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
			this.NumMaxWeight.Name = "NumMaxWeight";
			this.NumMaxWeight.Size = new System.Drawing.Size(88, 20);
			this.NumMaxWeight.TabIndex = 7;
			// 
			// ContainerItemDialog
			// 
			this.ClientSize = new System.Drawing.Size(538, 125);
			this.Controls.Add(this.m_LabelMaxWeight);
			this.Controls.Add(this.NumMaxWeight);
			this.Name = "ContainerItemDialog";
			this.Text = "Edit Container Data";
			((System.ComponentModel.ISupportInitialize)(this.NumMaxWeight)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
