using System;
using System.Globalization;
using System.Windows.Forms;
using LightCore;

namespace LANRONIX.UI.Dialogs
{
	/// <summary>
	/// Asks for the language of the program. Main has set the stored one before, so OK applies
	/// the choice itself; Cancel ends the program.
	/// </summary>
	internal partial class LanguageForm : Form
	{
		/// <summary>
		/// In the order of the combo box items.
		/// </summary>
		private static readonly string[] Languages = { "en-GB", "de-DE" };

		private readonly Settings _settings;

		public LanguageForm(IContainer container)
		{
			InitializeComponent();

			_settings = container.Resolve<Settings>();
			// A language not offered here selects the first one.
			comboBoxLanguage.SelectedIndex = Math.Max(0, Array.IndexOf(Languages, _settings.Language));
		}

		private void ButtonOkClick(object sender, EventArgs e)
		{
			string language = Languages[comboBoxLanguage.SelectedIndex];
			Program.ApplyCulture(new CultureInfo(language));
			_settings.Language = language;
		}
	}
}
