using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void GridExcelExportingEventhandler(object sender, GridExcelExportingEventArgs e);
}
