// Part of the stand-in for Microsoft ReportViewer (Microsoft.Reporting.WinForms): the laid-out pages,
// drawn on a Graphics or written as PDF 1.4 with the standard Helvetica fonts (WinAnsi, Greek letters
// through Symbol), uncompressed content streams and images embedded as JPEG (/DCTDecode).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
	/// <summary>
	/// In points from the page's top left corner. Neither text nor image: a frame (a line if H is 0).
	/// </summary>
	internal class Item
	{
		public float X, Y, W, H, Size;
		public string Text;
		public bool Bold;
		public byte[] Image;
	}

	internal class Page
	{
		public float Width, Height;
		public readonly List<Item> Items = new List<Item>();

		/// <summary>
		/// Draws the items in world units taken as points; the caller scales the Graphics to its device.
		/// </summary>
		public void Draw(Graphics g)
		{
			using (var pen = new Pen(Color.Black, 0.5f))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				foreach (var item in Items)
				{
					// Arial has Helvetica's widths, so the image shows the lines as laid out for the PDF.
					if (item.Text != null)
						using (var font = new Font("Arial", item.Size, item.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.World))
							g.DrawString(item.Text, font, Brushes.Black, item.X - item.Size * 0.15f, item.Y);
					else if (item.Image != null)
						using (var image = Image.FromStream(new MemoryStream(item.Image)))
							g.DrawImage(image, item.X, item.Y, item.W, item.H);
					else
						g.DrawRectangle(pen, item.X, item.Y, item.W, item.H);
				}
			}
		}
	}

	internal static class PdfWriter
	{
		// Helvetica widths of the characters 32 to 126 in 1/1000 em.
		private static readonly short[] Widths =
		{
			278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556,
			556, 556, 278, 278, 584, 584, 584, 556, 1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
			667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556, 333, 556, 556, 500, 556, 556, 278, 556,
			556, 222, 222, 500, 222, 833, 556, 556, 556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
		};
		// Symbol's letters for U+03B1 (alpha) to U+03C9 (omega).
		private const string Greek = "abgdezhqiklmnxoprVstufcyw";
		private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

		public static float Width(string text, float size, bool bold)
		{
			return text.Sum(c => c >= 32 && c <= 126 ? Widths[c - 32] : 556) * size / 1000f * (bold ? 1.07f : 1f);
		}

		/// <summary>
		/// Breaks at line feeds and, where a line is wider than the width, between words.
		/// </summary>
		public static List<string> Wrap(string text, float width, float size, bool bold)
		{
			var lines = new List<string>();
			foreach (var paragraph in (text ?? "").Replace("\r", "").Split('\n'))
			{
				var line = "";
				foreach (var word in paragraph.Split(' '))
				{
					if (line.Length > 0 && Width(line + " " + word, size, bold) > width)
					{
						lines.Add(line);
						line = word;
					}
					else
						line = line.Length > 0 ? line + " " + word : word;
				}
				lines.Add(line);
			}
			return lines;
		}

		public static byte[] Write(List<Page> pages)
		{
			// 1 catalog, 2 page tree, 3 to 5 fonts, then each page's images, content and page object.
			var objects = new List<byte[]> { null, null };
			Func<string, int> add = text =>
			{
				objects.Add(Latin1.GetBytes(text));
				return objects.Count;
			};
			add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
			add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
			add("<< /Type /Font /Subtype /Type1 /BaseFont /Symbol >>");
			var kids = new List<int>();
			foreach (var page in pages)
			{
				var content = new StringBuilder();
				var images = new StringBuilder();
				foreach (var item in page.Items)
				{
					var bottom = page.Height - item.Y - item.H;
					if (item.Text != null)
						content.Append("BT " + Number(item.X) + " " + Number(page.Height - item.Y - item.Size * 0.85f) + " Td" + Show(item.Text, item.Bold ? "/F2" : "/F1", item.Size) + " ET\n");
					else if (item.Image != null)
					{
						int number;
						using (var image = new Bitmap(new MemoryStream(item.Image)))
						using (var jpeg = new MemoryStream())
						{
							image.Save(jpeg, ImageFormat.Jpeg);
							number = add("<< /Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height +
								" /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>\nstream\n" +
								Latin1.GetString(jpeg.ToArray()) + "\nendstream");
						}
						images.Append(" /Im" + number + " " + number + " 0 R");
						content.Append("q " + Number(item.W) + " 0 0 " + Number(item.H) + " " + Number(item.X) + " " + Number(bottom) + " cm /Im" + number + " Do Q\n");
					}
					else
						content.Append("0.5 w " + Number(item.X) + " " + Number(bottom) + " " + Number(item.W) + " " + Number(item.H) + " re S\n");
				}
				var stream = add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
				kids.Add(add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + Number(page.Width) + " " + Number(page.Height) +
					"] /Resources << /Font << /F1 3 0 R /F2 4 0 R /F3 5 0 R >> /XObject <<" + images + " >> >> /Contents " + stream + " 0 R >>"));
			}
			objects[0] = Latin1.GetBytes("<< /Type /Catalog /Pages 2 0 R >>");
			objects[1] = Latin1.GetBytes("<< /Type /Pages /Kids [" + string.Join(" ", kids.Select(k => k + " 0 R")) + "] /Count " + kids.Count + " >>");

			var pdf = new MemoryStream();
			Action<string> write = text =>
			{
				var bytes = Latin1.GetBytes(text);
				pdf.Write(bytes, 0, bytes.Length);
			};
			write("%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
			var offsets = new List<long>();
			for (var i = 0; i < objects.Count; i++)
			{
				offsets.Add(pdf.Position);
				write((i + 1) + " 0 obj\n");
				pdf.Write(objects[i], 0, objects[i].Length);
				write("\nendobj\n");
			}
			var xref = pdf.Position;
			write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
			write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			return pdf.ToArray();
		}

		/// <summary>
		/// Text operators for one line: runs of WinAnsi text in the given font, Greek letters in
		/// Symbol; other characters show as '?'.
		/// </summary>
		private static string Show(string text, string font, float size)
		{
			var result = new StringBuilder();
			string current = null;
			foreach (var c in text)
			{
				var capital = c >= '\u0391' && c <= '\u03a9';
				var greek = capital || c >= '\u03b1' && c <= '\u03c9';
				var f = greek ? "/F3" : font;
				if (f != current)
				{
					result.Append((current == null ? " " : ") Tj ") + f + " " + Number(size) + " Tf (");
					current = f;
				}
				var ch = capital ? char.ToUpperInvariant(Greek[c - '\u0391']) : greek ? Greek[c - '\u03b1'] : c < 128 || (c >= 160 && c <= 255) ? c : '?';
				if (ch == '(' || ch == ')' || ch == '\\')
					result.Append('\\');
				result.Append(ch);
			}
			return result + (current == null ? "" : ") Tj");
		}

		private static string Number(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
