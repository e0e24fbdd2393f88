using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void GridChildExportingEventHandler(object sender, GridChildExportingEventArgs e);
}
