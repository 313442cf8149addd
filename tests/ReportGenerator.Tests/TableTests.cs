/*
 * Checks table rendering through the order of the extracted words and their bounding boxes. The
 * pair tests cover name/value tables: Display order, N1 number formatting, enum display names and
 * image placement. The list tests cover caption rows with one row per item, captions that fall
 * back to member names, and an empty list. Bad column sizes must raise ArgumentException somewhere
 * inside Caller.Render.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using Xunit;

namespace ReportGenerator.Tests {
    public class TableTests {
        /// <summary>
        /// Each call sets every Product property and writes a new temporary PNG for the photo.
        /// </summary>
        static Product Desk() {
            return new Product { Name = "Desk", Price = 1234.5m, Weight = 3.14159, Status = Status.InStock, Photo = Caller.Png() };
        }

        [Fact]
        public void NameValueTable_ListsPairsInDisplayOrderWithImagesBelow() {
            // This sets the current thread's culture, which fixes the separators so that "1,234.5"
            // and "3.14" come out the same on any machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Four sizes give two name/value pairs per row: Name/Desk and Price/1,234.5 first,
            // then Weight/3.14 and Status/In stock.
            var table = new PairTable { ColumnSizes = new[] { 1, 1, 1, 1 }, ItemsContainer = Desk() };

            using (PdfDocument pdf = Caller.Render(table)) {
                Page page = pdf.GetPage(1);
                // The Photo pair adds no words; only its image appears, below the rows. "In stock"
                // is extracted as two words.
                Assert.Equal(new[] { "Goods", "Name", "Desk", "Price", "1,234.5", "Weight", "3.14", "Status", "In", "stock" }, page.Words());
                Word name = page.Word("Name"), weight = page.Word("Weight");
                Assert.Equal(name.BoundingBox.Left, weight.BoundingBox.Left, 1.0);
                // Name and Price share a row, so their bottoms match.
                Assert.Equal(page.Word("Price").BoundingBox.Bottom, name.BoundingBox.Bottom, 1.0);
                Assert.True(weight.BoundingBox.Top < name.BoundingBox.Bottom);
                IPdfImage image = Assert.Single(page.GetImages());
                Assert.True(image.BoundingBox.Top < weight.BoundingBox.Bottom);
            }
            // A Product with a null Photo still renders its other values and draws no image.
            using (PdfDocument pdf = Caller.Render(new PairTable { ColumnSizes = new[] { 1, 1 }, ItemsContainer = new Product { Name = "Chair" } })) {
                Assert.Contains("Chair", pdf.GetPage(1).Words());
                Assert.Empty(pdf.GetPage(1).GetImages());
            }
        }

        /// <summary>
        /// The cases are empty sizes, an odd count that cannot form name/value pairs, and a zero
        /// size.
        /// </summary>
        [Theory]
        [InlineData(new int[0])]
        [InlineData(new[] { 1, 1, 1 })]
        [InlineData(new[] { 1, 0 })]
        public void NameValueTable_RejectsBadColumns(int[] columnSizes) {
            var table = new PairTable { ColumnSizes = columnSizes, ItemsContainer = Desk() };

            Assert.Throws<ArgumentException>(() => Caller.Render(table));
        }

        [Fact]
        public void ListTable_HasCaptionsAndARowPerItem() {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Five sizes match Product's five displayed properties. The Chair's empty Photo path
            // gives no image, so only the Desk's image is drawn.
            var table = new ListTable {
                ColumnSizes = new[] { 1, 1, 1, 1, 1 },
                ItemContainerList = new List<IReportTableItemsContainer> { Desk(), new Product { Name = "Chair", Photo = "" } }
            };

            using (PdfDocument pdf = Caller.Render(table)) {
                Page page = pdf.GetPage(1);
                // The caption row comes first, in Display order, then one row per item. The
                // Chair's unset Price and Weight print as "0.0" and "0.00", and its Status
                // defaults to InStock.
                Assert.Equal(new[] { "Goods", "Name", "Price", "Weight", "Status", "Photo", "Desk", "1,234.5", "3.14", "In", "stock", "Chair", "0.0", "0.00", "In", "stock" },
                    page.Words());
                Assert.True(page.Word("Chair").BoundingBox.Top < page.Word("Desk").BoundingBox.Bottom);
                IPdfImage image = Assert.Single(page.GetImages());
                // The image must start no more than 1 pt left of the Photo caption, which keeps it
                // in that column.
                Assert.True(image.BoundingBox.Left > page.Word("Photo").BoundingBox.Left - 1);
                // The Desk's image must sit above the Chair row, so it stays within its own row.
                Assert.True(image.BoundingBox.Bottom > page.Word("Chair").BoundingBox.Top);
            }
        }

        [Fact]
        public void Captions_FallBackToTheNameWhereDisplayHasNoName() {
            var table = new ListTable { ColumnSizes = new[] { 1, 1 }, ItemContainerList = new List<IReportTableItemsContainer> { new Part { Code = "X1" } } };

            using (PdfDocument pdf = Caller.Render(table)) {
                // Code comes before Size because of Order 1. Both captions and the enum value fall
                // back to their member names.
                Assert.Equal(new[] { "Goods", "Code", "Size", "X1", "Large" }, pdf.GetPage(1).Words());
            }
        }

        [Fact]
        public void ListTable_EmptyListGivesTitleAloneAndColumnCountMustMatch() {
            // An empty list renders only the title, while two sizes against Product's five
            // properties must throw.
            var empty = new ListTable { ColumnSizes = new[] { 1, 1 }, ItemContainerList = new List<IReportTableItemsContainer>() };
            var mismatched = new ListTable { ColumnSizes = new[] { 1, 1 }, ItemContainerList = new List<IReportTableItemsContainer> { Desk() } };

            using (PdfDocument pdf = Caller.Render(empty)) {
                Assert.Equal(new[] { "Goods" }, pdf.GetPage(1).Words());
            }
            Assert.Throws<ArgumentException>(() => Caller.Render(mismatched));
        }
    }
}
