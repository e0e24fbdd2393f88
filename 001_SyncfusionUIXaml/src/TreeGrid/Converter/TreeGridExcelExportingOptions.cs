using System.Collections.Generic;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.XlsIO;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    /// <summary>
    /// Represents exporting options for the Tree Grid.
    /// </summary>
    public class TreeGridExcelExportingOptions
    {
        private bool allowIndent = false;

        private ExcelVersion excelVersion = ExcelVersion.Excel2010;

        private bool allowOutlining=true;

        private int excelColumnIndex = 1;

        private int excelRowIndex=1;

        private List<string> columns = new List<string>();

        private bool exportlink = true;

        private TreeGridExportMode exportMode = TreeGridExportMode.Value;

        private NodeExpandMode nodeExpandMode = NodeExpandMode.ExpandAll;

        private bool exportColumnWidth = true;

        private double defaultColumnWidth = 80;

        private double defaultRowHeight = 25;

        private bool exportStackedHeaders = false;

        private TreeGridCellExcelExportingEventHandler cellsExportingEventHandler;

        private TreeGridExcelExportingEventHandler exportingEventHandler;

        public List<string> ExcludeColumns = new List<string>();

        /// <summary>
        /// Gets or sets a value indicating whether the grid lines are to be shown for excel.
        /// </summary>
        /// <value>
        /// The default value is <c>true</c>.
        /// </value>
        public bool IsGridLinesVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the anchor row, column pairs in 
        /// master-details group to be created
        /// </summary>
        /// <value>
        /// The default value is <c>true</c>.
        /// </value>
        public bool AllowOutliningGroups
        {
            get { return allowOutlining; }
            set
            {
                allowOutlining = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether indent columns are allowed to export to Excel.
        /// </summary>
        /// <value>
        /// The default value is <c>false</c>.
        /// </value>
        public bool AllowIndentColumn 
        {
            get { return allowIndent; }
            set 
            {
                allowIndent = value;
            }
        }

        /// <summary>
        /// Gets the names of the column that are requested to export.
        /// </summary>
        /// <remarks>Mostly this will be filled by passing this option as an argument to TreeGrid's ExportToExcel method. No need to fill this collection externally unless you are using <c>TreeGridToExcelConverter</c> class to convert.</remarks>
        /// <value>The columns.</value>
        public List<string> Columns
        {
            get { return columns; }
            internal set { columns = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to export column's width.
        /// </summary>
        /// <remarks>This property will fetch the column's width from TreeGrid to excel sheet.If set false, it will apply <c>DefaultColumnWidth</c> for it.</remarks>
        /// <value> <c>true</c> if [export column width]; otherwise, <c>false</c>. Default value to this property is true.</value>
        public bool ExportColumnWidth
        {
            get { return exportColumnWidth; }
            set { exportColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the <c>DefaultColumnWidth</c> which is applied if the <c>ExportColumnWidth</c> is set false. 
        /// </summary>
        /// <value>The default column width.Default value is 80d.</value>
        public double DefaultColumnWidth
        {
            get { return defaultColumnWidth; }
            set { defaultColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the default row height for the worksheet.
        /// </summary>
        /// <remarks>This option will be considered only in <c>TreeGridToExcelConverter</c>. Default value to this property is 25d.</remarks>
        public double DefaultRowHeight
        {
            get { return defaultRowHeight; }
            set { defaultRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets a value in the <c>TreeGridExportMode</c> type, that can be used to control the customizations to it here.
        /// </summary>
        /// <value>The grid export mode.Default value to this property is <c>TreeGridExportMode.Value</c>.</value>
        public TreeGridExportMode TreeGridExportMode
        {
            get { return exportMode; }
            set { exportMode = value; }
        }

        /// <summary>
        /// Gets or sets the version of the excel file.
        /// </summary>
        /// <value>The default value is <c>ExcelVersion.Excel2010</c>.</value>
        public ExcelVersion ExcelVersion
        {
            get { return excelVersion; }
            set { excelVersion = value; }
        }
        /// <summary>
        /// Gets or sets the excel start column index.
        /// </summary>
        /// <value>The default value is <c>1</c>.</value>
        public int ExcelStartColumnIndex
        {
            get
            {
                return excelColumnIndex;
            }
            set
            {
                excelColumnIndex = value;
            }
        }
        /// <summary>
        /// Gets or sets the excel start row index.
        /// </summary>
        /// <value>The default value is <c>1</c>.</value>
        public int ExcelStartRowIndex
        {
            get
            {
                return excelRowIndex;
            }
            set
            {
                excelRowIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Hyperlink column text has to be exported with web-link.
        /// </summary>
        /// <value><c>true</c> if the export link is allowed; otherwise, <c>false</c>. Default value to this property is <c>true</c>.</value>
        public bool CanExportHyperLink
        {
            get { return exportlink; }
            set
            {
                exportlink = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the stacked headers are exported.
        /// </summary>
        /// <value><c>true</c> if the stacked headers to be exported; otherwise, <c>false</c>. Default value to this property is <c>false</c>.</value>
        public bool ExportStackedHeaders
        {
            get { return exportStackedHeaders; }
            set { exportStackedHeaders = value; }
        }

        /// <summary>
        /// Gets or sets the value that decides whether all rows must be expanded or collapsed while export.
        /// </summary>
        public NodeExpandMode NodeExpandMode
        {
            get { return nodeExpandMode; }
            set { nodeExpandMode = value; }
        }

        /// <summary>
        /// It will be fired once the exporting is completed for once cell
        /// </summary>
        public TreeGridExcelExportingEventHandler ExportingEventHandler
        {
            get { return exportingEventHandler; }
            set { exportingEventHandler = value; }
        }

        /// <summary>
        /// It will be fired once the exporting is completed for each cell
        /// </summary>
        public TreeGridCellExcelExportingEventHandler CellsExportingEventHandler
        {
            get { return cellsExportingEventHandler; }
            set { cellsExportingEventHandler = value; }
        }

        internal IStyle HeaderCellStyle { get; set; }

        internal IStyle RecordCellStyle { get; set; }

        internal IStyle StackedHeaderCellStyle { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridExcelExportingOptions"/> class.
        /// </summary>
        public TreeGridExcelExportingOptions()
        {
            IsGridLinesVisible = true;
        }
    }
}
