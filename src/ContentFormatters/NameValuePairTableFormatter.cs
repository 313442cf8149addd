/*
 * Renders the properties of a single object as name and value cell pairs spread over an even
 * number of columns. Non-image properties fill the grid left to right, then down, below the title
 * row. Each image property then gets its own row at the end, merged across the full width. The row
 * count is worked out before filling because the value rows are added up front.
 */
using ReportGenerator.Attributes;
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using ReportGenerator.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MigraDocCore.DocumentObjectModel.Tables;

namespace ReportGenerator.ContentFormatters
{
    class NameValuePairTableFormatter : TableFormatter
    {
        public void AddNameValuePairTable(INameValuePairTable reportTable, MigraDocCore.DocumentObjectModel.Section section)
        {
            if (reportTable == null)
            {
                throw new ArgumentNullException(nameof(reportTable));
            }
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }
            // ColumnSizes must be non-empty, even in count and at least 1 each, because every pair
            // takes two neighbouring columns and the sizes are used as width ratios.
            if (reportTable.ColumnSizes.Count == 0)
            {
                throw new ArgumentException("At least one column of table must be specified.", nameof(reportTable));
            }
            if (reportTable.ColumnSizes.Count % 2 != 0)
            {
                throw new ArgumentException("Column count must be even.");
            }
            if (reportTable.ColumnSizes.Any(o => o < 1))
            {
                throw new ArgumentException("Column size must be larger than zero.", nameof(reportTable));
            }

            IReadOnlyList<PropertyInfo> propertyInfoList = reportTable.ItemsContainer.GetPropertyInfoList();

            // Only non-image properties count here; image rows are added later, one per image
            // property.
            int valueNamePairRowCount = GetPropertiesRowCount(reportTable, propertyInfoList);
            Table table = PrepareTableColumns(section, reportTable.ColumnSizes);

            AddTableTitle(table, reportTable);
            AddRowsToTable(table, valueNamePairRowCount);

            // Image properties are left out so they don't take up name and value cells in the
            // grid.
            IEnumerable<PropertyInfo> filteredPropertyInfoList = propertyInfoList.Where(o => o.GetAtribute<ImageAttribute>() == null);
            FillValueNamePairTable(table, reportTable.ItemsContainer, filteredPropertyInfoList.ToList());
            AddImagesIfAny(table, reportTable.ItemsContainer, propertyInfoList);
        }

        private static int GetPropertiesRowCount(ReportDefinition.ReportItems.ReportTables.IReportTable reportTable, IReadOnlyList<PropertyInfo> propertyInfoList)
        {
            // Each non-image property needs two cells. Example: 5 properties give 10 cells; with 4
            // columns, 10 / 4 = 2.5 rounds up to 3 rows, and the last row is half empty.
            int propertyCount = propertyInfoList.Count(o => o.GetAtribute<ImageAttribute>() == null) * 2;

            // ColumnSizes.Count equals the table's column count, since PrepareTableColumns adds
            // one column per size.
            return (int)Math.Ceiling((double)propertyCount / reportTable.ColumnSizes.Count);
        }

        private static void FillValueNamePairTable(Table table,
            IReportTableItemsContainer itemsContainer, IReadOnlyList<PropertyInfo> propertyInfoList)
        {
            // Only the title row is a heading row in this table, so this is 1.
            int headerRowCount = GetHeaderRowCount(table);
            for (int i = 0; i < propertyInfoList.Count; i++)
            {
                string paramName = propertyInfoList[i].ToDisplayString();
                object value = propertyInfoList[i].GetValue(itemsContainer);

                string valueString = value != null ? propertyInfoList[i].ToFormattedString(value) : String.Empty;
                // Example with 4 columns: property i = 3 takes cell 6, which is row 6 / 4 + 1 = 2
                // and column 6 % 4 = 2. Its name goes in column 2 and its value in column 3.
                int rowIndex = (i * 2 / table.Columns.Count) + headerRowCount;
                int columnIndex = (i * 2) % table.Columns.Count;
                table.Rows[rowIndex].Cells[columnIndex].AddParagraph(paramName);
                table.Rows[rowIndex].Cells[columnIndex + 1].AddParagraph(valueString);
            }
        }

        /// <summary>
        /// Appends one row per ImageAttribute property after the value grid, in property order.
        /// </summary>
        private static void AddImagesIfAny(Table table, IReportTableItemsContainer itemsContainer, IReadOnlyList<PropertyInfo> propertyInfoList)
        {
            var propWithImageAttribute = propertyInfoList.Where(o => o.GetAtribute<ImageAttribute>() != null);
            foreach (var propertyInfo in propWithImageAttribute)
            {
                AddRowsToTable(table, 1);
                int rowCount = table.Rows.Count;
                int colCount = table.Columns.Count;

                // The row just added is the last row, and the image goes in its first cell.
                Cell cell = table.Rows[rowCount - 1].Cells[0];
                var imgFormat = new ImageFormatter();
                var attr = propertyInfo.GetAtribute<ImageAttribute>();
                // The value is used as a file name; with no file name the image row stays empty.
                var filename = propertyInfo.GetValue(itemsContainer)?.ToString();
                // The merge happens even when there is no file name, so an image property with no
                // value still leaves a full-width empty row.
                cell.MergeRight = colCount - 1;
                if (!String.IsNullOrEmpty(filename))
                {
                    imgFormat.AddFileImage(cell, filename, attr);
                }
            }
        }
    }
}
