// Stands in for LocalReport of Microsoft ReportViewer (Microsoft.Reporting.WinForms): reads an RDLC
// definition (RDL 2008/01) and lays its text boxes, tables, images and subreports out top to bottom
// over the pages, filled from the data sources and parameters. Rendered as PDF, as page images for
// the viewer or as EMF pages for printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
	public class LocalReport : IDisposable
	{
		private static readonly XNamespace Rdl = "http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition";
		// =Fields!X.Value, =First(Fields!X.Value, "DataSet"), =Parameters!X.Value, each optionally after Not.
		private static readonly Regex Expression = new Regex(@"^=\s*(Not\s+)?(?:First\()?(Fields|Parameters)!(\w+)\.Value(?:\s*,\s*""(\w+)"")?\)?\s*$");

		private XElement _definition;
		private readonly Dictionary<string, XElement> _subreports = new Dictionary<string, XElement>();
		private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
		private List<Page> _pages;
		private Page _page;
		private float _y, _top, _bottom;

		public LocalReport()
		{
			DataSources = new List<ReportDataSource>();
		}

		public event SubreportProcessingEventHandler SubreportProcessing;

		public IList<ReportDataSource> DataSources { get; private set; }
		/// <summary>
		/// Neither this nor ReportEmbeddedResource is ever read in this stub: the definition comes
		/// only from LoadReportDefinition, whereas ReportViewer loads the report from the path or
		/// embedded resource that is set.
		/// </summary>
		public string ReportPath { get; set; }
		public string ReportEmbeddedResource { get; set; }

		public void LoadReportDefinition(TextReader report)
		{
			_definition = XElement.Load(report);
		}

		public void LoadSubreportDefinition(string reportName, TextReader report)
		{
			_subreports[reportName] = XElement.Load(report);
		}

		/// <summary>
		/// Does nothing here, because each Render and RenderPages call lays the report out anew
		/// from the current data sources and parameters, unlike ReportViewer, whose Refresh makes
		/// the report be processed again.
		/// </summary>
		public void Refresh()
		{
		}

		public void SetParameters(ReportParameter parameter)
		{
			SetParameters(new[] { parameter });
		}

		public void SetParameters(IEnumerable<ReportParameter> parameters)
		{
			foreach (var p in parameters)
			{
				if (!_definition.Descendants(Rdl + "ReportParameter").Any(e => (string)e.Attribute("Name") == p.Name))
					throw new ArgumentException("An attempt was made to set a report parameter '" + p.Name + "' that is not defined in this report.");
				_parameters[p.Name] = p.Value;
			}
		}

		/// <summary>
		/// Hands each page as an EMF, recorded through a Metafile over the callback's stream (Mono's
		/// libgdiplus records nothing, so there the streams stay empty).
		/// </summary>
		public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
		{
			// The format argument is ignored here, so every page becomes an EMF stream whatever is
			// asked, unlike ReportViewer, which renders the format that is named.
			warnings = new Warning[0];
			using (var reference = new Bitmap(1, 1))
			using (var referenceGraphics = Graphics.FromImage(reference))
				foreach (var page in Layout(deviceInfo))
				{
					var stream = createStream("Page", "emf", null, "image/x-emf", false);
					var hdc = referenceGraphics.GetHdc();
					var metafile = new Metafile(stream, hdc, new RectangleF(0, 0, page.Width, page.Height), MetafileFrameUnit.Point, EmfType.EmfPlusDual);
					referenceGraphics.ReleaseHdc(hdc);
					using (metafile)
					using (var g = Graphics.FromImage(metafile))
					{
						g.PageUnit = GraphicsUnit.Point;
						page.Draw(g);
					}
				}
		}

		/// <summary>
		/// The format argument is ignored and the result is always PDF, unlike ReportViewer, which
		/// renders the format named, such as Excel, Word or Image.
		/// </summary>
		public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
		{
			mimeType = "application/pdf";
			encoding = null;
			fileNameExtension = "pdf";
			streams = new string[0];
			warnings = new Warning[0];
			return PdfWriter.Write(Layout(deviceInfo));
		}

		public void Dispose()
		{
		}

		internal List<Bitmap> RenderPages(float dpi)
		{
			var k = dpi / 72f;
			return Layout(null).Select(p =>
			{
				var bitmap = new Bitmap((int)(p.Width * k), (int)(p.Height * k));
				using (var g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					g.ScaleTransform(k, k);
					p.Draw(g);
				}
				return bitmap;
			}).ToList();
		}

		private List<Page> Layout(string deviceInfo)
		{
			var info = XElement.Parse(deviceInfo ?? "<DeviceInfo/>");
			Func<string, string, float> size = (name, value) => Points((string)info.Element(name) ?? value);
			// Page size and margins come only from the device info or these A4 defaults, since the
			// definition's own page settings are never read here, whereas ReportViewer falls back
			// to the report's page settings.
			_page = new Page { Width = size("PageWidth", "8.27in"), Height = size("PageHeight", "11.69in") };
			_pages = new List<Page> { _page };
			_top = _y = size("MarginTop", "0.39in");
			_bottom = _page.Height - size("MarginBottom", "0.39in");
			RenderBody(new Scope(_definition, DataSources), size("MarginLeft", "0.78in"));
			return _pages;
		}

		private void RenderBody(Scope scope, float left)
		{
			var items = scope.Definition.Element(Rdl + "Body").Element(Rdl + "ReportItems").Elements();
			// Items with the same Top form one line, the text boxes side by side at their Left. The
			// space between one line's Top plus Height and the next line's Top is kept.
			var bottom = 0f;
			foreach (var line in items.GroupBy(e => Length(e, "Top")).OrderBy(g => g.Key))
			{
				var visible = line.Where(e => !IsHidden(e, scope)).OrderBy(e => Length(e, "Left")).ToList();
				if (visible.Count > 0)
					_y += Math.Max(0, line.Key - bottom);
				bottom = line.Key + line.Max(e => Length(e, "Height"));
				var boxes = visible.Where(e => e.Name == Rdl + "Textbox").ToList();
				if (boxes.Count > 0)
					RenderRow(boxes.Select(b => new Cell(b, Text(b, scope, null), left + Length(b, "Left"), Length(b, "Width"))).ToList(), boxes.Max(b => Length(b, "Height")), false);
				foreach (var e in visible.Except(boxes))
				{
					var x = left + Length(e, "Left");
					if (e.Name == Rdl + "Tablix")
						RenderTablix(e, scope, x);
					else if (e.Name == Rdl + "Subreport")
						RenderSubreport(e, x);
					else if (e.Name == Rdl + "Image")
						RenderImage(e, scope, x);
					else if (e.Name == Rdl + "Line")
					{
						NewPageIfFull(4);
						_page.Items.Add(new Item { X = x, Y = _y + 2, W = Length(e, "Width") });
						_y += 4;
					}
				}
			}
		}

		private void RenderRow(List<Cell> cells, float minHeight, bool framed)
		{
			var height = Math.Max(minHeight, cells.Max(c => c.Lines.Count * c.Size * 1.25f) + (framed ? 4 : 0));
			NewPageIfFull(height);
			foreach (var c in cells)
			{
				var y = _y + (framed ? 2 : 0);
				foreach (var text in c.Lines)
				{
					_page.Items.Add(new Item { X = c.X + (framed ? 2 : 0), Y = y, Text = text, Size = c.Size, Bold = c.Bold });
					y += c.Size * 1.25f;
				}
				if (framed)
					_page.Items.Add(new Item { X = c.X, Y = _y, W = c.Width, H = height });
			}
			_y += height;
		}

		/// <summary>
		/// A row whose cells read fields repeats for each row of the data set; the others show once.
		/// </summary>
		private void RenderTablix(XElement tablix, Scope scope, float left)
		{
			var rows = scope.Rows((string)tablix.Element(Rdl + "DataSetName"));
			var widths = tablix.Descendants(Rdl + "TablixColumn").Select(c => Length(c, "Width")).ToList();
			foreach (var row in tablix.Descendants(Rdl + "TablixRow"))
			{
				var boxes = row.Descendants(Rdl + "Textbox").ToList();
				foreach (var data in row.Value.Contains("Fields!") ? rows.Cast<object>() : new object[] { null })
				{
					var x = left;
					RenderRow(boxes.Select((b, i) => new Cell(b, Text(b, scope, data), (x += i == 0 ? 0 : widths[i - 1]), widths[i])).ToList(), Length(row, "Height"), true);
				}
			}
		}

		private void RenderSubreport(XElement subreport, float left)
		{
			var name = (string)subreport.Element(Rdl + "ReportName");
			XElement definition;
			if (!_subreports.TryGetValue(name, out definition))
			{
				RenderRow(new List<Cell> { new Cell(null, "Error: Subreport could not be shown.", left, _page.Width) }, 0, false);
				return;
			}
			var e = new SubreportProcessingEventArgs(name);
			if (SubreportProcessing != null)
				SubreportProcessing(this, e);
			RenderBody(new Scope(definition, e.DataSources), left);
		}

		private void RenderImage(XElement image, Scope scope, float left)
		{
			var bytes = Evaluate((string)image.Element(Rdl + "Value"), scope, null) as byte[];
			if (bytes == null)
				return;
			float width = Length(image, "Width"), height = Length(image, "Height");
			using (var bitmap = Image.FromStream(new MemoryStream(bytes)))
			{
				var scale = Math.Min(width / bitmap.Width, height / bitmap.Height);
				width = bitmap.Width * scale;
				height = bitmap.Height * scale;
			}
			NewPageIfFull(height);
			_page.Items.Add(new Item { X = left, Y = _y, W = width, H = height, Image = bytes });
			_y += height + 4;
		}

		private void NewPageIfFull(float height)
		{
			if (_y + height <= _bottom || _y == _top)
				return;
			_pages.Add(_page = new Page { Width = _page.Width, Height = _page.Height });
			_y = _top;
		}

		private string Text(XElement textbox, Scope scope, object row)
		{
			return string.Join("\n", textbox.Descendants(Rdl + "Paragraph").Select(p =>
				string.Concat(p.Descendants(Rdl + "Value").Select(v => Convert.ToString(Evaluate(v.Value, scope, row), CultureInfo.CurrentCulture)))));
		}

		private bool IsHidden(XElement item, Scope scope)
		{
			var hidden = item.Element(Rdl + "Visibility")?.Element(Rdl + "Hidden");
			return hidden != null && string.Equals(Convert.ToString(Evaluate(hidden.Value, scope, null)), "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Text that is no expression stands as it is, and so does an expression of another form.
		/// A field outside a table is read from the first row of its data set.
		/// </summary>
		private object Evaluate(string value, Scope scope, object row)
		{
			var m = Expression.Match(value);
			if (!m.Success)
				return value;
			object result;
			var name = m.Groups[3].Value;
			if (m.Groups[2].Value == "Parameters")
			{
				string parameter;
				_parameters.TryGetValue(name, out parameter);
				result = parameter;
			}
			else
			{
				if (row == null || m.Groups[4].Success)
					row = scope.Rows(m.Groups[4].Success ? m.Groups[4].Value : null).Cast<object>().FirstOrDefault();
				var property = row == null ? null : row.GetType().GetProperty(name);
				result = property == null ? null : property.GetValue(row, null);
			}
			if (m.Groups[1].Success)
				return !string.Equals(Convert.ToString(result), "true", StringComparison.OrdinalIgnoreCase);
			return result;
		}

		/// <summary>
		/// Reads "2.5cm", "10mm", "1in" or "12pt" as points.
		/// </summary>
		private static float Points(string length)
		{
			var m = Regex.Match(length ?? "0pt", @"^\s*([\d.]+)\s*(cm|mm|in|pt)\s*$");
			var value = float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
			switch (m.Groups[2].Value)
			{
				case "cm": return value * 72f / 2.54f;
				case "mm": return value * 72f / 25.4f;
				case "in": return value * 72f;
				default: return value;
			}
		}

		private static float Length(XElement item, string name)
		{
			return Points((string)item.Element(Rdl + name));
		}

		private class Scope
		{
			public readonly XElement Definition;
			private readonly IEnumerable<ReportDataSource> _sources;

			public Scope(XElement definition, IEnumerable<ReportDataSource> sources)
			{
				Definition = definition;
				_sources = sources;
			}

			/// <summary>
			/// Without a name: the first data set of the definition.
			/// </summary>
			public IEnumerable Rows(string dataSet)
			{
				dataSet = dataSet ?? (string)Definition.Descendants(Rdl + "DataSet").First().Attribute("Name");
				var source = _sources.LastOrDefault(s => s.Name == dataSet);
				if (source == null)
					throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + dataSet + "'.");
				return source.Value as IEnumerable ?? new[] { source.Value };
			}
		}

		private class Cell
		{
			public readonly float X, Width, Size;
			public readonly bool Bold;
			public readonly List<string> Lines;

			public Cell(XElement textbox, string text, float x, float width)
			{
				var style = textbox == null ? null : textbox.Descendants(Rdl + "TextRun").Select(r => r.Element(Rdl + "Style")).FirstOrDefault();
				X = x;
				Width = width;
				Size = style != null && style.Element(Rdl + "FontSize") != null ? Points((string)style.Element(Rdl + "FontSize")) : 10f;
				Bold = style != null && (string)style.Element(Rdl + "FontWeight") == "Bold";
				Lines = PdfWriter.Wrap(text, width - 4, Size, Bold);
			}
		}
	}
}
