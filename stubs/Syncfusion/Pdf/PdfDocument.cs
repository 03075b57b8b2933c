// Stand-in for Syncfusion.Pdf.PdfDocument as used by 001_NorviDor; it wraps a PDFsharp document.
namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        internal PdfDocument(PdfSharp.Pdf.PdfDocument document) { Document = document; }

        internal PdfSharp.Pdf.PdfDocument Document { get; private set; }

        public void Save(string fileName)
        {
            Document.Save(fileName);
        }

        public void Close(bool completely)
        {
            Document.Close();
            Document.Dispose();
        }
    }
}
