/*
 * Renders headings, paragraphs and an image into a PDF and checks them through PdfPig: letter
 * point sizes, RGB colours, filled and stroked paths, and positions measured against the 2 cm
 * margins of the default Definition. PDF coordinates grow upward, so "below" means a smaller Y.
 */
using System.Drawing;
using System.Linq;
using ReportGenerator.ReportDefinition.ReportItems;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Graphics;
using Xunit;

namespace ReportGenerator.Tests {
    public class ContentTests {
        [Fact]
        public void Headings_HaveTheirSizesColoursAndBorder() {
            // The third argument is expected to be the point size, since the test asserts 20.
            var boxed = new Heading("Boxed", ParagraphAlignment.Left, 20, false) {
                FontColor = Color.Red, BackColor = Color.Yellow, BorderWidthPt = 2, BorderDistanceCm = 0.2
            };

            using (PdfDocument pdf = Caller.Render(new Heading1("One", ParagraphAlignment.Left), new Heading2("Two", ParagraphAlignment.Left),
                new Heading3("Three", ParagraphAlignment.Left), boxed)) {
                Page page = pdf.GetPage(1);
                Assert.Equal(18, page.Word("One").Letters[0].PointSize, 1);
                Assert.Equal(15, page.Word("Two").Letters[0].PointSize, 1);
                Assert.Equal(12, page.Word("Three").Letters[0].PointSize, 1);
                Word word = page.Word("Boxed");
                Assert.Equal(20, word.Letters[0].PointSize, 1);
                // ToRGBValues gives components from 0 to 1, so red is (1, 0, 0).
                Assert.Equal((1.0, 0.0, 0.0), word.Letters[0].Color.ToRGBValues());
                // Single fails on zero matches or on more than one, so exactly one yellow fill,
                // the heading's back colour, is allowed.
                PdfPath back = Assert.Single(page.Paths, p => p.IsFilled && p.FillColor.ToRGBValues() == (1.0, 1.0, 0.0));
                // The word's vertical centre must fall inside the back colour box.
                Assert.InRange(word.BoundingBox.Centroid.Y, back.GetBoundingRectangle().Value.Bottom, back.GetBoundingRectangle().Value.Top);
                // BorderWidthPt 2 must appear as a stroked path 2 pt wide.
                Assert.Contains(page.Paths, p => p.IsStroked && p.LineWidth == 2);
            }
        }

        [Fact]
        public void Paragraphs_AreAlignedAndColoured() {
            // The justification check relies on this text running to more than one line.
            string justified = string.Join(" ", Enumerable.Repeat("wordy", 40));

            using (PdfDocument pdf = Caller.Render(new ReportParagraph("Lefty", ParagraphAlignment.Left),
                new ReportParagraph("Righty", ParagraphAlignment.Right),
                new ReportParagraph("Centred", ParagraphAlignment.Center, Color.Blue),
                new ReportParagraph(justified, ParagraphAlignment.Justify))) {
                Page page = pdf.GetPage(1);
                // With 2 cm margins on A4, left is about 56.7 pt and right is about 595 − 56.7 ≈
                // 538.3 pt.
                double left = 2 * Caller.Cm, right = page.Width - 2 * Caller.Cm;
                Assert.Equal(left, page.Word("Lefty").BoundingBox.Left, 1.0);
                Assert.Equal(right, page.Word("Righty").BoundingBox.Right, 1.0);
                Word centred = page.Word("Centred");
                // The margins are equal, so the centre of the content area is the page centre.
                Assert.Equal(page.Width / 2, centred.BoundingBox.Centroid.X, 1.0);
                Assert.Equal((0.0, 0.0, 1.0), centred.Letters[0].Color.ToRGBValues());
                // Text with no colour given is expected to be black.
                Assert.Equal((0.0, 0.0, 0.0), page.Word("Lefty").Letters[0].Color.ToRGBValues());
                Word firstWordy = page.Word("wordy");
                // Words with the same Bottom as the first "wordy" make up the first line, and its
                // rightmost edge must reach the right margin.
                double firstLineEnd = page.GetWords().Where(w => w.Text == "wordy" && w.BoundingBox.Bottom == firstWordy.BoundingBox.Bottom).Max(w => w.BoundingBox.Right);
                Assert.Equal(right, firstLineEnd, 1.0);
            }
        }

        [Fact]
        public void Image_IsPlacedWithItsCaptionBelow() {
            using (PdfDocument pdf = Caller.Render(new ReportImage(Caller.Png(), "Caption", 2, null))) {
                Page page = pdf.GetPage(1);
                IPdfImage image = Assert.Single(page.GetImages());
                // The third ReportImage argument is the height, 2 cm. The 4 cm width follows from
                // the image's 2:1 aspect ratio.
                Assert.Equal(2 * Caller.Cm, image.BoundingBox.Height, 1.0);
                Assert.Equal(4 * Caller.Cm, image.BoundingBox.Width, 1.0);
                // A top below the image's bottom puts the caption under the image.
                Assert.True(page.Word("Caption").BoundingBox.Top < image.BoundingBox.Bottom);
            }
        }
    }
}
