using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
#if WPF
using System.Windows.Forms.Integration;
#endif
using LANRONIX.Device.Contracts;
using LANRONIX.UI.Controls;
using LANRONIX.Wizard;

namespace LANRONIX.UI.Dialogs
{
    /// <summary>
    /// Edits one FixedReactivePower value. The combo box selects the mode, and _rpc always holds
    /// the value of the selected mode. The cos φ, Q and Q(U) editors are copied into _rpc through
    /// change events. The cos φ(P) and Q(P) WPF editors receive _rpc as their DataContext.
    /// </summary>
    internal class PowerControlFixedReferenceValueForm : Form
    {
        private readonly WizardLogic _wizardLogic;
        private FixedReactivePower _rpc = new FixedReactivePowerNone();
        private List<FixedReactivePower> _rpcDefaultValues = new List<FixedReactivePower>();
        private bool _updatingControls;

        private Label label1;
        private ComboBox comboBoxSource;
        private PowerControlFixedCosPhiControl powerControlFixedCosPhiControl;
        private PowerControlFixedQControl powerControlFixedQControl;
        private Button buttonCancel;
        private Button buttonOk;
        private PowerControlFixedQUCharacteristicControl powerControlFixedQUCharacteristicCei021Control;
#if WPF
        private ElementHost hostPowerControlFixedCosPhiPCharacteristicControl;
        private PowerControlFixedCosPhiPCharacteristicControl powerControlFixedCosPhiPCharacteristicControl;
        private ElementHost hostPowerControlFixedQPCharacteristicControl;
        private PowerControlFixedQPCharacteristicControl powerControlFixedQPCharacteristicControl;
#endif
        private System.ComponentModel.IContainer components = null;

        public PowerControlFixedReferenceValueForm(LightCore.IContainer container)
        {
            InitializeComponent();

            _wizardLogic = container.Resolve<WizardLogic>();
            
            // This runs after InitializeComponent, so the wizard data overrides the designer
            // defaults, such as the Allow* flags that the designer sets to true.
#if WPF
            powerControlFixedCosPhiPCharacteristicControl.IsSettlingTimeSupported = _wizardLogic.Data.IsSettlingTimeForCosPhiPCharacteristicSupported;
            powerControlFixedCosPhiPCharacteristicControl.IsLockInOutSupported = true;
#endif

            powerControlFixedQUCharacteristicCei021Control.AllowMaxQConfiguration = _wizardLogic.Data.AllowReactivePowerQuCharacteristicMaxQConfiguration;
            powerControlFixedQUCharacteristicCei021Control.AllowMinCosPhiConfiguration = _wizardLogic.Data.AllowReactivePowerQuCharacteristicMinCosPhiConfiguration;
            powerControlFixedQUCharacteristicCei021Control.AllowDelayTimeConfiguration = _wizardLogic.Data.AllowReactivePowerQuCharacteristicDelayTimeConfiguration;
            powerControlFixedQUCharacteristicCei021Control.AllowDelayReactionTimeConfiguration = _wizardLogic.Data.AllowReactivePowerQuCharacteristicDelayReactionTimeConfiguration;
            powerControlFixedQUCharacteristicCei021Control.AllowDeadbandConfiguration = _wizardLogic.Data.IsDeadbandForQuSupported;
            powerControlFixedQUCharacteristicCei021Control.AllowKFactorConfiguration = _wizardLogic.Data.IsKFactorForQuSupported;
            powerControlFixedQUCharacteristicCei021Control.AllowQNormalConfiguration = _wizardLogic.Data.IsQNormalForQuSupported;
            powerControlFixedQUCharacteristicCei021Control.MinCosPhi = _wizardLogic.Data.DefaultMinCosPhiForQu;
            powerControlFixedQUCharacteristicCei021Control.AllowDisableLockInOut = true;

            // Cos φ and cos φ(P) (a WPF editor, so not in the Mono build) are always offered. Q,
            // Q(U) and Q(P) are offered only when the wizard data allows them, and the type checks elsewhere rely on these exact control
            // instances being the items.
            comboBoxSource.Items.Add(powerControlFixedCosPhiControl);
#if WPF
            comboBoxSource.Items.Add(powerControlFixedCosPhiPCharacteristicControl);
#endif
            if (_wizardLogic.Data.AllowReactivePowerQ) comboBoxSource.Items.Add(powerControlFixedQControl);
            if (_wizardLogic.Data.AllowReactivePowerQuCharacteristic) comboBoxSource.Items.Add(powerControlFixedQUCharacteristicCei021Control);
#if WPF
            if (_wizardLogic.Data.IsReactivePowerQpCharacteristicSupported) comboBoxSource.Items.Add(powerControlFixedQPCharacteristicControl);
#endif
            // Index 0 is the entry added from resources in InitializeComponent, not a control.
            // Selecting it lands in the else branch of ComboBoxSourceSelectedIndexChanged, so a
            // new form starts with FixedReactivePowerNone and every editor hidden.
            comboBoxSource.SelectedIndex = 0;

            powerControlFixedCosPhiControl.DeltaCosPhiChanged += PowerControlChanged;
            powerControlFixedQControl.ReactivePowerChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerMaxChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerMinChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.Voltage1Changed += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.Voltage2Changed += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.VoltageNormal1Changed += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.VoltageNormal2Changed += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.LockInPowerChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.LockOutPowerChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.MinCosPhiChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.DelayTimeChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.DelayReactionTimeChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.PositiveDeadbandChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.NegativeDeadbandChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.KFactorChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMaxChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMinChanged += PowerControlChanged;
            powerControlFixedQUCharacteristicCei021Control.HoldReactivePowerOnVoltageReturnChanged += PowerControlChanged;
        }

        public double MaxDeltaCosPhiForCosPhi
        {
            get { return powerControlFixedCosPhiControl.MaxDeltaCosPhi; }
            set { powerControlFixedCosPhiControl.MaxDeltaCosPhi = value; }
        }
        
        /// <summary>
        /// One value drives three editors: the Q control and the Q(U) control here, plus the Q(P)
        /// curve created on selection. The getter reads only the Q control.
        /// </summary>
        public double MaxDeltaCosPhiForQ
        {
            get { return powerControlFixedQControl.MaxDeltaCosPhi; }
            set 
            { 
                powerControlFixedQControl.MaxDeltaCosPhi = value;
                powerControlFixedQUCharacteristicCei021Control.MaxDeltaCosPhi = value;
            }
        }

        public decimal ReferencePowerForReactivePower
        {
            get { return powerControlFixedQControl.NominalApparentPower; }
            set { powerControlFixedQControl.NominalApparentPower = value; }
        }

        public double VoltageMinForQuCei021
        {
            get { return powerControlFixedQUCharacteristicCei021Control.VoltageMin; }
            set { powerControlFixedQUCharacteristicCei021Control.VoltageMin = value; }
        }

        public double VoltageMaxForQuCei021
        {
            get { return powerControlFixedQUCharacteristicCei021Control.VoltageMax; }
            set { powerControlFixedQUCharacteristicCei021Control.VoltageMax = value; }
        }

        public FixedReactivePower ReactivePower
        {
            get { return _rpc;}

            set
            {
                _rpc = value;
                UpdateControls();
            }
        }

        /// <summary>
        /// Set ReactivePower before this property. UpdateControlsDefaultValues skips the default
        /// whose type equals the current _rpc type, so the order decides which editor keeps its own
        /// values.
        /// </summary>
        public List<FixedReactivePower> ReactivePowerDefault
        {
            get { return _rpcDefaultValues; }
            set 
            { 
                _rpcDefaultValues = value;
                UpdateControlsDefaultValues();
            }
        }

        /// <summary>
        /// Copies the visible editor's values into _rpc. This happens only when the type of _rpc
        /// matches the selected entry; otherwise nothing changes.
        /// </summary>
        private void PowerControlChanged(object sender, EventArgs e)
        {
            // This also keeps UpdateControlsDefaultValues from writing the defaults of other modes
            // into the current value.
            if (_updatingControls)
                return;

            Debug.WriteLine("PowerControlChanged");

            if (comboBoxSource.SelectedItem is PowerControlFixedCosPhiControl)
            {
                var value = _rpc as FixedReactivePowerCosPhi;
                if (value != null)
                {
                    value.DeltaCosPhi = powerControlFixedCosPhiControl.DeltaCosPhi;
                }
            }
#if WPF
            else if (comboBoxSource.SelectedItem is PowerControlFixedCosPhiPCharacteristicControl)
            {
                // The WPF editor has _rpc as its DataContext, so there is nothing to copy here.
                // The Q(P) editor works the same way, which is why it has no branch.
                return;
            }
#endif
            else if (comboBoxSource.SelectedItem is PowerControlFixedQControl)
            {
                var value = _rpc as FixedReactivePowerQ;
                if (value != null)
                {
                    value.Q = (double)powerControlFixedQControl.ReactivePower;
                }
            }
            else if (comboBoxSource.SelectedItem is PowerControlFixedQUCharacteristicControl)
            {
                var value = _rpc as FixedReactivePowerQuCharacteristic;
                if (value != null)
                {
                    value.Voltage1 = powerControlFixedQUCharacteristicCei021Control.Voltage1;
                    value.Voltage2 = powerControlFixedQUCharacteristicCei021Control.Voltage2;
                    value.VoltageNormal1 = powerControlFixedQUCharacteristicCei021Control.VoltageNormal1;
                    value.VoltageNormal2 = powerControlFixedQUCharacteristicCei021Control.VoltageNormal2;
                    value.Q1 = powerControlFixedQUCharacteristicCei021Control.ReactivePowerMax;
                    value.Q2 = powerControlFixedQUCharacteristicCei021Control.ReactivePowerMin;
                    if (powerControlFixedQUCharacteristicCei021Control.UseLockInOut)
                    {
                        value.LockInPower = powerControlFixedQUCharacteristicCei021Control.LockInPower;
                        value.LockOutPower = powerControlFixedQUCharacteristicCei021Control.LockOutPower;
                    }
                    else
                    {
                        // In the stored value, NaN in both fields means lock-in/lock-out is
                        // switched off.
                        value.LockInPower = double.NaN;
                        value.LockOutPower = double.NaN;                        
                    }
                    value.MinCosPhi = powerControlFixedQUCharacteristicCei021Control.MinCosPhi;
                    value.DelayTime = powerControlFixedQUCharacteristicCei021Control.DelayTime;
                    value.DelayReactionTime = powerControlFixedQUCharacteristicCei021Control.DelayReactionTime;
                    value.PositiveDeadband = powerControlFixedQUCharacteristicCei021Control.PositiveDeadband;
                    value.NegativeDeadband = powerControlFixedQUCharacteristicCei021Control.NegativeDeadband;
                    value.KFactor = powerControlFixedQUCharacteristicCei021Control.KFactor;
                    value.QNormal1 = powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMax;
                    value.QNormal2 = powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMin;
                    value.HoldOn = powerControlFixedQUCharacteristicCei021Control.HoldReactivePowerOnVoltageReturn;
                }
            }
        }

        /// <summary>
        /// Selects the entry matching the type of _rpc and loads its values into that editor. A
        /// type with no branch, FixedReactivePowerNone included, falls back to entry 0.
        /// </summary>
        private void UpdateControls()
        {
            Debug.WriteLine("UpdateControls");

            // While this flag is set, the SelectedItem assignments below still raise
            // SelectedIndexChanged, but that handler only toggles visibility and keeps _rpc. The
            // control setters also raise their change events, which PowerControlChanged ignores.
            // Without the flag, the first setter would copy the still-stale remaining control
            // values into _rpc.
            _updatingControls = true;

            if (_rpc is FixedReactivePowerCosPhi)
            {
                var value = _rpc as FixedReactivePowerCosPhi;
                comboBoxSource.SelectedItem = powerControlFixedCosPhiControl;
                powerControlFixedCosPhiControl.DeltaCosPhi = value.DeltaCosPhi;
            }
            else if (_rpc is FixedReactivePowerQ)
            {
                var value = _rpc as FixedReactivePowerQ;
                comboBoxSource.SelectedItem = powerControlFixedQControl;
                // An explicit double-to-decimal conversion throws OverflowException for NaN,
                // infinity or values outside the decimal range, so Q must be a finite number.
                powerControlFixedQControl.ReactivePower = (decimal)value.Q;
            }
#if WPF
            else if (_rpc is FixedReactivePowerCosPhiPCharacteristic)
            {
                var value = _rpc as FixedReactivePowerCosPhiPCharacteristic;
                comboBoxSource.SelectedItem = comboBoxSource.Items.OfType<PowerControlFixedCosPhiPCharacteristicControl>().Single();
                powerControlFixedCosPhiPCharacteristicControl.DataContext = value;
                value.PropertyChanged += PowerControlValidChanged;
            }
#endif
            else if (_rpc is FixedReactivePowerQuCharacteristic)
            {
                var value = _rpc as FixedReactivePowerQuCharacteristic;
                comboBoxSource.SelectedItem = powerControlFixedQUCharacteristicCei021Control;
                // The voltages are written from Voltage2 down to Voltage1, in the same order as in
                // UpdateControlsDefaultValues. PowerControlChanged reads them back in a different
                // order.
                powerControlFixedQUCharacteristicCei021Control.Voltage2 = value.Voltage2;
                powerControlFixedQUCharacteristicCei021Control.VoltageNormal2 = value.VoltageNormal2;
                powerControlFixedQUCharacteristicCei021Control.VoltageNormal1 = value.VoltageNormal1;
                powerControlFixedQUCharacteristicCei021Control.Voltage1 = value.Voltage1;
                powerControlFixedQUCharacteristicCei021Control.ReactivePowerMax = value.Q1;
                powerControlFixedQUCharacteristicCei021Control.ReactivePowerMin = value.Q2;
                powerControlFixedQUCharacteristicCei021Control.LockInPower = value.LockInPower;
                powerControlFixedQUCharacteristicCei021Control.LockOutPower = value.LockOutPower;
                powerControlFixedQUCharacteristicCei021Control.MinCosPhi = value.MinCosPhi;
                powerControlFixedQUCharacteristicCei021Control.DelayTime = value.DelayTime;
                powerControlFixedQUCharacteristicCei021Control.DelayReactionTime = value.DelayReactionTime;
                powerControlFixedQUCharacteristicCei021Control.PositiveDeadband = value.PositiveDeadband;
                powerControlFixedQUCharacteristicCei021Control.NegativeDeadband = value.NegativeDeadband;
                powerControlFixedQUCharacteristicCei021Control.KFactor = value.KFactor;
                powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMax = value.QNormal1;
                powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMin = value.QNormal2;
                powerControlFixedQUCharacteristicCei021Control.HoldReactivePowerOnVoltageReturn = value.HoldOn;
            }
#if WPF
            else if (_rpc is FixedReactivePowerQpCharacteristic)
            {
                var value = _rpc as FixedReactivePowerQpCharacteristic;
                // Single throws InvalidOperationException if the Q(P) entry was not added to the
                // list, which happens when IsReactivePowerQpCharacteristicSupported is false.
                // Callers must not pass a Q(P) value in that case.
                comboBoxSource.SelectedItem = comboBoxSource.Items.OfType<PowerControlFixedQPCharacteristicControl>().Single();
                powerControlFixedQPCharacteristicControl.DataContext = value;
            }
#endif
            else
            {
                // With _updatingControls set, this only hides the editors and leaves _rpc
                // unchanged.
                comboBoxSource.SelectedIndex = 0;
            }

            _updatingControls = false;
        }

        /// <summary>
        /// Prefills the editors of the modes not currently selected. A later switch to one of those
        /// modes then starts from these values (see the end of ComboBoxSourceSelectedIndexChanged).
        /// </summary>
        private void UpdateControlsDefaultValues()
        {
            Debug.WriteLine("UpdateControlsDefaultValues");

            _updatingControls = true;

            // A null or empty list leaves every editor unchanged.
            if (ReactivePowerDefault != null && ReactivePowerDefault.Any())
            {
                foreach (var item in ReactivePowerDefault)
                {
                    // This skips the mode being edited, so its values are not overwritten. _rpc
                    // must not be null here, or GetType throws. If the list holds several items of
                    // one type, the last one wins.
                    if (item.GetType() != _rpc.GetType())
                    {
                        if (item is FixedReactivePowerCosPhi)
                        {
                            var value = item as FixedReactivePowerCosPhi;
                            powerControlFixedCosPhiControl.DeltaCosPhi = value.DeltaCosPhi;
                        }
                        else if (item is FixedReactivePowerQ)
                        {
                            var value = item as FixedReactivePowerQ;
                            powerControlFixedQControl.ReactivePower = (decimal)value.Q;
                        }
#if WPF
                        else if (item is FixedReactivePowerCosPhiPCharacteristic)
                        {
                            var value = item as FixedReactivePowerCosPhiPCharacteristic;
                            powerControlFixedCosPhiPCharacteristicControl.DataContext = value;
                        }
#endif
                        else if (item is FixedReactivePowerQuCharacteristic)
                        {
                            var value = item as FixedReactivePowerQuCharacteristic;
                            powerControlFixedQUCharacteristicCei021Control.Voltage2 = value.Voltage2;
                            powerControlFixedQUCharacteristicCei021Control.VoltageNormal2 = value.VoltageNormal2;
                            powerControlFixedQUCharacteristicCei021Control.VoltageNormal1 = value.VoltageNormal1;
                            powerControlFixedQUCharacteristicCei021Control.Voltage1 = value.Voltage1;
                            powerControlFixedQUCharacteristicCei021Control.ReactivePowerMax = value.Q1;
                            powerControlFixedQUCharacteristicCei021Control.ReactivePowerMin = value.Q2;
                            powerControlFixedQUCharacteristicCei021Control.LockInPower = value.LockInPower;
                            powerControlFixedQUCharacteristicCei021Control.LockOutPower = value.LockOutPower;
                            powerControlFixedQUCharacteristicCei021Control.MinCosPhi = value.MinCosPhi;
                            powerControlFixedQUCharacteristicCei021Control.DelayTime = value.DelayTime;
                            powerControlFixedQUCharacteristicCei021Control.DelayReactionTime = value.DelayReactionTime;
                            powerControlFixedQUCharacteristicCei021Control.PositiveDeadband = value.PositiveDeadband;
                            powerControlFixedQUCharacteristicCei021Control.NegativeDeadband = value.NegativeDeadband;
                            powerControlFixedQUCharacteristicCei021Control.KFactor = value.KFactor;
                            powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMax = value.QNormal1;
                            powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMin = value.QNormal2;
                            powerControlFixedQUCharacteristicCei021Control.HoldReactivePowerOnVoltageReturn = value.HoldOn;
                        }
#if WPF
                        else if (item is FixedReactivePowerQpCharacteristic)
                        {
                            var value = item as FixedReactivePowerQpCharacteristic;
                            powerControlFixedQPCharacteristicControl.DataContext = value;
                        }
#endif
                    }
                }
            }

            _updatingControls = false;
        }

        /// <summary>
        /// Shows only the editor for the selected entry. Outside UpdateControls, it also creates a
        /// new value of the matching type.
        /// </summary>
        private void ComboBoxSourceSelectedIndexChanged(object sender, EventArgs e)
        {
            Debug.WriteLine("ComboBoxSourceSelectedIndexChanged");

            if (comboBoxSource.SelectedItem is PowerControlFixedCosPhiControl)
            {
                powerControlFixedCosPhiControl.Visible = true;
                powerControlFixedQControl.Visible = false;
#if WPF
                hostPowerControlFixedCosPhiPCharacteristicControl.Visible = false;
#endif
                powerControlFixedQUCharacteristicCei021Control.Visible = false;
#if WPF
                hostPowerControlFixedQPCharacteristicControl.Visible = false;
#endif
                // A manual switch replaces _rpc with a fresh object, so values edited in the
                // previous mode are dropped. A switch made by UpdateControls keeps the value it is
                // showing.
                if (!_updatingControls)
                    _rpc = new FixedReactivePowerCosPhi();
            }
#if WPF
            else if (comboBoxSource.SelectedItem is PowerControlFixedCosPhiPCharacteristicControl)
            {
                powerControlFixedCosPhiControl.Visible = false;
                powerControlFixedQControl.Visible = false;
                hostPowerControlFixedCosPhiPCharacteristicControl.Visible = true;
                powerControlFixedQUCharacteristicCei021Control.Visible = false;
                hostPowerControlFixedQPCharacteristicControl.Visible = false;
                if (!_updatingControls)
                {
                    // The curve is built with the current MaxDeltaCosPhiForCosPhi. The wizard data
                    // decides between a curve with four points and one with two points.
                    _rpc = _wizardLogic.Data.AllowFourPointCosPhiPCharacteristic
                        ? FixedReactivePowerCosPhiPCharacteristic.CreateFourPoints(MaxDeltaCosPhiForCosPhi)
                        : FixedReactivePowerCosPhiPCharacteristic.CreateTwoPoints(MaxDeltaCosPhiForCosPhi);
                    powerControlFixedCosPhiPCharacteristicControl.DataContext = _rpc;
                    _rpc.PropertyChanged += PowerControlValidChanged;
                }
            }
#endif
            else if (comboBoxSource.SelectedItem is PowerControlFixedQControl)
            {
                powerControlFixedCosPhiControl.Visible = false;
                powerControlFixedQControl.Visible = true;
#if WPF
                hostPowerControlFixedCosPhiPCharacteristicControl.Visible = false;
#endif
                powerControlFixedQUCharacteristicCei021Control.Visible = false;
#if WPF
                hostPowerControlFixedQPCharacteristicControl.Visible = false;
#endif
                if (!_updatingControls)
                    _rpc = new FixedReactivePowerQ();
            }
            else if (comboBoxSource.SelectedItem is PowerControlFixedQUCharacteristicControl)
            {
                powerControlFixedCosPhiControl.Visible = false;
                powerControlFixedQControl.Visible = false;
#if WPF
                hostPowerControlFixedCosPhiPCharacteristicControl.Visible = false;
#endif
                powerControlFixedQUCharacteristicCei021Control.Visible = true;
#if WPF
                hostPowerControlFixedQPCharacteristicControl.Visible = false;
#endif
                if (!_updatingControls)
                    _rpc = new FixedReactivePowerQuCharacteristic();
            }
#if WPF
            else if (comboBoxSource.SelectedItem is PowerControlFixedQPCharacteristicControl)
            {
                powerControlFixedCosPhiControl.Visible = false;
                powerControlFixedQControl.Visible = false;
                hostPowerControlFixedCosPhiPCharacteristicControl.Visible = false;
                powerControlFixedQUCharacteristicCei021Control.Visible = false;
                hostPowerControlFixedQPCharacteristicControl.Visible = true;
                if (!_updatingControls)
                {
                    // The default Q(P) curve is flat, with ΔQ = 0 at Power 0 and at Power 1. It
                    // takes its limit from MaxDeltaCosPhiForQ, so that property must be set before
                    // the user picks this mode.
                    _rpc = new FixedReactivePowerQpCharacteristic(MaxDeltaCosPhiForQ, new List<PowerQPoint> { new PowerQPoint { Power = 0.0m, DeltaQ = 0.0m }, new PowerQPoint { Power = 1.0m, DeltaQ = 0.0m } });
                    powerControlFixedQPCharacteristicControl.DataContext = _rpc;
                }
            }
#endif
            else
            {
                powerControlFixedCosPhiControl.Visible = false;
                powerControlFixedQControl.Visible = false;
#if WPF
                hostPowerControlFixedCosPhiPCharacteristicControl.Visible = false;
#endif
                powerControlFixedQUCharacteristicCei021Control.Visible = false;
#if WPF
                hostPowerControlFixedQPCharacteristicControl.Visible = false;
#endif
                if (!_updatingControls)
                    _rpc = new FixedReactivePowerNone();
            }

            // The cos φ, Q and Q(U) branches above create an empty object. This call copies the
            // values now shown in the control into it, so switching mode takes over whatever the
            // editor displays, including the defaults loaded for that mode.
            if (!_updatingControls)
                PowerControlChanged(sender, e);

            // OK follows the validity of the editor now shown.
            PowerControlValidChanged(sender, e);
        }

        /// <summary>
        /// buttonOk has no DialogResult set in the designer, so this assignment is what closes the
        /// dialog with OK.
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Raised by the cos φ, Q and Q(U) controls, by a change of the cos φ(P) curve and on each
        /// change of mode. The cos φ(P) branch uses the Error text of _rpc instead of a Valid flag.
        /// </summary>
        private void PowerControlValidChanged(object sender, EventArgs e)
        {
            if (comboBoxSource.SelectedItem is PowerControlFixedCosPhiControl)
            {
                buttonOk.Enabled = powerControlFixedCosPhiControl.Valid;
            }
#if WPF
            else if (comboBoxSource.SelectedItem is PowerControlFixedCosPhiPCharacteristicControl)
            {
                buttonOk.Enabled = string.IsNullOrEmpty(_rpc.Error);
            }
#endif
            else if (comboBoxSource.SelectedItem is PowerControlFixedQControl)
            {
                buttonOk.Enabled = powerControlFixedQControl.Valid;
            }
            else if (comboBoxSource.SelectedItem is PowerControlFixedQUCharacteristicControl)
            {
                buttonOk.Enabled = powerControlFixedQUCharacteristicCei021Control.Valid;
            }
            else
            {
                // Entry 0 and Q(P) end up here, so OK stays enabled for them.
                buttonOk.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerControlFixedReferenceValueForm));
            label1 = new Label();
            comboBoxSource = new ComboBox();
            buttonCancel = new Button();
            buttonOk = new Button();
            powerControlFixedQUCharacteristicCei021Control = new PowerControlFixedQUCharacteristicControl();
#if WPF
            hostPowerControlFixedCosPhiPCharacteristicControl = new ElementHost();
            powerControlFixedCosPhiPCharacteristicControl = new PowerControlFixedCosPhiPCharacteristicControl();
#endif
            powerControlFixedQControl = new PowerControlFixedQControl();
            powerControlFixedCosPhiControl = new PowerControlFixedCosPhiControl();
#if WPF
            hostPowerControlFixedQPCharacteristicControl = new ElementHost();
            powerControlFixedQPCharacteristicControl = new PowerControlFixedQPCharacteristicControl();
#endif
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // comboBoxSource
            // 
            comboBoxSource.DisplayMember = "Title";
            comboBoxSource.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSource.FormattingEnabled = true;
            comboBoxSource.Items.AddRange(new object[] { resources.GetString("comboBoxSource.Items") });
            resources.ApplyResources(comboBoxSource, "comboBoxSource");
            comboBoxSource.Name = "comboBoxSource";
            comboBoxSource.SelectedIndexChanged += ComboBoxSourceSelectedIndexChanged;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += ButtonCancelClick;
            // 
            // buttonOk
            // 
            resources.ApplyResources(buttonOk, "buttonOk");
            buttonOk.Name = "buttonOk";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += ButtonOkClick;
            // 
            // powerControlFixedQUCharacteristicCei021Control
            // 
            powerControlFixedQUCharacteristicCei021Control.AllowDeadbandConfiguration = true;
            powerControlFixedQUCharacteristicCei021Control.AllowDelayReactionTimeConfiguration = true;
            powerControlFixedQUCharacteristicCei021Control.AllowDelayTimeConfiguration = true;
            powerControlFixedQUCharacteristicCei021Control.AllowDisableLockInOut = true;
            powerControlFixedQUCharacteristicCei021Control.AllowKFactorConfiguration = true;
            powerControlFixedQUCharacteristicCei021Control.AllowMaxQConfiguration = true;
            powerControlFixedQUCharacteristicCei021Control.AllowMinCosPhiConfiguration = true;
            powerControlFixedQUCharacteristicCei021Control.AllowQNormalConfiguration = true;
            resources.ApplyResources(powerControlFixedQUCharacteristicCei021Control, "powerControlFixedQUCharacteristicCei021Control");
            powerControlFixedQUCharacteristicCei021Control.DelayReactionTime = 3d;
            powerControlFixedQUCharacteristicCei021Control.DelayTime = 10d;
            powerControlFixedQUCharacteristicCei021Control.HoldReactivePowerOnVoltageReturn = false;
            powerControlFixedQUCharacteristicCei021Control.KFactor = 0d;
            powerControlFixedQUCharacteristicCei021Control.LockInPower = 0.2;
            powerControlFixedQUCharacteristicCei021Control.LockOutPower = 0.05;
            powerControlFixedQUCharacteristicCei021Control.MaxDeltaCosPhi = 0.1;
            powerControlFixedQUCharacteristicCei021Control.MinCosPhi = 0.95;
            powerControlFixedQUCharacteristicCei021Control.Name = "powerControlFixedQUCharacteristicCei021Control";
            powerControlFixedQUCharacteristicCei021Control.NegativeDeadband = 0d;
            powerControlFixedQUCharacteristicCei021Control.PositiveDeadband = 0d;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerMax = 0.4359;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerMin = -0.4359;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMax = 0d;
            powerControlFixedQUCharacteristicCei021Control.ReactivePowerNominalMin = 0d;
            powerControlFixedQUCharacteristicCei021Control.UseLockInOut = true;
            powerControlFixedQUCharacteristicCei021Control.Voltage1 = 0.91;
            powerControlFixedQUCharacteristicCei021Control.Voltage2 = 1.09;
            powerControlFixedQUCharacteristicCei021Control.VoltageMax = 1.1;
            powerControlFixedQUCharacteristicCei021Control.VoltageMin = 0.9;
            powerControlFixedQUCharacteristicCei021Control.VoltageNormal1 = 0.95;
            powerControlFixedQUCharacteristicCei021Control.VoltageNormal2 = 1.05;
            powerControlFixedQUCharacteristicCei021Control.ValidChanged += PowerControlValidChanged;
#if WPF
            // 
            // hostPowerControlFixedCosPhiPCharacteristicControl
            // 
            resources.ApplyResources(hostPowerControlFixedCosPhiPCharacteristicControl, "hostPowerControlFixedCosPhiPCharacteristicControl");
            hostPowerControlFixedCosPhiPCharacteristicControl.Name = "hostPowerControlFixedCosPhiPCharacteristicControl";
            hostPowerControlFixedCosPhiPCharacteristicControl.Child = powerControlFixedCosPhiPCharacteristicControl;
#endif
            // 
            // powerControlFixedQControl
            // 
            resources.ApplyResources(powerControlFixedQControl, "powerControlFixedQControl");
            powerControlFixedQControl.MaxDeltaCosPhi = 0.95;
            powerControlFixedQControl.Name = "powerControlFixedQControl";
            powerControlFixedQControl.NominalApparentPower = 10100m;
            powerControlFixedQControl.ReactivePower = 0m;
            powerControlFixedQControl.ValidChanged += PowerControlValidChanged;
            // 
            // powerControlFixedCosPhiControl
            // 
            powerControlFixedCosPhiControl.DeltaCosPhi = 0d;
            resources.ApplyResources(powerControlFixedCosPhiControl, "powerControlFixedCosPhiControl");
            powerControlFixedCosPhiControl.MaxDeltaCosPhi = 0.1;
            powerControlFixedCosPhiControl.Name = "powerControlFixedCosPhiControl";
            powerControlFixedCosPhiControl.ValidChanged += PowerControlValidChanged;
#if WPF
            // 
            // hostPowerControlFixedQPCharacteristicControl
            // 
            resources.ApplyResources(hostPowerControlFixedQPCharacteristicControl, "hostPowerControlFixedQPCharacteristicControl");
            hostPowerControlFixedQPCharacteristicControl.Name = "hostPowerControlFixedQPCharacteristicControl";
            hostPowerControlFixedQPCharacteristicControl.Child = powerControlFixedQPCharacteristicControl;
#endif
            // 
            // PowerControlFixedReferenceValueForm
            // 
            AcceptButton = buttonOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
#if WPF
            Controls.Add(hostPowerControlFixedQPCharacteristicControl);
#endif
            Controls.Add(powerControlFixedQUCharacteristicCei021Control);
            Controls.Add(powerControlFixedQControl);
            Controls.Add(powerControlFixedCosPhiControl);
            Controls.Add(buttonCancel);
            Controls.Add(buttonOk);
            Controls.Add(comboBoxSource);
            Controls.Add(label1);
#if WPF
            Controls.Add(hostPowerControlFixedCosPhiPCharacteristicControl);
#endif
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PowerControlFixedReferenceValueForm";
            ShowInTaskbar = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
