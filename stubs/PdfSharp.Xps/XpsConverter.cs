// Stand-in for the XPS-to-PDF converter PdfSharp.Xps, which no registry here serves. Converting
// XPS to PDF is rendering, so it renders nothing: it writes the PDF with PDFsharp, one blank page
// for each page of the XPS file, in that page's size, so that printing goes on.
using System.Globalization;
using System.IO.Compression;
using System.Xml.Linq;
using PdfSharp.Pdf;

namespace PdfSharp.Xps
{
    public static class XpsConverter
    {
        public static void Convert(string xpsFilename, string pdfFilename, int docIndex)
        {
            using (ZipArchive xps = ZipFile.OpenRead(xpsFilename))
            using (PdfDocument pdf = new PdfDocument())
            {
                foreach (ZipArchiveEntry entry in xps.Entries)
                {
                    if (!entry.FullName.EndsWith(".fpage", System.StringComparison.OrdinalIgnoreCase))
                        continue;
                    XElement fixedPage;
                    using (var stream = entry.Open())
                        fixedPage = XElement.Load(stream);
                    PdfPage page = pdf.AddPage();
                    // XPS measures in 1/96 inch, PDF in points (1/72 inch).
                    page.Width = Drawing.XUnit.FromPoint(double.Parse((string)fixedPage.Attribute("Width"), CultureInfo.InvariantCulture) * 72 / 96);
                    page.Height = Drawing.XUnit.FromPoint(double.Parse((string)fixedPage.Attribute("Height"), CultureInfo.InvariantCulture) * 72 / 96);
                }
                pdf.Save(pdfFilename);
            }
        }
    }
}
