/*
 * Shows the progress of an IProgressable worker: a timer polls the worker's progress and current
 * item name, and the worker's Finished event ends the run. A worker must be set before the form
 * loads. With AutoStart the run begins on load; otherwise the Start button begins it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ApplicationFramework
{
	public class ProgressDialog : Form {       
		IProgressable m_Worker = null;
        private System.Windows.Forms.Label m_LabelCurrentItem;
        private System.Windows.Forms.Button m_ButtonStart;
        private System.Windows.Forms.Button m_ButtonStop;
        private System.Windows.Forms.ProgressBar m_ProgressBar;
        private System.Windows.Forms.Label m_LabelDescription;
        private Timer      m_Timer;
        private IContainer components;
		bool m_AutoStart = true;
		bool m_AutoClose = false;

		public ProgressDialog() {
			InitializeComponent();
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
		}		
		
		public string Description {
			get { return m_LabelDescription.Text; }
			set { m_LabelDescription.Text = value; }
		}

		public bool AutoStart {
			get { return  m_AutoStart; }
			set { m_AutoStart = value; }
		}

		public bool AutoClose {
			get { return  m_AutoClose; }
			set { m_AutoClose = value; }
		}

		public int UpdateIntervall {
			get { return  m_Timer.Interval; }
			set {        m_Timer.Interval = value; }
		}
		public IProgressable Worker {
			get { return  m_Worker; }
			set {         
				// do not add eventhandlers twice 
				if (m_Worker == value) {
					return;
				}
				m_Worker = value; 
				m_Worker.Finished += new EventHandler(m_Worker_Finished);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void Start() {
			m_Worker.Start();
			m_Timer.Start();
		}
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_LabelDescription = new System.Windows.Forms.Label();
            this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_LabelCurrentItem = new System.Windows.Forms.Label();
            this.m_ButtonStart = new System.Windows.Forms.Button();
            this.m_ButtonStop = new System.Windows.Forms.Button();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_LabelDescription
            // 
            this.m_LabelDescription.Location = new System.Drawing.Point(8, 4);
            this.m_LabelDescription.Name = "m_LabelDescription";
            this.m_LabelDescription.Size = new System.Drawing.Size(472, 36);
            this.m_LabelDescription.TabIndex = 0;
            this.m_LabelDescription.Text = "label1";
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Location = new System.Drawing.Point(8, 44);
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.Size = new System.Drawing.Size(472, 23);
            this.m_ProgressBar.Step = 1;
            this.m_ProgressBar.TabIndex = 1;
            // 
            // m_LabelCurrentItem
            // 
            this.m_LabelCurrentItem.BackColor = System.Drawing.SystemColors.Info;
            this.m_LabelCurrentItem.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_LabelCurrentItem.Location = new System.Drawing.Point(8, 72);
            this.m_LabelCurrentItem.Name = "m_LabelCurrentItem";
            this.m_LabelCurrentItem.Size = new System.Drawing.Size(472, 16);
            this.m_LabelCurrentItem.TabIndex = 3;
            // 
            // m_ButtonStart
            // 
            this.m_ButtonStart.Location = new System.Drawing.Point(316, 96);
            this.m_ButtonStart.Name = "m_ButtonStart";
            this.m_ButtonStart.TabIndex = 4;
            this.m_ButtonStart.Text = "Start";
            this.m_ButtonStart.Click += new System.EventHandler(this.m_ButtonStart_Click);
            // 
            // m_ButtonStop
            // 
            this.m_ButtonStop.Location = new System.Drawing.Point(404, 96);
            this.m_ButtonStop.Name = "m_ButtonStop";
            this.m_ButtonStop.TabIndex = 5;
            this.m_ButtonStop.Text = "Close";
            this.m_ButtonStop.Click += new System.EventHandler(this.m_ButtonStop_Click);
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 1000;
            // 
            // ProgressDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(486, 129);
            this.Controls.Add(this.m_ButtonStop);
            this.Controls.Add(this.m_ButtonStart);
            this.Controls.Add(this.m_LabelCurrentItem);
            this.Controls.Add(this.m_ProgressBar);
            this.Controls.Add(this.m_LabelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProgressDialog";
            this.Load += new System.EventHandler(this.ProgresDialog_Load);
            this.ResumeLayout(false);

		}

        private void ProgresDialog_Load(object sender, EventArgs e) {
			if (m_Worker == null) {
				throw new ApplicationException("No worker thread set");
			}				
			// Without AutoStart the Start button stays visible and the second button reads Abort,
			// as it aborts a running worker.
			if (m_AutoStart) {
				m_ButtonStart.Visible = false;
				Start();
			} else {
				m_ButtonStop.Text = "Abort";
			}
		}

		void m_ButtonStart_Click(object sender, System.EventArgs e) {
			Start();
		}

        private void m_ButtonStop_Click(object sender, EventArgs e)
        {
            // A running worker is aborted and the dialog returns Cancel; in any other state it
            // returns OK.
            if (m_Worker.State == ProgressState.Running)
			{
                m_Worker.Abort();
                m_Timer.Stop();
                DialogResult = DialogResult.Cancel;
			}
			else
			{
                DialogResult = DialogResult.OK;
			}
			Close();
		}
        private void m_Worker_Finished(object sender, EventArgs e)
        {
			// With AutoClose, setting DialogResult closes a modally shown dialog, with OK only
			// when the worker reached Finished. Otherwise the dialog stays open with a full bar
			// and a Close button.
			if (m_AutoClose) {
				if (m_Worker.State == ProgressState.Finished) {
					DialogResult = DialogResult.OK;
				} else {
					DialogResult = DialogResult.Cancel;
				}
			} else {
				m_Timer.Stop();
				m_ButtonStop.Text = "Close";
				m_ProgressBar.Value = 100;
				m_LabelCurrentItem.Text = m_Worker.CurrentItemName;
			}
		}
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // CurrentProgress is scaled as a fraction to the bar's 0 to 100 range, e.g. 0.42
            // becomes 42.
            m_ProgressBar.Value = (int)(m_Worker.CurrentProgress * 100.0f);
			m_LabelCurrentItem.Text = m_Worker.CurrentItemName;
		}
    }
}
