/*
 * Settings for a page header or footer: an optional image with its height in centimetres and
 * alignment, lines of text, and a page counter flag.
 */
using ReportGenerator.ContentFormatters;
using System.Collections.Generic;

namespace ReportGenerator.ReportDefinition
{
    public class ReportHeaderFooter
    {
        public string ImagePath { get; set; }

        public double ImageHeightCm { get; set; }

        public ElementAlignment ImageAlignment { get; set; }

        public IList<string> TextLines { get; set; }

        public bool ShowPageCounter { get; set; }
    }
}
