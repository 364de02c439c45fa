/*
 * Adds to the inherited Thing dialog one row near y 96, holding a whole number of valid days up to
 * 32767, a nutrient value with one decimal place up to 100000 and a Drinkable check box, at tab
 * indexes 7 to 9.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.Items
{
	/// <summary>
	/// The item dialog of a Food: the fields of a Thing (without ammunition) plus the days it stays
	/// good, its nutrient value and whether it is drinkable. Callers read and write the public
	/// controls directly.
	/// </summary>
	public class FoodDialog : ThingDialog
	{
		public System.Windows.Forms.NumericUpDown m_NumValidDays;
		public System.Windows.Forms.NumericUpDown m_NumNutrient;
		public System.Windows.Forms.CheckBox m_CheckDrinkable;
		private System.Windows.Forms.Label m_LabelValidDays;
		private System.Windows.Forms.Label m_LabelNutrient;

		public FoodDialog()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.m_NumValidDays = new System.Windows.Forms.NumericUpDown();
			this.m_NumNutrient = new System.Windows.Forms.NumericUpDown();
			this.m_CheckDrinkable = new System.Windows.Forms.CheckBox();
			this.m_LabelValidDays = new System.Windows.Forms.Label();
			this.m_LabelNutrient = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_NumValidDays)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumNutrient)).BeginInit();
			this.SuspendLayout();
			// 
			// m_CheckAmmunition: food is no ammunition
			// 
			this.m_CheckAmmunition.Visible = false;
			// 
			// m_LabelValidDays
			// 
			this.m_LabelValidDays.Location = new System.Drawing.Point(8, 100);
			this.m_LabelValidDays.Name = "m_LabelValidDays";
			this.m_LabelValidDays.Size = new System.Drawing.Size(64, 16);
			this.m_LabelValidDays.Text = "Valid days";
			// 
			// m_NumValidDays
			// 
			this.m_NumValidDays.Location = new System.Drawing.Point(72, 96);
			this.m_NumValidDays.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
			this.m_NumValidDays.Name = "m_NumValidDays";
			this.m_NumValidDays.Size = new System.Drawing.Size(64, 20);
			this.m_NumValidDays.TabIndex = 7;
			// 
			// m_LabelNutrient
			// 
			this.m_LabelNutrient.Location = new System.Drawing.Point(148, 100);
			this.m_LabelNutrient.Name = "m_LabelNutrient";
			this.m_LabelNutrient.Size = new System.Drawing.Size(56, 16);
			this.m_LabelNutrient.Text = "Nutrient";
			// 
			// m_NumNutrient
			// 
			this.m_NumNutrient.DecimalPlaces = 1;
			this.m_NumNutrient.Location = new System.Drawing.Point(204, 96);
			this.m_NumNutrient.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
			this.m_NumNutrient.Name = "m_NumNutrient";
			this.m_NumNutrient.Size = new System.Drawing.Size(72, 20);
			this.m_NumNutrient.TabIndex = 8;
			// 
			// m_CheckDrinkable
			// 
			this.m_CheckDrinkable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckDrinkable.Location = new System.Drawing.Point(292, 98);
			this.m_CheckDrinkable.Name = "m_CheckDrinkable";
			this.m_CheckDrinkable.Size = new System.Drawing.Size(88, 16);
			this.m_CheckDrinkable.TabIndex = 9;
			this.m_CheckDrinkable.Text = "Drinkable";
			// 
			// FoodDialog
			// 
			this.ClientSize = new System.Drawing.Size(538, 125);
			this.Controls.Add(this.m_LabelValidDays);
			this.Controls.Add(this.m_NumValidDays);
			this.Controls.Add(this.m_LabelNutrient);
			this.Controls.Add(this.m_NumNutrient);
			this.Controls.Add(this.m_CheckDrinkable);
			this.Name = "FoodDialog";
			this.Text = "Edit Food Data";
			((System.ComponentModel.ISupportInitialize)(this.m_NumValidDays)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumNutrient)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
