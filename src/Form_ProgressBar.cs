/*
 * Shows a small top-most window with a label and a progress bar that closes itself once the bar is
 * full. Setting max to 0 or more sets the bar's Maximum and shows the window, and each
 * IncrementProgress call advances the bar and closes the window when Value reaches Maximum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelComm
{
    /// <summary>
    /// Form, extension for WinForms.ProgressBar
    /// Bsp: Form_ProgressBar progress = new Form_ProgressBar(5);
    ///      for(i=0;i<5;i++) {progress.IncrementProgress();}
    /// </summary>
    public class Form_ProgressBar : Form
    {
        private string _progressText;
        private int _max;


        /// <summary>
        /// Maximum of items to progress
        /// </summary>
        public int max
        {
            // A value below 0 is stored but leaves the bar unchanged and the window hidden; 0
            // shows an already full bar.
            set
            {
                _max = value;
                if (_max > -1)
                {
                    progressBar1.Maximum = value;
                    Show();
                }
            }

            get { return _max; }
        }


        /// <summary>
        /// Text to display, what to do
        /// </summary>
        public string progressText
        {
            set
            {
                _progressText = value;
                lbl_progressText.Text = value;
                // Repaints at once, because the caller is usually busy in a loop on the UI thread.
                lbl_progressText.Refresh();
            }

            get { return _progressText; }
        }



        System.ComponentModel.IContainer components = null;


        public Form_ProgressBar()
        {
            InitializeComponent();
        }

        public Form_ProgressBar(int max)
        {
            InitializeComponent();
            this.max = max;
        }

        public Form_ProgressBar(string progressText)
        {
            InitializeComponent();
            this.progressText = progressText;
        }

        public Form_ProgressBar(int max, string progressText)
        {
            InitializeComponent();
            this.max = max;
            this.progressText = progressText;
        }

        /// <summary>
        /// This will increment the progressbar with 1 item
        /// </summary>
        public void IncrementProgress()
        {
            // Increment stops at Maximum, so with Maximum 5 the fifth call closes the window; with
            // Maximum 0 the first call does.
            progressBar1.Increment(1);
            if (progressBar1.Value == progressBar1.Maximum)
            { 
                Close();
            }
        }

        public void IncrementProgress(int step)
        {
            // For example, with Maximum 10 and Value 8, a step of 5 clamps to 10 and closes the
            // window.
            progressBar1.Increment(step);
            if (progressBar1.Value == progressBar1.Maximum)
            { 
                Close();
            }
        }



        #region Inits
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbl_progressText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(314, 23);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Click += new System.EventHandler(this.ProgressBar1_Click);
            // 
            // lbl_progressText
            // 
            this.lbl_progressText.AutoSize = true;
            this.lbl_progressText.Location = new System.Drawing.Point(27, 10);
            this.lbl_progressText.Name = "lbl_progressText";
            this.lbl_progressText.Size = new System.Drawing.Size(0, 13);
            this.lbl_progressText.TabIndex = 1;
            // 
            // Form_ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 92);
            this.Controls.Add(this.lbl_progressText);
            this.Controls.Add(this.progressBar1);
            this.Name = "Form_ProgressBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ProgressBar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public ProgressBar progressBar1;
        private Label lbl_progressText;
        #endregion Inits



        private void Form_ProgressBar_Load(object sender, EventArgs e)
        {
        }

        private void ProgressBar1_Click(object sender, EventArgs e)
        {
        }
    }
}
