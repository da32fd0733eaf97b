/*
 * Edits a fixed reactive power as an absolute amount in one numeric entry, plus an over- or
 * under-excited sign, and exposes it as a signed value relative to NominalApparentPower. Changing
 * the nominal or MaxDeltaCosPhi recomputes an absolute ceiling that both the entry's SoftMaximum
 * and UpdateControls use. Each change to the entry or a radio button raises ReactivePowerChanged
 * and then reruns UpdateControls, which clamps the entry, toggles the sign buttons and raises
 * ValidChanged.
 */
using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
#pragma warning disable

public partial class PowerControlFixedQControl : LANRONIX.UI.Controls.PowerControlFixedReferenceValueControlBase
{
    public PowerControlFixedQControl()
    {
      InitializeComponent();

      // Applies the clamp and the radio-button enabling to the designer defaults before any
      // outside handler is attached.
      UpdateControls();
    }

    [System.ComponentModel.Category("Action")]
    public event System.EventHandler ReactivePowerChanged;

    protected virtual void OnReactivePowerChanged()
    {
      ReactivePowerChanged.Fire(this);
    }

    [System.ComponentModel.Category("Action")]
    public event System.EventHandler ValidChanged;

    protected virtual void OnValidChanged()
    {
      ValidChanged.Fire(this);
    }


    public bool Valid
    {
      get { return numericUpDownReactivePower.Valid; }
    }

    private decimal _nominalApparentPower = 10100.0m;
    [System.ComponentModel.Category("Behaviour")]
    public decimal NominalApparentPower
    {
      get { return _nominalApparentPower; }
      set
      {
        _nominalApparentPower = value;
        numericUpDownReactivePower.SoftMaximum = MaxReactivePower;
        UpdateControls();
      }
    }

    private double _maxDeltaCosPhi = .95;
    [System.ComponentModel.Category("Behaviour")]
    public double MaxDeltaCosPhi
    {
      get { return _maxDeltaCosPhi; }
      set
      {
        _maxDeltaCosPhi = value;
        numericUpDownReactivePower.SoftMaximum = MaxReactivePower;
        UpdateControls();
      }
    }

    private decimal MaxReactivePower
    {
      // Floor of the nominal times the relative limit from the device conversion, so a relative
      // 0.31 with 10100 gives 3131.
      get { return System.Math.Round(System.Math.Floor(_nominalApparentPower * (decimal)Device.Const.ConvertMaxDeltaCosPhiToMaxRelativeReactivePower(MaxDeltaCosPhi)), 0); }
    }

    [System.ComponentModel.Category("Behaviour")]
    public decimal ReactivePower
    {
      get
      {
        // The relative value is the entry divided by the nominal, so the nominal must be nonzero;
        // 5050 / 10100 gives 0.5, negated to -0.5 when under-excited is checked.
        var value = numericUpDownReactivePower.Value.Value / _nominalApparentPower;
        return radioButtonOverExcited.Checked ? value : -1.0m * value;
      }
      set
      {
        // With -0.25 and a nominal of 10100, the entry becomes 2525 and under-excited is checked;
        // any fraction of a unit is floored away.
        var absValue = System.Math.Abs(value * _nominalApparentPower);
        numericUpDownReactivePower.Value = System.Math.Round(System.Math.Floor(absValue), 0);
        if (value < 0) radioButtonUnderExcited.Checked = true;
        else radioButtonOverExcited.Checked = true;
      }
    }

    private void UpdateControls()
    {
      // The entry and MaxReactivePower are both absolute amounts.
      if (numericUpDownReactivePower.Value > MaxReactivePower) numericUpDownReactivePower.Value = MaxReactivePower;

      // A zero amount has no sign, so both direction buttons stay disabled until the amount is
      // nonzero.
      if (ReactivePower.Equals(0.0m))
      {
        radioButtonOverExcited.Enabled = false;
        radioButtonUnderExcited.Enabled = false;
      }
      else
      {
        radioButtonOverExcited.Enabled = true;
        radioButtonUnderExcited.Enabled = true;
      }

      OnValidChanged();
    }

    private void NumericUpDownReactivePowerValueChanged(object sender, System.EventArgs e)
    {
      OnReactivePowerChanged();
      UpdateControls();
    }

    /// <summary>
    /// Switching direction raises CheckedChanged on both buttons, so listeners see
    /// ReactivePowerChanged twice.
    /// </summary>
    private void RadioButtonOverExcitedCheckedChanged(object sender, System.EventArgs e)
    {
      OnReactivePowerChanged();
      UpdateControls();
    }
    private void RadioButtonUnderExcitedCheckedChanged(object sender, System.EventArgs e)
    {
      OnReactivePowerChanged();
      UpdateControls();
    }

    private void numericUpDownReactivePower_ValidChanged(object sender, System.EventArgs e)
    {
      OnValidChanged();
    }
  }
}
