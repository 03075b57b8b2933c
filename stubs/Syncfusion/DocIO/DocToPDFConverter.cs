// Stand-in for Syncfusion.DocToPDFConverter.DocToPDFConverter as used by 001_NorviDor: it writes the text
// of a WordDocument with PDFsharp, paragraph by paragraph, and table rows as columns of cells.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using Syncfusion.DocIO.DLS;
using PdfPage = PdfSharp.Pdf.PdfPage;

namespace Syncfusion.DocToPDFConverter
{
    public class DocToPDFConverter
    {
        private const double Margin = 50;
        private const string Family = "DejaVu Sans";

        private PdfSharp.Pdf.PdfDocument pdf;
        private XGraphics gfx;
        private double y;
        private double pageWidth;
        private double pageHeight;

        /// <summary>
        /// Only body paragraphs and tables are drawn, as plain wrapped text. Headers, footers,
        /// images and all formatting other than size, bold and centering are dropped, unlike
        /// Syncfusion's converter, which reproduces the Word page layout.
        /// </summary>
        public Syncfusion.Pdf.PdfDocument ConvertToPDF(WordDocument document)
        {
            DejaVuFontResolver.Register();
            pdf = new PdfSharp.Pdf.PdfDocument();
            NewPage();
            foreach (OpenXmlElement element in document.Package.MainDocumentPart.Document.Body.Elements())
            {
                if (element is Paragraph) WriteParagraph((Paragraph)element);
                else if (element is Table) WriteTable((Table)element);
            }
            gfx.Dispose();
            return new Syncfusion.Pdf.PdfDocument(pdf);
        }

        private void NewPage()
        {
            if (gfx != null) gfx.Dispose();
            // Every page takes PDFsharp's default size and a fixed 50-point margin, ignoring the
            // document's own page setup, which Syncfusion's converter follows.
            PdfPage page = pdf.AddPage();
            pageWidth = page.Width.Point;
            pageHeight = page.Height.Point;
            gfx = XGraphics.FromPdfPage(page);
            y = Margin;
        }

        private void WriteParagraph(Paragraph p)
        {
            XFont font = FontOf(p);
            List<string> lines = Wrap(TextOf(p), font, pageWidth - 2 * Margin);
            bool center = p.ParagraphProperties != null && p.ParagraphProperties.Justification != null
                && p.ParagraphProperties.Justification.Val != null && p.ParagraphProperties.Justification.Val.Value == JustificationValues.Center;
            double lineHeight = font.GetHeight() * 1.15;
            foreach (string line in lines)
            {
                if (y + lineHeight > pageHeight - Margin) NewPage();
                double x = center ? (pageWidth - gfx.MeasureString(line, font).Width) / 2 : Margin;
                gfx.DrawString(line, font, XBrushes.Black, x, y, XStringFormats.TopLeft);
                y += lineHeight;
            }
            y += lineHeight * 0.3;
        }

        private void WriteTable(Table table)
        {
            double width = pageWidth - 2 * Margin;
            List<double> grid = table.Elements<TableGrid>().SelectMany(g => g.Elements<GridColumn>())
                .Select(c => c.Width != null ? double.Parse(c.Width.Value) : 0).ToList();
            foreach (TableRow row in table.Elements<TableRow>())
            {
                List<TableCell> cells = row.Elements<TableCell>().ToList();
                double total = grid.Count == cells.Count && grid.Sum() > 0 ? grid.Sum() : cells.Count;
                List<double> widths = cells.Select((c, i) => width * (grid.Count == cells.Count && grid.Sum() > 0 ? grid[i] : 1) / total).ToList();

                List<List<string>> texts = new List<List<string>>();
                List<XFont> fonts = new List<XFont>();
                double rowHeight = 0;
                for (int i = 0; i < cells.Count; i++)
                {
                    Paragraph first = cells[i].Elements<Paragraph>().FirstOrDefault();
                    XFont font = first != null ? FontOf(first) : new XFont(Family, 10);
                    string text = string.Join("\n", cells[i].Elements<Paragraph>().Select(TextOf));
                    List<string> lines = Wrap(text, font, widths[i] - 6);
                    fonts.Add(font);
                    texts.Add(lines);
                    rowHeight = Math.Max(rowHeight, lines.Count * font.GetHeight() * 1.15);
                }
                rowHeight += 4;
                if (y + rowHeight > pageHeight - Margin) NewPage();
                double x = Margin;
                for (int i = 0; i < cells.Count; i++)
                {
                    gfx.DrawRectangle(XPens.Gray, x, y, widths[i], rowHeight);
                    double ly = y + 2;
                    foreach (string line in texts[i])
                    {
                        gfx.DrawString(line, fonts[i], XBrushes.Black, x + 3, ly, XStringFormats.TopLeft);
                        ly += fonts[i].GetHeight() * 1.15;
                    }
                    x += widths[i];
                }
                y += rowHeight;
            }
            y += 6;
        }

        private static string TextOf(Paragraph p)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Run run in p.Descendants<Run>())
            {
                foreach (OpenXmlElement e in run.Elements())
                {
                    if (e is Text) sb.Append(((Text)e).Text);
                    else if (e is TabChar) sb.Append("    ");
                    else if (e is Break || e is CarriageReturn) sb.Append('\n');
                }
            }
            return sb.ToString();
        }

        private static XFont FontOf(Paragraph p)
        {
            RunProperties rp = p.Descendants<Run>().Where(r => r.GetFirstChild<Text>() != null).Select(r => r.RunProperties).FirstOrDefault(r => r != null);
            double size = 10;
            bool bold = false;
            if (rp != null)
            {
                if (rp.FontSize != null && rp.FontSize.Val != null) size = double.Parse(rp.FontSize.Val.Value) / 2;
                bold = rp.Bold != null && (rp.Bold.Val == null || rp.Bold.Val.Value);
            }
            // Every run is drawn in DejaVu Sans whatever font the document names, while
            // Syncfusion's converter uses the document's own fonts.
            return new XFont(Family, size, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
        }

        private List<string> Wrap(string text, XFont font, double width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in text.Split('\n'))
            {
                string line = "";
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && gfx.MeasureString(candidate, font).Width > width)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else line = candidate;
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    /// <summary>Serves the DejaVu fonts of /usr/share/fonts/truetype/dejavu to PDFsharp.</summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        private const string Folder = "/usr/share/fonts/truetype/dejavu/";
        private static readonly object Lock = new object();

        public static void Register()
        {
            lock (Lock)
            {
                // A resolver already set (the report stand-in's) maps every family to the same DejaVu faces.
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string face = bold ? (italic ? "DejaVuSans-BoldOblique" : "DejaVuSans-Bold") : (italic ? "DejaVuSans-Oblique" : "DejaVuSans");
            return new FontResolverInfo(face);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Folder + faceName + ".ttf");
        }
    }
}
