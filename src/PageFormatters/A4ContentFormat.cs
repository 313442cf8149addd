/*
 * Adds a new A4 section to the document and sets its four margins from the PageMargin values,
 * given in centimetres. The page width and height are set from PdfSharpCore's A4 size, and the
 * content formatters later subtract the margins from these to size tables and images.
 */
using ReportGenerator.PageFormatters;
using MigraDocCore.DocumentObjectModel;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using System;

namespace ReportGenerator.PageFormatters
{
    class A4ContentFormat : IPageFormat
    {
        public void ApplyPageFormat(Document document, PageMargin pageMargin)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Each call adds a new section, so content placed after it uses these page settings.
            Section section = document.AddSection();

            section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A4;
            section.PageSetup.BottomMargin = new Unit(pageMargin.BottomCm, UnitType.Centimeter);
            section.PageSetup.TopMargin = new Unit(pageMargin.TopCm, UnitType.Centimeter);
            section.PageSetup.LeftMargin = new Unit(pageMargin.LeftCm, UnitType.Centimeter);
            section.PageSetup.RightMargin = new Unit(pageMargin.RightCm, UnitType.Centimeter);
            // The XSize is in points and is assigned as plain numbers, which MigraDoc reads as
            // points.
            XSize xSize = PageSizeConverter.ToSize(PageSize.A4);
            section.PageSetup.PageWidth = xSize.Width;
            section.PageSetup.PageHeight = xSize.Height;
        }
    }
}
