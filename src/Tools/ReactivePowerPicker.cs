/*
 * Converts between a ReactivePowerConfiguration and three controls: the Value setter splits it
 * into mode, an absolute display value and an excitation choice, and the getter rebuilds the
 * signed value from them. UpdateRange must set the numeric limits for the selected mode, from
 * _maxDeltaCosPhi, before any value is written. The _updating flag mutes the control handlers
 * while Value is set, so only user edits raise ValueChanged, and a mode change by the user resets
 * to no reactive power before raising it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANRONIX.Resources;
using LANRONIX.UI.Controls;

namespace LANRONIX.Tools
{
    /// <summary>
    /// Edits a <see cref="ReactivePowerConfiguration"/> in one row: the mode, the value (cos φ, or
    /// Q in percent of the nominal apparent power) and the excitation. The ranges follow
    /// MaxDeltaCosPhi, e.g. 0.2 allows cos φ 0.800 to 1.000 and Q up to 60.0 %. The mode can be
    /// changed, and Q chosen, only while EnableReactivePower is set. Needs about 222 x 21 pixels.
    /// </summary>
    public class ReactivePowerPicker : UserControl
    {
        /// <summary>
        /// Item positions in comboBoxMode, matching the order the constructor adds them; the getter
        /// treats any other index, such as -1 with no selection, as cos φ.
        /// </summary>
        private const int IndexCosPhi = 0;
        private const int IndexQ = 1;

        /// <summary>
        /// Default 0.1 gives cos φ 0.900 to 1.000 until a caller sets MaxDeltaCosPhi.
        /// </summary>
        private double _maxDeltaCosPhi = 0.1;
        private bool _updating;

        private IContainer components = null;
        private ComboBox comboBoxMode;
        private NumericUpDown numericUpDownValue;
        private ComboBox comboBoxExcitation;

        [Category("Action")]
        public event EventHandler ValueChanged;

        public ReactivePowerPicker()
        {
            InitializeComponent();

            comboBoxMode.Items.AddRange(new object[] { "cos φ", "Q" });
            comboBoxExcitation.Items.AddRange(new object[] { Localization.OverExcited, Localization.UnderExcited });
            Value = new ReactivePowerConfiguration(ReactivePowerMode.FixedDeltaCosPhi, 0.0);
        }

        public double MaxDeltaCosPhi
        {
            get { return _maxDeltaCosPhi; }
            set
            {
                // The current value is kept, clamped to the new range.
                var current = Value;
                // The field changes before Value is set again, because the setter's UpdateRange
                // reads it: shrinking from 0.2 to 0.1 moves cos φ 0.850 to 0.900, and no
                // ValueChanged is raised.
                _maxDeltaCosPhi = value;
                Value = current;
            }
        }

        /// <summary>
        /// Whether the mode can be chosen, i.e. whether Q is allowed besides cos φ.
        /// </summary>
        public bool EnableReactivePower
        {
            get { return comboBoxMode.Enabled; }
            set { comboBoxMode.Enabled = value; }
        }

        /// <summary>
        /// Setting it raises no ValueChanged. Mode None shows as cos φ 1.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReactivePowerConfiguration Value
        {
            get
            {
                var isQ = comboBoxMode.SelectedIndex == IndexQ;
                // Example: cos φ 0.950 with under-excited selected gives magnitude 0.05 and Value
                // -0.05; Q 25.0 gives 0.25.
                var magnitude = isQ ? (double)numericUpDownValue.Value / 100 : 1.0 - (double)numericUpDownValue.Value;
                return new ReactivePowerConfiguration(
                    isQ ? ReactivePowerMode.FixedReactivePower : ReactivePowerMode.FixedDeltaCosPhi,
                    comboBoxExcitation.SelectedIndex == 1 ? -magnitude : magnitude);
            }
            set
            {
                // Without this flag the mode handler would reset the value to cos φ 1 or Q 0 and
                // fire ValueChanged.
                _updating = true;
                comboBoxMode.SelectedIndex = value.Mode == ReactivePowerMode.FixedReactivePower ? IndexQ : IndexCosPhi;
                UpdateRange();
                var shown = value.Mode == ReactivePowerMode.FixedReactivePower
                    ? (decimal)Math.Abs(value.Value) * 100
                    : 1.0m - (decimal)Math.Abs(value.Value);
                // Rounding to the shown digits keeps stored and displayed values equal: -0.0504 in
                // cos φ mode becomes 0.9496, then 0.950.
                shown = Math.Round(shown, numericUpDownValue.DecimalPlaces);
                // Clamped because NumericUpDown throws on a value outside Minimum..Maximum; with
                // max Δ 0.1, a Value of 0.15 shows as 0.900.
                numericUpDownValue.Value = Math.Min(numericUpDownValue.Maximum, Math.Max(numericUpDownValue.Minimum, shown));
                comboBoxExcitation.SelectedIndex = value.Value < 0 ? 1 : 0;
                _updating = false;
            }
        }

        private void UpdateRange()
        {
            // Minimum and Maximum are set in the order that keeps Minimum <= Maximum.
            if (comboBoxMode.SelectedIndex == IndexQ)
            {
                numericUpDownValue.Minimum = 0.0m;
                // Fraction to percent with one decimal, rounded down so the limit never exceeds
                // the conversion: 0.6123 becomes 612.3, floored 612, so 61.2 %.
                numericUpDownValue.Maximum = Math.Floor((decimal)Device.Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(_maxDeltaCosPhi) * 1000) / 10;
                numericUpDownValue.DecimalPlaces = 1;
                numericUpDownValue.Increment = 0.1m;
            }
            else
            {
                numericUpDownValue.Maximum = 1.0m;
                numericUpDownValue.Minimum = 1.0m - (decimal)_maxDeltaCosPhi;
                numericUpDownValue.DecimalPlaces = 3;
                numericUpDownValue.Increment = 0.001m;
            }
        }

        private void ComboBoxModeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_updating) return;

            // A new mode starts without reactive power: cos φ 1 or Q 0.
            UpdateRange();
            numericUpDownValue.Value = comboBoxMode.SelectedIndex == IndexQ ? 0.0m : 1.0m;
            OnValueChanged(sender, e);
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (_updating) return;

            ValueChanged.Fire(this);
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
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
            this.comboBoxExcitation = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.Location = new System.Drawing.Point(0, 0);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(55, 21);
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxModeSelectedIndexChanged);
            // 
            // numericUpDownValue
            // 
            this.numericUpDownValue.Location = new System.Drawing.Point(59, 0);
            this.numericUpDownValue.Name = "numericUpDownValue";
            this.numericUpDownValue.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownValue.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // comboBoxExcitation
            // 
            this.comboBoxExcitation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExcitation.Location = new System.Drawing.Point(123, 0);
            this.comboBoxExcitation.Name = "comboBoxExcitation";
            this.comboBoxExcitation.Size = new System.Drawing.Size(99, 21);
            this.comboBoxExcitation.SelectedIndexChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // ReactivePowerPicker
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxMode);
            this.Controls.Add(this.numericUpDownValue);
            this.Controls.Add(this.comboBoxExcitation);
            this.Name = "ReactivePowerPicker";
            this.Size = new System.Drawing.Size(222, 21);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
