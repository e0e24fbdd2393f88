/*
 * Turns a theme-key object into XAML resource dictionaries. It reads the template .xaml files
 * under the Themes folder, replaces each "{Binding Source={x:Static
 * themelocal:<class>.Instance},Path=<Key>}" with that key's current value, and writes either one
 * merged dictionary or one file per template. GenerateXaml drives the export: it reflects the
 * keys, gathers the common brushes through GetCommonBrushes, collects namespace declarations
 * through ValidateNameSpaces and GetNamespaces, then calls CreateMergedXaml or CreateXaml for each
 * folder. ExportControls and the CommonKeysLines latch are static state shared by these calls, so
 * ExportControls must be filled before an export starts. The class also saves and loads
 * CommonKeys.Instance as XML, filters key rows from a spreadsheet and derives shades from a base
 * colour.
 */
namespace WPFThemeStudio
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Xml;
    using System.Windows.Forms;
    using Syncfusion.XlsIO;

    #endregion

    /// <summary>
    /// All members are static, and the fields below keep their values between calls, so one export
    /// can affect the next one in the same process.
    /// </summary>
    internal static class ThemeHelper
    {
        #region Fields
        /// <summary>
        /// Folder names chosen for export. A template is used only when the folder that directly
        /// holds it has a name equal to one of these entries. The entry "MS Control" also turns on
        /// the MS Control section of a merged export.
        /// </summary>
        public static List<string> ExportControls = new List<string>();
        /// <summary>
        /// When true, GenerateXaml writes a single merged dictionary file. When false, it writes
        /// one file per template into the Framework Controls or Syncfusion Controls subfolders of
        /// the output path.
        /// </summary>
        public static bool mergeExport = false;
        public static bool mergedRadialBrushes = false;
        /// <summary>
        /// Latch for CreateMergedXaml. The first call copies its CommonLines argument into
        /// CommonKeysLines and sets this flag. Nothing in this class sets it back to false, so
        /// later calls in the same process ignore their CommonLines argument.
        /// </summary>
        private static bool IsCommonLines = false;
        /// <summary>
        /// Lines that CreateMergedXaml inserts at the first
        /// &lt;/ResourceDictionary.MergedDictionaries&gt; it meets. The field is set to null
        /// straight after that insert, so these lines appear only once per process.
        /// </summary>
        private static List<string> CommonKeysLines = new List<string>();
        #endregion

        #region Public methods
        #region XAML generation
        /// <summary>
        /// Only the part of filename before its first dot is used for the merged output. For
        /// example, "Blue.theme.xml" writes "Blue.xaml" into outputpath.
        /// </summary>
        public static void GenerateXaml(object obj, string classname,string themeName, string outputpath,string filename)
       {
            // Each public property of obj becomes a KeyData holding its name, type name and
            // current value. The names are what "Path=" in the templates must match.
            List<KeyData> keys = new List<KeyData>();
            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {              
                keys.Add(new KeyData() { Key = prop.Name, Type = prop.PropertyType.ToString(),Value = prop.GetValue(obj,null) });
            }
            // Every folder under Themes at any depth. The direct children come first, then their
            // descendants (see GetFolders).
            var controlnames = GetFolders(Environment.CurrentDirectory + "\\Themes\\");
            var commonLines = new List<string>();
            var finalMSLines = new List<string>();
            var ResourceMergedList = new List<string>();
            var tempNameSpaces = new Dictionary<string,string>();

            //Get Common Brushes
            foreach (string controlPath in controlnames)
            {             
                // Folders are tried in order, and the first one whose CommonBrushes file yields
                // any bound lines supplies the common block; later folders are not searched.
                commonLines = GetCommonBrushes(keys,classname, controlPath, "CommonBrushes");
                if (commonLines.Count > 0)
                    break;
            }
            if (mergeExport)
            {
                  // Opening tag of the merged dictionary. Each namespace attribute is added as its
                  // own line, followed by a lone ">" that closes the tag.
                  ResourceMergedList.Add("<ResourceDictionary");
                  var nameList = new Dictionary<string, string>();
                  // Namespaces are collected across all folders, so each one used by any selected
                  // template is declared once on the merged root.
                  foreach (string controlPath in controlnames)
                      nameList = ValidateNameSpaces(controlPath, nameList);
                
                  foreach (var items in nameList)
                      ResourceMergedList.Add(items.Key + "=\"" + items.Value + "\" ");
                  ResourceMergedList.Add(">");
                  ResourceMergedList.Add("");
                  if (commonLines != null)
                  {
                      foreach (string item in commonLines)
                          ResourceMergedList.Add(item);
                  }
                  // Reset to an empty list. If this is the first CreateMergedXaml call in the
                  // process, it latches this empty list, so the common lines already written above
                  // are not inserted a second time.
                  commonLines = new List<string>();
                  //Create Merged Dictionary
                  if (ExportControls.Contains("MS Control"))
                  {
                      // The MS Control templates are written before all other controls. Any folder
                      // whose path contains "MS Control" qualifies, and skipExportCheck is true so
                      // ExportControls is not consulted for them.
                      ResourceMergedList.Add("");
                      //Write MS Control Common Keys
                      foreach (string controlPath in controlnames)                 
                          if (controlPath.Contains("MS Control"))
                          {                          
                              commonLines = CreateMergedXaml(keys, classname, controlPath, outputpath, commonLines, themeName, true);
                              if (commonLines != null)
                              {
                                  foreach (string item in commonLines)
                                      ResourceMergedList.Add(item);
                              }  
                          }
                  }
                     foreach (string controlPath in controlnames)
                     {
                        if (!controlPath.Contains("MS Control"))
                         {                          
                           // For the remaining folders skipExportCheck is false, so
                           // CreateMergedXaml keeps only templates whose folder is listed in
                           // ExportControls.
                           commonLines = CreateMergedXaml(keys, classname, controlPath, outputpath, commonLines, themeName, false);
                           if (commonLines != null)
                            {
                               foreach (string item in commonLines)
                                     ResourceMergedList.Add(item);
                            }  
                         }
                     }
                     ResourceMergedList.Add("</ResourceDictionary>");                                     
                      if (!Directory.Exists(outputpath))
                         Directory.CreateDirectory(outputpath);
                      // For example, a filename of "Blue.theme.xml" gives "Blue.xaml". The output
                      // folder is created first if it does not exist.
                      using (StreamWriter outputFile = new StreamWriter(Path.Combine(outputpath, filename.Split('.')[0] + ".xaml")))
                      {
                          foreach (string line in ResourceMergedList)
                          {
                              outputFile.WriteLine(line);
                          }
                      }     
    
            }                      
            else
            {           
                foreach (string controlPath in controlnames)
                {
                    if (controlPath.Contains("MS Control"))
                    {
                        // Only the result from the last folder whose path contains "MS Control"
                        // survives the loop. Passing commonLines here lets CreateMergedXaml latch
                        // them when this is its first call.
                        finalMSLines = CreateMergedXaml(keys, classname, controlPath, outputpath, commonLines, themeName, true);
                        // Every line of commonLines comes first, then each line of finalMSLines
                        // that is not one of them. The common brushes are therefore not
                        // repeated, while the templates' own repeated lines all stay.
                        finalMSLines = commonLines.Concat(finalMSLines.Where(line => !commonLines.Contains(line))).ToList<string>();
                        // Namespaces declared in the MS Control templates. CreateXaml uses their
                        // values to rebuild a template's root tag when that template includes the
                        // MS Control dictionary.
                        tempNameSpaces = ValidateNameSpaces(controlPath, tempNameSpaces);
                    }
                }
                foreach (string controlPath in controlnames)
                {
                    // Every folder is visited. CreateXaml itself skips files not selected through
                    // ExportControls, except those on an "MS Control" path.
                    CreateXaml(keys, classname, controlPath, outputpath, commonLines, finalMSLines, themeName, tempNameSpaces.Values.ToList<string>(), controlnames);                                       
                }
           }
        }

        #region Dictionary NameSpace
        /// <summary>
        /// Scans the .xaml files directly inside controlPath, not its subfolders. A file is read
        /// only if its parent folder is in ExportControls or its path contains "MS Control". Every
        /// entry from NamespacesList.xml whose key and value both appear on one line is added to
        /// namespaces. The same dictionary is returned, so callers can accumulate results across
        /// folders.
        /// </summary>
        public static Dictionary<string, string> ValidateNameSpaces(string controlPath,Dictionary<string,string> namespaces)
        {
            var nameSpaceDict = GetNamespaces();
            foreach (string fileName in Directory.GetFiles(controlPath))
            {
                // A path without ".xaml", or one containing "~", is skipped. Every template reader
                // in this class uses the same filter.
                if (!(fileName.Contains(".xaml") && !fileName.Contains("~")))
                    continue; //For current iteration

                string line;
                bool IsContinue = false;
                foreach (string exportcontrol in ExportControls)
                {
                    var splittedPath = fileName.Split('\\');
                    // splittedPath[Count - 2] is the name of the folder that directly contains the
                    // file. For example, "…\Themes\Button\Button.xaml" gives "Button".
                    if (splittedPath[splittedPath.Count() - 2].Equals(exportcontrol))
                    {
                        IsContinue = true;
                        break;
                    }
                }
                IsContinue = IsContinue || fileName.Contains("MS Control");
                if (!IsContinue)
                    continue; //For current iteration

                using (StreamReader sr = new StreamReader(fileName))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        string localline = line;
                        // An entry is selected only when the line contains both its Key text and
                        // its Value text, so a line that only uses a prefix without declaring it
                        // does not count.
                        var selectedNamespace = nameSpaceDict.Where(x => localline.Contains(x.Value.ToString()) && localline.Contains(x.Key.ToString())).ToDictionary(item => item.Key, item => item.Value);
                        if (selectedNamespace.Count > 0)
                        {
                            foreach (var items in selectedNamespace)
                            {
                                // Contains on a dictionary compares the whole key and value pair,
                                // so an identical pair that is already present is skipped.
                                if (!namespaces.Contains(items))
                                    namespaces.Add(items.Key, items.Value);
                            }
                        }
                    
                    }
                }
            }       
            
            return namespaces;
        }

        /// <summary>
        /// Reads every child element of each Namespaces element in Themes\NamespacesList.xml and
        /// maps its Key attribute to its Value attribute. A Key that appears twice makes
        /// Dictionary.Add throw. XmlResolver is null, so the loader resolves no external DTDs or
        /// entities.
        /// </summary>
        public static Dictionary<string, string> GetNamespaces()
        {            
            var nameSpaceDict = new Dictionary<string, string>();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(Directory.GetCurrentDirectory()+ "\\Themes\\NamespacesList.xml");
            XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Namespaces");
            for (int nodecount = 0; nodecount <= xmlNodeList.Count - 1; nodecount++)
            {
                foreach (XmlElement property in xmlNodeList[nodecount].ChildNodes)
                {   
                         nameSpaceDict.Add(property.GetAttribute("Key").ToString(),property.GetAttribute("Value").ToString());
                }
            }            
            return nameSpaceDict;
        }
        #endregion

        /// <summary>
        /// Recursively lists all directories below path. Example: Themes holding A (which holds B)
        /// and C returns [A, C, A\B], that is, the direct children in order, then the descendants
        /// gathered from each child. A folder with no subfolders gives an empty array, which ends
        /// the recursion.
        /// </summary>
        public static string[] GetFolders(string path)
        {   
            string[] parentDirectories = Directory.GetDirectories(path);
            string[] subDirectories = new string[] { };
        
            foreach (string mydir in parentDirectories)
            {             
                string[] tempsubDirectories = GetFolders(mydir);
                if (tempsubDirectories.Length != 0)
                    subDirectories = subDirectories.Union(tempsubDirectories).ToArray();
            }
            parentDirectories = parentDirectories.Union(subDirectories).ToArray();
            return parentDirectories;
        }
        #region Excel operation
      /// <summary>
      /// Returns rows from the first worksheet of the workbook at path that supply values data
      /// lacks for controlName. Row 1 is a header, and the cells titled Keys, Type and Value locate
      /// the three columns. The result is empty when data holds no entry at all for controlName.
      /// Any exception is swallowed, and whatever rows were gathered before it are returned.
      /// </summary>
      public static List<KeyData> FilterExcel(List<KeyData> data, string path, string controlName)
      {            
            var excelData = new List<KeyData>();

            try
            {
                //Instantiate the spreadsheet creation engine.
                using ExcelEngine excelEngine = new ExcelEngine();

                //Instantiate the excel application object.
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Excel2010;

                //An existing workbook is opened.
                IWorkbook workbook = application.Workbooks.Open(path, ExcelOpenType.Automatic);                

                //The first worksheet object in the worksheets collection is accessed.
                IWorksheet worksheet = workbook.Worksheets[0];

                IRange UsedRange = worksheet.UsedRange;
                // Column numbers are 1-based. A header that is not found leaves its index at 0.
                int keysIndex=0,typeIndex=0,valueIndex=0;
               for (int iCol = 1; iCol <= UsedRange.Columns.Length; iCol++)
               {
                    // Header text is compared exactly and is case-sensitive, so only "Keys",
                    // "Type" and "Value" are recognised.
                    string strVal = (UsedRange[1, iCol] != null) ? UsedRange[1, iCol].Value : null;
                    if (strVal != null)
                    {
                        if (strVal.Equals("Keys"))
                             keysIndex = iCol;
                        else if (strVal.Equals("Type"))
                            typeIndex = iCol;
                        else if (strVal.Equals("Value"))
                            valueIndex = iCol;
                    }
              }
              // The control's existing keys serve two purposes: they gate the whole scan, and they
              // tell which keys already have a value.
              var oldKeyList = data.Where(s => s.Control == controlName ).ToList<KeyData>();
              if (oldKeyList.Count > 0)
              {
                // Data rows start at row 2, below the header.
                for (int iRow = 2; iRow <= UsedRange.Rows.Length; iRow++)
                {
                    for (int iCol = 1; iCol <= UsedRange.Columns.Length; iCol++)
                    {
                        string strValue = (UsedRange[iRow, iCol] != null) ? UsedRange[iRow, iCol].Value : null;
                        if (strValue != null)
                        {                            
                          // Only the cell in the Value column triggers an add, so each row yields
                          // at most one KeyData.
                          if (iCol == valueIndex)
                          {
                              var value = strValue;
                              var key = (UsedRange[iRow, keysIndex] != null) ? UsedRange[iRow, keysIndex].Value : null;
                              // A row is added unless an existing key of this control with the
                              // same name already has a non-empty value. Example: data holds
                              // Button/Foreground = "#FF000000" and Button/Background with an
                              // empty value. Rows for Foreground are skipped, while rows for
                              // Background or for keys not in data are returned.
                              if (oldKeyList.Where(s => s.Key == key && s.Control == controlName && s.Value != null && s.Value.ToString().Length > 0).ToList().Count == 0)
                                  excelData.Add(new KeyData() { Key = UsedRange[iRow, keysIndex].Value, Value = value, Type = UsedRange[iRow, typeIndex].Value });     
                          }
                        }                        
                    }
                }
              }
                ClearCache(workbook, worksheet, excelEngine);              
            }
            catch(Exception)
           {
            }
            return excelData;
        }

        /// <summary>
        /// Closes the workbook, disposes the engine and passes the sheet and workbook to
        /// ReleaseObject.
        /// </summary>
        private static void ClearCache(IWorkbook xlWorkbook, IWorksheet xlSheet, ExcelEngine engine)
        {
            xlWorkbook.Close();
            engine.Dispose();
            ReleaseObject(xlSheet);
            ReleaseObject(xlWorkbook);
        }
        /// <summary>
        /// Releases a COM reference. For an object that is not a COM wrapper, ReleaseComObject
        /// throws and the exception is ignored. A full garbage collection is forced either way.
        /// </summary>
        public static void ReleaseObject(object obj)
        {
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
            }
            finally
            {
                GC.Collect();
            }
        }
        #endregion

        
        #region XML operation
        /// <summary>
        /// Keeps one template path per control in validFilePaths, preferring the themed file, and
        /// returns the same list after changing it. Names are compared on their part before the
        /// first dot. Example with theme "Blend" and controlName "Button": [Button.xaml] plus
        /// Button_Blend.xaml gives [Button_Blend.xaml]. Adding Button_Dark.xaml changes nothing.
        /// Adding Slider.xaml appends it.
        /// </summary>
        public static List<string> ValidatePath(string newpath, List<string> validFilePaths, string controlName, string theme)
        {   
             if (Path.GetFileName(newpath).Split('.')[0].Contains("_" + theme))
             {
                // When several listed paths contain controlName, only the last of them is removed.
                string removalpath = null;
                foreach (string item in validFilePaths)
                    if (Path.GetFileName(item).Split('.')[0].Contains(controlName))
                    {
                        removalpath = (item);
                    }
                if (removalpath != null)
                    validFilePaths.Remove(removalpath);
                validFilePaths.Add(newpath);
            }
            else if (!Path.GetFileName(newpath).Split('.')[0].Contains("_"))
                validFilePaths.Add(newpath); 
            return validFilePaths;
        }
        /// <summary>
        /// Finds the element in nodeList named after propInfo and assigns a brush built from it to
        /// that property of CommonKeys.Instance. If the element's first child is a
        /// LinearGradientBrush or RadialGradientBrush element, that gradient is built. Otherwise
        /// the element's inner text is read as a colour and becomes a SolidColorBrush. Attributes
        /// are read by position, so their order must match what SaveXML writes.
        /// </summary>
        public static void SetXmlNodeData(PropertyInfo propInfo, XmlNodeList nodeList)
        {
            foreach (var childnodes in nodeList)
            {
                var property = childnodes as XmlElement;
                if (property.Name.Equals(propInfo.Name))
                {
                    if (property.ChildNodes[0] is XmlElement)
                    {
                        if ((property.ChildNodes[0] as XmlElement).Name.Equals("LinearGradientBrush"))
                        {
                            var linearBrush = new LinearGradientBrush();
                            double startX, startY;
                            // StartPoint is attribute 0 and EndPoint is attribute 1, each written
                            // as "x,y". If either number fails to parse under the invariant culture,
                            // the brush keeps its default point.
                            if (double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[0].Value.Split(',')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out startX)
                                && double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[0].Value.Split(',')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out startY))
                                linearBrush.StartPoint = new Point(startX, startY);

                            double endX, endY;
                            if (double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[1].Value.Split(',')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out endX)
                                && double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[1].Value.Split(',')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out endY))
                                linearBrush.EndPoint = new Point(endX, endY);                          

                            foreach (var item in (property.ChildNodes[0] as XmlElement).ChildNodes)
                            {
                                var gradientstop = item as XmlElement;
                                var myGradientStop = new GradientStop();
                                // Stop attribute 0 is the colour, such as "#FF336699", converted
                                // through ColorTranslator with all four channels, alpha included.
                                // Attribute 1 is the offset, parsed with the invariant culture.
                                var col =  System.Drawing.ColorTranslator.FromHtml(gradientstop.Attributes[0].Value);
                                myGradientStop.Color = System.Windows.Media.Color.FromArgb(col.A,col.R,col.G,col.B);
                                myGradientStop.Offset = double.Parse(gradientstop.Attributes[1].Value, CultureInfo.InvariantCulture);
                                linearBrush.GradientStops.Add(myGradientStop);
                            }
                            propInfo.SetValue(CommonKeys.Instance, linearBrush, null);

                        }
                        else if ((property.ChildNodes[0] as XmlElement).Name.Equals("RadialGradientBrush"))
                        {
                            var radialBrush = new RadialGradientBrush();
                            double origX, origY;
                            // Radial attributes by position: 0 is GradientOrigin, 1 is Center, 2
                            // is RadiusX, 3 is RadiusY. The two radii use double.Parse, so a
                            // malformed radius throws instead of keeping a default.
                            if (double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[0].Value.Split(',')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out origX)
                                && double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[0].Value.Split(',')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out origY))
                                radialBrush.GradientOrigin = new Point(origX, origY);

                            double cntX, cntY;
                            if (double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[1].Value.Split(',')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out cntX)
                                && double.TryParse((property.ChildNodes[0] as XmlElement).Attributes[1].Value.Split(',')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out cntY))
                                radialBrush.Center = new Point(cntX, cntY);
                            radialBrush.RadiusX = double.Parse((property.ChildNodes[0] as XmlElement).Attributes[2].Value, CultureInfo.InvariantCulture);
                            radialBrush.RadiusY = double.Parse((property.ChildNodes[0] as XmlElement).Attributes[3].Value, CultureInfo.InvariantCulture);

                            foreach (var item in (property.ChildNodes[0] as XmlElement).ChildNodes)
                            {
                                var gradientstop = item as XmlElement;
                                var myGradientStop = new GradientStop();
                                var col =  System.Drawing.ColorTranslator.FromHtml(gradientstop.Attributes[0].Value);
                                myGradientStop.Color =System.Windows.Media.Color.FromArgb(col.A,col.R,col.G,col.B);
                                myGradientStop.Offset = double.Parse(gradientstop.Attributes[1].Value, CultureInfo.InvariantCulture);
                                radialBrush.GradientStops.Add(myGradientStop);
                            }
                            propInfo.SetValue(CommonKeys.Instance, radialBrush, null);
                        }
                    }
                    else
                    {
                        // Example: inner text "#FF112233" gives a SolidColorBrush with alpha 255,
                        // red 17, green 34 and blue 51.
                        var col = System.Drawing.ColorTranslator.FromHtml(property.InnerText);
                        var brush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(col.A,col.R,col.G,col.B));      
                        propInfo.SetValue(CommonKeys.Instance, Convert.ChangeType(brush, propInfo.PropertyType), null);
                    }
                }
            }
        }
        /// <summary>
        /// Loads Input\&lt;themename&gt;.wpft from the working directory and applies it to
        /// CommonKeys.Instance. Properties that have no matching element keep their current values.
        /// </summary>
        public static void LoadInternalXml(string themename)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(Directory.GetCurrentDirectory() + "\\Input\\" + themename + ".wpft");
            int count = 0;
            XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Keys");
            // Every Keys element is applied in turn. When several exist, a later one overrides
            // earlier values for the same property.
            for (count = 0; count <= xmlNodeList.Count - 1; count++)
            {
                foreach (PropertyInfo propInfo in CommonKeys.Instance.GetType().GetProperties())
                {
                    SetXmlNodeData(propInfo, xmlNodeList[count].ChildNodes);
                }
            }
        }

        /// <summary>
        /// Returns the names of the folders directly under Themes, leaving out CommonBrushes.
        /// Unlike GetFolders, nested folders are not listed.
        /// </summary>
        public static List<string> GetControlNames()
        {
            string mainFolder = Directory.GetCurrentDirectory() + "\\Themes\\";
            var foldernames = new List<string>();
            string dirname = string.Empty;
            foreach (var directory in Directory.GetDirectories(mainFolder))
            {
                var name = Path.GetFileName(directory);
                if (name != null)
                    dirname = name.ToString(CultureInfo.InvariantCulture);
                if (!dirname.Equals("CommonBrushes"))
                    foldernames.Add(dirname);
            }
            return foldernames;
        }
        /// <summary>
        /// Works like LoadInternalXml, except the file is picked in an open-file dialog. Cancelling
        /// the dialog leaves CommonKeys.Instance unchanged.
        /// </summary>
        public static void LoadXml()
        {   
            using (OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDialog.Filter = "WPF Theme Studio (*.wpft)|*.wpft|XML Files (*.xml)|*.xml";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Stream stream = openFileDialog.OpenFile();
                    using (stream)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        int count = 0;
                        xmlDoc.Load(stream);
                        XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("Keys");
                        for (count = 0; count <= xmlNodeList.Count - 1; count++)
                        {
                            foreach (PropertyInfo propInfo in CommonKeys.Instance.GetType().GetProperties())
                            {
                                SetXmlNodeData(propInfo, xmlNodeList[count].ChildNodes);
                          }                                 
                        }                    
                    }
                }
            }
        }
        /// <summary>
        /// Writes CommonKeys.Instance as a Keys document that LoadXml and SetXmlNodeData can read
        /// back. The using block disposes the given stream when writing ends, so the caller must
        /// not use the stream afterwards.
        /// </summary>
        public static void SaveXML(CommonKeys keydata, Stream stream)
        {   
            using (Stream savestream = stream)
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration header = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The document is still empty here, so DocumentElement is null and InsertBefore
                // simply appends the declaration as the first node.
                XmlElement root = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(header, root);

                XmlElement keysElement = xmlDoc.CreateElement("Keys");
                xmlDoc.AppendChild(keysElement);


                foreach (PropertyInfo propInfo in typeof(CommonKeys).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    //for brush type properties
                    if (propInfo.PropertyType.Name.Equals("Brush"))
                    {
                        // Only properties declared as Brush take this path. A SolidColorBrush held
                        // in such a property matches neither gradient branch below, so it writes
                        // no element.
                        var mybrush = propInfo.GetValue(CommonKeys.Instance, null) as Brush;
                        if (mybrush is LinearGradientBrush)
                        {
                            XmlElement controlNode = xmlDoc.CreateElement(propInfo.Name);

                            XmlElement linearBrush = xmlDoc.CreateElement("LinearGradientBrush");
                            
                            XmlAttribute linearStartPoint = xmlDoc.CreateAttribute("StartPoint");
                            // The point is written with the invariant culture, as "x,y", and
                            // SetXmlNodeData later splits that text on ",".
                            linearStartPoint.Value = (mybrush as LinearGradientBrush).StartPoint.ToString(CultureInfo.InvariantCulture);

                            XmlAttribute linearEndpoint = xmlDoc.CreateAttribute("EndPoint");
                            linearEndpoint.Value = (mybrush as LinearGradientBrush).EndPoint.ToString(CultureInfo.InvariantCulture);

                            linearBrush.Attributes.Append(linearStartPoint);
                            linearBrush.Attributes.Append(linearEndpoint);

                            foreach (GradientStop gStop in (mybrush as LinearGradientBrush).GradientStops)
                            {
                                XmlElement gradStops = xmlDoc.CreateElement("GradientStop");

                                XmlAttribute col = xmlDoc.CreateAttribute("Color");
                                // Color.ToString gives the #AARRGGBB text that SetXmlNodeData
                                // parses back through ColorTranslator.
                                col.Value = gStop.Color.ToString();

                                XmlAttribute offset = xmlDoc.CreateAttribute("Offset");
                                offset.Value = gStop.Offset.ToString(CultureInfo.InvariantCulture);

                                gradStops.Attributes.Append(col);
                                gradStops.Attributes.Append(offset);

                                linearBrush.AppendChild(gradStops);
                            }
                            controlNode.AppendChild(linearBrush);
                            keysElement.AppendChild(controlNode);

                        }
                        else if (mybrush is RadialGradientBrush)
                        {
                            XmlElement controlNode = xmlDoc.CreateElement(propInfo.Name);

                            XmlElement radialbrush = xmlDoc.CreateElement("RadialGradientBrush");

                            // The attributes are appended in the order GradientOrigin, Center,
                            // RadiusX, RadiusY, which are the positions 0 to 3 that SetXmlNodeData
                            // reads.
                            XmlAttribute radGradOrigin = xmlDoc.CreateAttribute("GradientOrigin");
                            radGradOrigin.Value = (mybrush as RadialGradientBrush).GradientOrigin.ToString(CultureInfo.InvariantCulture);

                            XmlAttribute radCentre = xmlDoc.CreateAttribute("Center");
                            radCentre.Value = (mybrush as RadialGradientBrush).Center.ToString(CultureInfo.InvariantCulture);

                            XmlAttribute radRadiusX = xmlDoc.CreateAttribute("RadiusX");
                            radRadiusX.Value = (mybrush as RadialGradientBrush).RadiusX.ToString(CultureInfo.InvariantCulture);

                            XmlAttribute radRadiusY = xmlDoc.CreateAttribute("RadiusY");
                            radRadiusY.Value = (mybrush as RadialGradientBrush).RadiusY.ToString(CultureInfo.InvariantCulture);

                            radialbrush.Attributes.Append(radGradOrigin);
                            radialbrush.Attributes.Append(radCentre);
                            radialbrush.Attributes.Append(radRadiusX);
                            radialbrush.Attributes.Append(radRadiusY);

                            foreach (GradientStop gStop in (mybrush as RadialGradientBrush).GradientStops)
                            {
                                XmlElement gradStops = xmlDoc.CreateElement("GradientStop");

                                XmlAttribute col = xmlDoc.CreateAttribute("Color");
                                col.Value = gStop.Color.ToString();

                                XmlAttribute offset = xmlDoc.CreateAttribute("Offset");
                                offset.Value = gStop.Offset.ToString(CultureInfo.InvariantCulture);

                                gradStops.Attributes.Append(col);
                                gradStops.Attributes.Append(offset);

                                radialbrush.AppendChild(gradStops);
                            }
                            controlNode.AppendChild(radialbrush);
                            keysElement.AppendChild(controlNode);


                        }
                    }
                    else
                    {//for other properties
                        XmlElement controlNode = xmlDoc.CreateElement(propInfo.Name);
                        // Any other property is stored as its ToString text. For a
                        // SolidColorBrush-typed property that is #AARRGGBB, which loads back as a
                        // solid brush.
                        XmlText val = xmlDoc.CreateTextNode(propInfo.GetValue(CommonKeys.Instance, null).ToString());
                        controlNode.AppendChild(val);
                        keysElement.AppendChild(controlNode);
                    }
                }

                xmlDoc.Save(savestream);
            }        
        }
        #endregion

        /// <summary>
        /// Reads the files in controlPath whose name before the first dot equals controlname. Only
        /// lines that bind to one of data's keys are returned, with each binding replaced by the
        /// key's value. Unbound lines are dropped, except the CommonBrushes include line, which
        /// becomes an empty line. GenerateXaml calls this folder by folder until a call returns
        /// lines.
        /// </summary>
        public static List<string> GetCommonBrushes(List<KeyData> data,string classname,string controlPath,string controlname)
        {
            var commonLines = new List<string>();
            foreach (string fileName in Directory.GetFiles(controlPath))
            {
                if (!(fileName.Contains(".xaml") && !fileName.Contains("~")))
                    continue; //For current iteration
                string line; 
               string xamlFileName = Path.GetFileName(fileName);
               bool IsContinue = false;         
                IsContinue = xamlFileName.Split('.')[0].Equals(controlname);
                if (xamlFileName.Split('.')[0].Equals("RadialCommonBrushes"))
                  fileName.Replace("RadialCommonBrushes", "CommonBrushes");
                if (!IsContinue)
                    continue; //For current iteration

                using (StreamReader sr = new StreamReader(fileName))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        string localline = line;
                        for (int i = 0; i < data.Count; i++)
                        {
                            // This is a substring test on "Path=" plus the key, so a key named Foo
                            // also matches a line that binds FooBar.
                            if (localline.Contains("Path=" + data[i].Key))
                            {
                                // A gradient declaration line is replaced whole by a single-line
                                // brush element rebuilt from the key's current value, with x:Key
                                // set to the key name.
                                if (localline.Contains("LinearGradientBrush") || localline.Contains("RadialGradientBrush"))
                                {

                                    if (data[i].Value is LinearGradientBrush)
                                    {
                                        var brush = (data[i].Value as LinearGradientBrush);
                                        // Example: StartPoint (0,0), EndPoint (0,1) and stops
                                        // #FFFFFFFF at 0 and #FF000000 at 1 give the single line
                                        // <LinearGradientBrush x:Key="K" StartPoint="0,0"
                                        // EndPoint="0,1" ><GradientStop Color="#FFFFFFFF"
                                        // Offset="0" />…</LinearGradientBrush>. The points are
                                        // formatted with the invariant culture.
                                        var str = "<LinearGradientBrush x:Key=\"" + data[i].Key + "\" StartPoint=\"" + brush.StartPoint.X.ToString(CultureInfo.InvariantCulture) + "," + brush.StartPoint.Y.ToString(CultureInfo.InvariantCulture) + "\" EndPoint=\"" + brush.EndPoint.X.ToString(CultureInfo.InvariantCulture) + "," + brush.EndPoint.Y.ToString(CultureInfo.InvariantCulture) + "\" >";
                                        foreach (var item in brush.GradientStops)
                                        {
                                            str = str + "<GradientStop Color=\"" + item.Color + "\" Offset=\"" + item.Offset.ToString(CultureInfo.InvariantCulture) + "\" />";
                                        }
                                        str = str + "</LinearGradientBrush>";
                                        localline = str;
                                    }
                                    else if (data[i].Value is RadialGradientBrush)
                                    {
                                        var brush = (data[i].Value as RadialGradientBrush);
                                        // The radial values are formatted with the invariant
                                        // culture, like the linear points above.
                                        var str = "<RadialGradientBrush x:Key=\"" + data[i].Key + "\" GradientOrigin=\"" + brush.GradientOrigin.ToString(CultureInfo.InvariantCulture) + "\" Center=\"" + brush.Center.ToString(CultureInfo.InvariantCulture) + "\" RadiusX=\"" + brush.RadiusX.ToString(CultureInfo.InvariantCulture) + "\" RadiusY=\"" + brush.RadiusY.ToString(CultureInfo.InvariantCulture) + "\" >";
                                        foreach (var item in brush.GradientStops)
                                        {
                                            str = str + "<GradientStop Color=\"" + item.Color + "\" Offset=\"" + item.Offset.ToString(CultureInfo.InvariantCulture) + "\" />";
                                        }
                                        str = str + "</RadialGradientBrush>";
                                        localline = str;
                                    }
                                    commonLines.Add(localline);
                                }
                                else
                                {

                                    // Example: with classname CommonKeys and a key Foreground
                                    // holding a solid brush, the text {Binding Source={x:Static
                                    // themelocal:CommonKeys.Instance},Path=Foreground} becomes
                                    // #FF112233. The next line does the same for bindings that end
                                    // in .Color.
                                    localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + "}", data[i].Value.ToString());
                                    localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + ".Color}", data[i].Value.ToString());
                                    commonLines.Add(localline);
                                }
                            }
                            if (!string.IsNullOrEmpty(localline))
                            {
                                if (localline.Contains("<ResourceDictionary Source=\"/Themes/CommonBrushes/CommonBrushes.xaml\" />"))
                                {
                                    localline = "";//To Remove
                                    commonLines.Add(localline);
                                }
                            }
                        }
                    }
                }
            }       
            return commonLines;
        }

     


      
        /// <summary>
        /// Writes one output file per selected template in controlPath. Each line is copied with
        /// its key bindings replaced by current values. At the
        /// &lt;/ResourceDictionary.MergedDictionaries&gt; line, the CommonLines block and any lines
        /// pulled from included dictionaries are inserted. A template that includes the MS Control
        /// dictionary gets msControlLines instead of CommonLines, plus a root tag rebuilt from
        /// msControlNamespaces.
        /// </summary>
        public static void CreateXaml(List<KeyData> data, string classname, string controlPath, string outputpath,List<string> CommonLines, List<string> msControlLines, string themeName, List<string> msControlNamespaces, string[] folders)
        {
            if (controlPath.Contains("~"))
                return;

            foreach (string fileName in Directory.GetFiles(controlPath))
            {
                if (!(fileName.Contains(".xaml") && !fileName.Contains("~")))
                    continue; //For current iteration

                List<string> commonLines = new List<string>();
                string line;
               string xamlFileName = Path.GetFileName(fileName);
         
               bool IsContinue =false;
               foreach (string exportcontrol in ExportControls)
               {
                      var splittedPath =  fileName.Split('\\');
                      if (splittedPath[splittedPath.Count()-2].Equals(exportcontrol) )
                      {
                        // A file qualifies if its name has no "<Folder>_" theme suffix, or if its
                        // suffix equals themeName. Example in folder Button with theme Blend:
                        // Button.xaml and Button_Blend.xaml qualify, but Button_Dark.xaml does
                        // not.
                        if (!xamlFileName.Contains(splittedPath[splittedPath.Count() - 2] + "_") || (xamlFileName.Contains(splittedPath[splittedPath.Count() - 2] + "_") && themeName.Equals(xamlFileName.Split('_')[1].Split('.')[0])))
                        {
                            IsContinue = true;
                            break;
                        }
                      }
               }
               // Templates on an "MS Control" path are always written, whatever ExportControls
               // holds.
               IsContinue = IsContinue || fileName.Contains("MS Control");
               if (!IsContinue)
                    continue; //For current iteration
                // emptyLineStart ends up as the index of the last line that opens a
                // ResourceDictionary without a Source attribute. emptyLineEnd is the first line
                // containing ">". Together they mark the root tag so it can be replaced at the MS
                // Control include. The indexes line up with commonLines because every line before
                // the merged-dictionaries close is added exactly once.
                int emptyLineStart = -1;
                int emptyLineEnd = -1;
                int lineCount = 0;
                using (StreamReader sr = new StreamReader(fileName))
                {                  
                   
                       List<string> ResourceKeyLines = new List<string>();
                       while ((line = sr.ReadLine()) != null)
                       {
                           string localline = line;
                              /* This is added to exclude the Resourcedictionary definition that is not assigned with Source property alone from the line count */
                           if (localline.Contains("<ResourceDictionary ") && !localline.Contains("<ResourceDictionary Source"))
                               emptyLineStart = lineCount;

                              if (localline.Contains(">") && emptyLineEnd == -1)
                                    emptyLineEnd = lineCount;

                              lineCount++;
                              // The merged-dictionaries close is where shared content is spliced
                              // in, in this order: the tag itself, a blank, CommonLines, a blank,
                              // then the lines from included dictionaries, followed by a blank if
                              // there were any. CommonLines may already have been swapped for
                              // msControlLines earlier in the same file.
                              if (localline.Contains("</ResourceDictionary.MergedDictionaries>"))
                              {
                                  commonLines.Add("</ResourceDictionary.MergedDictionaries>");

                                  commonLines.Add("");
                                  foreach (string item in CommonLines)
                                      commonLines.Add(item);

                                  commonLines.Add("");

                                  foreach (string item in ResourceKeyLines)
                                      commonLines.Add(item);

                                  if (ResourceKeyLines.Count > 0)
                                      commonLines.Add("");                             
                              }
                           else
                              {
                                for (int i = 0; i < data.Count; i++)
                                {
                                       if (localline.Contains("Path=" + data[i].Key))
                                       {

                                           // Any bound line that mentions LinearGradientBrush is
                                           // rebuilt from the value as a linear brush. Radial
                                           // declarations go through the text replacement below
                                           // instead.
                                           if (localline.Contains("LinearGradientBrush"))
                                           {

                                               var brush = (data[i].Value as LinearGradientBrush);
                                               var str = "<LinearGradientBrush x:Key=\"" + data[i].Key + "\" StartPoint=\"" + brush.StartPoint.X.ToString(CultureInfo.InvariantCulture) + "," + brush.StartPoint.Y.ToString(CultureInfo.InvariantCulture) + "\" EndPoint=\"" + brush.EndPoint.X.ToString(CultureInfo.InvariantCulture) + "," + brush.EndPoint.Y.ToString(CultureInfo.InvariantCulture) + "\" >";
                                               foreach (var item in brush.GradientStops)
                                               {
                                                   str = str + "<GradientStop Color=\"" + item.Color + "\" Offset=\"" + item.Offset.ToString(CultureInfo.InvariantCulture) + "\" />";
                                               }
                                               str = str + "</LinearGradientBrush>";
                                               localline = str;
                                           }
                                           else
                                           {
                                               localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + "}", data[i].Value.ToString());
                                               // For a gradient value, a .Color binding gets the
                                               // colour of the first stop whose offset is above 0,
                                               // written as #RRGGBB without alpha. The first
                                               // Replace consumes the binding, so later stops find
                                               // nothing to replace. Example: stops #FFFFFFFF at 0,
                                               // #FF336699 at 0.5 and #FF000000 at 1 give #336699.
                                               if (data[i].Value is LinearGradientBrush)
                                               {
                                                   foreach (var item in (data[i].Value as LinearGradientBrush).GradientStops)
                                                   {
                                                       if (item.Offset > 0)
                                                           localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + ".Color}", string.Format("#{0:X2}{1:X2}{2:X2}", item.Color.R, item.Color.G, item.Color.B));
                                                   }
                                               }
                                               else
                                                   localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + ".Color}", data[i].Value.ToString());
                                           }

                                       }
                                }

                               if (localline.Contains("<ResourceDictionary Source=\"/Themes/CommonBrushes/CommonBrushes.xaml\" />"))
                                   localline = "";//To Remove

                               // The themelocal declaration is removed because the bindings that
                               // used it have been replaced by literal values.
                               if (localline.Contains("xmlns:themelocal=\"clr-namespace:WPFThemeStudio\""))
                                   localline = localline.Replace("xmlns:themelocal=\"clr-namespace:WPFThemeStudio\"", "");

                               if (localline.Contains("<ResourceDictionary Source=\"/Themes/MS Control/MS control.xaml\"/>"))
                                {
                                        localline = "";//To Remove
                                       CommonLines = msControlLines;
                                       var nameList = new Dictionary<string, string>();
                                       var msMergedControlNames = new List<string>();
                                       List<string> ResourceMergedList = new List<string>();
                                       nameList = ValidateNameSpaces(controlPath, nameList);
                                       msMergedControlNames = msMergedControlNames.Union<string>(msControlNamespaces).ToList<string>();
                                       commonLines.RemoveRange(emptyLineStart, (emptyLineEnd - emptyLineStart) + 1);
                                       ResourceMergedList.Add("<ResourceDictionary");
                                       foreach (var items in GetNamespaces())
                                       {
                                           if (msMergedControlNames.Contains(items.Value))
                                               ResourceMergedList.Add(items.Key + "=\"" + items.Value + "\" ");
                                       }
                                       ResourceMergedList.Add(">");
                                       commonLines.InsertRange(emptyLineStart, ResourceMergedList);
                                }
                                
                             else if (localline.Contains(".xaml"))
                                {
                                       // Any other include is inlined. Its file name, such as
                                       // Brushes from /Themes/Shared/Brushes.xaml, is matched by
                                       // substring against the folder paths, and CreateMergedXaml
                                       // returns that dictionary's resources. A later matching
                                       // folder replaces an earlier result. When lines come back,
                                       // the include line is dropped and the lines are added at
                                       // the merged-dictionaries close.
                                       var splittedPath = localline.Split('/');
                                       var filename = "";
                                       foreach (var item in splittedPath)
                                       {
                                           if (item.Contains(".xaml"))
                                               filename = item.Split('.')[0];
                                       }
                                       foreach (var directory in folders)
                                       {
                                           if (directory.Contains(filename))
                                           {
                                                ResourceKeyLines = CreateMergedXaml(data, filename, directory, outputpath, CommonLines, themeName,true);                                                                                  
                                           }
                                       }

                                       if (ResourceKeyLines.Count > 0)
                                          localline = "";//To Remove
                                }

                              commonLines.Add(localline);                         
                              }
                     }                    
                }
                // The theme suffix is removed from the output name, so Button.xaml and
                // Button_Blend.xaml both write Button.xaml, and whichever is processed later
                // overwrites the other.
                if (xamlFileName.Contains("_"))
                    xamlFileName = xamlFileName.Split('_')[0]+".xaml";

                // MS Control templates go to Framework Controls under outputpath, and all others
                // go to Syncfusion Controls.
                string destPath = outputpath + "\\Framework Controls\\";
                if (!fileName.Contains("MS Control"))
                    destPath = outputpath + "\\Syncfusion Controls\\";

                if (!Directory.Exists(destPath))
                    Directory.CreateDirectory(destPath);              
                File.Copy(fileName, destPath + xamlFileName, true);
                using (StreamWriter outputFile = new StreamWriter(destPath + xamlFileName))
                {
                    foreach (string outputLine in commonLines)
                        outputFile.WriteLine(outputLine);
                }

           }
        }
        /// <summary>
        /// Returns the resource body of the selected templates in controlPath, meaning only lines
        /// after &lt;/ResourceDictionary.MergedDictionaries&gt;, with bindings replaced and the
        /// root closing tag left out, so callers can splice them into another dictionary. With
        /// skipExportCheck false, a file is used only when its folder is in ExportControls. With it
        /// true, the first .xaml file seen is also taken while nothing else is selected. A folder
        /// path containing "~" gives an empty list.
        /// </summary>
        public static List<string> CreateMergedXaml(List<KeyData> data, string classname, string controlPath, string outputpath, List<string> CommonLines, string themeName,bool skipExportCheck)
        {
            var ResourceMergedList = new List<string>();
            if(!IsCommonLines)
            {
                CommonKeysLines  =CommonLines;
                IsCommonLines = true;
            }
               
            if (controlPath.Contains("~"))
                return ResourceMergedList;
            
             List <string>  paths = new List<string>(); 
             string matchedControl =null;
            foreach (string fileName in Directory.GetFiles(controlPath))
            {
                if (!(fileName.Contains(".xaml") && !fileName.Contains("~")))
                    continue; //For current iteration
     
                string xamlFileName = Path.GetFileName(fileName);
                foreach (string exportcontrol in ExportControls)
                {
                    var splittedPath = fileName.Split('\\');
                    if (splittedPath[splittedPath.Count() - 2].Equals(exportcontrol))
                    {
                        if (!xamlFileName.Contains(splittedPath[splittedPath.Count() - 2] + "_") || (xamlFileName.Contains(splittedPath[splittedPath.Count() - 2] + "_") && themeName.Equals(xamlFileName.Split('_')[1].Split('.')[0])))
                        {
                            // matchedControl records the control name that matched, so the plain
                            // template of that name can be dropped below when a themed one is also
                            // selected.
                            matchedControl = exportcontrol; 
                            // When both DockingManager and TabControlExt are selected, the
                            // TabControlExt template is read from the sibling folder and queued
                            // ahead of DockingManager, and the TabControlExt folder's own files
                            // are skipped by the break below. Its resources therefore appear once,
                            // before DockingManager's. Example:
                            // …\Themes\DockingManager\DockingManager.xaml first queues
                            // …\Themes\TabControlExt\TabControlExt.xaml.
                            if (exportcontrol == "DockingManager" && ExportControls.Contains("DockingManager") && ExportControls.Contains("TabControlExt"))
                            {                                
                                string tabcontrolPath = string.Empty;
                                for (int i = 0; i < splittedPath.Count() - 2; i++)
                                    tabcontrolPath = tabcontrolPath + splittedPath[i] + "\\";
                                tabcontrolPath += "TabControlExt\\TabControlExt.xaml";
                                paths.Add(tabcontrolPath); 
                            }
                            if (exportcontrol == "TabControlExt" && ExportControls.Contains("DockingManager") && ExportControls.Contains("TabControlExt"))
                                break;
                            paths.Add(fileName);
                            break;
                        }
                    }                    
                }
                // Because of the paths.Count == 0 test, the fallback adds only the first .xaml
                // file met while nothing has been selected.
                if (paths.Count == 0 && skipExportCheck)
                    paths.Add(fileName);               
            }

            string removalPath = null;

            foreach (var path in paths)
            {
                // When a themed file such as Grid_Blend.xaml is selected, the template whose name
                // equals the control name exactly, Grid.xaml, is removed, so only the themed one
                // is emitted.
                if (Path.GetFileName(path).Split('.')[0].Contains("_"+themeName))
                {
                    string plainTemplatePath = null;
                    foreach (var item in paths)
                        if (Path.GetFileName(item).Split('.')[0].Equals(matchedControl))
                        {
                            plainTemplatePath = item;
                        }
                    if (plainTemplatePath != null)
                        removalPath = plainTemplatePath;
                }
            }
            if (removalPath != null)
                paths.Remove(removalPath);
            

            foreach (string path in paths)
            {
                // CommonBrushes templates are skipped here, because their content arrives through
                // CommonKeysLines.
                if (!path.Contains("CommonBrushes"))
                {
                    string line;
                   
                    // While skipLine is true the current line is skipped. It becomes false only
                    // after the merged-dictionaries close, so a file without that tag contributes
                    // nothing.
                    bool skipLine = true;
                    string fileContent;
                    using (StreamReader reader = new StreamReader(path))
                    {
                        fileContent = reader.ReadToEnd();
                    }
                    Regex regex = new Regex("\\n", RegexOptions.Multiline);
                    // count is the number of newline characters, and lineCount never goes past it.
                    // With a trailing newline, only the last line has lineCount == count. Without
                    // one, the last two lines do.
                    int count = regex.Matches(fileContent).Count;
                    int lineCount = 0;
                    using (StreamReader sr = new StreamReader(path))
                    {
                        
                        List<string> ResourceKeyLines = new List<string>();                        
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (lineCount<count)
                            lineCount++;
                                string localline = line;
                                if (localline.Contains("</ResourceDictionary>"))
                                {
                                    if(lineCount==count)
                                    skipLine = true;
                                }
                            
                                if (localline.Contains("</ResourceDictionary.MergedDictionaries>"))
                                    skipLine = false;
                                if (!skipLine)
                                {
                                    // The close-tag line adds the shared block in its own place: a
                                    // blank, CommonKeysLines, then a blank. After CommonKeysLines
                                    // is set to null, later files and later calls add only the two
                                    // blanks.
                                    if (localline.Contains("</ResourceDictionary.MergedDictionaries>"))
                                    {
                                        ResourceMergedList.Add("");

                                        if (CommonKeysLines != null)
                                        {
                                            foreach (string item in CommonKeysLines)
                                                ResourceMergedList.Add(item);
                                        }


                                        ResourceMergedList.Add("");

                                        foreach (string item in ResourceKeyLines)
                                            ResourceMergedList.Add(item);

                                        if (ResourceKeyLines.Count > 0)
                                            ResourceMergedList.Add("");
                                        CommonKeysLines = null;
                                    }
                                    else
                                    {
                                       
                                        // The substitutions are the same as in CreateXaml.
                                        // classname is the class name searched for in the binding
                                        // text, and when CreateXaml inlines an include it passes
                                        // the included file's name here.
                                        for (int i = 0; i < data.Count; i++)
                                        {
                                            if (localline.Contains("Path=" + data[i].Key))
                                            {

                                                if (localline.Contains("LinearGradientBrush"))
                                                {
                                                    var brush = (data[i].Value as LinearGradientBrush);
                                                    var str = "<LinearGradientBrush x:Key=\"" + data[i].Key + "\" StartPoint=\"" + brush.StartPoint.X.ToString(CultureInfo.InvariantCulture) + "," + brush.StartPoint.Y.ToString(CultureInfo.InvariantCulture) + "\" EndPoint=\"" + brush.EndPoint.X.ToString(CultureInfo.InvariantCulture) + "," + brush.EndPoint.Y.ToString(CultureInfo.InvariantCulture) + "\" >";
                                                    foreach (var item in brush.GradientStops)
                                                    {
                                                        str = str + "<GradientStop Color=\"" + item.Color + "\" Offset=\"" + item.Offset.ToString(CultureInfo.InvariantCulture) + "\" />";
                                                    }
                                                    str = str + "</LinearGradientBrush>";
                                                    localline = str;
                                                }
                                                else
                                                {
                                                    localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + "}", data[i].Value.ToString());
                                                    if (data[i].Value is LinearGradientBrush)
                                                    {
                                                        foreach (var item in (data[i].Value as LinearGradientBrush).GradientStops)
                                                        {
                                                            if (item.Offset > 0)
                                                                localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + ".Color}", string.Format("#{0:X2}{1:X2}{2:X2}", item.Color.R, item.Color.G, item.Color.B));
                                                        }
                                                    }
                                                    else
                                                        localline = localline.Replace("{Binding Source={x:Static themelocal:" + classname + ".Instance},Path=" + data[i].Key + ".Color}", data[i].Value.ToString());
                                                }

                                            }

                                            if (localline.Contains("<ResourceDictionary Source=\"/Themes/CommonBrushes/CommonBrushes.xaml\" />"))
                                                localline = "";//To Remove
                                        }
                                       
                                        ResourceMergedList.Add(localline);
                                    }
                                }

                                if (localline.Contains("</ResourceDictionary.MergedDictionaries>"))
                                    skipLine = false;
                            }
                        }
                }
            }         
            return ResourceMergedList;
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public static DataTemplate GetDataTemplate(DataTemplate markup)
        {
            return markup;
        }

        #endregion
        #endregion

        #region Internal methods
        /// <summary>
        /// Picks one colour to represent a brush. For a LinearGradientBrush it is the first stop
        /// with an offset above 0, or the first stop when none is above 0; for example, stops at 0
        /// and 1 give the colour at 1. For any other brush, the colour comes from defaultBrush
        /// instead: its solid colour, or the first stop of its gradient.
        /// </summary>
        internal static System.Windows.Media.Color GetSolidColor(System.Windows.Media.Brush brush, System.Windows.Media.Brush defaultBrush)
        {
            if (brush is System.Windows.Media.LinearGradientBrush)
                foreach (System.Windows.Media.GradientStop gradientstop in (brush as System.Windows.Media.LinearGradientBrush).GradientStops)
                {
                    if (gradientstop.Offset > 0)
                        return gradientstop.Color;
                }
            else
            {
                if (defaultBrush is System.Windows.Media.SolidColorBrush)
                    return (defaultBrush as System.Windows.Media.SolidColorBrush).Color;
                else if (defaultBrush is System.Windows.Media.LinearGradientBrush)
                    return (defaultBrush as System.Windows.Media.LinearGradientBrush).GradientStops[0].Color;
                else
                    return (defaultBrush as System.Windows.Media.RadialGradientBrush).GradientStops[0].Color;
            }

            return (brush as System.Windows.Media.LinearGradientBrush).GradientStops[0].Color;
        }
        /// <summary>
        /// Derives a shade of inColor for level 1, 1.5, 2, 2.5, 3, 3.5, 4, 4.5 or 5, keeping alpha.
        /// level is matched by its text under the invariant culture, and any
        /// other text falls through and returns the input channels. Light colours, meaning all
        /// channels at least 220 or a sum above 690, are moved down by a multiple of their distance
        /// to 255. Other colours use a per-level formula. A channel that would fall below 0 is 0.
        /// </summary>
        internal static System.Windows.Media.SolidColorBrush GetColorVariants(System.Windows.Media.Color inColor, double level)
        {

            byte opacity = inColor.A;

            byte red = inColor.R;
            byte green = inColor.G;
            byte blue = inColor.B;
            // These distances to 255 come from the original colour, taken before the white and
            // black adjustments in each case.
            double subr = 255 - red;
            double subg = 255 - green;
            double subbl = 255 - blue;
            switch (level.ToString(CultureInfo.InvariantCulture))
            {
                // Level 1 example for a colour that is not light: (200,180,150) sums to 530, so
                // each channel becomes c − 0.8 × (255 − c), giving 200 − 44 = 156, 180 − 60 = 120
                // and 150 − 84 = 66.
                case "1":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        // Pure white is first lowered by 5% of 255, to 242 on each channel, and
                        // then takes the branch for other colours, which keeps that value. Each
                        // higher level lowers it by a larger fraction.
                        blue = green = red = (byte)(red - red * 0.05);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        // Pure black is first raised to an even grey, 127 on each channel at this
                        // level.
                        blue = green = red = (byte)((255 - 128));
                    }
                    // Level 1 example for a light colour: (230,240,250) sums to 720, so each
                    // channel becomes c − (255 − c), giving 205, 225 and 245.
                    if (((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690) && inColor.R + inColor.G + inColor.B < 765)
                    {
                        red = (byte)((red - (subr)));
                        green = (byte)((green - (subg)));
                        blue = (byte)((blue - (subbl)));
                        // A channel that was 255 in the input is set back to 255, so a light tint
                        // keeps its full channels.
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)Math.Max(0, red - (subr) * 0.8);
                        green = (byte)Math.Max(0, green - (subg) * 0.8);
                        blue = (byte)Math.Max(0, blue - (subbl) * 0.8);
                    }
                    break;
                // Level 1.5 uses factor 1.25 for light colours and 0.7 otherwise, truncating
                // toward zero. Example: (230,240,250) gives 198, 221, 243, and (200,180,150) gives
                // 161, 127, 76.
                case "1.5":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.1);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 146));
                    }
                    if (((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690) && inColor.R + inColor.G + inColor.B < 765)
                    {
                        red = (byte)((red - (subr * 1.25)));
                        green = (byte)((green - (subg * 1.25)));
                        blue = (byte)((blue - (subbl * 1.25)));
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)Math.Max(0, red - (subr) * 0.7);
                        green = (byte)Math.Max(0, green - (subg) * 0.7);
                        blue = (byte)Math.Max(0, blue - (subbl) * 0.7);
                    }
                    break;
                // Level 2 uses factor 2.5 for light colours and 0.6 otherwise. Example:
                // (230,240,250) gives 167, 202, 237, and (200,180,150) gives 167, 135, 87.
                case "2":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.15);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 166));
                    }
                    if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                    {
                        red = (byte)Math.Max(0, red - ((subr) * 2.5));
                        green = (byte)Math.Max(0, green - ((subg) * 2.5));
                        blue = (byte)Math.Max(0, blue - ((subbl) * 2.5));
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)Math.Max(0, red - ((subr) * 0.6));
                        green = (byte)Math.Max(0, green - ((subg) * 0.6));
                        blue = (byte)Math.Max(0, blue - ((subbl) * 0.6));
                    }
                    break;
                // Level 2.5 uses factor 3.75 for light colours and 0.5 otherwise. Example:
                // (230,240,250) gives 136, 183, 231, and (200,180,150) gives 172, 142, 97.
                case "2.5":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.2);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 179));
                    }
                    if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                    {
                        red = (byte)Math.Max(0, red - (subr * 3.75));
                        green = (byte)Math.Max(0, green - (subg * 3.75));
                        blue = (byte)Math.Max(0, blue - (subbl * 3.75));
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)Math.Max(0, red - (subr) * 0.5);
                        green = (byte)Math.Max(0, green - (subg) * 0.5);
                        blue = (byte)Math.Max(0, blue - (subbl) * 0.5);
                    }
                    break;
                // Level 3 uses factor 5 for light colours and 0.4 otherwise. Example:
                // (230,240,250) gives 105, 165, 225, and (200,180,150) gives 178, 150, 108.
                case "3":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.25);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 192));
                    }
                    if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                    {
                        red = (byte)Math.Max(0, red - (subr * 5));
                        green = (byte)Math.Max(0, green - (subg * 5));
                        blue = (byte)Math.Max(0, blue - (subbl * 5));
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)Math.Max(0, red - (subr) * 0.4);
                        green = (byte)Math.Max(0, green - (subg) * 0.4);
                        blue = (byte)Math.Max(0, blue - (subbl) * 0.4);
                    }
                    break;
                // From level 3.5 on, light colours take the level 3 result and divide it by 1.25.
                // Other colours are halved with integer division. Example: (230,240,250) gives 84,
                // 132, 180, and (200,180,150) gives 100, 90, 75.
                case "3.5":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.3);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 204));
                    }
                    if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                    {
                        red = (byte)Math.Max(0, (red - (subr * 5)) / 1.25);
                        green = (byte)Math.Max(0, (green - (subg * 5)) / 1.25);
                        blue = (byte)Math.Max(0, (blue - (subbl * 5)) / 1.25);
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)((red - (red) / 2));
                        green = (byte)((green - (green) / 2));
                        blue = (byte)((blue - (blue) / 2));
                    }
                    break;

                // Level 4 divides the level 3 light result by 2. Other colours keep c − c/4 with
                // integer division. Example: (230,240,250) gives 52, 82, 112, and (200,180,150)
                // gives 150, 135, 113.
                case "4":
                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.35);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 217));
                    }
                    if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                    {
                        red = (byte)Math.Max(0, (red - (subr * 5)) / 2);
                        green = (byte)Math.Max(0, (green - (subg * 5)) / 2);
                        blue = (byte)Math.Max(0, (blue - (subbl * 5)) / 2);
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        red = (byte)((red - (red) / 4));
                        green = (byte)((green - (green) / 4));
                        blue = (byte)((blue - (blue) / 4));
                    }
                    break;

                // Level 4.5 divides the level 3 light result by 4. Other colours take the level 4
                // value v and become v − v/1.5. Example: (230,240,250) gives 26, 41, 56, and
                // (200,180,150) gives 50, 45, 37.
                case "4.5":

                    if (red == 255 && green == 255 && blue == 255)
                    {
                        blue = green = red = (byte)(red - red * 0.43);
                    }
                    if (red == 0 && green == 0 && blue == 0)
                    {
                        blue = green = red = (byte)((255 - 230));
                    }
                    if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                    {
                        red = (byte)Math.Max(0, (red - (subr * 5)) / 4);
                        green = (byte)Math.Max(0, (green - (subg * 5)) / 4);
                        blue = (byte)Math.Max(0, (blue - (subbl * 5)) / 4);
                        if (inColor.R == 255)
                            red = 255;
                        if (inColor.G == 255)
                            green = 255;
                        if (inColor.B == 255)
                            blue = 255;
                    }
                    else
                    {
                        var r = (red - (red) / 4);
                        var g = (green - (green) / 4);
                        var b = (blue - (blue) / 4);
                        red = (byte)((r - (r) / 1.5));
                        green = (byte)((g - (g) / 1.5));
                        blue = (byte)((b - (b) / 1.5));
                    }
                    break;
                // Level 5 divides the level 3 light result by 6. Other colours take the level 4
                // value v and become v − v/3. Example: (230,240,250) gives 17, 27, 37, and
                // (200,180,150) gives 100, 90, 75.
                case "5":
                    {
                        if (red == 255 && green == 255 && blue == 255)
                        {
                            blue = green = red = (byte)(red - red * 0.5);
                        }
                        if (red == 0 && green == 0 && blue == 0)
                        {
                            blue = green = red = (byte)((255 - 243));
                        }
                        if ((red >= 220 && green >= 220 && blue >= 220) || red + green + blue > 690)
                        {
                            red = (byte)Math.Max(0, (red - (subr * 5)) / 6);
                            green = (byte)Math.Max(0, (green - (subg * 5)) / 6);
                            blue = (byte)Math.Max(0, (blue - (subbl * 5)) / 6);
                            if (inColor.R == 255)
                                red = 255;
                            if (inColor.G == 255)
                                green = 255;
                            if (inColor.B == 255)
                                blue = 255;
                        }
                        else
                        {
                            var r = (red - (red) / 4);
                            var g = (green - (green) / 4);
                            var b = (blue - (blue) / 4);
                            red = (byte)((r - (r) / 3d));
                            green = (byte)((g - (g) / 3d));
                            blue = (byte)((b - (b) / 3d));
                        }
                    }
                    break;
            }
            // Alpha is copied from inColor unchanged, whichever case ran.
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(opacity, red, green, blue));
        }
        #endregion

   }    
}
