/*
 * Caller-side fixtures for the tests: implementations of the definition and table interfaces, item
 * classes, and helpers that render to a temporary PDF and reopen it with PdfPig. Definition
 * defaults to A4 with 2 cm margins, an empty header and footer, and an empty content list. Tests
 * therefore set only what they check, and they add items with collection initializers. Table
 * titles default to "Goods", which is why that word comes first in the table tests.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using ReportGenerator.Attributes;
using ReportGenerator.PageFormatters;
using ReportGenerator.ReportDefinition;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using ReportGenerator.Style;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;

namespace ReportGenerator.Tests {
    /// <summary>
    /// What a caller of the library writes: the definition, the tables and their item objects.
    /// </summary>
    class Definition : IReportDocumentDefinition {
        /// <summary>
        /// These are settable, so a test can replace the style and the page setup.
        /// </summary>
        public ReportStylePreferences StylePreferences { get; set; } = new ReportStylePreferences();
        public PageProperties PageProperties { get; set; } = new PageProperties(PageFormatType.A4, new PageMargin(2, 2, 2, 2));
        public ReportHeaderFooter Header { get; set; } = new ReportHeaderFooter();
        public ReportHeaderFooter Footer { get; set; } = new ReportHeaderFooter();
        /// <summary>
        /// The list starts out created, so `ContentItems = { ... }` in a test adds to it instead of
        /// replacing it.
        /// </summary>
        public IList<IReportContentItem> ContentItems { get; set; } = new List<IReportContentItem>();
    }

    class Table : IReportTable {
        public IList<int> ColumnSizes { get; set; }
        public string Title { get; set; } = "Goods";
        public bool TitleBold { get; set; }
        public ParagraphAlignment TitleAlignment { get; set; }
        public System.Drawing.Color TitleBackColor { get; set; } = System.Drawing.Color.LightGray;
        public double SpaceAfterCm { get; set; }
    }

    class PairTable : Table, INameValuePairTable {
        public IReportTableItemsContainer ItemsContainer { get; set; }
    }

    class ListTable : Table, IListItemTable {
        public IList<IReportTableItemsContainer> ItemContainerList { get; set; }
    }

    public enum Status {
        [Display(Name = "In stock")] InStock
    }

    class Product : IReportTableItemsContainer {
        /// <summary>
        /// Price is declared before Name but has Order 2, which lets the tests show that Display
        /// Order, not the declaration order, decides the column order.
        /// </summary>
        [Display(Name = "Price", Order = 2), NumberFormat(Format = "N1")]
        public decimal Price { get; set; }

        [Display(Name = "Name", Order = 1)]
        public string Name { get; set; }

        [Display(Name = "Weight", Order = 3)]
        public double Weight { get; set; }

        [Display(Name = "Status", Order = 4)]
        public Status Status { get; set; }

        [Display(Name = "Photo", Order = 5), Image(HeightCm = 1)]
        public string Photo { get; set; }
    }

    /// <summary>
    /// This Display has an Order but no Name, so a cell falls back to the member name "Large".
    /// </summary>
    public enum Size {
        [Display(Order = 1)] Large
    }

    /// <summary>
    /// Part's Display attributes have no Name, so its captions fall back to the property names
    /// "Code" and "Size".
    /// </summary>
    class Part : IReportTableItemsContainer {
        [Display(Order = 2)]
        public Size Size { get; set; }

        [Display(Order = 1)]
        public string Code { get; set; }
    }

    /// <summary>
    /// This is a content item type the renderer does not handle; the tests expect
    /// NotSupportedException for it.
    /// </summary>
    class Unsupported : IReportContentItem {
        public double SpaceAfterCm { get { return 0; } }
    }

    static class Caller {
        /// <summary>
        /// Points per centimetre: 72 pt per inch divided by 2.54 cm per inch, about 28.35. A 2 cm
        /// margin is therefore about 56.7 pt.
        /// </summary>
        public const double Cm = 72 / 2.54;

        /// <summary>
        /// The file is read fully into memory before PdfPig opens it, so the returned document
        /// holds no file handle. The caller must dispose of it. A null info becomes an empty
        /// ReportInfo.
        /// </summary>
        public static PdfDocument Render(Definition definition, ReportInfo info = null) {
            string path = Path.GetTempFileName();
            new ReportRenderer(info ?? new ReportInfo(), definition).SaveToFile(path);
            return PdfDocument.Open(File.ReadAllBytes(path));
        }

        /// <summary>
        /// Wraps the items in a default Definition, in the order given.
        /// </summary>
        public static PdfDocument Render(params IReportContentItem[] items) {
            return Render(new Definition { ContentItems = items.ToList() });
        }

        /// <summary>
        /// Writes a blue image 20 px wide and 10 px high. Its 2:1 aspect ratio is what makes a 2 cm
        /// high image come out 4 cm wide.
        /// </summary>
        public static string Png() {
            string path = Path.GetTempFileName() + ".png";
            using (var image = new Image<Rgba32>(20, 10, new Rgba32(0, 0, 255))) {
                image.SaveAsPng(path);
            }
            return path;
        }

        /// <summary>
        /// First throws if no word matches, which fails the test. With duplicate words such as
        /// "In", it returns the first one in PdfPig's extraction order.
        /// </summary>
        public static Word Word(this Page page, string text) {
            return page.GetWords().First(w => w.Text == text);
        }

        /// <summary>
        /// The table tests compare this sequence as reading order.
        /// </summary>
        public static IEnumerable<string> Words(this Page page) {
            return page.GetWords().Select(w => w.Text);
        }
    }
}
