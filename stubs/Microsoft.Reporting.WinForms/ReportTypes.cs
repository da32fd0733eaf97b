// Stands in for the small types of Microsoft ReportViewer (Microsoft.Reporting.WinForms) that
// LANRONIX uses: data sources, parameters, warnings and the callbacks of LocalReport.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
	public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

	public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

	/// <summary>
	/// The value is a list (a BindingSource is one), or one object that stands for a one-row list.
	/// </summary>
	public class ReportDataSource
	{
		public ReportDataSource(string name, object dataSourceValue)
		{
			Name = name;
			Value = dataSourceValue;
		}

		public string Name { get; set; }
		public object Value { get; set; }
	}

	public class ReportParameter
	{
		internal readonly string Name;
		internal readonly string Value;

		public ReportParameter(string name, string value)
		{
			Name = name;
			Value = value;
		}
	}

	/// <summary>
	/// This renderer reports no warnings.
	/// </summary>
	public class Warning
	{
	}

	public class SubreportProcessingEventArgs : EventArgs
	{
		internal SubreportProcessingEventArgs(string reportPath)
		{
			ReportPath = reportPath;
			DataSources = new List<ReportDataSource>();
		}

		public string ReportPath { get; private set; }
		public IList<ReportDataSource> DataSources { get; private set; }
	}
}
