/*
 * Shared table steps used by the list and name-value formatters, in this order:
 * PrepareTableColumns adds a bordered table and sizes its columns, AddTableTitle adds a merged
 * title row, AddRowsToTable adds empty rows, and GetHeaderRowCount tells how many heading rows
 * come before the data.
 */
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using ReportGenerator.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace ReportGenerator.ContentFormatters
{
    class TableFormatter : ContentFormatterBase
    {
        protected Table PrepareTableColumns(
            Section section, IList<int> columnSizes)
        {
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }
            if (columnSizes == null)
            {
                throw new ArgumentNullException(nameof(columnSizes));
            }

            Table table = section.AddTable();
            table.Borders.Width = 0.5;
            table.Rows.LeftIndent = 0;
            // The widths are split in proportion to the sizes over the section's usable width.
            // Dividing by a double avoids integer division. Example: sizes {1, 3} on 16 cm give 4
            // cm and 12 cm. An empty list adds no columns, so AddTableTitle will throw.
            double totalColumnSize = columnSizes.Sum();
            double usableWidth = GetUsableWidth(section);
            foreach (var columnSize in columnSizes)
            {
                Column column = table.AddColumn();
                column.Width = usableWidth * (columnSize / totalColumnSize);
            }

            return table;
        }

        protected static void AddTableTitle(Table table, IReportTable reportTable)
        {
            // MergeRight below needs at least one column, so a table with no columns is rejected
            // here.
            if (table.Columns.Count == 0)
            {
                throw new InvalidOperationException("Column count cannot be zero.");
            }

            Row row = table.AddRow();
            // Marks the title row as a heading row, so GetHeaderRowCount counts it.
            row.HeadingFormat = true;
            row.Format.Font.Bold = reportTable.TitleBold;
            row.Format.Alignment = reportTable.TitleAlignment.ToMigraDoc();
            row.Format.SpaceBefore = new Unit(1, UnitType.Millimeter);
            row.Format.SpaceAfter = new Unit(2, UnitType.Millimeter);
            row.Shading.Color = reportTable.TitleBackColor.ToMigraDoc();
            row.Cells[0].AddParagraph(reportTable.Title);
            // Merges the title across every column. This relies on the table having one column per
            // ColumnSizes entry.
            row.Cells[0].MergeRight = reportTable.ColumnSizes.Count - 1;
        }

        /// <summary>
        /// Counts every row with HeadingFormat set, wherever it is. This gives the right offset
        /// only when all heading rows come before the data rows.
        /// </summary>
        protected static int GetHeaderRowCount(Table table)
        {
            int headerRowCount = 0;

            foreach (Row headerRow in table.Rows)
            {
                if (headerRow.HeadingFormat)
                {
                    headerRowCount++;
                }
            }

            return headerRowCount;
        }

        protected static void AddRowsToTable(Table table, int rowCount)
        {
            for (int rowIdx = 0; rowIdx < rowCount; rowIdx++)
            {
                table.AddRow();
            }
        }
    }
}
