/*
 * Shows two numeric boxes, each ranging from 0 to 1,000,000, and exposes them as float properties:
 * Gradient for the high box and GradientLowPriority for the low box. A change in either box raises
 * the single ValueChanged event, and equal minimum and maximum sizes pin the control at 349 by
 * 220.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
    public class SettlingTimeLinearGradientControl : UserControl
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

        public SettlingTimeLinearGradientControl()
        {
            InitializeComponent();
        }

        public float Gradient
        {
            get { return (float)numericUpDownTimeHigh.Value; }
            // The float is converted to decimal, so a value outside the box's range makes the
            // NumericUpDown setter throw.
            set { numericUpDownTimeHigh.Value = (decimal)value; }
        }

        public float GradientLowPriority
        {
            get { return (float)numericUpDownTimeLow.Value; }
            set { numericUpDownTimeLow.Value = (decimal)value; }
        }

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettlingTimeLinearGradientControl));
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
            1000000,
            0,
            0,
            0});
            this.numericUpDownTimeLow.Name = "numericUpDownTimeLow";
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
            1000000,
            0,
            0,
            0});
            this.numericUpDownTimeHigh.Name = "numericUpDownTimeHigh";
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
            // SettlingTimeLinearGradientControl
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
            this.MaximumSize = new System.Drawing.Size(349, 220);
            this.MinimumSize = new System.Drawing.Size(349, 220);
            this.Name = "SettlingTimeLinearGradientControl";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
