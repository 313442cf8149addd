/*
 * A body image item. The file name is required; the title and both sizes are optional.
 */
using ReportGenerator.ContentFormatters;
using System;

namespace ReportGenerator.ReportDefinition.ReportItems
{
    public class ReportImage : IReportContentItem
    {
        /// <summary>
        /// The height parameter comes before the width. A null size makes ImageFormatter keep the
        /// image's own value and lock the aspect ratio.
        /// </summary>
        public ReportImage(string filename, string title, double? heightCm, double? widthCm)
        {
            // A missing file name is rejected here rather than when the file is loaded.
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(filename));
            }

            Filename = filename;
            HeightCm = heightCm;
            WidthCm = widthCm;
            Title = title;
            SpaceAfterCm = 0.4;
        }

        public string Filename { get; private set; }

        public string Title { get; private set; }

        public double? HeightCm { get; private set; }

        public double? WidthCm { get; set; }

        public ElementAlignment Alignment { get; set; }

        public double SpaceAfterCm { get; set; }
    }
}
