/*
 * End-to-end checks of ReportRenderer. One test checks A4 size, margins, font size and document
 * info. Others check that a template's first page lies under every page, that page breaks work,
 * and that the header and footer repeat with a page counter on every page. The last two show that
 * bad definitions are rejected when the renderer is constructed, not when it saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ReportGenerator.PageFormatters;
using ReportGenerator.ReportDefinition;
using ReportGenerator.ReportDefinition.ReportItems;
using ReportGenerator.Style;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace ReportGenerator.Tests {
    public class RendererTests {
        [Fact]
        public void SaveToFile_WritesA4PagesWithMarginsFontSizeAndInfo() {
            // These margins are expected to put the body 3 cm from the left and 4 cm from the top.
            var definition = new Definition {
                StylePreferences = new ReportStylePreferences { FontSize = 14 },
                PageProperties = new PageProperties(PageFormatType.A4, new PageMargin(2, 3, 2, 4)),
                ContentItems = { new ReportParagraph("Body", ParagraphAlignment.Left) }
            };

            using (PdfDocument pdf = Caller.Render(definition, new ReportInfo { Title = "Stock", Author = "Ann", Subject = "Goods" })) {
                Page page = Assert.Single(pdf.GetPages());
                // A4 is 210 × 297 mm, which at 72/25.4 pt per mm is about 595 × 842 pt.
                Assert.Equal(595, page.Width, 1.0);
                Assert.Equal(842, page.Height, 1.0);
                Word body = page.Word("Body");
                Assert.Equal(14, body.Letters[0].PointSize, 1);
                // The left edge may sit up to 2 pt past 3 cm (≈85.0 pt).
                Assert.InRange(body.BoundingBox.Left, 3 * Caller.Cm, 3 * Caller.Cm + 2);
                // The top must lie within one 14 pt line below the top margin: 842 − 113.4 ≈
                // 728.6, so the allowed range is about 714.6 to 728.6.
                Assert.InRange(body.BoundingBox.Top, page.Height - 4 * Caller.Cm - 14, page.Height - 4 * Caller.Cm);
                Assert.Equal("Stock", pdf.Information.Title);
                Assert.Equal("Ann", pdf.Information.Author);
                Assert.Equal("Goods", pdf.Information.Subject);
            }
        }

        [Fact]
        public void SaveToFile_WithTemplateAfterASave_DrawsTheTemplatesFirstPageUnderEachPage() {
            // This builds a two-page template in memory, with a different marker word on each
            // page, so the output shows which template page was used.
            var builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            builder.AddPage(PageSize.A4).AddText("FirstSheet", 12, new UglyToad.PdfPig.Core.PdfPoint(50, 30), font);
            builder.AddPage(PageSize.A4).AddText("SecondSheet", 12, new UglyToad.PdfPig.Core.PdfPoint(50, 30), font);
            var definition = new Definition {
                ContentItems = { new ReportParagraph("Before", ParagraphAlignment.Left), new ReportPageBreak(), new ReportParagraph("After", ParagraphAlignment.Left) }
            };
            string path = Path.GetTempFileName();
            var renderer = new ReportRenderer(new ReportInfo(), definition);
            // The first save has no template. The test then checks that the same renderer can save
            // again to the same path with a template.
            renderer.SaveToFile(path);

            renderer.SaveToFile(path, builder.Build());

            using (PdfDocument pdf = PdfDocument.Open(File.ReadAllBytes(path))) {
                Assert.Equal(2, pdf.NumberOfPages);
                Assert.Contains("Before", pdf.GetPage(1).Words());
                Assert.Contains("After", pdf.GetPage(2).Words());
                // Every output page, including the second, must carry only the template's first
                // page.
                foreach (Page page in pdf.GetPages()) {
                    Assert.Contains("FirstSheet", page.Words());
                    Assert.DoesNotContain("SecondSheet", page.Words());
                }
            }
        }

        [Fact]
        public void PageBreak_StartsTheNextItemOnANewPage() {
            using (PdfDocument pdf = Caller.Render(new ReportParagraph("Before", ParagraphAlignment.Left), new ReportPageBreak(), new ReportParagraph("After", ParagraphAlignment.Left))) {
                Assert.Equal(2, pdf.NumberOfPages);
                // Exact word lists show that the default empty header and footer add no text.
                Assert.Equal(new[] { "Before" }, pdf.GetPage(1).Words());
                Assert.Equal(new[] { "After" }, pdf.GetPage(2).Words());
            }
        }

        [Fact]
        public void HeaderAndFooter_ShowLogoTextAndPageCounterOnEveryPage() {
            var definition = new Definition {
                Header = new ReportHeaderFooter { ImagePath = Caller.Png(), ImageHeightCm = 1, TextLines = new List<string> { "Letterhead" } },
                Footer = new ReportHeaderFooter { TextLines = new List<string> { "Footnote" }, ShowPageCounter = true },
                ContentItems = { new ReportParagraph("Before", ParagraphAlignment.Left), new ReportPageBreak(), new ReportParagraph("After", ParagraphAlignment.Left) }
            };

            using (PdfDocument pdf = Caller.Render(definition)) {
                Assert.Equal(2, pdf.NumberOfPages);
                foreach (Page page in pdf.GetPages()) {
                    // The header logo must appear exactly once on each page.
                    Assert.Single(page.GetImages());
                    Assert.Contains("Letterhead", page.Words());
                    Assert.Contains("Footnote", page.Words());
                    // The counter is expected as one word of the form "page/total", such as "1/2"
                    // or "2/2".
                    Assert.Contains(page.Number + "/2", page.Words());
                }
            }
        }

        [Fact]
        public void UnsupportedContentItem_Throws() {
            var definition = new Definition { ContentItems = { new Unsupported() } };

            // The constructor itself throws, before any save.
            Assert.Throws<NotSupportedException>(() => new ReportRenderer(new ReportInfo(), definition));
        }

        [Fact]
        public void MissingHeader_Throws() {
            // Header is null here, while every other property keeps its default.
            var definition = new Definition { Header = null };

            Assert.Throws<ArgumentNullException>(() => new ReportRenderer(new ReportInfo(), definition));
        }
    }
}
