/*
 * A modal dialog lets the user pick which character printouts to produce (character sheet, combat
 * sheet, equipment list) and which item set the combat and equipment sheets cover. The caller
 * passes in an HMGoldCharacterPrintData object. On Load, its values are pushed into the controls,
 * and that raises the change handlers, which write the values back and enable the item set combos
 * to match. After that, every click is written to the same object at once, and OK or Cancel only
 * set DialogResult. Four mapping methods convert between ItemSet flags and combo positions. The
 * equipment combo differs from the combat combo by an extra All entry at position 0.
 */
using System;
namespace Rennodex.HMGold
{
	//---------------------------------------------------------------
	// PrintSelectDialog.cs
	//
	// This is the dialog that prompts the user for what type of 
	// character sheets to print
	//---------------------------------------------------------------

	// system references
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	// project references
	using Rennodex.Items;
	using ApplicationFramework;
	using Rennodex.Basics;
	using Rennodex.Skills;
	using Rennodex.Items;

	//===============================================================
	internal class PrintSelectDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Three group boxes each hold one printout's check box. The combat and equipment groups
		/// also hold a label and an item set combo.
		/// </summary>
		private System.Windows.Forms.GroupBox m_GroupChaarcterSheet;
		private System.Windows.Forms.CheckBox m_CheckCharacterSheet;
		private System.Windows.Forms.GroupBox m_GroupCombatSheet;
		private System.Windows.Forms.Label m_LabelCombatItemSet;
		private System.Windows.Forms.ComboBox m_ComboCombatItemSet;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label m_LabelEquipmentItemSet;
		private System.Windows.Forms.ComboBox m_ComboEquipmentItemSet;
		private System.Windows.Forms.Button m_ButtonOK;
		private System.Windows.Forms.Button m_ButtonCancel;
		/// <summary>
		/// Assigned only by the public constructor. The private constructor leaves it null.
		/// </summary>
		private HMGoldCharacterPrintData m_PrintData = null; 
		private System.Windows.Forms.CheckBox m_CheckCombatSheet;
		private System.Windows.Forms.CheckBox m_CheckEquipment;
		/// <summary>
		/// Released by Dispose only when non-null and only on an explicit dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//===============================================================
		private PrintSelectDialog()
		{
			// No Checked or SelectedIndex value is set during control setup, so no change handler
			// runs before m_PrintData is assigned by the public constructor.
			InitializeComponent();
		}

		//===============================================================
		public PrintSelectDialog(HMGoldCharacterPrintData data) : this()
		{
			// The dialog edits this shared object in place rather than a copy.
			m_PrintData = data;
		}

		//===============================================================
		protected override void Dispose( bool disposing )
		{
			// A true value means Dispose was called in code rather than by the finalizer, and only
			// then are managed components released.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form is disposed on both paths, whatever the flag.
			base.Dispose( disposing );
		}

		//===============================================================
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.m_GroupChaarcterSheet = new System.Windows.Forms.GroupBox();
			this.m_CheckCharacterSheet = new System.Windows.Forms.CheckBox();
			this.m_GroupCombatSheet = new System.Windows.Forms.GroupBox();
			this.m_ComboCombatItemSet = new System.Windows.Forms.ComboBox();
			this.m_LabelCombatItemSet = new System.Windows.Forms.Label();
			this.m_CheckCombatSheet = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_ComboEquipmentItemSet = new System.Windows.Forms.ComboBox();
			this.m_LabelEquipmentItemSet = new System.Windows.Forms.Label();
			this.m_CheckEquipment = new System.Windows.Forms.CheckBox();
			this.m_ButtonOK = new System.Windows.Forms.Button();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_GroupChaarcterSheet.SuspendLayout();
			this.m_GroupCombatSheet.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_GroupChaarcterSheet
			// 
			this.m_GroupChaarcterSheet.Controls.Add(this.m_CheckCharacterSheet);
			this.m_GroupChaarcterSheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_GroupChaarcterSheet.Location = new System.Drawing.Point(8, 8);
			this.m_GroupChaarcterSheet.Name = "m_GroupChaarcterSheet";
			this.m_GroupChaarcterSheet.Size = new System.Drawing.Size(320, 40);
			this.m_GroupChaarcterSheet.TabIndex = 0;
			this.m_GroupChaarcterSheet.TabStop = false;
			// 
			// m_CheckCharacterSheet
			// 
			this.m_CheckCharacterSheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckCharacterSheet.Location = new System.Drawing.Point(8, 16);
			this.m_CheckCharacterSheet.Name = "m_CheckCharacterSheet";
			this.m_CheckCharacterSheet.Size = new System.Drawing.Size(112, 16);
			this.m_CheckCharacterSheet.TabIndex = 0;
			this.m_CheckCharacterSheet.Text = "Character Sheet";
			this.m_CheckCharacterSheet.CheckedChanged += new System.EventHandler(this.m_CheckCharacterSheet_CheckedChanged);
			// 
			// m_GroupCombatSheet
			// 
			this.m_GroupCombatSheet.Controls.Add(this.m_ComboCombatItemSet);
			this.m_GroupCombatSheet.Controls.Add(this.m_LabelCombatItemSet);
			this.m_GroupCombatSheet.Controls.Add(this.m_CheckCombatSheet);
			this.m_GroupCombatSheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_GroupCombatSheet.Location = new System.Drawing.Point(8, 52);
			this.m_GroupCombatSheet.Name = "m_GroupCombatSheet";
			this.m_GroupCombatSheet.Size = new System.Drawing.Size(320, 40);
			this.m_GroupCombatSheet.TabIndex = 1;
			this.m_GroupCombatSheet.TabStop = false;
			// 
			// m_ComboCombatItemSet
			// 
			this.m_ComboCombatItemSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboCombatItemSet.Items.AddRange(new object[] {
			"Combat",
			"Journey",
			"City",
			"Adventure",
			"Home",
			"Custom Set 1",
			"Custom Set 2",
			"Custom Set 3"});
			this.m_ComboCombatItemSet.Location = new System.Drawing.Point(192, 12);
			this.m_ComboCombatItemSet.MaxDropDownItems = 10;
			this.m_ComboCombatItemSet.Name = "m_ComboCombatItemSet";
			this.m_ComboCombatItemSet.Size = new System.Drawing.Size(121, 21);
			this.m_ComboCombatItemSet.TabIndex = 2;
			this.m_ComboCombatItemSet.SelectedIndexChanged += new System.EventHandler(this.m_ComboCombatItemSet_SelectedIndexChanged);
			// 
			// m_LabelCombatItemSet
			// 
			this.m_LabelCombatItemSet.Location = new System.Drawing.Point(124, 16);
			this.m_LabelCombatItemSet.Name = "m_LabelCombatItemSet";
			this.m_LabelCombatItemSet.Size = new System.Drawing.Size(68, 16);
			this.m_LabelCombatItemSet.TabIndex = 1;
			this.m_LabelCombatItemSet.Text = "for Item Set:";
			// 
			// m_CheckCombatSheet
			// 
			this.m_CheckCombatSheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckCombatSheet.Location = new System.Drawing.Point(8, 16);
			this.m_CheckCombatSheet.Name = "m_CheckCombatSheet";
			this.m_CheckCombatSheet.Size = new System.Drawing.Size(104, 16);
			this.m_CheckCombatSheet.TabIndex = 0;
			this.m_CheckCombatSheet.Text = "Combat Sheet";
			this.m_CheckCombatSheet.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.m_ComboEquipmentItemSet);
			this.groupBox1.Controls.Add(this.m_LabelEquipmentItemSet);
			this.groupBox1.Controls.Add(this.m_CheckEquipment);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(8, 100);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(320, 40);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// m_ComboEquipmentItemSet
			// 
			this.m_ComboEquipmentItemSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboEquipmentItemSet.Items.AddRange(new object[] {
			"All",
			"Combat",
			"Journey",
			"City",
			"Adventure",
			"Home",
			"Custom Set 1",
			"Custom Set 2",
			"Custom Set 3"});
			this.m_ComboEquipmentItemSet.Location = new System.Drawing.Point(188, 12);
			this.m_ComboEquipmentItemSet.MaxDropDownItems = 10;
			this.m_ComboEquipmentItemSet.Name = "m_ComboEquipmentItemSet";
			this.m_ComboEquipmentItemSet.Size = new System.Drawing.Size(124, 21);
			this.m_ComboEquipmentItemSet.TabIndex = 2;
			this.m_ComboEquipmentItemSet.SelectedIndexChanged += new System.EventHandler(this.m_ComboEquipmentItemSet_SelectedIndexChanged);
			// 
			// m_LabelEquipmentItemSet
			// 
			this.m_LabelEquipmentItemSet.Location = new System.Drawing.Point(120, 16);
			this.m_LabelEquipmentItemSet.Name = "m_LabelEquipmentItemSet";
			this.m_LabelEquipmentItemSet.Size = new System.Drawing.Size(72, 16);
			this.m_LabelEquipmentItemSet.TabIndex = 1;
			this.m_LabelEquipmentItemSet.Text = "for Item Set:";
			// 
			// m_CheckEquipment
			// 
			this.m_CheckEquipment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_CheckEquipment.Location = new System.Drawing.Point(8, 16);
			this.m_CheckEquipment.Name = "m_CheckEquipment";
			this.m_CheckEquipment.Size = new System.Drawing.Size(104, 16);
			this.m_CheckEquipment.TabIndex = 0;
			this.m_CheckEquipment.Text = "Equipment";
			this.m_CheckEquipment.CheckedChanged += new System.EventHandler(this.m_CheckEquipment_CheckedChanged);
			// 
			// m_ButtonOK
			// 
			this.m_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_ButtonOK.Location = new System.Drawing.Point(164, 156);
			this.m_ButtonOK.Name = "m_ButtonOK";
			this.m_ButtonOK.TabIndex = 5;
			this.m_ButtonOK.Text = "OK";
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_ButtonCancel.Location = new System.Drawing.Point(252, 156);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 6;
			this.m_ButtonCancel.Text = "Cancel";
			// 
			// PrintSelectDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 187);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_ButtonOK);
			this.Controls.Add(this.m_GroupCombatSheet);
			this.Controls.Add(this.m_GroupChaarcterSheet);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintSelectDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Print Character";
			this.Load += new System.EventHandler(this.PrintSelectDialog_Load);
			this.m_GroupChaarcterSheet.ResumeLayout(false);
			this.m_GroupCombatSheet.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//===============================================================
		private void PrintSelectDialog_Load(object sender, System.EventArgs e)
		{
			// Setting Checked and SelectedIndex here raises the change handlers below. Those
			// handlers write the same values back into m_PrintData and enable or disable the item
			// set combos to match. m_PrintData must be non-null by this point.
			m_CheckCharacterSheet.Checked = m_PrintData.PrintCharacterSheet;
			m_CheckCombatSheet.Checked = m_PrintData.PrintCombatSheet;
			m_CheckEquipment.Checked = m_PrintData.PrintEquipmentSheet;
			// The value round-trips through the combo. A CombatItemSet of Journey plus Home gives
			// index 1, and the SelectedIndexChanged handler then stores plain Journey.
			m_ComboCombatItemSet.SelectedIndex = ItemsetToIndex( m_PrintData.CombatItemSet );
			// An EquipmentItemSet equal to All gives index 0, and the handler maps 0 back to All,
			// so the value is kept unchanged.
			m_ComboEquipmentItemSet.SelectedIndex = ItemsetAllToIndex( m_PrintData.EquipmentItemSet );
		}

		//===============================================================
		private void m_CheckCharacterSheet_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each handler writes straight into the shared print data as the user clicks. Cancel
			// closes the dialog without restoring earlier values.
			m_PrintData.PrintCharacterSheet = m_CheckCharacterSheet.Checked;
		}

		//===============================================================
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			m_PrintData.PrintCombatSheet = m_CheckCombatSheet.Checked;
			// The item set choice only matters when the combat sheet is printed, so the combo is
			// usable only while the box is checked.
			m_ComboCombatItemSet.Enabled = m_PrintData.PrintCombatSheet;
		}

		//===============================================================
		private void m_CheckEquipment_CheckedChanged(object sender, System.EventArgs e)
		{
			m_PrintData.PrintEquipmentSheet = m_CheckEquipment.Checked;
			// This follows the same pattern as the combat sheet: the equipment combo is usable
			// only while its box is checked.
			m_ComboEquipmentItemSet.Enabled = m_PrintData.PrintEquipmentSheet;
		}

		//===============================================================
		private void m_ComboCombatItemSet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The stored value is always a single flag or All, never a combination. For example,
			// index 3 stores Adventure.
			m_PrintData.CombatItemSet = IndexToItemset( m_ComboCombatItemSet.SelectedIndex );
		}

		//===============================================================
		private void m_ComboEquipmentItemSet_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 here stores All. The same index in the combat combo would store Combat.
			m_PrintData.EquipmentItemSet = IndexToItemsetAll( m_ComboEquipmentItemSet.SelectedIndex );
		}

		//===============================================================
		public int ItemsetToIndex( ItemSet itemset )
		{
			// Flags are tested in the combo's item order and the first one set wins. A combined
			// set such as Journey plus Home selects Journey at index 1.
			if( (itemset & ItemSet.Combat) != 0 )
				return 0;
			if( (itemset & ItemSet.Journey) != 0 )
				return 1;
			if( (itemset & ItemSet.City) != 0 )
				return 2;
			if( (itemset & ItemSet.Adventure) != 0 )
				return 3;
			if( (itemset & ItemSet.Home) != 0 )
				return 4;
			// OwnSet1 to OwnSet3 match the combo items Custom Set 1 to Custom Set 3 at indexes 5
			// to 7.
			if( (itemset & ItemSet.OwnSet1) != 0 )
				return 5;
			if( (itemset & ItemSet.OwnSet2) != 0 )
				return 6;
			if( (itemset & ItemSet.OwnSet3) != 0 )
				return 7;
			// No flag matched. Index -1 leaves the combat combo, whose items run from 0 to 7,
			// with no selection.
			return -1;

		}
		//===============================================================
		public int ItemsetAllToIndex( ItemSet itemset )
		{
			// All is compared for equality before any single flag is tested, so only the exact All
			// value selects index 0.
			if( itemset == ItemSet.All )
				return 0;
			// Each flag sits one place higher than in ItemsetToIndex because All occupies index 0.
			// Combat plus City gives 1 here but 0 there.
			if( (itemset & ItemSet.Combat) != 0 )
				return 1;
			if( (itemset & ItemSet.Journey) != 0 )
				return 2;
			if( (itemset & ItemSet.City) != 0 )
				return 3;
			if( (itemset & ItemSet.Adventure) != 0 )
				return 4;
			if( (itemset & ItemSet.Home) != 0 )
				return 5;
			if( (itemset & ItemSet.OwnSet1) != 0 )
				return 6;
			if( (itemset & ItemSet.OwnSet2) != 0 )
				return 7;
			if( (itemset & ItemSet.OwnSet3) != 0 )
				return 8;
			// No flag matched. Index -1 leaves the equipment combo, whose items run from 0 to 8,
			// with no selection.
			return -1;

		}
		//===============================================================
		public ItemSet IndexToItemset( int index )
		{
			// Indexes follow the combat combo items, which have no All entry. Any other index,
			// including -1 for no selection, yields All.
			int selected=index;
			// This is the inverse of ItemsetToIndex for single flags. Index 2 gives City, and
			// ItemsetToIndex(City) returns 2 again.
			switch( selected )
			{
				case 0:
					return ItemSet.Combat;
				case 1:
					return ItemSet.Journey;
				case 2:
					return ItemSet.City;
				case 3:
					return ItemSet.Adventure;
				case 4:
					return ItemSet.Home;
				case 5:
					return ItemSet.OwnSet1;
				case 6:
					return ItemSet.OwnSet2;
				case 7:
					return ItemSet.OwnSet3;
				default:
					// An index of 8 or more, or a negative one, lands here.
					return ItemSet.All;
			}
		}

		//===============================================================
		public ItemSet IndexToItemsetAll( int index )
		{
			// Indexes follow the equipment combo items, which put All first. Every index is
			// shifted one higher than in IndexToItemset.
			int selected=index;
			// This is the inverse of ItemsetAllToIndex for single flags and All. Index 4 gives
			// Adventure, and ItemsetAllToIndex(Adventure) returns 4.
			switch( selected )
			{
				case 0:
					return ItemSet.All;
				case 1:
					return ItemSet.Combat;
				case 2:
					return ItemSet.Journey;
				case 3:
					return ItemSet.City;
				case 4:
					return ItemSet.Adventure;
				case 5:
					return ItemSet.Home;
				case 6:
					return ItemSet.OwnSet1;
				case 7:
					return ItemSet.OwnSet2;
				case 8:
					return ItemSet.OwnSet3;
				default:
					// Index -1 and any index above 8 give the same result as index 0.
					return ItemSet.All;
			}
		}
	}
}
