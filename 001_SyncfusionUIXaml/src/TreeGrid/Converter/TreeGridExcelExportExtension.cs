using Syncfusion.UI.Xaml.TreeGrid;
using Syncfusion.UI.Xaml.TreeGrid.Converter;
using Syncfusion.XlsIO;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    /// <summary>
    /// Provides extension methods for converting <see cref="SfTreeGrid"/> to MS Excel.
    /// </summary>
    public static class TreeGridExcelExportExtension
    {
        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to MS Excel and returns the <see cref="ExcelEngine"/> instance.
        /// </summary>
        /// <param name="treeGrid">The <see cref="SfTreeGrid"/>.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        /// <returns>Returns the <see cref="ExcelEngine"/> instance.</returns>
        public static ExcelEngine ExportToExcel(this SfTreeGrid treeGrid, TreeGridExcelExportingOptions excelExportingOptions)
        {
            var excelConverter  = new TreeGridToExcelConverter();
            return excelConverter.ExportToExcel(treeGrid, excelExportingOptions);
        }

        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to the Excel <see cref="IWorksheet"/> instance.
        /// </summary>
        /// <param name="treeGrid">The <see cref="SfTreeGrid"/>.</param>
        /// <param name="worksheet">The <see cref="IWorksheet"/> instance to which the <see cref="SfTreeGrid"/> 
        /// is exported.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        public static void ExportToExcel(this SfTreeGrid treeGrid, TreeGridExcelExportingOptions excelExportingOptions, IWorksheet worksheet)
        {
            var excelConverter = new TreeGridToExcelConverter();
            excelConverter.ExportToExcel(treeGrid, worksheet, excelExportingOptions);
        }
               
      
        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to the Excel <see cref="IWorkbook"/> instance.
        /// </summary>
        /// <param name="treeGrid">The <see cref="SfTreeGrid"/>.</param>
        /// <param name="workbook">The <see cref="IWorkbook"/> instance to which the <see cref="SfTreeGrid"/> 
        /// is exported.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="IWorkbook"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        public static void ExportToExcel(this SfTreeGrid treeGrid, IWorkbook workbook, TreeGridExcelExportingOptions excelExportingOptions)
        {
			var excelConverter = new TreeGridToExcelConverter();
			workbook.Version = excelExportingOptions.ExcelVersion;
            excelConverter.ExportToExcel(treeGrid, workbook, excelExportingOptions);
        }
    }
}
