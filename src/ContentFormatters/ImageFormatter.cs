/*
 * Places image files into three kinds of MigraDoc containers: a section body, a page header or
 * footer, and a table cell. Each overload reads the file through ImageSource.FromFile and then
 * sets height, width, aspect-ratio locking and horizontal position. The static constructor sets
 * the ImageSource implementation before any overload runs. A section image with a title also gets
 * a centred caption paragraph.
 */
using ReportGenerator.Attributes;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.Utils;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;
using System;

namespace ReportGenerator.ContentFormatters
{
    class ImageFormatter : ContentFormatterBase
    {
        /// <summary>
        /// The port loads image files through ImageSource, which needs an implementation set once.
        /// </summary>
        static ImageFormatter()
        {
            ImageSource.ImageSourceImpl ??= new ImageSharpImageSource<Rgba32>();
        }

        /// <summary>
        /// Adds a body image sized from the ReportImage. A size that is not given keeps the image's
        /// own value.
        /// </summary>
        internal void AddFileImage(ReportImage reportImage, Section section)
        {
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }
            if (reportImage == null)
            {
                throw new ArgumentNullException(nameof(reportImage));
            }

            Image image = section.AddImage(ImageSource.FromFile(reportImage.Filename));

            if (reportImage.HeightCm.HasValue)
            {
                image.Height = new Unit(reportImage.HeightCm.Value, UnitType.Centimeter);
            }
            if (reportImage.WidthCm.HasValue)
            {
                image.Width = new Unit(reportImage.WidthCm.Value, UnitType.Centimeter);
            }
            // The aspect ratio is locked when at most one size is given, so the other side scales
            // with it. Example: height 5 cm and no width gives a 5 cm tall image with proportional
            // width. If both are given, the lock is off so both sizes apply as set.
            image.LockAspectRatio = !reportImage.HeightCm.HasValue || !reportImage.WidthCm.HasValue;
            image.Left = reportImage.Alignment.ToMigraDoc();

            // With a title, an empty paragraph with 0.2 cm space after is added first as a gap,
            // and then the title goes in as a centred paragraph below the image.
            if (!String.IsNullOrEmpty(reportImage.Title))
            {
                Paragraph paragraph = section.AddParagraph();
                paragraph.Format.SpaceAfter = new Unit(0.2, UnitType.Centimeter);

                AddTitle(reportImage.Title, section);
            }
        }

        /// <summary>
        /// Header and footer overload: the caller gives the height as a Unit, and the aspect ratio
        /// is always locked so the width follows the image's proportions.
        /// </summary>
        internal void AddFileImage(HeaderFooter headerFooter, string filename, Unit imgHeight, ShapePosition imgPosition)
        {
            if (headerFooter == null)
            {
                throw new ArgumentNullException(nameof(headerFooter));
            }
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(filename));
            }

            Image image = headerFooter.AddImage(ImageSource.FromFile(filename));
            image.Height = imgHeight;
            image.Left = imgPosition;
            image.LockAspectRatio = true;
        }

        /// <summary>
        /// Table cell overload. The image goes inside a new paragraph of the cell, and its sizing
        /// comes entirely from the property's ImageAttribute.
        /// </summary>
        internal void AddFileImage(Cell cell, string filename, ImageAttribute attr)
        {
            if (cell == null)
            {
                throw new ArgumentNullException(nameof(cell));
            }
            if (attr == null)
            {
                throw new ArgumentNullException(nameof(attr));
            }
            if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentException("Value cannot be null or empty.", nameof(filename));
            }
            
            // The cell is centred both horizontally and vertically, with 1 mm above and below, so
            // the image sits in the middle of the row.
            cell.Format.SpaceBefore = new Unit(1, UnitType.Millimeter);
            cell.Format.SpaceAfter = new Unit(1, UnitType.Millimeter);
            cell.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            Image image = cell.AddParagraph().AddImage(ImageSource.FromFile(filename));
            // The nullable getters are checked because WidthCm and HeightCm return 0 when unset.
            // Unlike the section overload, locking comes from the attribute's own flag.
            if (attr.GetWidthCm().HasValue)
            {
                image.Width = new Unit(attr.WidthCm, UnitType.Centimeter);
            }
            if (attr.GetHeightCm().HasValue)
            {
                image.Height = new Unit(attr.HeightCm, UnitType.Centimeter);
            }
            image.LockAspectRatio = attr.LockAspectRatio;
            image.Left = attr.Alignment.ToMigraDoc();
        }

        /// <summary>
        /// Builds the caption through ParagraphFormatter, so it takes ReportParagraph's default
        /// black colour.
        /// </summary>
        private static void AddTitle(string title, Section section)
        {
            ReportParagraph reportParagraph = new ReportParagraph(title, ReportDefinition.ReportItems.ParagraphAlignment.Center);
            ParagraphFormatter paragraphFormatter = new ParagraphFormatter();
            paragraphFormatter.AddParagraph(reportParagraph, section);
        }
    }
}
