/*
 * Edits a four-point voltage-to-reactive-power characteristic in a WinForms control and keeps its
 * chart, labels and soft limits consistent with the spinner values. Public properties convert
 * between fractions and the spinners' percent or raw values, clamping on the way in. Each
 * spinner's ValueChanged handler raises the matching event and then calls UpdateControls, which
 * rebuilds the chained soft limits, the Y axis range, the excitation and cos φ labels and the
 * six-point line series. The voltage handlers also push their own spinner back between its
 * neighbours, so the four voltages rise by at least 1 % each. MaxDeltaCosPhi feeds
 * MaxReactivePower, which bounds the reactive power setters and soft limits, and the lock-in/out
 * check box decides whether its two spinners may be empty. Deadbands are not stored in the chart
 * but drawn as hatched bands on every chart paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using LANRONIX.Device;
using LANRONIX.Resources;
using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
    /// <summary>
    /// Editor for a voltage-dependent reactive power curve: four voltage points with four reactive
    /// power setpoints, deadbands, lock-in/out power, minimum cos φ, delays and gain. Properties
    /// take and return fractions, while most spinners hold percent.
    /// </summary>
    public class PowerControlFixedQUCharacteristicControl : PowerControlFixedReferenceValueControlBase
    {
        #region Private fields

        /// <summary>
        /// Backing value of MaxDeltaCosPhi; MaxReactivePower is derived from it.
        /// </summary>
        private double _maxDeltaCosPhi;

        #endregion

        #region Events

        /// <summary>
        /// Every event here is raised only from its protected On… method. The value events come
        /// from the spinner and check box handlers, each before UpdateControls refreshes limits,
        /// labels and chart, so a subscriber that reads the chart or soft limits sees the state
        /// from before the change.
        /// </summary>
        [Category("Action")]
        public event EventHandler PositiveDeadbandChanged;
        [Category("Action")]
        public event EventHandler NegativeDeadbandChanged;

        /// <summary>
        /// Voltage1Changed follows numericUpDownV2i and Voltage2Changed follows numericUpDownV2s,
        /// while the two Normal events follow numericUpDownV1i and numericUpDownV1s.
        /// </summary>
        [Category("Action")]
        public event EventHandler Voltage1Changed;
        [Category("Action")]
        public event EventHandler Voltage2Changed;

        [Category("Action")]
        public event EventHandler VoltageNormal1Changed;

        [Category("Action")]
        public event EventHandler VoltageNormal2Changed;

        /// <summary>
        /// Max and Min are the flat outer levels of the curve, and the Nominal pair are the
        /// setpoints at VoltageNormal1 and VoltageNormal2, matching the point order built in
        /// UpdateControls.
        /// </summary>
        [Category("Action")]
        public event EventHandler ReactivePowerMaxChanged;
        [Category("Action")]
        public event EventHandler ReactivePowerMinChanged;

        [Category("Action")]
        public event EventHandler ReactivePowerNominalMaxChanged;
        [Category("Action")]
        public event EventHandler ReactivePowerNominalMinChanged;

        /// <summary>
        /// Raised from the lock spinners' ValueChanged handlers. While lock-in/out is off both
        /// spinners are empty, so LockInPower and LockOutPower read NaN in a handler at that time.
        /// </summary>
        [Category("Action")]
        public event EventHandler LockInPowerChanged;
        [Category("Action")]
        public event EventHandler LockOutPowerChanged;
        [Category("Action")]
        public event EventHandler MinCosPhiChanged;
        [Category("Action")]
        public event EventHandler DelayTimeChanged;
        [Category("Action")]
        public event EventHandler KFactorChanged;
        [Category("Action")]
        public event EventHandler DelayReactionTimeChanged;
        /// <summary>
        /// Raised from the hold check box's CheckedChanged handler, so assigning the state the box
        /// already has raises nothing.
        /// </summary>
        [Category("Action")]
        public event EventHandler HoldReactivePowerOnVoltageReturnChanged;
        /// <summary>
        /// Raised whenever a spinner wired to NumericUpDownValidChanged reports a validity change.
        /// That covers every spinner except the K factor one, including the delay spinners that
        /// Valid itself does not read.
        /// </summary>
        [Category("Action")]
        public event EventHandler ValidChanged;
        #endregion

        #region Consturction

        /// <summary>
        /// _maxDeltaCosPhi keeps its default of 0 until MaxDeltaCosPhi is assigned, so the first
        /// UpdateControls derives MaxReactivePower and the outer soft limits from 0.
        /// </summary>
        public PowerControlFixedQUCharacteristicControl()
        {
            InitializeComponent();
            // UpdateControls runs right after InitializeComponent so that soft limits, axis range
            // and labels match the designer defaults of 90/92/108/110 % voltage and ±43.59 %
            // reactive power.
            UpdateControls();
        }

        /// <summary>
        /// Each On… method only hands its event to Fire with this control as the sender. Being
        /// virtual, a derived control can override one to act before, after or instead of the
        /// notification.
        /// </summary>
        protected virtual void OnPositiveDeadbandChanged()
        {
            PositiveDeadbandChanged.Fire(this);
        }

        protected virtual void OnNegativeDeadbandChanged()
        {
            NegativeDeadbandChanged.Fire(this);
        }

        protected virtual void OnHoldReactivePowerOnVoltageReturnChanged()
        {
            HoldReactivePowerOnVoltageReturnChanged.Fire(this);
        }

        protected virtual void OnVoltage1Changed()
        {
            Voltage1Changed.Fire(this);
        }

        protected virtual void OnVoltage2Changed()
        {
            Voltage2Changed.Fire(this);
        }

        protected virtual void OnVoltageNormal1Changed()
        {
            VoltageNormal1Changed.Fire(this);
        }

        protected virtual void OnVoltageNormal2Changed()
        {
            VoltageNormal2Changed.Fire(this);
        }

        protected virtual void OnReactivePowerMaxChanged()
        {
            ReactivePowerMaxChanged.Fire(this);
        }

        protected virtual void OnReactivePowerMinChanged()
        {
            ReactivePowerMinChanged.Fire(this);
        }

        protected virtual void OnReactivePowerNominalMaxChanged()
        {
            ReactivePowerNominalMaxChanged.Fire(this);
        }

        protected virtual void OnReactivePowerNominalMinChanged()
        {
            ReactivePowerNominalMinChanged.Fire(this);
        }

        protected virtual void OnLockInPowerChanged()
        {
            LockInPowerChanged.Fire(this);
        }

        protected virtual void OnLockOutPowerChanged()
        {
            LockOutPowerChanged.Fire(this);
        }

        protected virtual void OnMinCosPhiChanged()
        {
            MinCosPhiChanged.Fire(this);
        }

        protected virtual void OnDelayTimeChanged()
        {
            DelayTimeChanged.Fire(this);
        }

        protected virtual void OnKFactorChanged()
        {
            KFactorChanged.Fire(this);
        }

        protected virtual void OnDelayReactionTimeChanged()
        {
            DelayReactionTimeChanged.Fire(this);
        }

        /// <summary>
        /// Unlike the value notifications, this one is not followed by UpdateControls. Nothing that
        /// UpdateControls derives reads Valid.
        /// </summary>
        protected virtual void OnValidChanged()
        {
            ValidChanged.Fire(this);
        }

        /// <summary>
        /// Re-derives every dependent soft limit, the axis range, the labels and the curve from the
        /// current spinner values. It runs after each change.
        /// </summary>
        private void UpdateControls()
        {
            // The four reactive power spinners are chained through their soft limits in percent:
            // Min ≤ NominalMin ≤ NominalMax ≤ Max, with the outer ends at ±MaxReactivePower × 100.
            // An empty neighbour counts as 0.
            numericUpDownReactivePowerMax.SoftMaximum = (decimal)MaxReactivePower * 100;
            // Example with MaxReactivePower 0.4359 and NominalMax at its default of 0: the Max
            // spinner gets the soft range 0 to 43.59.
            numericUpDownReactivePowerMax.SoftMinimum = numericUpDownReactivePowerNominalMax.Value ?? 0;

            // NominalMax is bounded by its neighbours' current values, so Max 43.59 and NominalMin
            // 0 give it a soft range of 0 to 43.59. Moving a neighbour changes this range only on
            // the next run.
            numericUpDownReactivePowerNominalMax.SoftMaximum = numericUpDownReactivePowerMax.Value ?? 0;
            numericUpDownReactivePowerNominalMax.SoftMinimum = numericUpDownReactivePowerNominalMin.Value ?? 0;

            numericUpDownReactivePowerNominalMin.SoftMaximum = numericUpDownReactivePowerNominalMax.Value ?? 0;
            // With the designer values, NominalMin gets a soft range of −43.59 to 0, bounded by
            // Min at −43.59 and NominalMax at 0.
            numericUpDownReactivePowerNominalMin.SoftMinimum = numericUpDownReactivePowerMin.Value ?? 0;

            numericUpDownReactivePowerMin.SoftMaximum = numericUpDownReactivePowerNominalMin.Value ?? 0;

            // Multiplying by −100 after the cast gives the negative outer bound, so 0.4359 yields
            // −43.59, the Min spinner's designer value.
            numericUpDownReactivePowerMin.SoftMinimum = (decimal) MaxReactivePower*-100;

            // Each Y axis end is rounded up to the next 0.1 and given 0.1 of headroom.
            // ReactivePowerMax 0.4359 gives ceil(4.359) × 0.1 + 0.1 = 0.6. The lower end uses the
            // absolute value because ReactivePowerMin is at most 0.
            double upperLimit = (Math.Ceiling(ReactivePowerMax / 0.1) * 0.1) + 0.1;
            double lowerLimit = (Math.Ceiling(Math.Abs(ReactivePowerMin) / 0.1) * 0.1) + 0.1;

            // The two ends are computed separately, so the axis can be lopsided. ReactivePowerMax
            // 0.25 gives ceil(2.5) × 0.1 + 0.1 = 0.4, while ReactivePowerMin −0.4359 gives −0.6. A
            // zero level on either side still leaves 0.1 of room.
            chartCharacteristic.ChartAreas[0].AxisY.Minimum = -1 * lowerLimit;
            chartCharacteristic.ChartAreas[0].AxisY.Maximum = upperLimit;

            // Annotations 0 and 1 are the over- and under-excited labels added first in
            // InitializeComponent. They follow the axis ends so they stay at the top and bottom of
            // the plot.
            chartCharacteristic.Annotations[0].AnchorY = upperLimit;
            // The under-excited label is anchored at the negative end so it sits at the bottom.
            // The designer anchors of ±0.5 are replaced on the first run.
            chartCharacteristic.Annotations[1].AnchorY = -lowerLimit;

            // A negative setpoint is labelled under-excited, and zero or positive is labelled
            // over-excited.
            labelReactivePowerNominalMax.Text = ReactivePowerNominalMax.CompareTo(0) < 0 ? Localization.UnderExcited : Localization.OverExcited;
            labelReactivePowerNominalMin.Text = ReactivePowerNominalMin.CompareTo(0) < 0 ? Localization.UnderExcited : Localization.OverExcited;
            // q is relative to Smax, so cos φ = cos(asin q) = √(1 − q²); 0.4359 gives 0.900. The
            // sign of q does not change the result.
            labelReactivePowerMaxCosPhiInfo.Text = String.Format("(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(ReactivePowerMax)));
            labelReactivePowerMinCosPhiInfo.Text = String.Format("(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(ReactivePowerMin)));
            // Nominal setpoints at their designer value of 0 show cos φ = 1.000, because asin 0 is
            // 0.
            labelReactivePowerNominalMaxCosPhiInfo.Text = String.Format("(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(ReactivePowerNominalMax)));
            labelReactivePowerNominalMinCosPhiInfo.Text = String.Format("(cos φ = {0:F3} @ Smax)", Math.Cos(Math.Asin(ReactivePowerNominalMin)));

            // A line series joins points in insertion order, so they are added by rising voltage.
            // The curve is flat at ReactivePowerMax from VoltageMin to Voltage1, ramps through the
            // two nominal points, and is flat at ReactivePowerMin from Voltage2 to VoltageMax.
            chartCharacteristic.Series[0].Points.Clear();
            // VoltageMin and VoltageMax read the X axis ends, so the flat outer segments reach the
            // plot edges. The four inner points come from the voltage spinners through getters
            // that read Value.Value, so those spinners must not be empty here.
            chartCharacteristic.Series[0].Points.AddXY(VoltageMin, ReactivePowerMax);
            chartCharacteristic.Series[0].Points.AddXY(Voltage1, ReactivePowerMax);
            chartCharacteristic.Series[0].Points.AddXY(VoltageNormal1, ReactivePowerNominalMax);
            chartCharacteristic.Series[0].Points.AddXY(VoltageNormal2, ReactivePowerNominalMin);
            chartCharacteristic.Series[0].Points.AddXY(Voltage2, ReactivePowerMin);
            chartCharacteristic.Series[0].Points.AddXY(VoltageMax, ReactivePowerMin);

            // Points.Clear dropped the points the U1–U4 labels were anchored to. Annotations 2–5
            // are therefore re-anchored to the new points 1–4, which are Voltage1, VoltageNormal1,
            // VoltageNormal2 and Voltage2.
            chartCharacteristic.Annotations[2].AnchorDataPoint = chartCharacteristic.Series[0].Points[1];
            chartCharacteristic.Annotations[3].AnchorDataPoint = chartCharacteristic.Series[0].Points[2];
            chartCharacteristic.Annotations[4].AnchorDataPoint = chartCharacteristic.Series[0].Points[3];
            chartCharacteristic.Annotations[5].AnchorDataPoint = chartCharacteristic.Series[0].Points[4];
        }
        #endregion

        #region Public accessors
        /// <summary>
        /// Evaluated afresh on each read from the spinners' own Valid flags. The delay time,
        /// reaction time and K factor spinners are not part of it.
        /// </summary>
        public bool Valid
        {
            get
            {
                // Lock-in and lock-out count only while the lock-in/out box is checked. When
                // unchecked they are empty and hidden.
                return (numericUpDownV1i.Valid
                       && numericUpDownV2i.Valid
                       && numericUpDownV1s.Valid
                       && numericUpDownV2s.Valid
                       && numericUpDownReactivePowerMin.Valid
                       && numericUpDownReactivePowerMax.Valid
                       && numericUpDownReactivePowerNominalMin.Valid
                       && numericUpDownReactivePowerNominalMax.Valid
                       && (!checkBoxUseLockInOutOutPower.Checked || (numericUpDownLockIn.Valid && numericUpDownLockOut.Valid))
                       && numericUpDownMinCosPhi.Valid
                       && numericUpDownNegativeDeadband.Valid
                       && numericUpDownPositiveDeadband.Valid);
            }
        }

        [Description("")]
        [Category("Behavior")]
        public double VoltageMin
        {
            get { return chartCharacteristic.ChartAreas[0].AxisX.Minimum; }
            set
            {
                // The value is stored in whole percent and clamped to 10–100 %, so 0.904 becomes
                // 90 and an axis minimum of 0.90. The same percent value becomes the soft minimum
                // of all four voltage spinners, and the getter reads back the clamped axis value.
                var i = Math.Round(value * 100, 0);
                // Example: 0.05 becomes 5, is raised to 10 and sets an axis minimum of 0.10. 1.2
                // becomes 120 and is cut to 100.
                if (i < 10) i = 10; if (i > 100) i = 100;
                chartCharacteristic.ChartAreas[0].AxisX.Minimum = i / 100;
                numericUpDownV2i.SoftMinimum = (decimal)i;
                numericUpDownV1i.SoftMinimum = (decimal)i;
                numericUpDownV2s.SoftMinimum = (decimal)i;
                numericUpDownV1s.SoftMinimum = (decimal)i;
                // This setter assigns no spinner value. UpdateControls then redraws the series
                // with the new left end and refreshes limits and labels.
                UpdateControls();
            }
        }

        [Category("Behavior")]
        [Description("")]
        public double VoltageMax
        {
            get { return chartCharacteristic.ChartAreas[0].AxisX.Maximum; }
            set
            {
                // The value is clamped to whole percent in 100–130 % and becomes both the axis
                // maximum and the soft maximum of all four voltage spinners.
                var i = Math.Round(value * 100, 0);
                // Example: 1.5 becomes 150, is cut to 130 and gives an axis maximum of 1.30. 0.95
                // becomes 95 and is raised to 100.
                if (i < 100) i = 100; if (i > 130) i = 130;
                chartCharacteristic.ChartAreas[0].AxisX.Maximum = i / 100;
                numericUpDownV2i.SoftMaximum = (decimal)i;
                numericUpDownV1i.SoftMaximum = (decimal)i;
                numericUpDownV2s.SoftMaximum = (decimal)i;
                numericUpDownV1s.SoftMaximum = (decimal)i;
                UpdateControls();
            }
        }

        [Category("Behavior")]
        public double PositiveDeadband
        {
            // The spinner holds percent, and an empty spinner reads as 0, which means no deadband.
            get { return (double)(numericUpDownPositiveDeadband.Value ?? 0.0M) / 100; }
            set
            {
                // NaN leaves the current deadband unchanged.
                if (Double.IsNaN(value))
                {
                }
                else
                {
                    // The value is rounded to whole percent and clamped to 0–10 %, so 0.034 gives
                    // 3.
                    var i = (decimal)Math.Round(value * 100, 0);
                    if (i < 0) i = 0; if (i > 10) i = 10;
                    // Example: 0.15 becomes 15 and is cut to 10, and −0.02 becomes −2 and is
                    // raised to 0.
                    numericUpDownPositiveDeadband.Value = i;
                }
            }
        }

        [Category("Behavior")]
        public double NegativeDeadband
        {
            // An empty spinner reads as 0 here as well, so PaintDeadband draws no negative band
            // for it.
            get { return (double)(numericUpDownNegativeDeadband.Value ?? 0.0M) / 100; }
            set
            {
                if (Double.IsNaN(value))
                {
                }
                else
                {
                    // Same rule as the positive deadband: whole percent, clamped to 0–10 %.
                    var i = (decimal)Math.Round(value * 100, 0);
                    if (i < 0) i = 0; if (i > 10) i = 10;
                    numericUpDownNegativeDeadband.Value = i;
                }
            }
        }

        [Category("Behavior")]
        public bool HoldReactivePowerOnVoltageReturn
        {
            get
            {
                return checkBoxHoldReactivePower.Checked;
            }
            set
            {
                // Writes the check box directly, without conversion. A change runs its
                // CheckedChanged handler, which notifies subscribers and reruns UpdateControls.
                checkBoxHoldReactivePower.Checked = value;
            }
        }

        [Category("Behavior")]
        public double LockInPower
        {
            // The spinner holds percent and the getter returns a fraction. The result is NaN when
            // the spinner is empty, which happens while lock-in/out is off.
            get { return numericUpDownLockIn.Value != null ? (double)numericUpDownLockIn.Value.Value / 100 : Double.NaN; }
            set
            {
                if (Double.IsNaN(value))
                {
                    // Unchecking runs the CheckedChanged handler, which allows null and clears
                    // both lock-in and lock-out, so NaN on either property switches off the pair.
                    checkBoxUseLockInOutOutPower.Checked = false;
                    numericUpDownLockIn.Value = null;
                }
                else
                {
                    // If the box was unchecked, checking it runs the CheckedChanged handler first,
                    // which writes 20 % and 5 % and forbids null. The value below then replaces
                    // the lock-in default, and lock-out keeps 5 % until it is set.
                    checkBoxUseLockInOutOutPower.Checked = true;
                    var i = (decimal)Math.Round(value * 100, 0);
                    // Clamped to 10–100 % in whole percent.
                    if (i < 10) i = 10; if (i > 100) i = 100;
                    numericUpDownLockIn.Value = i;
                }
            }
        }

        [Category("Behavior")]
        public double LockOutPower
        {
            // Same scaling as LockInPower: 5 reads as 0.05, and an empty spinner reads as NaN.
            get { return numericUpDownLockOut.Value != null ? (double)numericUpDownLockOut.Value.Value / 100 : Double.NaN; }
            set
            {
                if (Double.IsNaN(value))
                {
                    // The Checked assignment comes first. When the box was on, its handler allows
                    // null before Value is set to null on the next line.
                    checkBoxUseLockInOutOutPower.Checked = false;
                    numericUpDownLockOut.Value = null;
                }
                else
                {
                    // If the box was unchecked, checking it first writes both defaults through the
                    // CheckedChanged handler. Only lock-out is then overwritten, so lock-in keeps
                    // 20 %.
                    checkBoxUseLockInOutOutPower.Checked = true;
                    var i = (decimal)Math.Round(value * 100, 0);
                    // Clamped to 0–5 % in whole percent.
                    if (i < 0) i = 0; if (i > 5) i = 5;
                    numericUpDownLockOut.Value = i;
                }
            }
        }

        [Category("Behavior")]
        public double MinCosPhi
        {
            // Returns the stored ratio unscaled. The spinner must hold a value, because
            // Value.Value throws on an empty nullable.
            get { return (double)(numericUpDownMinCosPhi.Value.Value); }
            set
            {
                // Stored as the ratio itself, not in percent, unrounded and clamped to 0–1.
                var i = (decimal)value;
                // Example: 1.2 is cut to 1 and −0.1 is raised to 0. A value such as 0.9512 is not
                // rounded by this setter.
                if (i < 0) i = 0; if (i > 1) i = 1;
                numericUpDownMinCosPhi.Value = i;
            }
        }

        [Category("Behavior")]
        public double DelayTime
        {
            // Returns the spinner value unscaled. It reads NaN while the spinner is empty, which
            // AllowDelayTimeConfiguration = false causes.
            get { return numericUpDownDelayTime.Value != null ? (double)numericUpDownDelayTime.Value.Value : Double.NaN; }
            set
            {
                if (Double.IsNaN(value))
                {
                    numericUpDownDelayTime.Value = null;
                }
                else
                {
                    // Stored unscaled and clamped to 0–60. NaN empties the spinner.
                    var i = (decimal)value;
                    // Example: 75 is cut to 60 and −3 is raised to 0.
                    if (i < 0) i = 0; if (i > 60) i = 60;
                    numericUpDownDelayTime.Value = i;
                }
            }
        }

        [Category("Behavior")]
        public double KFactor
        {
            // Divides by 100, so a spinner at 25 reads as 0.25, and an empty spinner reads as NaN.
            get { return numericUpDownKFactor.Value != null ? (double)numericUpDownKFactor.Value.Value / 100 : Double.NaN; }
            set
            {
                if (Double.IsNaN(value))
                {
                    numericUpDownKFactor.Value = null;
                }
                else
                {
                    // Clamped to −1..1 and shown in percent, so 0.25 appears as 25.
                    var i = (decimal)value;
                    // Example: 2.5 is cut to 1 and stored as 100, and −0.4 is stored as −40.
                    if (i < -1) i = -1; if (i > 1) i = 1;
                    numericUpDownKFactor.Value = i*100;
                }
            }
        }

        [Category("Behavior")]
        public double DelayReactionTime
        {
            // Returns the spinner value unscaled, or NaN while AllowDelayReactionTimeConfiguration
            // has emptied it.
            get { return numericUpDownDelayReactionTime.Value != null ? (double)numericUpDownDelayReactionTime.Value.Value : Double.NaN; }
            set
            {
                if (Double.IsNaN(value))
                {
                    numericUpDownDelayReactionTime.Value = null;
                }
                else
                {
                    // Stored unscaled and clamped to 0–30. NaN empties the spinner.
                    var i = (decimal)value;
                    // Example: 45 is cut to 30 and −1 is raised to 0.
                    if (i < 0) i = 0; if (i > 30) i = 30;
                    numericUpDownDelayReactionTime.Value = i;
                }
            }
        }

        /// <summary>
        /// Backed by numericUpDownV2i. The value is rounded to 0.1 % and clamped to 0–200 %, and
        /// the getter rounds to three places, so 0.9234 is stored as 92.3 and read as 0.923.
        /// </summary>
        [Category("Behavior"), Description("Voltage at point 1, range -0.1 to 0.1")]
        public double Voltage1
        {
            // The spinner must hold a value. The designer value of 90 reads as 0.9, and the other
            // three voltage getters follow the same rule.
            get { return (Math.Round(((double)numericUpDownV2i.Value.Value)/100, 3)); }
            set
            {
                // Math.Round uses banker's rounding by default, so an exact midpoint goes to the
                // even tenth.
                var i = (decimal)Math.Round(value * 100, 1);
                if (i < 0.0m) i = 0.0m;
                if (i > 200.0m) i = 200.0m;
                // The clamp matches the spinner's designer Maximum of 200. Ordering against the
                // neighbours and the axis is left to the spinner's ValueChanged handler.
                numericUpDownV2i.Value = i;
            }
        }

        /// <summary>
        /// Backed by numericUpDownV1i, with the same scaling as Voltage1.
        /// </summary>
        [Category("Behavior"), Description("Voltage at point 1, range -0.1 to 0.1")]
        public double VoltageNormal1
        {
            get { return (Math.Round(((double)numericUpDownV1i.Value.Value) / 100, 3)); }
            set
            {
                var i = (decimal)Math.Round(value * 100, 1);
                if (i < 0.0m) i = 0.0m;
                if (i > 200.0m) i = 200.0m;
                numericUpDownV1i.Value = i;
            }
        }

        /// <summary>
        /// Backed by numericUpDownV2s, with the same scaling as Voltage1.
        /// </summary>
        [Category("Behavior"), Description("Voltage at point 2, range -0.1 to 0.1")]
        public double Voltage2
        {
            get { return (Math.Round(((double)numericUpDownV2s.Value.Value) / 100, 3)); }
            set
            {
                var i = (decimal)Math.Round(value * 100, 1);
                if (i < 0.0m) i = 0.0m;
                if (i > 200.0m) i = 200.0m;
                numericUpDownV2s.Value = i;
            }
        }

        /// <summary>
        /// Backed by numericUpDownV1s, with the same scaling as Voltage1.
        /// </summary>
        [Category("Behavior"), Description("Voltage at point 2, range -0.1 to 0.1")]
        public double VoltageNormal2
        {
            get { return (Math.Round(((double)numericUpDownV1s.Value.Value) / 100, 3)); }
            set
            {
                var i = (decimal)Math.Round(value * 100, 1);
                if (i < 0.0m) i = 0.0m;
                if (i > 200.0m) i = 200.0m;
                numericUpDownV1s.Value = i;
            }
        }

        [Category("Behavior")]
        [Description("Reactive power at point 1")]
        public double ReactivePowerMax
        {
            // Reads the percent spinner as a fraction, so 43.59 gives 0.4359. An empty spinner
            // throws here.
            get { return (double)(numericUpDownReactivePowerMax.Value.Value)/100; }
            set
            {
                // Clamped to 0..MaxReactivePower and stored in percent. This is the flat level
                // below Voltage1.
                var i = value;
                // Example with MaxReactivePower 0.4359: 0.6 is cut to 0.4359 and stored as 43.59,
                // and −0.1 is raised to 0.
                if (i > MaxReactivePower) i = MaxReactivePower;
                if (i < 0) i = 0;
                numericUpDownReactivePowerMax.Value = (decimal)(i * 100);
            }
        }

        [Category("Behavior")]
        [Description("Reactive power at point 4")]
        public double ReactivePowerMin
        {
            get { return (double)(numericUpDownReactivePowerMin.Value.Value) / 100; }
            set
            {
                // Clamped to −MaxReactivePower..0 and stored in percent. This is the flat level
                // above Voltage2.
                var i = value;
                // Example: −0.6 is raised to −0.4359 and stored as −43.59, and 0.1 is cut to 0.
                if (i < -MaxReactivePower) i = -MaxReactivePower;
                if (i > 0) i = 0;
                numericUpDownReactivePowerMin.Value = (decimal)(i * 100);
            }
        }

        [Category("Behavior")]
        [Description("Reactive power at point 2")]
        public double ReactivePowerNominalMax
        {
            get { return (double)(numericUpDownReactivePowerNominalMax.Value.Value) / 100; }
            set
            {
                // Either sign is allowed within ±MaxReactivePower.
                var i = value;
                // Example: −0.6 becomes −0.4359, and 0.2 stays 0.2 and is stored as 20. The setter
                // does not compare against Max or NominalMin; only the soft limits from
                // UpdateControls relate them.
                if (i > MaxReactivePower) i = MaxReactivePower;
                if (i < -MaxReactivePower) i = -MaxReactivePower;
                numericUpDownReactivePowerNominalMax.Value = (decimal)(i * 100);
            }
        }

        [Category("Behavior")]
        [Description("Reactive power at point 3")]
        public double ReactivePowerNominalMin
        {
            get { return (double)(numericUpDownReactivePowerNominalMin.Value.Value) / 100; }
            set
            {
                var i = value;
                // Same clamp as ReactivePowerNominalMax, ±MaxReactivePower on either sign.
                if (i > MaxReactivePower) i = MaxReactivePower;
                if (i < -MaxReactivePower) i = -MaxReactivePower;
                numericUpDownReactivePowerNominalMin.Value = (decimal)(i * 100);
            }
        }

        [Category("Behaviour")]
        public double MaxDeltaCosPhi
        {
            // Returns the last assigned value. The setter stores it without clamping, and it
            // starts at 0.
            get { return _maxDeltaCosPhi; }
            set
            {
                // MaxReactivePower is derived from this value, so UpdateControls is called to
                // re-derive the reactive power limits.
                _maxDeltaCosPhi = value;
                // The soft minimum of the cos φ spinner is 1 − MaxDeltaCosPhi, so 0.05 gives 0.95.
                numericUpDownMinCosPhi.SoftMinimum = (decimal)(1 - _maxDeltaCosPhi);
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowMaxQConfiguration
        {
            get { return numericUpDownReactivePowerMin.Enabled; }
            set
            {
                // Enabled and ReadOnly are set together for both outer spinners, while the two
                // nominal spinners are governed by AllowQNormalConfiguration.
                if (value)
                {
                    numericUpDownReactivePowerMin.Enabled = true;
                    numericUpDownReactivePowerMin.ReadOnly = false;

                    numericUpDownReactivePowerMax.Enabled = true;
                    numericUpDownReactivePowerMax.ReadOnly = false;
                }
                else
                {
                    numericUpDownReactivePowerMin.Enabled = false;
                    numericUpDownReactivePowerMin.ReadOnly = true;

                    numericUpDownReactivePowerMax.Enabled = false;
                    numericUpDownReactivePowerMax.ReadOnly = true;

                    // With configuration off, Min and Max are pinned to the full permitted range
                    // of ±MaxReactivePower in percent.
                    numericUpDownReactivePowerMin.Value = (decimal)MaxReactivePower * -100;
                    numericUpDownReactivePowerMax.Value = (decimal)MaxReactivePower * 100;
                }
                // UpdateControls then moves the neighbours' soft limits to the pinned or current
                // outer values.
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowMinCosPhiConfiguration
        {
            get { return numericUpDownMinCosPhi.Enabled; }
            set
            {
                // Only Enabled changes, so the entered cos φ is kept, unlike the delay, deadband,
                // gain and nominal toggles, which reset their values.
                if (value)
                {
                    numericUpDownMinCosPhi.Enabled = true;
                }
                else
                {
                    numericUpDownMinCosPhi.Enabled = false;
                }
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowDelayTimeConfiguration
        {
            get { return numericUpDownDelayTime.Enabled; }
            set
            {
                // Enabling always resets the value to 10, and disabling empties the spinner. A
                // value is set before null is forbidden, and null is allowed before the value is
                // cleared, so the spinner never holds null while null is disallowed.
                const uint defaultValue = 10;
                if (value)
                {
                    numericUpDownDelayTime.Enabled = true;
                    numericUpDownDelayTime.Value = defaultValue;
                    numericUpDownDelayTime.AllowNullValue = false;
                }
                else
                {
                    numericUpDownDelayTime.Enabled = false;
                    numericUpDownDelayTime.AllowNullValue = true;
                    numericUpDownDelayTime.Value = null;
                }
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowDelayReactionTimeConfiguration
        {
            get { return numericUpDownDelayReactionTime.Enabled; }
            set
            {
                // Same pattern as the delay time, with a default of 3.
                const uint defaultValue = 3;
                if (value)
                {
                    numericUpDownDelayReactionTime.Enabled = true;
                    numericUpDownDelayReactionTime.Value = defaultValue;
                    numericUpDownDelayReactionTime.AllowNullValue = false;
                }
                else
                {
                    numericUpDownDelayReactionTime.Enabled = false;
                    numericUpDownDelayReactionTime.AllowNullValue = true;
                    numericUpDownDelayReactionTime.Value = null;
                }
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowDeadbandConfiguration
        {
            get { return numericUpDownPositiveDeadband.Enabled; }
            set
            {
                // Both directions reset both deadbands to 0, so toggling discards the entered
                // values.
                const decimal defaultPositiveDeadbandValue = 0.0m;
                const decimal defaultNegativeDeadbandValue = 0.0m;
                if (value)
                {
                    numericUpDownPositiveDeadband.Enabled = true;
                    numericUpDownNegativeDeadband.Enabled = true;
                    numericUpDownPositiveDeadband.Value = defaultPositiveDeadbandValue;
                    numericUpDownNegativeDeadband.Value = defaultNegativeDeadbandValue;
                }
                else
                {
                    numericUpDownPositiveDeadband.Enabled = false;
                    numericUpDownNegativeDeadband.Enabled = false;
                    numericUpDownPositiveDeadband.Value = defaultPositiveDeadbandValue;
                    numericUpDownNegativeDeadband.Value = defaultNegativeDeadbandValue;                   
                }
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowKFactorConfiguration
        {
            get { return numericUpDownKFactor.Enabled; }
            set
            {
                // The gain goes back to 0 in both directions.
                const decimal defaultValue = 0.0m;
                if (value)
                {
                    numericUpDownKFactor.Enabled = true;
                    numericUpDownKFactor.Value = defaultValue;
                }
                else
                {
                    numericUpDownKFactor.Enabled = false;
                    numericUpDownKFactor.Value = defaultValue;
                }
                UpdateControls();
            }
        }

        [Category("Behaviour")]
        public bool AllowQNormalConfiguration
        {
            get { return numericUpDownReactivePowerNominalMax.Enabled; }
            set
            {
                // Both nominal setpoints return to 0 in both directions, which puts the middle
                // part of the curve at zero reactive power.
                const decimal defaultValue = 0.0m;
                if (value)
                {
                    numericUpDownReactivePowerNominalMax.Enabled = true;
                    numericUpDownReactivePowerNominalMin.Enabled = true;
                    numericUpDownReactivePowerNominalMax.Value = defaultValue;
                    numericUpDownReactivePowerNominalMin.Value = defaultValue;
                }
                else
                {
                    numericUpDownReactivePowerNominalMax.Enabled = false;
                    numericUpDownReactivePowerNominalMin.Enabled = false;
                    numericUpDownReactivePowerNominalMax.Value = defaultValue;
                    numericUpDownReactivePowerNominalMin.Value = defaultValue;
                }
                UpdateControls();
            }
        }

        public bool UseLockInOut
        {
            get
            {
                return checkBoxUseLockInOutOutPower.Checked;
            }
            set
            {
                // Assigning a different state runs the CheckedChanged handler, which writes the 20
                // % and 5 % defaults or empties both spinners. Assigning the current state changes
                // nothing, so entered lock values survive.
                checkBoxUseLockInOutOutPower.Checked = value;
            }
        }
        public bool AllowDisableLockInOut
        {
            get
            {
                return checkBoxUseLockInOutOutPower.Enabled;
            }
            set
            {
                // Re-enabling only makes the box editable again and leaves its checked state as it
                // is.
                if (value)
                {
                    checkBoxUseLockInOutOutPower.Enabled = true;
                }
                else
                {
                    checkBoxUseLockInOutOutPower.Enabled = false;
                    // Forcing the box on runs the CheckedChanged handler, which fills lock-in and
                    // lock-out with 20 % and 5 % if the box was off.
                    checkBoxUseLockInOutOutPower.Checked = true;
                }
                UpdateControls();
            }
        }

        /// <summary>
        /// Derived on each read from MaxDeltaCosPhi through
        /// Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower. Nothing caches it, so
        /// UpdateControls and the reactive power setters always use the current MaxDeltaCosPhi.
        /// </summary>
        private double MaxReactivePower
        {
            get
            {
                // The result is rounded to four places and capped at 1, so the reactive power
                // spinner limits never exceed ±100 %.
                var i = Math.Round(Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(MaxDeltaCosPhi), 4);
                // Example: a converted 0.43589 rounds to 0.4359, and a converted 1.2 stays 1.2
                // after rounding and is cut to 1.
                return Math.Min(i, 1);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Comparisons on the nullable spinner values are lifted. If either side is empty the
        /// comparison is false and the value is left alone.
        /// </summary>
        private void NumericUpDownV1iValueChanged(object sender, EventArgs e)
        {
            // Keeps VoltageNormal1 between Voltage1 and VoltageNormal2 with at least 1 % on each
            // side. The upper bound is checked last, so it wins if both bounds collide.
            if (numericUpDownV1i.Value <= numericUpDownV2i.Value)
                numericUpDownV1i.Value = numericUpDownV2i.Value + 1;

            // Example with Voltage1 at 90 and VoltageNormal2 at 108: entering 89 is raised to 91,
            // and entering 110 is cut to 107. If the neighbours are only 1 apart, say 95 and 96,
            // the value ends at 95, equal to Voltage1.
            if (numericUpDownV1i.Value >= numericUpDownV1s.Value)
                numericUpDownV1i.Value = numericUpDownV1s.Value - 1;
            OnVoltageNormal1Changed();
            UpdateControls();
        }

        /// <summary>
        /// Both bounds compare percent values. VoltageMin is a fraction and is scaled by 100 for
        /// the comparison.
        /// </summary>
        private void NumericUpDownV2iValueChanged(object sender, EventArgs e)
        {
            // Keeps Voltage1 at least 1 % below VoltageNormal1.
            if (numericUpDownV2i.Value >= numericUpDownV1i.Value)
                numericUpDownV2i.Value = numericUpDownV1i.Value - 1;

            // The axis bound is checked after the neighbour bound and so wins. With VoltageMin
            // 0.9, any Voltage1 of 90 or less becomes 91, even when that reaches VoltageNormal1.
            if (numericUpDownV2i.Value <= (decimal)VoltageMin * 100)
                numericUpDownV2i.Value = (decimal)VoltageMin * 100 + 1;
            OnVoltage1Changed();
            UpdateControls();
        }

        private void NumericUpDownV1sValueChanged(object sender, EventArgs e)
        {
            // Keeps VoltageNormal2 between VoltageNormal1 and Voltage2 with at least 1 % on each
            // side. The upper bound is checked last and wins if the two collide.
            if (numericUpDownV1s.Value <= numericUpDownV1i.Value)
                numericUpDownV1s.Value = numericUpDownV1i.Value + 1;

            // Example with VoltageNormal1 at 92 and Voltage2 at 110: 91 becomes 93, and 112
            // becomes 109.
            if (numericUpDownV1s.Value >= numericUpDownV2s.Value)
                numericUpDownV1s.Value = numericUpDownV2s.Value - 1;
            OnVoltageNormal2Changed();
            UpdateControls();
        }

        private void NumericUpDownV2sValueChanged(object sender, EventArgs e)
        {
            // Keeps Voltage2 at least 1 % above VoltageNormal2.
            if (numericUpDownV2s.Value <= numericUpDownV1s.Value)
                numericUpDownV2s.Value = numericUpDownV1s.Value + 1;

            // With VoltageMax 1.1, a Voltage2 of 110 or more becomes 109. This bound comes last
            // and so overrides the neighbour bound.
            if (numericUpDownV2s.Value >= (decimal)VoltageMax * 100)
                numericUpDownV2s.Value = (decimal)VoltageMax * 100 - 1;
            OnVoltage2Changed();
            UpdateControls();
        }

        private void NumericUpDownReactivePowerMaxValueChanged(object sender, EventArgs e)
        {
            // Subscribers are notified before UpdateControls runs, so soft limits, labels and
            // chart still reflect the previous value while they run.
            OnReactivePowerMaxChanged();
            UpdateControls();
        }

        private void NumericUpDownReactivePowerMinValueChanged(object sender, EventArgs e)
        {
            OnReactivePowerMinChanged();
            UpdateControls();
        }

        /// <summary>
        /// Same pattern as the outer reactive power handlers: notify first, then refresh the soft
        /// limits, labels and curve.
        /// </summary>
        private void numericUpDownReactivePowerNominalMax_ValueChanged(object sender, EventArgs e)
        {
            OnReactivePowerNominalMaxChanged();
            UpdateControls();
        }

        private void numericUpDownReactivePowerNominalMin_ValueChanged(object sender, EventArgs e)
        {
            OnReactivePowerNominalMinChanged();
            UpdateControls();
        }

        /// <summary>
        /// UpdateControls does not read the lock values, so the call only refreshes the rest of the
        /// view.
        /// </summary>
        private void NumericUpDownLockInValueChanged(object sender, EventArgs e)
        {
            OnLockInPowerChanged();
            UpdateControls();
        }

        private void NumericUpDownLockOutValueChanged(object sender, EventArgs e)
        {
            OnLockOutPowerChanged();
            UpdateControls();
        }

        /// <summary>
        /// MinCosPhi affects neither the chart nor the reactive power limits, which depend on
        /// MaxDeltaCosPhi; UpdateControls reruns anyway.
        /// </summary>
        private void NumericUpDownMinCosPhiValueChanged(object sender, EventArgs e)
        {
            OnMinCosPhiChanged();
            UpdateControls();
        }

        private void NumericUpDownDelayTimeValueChanged(object sender, EventArgs e)
        {
            OnDelayTimeChanged();
            UpdateControls();
        }

        private void NumericUpDownDelayReactionTimeValueChanged(object sender, EventArgs e)
        {
            OnDelayReactionTimeChanged();
            UpdateControls();
        }

        /// <summary>
        /// Only forwards the notification, and subscribers read Valid to get the combined state.
        /// </summary>
        private void NumericUpDownValidChanged(object sender, EventArgs e)
        {
            OnValidChanged();
        }
        
        private void checkBoxUseLockInOutOutPower_CheckedChanged(object sender, EventArgs e)
        {
            // When switched on, null is forbidden and the defaults of 20 % and 5 % are written.
            // When switched off, null is allowed first so the NaN assignments can empty both
            // spinners. Labels 14–17 are shown and hidden together with the two spinners.
            if (checkBoxUseLockInOutOutPower.Checked)
            {
                numericUpDownLockIn.AllowNullValue = false;
                numericUpDownLockOut.AllowNullValue = false;
                LockInPower = 0.2;
                LockOutPower = 0.05;
                numericUpDownLockIn.Visible = true;
                numericUpDownLockOut.Visible = true;
                label14.Visible = true;
                label15.Visible = true;
                label16.Visible = true;
                label17.Visible = true;
            }
            else
            {
                numericUpDownLockIn.AllowNullValue = true;
                numericUpDownLockOut.AllowNullValue = true;
                LockInPower = double.NaN;
                LockOutPower = double.NaN;
                numericUpDownLockIn.Visible = false;
                numericUpDownLockOut.Visible = false;
                label14.Visible = false;
                label15.Visible = false;
                label16.Visible = false;
                label17.Visible = false;
            }
        }
        
        /// <summary>
        /// Shades each deadband as the band between the curve and a copy shifted along the voltage
        /// axis by the deadband. The deadband is a per-unit value, so 2 % shifts by 0.02. The copy
        /// moves left for the negative deadband and right for the positive one. Nothing is drawn
        /// for a zero deadband.
        /// </summary>
        private void PaintDeadband(Graphics graphics)
        {
            // Shortcuts for the chart area and its axes. Every vertex below is converted from
            // voltage and reactive power values to pixels through them.
            var area = chartCharacteristic.ChartAreas[0];
            var ax = area.AxisX;
            var ay = area.AxisY;

            // Outlines use alpha 200 and hatches alpha 80, so each hatch stays fainter than its
            // border. Red marks the positive band and cyan the negative one.
            var bdPosColor = Color.FromArgb(200, Color.Red);
            var bdPosColorHatch = Color.FromArgb(80, Color.Red);
            var bdNegColor = Color.FromArgb(200, Color.Cyan);
            var bdNegColorHatch = Color.FromArgb(80, Color.Cyan);

            // The clip rectangle is spanned by the pixel positions of the four axis ends, so it
            // follows the axis range set by UpdateControls, VoltageMin and VoltageMax.
            graphics.SetClip(new RectangleF((float)ax.ValueToPixelPosition(ax.Minimum),
                                             (float)ay.ValueToPixelPosition(ay.Minimum),
                                             (float)ax.ValueToPixelPosition(ax.Maximum) - (float)ax.ValueToPixelPosition(ax.Minimum),
                                             (float)ay.ValueToPixelPosition(ay.Maximum) - (float)ay.ValueToPixelPosition(ay.Minimum)));

            // Draws three quadrilaterals, one per segment between Voltage1, VoltageNormal1,
            // VoltageNormal2 and Voltage2. The flat parts outside Voltage1 and Voltage2 are not
            // shaded.
            if (NegativeDeadband > 0)
            {
                // The hatch background is transparent, so the curve and grid stay visible between
                // the stripes.
                using (var brush = new HatchBrush(HatchStyle.DarkUpwardDiagonal, bdNegColorHatch, Color.Transparent))
                {
                    // Covers the segment from Voltage1 to VoltageNormal1 and its left-shifted
                    // copy. Example: NegativeDeadband 0.02 with VoltageNormal1 0.95 puts the
                    // copied corner at 0.93.
                    graphics.FillPolygon(brush, new PointF[] {
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)), 
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)), 
                                             new PointF((float)ax.ValueToPixelPosition(Voltage1 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerMax)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage1),(float)ay.ValueToPixelPosition(ReactivePowerMax))
                                                 });
                    // Covers the middle segment between VoltageNormal1 and VoltageNormal2.
                    graphics.FillPolygon(brush, new PointF[] {
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)), 
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)), 
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax))
                                                 });
                    // Covers the segment from VoltageNormal2 to Voltage2.
                    graphics.FillPolygon(brush, new PointF[] {
                                             new PointF((float)ax.ValueToPixelPosition(Voltage2),(float)ay.ValueToPixelPosition(ReactivePowerMin)), 
                                             new PointF((float)ax.ValueToPixelPosition(Voltage2 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerMin)), 
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin))
                                                 });
                }

                // The using block disposes the main pen. penShadow is a separate clone and is
                // disposed by hand after drawing.
                using (var pen = new Pen(bdNegColor, 2))
                {
                    // The pen is cloned before its caps are set, so the shadow pen keeps plain
                    // caps and only the main pen gets the round start and the arrow end.
                    var penShadow = (Pen)pen.Clone();
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.ArrowAnchor;
                    // The AdjustableArrowCap arguments give an arrow head 3 wide and 3 high that
                    // is not filled.
                    pen.CustomEndCap = new AdjustableArrowCap(3, 3, false);

                    pen.DashStyle = DashStyle.Solid;

                    // The shifted outline runs from Voltage2 back to Voltage1, so the arrow ends
                    // at the low-voltage side.
                    graphics.DrawDashedLines(pen, penShadow, 15, 0, new PointF((float)ax.ValueToPixelPosition(Voltage2),(float)ay.ValueToPixelPosition(ReactivePowerMin)), 
                                             new PointF((float)ax.ValueToPixelPosition(Voltage2 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerMin)), 
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage1 - NegativeDeadband),(float)ay.ValueToPixelPosition(ReactivePowerMax)));
                    penShadow.Dispose();
                }
            }

            // Example: PositiveDeadband 0.02 with Voltage1 0.92 shifts that corner to 0.94, so the
            // band lies to the right of the curve.
            if (PositiveDeadband > 0)
            {
                using (var brush = new HatchBrush(HatchStyle.DarkUpwardDiagonal, bdPosColorHatch, Color.Transparent))
                {
                    // Segment from Voltage1 to VoltageNormal1. In this block the middle segment is
                    // filled last rather than second.
                    graphics.FillPolygon(brush, new PointF[] {
                                             new PointF((float)ax.ValueToPixelPosition(Voltage1),(float)ay.ValueToPixelPosition(ReactivePowerMax)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage1 + PositiveDeadband),(float)ay.ValueToPixelPosition(ReactivePowerMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1 + PositiveDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax))
                                                 });
                    // Segment from VoltageNormal2 to Voltage2.
                    graphics.FillPolygon(brush, new PointF[] {
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2 + PositiveDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage2 + PositiveDeadband),(float)ay.ValueToPixelPosition(ReactivePowerMin)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage2),(float)ay.ValueToPixelPosition(ReactivePowerMin))
                                                 });
                    // Middle segment between VoltageNormal1 and VoltageNormal2.
                    graphics.FillPolygon(brush, new PointF[] {
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1 + PositiveDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2 + PositiveDeadband),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2),(float)ay.ValueToPixelPosition(ReactivePowerNominalMin))
                                                 });
                }

                using (var pen = new Pen(bdPosColor, 2))
                {
                    var penShadow = (Pen)pen.Clone();
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.ArrowAnchor;
                    pen.CustomEndCap = new AdjustableArrowCap(3, 3, false);

                    pen.DashStyle = DashStyle.Solid;

                    // The shifted outline runs from Voltage1 to Voltage2, so the arrow ends at the
                    // high-voltage side.
                    graphics.DrawDashedLines(pen, penShadow, 15, 0, new PointF((float)ax.ValueToPixelPosition(Voltage1), (float)ay.ValueToPixelPosition(ReactivePowerMax)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage1 + PositiveDeadband), (float)ay.ValueToPixelPosition(ReactivePowerMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal1 + PositiveDeadband), (float)ay.ValueToPixelPosition(ReactivePowerNominalMax)),
                                             new PointF((float)ax.ValueToPixelPosition(VoltageNormal2 + PositiveDeadband), (float)ay.ValueToPixelPosition(ReactivePowerNominalMin)),
                                             new PointF((float)ax.ValueToPixelPosition(Voltage2 + PositiveDeadband), (float)ay.ValueToPixelPosition(ReactivePowerMin)));
                    penShadow.Dispose();
                    
                }
            }
            // Removes the clip set above from the Graphics handed in by the Paint event.
            graphics.ResetClip();
        }

        /// <summary>
        /// Deadbands are read only by PaintDeadband and by Valid, not by the limits, labels or
        /// points that UpdateControls derives.
        /// </summary>
        private void numericUpDownNegativeDeadband_ValueChanged(object sender, EventArgs e)
        {
            OnNegativeDeadbandChanged();
            UpdateControls();
        }

        private void numericUpDownPositiveDeadband_ValueChanged(object sender, EventArgs e)
        {
            OnPositiveDeadbandChanged();
            UpdateControls();
        }
        /// <summary>
        /// The hold flag is not read by UpdateControls, so the call only refreshes the rest of the
        /// view.
        /// </summary>
        private void checkBoxHoldReactivePower_CheckedChanged(object sender, EventArgs e)
        {
            OnHoldReactivePowerOnVoltageReturnChanged();
            UpdateControls();
        }

        /// <summary>
        /// The deadband shading is redrawn every time the chart paints. It therefore follows axis
        /// and value changes without being stored in the chart.
        /// </summary>
        private void chartCharacteristic_Paint(object sender, PaintEventArgs e)
        {
            PaintDeadband(e.Graphics);
        }
        #endregion
        
        /// <summary>
        /// The K factor feeds neither the chart nor any soft limit, so UpdateControls here only
        /// refreshes the rest of the view.
        /// </summary>
        private void NumericUpDownKFactorValueChanged(object sender, EventArgs e)
        {
            OnKFactorChanged();
            UpdateControls();
        }

        #region Component Designer generated code

        /// <summary>
        /// Dispose releases this container only when disposing is true and the field is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds ReactivePowerMin in percent, with two decimals and 0.5 steps. Its hard range is
        /// −100 to 0, and its designer value is −43.59.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownReactivePowerMin;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Backs VoltageNormal2 in percent, with a hard maximum of 200 and a designer value of 108.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownV1s;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Holds ReactivePowerMax in percent, with two decimals and 0.5 steps, and a designer value
        /// of 43.59.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownReactivePowerMax;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Backs VoltageNormal1 in percent, with a designer value of 92.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownV1i;
        /// <summary>
        /// Holds one chart area, one six-point line series and six text annotations. UpdateControls
        /// and PaintDeadband address them by index 0 and by annotation indices 0–5.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCharacteristic;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Backs Voltage2 in percent, with a designer value of 110.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownV2s;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Backs Voltage1 in percent, with a designer value of 90.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownV2i;
        /// <summary>
        /// label14 to label17 are shown and hidden together with the lock spinners by the
        /// lock-in/out check box handler.
        /// </summary>
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Lock-out in percent, with a soft range of 0–5, a hard maximum of 200 and a designer
        /// value of 5.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownLockOut;
        /// <summary>
        /// Lock-in in percent, with a soft range of 10–100 and a hard maximum of 200. It may be
        /// empty only while lock-in/out is off.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownLockIn;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelReactivePowerMin;
        private System.Windows.Forms.Label labelReactivePowerMax;
        /// <summary>
        /// Holds the cos φ ratio itself, with three decimals, 0.01 steps and a hard maximum of 1.
        /// MaxDeltaCosPhi sets its soft minimum.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownMinCosPhi;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// Checked at design time, so lock-in/out starts on with the spinners at 20 and 5.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUseLockInOutOutPower;
        /// <summary>
        /// Written by UpdateControls with cos φ at Smax for ReactivePowerMax. The Min, NominalMax
        /// and NominalMin info labels follow the same pattern.
        /// </summary>
        private System.Windows.Forms.Label labelReactivePowerMaxCosPhiInfo;
        private System.Windows.Forms.Label labelReactivePowerMinCosPhiInfo;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Delay time, with a hard maximum of 60, a soft range of 1–60 and a designer value of 10.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownDelayTime;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Reaction delay, with a hard maximum of 30, a soft range of 0–30 and a designer value of
        /// 3.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownDelayReactionTime;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// Both deadband spinners hold whole percent, with a soft range of 0–10 and a designer
        /// value of 0.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownNegativeDeadband;
        private System.Windows.Forms.Label label23;
        private ImmediateNumericUpDown numericUpDownPositiveDeadband;
        /// <summary>
        /// Unchecked at design time, since the designer never sets Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxHoldReactivePower;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// K factor in percent, with a hard minimum of −100 and a soft range of ±100. Its validity
        /// is not wired to ValidChanged.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownKFactor;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label labelReactivePowerNominalMinCosPhiInfo;
        /// <summary>
        /// Text is switched between the localized over- and under-excited strings by the sign of
        /// ReactivePowerNominalMin in UpdateControls.
        /// </summary>
        private System.Windows.Forms.Label labelReactivePowerNominalMin;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        /// <summary>
        /// Both nominal spinners hold percent, with two decimals, 0.5 steps, a hard minimum of −100
        /// and a designer value of 0.
        /// </summary>
        private ImmediateNumericUpDown numericUpDownReactivePowerNominalMin;
        private System.Windows.Forms.Label labelReactivePowerNominalMaxCosPhiInfo;
        /// <summary>
        /// Text follows the sign of ReactivePowerNominalMax, with zero shown as over-excited.
        /// </summary>
        private System.Windows.Forms.Label labelReactivePowerNominalMax;
        private System.Windows.Forms.Label label30;
        private ImmediateNumericUpDown numericUpDownReactivePowerNominalMax;
        private System.Windows.Forms.Label label31;

        /// <summary>
        /// The designer container is disposed only on a Dispose call with disposing set to true;
        /// the base class then releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Annotations are added in the order over-excited, under-excited, then U1–U4, which gives
        /// the indices 0–5 used in UpdateControls. The six design-time points are replaced on the
        /// first UpdateControls.
        /// </summary>
        private void InitializeComponent()
        {
            var textAnnotationOverExcited = new TextAnnotation();
            var textAnnotationUnderExcited = new TextAnnotation();
            var textAnnotationU1 = new TextAnnotation();
            var textAnnotationU2 = new TextAnnotation();
            var textAnnotationU3 = new TextAnnotation();
            var textAnnotationU4 = new TextAnnotation();
            var chartAreaCharacteristic = new ChartArea();
            var seriesCharacteristic = new Series();
            var dataPoint1 = new DataPoint(0.9D, 0.4359D);
            var dataPoint2 = new DataPoint(0.92D, 0.4359D);
            var dataPoint3 = new DataPoint(0.95D, 0D);
            var dataPoint4 = new DataPoint(1.05D, 0D);
            var dataPoint5 = new DataPoint(1.08D, -0.4359D);
            var dataPoint6 = new DataPoint(1.1D, -0.4359D);
            var resources = new ComponentResourceManager(typeof(PowerControlFixedQUCharacteristicControl));
            label7 = new System.Windows.Forms.Label();
            labelReactivePowerMin = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            numericUpDownV2s = new ImmediateNumericUpDown();
            label9 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            numericUpDownReactivePowerMin = new ImmediateNumericUpDown();
            label4 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            numericUpDownV1s = new ImmediateNumericUpDown();
            labelReactivePowerMinCosPhiInfo = new System.Windows.Forms.Label();
            labelReactivePowerMaxCosPhiInfo = new System.Windows.Forms.Label();
            labelReactivePowerMax = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            numericUpDownV2i = new ImmediateNumericUpDown();
            label8 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            numericUpDownReactivePowerMax = new ImmediateNumericUpDown();
            label3 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            numericUpDownV1i = new ImmediateNumericUpDown();
            chartCharacteristic = new Chart();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            numericUpDownLockIn = new ImmediateNumericUpDown();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            numericUpDownLockOut = new ImmediateNumericUpDown();
            label19 = new System.Windows.Forms.Label();
            numericUpDownDelayTime = new ImmediateNumericUpDown();
            label20 = new System.Windows.Forms.Label();
            checkBoxUseLockInOutOutPower = new System.Windows.Forms.CheckBox();
            numericUpDownMinCosPhi = new ImmediateNumericUpDown();
            label18 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            numericUpDownDelayReactionTime = new ImmediateNumericUpDown();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            numericUpDownPositiveDeadband = new ImmediateNumericUpDown();
            numericUpDownNegativeDeadband = new ImmediateNumericUpDown();
            label24 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            checkBoxHoldReactivePower = new System.Windows.Forms.CheckBox();
            label28 = new System.Windows.Forms.Label();
            numericUpDownKFactor = new ImmediateNumericUpDown();
            label29 = new System.Windows.Forms.Label();
            labelReactivePowerNominalMaxCosPhiInfo = new System.Windows.Forms.Label();
            labelReactivePowerNominalMax = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            numericUpDownReactivePowerNominalMax = new ImmediateNumericUpDown();
            label31 = new System.Windows.Forms.Label();
            labelReactivePowerNominalMinCosPhiInfo = new System.Windows.Forms.Label();
            labelReactivePowerNominalMin = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            numericUpDownReactivePowerNominalMin = new ImmediateNumericUpDown();
            groupBoxTitle.SuspendLayout();
            ((ISupportInitialize)numericUpDownV2s).BeginInit();
            ((ISupportInitialize)numericUpDownReactivePowerMin).BeginInit();
            ((ISupportInitialize)numericUpDownV1s).BeginInit();
            ((ISupportInitialize)numericUpDownV2i).BeginInit();
            ((ISupportInitialize)numericUpDownReactivePowerMax).BeginInit();
            ((ISupportInitialize)numericUpDownV1i).BeginInit();
            ((ISupportInitialize)chartCharacteristic).BeginInit();
            ((ISupportInitialize)numericUpDownLockIn).BeginInit();
            ((ISupportInitialize)numericUpDownLockOut).BeginInit();
            ((ISupportInitialize)numericUpDownDelayTime).BeginInit();
            ((ISupportInitialize)numericUpDownMinCosPhi).BeginInit();
            ((ISupportInitialize)numericUpDownDelayReactionTime).BeginInit();
            ((ISupportInitialize)numericUpDownPositiveDeadband).BeginInit();
            ((ISupportInitialize)numericUpDownNegativeDeadband).BeginInit();
            ((ISupportInitialize)numericUpDownKFactor).BeginInit();
            ((ISupportInitialize)numericUpDownReactivePowerNominalMax).BeginInit();
            ((ISupportInitialize)numericUpDownReactivePowerNominalMin).BeginInit();
            SuspendLayout();
            // 
            // groupBoxTitle
            // 
            groupBoxTitle.Controls.Add(labelReactivePowerNominalMinCosPhiInfo);
            groupBoxTitle.Controls.Add(labelReactivePowerNominalMin);
            groupBoxTitle.Controls.Add(label34);
            groupBoxTitle.Controls.Add(label35);
            groupBoxTitle.Controls.Add(numericUpDownReactivePowerNominalMin);
            groupBoxTitle.Controls.Add(labelReactivePowerNominalMaxCosPhiInfo);
            groupBoxTitle.Controls.Add(labelReactivePowerNominalMax);
            groupBoxTitle.Controls.Add(label30);
            groupBoxTitle.Controls.Add(numericUpDownReactivePowerNominalMax);
            groupBoxTitle.Controls.Add(label31);
            groupBoxTitle.Controls.Add(label28);
            groupBoxTitle.Controls.Add(numericUpDownKFactor);
            groupBoxTitle.Controls.Add(label29);
            groupBoxTitle.Controls.Add(checkBoxHoldReactivePower);
            groupBoxTitle.Controls.Add(label27);
            groupBoxTitle.Controls.Add(label24);
            groupBoxTitle.Controls.Add(numericUpDownNegativeDeadband);
            groupBoxTitle.Controls.Add(label23);
            groupBoxTitle.Controls.Add(numericUpDownPositiveDeadband);
            groupBoxTitle.Controls.Add(label21);
            groupBoxTitle.Controls.Add(numericUpDownDelayReactionTime);
            groupBoxTitle.Controls.Add(label22);
            groupBoxTitle.Controls.Add(label19);
            groupBoxTitle.Controls.Add(numericUpDownDelayTime);
            groupBoxTitle.Controls.Add(labelReactivePowerMinCosPhiInfo);
            groupBoxTitle.Controls.Add(label20);
            groupBoxTitle.Controls.Add(checkBoxUseLockInOutOutPower);
            groupBoxTitle.Controls.Add(labelReactivePowerMaxCosPhiInfo);
            groupBoxTitle.Controls.Add(numericUpDownMinCosPhi);
            groupBoxTitle.Controls.Add(label7);
            groupBoxTitle.Controls.Add(label18);
            groupBoxTitle.Controls.Add(labelReactivePowerMin);
            groupBoxTitle.Controls.Add(label14);
            groupBoxTitle.Controls.Add(label15);
            groupBoxTitle.Controls.Add(labelReactivePowerMax);
            groupBoxTitle.Controls.Add(numericUpDownLockOut);
            groupBoxTitle.Controls.Add(chartCharacteristic);
            groupBoxTitle.Controls.Add(numericUpDownLockIn);
            groupBoxTitle.Controls.Add(label12);
            groupBoxTitle.Controls.Add(label17);
            groupBoxTitle.Controls.Add(label11);
            groupBoxTitle.Controls.Add(label16);
            groupBoxTitle.Controls.Add(label10);
            groupBoxTitle.Controls.Add(numericUpDownV1i);
            groupBoxTitle.Controls.Add(label13);
            groupBoxTitle.Controls.Add(label2);
            groupBoxTitle.Controls.Add(numericUpDownV1s);
            groupBoxTitle.Controls.Add(numericUpDownV2s);
            groupBoxTitle.Controls.Add(label6);
            groupBoxTitle.Controls.Add(numericUpDownV2i);
            groupBoxTitle.Controls.Add(label3);
            groupBoxTitle.Controls.Add(label9);
            groupBoxTitle.Controls.Add(label4);
            groupBoxTitle.Controls.Add(label8);
            groupBoxTitle.Controls.Add(numericUpDownReactivePowerMax);
            groupBoxTitle.Controls.Add(label1);
            groupBoxTitle.Controls.Add(numericUpDownReactivePowerMin);
            groupBoxTitle.Controls.Add(label5);
            resources.ApplyResources(groupBoxTitle, "groupBoxTitle");
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // labelReactivePowerMin
            // 
            resources.ApplyResources(labelReactivePowerMin, "labelReactivePowerMin");
            labelReactivePowerMin.Name = "labelReactivePowerMin";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // numericUpDownV2s
            // 
            numericUpDownV2s.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownV2s, "numericUpDownV2s");
            numericUpDownV2s.Maximum = 200m;
            numericUpDownV2s.Name = "numericUpDownV2s";
            numericUpDownV2s.SoftMaximum = 200m;
            numericUpDownV2s.SoftMinimum = 0m;
            numericUpDownV2s.Value = 110m;
            numericUpDownV2s.ValidChanged += NumericUpDownValidChanged;
            numericUpDownV2s.ValueChanged += NumericUpDownV2sValueChanged;
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // numericUpDownReactivePowerMin
            // 
            numericUpDownReactivePowerMin.DecimalPlaces = 2;
            resources.ApplyResources(numericUpDownReactivePowerMin, "numericUpDownReactivePowerMin");
            numericUpDownReactivePowerMin.Increment = 0.5m;
            numericUpDownReactivePowerMin.Maximum = 0m;
            numericUpDownReactivePowerMin.Minimum = -100m;
            numericUpDownReactivePowerMin.Name = "numericUpDownReactivePowerMin";
            numericUpDownReactivePowerMin.SoftMaximum = 0m;
            numericUpDownReactivePowerMin.SoftMinimum = -100m;
            numericUpDownReactivePowerMin.Value = -43.59m;
            numericUpDownReactivePowerMin.ValidChanged += NumericUpDownValidChanged;
            numericUpDownReactivePowerMin.ValueChanged += NumericUpDownReactivePowerMinValueChanged;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // numericUpDownV1s
            // 
            numericUpDownV1s.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownV1s, "numericUpDownV1s");
            numericUpDownV1s.Maximum = 200m;
            numericUpDownV1s.Name = "numericUpDownV1s";
            numericUpDownV1s.SoftMaximum = 200m;
            numericUpDownV1s.SoftMinimum = 0m;
            numericUpDownV1s.Value = 108m;
            numericUpDownV1s.ValidChanged += NumericUpDownValidChanged;
            numericUpDownV1s.ValueChanged += NumericUpDownV1sValueChanged;
            // 
            // labelReactivePowerMinCosPhiInfo
            // 
            resources.ApplyResources(labelReactivePowerMinCosPhiInfo, "labelReactivePowerMinCosPhiInfo");
            labelReactivePowerMinCosPhiInfo.Name = "labelReactivePowerMinCosPhiInfo";
            // 
            // labelReactivePowerMaxCosPhiInfo
            // 
            resources.ApplyResources(labelReactivePowerMaxCosPhiInfo, "labelReactivePowerMaxCosPhiInfo");
            labelReactivePowerMaxCosPhiInfo.Name = "labelReactivePowerMaxCosPhiInfo";
            // 
            // labelReactivePowerMax
            // 
            resources.ApplyResources(labelReactivePowerMax, "labelReactivePowerMax");
            labelReactivePowerMax.Name = "labelReactivePowerMax";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(label11, "label11");
            label11.Name = "label11";
            // 
            // numericUpDownV2i
            // 
            numericUpDownV2i.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownV2i, "numericUpDownV2i");
            numericUpDownV2i.Maximum = 200m;
            numericUpDownV2i.Name = "numericUpDownV2i";
            numericUpDownV2i.SoftMaximum = 200m;
            numericUpDownV2i.SoftMinimum = 0m;
            numericUpDownV2i.Value = 90m;
            numericUpDownV2i.ValidChanged += NumericUpDownValidChanged;
            numericUpDownV2i.ValueChanged += NumericUpDownV2iValueChanged;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // numericUpDownReactivePowerMax
            // 
            numericUpDownReactivePowerMax.DecimalPlaces = 2;
            resources.ApplyResources(numericUpDownReactivePowerMax, "numericUpDownReactivePowerMax");
            numericUpDownReactivePowerMax.Increment = 0.5m;
            numericUpDownReactivePowerMax.Name = "numericUpDownReactivePowerMax";
            numericUpDownReactivePowerMax.SoftMaximum = 100m;
            numericUpDownReactivePowerMax.SoftMinimum = 0m;
            numericUpDownReactivePowerMax.Value = 43.59m;
            numericUpDownReactivePowerMax.ValidChanged += NumericUpDownValidChanged;
            numericUpDownReactivePowerMax.ValueChanged += NumericUpDownReactivePowerMaxValueChanged;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // numericUpDownV1i
            // 
            numericUpDownV1i.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownV1i, "numericUpDownV1i");
            numericUpDownV1i.Maximum = 200m;
            numericUpDownV1i.Name = "numericUpDownV1i";
            numericUpDownV1i.SoftMaximum = 200m;
            numericUpDownV1i.SoftMinimum = 0m;
            numericUpDownV1i.Value = 92m;
            numericUpDownV1i.ValidChanged += NumericUpDownValidChanged;
            numericUpDownV1i.ValueChanged += NumericUpDownV1iValueChanged;
            // 
            // chartCharacteristic
            // 
            textAnnotationOverExcited.AnchorAlignment = ContentAlignment.TopLeft;
            textAnnotationOverExcited.AnchorX = 1D;
            textAnnotationOverExcited.AnchorY = 0.5D;
            textAnnotationOverExcited.AxisXName = "chartAreaCharacteristic\\rX";
            textAnnotationOverExcited.Name = "TextAnnotation1";
            textAnnotationOverExcited.Text = Localization.OverExcited;
            textAnnotationOverExcited.YAxisName = "chartAreaCharacteristic\\rY";
            textAnnotationUnderExcited.AnchorAlignment = ContentAlignment.BottomRight;
            textAnnotationUnderExcited.AnchorX = 1D;
            textAnnotationUnderExcited.AnchorY = -0.5D;
            textAnnotationUnderExcited.AxisXName = "chartAreaCharacteristic\\rX";
            textAnnotationUnderExcited.Name = "TextAnnotation2";
            textAnnotationUnderExcited.Text = Localization.UnderExcited;
            textAnnotationUnderExcited.YAxisName = "chartAreaCharacteristic\\rY";
            textAnnotationU1.AnchorDataPointName = "seriesCharacteristic\\r1";
            textAnnotationU1.Name = "TextAnnotation3";
            textAnnotationU1.Text = "U1";
            textAnnotationU2.AnchorDataPointName = "seriesCharacteristic\\r2";
            textAnnotationU2.Name = "TextAnnotation4";
            textAnnotationU2.Text = "U2";
            textAnnotationU3.AnchorDataPointName = "seriesCharacteristic\\r3";
            textAnnotationU3.Name = "TextAnnotation5";
            textAnnotationU3.Text = "U3";
            textAnnotationU4.AnchorDataPointName = "seriesCharacteristic\\r4";
            textAnnotationU4.Name = "TextAnnotation6";
            textAnnotationU4.Text = "U4";
            chartCharacteristic.Annotations.Add(textAnnotationOverExcited);
            chartCharacteristic.Annotations.Add(textAnnotationUnderExcited);
            chartCharacteristic.Annotations.Add(textAnnotationU1);
            chartCharacteristic.Annotations.Add(textAnnotationU2);
            chartCharacteristic.Annotations.Add(textAnnotationU3);
            chartCharacteristic.Annotations.Add(textAnnotationU4);
            chartCharacteristic.BackColor = Color.Transparent;
            chartAreaCharacteristic.AxisX.ArrowStyle = AxisArrowStyle.Triangle;
            chartAreaCharacteristic.AxisX.Interval = 0.05D;
            chartAreaCharacteristic.AxisX.IsLabelAutoFit = false;
            chartAreaCharacteristic.AxisX.LabelStyle.Angle = -30;
            chartAreaCharacteristic.AxisX.LabelStyle.Format = "p0";
            chartAreaCharacteristic.AxisX.MajorGrid.Interval = 0.05D;
            chartAreaCharacteristic.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartAreaCharacteristic.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartAreaCharacteristic.AxisX.MajorTickMark.Interval = 0.05D;
            chartAreaCharacteristic.AxisX.Maximum = 1.1D;
            chartAreaCharacteristic.AxisX.Minimum = 0.9D;
            chartAreaCharacteristic.AxisX.MinorGrid.Interval = 0.01D;
            chartAreaCharacteristic.AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartAreaCharacteristic.AxisX.MinorTickMark.Enabled = true;
            chartAreaCharacteristic.AxisX.MinorTickMark.Interval = 0.01D;
            chartAreaCharacteristic.AxisX.Title = "U/Un";
            chartAreaCharacteristic.AxisY.ArrowStyle = AxisArrowStyle.Triangle;
            chartAreaCharacteristic.AxisY.Interval = 0.1D;
            chartAreaCharacteristic.AxisY.IsLabelAutoFit = false;
            chartAreaCharacteristic.AxisY.IsStartedFromZero = false;
            chartAreaCharacteristic.AxisY.LabelStyle.Format = "p0";
            chartAreaCharacteristic.AxisY.LineDashStyle = ChartDashStyle.Dot;
            chartAreaCharacteristic.AxisY.MajorGrid.Interval = 0.1D;
            chartAreaCharacteristic.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartAreaCharacteristic.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartAreaCharacteristic.AxisY.MajorTickMark.Interval = 0.1D;
            chartAreaCharacteristic.AxisY.Maximum = 0.5D;
            chartAreaCharacteristic.AxisY.Minimum = -0.5D;
            chartAreaCharacteristic.AxisY.MinorGrid.Interval = 0.05D;
            chartAreaCharacteristic.AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartAreaCharacteristic.AxisY.MinorTickMark.Enabled = true;
            chartAreaCharacteristic.AxisY.MinorTickMark.Interval = 0.05D;
            chartAreaCharacteristic.AxisY.Title = "Relative Q";
            chartAreaCharacteristic.Name = "chartAreaCharacteristic";
            chartCharacteristic.ChartAreas.Add(chartAreaCharacteristic);
            resources.ApplyResources(chartCharacteristic, "chartCharacteristic");
            chartCharacteristic.Name = "chartCharacteristic";
            seriesCharacteristic.BorderWidth = 2;
            seriesCharacteristic.ChartArea = "chartAreaCharacteristic";
            seriesCharacteristic.ChartType = SeriesChartType.Line;
            seriesCharacteristic.Color = Color.Green;
            seriesCharacteristic.Name = "seriesCharacteristic";
            seriesCharacteristic.Points.Add(dataPoint1);
            seriesCharacteristic.Points.Add(dataPoint2);
            seriesCharacteristic.Points.Add(dataPoint3);
            seriesCharacteristic.Points.Add(dataPoint4);
            seriesCharacteristic.Points.Add(dataPoint5);
            seriesCharacteristic.Points.Add(dataPoint6);
            chartCharacteristic.Series.Add(seriesCharacteristic);
            chartCharacteristic.Paint += chartCharacteristic_Paint;
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // numericUpDownLockIn
            // 
            numericUpDownLockIn.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownLockIn, "numericUpDownLockIn");
            numericUpDownLockIn.Maximum = 200m;
            numericUpDownLockIn.Name = "numericUpDownLockIn";
            numericUpDownLockIn.SoftMaximum = 100m;
            numericUpDownLockIn.SoftMinimum = 10m;
            numericUpDownLockIn.Value = 20m;
            numericUpDownLockIn.ValidChanged += NumericUpDownValidChanged;
            numericUpDownLockIn.ValueChanged += NumericUpDownLockInValueChanged;
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(label17, "label17");
            label17.Name = "label17";
            // 
            // numericUpDownLockOut
            // 
            numericUpDownLockOut.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownLockOut, "numericUpDownLockOut");
            numericUpDownLockOut.Maximum = 200m;
            numericUpDownLockOut.Name = "numericUpDownLockOut";
            numericUpDownLockOut.SoftMaximum = 5m;
            numericUpDownLockOut.SoftMinimum = 0m;
            numericUpDownLockOut.Value = 5m;
            numericUpDownLockOut.ValidChanged += NumericUpDownValidChanged;
            numericUpDownLockOut.ValueChanged += NumericUpDownLockOutValueChanged;
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // numericUpDownDelayTime
            // 
            numericUpDownDelayTime.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownDelayTime, "numericUpDownDelayTime");
            numericUpDownDelayTime.Maximum = 60m;
            numericUpDownDelayTime.Name = "numericUpDownDelayTime";
            numericUpDownDelayTime.SoftMaximum = 60m;
            numericUpDownDelayTime.SoftMinimum = 1m;
            numericUpDownDelayTime.Value = 10m;
            numericUpDownDelayTime.ValidChanged += NumericUpDownValidChanged;
            numericUpDownDelayTime.ValueChanged += NumericUpDownDelayTimeValueChanged;
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            // 
            // checkBoxUseLockInOutOutPower
            // 
            resources.ApplyResources(checkBoxUseLockInOutOutPower, "checkBoxUseLockInOutOutPower");
            checkBoxUseLockInOutOutPower.Checked = true;
            checkBoxUseLockInOutOutPower.CheckState = CheckState.Checked;
            checkBoxUseLockInOutOutPower.Name = "checkBoxUseLockInOutOutPower";
            checkBoxUseLockInOutOutPower.UseVisualStyleBackColor = true;
            checkBoxUseLockInOutOutPower.CheckedChanged += checkBoxUseLockInOutOutPower_CheckedChanged;
            // 
            // numericUpDownMinCosPhi
            // 
            numericUpDownMinCosPhi.BackColor = SystemColors.Window;
            numericUpDownMinCosPhi.DecimalPlaces = 3;
            resources.ApplyResources(numericUpDownMinCosPhi, "numericUpDownMinCosPhi");
            numericUpDownMinCosPhi.Increment = 0.01m;
            numericUpDownMinCosPhi.Maximum = 1m;
            numericUpDownMinCosPhi.Name = "numericUpDownMinCosPhi";
            numericUpDownMinCosPhi.SoftMaximum = 1m;
            numericUpDownMinCosPhi.SoftMinimum = 0m;
            numericUpDownMinCosPhi.Value = 0.950m;
            numericUpDownMinCosPhi.ValidChanged += NumericUpDownValidChanged;
            numericUpDownMinCosPhi.ValueChanged += NumericUpDownMinCosPhiValueChanged;
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // label21
            // 
            resources.ApplyResources(label21, "label21");
            label21.Name = "label21";
            // 
            // numericUpDownDelayReactionTime
            // 
            numericUpDownDelayReactionTime.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownDelayReactionTime, "numericUpDownDelayReactionTime");
            numericUpDownDelayReactionTime.Maximum = 30m;
            numericUpDownDelayReactionTime.Name = "numericUpDownDelayReactionTime";
            numericUpDownDelayReactionTime.SoftMaximum = 30m;
            numericUpDownDelayReactionTime.SoftMinimum = 0m;
            numericUpDownDelayReactionTime.Value = 3m;
            numericUpDownDelayReactionTime.ValidChanged += NumericUpDownValidChanged;
            numericUpDownDelayReactionTime.ValueChanged += NumericUpDownDelayReactionTimeValueChanged;
            // 
            // label22
            // 
            resources.ApplyResources(label22, "label22");
            label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            // 
            // numericUpDownPositiveDeadband
            // 
            numericUpDownPositiveDeadband.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownPositiveDeadband, "numericUpDownPositiveDeadband");
            numericUpDownPositiveDeadband.Name = "numericUpDownPositiveDeadband";
            numericUpDownPositiveDeadband.SoftMaximum = 10m;
            numericUpDownPositiveDeadband.SoftMinimum = 0m;
            numericUpDownPositiveDeadband.Value = 0m;
            numericUpDownPositiveDeadband.ValueChanged += numericUpDownPositiveDeadband_ValueChanged;
            numericUpDownPositiveDeadband.ValidChanged += NumericUpDownValidChanged;
            // 
            // numericUpDownNegativeDeadband
            // 
            numericUpDownNegativeDeadband.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownNegativeDeadband, "numericUpDownNegativeDeadband");
            numericUpDownNegativeDeadband.Name = "numericUpDownNegativeDeadband";
            numericUpDownNegativeDeadband.SoftMaximum = 10m;
            numericUpDownNegativeDeadband.SoftMinimum = 0m;
            numericUpDownNegativeDeadband.Value = 0m;
            numericUpDownNegativeDeadband.ValueChanged += numericUpDownNegativeDeadband_ValueChanged;
            numericUpDownNegativeDeadband.ValidChanged += NumericUpDownValidChanged;
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            // 
            // label27
            // 
            resources.ApplyResources(label27, "label27");
            label27.Name = "label27";
            // 
            // checkBoxHoldReactivePower
            // 
            resources.ApplyResources(checkBoxHoldReactivePower, "checkBoxHoldReactivePower");
            checkBoxHoldReactivePower.Name = "checkBoxHoldReactivePower";
            checkBoxHoldReactivePower.UseVisualStyleBackColor = true;
            checkBoxHoldReactivePower.CheckedChanged += checkBoxHoldReactivePower_CheckedChanged;
            // 
            // label28
            // 
            resources.ApplyResources(label28, "label28");
            label28.Name = "label28";
            // 
            // numericUpDownKFactor
            // 
            numericUpDownKFactor.BackColor = SystemColors.Window;
            resources.ApplyResources(numericUpDownKFactor, "numericUpDownKFactor");
            numericUpDownKFactor.Minimum = -100m;
            numericUpDownKFactor.Name = "numericUpDownKFactor";
            numericUpDownKFactor.SoftMaximum = 100m;
            numericUpDownKFactor.SoftMinimum = -100m;
            numericUpDownKFactor.Value = 0m;
            numericUpDownKFactor.ValueChanged += NumericUpDownKFactorValueChanged;
            // 
            // label29
            // 
            resources.ApplyResources(label29, "label29");
            label29.Name = "label29";
            // 
            // labelReactivePowerNominalMaxCosPhiInfo
            // 
            resources.ApplyResources(labelReactivePowerNominalMaxCosPhiInfo, "labelReactivePowerNominalMaxCosPhiInfo");
            labelReactivePowerNominalMaxCosPhiInfo.Name = "labelReactivePowerNominalMaxCosPhiInfo";
            // 
            // labelReactivePowerNominalMax
            // 
            resources.ApplyResources(labelReactivePowerNominalMax, "labelReactivePowerNominalMax");
            labelReactivePowerNominalMax.Name = "labelReactivePowerNominalMax";
            // 
            // label30
            // 
            resources.ApplyResources(label30, "label30");
            label30.Name = "label30";
            // 
            // numericUpDownReactivePowerNominalMax
            // 
            numericUpDownReactivePowerNominalMax.DecimalPlaces = 2;
            resources.ApplyResources(numericUpDownReactivePowerNominalMax, "numericUpDownReactivePowerNominalMax");
            numericUpDownReactivePowerNominalMax.Increment = 0.5m;
            numericUpDownReactivePowerNominalMax.Minimum = -100m;
            numericUpDownReactivePowerNominalMax.Name = "numericUpDownReactivePowerNominalMax";
            numericUpDownReactivePowerNominalMax.SoftMaximum = 100m;
            numericUpDownReactivePowerNominalMax.SoftMinimum = -100m;
            numericUpDownReactivePowerNominalMax.Value = 0.00m;
            numericUpDownReactivePowerNominalMax.ValueChanged += numericUpDownReactivePowerNominalMax_ValueChanged;
            numericUpDownReactivePowerNominalMax.ValidChanged += NumericUpDownValidChanged;
            // 
            // label31
            // 
            resources.ApplyResources(label31, "label31");
            label31.Name = "label31";
            // 
            // labelReactivePowerNominalMinCosPhiInfo
            // 
            resources.ApplyResources(labelReactivePowerNominalMinCosPhiInfo, "labelReactivePowerNominalMinCosPhiInfo");
            labelReactivePowerNominalMinCosPhiInfo.Name = "labelReactivePowerNominalMinCosPhiInfo";
            // 
            // labelReactivePowerNominalMin
            // 
            resources.ApplyResources(labelReactivePowerNominalMin, "labelReactivePowerNominalMin");
            labelReactivePowerNominalMin.Name = "labelReactivePowerNominalMin";
            // 
            // label34
            // 
            resources.ApplyResources(label34, "label34");
            label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(label35, "label35");
            label35.Name = "label35";
            // 
            // numericUpDownReactivePowerNominalMin
            // 
            numericUpDownReactivePowerNominalMin.DecimalPlaces = 2;
            resources.ApplyResources(numericUpDownReactivePowerNominalMin, "numericUpDownReactivePowerNominalMin");
            numericUpDownReactivePowerNominalMin.Increment = 0.5m;
            numericUpDownReactivePowerNominalMin.Minimum = -100m;
            numericUpDownReactivePowerNominalMin.Name = "numericUpDownReactivePowerNominalMin";
            numericUpDownReactivePowerNominalMin.SoftMaximum = 100m;
            numericUpDownReactivePowerNominalMin.SoftMinimum = -100m;
            numericUpDownReactivePowerNominalMin.Value = 0.00m;
            numericUpDownReactivePowerNominalMin.ValueChanged += numericUpDownReactivePowerNominalMin_ValueChanged;
            numericUpDownReactivePowerNominalMin.ValidChanged += NumericUpDownValidChanged;
            // 
            // PowerControlFixedQUCharacteristicControl
            // 
            Name = "PowerControlFixedQUCharacteristicControl";
            groupBoxTitle.ResumeLayout(false);
            groupBoxTitle.PerformLayout();
            ((ISupportInitialize)numericUpDownV2s).EndInit();
            ((ISupportInitialize)numericUpDownReactivePowerMin).EndInit();
            ((ISupportInitialize)numericUpDownV1s).EndInit();
            ((ISupportInitialize)numericUpDownV2i).EndInit();
            ((ISupportInitialize)numericUpDownReactivePowerMax).EndInit();
            ((ISupportInitialize)numericUpDownV1i).EndInit();
            ((ISupportInitialize)chartCharacteristic).EndInit();
            ((ISupportInitialize)numericUpDownLockIn).EndInit();
            ((ISupportInitialize)numericUpDownLockOut).EndInit();
            ((ISupportInitialize)numericUpDownDelayTime).EndInit();
            ((ISupportInitialize)numericUpDownMinCosPhi).EndInit();
            ((ISupportInitialize)numericUpDownDelayReactionTime).EndInit();
            ((ISupportInitialize)numericUpDownPositiveDeadband).EndInit();
            ((ISupportInitialize)numericUpDownNegativeDeadband).EndInit();
            ((ISupportInitialize)numericUpDownKFactor).EndInit();
            ((ISupportInitialize)numericUpDownReactivePowerNominalMax).EndInit();
            ((ISupportInitialize)numericUpDownReactivePowerNominalMin).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
