/*
 * Renders a list of objects as a table with one column per property. In order, it builds the
 * columns from ColumnSizes, adds the title row, adds a header row of property display names taken
 * from the first item, adds one empty row per item, and then fills the rows. A property with
 * ImageAttribute and a non-empty value shows an image read from that file name; every other cell
 * shows formatted text.
 */
using ReportGenerator.Attributes;
using ReportGenerator.ReportDefinition.ReportItems.ReportTables;
using ReportGenerator.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace ReportGenerator.ContentFormatters
{
    class ListItemTableFormatter : TableFormatter
    {
        public void AddItemListTable(IListItemTable reportTable, Section section)
        {
            if (reportTable == null)
            {
                throw new ArgumentNullException(nameof(reportTable));
            }
            if (section == null)
            {
                throw new ArgumentNullException(nameof(section));
            }

            // The row count is read once, so each item gets exactly one data row.
            int numberOfObjects = reportTable.ItemContainerList.Count;

            Table table = PrepareTableColumns(section, reportTable.ColumnSizes);
            AddTableTitle(table, reportTable);

            // With an empty list, only the title row is drawn. This check also keeps
            // AddTableHeaderForListItem from throwing on an empty list.
            if (reportTable.ItemContainerList.Count > 0)
            {
                AddTableHeaderForListItem(table, reportTable);
                AddRowsToTable(table, numberOfObjects);
                FillItemListTable(table, reportTable.ItemContainerList);
            }
        }

        private void AddTableHeaderForListItem(Table table, IListItemTable listItemTable)
        {
            if (table == null)
            {
                throw new ArgumentNullException(nameof(table));
            }
            if (listItemTable == null)
            {
                throw new ArgumentNullException(nameof(listItemTable));
            }
            // The header is built from the first item, so at least one item is required.
            if (listItemTable.ItemContainerList.Count == 0)
            {
                throw new ArgumentException("ItemContainerList cannot be empty.");
            }

            var propertyInfoList = listItemTable.ItemContainerList[0].GetPropertyInfoList();
            // The number of properties must equal the number of ColumnSizes. Example: three column
            // sizes with a four-property item throws here.
            if (propertyInfoList.Count != table.Columns.Count)
            {
                throw new ArgumentException("Table column count and number of viewModel properties mismatch.");
            }

            Row row = table.AddRow();
            // HeadingFormat marks the row as a heading row, which GetHeaderRowCount counts when
            // placing data rows.
            row.HeadingFormat = true;
            row.Format.Font.Bold = listItemTable.TitleBold;
            for (int i = 0; i < propertyInfoList.Count; i++)
            {
                row.Cells[i].AddParagraph(propertyInfoList[i].ToDisplayString());
            }
        }

        private static void FillItemListTable(Table table, IList<IReportTableItemsContainer> itemsViewModelList)
        {
            // The title and header rows are both heading rows, so this is 2. Item i goes into row
            // i + 2; for example, the first item fills row 2.
            int headerRowCount = GetHeaderRowCount(table);

            for (int i = 0; i < itemsViewModelList.Count; i++)
            {
                var item = itemsViewModelList[i];
                var propertyInfoList = item.GetPropertyInfoList();
                for (int j = 0; j < propertyInfoList.Count; j++)
                {
                    Cell cell = table.Rows[i + headerRowCount].Cells[j];
                    object value = propertyInfoList[j].GetValue(item);
                    ImageAttribute imgAttr = propertyInfoList[j].GetAtribute<ImageAttribute>();
                    string valueString = value != null ? propertyInfoList[j].ToFormattedString(value) : String.Empty;
                    // A null value becomes an empty string. Text is written when the property has
                    // no ImageAttribute or the value is empty; otherwise the formatted value is
                    // used as the image file name.
                    if (imgAttr == null || String.IsNullOrEmpty(valueString))
                    {
                        cell.AddParagraph(valueString);
                    }
                    else
                    {
                        ImageFormatter imageFormatter = new ImageFormatter();
                        imageFormatter.AddFileImage(cell, valueString, imgAttr);
                    }
                }
            }
        }
    }
}
