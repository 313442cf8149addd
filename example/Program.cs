/*
 * Builds a sample stock report from a fixed definition and writes it as a PDF to the path given as
 * the first argument. If a second path is given, that file's bytes go to SaveToFile as well; the
 * renderer tests show that the first page of such a template is drawn under every output page. The
 * content items are a heading, a paragraph, an image, a page break and two tables, and they are
 * laid out in list order. Both tables read the same Product objects, whose Display attributes set
 * the table captions and their order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.IO;
using ReportGenerator;
using ReportGenerator.Attributes;
using ReportGenerator.ContentFormatters;
using ReportGenerator.PageFormatters;
using ReportGenerator.ReportDefinition;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using ReportGenerator.Style;

// Usage: Example <output.pdf> [letterhead.pdf]
string logo = Path.Combine(AppContext.BaseDirectory, "logo.png");
// The list is typed as IReportTableItemsContainer so that the ListTable can take it as it is,
// while products[0] alone feeds the PairTable. Because the Chair has a null Photo, its photo cell
// gets no image.
var products = new List<IReportTableItemsContainer> {
    new Product { Name = "Desk", Price = 1299.5m, Status = Status.InStock, Photo = logo },
    new Product { Name = "Chair", Price = 349m, Status = Status.Sold, Photo = null }
};
// The PairTable has four column sizes, which is two name/value pairs per row. The tests reject
// sizes that are empty, odd in count or contain zero. The ListTable needs one size for each
// displayed property, which is four for Product.
var definition = new Definition {
    Header = new ReportHeaderFooter { ImagePath = logo, ImageHeightCm = 1, ImageAlignment = ElementAlignment.Left,
        TextLines = new List<string> { "ACME Furniture", "Stock report" } },
    Footer = new ReportHeaderFooter { TextLines = new List<string> { "Page" }, ShowPageCounter = true },
    ContentItems = new List<IReportContentItem> {
        new Heading1("Stock report", ParagraphAlignment.Center),
        new ReportParagraph("Goods in the shop on the day of the report.", ParagraphAlignment.Justify),
        new ReportImage(logo, "Our logo", 2, null) { Alignment = ElementAlignment.Center },
        new ReportPageBreak(),
        new Heading2("Featured product", ParagraphAlignment.Left),
        new PairTable { Title = "Desk", ColumnSizes = new[] { 1, 2, 1, 2 }, ItemsContainer = products[0] },
        new Heading2("All products", ParagraphAlignment.Left),
        new ListTable { Title = "Products", ColumnSizes = new[] { 3, 2, 2, 2 }, ItemContainerList = products }
    }
};

// Construction can already throw: the tests expect NotSupportedException for an unknown content
// item and ArgumentNullException for a null Header.
var renderer = new ReportRenderer(new ReportInfo { Title = "Stock report", Author = "ACME" }, definition);
// At least one argument is needed, because args[0] is read on both branches.
if (args.Length > 1) {
    renderer.SaveToFile(args[0], File.ReadAllBytes(args[1]));
}
else {
    renderer.SaveToFile(args[0]);
}

/// <summary>
/// Going by the renderer test, PageMargin's second and fourth arguments are the left and top
/// margins, so here the left margin is 2 cm and the top is 3 cm.
/// </summary>
class Definition : IReportDocumentDefinition {
    public ReportStylePreferences StylePreferences { get; } = new ReportStylePreferences();
    public PageProperties PageProperties { get; } = new PageProperties(PageFormatType.A4, new PageMargin(2.5, 2, 2, 3));
    public ReportHeaderFooter Header { get; set; }
    public ReportHeaderFooter Footer { get; set; }
    public IList<IReportContentItem> ContentItems { get; set; }
}

/// <summary>
/// These defaults give every table a bold, left-aligned title on light gray with 0.5 cm of space
/// after it, unless a table sets its own values.
/// </summary>
class Table : IReportTable {
    public IList<int> ColumnSizes { get; set; }
    public string Title { get; set; }
    public bool TitleBold { get; set; } = true;
    public ParagraphAlignment TitleAlignment { get; set; } = ParagraphAlignment.Left;
    public Color TitleBackColor { get; set; } = Color.LightGray;
    public double SpaceAfterCm { get; set; } = 0.5;
}

class PairTable : Table, INameValuePairTable {
    public IReportTableItemsContainer ItemsContainer { get; set; }
}

class ListTable : Table, IListItemTable {
    public IList<IReportTableItemsContainer> ItemContainerList { get; set; }
}

/// <summary>
/// Enum cells show the Display Name, so InStock prints as "In stock".
/// </summary>
enum Status {
    [Display(Name = "In stock")] InStock,
    [Display(Name = "Sold out")] Sold
}

class Product : IReportTableItemsContainer {
    [Display(Name = "Product", Order = 1)]
    public string Name { get; set; }

    /// <summary>
    /// With N1 and a culture that groups thousands with commas, 1299.5 prints as "1,299.5".
    /// </summary>
    [Display(Name = "Price", Order = 2), NumberFormat(Format = "N1")]
    public decimal Price { get; set; }

    [Display(Name = "Status", Order = 3)]
    public Status Status { get; set; }

    /// <summary>
    /// Photo holds an image file path, and the image is drawn 1 cm high.
    /// </summary>
    [Display(Name = "Photo", Order = 4), Image(HeightCm = 1, LockAspectRatio = true)]
    public string Photo { get; set; }
}
