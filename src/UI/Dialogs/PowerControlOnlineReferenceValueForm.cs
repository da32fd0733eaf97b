#region Using Directives

using System;
using System.Windows.Forms;

using LANRONIX.Device;
using LANRONIX.Tools;
using LANRONIX.UI.Controls;

#endregion

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Edits the online (EVU) control: for each of the 16 states of the four EVU inputs the active
	/// power and, when ticked, a fixed cos φ or Q. Unticking "enable" gives a blank configuration,
	/// i.e. online control off; a blank configuration is shown with the default steps. OK builds a
	/// new configuration, so the one passed in is never changed.
	/// </summary>
	internal partial class PowerControlOnlineReferenceValueForm : Form
	{
		private readonly PowerControlOnlineReferenceValueEntryControl[] _entries = new PowerControlOnlineReferenceValueEntryControl[16];
		private Mmi.EvuConfiguration _config = Mmi.EvuConfiguration.GetBlank();
		private decimal _maxDeltaCosPhiForCosPhi;

		/// <summary>
		/// allowQ offers a fixed Q besides a fixed cos φ.
		/// </summary>
		public PowerControlOnlineReferenceValueForm(bool allowQ)
		{
			InitializeComponent();

			// Row i shows input state i; its lamps light the inputs that are set.
			for (int i = 0; i < _entries.Length; i++)
			{
				_entries[i] = new PowerControlOnlineReferenceValueEntryControl { State = (byte)i, EnableReactivePower = allowQ, Margin = new Padding(0) };
				flowLayoutPanelEntries.Controls.Add(_entries[i]);
			}
		}

		public decimal MaxDeltaCosPhiForCosPhi
		{
			get { return _maxDeltaCosPhiForCosPhi; }
			set
			{
				_maxDeltaCosPhiForCosPhi = value;
				foreach (var entry in _entries)
				{
					entry.MaxDeltaCosPhi = (double)value;
				}
			}
		}

		public Mmi.EvuConfiguration EvuConfiguration
		{
			get { return _config; }
			set
			{
				_config = value;
				checkBoxEnable.Checked = !_config.IsBlank;
				var shown = _config.IsBlank ? Mmi.EvuConfiguration.GetDefault() : _config;
				for (int i = 0; i < _entries.Length; i++)
				{
					_entries[i].ActivePower = ((Mmi.EvuCommandPowerReduction)shown[i].ActivePowerCommand).P;

					var cosPhi = shown[i].ReactivePowerCommand as Mmi.EvuCommandFixedCosPhi;
					var q = shown[i].ReactivePowerCommand as Mmi.EvuCommandFixedQ;
					if (cosPhi != null)
					{
						_entries[i].ReactivePower = new ReactivePowerConfiguration(ReactivePowerMode.FixedDeltaCosPhi, cosPhi.DeltaCosPhi);
					}
					else if (q != null)
					{
						_entries[i].ReactivePower = new ReactivePowerConfiguration(ReactivePowerMode.FixedReactivePower, q.Q);
					}
					_entries[i].ReactivePowerEnable = cosPhi != null || q != null;
				}
			}
		}

		private void ButtonOkClick(object sender, EventArgs e)
		{
			if (!checkBoxEnable.Checked)
			{
				_config = Mmi.EvuConfiguration.GetBlank();
			}
			else
			{
				_config = Mmi.EvuConfiguration.GetDefault();
				for (int i = 0; i < _entries.Length; i++)
				{
					_config[i].ActivePowerCommand = new Mmi.EvuCommandPowerReduction { P = _entries[i].ActivePower };

					var reactivePower = _entries[i].ReactivePower;
					if (!_entries[i].ReactivePowerEnable)
					{
						_config[i].ReactivePowerCommand = new Mmi.EvuCommandNone();
					}
					else if (reactivePower.Mode == ReactivePowerMode.FixedReactivePower)
					{
						_config[i].ReactivePowerCommand = new Mmi.EvuCommandFixedQ { Q = reactivePower.Value };
					}
					else
					{
						_config[i].ReactivePowerCommand = new Mmi.EvuCommandFixedCosPhi { DeltaCosPhi = reactivePower.Value };
					}
				}
			}
			DialogResult = DialogResult.OK;
		}

		private void CheckBoxEnableCheckedChanged(object sender, EventArgs e)
		{
			flowLayoutPanelEntries.Enabled = checkBoxEnable.Checked;
		}
	}
}
