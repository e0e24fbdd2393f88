using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void GridCellExcelExportingEventHandler(object sender, GridCellExcelExportingEventArgs e);
}
