/*
 * Extension methods that convert report-definition values into MigraDoc ones. The colour
 * conversion keeps the alpha channel. Both alignment conversions map each named value to its
 * counterpart and throw NotSupportedException for any other value, for example an integer cast to
 * the enum.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using ReportGenerator.ContentFormatters;

namespace ReportGenerator.Utils {
    internal static class MigraDocConversions {
        public static Color ToMigraDoc(this System.Drawing.Color color) {
            // MigraDoc's Color constructor takes alpha first. For example, opaque red (A 255, R
            // 255, G 0, B 0) stays opaque red.
            return new Color(color.A, color.R, color.G, color.B);
        }

        public static ParagraphAlignment ToMigraDoc(this ReportDefinition.ReportItems.ParagraphAlignment alignment) {
            switch (alignment) {
                case ReportDefinition.ReportItems.ParagraphAlignment.Center:
                    return ParagraphAlignment.Center;

                case ReportDefinition.ReportItems.ParagraphAlignment.Justify:
                    return ParagraphAlignment.Justify;

                case ReportDefinition.ReportItems.ParagraphAlignment.Left:
                    return ParagraphAlignment.Left;

                case ReportDefinition.ReportItems.ParagraphAlignment.Right:
                    return ParagraphAlignment.Right;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ElementAlignment is converted to a ShapePosition, which the builder uses to place header
        /// and footer images.
        /// </summary>
        public static ShapePosition ToMigraDoc(this ElementAlignment alignment) {
            switch (alignment) {
               case ElementAlignment.Center:
                        return ShapePosition.Center;


               case ElementAlignment.Left:
                     return  ShapePosition.Left;

                case ElementAlignment.Right:
                     return  ShapePosition.Right;

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
