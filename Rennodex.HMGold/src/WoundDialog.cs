/*
 * Edits one Wound in a fixed-size modal dialog. The Load handler copies the wound's fields into
 * the controls and fills the location list from the character's body type. The OK handler writes
 * the controls back into that same Wound before the dialog closes, while Cancel closes without
 * writing anything. The checkbox and bleeding-rate handlers enable or disable dependent controls,
 * and they also run during Load whenever an assigned value differs from the control's current one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rennodex.HMGold
{

	/// <summary>
	/// Dialog for editing a single wound.
	/// </summary>
	public class WoundDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Replaced by the caller before the dialog is shown. The Load handler reads
		/// Wound.Character, so the default wound from the constructor must have a character set
		/// before Load runs.
		/// </summary>
		public Wound Wound;

		private System.Windows.Forms.Label m_LabelCharacter;
		public System.Windows.Forms.TextBox m_TextCharacterName;

		private System.Windows.Forms.Label m_LabelIP;
		/// <summary>
		/// Accepts 0 to 50 injury points; Load throws ArgumentOutOfRangeException if the wound's IP
		/// lies outside that range.
		/// </summary>
		public System.Windows.Forms.NumericUpDown m_NumericIP;

		private System.Windows.Forms.Label m_LabelCaused;
		public System.Windows.Forms.ComboBox m_ComboCaused;

		private System.Windows.Forms.Label m_LabelSeverity;
		public System.Windows.Forms.ComboBox m_ComboSeverity;

		public System.Windows.Forms.CheckBox m_CheckInfected;

		private System.Windows.Forms.Label m_LabelBleedingRate;
		public System.Windows.Forms.NumericUpDown m_NumericBleedingRate;

		private System.Windows.Forms.Label m_LabelLocation;


		private System.Windows.Forms.Label m_LabelHR;
		/// <summary>
		/// Its twelve items are cast by index to HealingRate, so H1 is index 0 and B3 is index 11.
		/// </summary>
		public DomainUpDown m_DomainHR;

		private System.Windows.Forms.Label m_LabelIHR;

		public System.Windows.Forms.CheckBox m_CheckTreated;

		private System.Windows.Forms.Label m_LabelUntreated;
		/// <summary>
		/// Accepts 0 to 30 days; a wound with more untreated days makes Load throw.
		/// </summary>
		public System.Windows.Forms.NumericUpDown m_NumericUntreatedDays;

		private System.Windows.Forms.Button m_ButtonTreat;
		private System.Windows.Forms.Button m_ButtonStopBleeding;
		private System.Windows.Forms.Button m_ButtonCancel;
		private System.Windows.Forms.Button m_ButtonOK;

		private System.Windows.Forms.GroupBox m_GroupTreatment;
		private System.Windows.Forms.GroupBox m_GroupInfection;
		/// <summary>
		/// Infection healing rate, 0 to 6, which is enabled or disabled with the Infected checkbox.
		/// </summary>
		private NumericUpDown m_NumIHR;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ComboBox m_ComboLocation;

		public WoundDialog()
		{
			Wound = new Wound();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// InitializeComponent never assigns components, so this branch does not run
					// and disposal falls through to the base form.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_LabelCharacter = new System.Windows.Forms.Label();
			this.m_TextCharacterName = new System.Windows.Forms.TextBox();
			this.m_LabelIP = new System.Windows.Forms.Label();
			this.m_NumericIP = new System.Windows.Forms.NumericUpDown();
			this.m_LabelCaused = new System.Windows.Forms.Label();
			this.m_ComboCaused = new System.Windows.Forms.ComboBox();
			this.m_LabelSeverity = new System.Windows.Forms.Label();
			this.m_ComboSeverity = new System.Windows.Forms.ComboBox();
			this.m_CheckInfected = new System.Windows.Forms.CheckBox();
			this.m_LabelBleedingRate = new System.Windows.Forms.Label();
			this.m_NumericBleedingRate = new System.Windows.Forms.NumericUpDown();
			this.m_LabelLocation = new System.Windows.Forms.Label();
			this.m_LabelHR = new System.Windows.Forms.Label();
			this.m_DomainHR = new System.Windows.Forms.DomainUpDown();
			this.m_LabelIHR = new System.Windows.Forms.Label();
			this.m_CheckTreated = new System.Windows.Forms.CheckBox();
			this.m_LabelUntreated = new System.Windows.Forms.Label();
			this.m_NumericUntreatedDays = new System.Windows.Forms.NumericUpDown();
			this.m_ButtonTreat = new System.Windows.Forms.Button();
			this.m_ButtonStopBleeding = new System.Windows.Forms.Button();
			this.m_ButtonCancel = new System.Windows.Forms.Button();
			this.m_ButtonOK = new System.Windows.Forms.Button();
			this.m_GroupTreatment = new System.Windows.Forms.GroupBox();
			this.m_GroupInfection = new System.Windows.Forms.GroupBox();
			this.m_NumIHR = new System.Windows.Forms.NumericUpDown();
			this.m_ComboLocation = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericIP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericBleedingRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericUntreatedDays)).BeginInit();
			this.m_GroupTreatment.SuspendLayout();
			this.m_GroupInfection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_NumIHR)).BeginInit();
			this.SuspendLayout();
			// 
			// m_LabelCharacter
			// 
			this.m_LabelCharacter.Location = new System.Drawing.Point(8, 8);
			this.m_LabelCharacter.Name = "m_LabelCharacter";
			this.m_LabelCharacter.Size = new System.Drawing.Size(60, 16);
			this.m_LabelCharacter.TabIndex = 0;
			this.m_LabelCharacter.Text = "Character:";
			// 
			// m_TextCharacterName
			// 
			this.m_TextCharacterName.Location = new System.Drawing.Point(84, 4);
			this.m_TextCharacterName.Name = "m_TextCharacterName";
			this.m_TextCharacterName.ReadOnly = true;
			this.m_TextCharacterName.Size = new System.Drawing.Size(500, 20);
			this.m_TextCharacterName.TabIndex = 1;
			this.m_TextCharacterName.Text = "";
			// 
			// m_LabelIP
			// 
			this.m_LabelIP.Location = new System.Drawing.Point(8, 76);
			this.m_LabelIP.Name = "m_LabelIP";
			this.m_LabelIP.Size = new System.Drawing.Size(72, 16);
			this.m_LabelIP.TabIndex = 8;
			this.m_LabelIP.Text = "Injury Points:";
			// 
			// m_NumericIP
			// 
			this.m_NumericIP.Location = new System.Drawing.Point(84, 72);
			this.m_NumericIP.Maximum = new System.Decimal(new int[] {
																		50,
																		0,
																		0,
																		0});
			this.m_NumericIP.Name = "m_NumericIP";
			this.m_NumericIP.Size = new System.Drawing.Size(56, 20);
			this.m_NumericIP.TabIndex = 9;
			// 
			// m_LabelCaused
			// 
			this.m_LabelCaused.Location = new System.Drawing.Point(440, 44);
			this.m_LabelCaused.Name = "m_LabelCaused";
			this.m_LabelCaused.Size = new System.Drawing.Size(68, 16);
			this.m_LabelCaused.TabIndex = 6;
			this.m_LabelCaused.Text = "Caused by:";
			// 
			// m_ComboCaused
			// 
			this.m_ComboCaused.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboCaused.Items.AddRange(new object[] {
															   "Blunt",
															   "Edge",
															   "Point",
															   "Fire",
															   "Frost",
															   "Squeeze",
															   "Bite",
															   "Claw",
															   "Stab"});
			this.m_ComboCaused.Location = new System.Drawing.Point(508, 40);
			this.m_ComboCaused.Name = "m_ComboCaused";
			this.m_ComboCaused.Size = new System.Drawing.Size(72, 21);
			this.m_ComboCaused.TabIndex = 7;
			// 
			// m_LabelSeverity
			// 
			this.m_LabelSeverity.Location = new System.Drawing.Point(284, 44);
			this.m_LabelSeverity.Name = "m_LabelSeverity";
			this.m_LabelSeverity.Size = new System.Drawing.Size(52, 16);
			this.m_LabelSeverity.TabIndex = 4;
			this.m_LabelSeverity.Text = "Severity:";
			// 
			// m_ComboSeverity
			// 
			this.m_ComboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboSeverity.Items.AddRange(new object[] {
																 "Minor",
																 "Serious",
																 "Grievous"});
			this.m_ComboSeverity.Location = new System.Drawing.Point(336, 40);
			this.m_ComboSeverity.Name = "m_ComboSeverity";
			this.m_ComboSeverity.Size = new System.Drawing.Size(88, 21);
			this.m_ComboSeverity.TabIndex = 5;
			// 
			// m_CheckInfected
			// 
			this.m_CheckInfected.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckInfected.Location = new System.Drawing.Point(252, 24);
			this.m_CheckInfected.Name = "m_CheckInfected";
			this.m_CheckInfected.Size = new System.Drawing.Size(84, 16);
			this.m_CheckInfected.TabIndex = 2;
			this.m_CheckInfected.Text = "Infected";
			this.m_CheckInfected.CheckedChanged += new System.EventHandler(this.m_CheckInfected_CheckedChanged);
			// 
			// m_LabelBleedingRate
			// 
			this.m_LabelBleedingRate.Location = new System.Drawing.Point(260, 76);
			this.m_LabelBleedingRate.Name = "m_LabelBleedingRate";
			this.m_LabelBleedingRate.Size = new System.Drawing.Size(80, 16);
			this.m_LabelBleedingRate.TabIndex = 10;
			this.m_LabelBleedingRate.Text = "Bleeding Rate:";
			// 
			// m_NumericBleedingRate
			// 
			this.m_NumericBleedingRate.Location = new System.Drawing.Point(336, 72);
			this.m_NumericBleedingRate.Maximum = new System.Decimal(new int[] {
																				  3,
																				  0,
																				  0,
																				  0});
			this.m_NumericBleedingRate.Name = "m_NumericBleedingRate";
			this.m_NumericBleedingRate.Size = new System.Drawing.Size(56, 20);
			this.m_NumericBleedingRate.TabIndex = 11;
			this.m_NumericBleedingRate.ValueChanged += new System.EventHandler(this.m_NumericBleedingRate_ValueChanged);
			// 
			// m_LabelLocation
			// 
			this.m_LabelLocation.Location = new System.Drawing.Point(8, 44);
			this.m_LabelLocation.Name = "m_LabelLocation";
			this.m_LabelLocation.Size = new System.Drawing.Size(64, 16);
			this.m_LabelLocation.TabIndex = 2;
			this.m_LabelLocation.Text = "Location:";
			// 
			// m_LabelHR
			// 
			this.m_LabelHR.Location = new System.Drawing.Point(12, 20);
			this.m_LabelHR.Name = "m_LabelHR";
			this.m_LabelHR.Size = new System.Drawing.Size(76, 16);
			this.m_LabelHR.TabIndex = 0;
			this.m_LabelHR.Text = "Healing Rate:";
			// 
			// m_DomainHR
			// 
			this.m_DomainHR.Items.Add("H1");
			this.m_DomainHR.Items.Add("H2");
			this.m_DomainHR.Items.Add("H3");
			this.m_DomainHR.Items.Add("H4");
			this.m_DomainHR.Items.Add("H5");
			this.m_DomainHR.Items.Add("H6");
			this.m_DomainHR.Items.Add("MI");
			this.m_DomainHR.Items.Add("GI");
			this.m_DomainHR.Items.Add("EE");
			this.m_DomainHR.Items.Add("B1");
			this.m_DomainHR.Items.Add("B2");
			this.m_DomainHR.Items.Add("B3");
			this.m_DomainHR.Location = new System.Drawing.Point(92, 20);
			this.m_DomainHR.Name = "m_DomainHR";
			this.m_DomainHR.Size = new System.Drawing.Size(72, 20);
			this.m_DomainHR.TabIndex = 1;
			this.m_DomainHR.Text = "domainUpDown1";
			// 
			// m_LabelIHR
			// 
			this.m_LabelIHR.Location = new System.Drawing.Point(404, 24);
			this.m_LabelIHR.Name = "m_LabelIHR";
			this.m_LabelIHR.Size = new System.Drawing.Size(120, 16);
			this.m_LabelIHR.TabIndex = 3;
			this.m_LabelIHR.Text = "Infection Healing Rate:";
			// 
			// m_CheckTreated
			// 
			this.m_CheckTreated.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_CheckTreated.Location = new System.Drawing.Point(8, 20);
			this.m_CheckTreated.Name = "m_CheckTreated";
			this.m_CheckTreated.Size = new System.Drawing.Size(104, 16);
			this.m_CheckTreated.TabIndex = 0;
			this.m_CheckTreated.Text = "already Treated";
			this.m_CheckTreated.CheckedChanged += new System.EventHandler(this.m_CheckTreated_CheckedChanged);
			// 
			// m_LabelUntreated
			// 
			this.m_LabelUntreated.Location = new System.Drawing.Point(168, 20);
			this.m_LabelUntreated.Name = "m_LabelUntreated";
			this.m_LabelUntreated.Size = new System.Drawing.Size(84, 16);
			this.m_LabelUntreated.TabIndex = 1;
			this.m_LabelUntreated.Text = "Days untreated:";
			// 
			// m_NumericUntreatedDays
			// 
			this.m_NumericUntreatedDays.Location = new System.Drawing.Point(252, 16);
			this.m_NumericUntreatedDays.Maximum = new System.Decimal(new int[] {
																				   30,
																				   0,
																				   0,
																				   0});
			this.m_NumericUntreatedDays.Name = "m_NumericUntreatedDays";
			this.m_NumericUntreatedDays.Size = new System.Drawing.Size(60, 20);
			this.m_NumericUntreatedDays.TabIndex = 2;
			// 
			// m_ButtonTreat
			// 
			this.m_ButtonTreat.Enabled = false;
			this.m_ButtonTreat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonTreat.Location = new System.Drawing.Point(364, 16);
			this.m_ButtonTreat.Name = "m_ButtonTreat";
			this.m_ButtonTreat.Size = new System.Drawing.Size(92, 23);
			this.m_ButtonTreat.TabIndex = 3;
			this.m_ButtonTreat.Text = "Treat";
			this.m_ButtonTreat.Click += new System.EventHandler(this.m_ButtonTreat_Click);
			// 
			// m_ButtonStopBleeding
			// 
			this.m_ButtonStopBleeding.Enabled = false;
			this.m_ButtonStopBleeding.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonStopBleeding.Location = new System.Drawing.Point(468, 16);
			this.m_ButtonStopBleeding.Name = "m_ButtonStopBleeding";
			this.m_ButtonStopBleeding.Size = new System.Drawing.Size(92, 23);
			this.m_ButtonStopBleeding.TabIndex = 4;
			this.m_ButtonStopBleeding.Text = "Stop Bleeding";
			this.m_ButtonStopBleeding.Click += new System.EventHandler(this.m_ButtonStopBleeding_Click);
			// 
			// m_ButtonCancel
			// 
			this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonCancel.Location = new System.Drawing.Point(504, 216);
			this.m_ButtonCancel.Name = "m_ButtonCancel";
			this.m_ButtonCancel.TabIndex = 15;
			this.m_ButtonCancel.Text = "Cancel";
			// 
			// m_ButtonOK
			// 
			this.m_ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ButtonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ButtonOK.Location = new System.Drawing.Point(416, 216);
			this.m_ButtonOK.Name = "m_ButtonOK";
			this.m_ButtonOK.TabIndex = 14;
			this.m_ButtonOK.Text = "OK";
			this.m_ButtonOK.Click += new System.EventHandler(this.m_ButtonOK_Click);
			// 
			// m_GroupTreatment
			// 
			this.m_GroupTreatment.Controls.Add(this.m_CheckTreated);
			this.m_GroupTreatment.Controls.Add(this.m_LabelUntreated);
			this.m_GroupTreatment.Controls.Add(this.m_NumericUntreatedDays);
			this.m_GroupTreatment.Controls.Add(this.m_ButtonTreat);
			this.m_GroupTreatment.Controls.Add(this.m_ButtonStopBleeding);
			this.m_GroupTreatment.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_GroupTreatment.Location = new System.Drawing.Point(8, 160);
			this.m_GroupTreatment.Name = "m_GroupTreatment";
			this.m_GroupTreatment.Size = new System.Drawing.Size(572, 48);
			this.m_GroupTreatment.TabIndex = 13;
			this.m_GroupTreatment.TabStop = false;
			this.m_GroupTreatment.Text = "Treatment";
			// 
			// m_GroupInfection
			// 
			this.m_GroupInfection.Controls.Add(this.m_NumIHR);
			this.m_GroupInfection.Controls.Add(this.m_CheckInfected);
			this.m_GroupInfection.Controls.Add(this.m_LabelIHR);
			this.m_GroupInfection.Controls.Add(this.m_LabelHR);
			this.m_GroupInfection.Controls.Add(this.m_DomainHR);
			this.m_GroupInfection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_GroupInfection.Location = new System.Drawing.Point(8, 104);
			this.m_GroupInfection.Name = "m_GroupInfection";
			this.m_GroupInfection.Size = new System.Drawing.Size(572, 48);
			this.m_GroupInfection.TabIndex = 12;
			this.m_GroupInfection.TabStop = false;
			this.m_GroupInfection.Text = "Healing";
			// 
			// m_NumIHR
			// 
			this.m_NumIHR.Location = new System.Drawing.Point(528, 20);
			this.m_NumIHR.Maximum = new System.Decimal(new int[] {
																	 6,
																	 0,
																	 0,
																	 0});
			this.m_NumIHR.Name = "m_NumIHR";
			this.m_NumIHR.Size = new System.Drawing.Size(32, 20);
			this.m_NumIHR.TabIndex = 4;
			// 
			// m_ComboLocation
			// 
			this.m_ComboLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboLocation.Location = new System.Drawing.Point(84, 40);
			this.m_ComboLocation.Name = "m_ComboLocation";
			this.m_ComboLocation.Size = new System.Drawing.Size(180, 21);
			this.m_ComboLocation.TabIndex = 3;
			// 
			// WoundDialog
			// 
			this.AcceptButton = this.m_ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ButtonCancel;
			this.ClientSize = new System.Drawing.Size(590, 249);
			this.Controls.Add(this.m_ComboLocation);
			this.Controls.Add(this.m_GroupInfection);
			this.Controls.Add(this.m_GroupTreatment);
			this.Controls.Add(this.m_ButtonOK);
			this.Controls.Add(this.m_ButtonCancel);
			this.Controls.Add(this.m_LabelLocation);
			this.Controls.Add(this.m_NumericBleedingRate);
			this.Controls.Add(this.m_LabelBleedingRate);
			this.Controls.Add(this.m_ComboSeverity);
			this.Controls.Add(this.m_LabelSeverity);
			this.Controls.Add(this.m_ComboCaused);
			this.Controls.Add(this.m_LabelCaused);
			this.Controls.Add(this.m_NumericIP);
			this.Controls.Add(this.m_LabelIP);
			this.Controls.Add(this.m_TextCharacterName);
			this.Controls.Add(this.m_LabelCharacter);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WoundDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Wound";
			this.Load += new System.EventHandler(this.WoundDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_NumericIP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericBleedingRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_NumericUntreatedDays)).EndInit();
			this.m_GroupTreatment.ResumeLayout(false);
			this.m_GroupInfection.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_NumIHR)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void m_ButtonTreat_Click(object sender, System.EventArgs e)
		{
		
		}

		private void m_ButtonStopBleeding_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// A treated wound has no untreated days to count and cannot be treated again.
		/// </summary>
		private void m_CheckTreated_CheckedChanged(object sender, System.EventArgs e)
		{
			m_ButtonTreat.Enabled = !m_CheckTreated.Checked;
			m_NumericUntreatedDays.Enabled = !m_CheckTreated.Checked;
		}

		private void m_CheckInfected_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking Infected disables the infection healing rate but keeps its value, which
			// OK still writes to the wound.
			m_NumIHR.Enabled = m_CheckInfected.Checked;
		}

		/// <summary>
		/// Runs before the dialog closes with OK, so the wound is only changed on confirmation.
		/// Cancel leaves it as it was.
		/// </summary>
		private void m_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Wound.IP = (int)m_NumericIP.Value;
			// An empty selection would cast as -1, but Load sets an index in both drop-down lists,
			// and a DropDownList cannot be cleared by the user.
			Wound.m_Aspect = (WeaponAspect)m_ComboCaused.SelectedIndex;
			Wound.m_Severity = (WoundSeverity)m_ComboSeverity.SelectedIndex;
			Wound.m_Infected = m_CheckInfected.Checked;
			// The up-down maxima of 3, 6 and 30 all fit the short and byte fields these values are
			// cast into.
			Wound.m_BleedingRate = (short)m_NumericBleedingRate.Value;
			Wound.m_HR = (HealingRate)m_DomainHR.SelectedIndex;
			Wound.m_InfectedHR = (byte)m_NumIHR.Value;
			Wound.m_Treated = m_CheckTreated.Checked;
			Wound.m_UntreatedDays = (short)m_NumericUntreatedDays.Value;
			// SelectedItem is null when no location was chosen (the wound's location is not one of
			// the character's body type); the wound then keeps its location.
			if (m_ComboLocation.SelectedItem != null)
				Wound.Location = (HitLocation)m_ComboLocation.SelectedItem;
		}

		/// <summary>
		/// Copies the wound into the controls. The combo and up-down indices are direct casts of
		/// the enum values, so the item order in InitializeComponent must match each enum's order.
		/// </summary>
		private void WoundDialog_Load(object sender, System.EventArgs e)
		{
			m_TextCharacterName.Text = Wound.Character.Name;
			m_NumericIP.Value = Wound.IP;
			// An enum value beyond the list makes this throw; for example, 9 has no item in the
			// nine-entry cause list, whose indices run 0 to 8.
			m_ComboCaused.SelectedIndex = (int)Wound.m_Aspect;
			m_ComboSeverity.SelectedIndex = (int)Wound.m_Severity;
			m_CheckInfected.Checked = Wound.IsInfected;
			m_NumericBleedingRate.Value = Wound.m_BleedingRate;
			m_DomainHR.SelectedIndex = (int)Wound.m_HR;
			m_NumIHR.Value = Wound.m_InfectedHR;
			// The checkbox shows the inverse of IsUntreated, and OK stores its state directly in
			// m_Treated.
			m_CheckTreated.Checked = !Wound.IsUntreated;
			m_NumericUntreatedDays.Value = Wound.m_UntreatedDays;
			// The location list depends on the character's body type, so it is rebuilt on every
			// load instead of being fixed in the designer.
			m_ComboLocation.Items.Clear();
			// The explicit cast to IAppearance throws InvalidCastException if the character does
			// not implement it.
			foreach(HitLocation loc in ((IAppearance)Wound.Character).BodyTypeTable.HitLocations)
			{
				// The items are the HitLocation objects themselves, so the OK handler can cast
				// SelectedItem straight back.
				m_ComboLocation.Items.Add(loc);
				// The wound's location is selected only if it matches a location of this body
				// type; otherwise nothing is selected.
				if(Wound.Location.CompareTo(loc)==0)
					m_ComboLocation.SelectedItem = loc;
			}
		}

		/// <summary>
		/// Stop Bleeding stays disabled at a bleeding rate of 0; the allowed range is 0 to 3.
		/// </summary>
		private void m_NumericBleedingRate_ValueChanged(object sender, System.EventArgs e)
		{
			// The cast drops any fraction, but DecimalPlaces stays at its default of 0, so the
			// value is always a whole number such as 1, 2 or 3.
			m_ButtonStopBleeding.Enabled = (int)m_NumericBleedingRate.Value>0;
		}
	}
}
