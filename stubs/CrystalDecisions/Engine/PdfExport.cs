// Stand-in for the Crystal Reports runtime: ExportToDisk(PortableDocFormat) writes the report's
// text lines (ReportText) to a PDF with PDFsharp, in DejaVu Sans from the machine's fonts.
using System.Collections.Generic;
using System.IO;
using CrystalDecisions.Shared;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace CrystalDecisions.CrystalReports.Engine {
    internal static class PdfExport {
        private const string Family = "DejaVu Sans";
        private const double Margin = 36;

        /// <summary>
        /// This stub writes only the report's text lines, one under another in DejaVu Sans, on
        /// Folio paper or else A4, whereas the Crystal Reports engine exports the laid-out report
        /// with its own fonts, fields and chosen paper size.
        /// </summary>
        internal static void Write(ReportDocument report, string fileName) {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            XFont titleFont = new XFont(Family, 14, XFontStyleEx.Bold);
            XFont font = new XFont(Family, 8);

            PdfDocument doc = new PdfDocument();
            doc.Info.Title = report.ReportName;
            PdfPage page = null;
            XGraphics g = null;
            double y = 0;
            List<string> lines = ReportText.Lines(report);
            for (int i = 0; i < lines.Count; i++) {
                XFont f = i == 0 ? titleFont : font;
                foreach (string part in Wrap(lines[i], f, page, g)) {
                    if (page == null || y + f.Height > page.Height.Point - Margin) {
                        if (g != null) g.Dispose();
                        page = doc.AddPage();
                        page.Size = report.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperFolio ? PageSize.Folio : PageSize.A4;
                        page.Orientation = report.PrintOptions.PaperOrientation == PaperOrientation.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                        g = XGraphics.FromPdfPage(page);
                        y = Margin;
                    }
                    g.DrawString(part, f, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                    y += f.Height * 1.2;
                }
            }
            if (g != null) g.Dispose();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            doc.Save(fileName);
        }

        /// <summary>Splits a line at spaces into pieces no wider than the page (the title line, before
        /// the first page exists, is not split).</summary>
        private static IEnumerable<string> Wrap(string line, XFont font, PdfPage page, XGraphics g) {
            if (g == null) {
                yield return line;
                yield break;
            }
            double width = page.Width.Point - 2 * Margin;
            string current = "";
            foreach (string word in line.Split(' ')) {
                string next = current.Length == 0 ? word : current + " " + word;
                if (current.Length > 0 && g.MeasureString(next, font).Width > width) {
                    yield return current;
                    next = "    " + word;
                }
                current = next;
            }
            yield return current;
        }

        /// <summary>Resolves every family to the DejaVu Sans faces in /usr/share/fonts/truetype/dejavu.</summary>
        private class DejaVuFontResolver : IFontResolver {
            private const string Dir = "/usr/share/fonts/truetype/dejavu/";

            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) {
                return new FontResolverInfo("DejaVuSans" + (bold ? "-Bold" : "") + (italic ? (bold ? "Oblique" : "-Oblique") : ""));
            }

            public byte[] GetFont(string faceName) {
                return File.ReadAllBytes(Dir + faceName + ".ttf");
            }
        }
    }
}
