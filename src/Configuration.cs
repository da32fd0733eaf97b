/*
 * Keeps the program's user settings in config.xml under Program.AppDataPath and turns the stored
 * address records into printable text. Load reads the file with XmlSerializer when it exists,
 * falls back to a fresh Settings when the XML does not fit the type, then always recomputes
 * ProtocolPath and creates that folder; Save writes the whole object back over the file. The three
 * address structs are serialized as nested fields of Settings, and each builds a multi-line block
 * with localized phone and fax labels.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Windows.Forms;

using LANRONIX.Resources;

namespace LANRONIX
{
	[Serializable]
	public class Settings
	{
		/// <summary>
		/// Field initializers are the defaults for a new Settings and also for any element missing
		/// from config.xml, because XmlSerializer creates the object through the parameterless
		/// constructor before filling in what the file holds.
		/// </summary>
		public string Language = "en-GB";

		public string TcpHostName = "";
		public byte TcpBusAddress = 0xff;

		public byte SerialPort = 1;
		public byte SerialBusAddress = 0xff;

		/// <summary>
		/// Load overwrites this after deserializing, so a path stored in config.xml is never used;
		/// it always ends up as the Personal folder plus company name and product name.
		/// </summary>
		public string ProtocolPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.CompanyName + "\\" + Application.ProductName);
		public UtilityAddress UtilityAddress;
		public FitterAddress FitterAddress;
		public StationAddress StationAddress;
		public ConnectionType Connection;

		private static readonly string ConfigFile = Path.Combine(Program.AppDataPath, "config.xml");

		public static Settings Load()
		{
			var settings = new Settings();
			if (File.Exists(ConfigFile))
			{
				var serializer = new XmlSerializer(typeof(Settings));
				using (var reader = new XmlTextReader(ConfigFile))
				{
					// With no resolver the reader does not fetch external DTDs or entities that
					// the file may reference.
					reader.XmlResolver = null;
					try
					{
						// XmlSerializer reports malformed or mismatched XML as
						// InvalidOperationException, and such a file is replaced by defaults in
						// memory; other failures, such as I/O errors, reach the caller.
						settings = (Settings)serializer.Deserialize(reader);
					}
					catch (InvalidOperationException)
					{
						settings = new Settings();
					}
				}
			}

			settings.ProtocolPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Application.CompanyName + "\\" + Application.ProductName);
			if (!Directory.Exists(settings.ProtocolPath))
			{
				Directory.CreateDirectory(settings.ProtocolPath);
			}

			return settings;
		}

		public void Save()
		{
			var serializer = new XmlSerializer(typeof(Settings));
			using (var stream = new StreamWriter(ConfigFile, false, Encoding.UTF8))
			{
				var ns = new XmlSerializerNamespaces();
				// Declares the Settings prefix for this namespace URI on the root element of the
				// written XML.
				ns.Add("Settings", "http://vendor.namespaces.example/lanronix/settings");
				serializer.Serialize(stream, this, ns);
			}
		}
	}

	[Serializable]
	public struct UtilityAddress
	{
		public string Company;
		public string Contact;
		public string Phone;
		public string Fax;
		public string Address;

		// ReSharper disable LocalizableElement
		public override string ToString()
		{
			var builder = new StringBuilder();
			// A null Company still yields the newline, because null concatenates as an empty
			// string. Example: Company "A", Address "B", Phone "1" and no Fax give "A\nB\n\n\n"
			// followed by the localized phone label, a space and 1.
			builder.Append(Company + "\n");
			// A default-constructed struct, or one loaded without these elements, has the strings
			// null; null counts as empty.
			if (!string.IsNullOrEmpty(Contact)) builder.Append(Contact + "\n");
			if (!string.IsNullOrEmpty(Address)) builder.Append(Address + "\n");
			builder.Append("\n\n");

			// The three conditions exclude each other, so at most one phone or fax line is
			// written; when both are empty the text ends with the blank lines.
			if (!string.IsNullOrEmpty(Phone) && !string.IsNullOrEmpty(Fax))
				builder.AppendFormat(CultureInfo.CurrentCulture, "{2} {0}, {3} {1}", Phone, Fax, Localization.StructsAddressPhone, Localization.StructsAddressFax);

			if (!string.IsNullOrEmpty(Phone) && string.IsNullOrEmpty(Fax))
				builder.AppendFormat(CultureInfo.CurrentCulture, "{1} {0}", Phone, Localization.StructsAddressPhone);

			if (string.IsNullOrEmpty(Phone) && !string.IsNullOrEmpty(Fax))
				builder.AppendFormat(CultureInfo.CurrentCulture, "{1} {0}", Fax, Localization.StructsAddressFax);

			return builder.ToString();
		}
		// ReSharper restore LocalizableElement
	}

	[Serializable]
	public struct FitterAddress
	{
		public string Company;
		public string Contact;
		public string Phone;
		public string Fax;
		public string Address;

		// ReSharper disable LocalizableElement
		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(Company + "\n");
			if (!string.IsNullOrEmpty(Contact)) builder.Append(Contact + "\n");
			if (!string.IsNullOrEmpty(Address)) builder.Append(Address + "\n");
			// Only one blank line is written here, where UtilityAddress writes two.
			builder.Append("\n");

			if (!string.IsNullOrEmpty(Phone) && !string.IsNullOrEmpty(Fax))
				builder.AppendFormat(CultureInfo.CurrentCulture, "{2} {0}, {3} {1}", Phone, Fax, Localization.StructsAddressPhone, Localization.StructsAddressFax);

			if (!string.IsNullOrEmpty(Phone) && string.IsNullOrEmpty(Fax))
				builder.AppendFormat(CultureInfo.CurrentCulture, "{1} {0}", Phone, Localization.StructsAddressPhone);

			if (string.IsNullOrEmpty(Phone) && !string.IsNullOrEmpty(Fax))
				builder.AppendFormat(CultureInfo.CurrentCulture, "{1} {0}", Fax, Localization.StructsAddressFax);

			return builder.ToString();
		}
		// ReSharper restore LocalizableElement
	}

	[Serializable]
	public struct StationAddress
	{
		public string Company;
		public string Contact;
		public string Phone;
		public string Address;

		public override string ToString()
		{
			var builder = new StringBuilder();
			builder.Append(Company + "\n");
			if (!string.IsNullOrEmpty(Contact)) builder.Append(Contact + "\n");
			if (!string.IsNullOrEmpty(Address)) builder.Append(Address + "\n");
			// One blank line separates the address from the phone line, and no fax line follows
			// because this struct has no Fax field.
			builder.Append("\n");

			// ReSharper disable LocalizableElement
			if (!string.IsNullOrEmpty(Phone))
				builder.AppendFormat("{1} {0}", Phone, Localization.StructsAddressPhone);
			// ReSharper restore LocalizableElement

			return builder.ToString();
		}
	}
}
