/*
 * Maps a PageFormatType value to the IPageFormat that sets up pages of that format.
 */
using System;

namespace ReportGenerator.PageFormatters
{
    class PageFormatterFactory
    {
        public static IPageFormat CreateFormat(PageFormatType formatType)
        {
            switch (formatType)
            {
                case PageFormatType.A4:
                    return new A4ContentFormat();
                // Only A4 is mapped; any other value throws NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
