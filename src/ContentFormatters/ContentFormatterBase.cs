/*
 * Base class for the content formatters that gives the printable area of a section: the page size
 * minus the two margins on that axis.
 */
using System;
using MigraDocCore.DocumentObjectModel;

namespace ReportGenerator.ContentFormatters
{
    class ContentFormatterBase
    {
        protected double GetUsableWidth(Section section)
        {
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }

            // Example: a 210 mm wide page with 25 mm left and right margins leaves 160 mm. Table
            // column widths are split from this value.
            return section.PageSetup.PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;
        }

        protected double GetUsableHeight(Section section)
        {
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }

            return section.PageSetup.PageHeight - section.PageSetup.TopMargin - section.PageSetup.BottomMargin;
        }
    }
}
