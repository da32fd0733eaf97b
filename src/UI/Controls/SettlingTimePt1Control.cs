/*
 * Holds two times in numeric boxes limited to 0..300 and starting at 3, read and written as floats
 * through Pt1Time for the high box and Pt1LowPriorityTime for the low box. A change in either box
 * raises the one ValueChanged event, and equal minimum and maximum sizes fix the control at 465 by
 * 271.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
    public class SettlingTimePt1Control : UserControl
    {
        public event EventHandler ValueChanged;
        private IContainer components = null;
        private NumericUpDown numericUpDownTimeLow;
        private Label label9;
        private NumericUpDown numericUpDownTimeHigh;
        private Label label8;
        private Label label5;
        private Label label4;
        private Label label1;
        private Label label2;
        private Label label3;

        public SettlingTimePt1Control()
        {
            InitializeComponent();
        }

        public float Pt1Time
        {
            get { return (float)numericUpDownTimeHigh.Value; }
            set { numericUpDownTimeHigh.Value = (decimal)value; }
        }

        public float Pt1LowPriorityTime
        {
            get { return (float)numericUpDownTimeLow.Value; }
            set { numericUpDownTimeLow.Value = (decimal)value; }
        }

        /// <summary>
        /// Both boxes share this handler, so listeners cannot tell from the event which time
        /// changed.
        /// </summary>
        private void NumericUpDownValueChanged(object sender, EventArgs e)
        {
            ValueChanged?.Fire(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettlingTimePt1Control));
            this.numericUpDownTimeLow = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDownTimeHigh = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownTimeLow
            //            
            resources.ApplyResources(this.numericUpDownTimeLow, "numericUpDownTimeLow");
            this.numericUpDownTimeLow.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownTimeLow.Name = "numericUpDownTimeLow";
            this.numericUpDownTimeLow.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownTimeLow.ValueChanged += new System.EventHandler(this.NumericUpDownValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericUpDownTimeHigh
            // 
            resources.ApplyResources(this.numericUpDownTimeHigh, "numericUpDownTimeHigh");
            this.numericUpDownTimeHigh.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDownTimeHigh.Name = "numericUpDownTimeHigh";
            this.numericUpDownTimeHigh.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownTimeHigh.ValueChanged += new System.EventHandler(this.NumericUpDownValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // SettlingTimePt1Control
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownTimeLow);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numericUpDownTimeHigh);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.MaximumSize = new System.Drawing.Size(465, 271);
            this.MinimumSize = new System.Drawing.Size(465, 271);
            this.Name = "SettlingTimePt1Control";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
