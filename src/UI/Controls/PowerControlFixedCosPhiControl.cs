/*
 * Edits a signed cos phi deviation with one spinner holding the cos phi value, capped at 1, and
 * two radio buttons that pick the sign: over-excited gives 1 - cosPhi, under-excited gives cosPhi
 * - 1. MaxDeltaCosPhi sets the spinner's soft minimum, so values further than that from 1 show as
 * invalid. The spinner's value and validity changes are passed on as this control's own events.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
    public class PowerControlFixedCosPhiControl : PowerControlFixedReferenceValueControlBase
    {
        private double _maxDeltaCosPhi;
        private Label label2;
        private RadioButton radioButtonUnderExcited;
        private RadioButton radioButtonOverExcited;
        private ImmediateNumericUpDown numericUpDownCosPhi;
        private Label label1;

        [Category("Action")]
        public event EventHandler DeltaCosPhiChanged;

        [Category("Action")]
        public event EventHandler ValidChanged;

        private IContainer components = null;

        public PowerControlFixedCosPhiControl()
        {
            InitializeComponent();

            // Replaces the designer's soft minimum of 0 with 0.9.
            MaxDeltaCosPhi = 0.1;

            UpdateControls();
        }

        protected virtual void OnDeltaCosPhiChanged()
        {
            DeltaCosPhiChanged.Fire(this);
        }

        protected virtual void OnValidChanged()
        {
            ValidChanged.Fire(this);
        }

        public bool Valid { get { return numericUpDownCosPhi.Valid; } }

        /// <summary>
        /// A smaller limit first pulls the current deviation back to the new bound with its sign
        /// kept, so -0.08 becomes -0.05 for a limit of 0.05; the DeltaCosPhi setter still clamps
        /// with the old limit because _maxDeltaCosPhi is stored last.
        /// </summary>
        public double MaxDeltaCosPhi
        {
            get { return _maxDeltaCosPhi; }
            set
            {
                if (Math.Abs(DeltaCosPhi) > value)
                {
                    DeltaCosPhi = Math.Sign(DeltaCosPhi) * value;
                }

                numericUpDownCosPhi.SoftMinimum = 1.0M - (decimal)value;

                _maxDeltaCosPhi = value;
            }
        }

        public double DeltaCosPhi
        {
            get
            {
                // Over-excited with a spinner value of 0.95 yields 0.05, and under-excited with
                // 0.95 yields -0.05.
                return radioButtonOverExcited.Checked
                       ? 1.0 - (double)numericUpDownCosPhi.Value.Value
                       : -1.0 + (double)numericUpDownCosPhi.Value.Value;
            }
            set
            {
                // The magnitude is rounded to three decimals and clamped to 1 - MaxDeltaCosPhi..1;
                // -0.05 gives 0.950 with under-excited checked, and 0 gives 1.000 with
                // over-excited checked.
                decimal cosPhi = (decimal) Math.Round((1.0 - Math.Abs(value)), 3);
                if (cosPhi < 1.0M - (decimal)MaxDeltaCosPhi) cosPhi = 1.0M - (decimal)MaxDeltaCosPhi;
                if(cosPhi > 1.0M) cosPhi = 1.0M;
                numericUpDownCosPhi.Value = cosPhi;

                if (value.CompareTo(0.0) < 0)
                {
                    radioButtonUnderExcited.Checked = true;
                }
                else
                {
                    radioButtonOverExcited.Checked = true;
                }
            }
        }

        private void UpdateControls()
        {
            // At cos phi 1 the deviation is 0 for either sign, so the sign buttons are disabled.
            if (numericUpDownCosPhi.Value.Equals(1.0M))
            {
                radioButtonOverExcited.Enabled = false;
                radioButtonUnderExcited.Enabled = false;
            }
            else
            {
                radioButtonOverExcited.Enabled = true;
                radioButtonUnderExcited.Enabled = true;
            }
        }

        /// <summary>
        /// The spinner raises ValueChanged on every user keystroke, valid or not, so this handler
        /// runs per keystroke.
        /// </summary>
        private void NumericUpDownCosPhiValueChanged(object sender, EventArgs e)
        {
            OnDeltaCosPhiChanged();

            UpdateControls();
        }

        /// <summary>
        /// Switching sign raises CheckedChanged on both buttons, so DeltaCosPhiChanged can fire
        /// twice for one click.
        /// </summary>
        private void RadioButtonOverExcitedCheckedChanged(object sender, EventArgs e)
        {
            OnDeltaCosPhiChanged();
        }

        private void RadioButtonUnderExcitedCheckedChanged(object sender, EventArgs e)
        {
            OnDeltaCosPhiChanged();
        }

        private void NumericUpDownValidChanged(object sender, EventArgs e)
        {
            OnValidChanged();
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
        	var resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlFixedCosPhiControl));
        	this.label2 = new System.Windows.Forms.Label();
        	this.radioButtonUnderExcited = new System.Windows.Forms.RadioButton();
        	this.radioButtonOverExcited = new System.Windows.Forms.RadioButton();
        	this.numericUpDownCosPhi = new LANRONIX.UI.Controls.ImmediateNumericUpDown();
        	this.label1 = new System.Windows.Forms.Label();
        	this.groupBoxTitle.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownCosPhi)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// groupBoxTitle
        	// 
        	this.groupBoxTitle.Controls.Add(this.label2);
        	this.groupBoxTitle.Controls.Add(this.radioButtonUnderExcited);
        	this.groupBoxTitle.Controls.Add(this.radioButtonOverExcited);
        	this.groupBoxTitle.Controls.Add(this.numericUpDownCosPhi);
        	this.groupBoxTitle.Controls.Add(this.label1);
        	resources.ApplyResources(this.groupBoxTitle, "groupBoxTitle");
        	// 
        	// label2
        	// 
        	resources.ApplyResources(this.label2, "label2");
        	this.label2.Name = "label2";
        	// 
        	// radioButtonUnderExcited
        	// 
        	resources.ApplyResources(this.radioButtonUnderExcited, "radioButtonUnderExcited");
        	this.radioButtonUnderExcited.Name = "radioButtonUnderExcited";
        	this.radioButtonUnderExcited.UseVisualStyleBackColor = true;
        	this.radioButtonUnderExcited.CheckedChanged += new System.EventHandler(this.RadioButtonUnderExcitedCheckedChanged);
        	// 
        	// radioButtonOverExcited
        	// 
        	resources.ApplyResources(this.radioButtonOverExcited, "radioButtonOverExcited");
        	this.radioButtonOverExcited.Checked = true;
        	this.radioButtonOverExcited.Name = "radioButtonOverExcited";
        	this.radioButtonOverExcited.TabStop = true;
        	this.radioButtonOverExcited.UseVisualStyleBackColor = true;
        	this.radioButtonOverExcited.CheckedChanged += new System.EventHandler(this.RadioButtonOverExcitedCheckedChanged);
        	// 
        	// numericUpDownCosPhi
        	// 
        	this.numericUpDownCosPhi.DecimalPlaces = 3;
        	this.numericUpDownCosPhi.Increment = new decimal(new int[] {
									1,
									0,
									0,
									131072});
        	resources.ApplyResources(this.numericUpDownCosPhi, "numericUpDownCosPhi");
        	this.numericUpDownCosPhi.Maximum = new decimal(new int[] {
									1,
									0,
									0,
									0});
        	this.numericUpDownCosPhi.Name = "numericUpDownCosPhi";
        	this.numericUpDownCosPhi.SoftMaximum = new decimal(new int[] {
									100,
									0,
									0,
									0});
        	this.numericUpDownCosPhi.SoftMinimum = new decimal(new int[] {
									0,
									0,
									0,
									0});
        	this.numericUpDownCosPhi.Value = new decimal(new int[] {
									1000,
									0,
									0,
									196608});
        	this.numericUpDownCosPhi.ValueChanged += new System.EventHandler(this.NumericUpDownCosPhiValueChanged);
        	this.numericUpDownCosPhi.ValidChanged += new System.EventHandler(this.NumericUpDownValidChanged);
        	// 
        	// label1
        	// 
        	resources.ApplyResources(this.label1, "label1");
        	this.label1.Name = "label1";
        	// 
        	// PowerControlFixedCosPhiControl
        	// 
        	this.Name = "PowerControlFixedCosPhiControl";
        	this.groupBoxTitle.ResumeLayout(false);
        	this.groupBoxTitle.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.numericUpDownCosPhi)).EndInit();
        	this.ResumeLayout(false);
        }
    }
}
