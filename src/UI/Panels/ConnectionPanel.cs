/*
 * Lets the user choose between a TCP/IP and a serial link, and writes every choice straight into
 * the ConnectionStep given to the constructor, which keeps the values between visits. The
 * constructor fills both address lists and the serial port list once. Each time the step raises
 * Enter, StepEnter copies the step's stored values back into the controls. Any assignment that
 * changes a control raises its change event, so the handlers write the same value back into the
 * step, and the radio-button handlers enable one group of controls and disable the other.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using LANRONIX.Wizard;
using LANRONIX.Wizard.Steps;

namespace LANRONIX.UI.Panels
{
   internal partial class ConnectionPanel : WizardPanel
   {
      #region Felder

      /// <summary>
      /// Comes from the caller and is never created here; the panel only reads and writes its
      /// connection properties.
      /// </summary>
      private readonly ConnectionStep _step;

      #endregion Felder

      #region Konstruktor

      public ConnectionPanel(ConnectionStep step)
      {
         InitializeComponent();

         _step = step;
         // The handler stays attached for the panel's lifetime, so every new entry into the step
         // reloads the controls.
         _step.Enter += StepEnter;

         // The list holds 1 to 220 and then 255, all as invariant-culture strings, so byte.Parse
         // in the selection handlers can read any item; the item "255", for example, gives byte
         // 255.
         for (int i = 1; i <= 220; i++)
         {
            comboBoxBusAddress.Items.Add(i.ToString(CultureInfo.InvariantCulture));
         }

         comboBoxBusAddress.Items.Add(255.ToString(CultureInfo.InvariantCulture));

         // Ports are read only here and sorted as strings, so COM10 comes before COM2; a port that
         // appears later is not listed until a new panel is built.
         foreach (var availablePort in SerialPort.GetPortNames().OrderBy(c => c))
         {
            comboBoxSerialPort.Items.Add(availablePort);
         }

         for (int i = 1; i <= 220; i++)
         {
            comboBoxSerialBusAddress.Items.Add(i.ToString(CultureInfo.InvariantCulture));
         }

         comboBoxSerialBusAddress.Items.Add(255.ToString(CultureInfo.InvariantCulture));
      }

      #endregion Konstruktor

      #region Ereignisse

      private void TextBoxHostNameTextChanged(object sender, EventArgs e)
      {
         _step.TcpHostName = textBoxHostName.Text;
      }

      private void ComboBoxBusAddressSelectedIndexChanged(object sender, EventArgs e)
      {
         _step.TcpBusAddress = byte.Parse(comboBoxBusAddress.SelectedItem.ToString(), CultureInfo.InvariantCulture);
      }

      private void StepEnter(object sender, EventArgs e)
      {
         textBoxHostName.Text = _step.TcpHostName;
         comboBoxBusAddress.SelectedItem = _step.TcpBusAddress.ToString(CultureInfo.InvariantCulture);
         // The stored port number is turned back into a name so it can match a system port entry;
         // 7 becomes "COM7".
         comboBoxSerialPort.SelectedItem = "COM" + _step.SerialPort.ToString(CultureInfo.InvariantCulture);
         comboBoxSerialBusAddress.SelectedItem = _step.SerialBusAddress.ToString(CultureInfo.InvariantCulture);

         // Exactly one button ends up checked; every connection type other than Tcp is shown as
         // serial.
         radioButtonTcpIp.Checked = _step.Connection == ConnectionType.Tcp;
         radioButtonSerial.Checked = _step.Connection != ConnectionType.Tcp;
      }

      /// <summary>
      /// Runs both when this button becomes checked and when it becomes unchecked; only the checked
      /// case acts, so each switch is handled once, by the button just selected.
      /// </summary>
      private void RadioButtonTcpIpCheckedChanged(object sender, EventArgs e)
      {
         if (radioButtonTcpIp.Checked)
         {
            // Ethernet aktivieren; Serie deaktivieren
            labelBusAddress.Enabled = true;
            labelHostName.Enabled = true;
            labelTcpInfo.Enabled = true;
            textBoxHostName.Enabled = true;
            comboBoxBusAddress.Enabled = true;

            labelSerialBusAddress.Enabled = false;
            labelSerialPort.Enabled = false;
            labelSerialInfo.Enabled = false;
            comboBoxSerialBusAddress.Enabled = false;
            comboBoxSerialPort.Enabled = false;

            _step.Connection = ConnectionType.Tcp;
         }
      }

      private void RadioButtonSerialCheckedChanged(object sender, EventArgs e)
      {
         if (radioButtonSerial.Checked)
         {
            // Ethernet deaktivieren; Serie aktivieren
            labelBusAddress.Enabled = false;
            labelHostName.Enabled = false;
            labelTcpInfo.Enabled = false;
            textBoxHostName.Enabled = false;
            comboBoxBusAddress.Enabled = false;

            labelSerialBusAddress.Enabled = true;
            labelSerialPort.Enabled = true;
            labelSerialInfo.Enabled = true;
            comboBoxSerialBusAddress.Enabled = true;
            comboBoxSerialPort.Enabled = true;

            _step.Connection = ConnectionType.Serial;
         }
      }

      private void ComboBoxSerialPortSelectedIndexChanged(object sender, EventArgs e)
      {
         string selectedValue = comboBoxSerialPort.SelectedItem.ToString();
         // "COM7" yields 7. A port name without the COM prefix, or whose number is not a byte,
         // is stored as 0.
         byte port;
         _step.SerialPort = selectedValue.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && byte.TryParse(selectedValue.Substring(3), NumberStyles.Integer, CultureInfo.InvariantCulture, out port) ? port : (byte)0;
      }

      private void ComboBoxSerialBusAddressSelectedIndexChanged(object sender, EventArgs e)
      {
         _step.SerialBusAddress = byte.Parse(comboBoxSerialBusAddress.SelectedItem.ToString(), CultureInfo.InvariantCulture);
      }

      #endregion Ereignisse
   }
}
