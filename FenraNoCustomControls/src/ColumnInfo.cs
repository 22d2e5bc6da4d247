/*
 * Records a DataGrid column's name, display position and sort direction, and later moves a column
 * back to the recorded position, limited to the grid's last index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using FenraNo.Behaviors;

namespace FenraNo.CustomControls
{
    public struct ColumnInfo
    {
        public string Name;

        public int Index;

        public int? SortDirection;

        public ColumnInfo(DataGridColumn column)
        {
            Name = column.GetValue(SiCDataGrid.ColumnNameProperty) as string;
            Index = column.DisplayIndex;
            SortDirection = (int?)column.SortDirection;
        }

        public void Apply(DataGridColumn column, int gridColumnCount)
        {
            if (column.DisplayIndex == Index || column is SiCDataGridButtonColumn) return;

            // For example, 4 columns give maxindex 3, so a saved Index of 7 becomes 3; with 0
            // columns, maxindex is 0.
            var maxindex = gridColumnCount == 0 ? 0 : gridColumnCount - 1;
            column.DisplayIndex = Index <= maxindex ? Index : maxindex;

        }

    }
}
