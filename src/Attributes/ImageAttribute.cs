/*
 * Attribute for a table property whose value is used as an image file name, with optional size,
 * aspect-ratio locking and alignment for the image drawn in that cell.
 */
using ReportGenerator.ContentFormatters;
using System;

namespace ReportGenerator.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ImageAttribute : Attribute
    {
        /// <summary>
        /// Null means the size was never set. The public getters turn null into 0, so GetWidthCm
        /// and GetHeightCm are the way to tell unset from zero.
        /// </summary>
        double? _widthCm = null;
        double? _heightCm = null;

        public double WidthCm
        {
            get { return _widthCm.GetValueOrDefault(); }
            set { _widthCm = value; }
        }

        public double HeightCm
        {
            get { return _heightCm.GetValueOrDefault(); }
            set { _heightCm = value; }
        }

        public bool LockAspectRatio { get; set; }

        public double? GetWidthCm()
        {
            return _widthCm;
        }

        public double? GetHeightCm()
        {
            return _heightCm;
        }

        public ElementAlignment Alignment { get; set; }

    }
}
