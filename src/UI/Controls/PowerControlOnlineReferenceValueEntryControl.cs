/*
 * Edits one reference-value entry: an active-power percentage, an optional reactive-power
 * configuration gated by a checkbox, and four indicator images that show the low bits of State.
 * Changes to the active power, the picker or the checkbox all surface through the single
 * ValueChanged event, while the image and State setters only redraw the indicators.
 */
using LANRONIX.Tools;

namespace LANRONIX.UI.Controls
{
#pragma warning disable

public partial class PowerControlOnlineReferenceValueEntryControl : System.Windows.Forms.UserControl
{
    public PowerControlOnlineReferenceValueEntryControl()
    {
      InitializeComponent();
    }

    [System.ComponentModel.Category("Action")]
    public event System.EventHandler ValueChanged;

    protected virtual void OnValueChanged()
    {
      ValueChanged.Fire(this);
    }

    public double MaxDeltaCosPhi
    {
      get { return reactivePowerConfigurationPicker.MaxDeltaCosPhi; }
      set { reactivePowerConfigurationPicker.MaxDeltaCosPhi = value; }
    }

    /// <summary>
    /// Separate from ReactivePowerEnable: this value passes straight to the picker, while that one
    /// follows the checkbox.
    /// </summary>
    public bool EnableReactivePower
    {
      get { return reactivePowerConfigurationPicker.EnableReactivePower; }
      set
      {
        reactivePowerConfigurationPicker.EnableReactivePower = value;
      }
    }

    private byte _state;
    /// <summary>
    /// Until State or an image property is set, the boxes keep the images assigned in the designer.
    /// </summary>
    private System.Drawing.Image _imageLowLevel = global::LANRONIX.Properties.Resources.BulletBlack;
    private System.Drawing.Image _imageHighLevel = global::LANRONIX.Properties.Resources.BulletGreen;

    [System.ComponentModel.Category("Appearance")]
    [System.ComponentModel.Description("")]
    public System.Drawing.Image ImageHighLevel
    {
      get { return _imageHighLevel; }
      set
      {
        _imageHighLevel = value;
        UpdateStateImages();
      }
    }

    [System.ComponentModel.Category("Appearance")]
    [System.ComponentModel.Description("")]
    public System.Drawing.Image ImageLowLevel
    {
      get { return _imageLowLevel; }
      set
      {
        _imageLowLevel = value;
        UpdateStateImages();
      }
    }

    [System.ComponentModel.Category("Appearance")]
    [System.ComponentModel.Description("The assigned state of the entry.")]
    public byte State
    {
      get { return _state; }
      set
      {
        _state = value;

        UpdateStateImages();
      }
    }

    private void UpdateStateImages()
    {
      // Bit 0x8 drives the first box, down to 0x1 for the fourth; State 0x5 lights boxes two and
      // four, and higher bits are ignored.
      pictureBox1.Image = (_state & 0x8) == 0x8 ? ImageHighLevel : ImageLowLevel;
      pictureBox2.Image = (_state & 0x4) == 0x4 ? ImageHighLevel : ImageLowLevel;
      pictureBox3.Image = (_state & 0x2) == 0x2 ? ImageHighLevel : ImageLowLevel;
      pictureBox4.Image = (_state & 0x1) == 0x1 ? ImageHighLevel : ImageLowLevel;
    }

    [System.ComponentModel.Category("Behavior")]
    [System.ComponentModel.Description("The current active-power-value of this entry.")]
    public double ActivePower
    {
      // The entry holds whole percent, so a value of 45 reads as 0.45.
      get { return (double)numericUpDownActivePower.Value / 100; }
      set
      {
        // Math.Round on a double rounds halves to even, so 0.125 gives 12 percent; the result is
        // then clamped to 0..100, so 1.5 becomes 100.
        var newValue = (decimal)System.Math.Round(value * 100, 0);
        if (newValue < 0.0m) newValue = 0.0m;
        if (newValue > 100.0m) newValue = 100.0m;

        numericUpDownActivePower.Value = newValue;
      }
    }

    [System.ComponentModel.Category("Behavior")]
    [System.ComponentModel.Description("The current reactive-power-value of this entry.")]
    public ReactivePowerConfiguration ReactivePower
    {
      get { return reactivePowerConfigurationPicker.Value; }
      set { reactivePowerConfigurationPicker.Value = value; }
    }

    [System.ComponentModel.Category("Behavior")]
    [System.ComponentModel.Description("The current state of reactive-power of this entry.")]
    public bool ReactivePowerEnable
    {
      get { return checkBoxReactivePower.Checked; }
      set
      {
        // The picker's enabled state is also set here because CheckedChanged only runs when the
        // checkbox state actually changes.
        checkBoxReactivePower.Checked = value;
        reactivePowerConfigurationPicker.Enabled = value;
      }
    }

    private void ReactivePowerConfigurationPickerValueChanged(object sender, System.EventArgs e)
    {
      OnValueChanged();
    }

    private void NumericUpDownActivePowerValueChanged(object sender, System.EventArgs e)
    {
      OnValueChanged();
    }

    private void CheckBoxReactivePowerCheckedChanged(object sender, System.EventArgs e)
    {
      // Keeps the picker usable only while the checkbox is ticked, then reports the change like
      // the other inputs do.
      reactivePowerConfigurationPicker.Enabled = checkBoxReactivePower.Checked;
      OnValueChanged();
    }
  }
}
