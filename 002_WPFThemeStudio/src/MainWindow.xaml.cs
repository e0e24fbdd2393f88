/*
 * Builds a theme-editing window around three kinds of tab content: a Syncfusion sample set, a
 * Microsoft-control sample set, and sample controls loaded from assemblies listed in
 * Views\Samples.xml. The constructor copies each listed assembly into the working directory,
 * creates the named class, and adds it as a new tab. Choosing a theme in listview, or switching
 * tabs, runs UpdateTaskBar. That method replaces CommonKeys.Instance, reloads the resource
 * dictionaries of the visible content, and calls CreateTaskBar, which builds color editors bound
 * two-way to CommonKeys properties through reflection. Tab index minus two indexes customControls
 * throughout. The Save popup's Export button writes the edited keys through ThemeHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Diagnostics;
using Syncfusion.Windows.Tools.Controls;
using System.Reflection;
using Syncfusion.Windows.Shared;
using System.Xml;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using WPFThemeStudio;
using System.Reflection.Emit;

namespace WPFThemeStudio
{
    public partial class MainWindow : ChromelessWindow
    {
        #region Constructor
        /// <summary>
        /// Needs Views\Samples.xml under the current working directory, and each attributed child
        /// element needs both AssemblyPath and ClassName. The sample class must derive from
        /// Control, because the instance is cast to Control and its resources are changed.
        /// </summary>
        public MainWindow()
        {

            InitializeComponent();
            this.Loaded +=new RoutedEventHandler(MainWindow_Loaded);
            // _popup is positioned relative to the taskbar rather than the window.
            _popup.PlacementTarget = taskbar;
            _popup.Placement = PlacementMode.RelativePoint;
            tabControl.SelectionChanged += new SelectionChangedEventHandler(tabControl_SelectionChanged);
            XmlDocument document = new XmlDocument();
            // The path comes from the current working directory, not the executable's folder, so
            // the directory the program is started from matters.
            document.Load(Directory.GetCurrentDirectory() + "\\Views\\Samples.xml");
            // Every Samples element is scanned, and each of its child elements describes one
            // sample tab.
            XmlNodeList list = document.GetElementsByTagName("Samples");
            for (int i = 0; i <= list.Count - 1; i++)
            {
                foreach (object node in list[i].ChildNodes)
                {
                    XmlElement child = node as XmlElement;
                    string controlName = null;
                    string className = null;
                    string assemblyPath = null;
                    // Non-element children, such as XML comments, and elements with no attributes
                    // are skipped.
                    if (child != null && child.Attributes.Count > 0)
                    {
                        foreach (XmlNode attributes in child.Attributes)
                        {

                            // Attribute names are matched case-sensitively, and any other
                            // attributes are ignored.
                            if (attributes.Name.Equals("ControlName"))
                            {
                                controlName = attributes.Value.ToString();
                            }
                            else if (attributes.Name.Equals("ClassName"))
                            {
                                className = attributes.Value.ToString();
                            }
                            else if (attributes.Name.Equals("AssemblyPath"))
                            {
                                // AssemblyPath is taken as relative to the Views folder.
                                assemblyPath = Directory.GetCurrentDirectory() + "\\Views\\" + attributes.Value.ToString();
                            }
                        }
                        // Keeps only the last backslash-separated segment, so
                        // "Views\Samples\Grid.dll" becomes "Grid.dll".
                        string fileName = assemblyPath.Split('\\')[assemblyPath.Split('\\').Count() - 1];
                        // The assembly is copied into the working directory so the
                        // assembly-qualified type name below can name it by file name alone.
                        if (!File.Exists(Directory.GetCurrentDirectory() + "\\" + fileName))
                        {
                            File.Copy(assemblyPath, Directory.GetCurrentDirectory() + "\\" + fileName, true);
                            assemblyNames.Add(fileName);
                        }
                        else if (!assemblyNames.Contains(fileName))
                        {
                            File.Delete(Directory.GetCurrentDirectory() + "\\" + fileName);
                            File.Copy(assemblyPath, Directory.GetCurrentDirectory() + "\\" + fileName, true);
                            assemblyNames.Add(fileName);
                        }

                        // Removing ".dll" gives the simple assembly name, so "Grid.dll" with class
                        // "Samples.GridView" becomes "Samples.GridView,Grid". GetType is called
                        // with throwOnError true, so an unresolvable name throws here.
                        string[] dllExtension =new string[1]{".dll"};
                        var sampleControl = Activator.CreateInstance(Type.GetType(className + "," + fileName.Split(dllExtension, StringSplitOptions.RemoveEmptyEntries)[0], true));
                        // The new tab is the last item, so its index is Items.Count - 1 on the
                        // next line.
                        tabControl.Items.Add(new TabItemExt() { Header = controlName, Content = sampleControl, Background = new SolidColorBrush(Colors.White) });
                        // A tab index other than 1 gets CommonBrushes plus every theme XAML, which
                        // gives the sample its initial look before any theme is picked.
                        List<string> dictionaryNames = PopulateResources(tabControl.Items.Count - 1, "Metro");
                        Control control = sampleControl as Control;
                        // Any dictionaries the sample declared itself are dropped, so only the
                        // theme dictionaries apply.
                        control.Resources.MergedDictionaries.Clear();
                        foreach (string dictionaryname in dictionaryNames)
                        {

                            // Each path begins with "/" and is resolved relative to the
                            // application.
                            control.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri(dictionaryname, System.UriKind.RelativeOrAbsolute) });
                        }
                        control.UpdateLayout();
                        // customControls is read elsewhere as tab index minus two, so samples must
                        // be added here in the same order as their tabs.
                        customControls.Add(control);
                     }
                }
            }
        }
        #endregion

        #region Privatemembers

        private List<string> hideKeyCollection = new List<string>();
        /// <summary>
        /// The content shown in tab 0. The same instance is put back into that tab whenever the tab
        /// is reselected.
        /// </summary>
        private Syncfusion_Controls syncfusionControls = new Syncfusion_Controls();
        /// <summary>
        /// The content shown in tab 1, reassigned in the same way as the Syncfusion set.
        /// </summary>
        private MS_Control msControls = new MS_Control();
        /// <summary>
        /// Sample controls in tab order. Entry i belongs to tab i + 2.
        /// </summary>
        private List<Control> customControls = new List<Control>();
        /// <summary>
        /// File names copied during this run. A sample sharing an assembly with an earlier entry is
        /// therefore not deleted and recopied.
        /// </summary>
        private List<string> assemblyNames = new List<string>();
        /// <summary>
        /// Hosts the save dialog. It is separate from _popup, which is declared in XAML and
        /// anchored to the taskbar.
        /// </summary>
        private Popup popup = new Popup();
        #endregion

        #region Events
        
        /// <summary>
        /// After the base close logic runs, the process kills itself if its name contains
        /// "WPFThemeStudio", so nothing else keeps it alive.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Process proc = Process.GetCurrentProcess();
            if (proc.ProcessName.Contains("WPFThemeStudio"))
            {
                proc.Kill();
            }
        }
        /// <summary>
        /// A left click anywhere closes _popup unless the click came from a ListBox. Every left
        /// click also sets the Syncfusion selection menu open.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (_popup.IsOpen && !(e.Source is ListBox))
            {
                _popup.IsOpen = false;
            }
            syncfusionControls.selectionmenu.IsOpen = true;
            
        }
        /// <summary>
        /// Builds the taskbar for the first theme in listview before the user has chosen one.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateTaskBar(0);
            // The listview handler is attached only after the initial UpdateTaskBar(0), so the
            // first build happens only once.
            listview.SelectionChanged += new SelectionChangedEventHandler(combo_box_SelectionChanged_1);
        }
        /// <summary>
        /// The busy indicator is turned on first. The rebuild is then queued at Background
        /// priority, so the indicator can render before the slow dictionary reload runs.
        /// </summary>
        private void combo_box_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            syncbusy.IsBusy = true;
            syncbusy.Background = new SolidColorBrush(Colors.White);
            base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate
            {
                _popup.IsOpen = false;
                // If the selection was cleared, the current taskbar and theme are left in place.
                if (listview.SelectedItem != null)
                {
                    UpdateTaskBar(listview.SelectedIndex);
                }
                syncbusy.IsBusy = false;
                syncbusy.Background = new SolidColorBrush(Colors.Transparent);
                return;
            }));
        }
        /// <summary>
        /// Does nothing when tab 0 or tab 1 is reselected and already holds its content. Sample
        /// tabs (index above 1) are always reloaded.
        /// </summary>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((tabControl.SelectedIndex == 0 && (tabControl.Items[0] as TabItemExt).Content != syncfusionControls) || (tabControl.SelectedIndex == 1 && (tabControl.Items[1] as TabItemExt).Content != msControls) || (tabControl.SelectedIndex > 1))
            {
                // Content is removed from every tab except the selected one, so only the selected
                // tab keeps a loaded visual tree. The deferred block below puts the content back
                // from the fields.
                for (int selectedIndex = 0; selectedIndex < tabControl.Items.Count; selectedIndex++)
                {
                    if (!(selectedIndex.Equals(tabControl.SelectedIndex)))
                    {
                        (tabControl.Items[selectedIndex] as TabItemExt).Content = null;
                    }
                }
                syncbusy.IsBusy = true;
                syncbusy.Background = new SolidColorBrush(Colors.White);

                // Deferred at Background priority so the busy overlay is painted before the
                // content is attached and the dictionaries are reloaded.
                base.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate
                {
                    if (tabControl.SelectedIndex == 0)
                    {
                        (tabControl.Items[0] as TabItemExt).Content = syncfusionControls;
                    }
                    else if (tabControl.SelectedIndex == 1)
                    {
                        (tabControl.Items[1] as TabItemExt).Content = msControls;
                    }
                    else if (tabControl.SelectedIndex > 1)
                    {
                        (tabControl.Items[tabControl.SelectedIndex] as TabItemExt).Content = customControls[tabControl.SelectedIndex - 2];
                    }
                    // The current theme is applied again to the content just attached, because
                    // each content object keeps its own merged dictionaries.
                    UpdateTaskBar(listview.SelectedIndex);
                    syncbusy.IsBusy = false;
                    syncbusy.Background = new SolidColorBrush(Colors.Transparent);
                    return;
                }));
            }
        }
        /// <summary>
        /// Returns dictionary paths in merge order, always starting with CommonBrushes.xaml.
        /// advancebtn_Click_1 depends on that first position when it replaces index 0. Tab index 1
        /// gets only the MS control dictionary. Any other index, including -1, gets every .xaml
        /// file under the Themes subfolders, except files or folders whose names contain "~" and
        /// files containing "MS control".
        /// </summary>
        private List<string> PopulateResources(int index,string themeName)
        {
            List<string> dictionaryNames = new List<string>();
            dictionaryNames.Add("/Themes/CommonBrushes/CommonBrushes.xaml");
            if (index == 1)
            {
                dictionaryNames.Add("/Themes/MS Control/MS control.xaml");
            } 
            else
            {
                // Folder names containing "~" are skipped as a whole.
                foreach (string folder in ThemeHelper.GetFolders(Environment.CurrentDirectory + "\\Themes\\" + ""))
                {
                    if (!(folder.Contains("~")))
                    {
                        foreach (string files in Directory.GetFiles(folder))
                        {
                            if (files.Contains(".xaml") && !(files.Contains("~")) && !(files.Contains("MS control")))
                            {
                                // The working-directory prefix is removed and the path is rebuilt
                                // with forward slashes. "C:\App\Themes\Metro\Button.xaml" with
                                // working directory "C:\App" becomes "/Themes/Metro/Button.xaml".
                                // Segments of length 0 or 1 are dropped, which removes the empty
                                // leading segment but would also drop a one-character folder name.
                                string substring = files.Substring(Environment.CurrentDirectory.Length);
                                string path = string.Empty;
                                foreach (string pathPart in substring.Split('\\'))
                                {
                                    if (pathPart.Length > 1)
                                    {
                                        path = path + "/" + pathPart;
                                    }
                                }
                                dictionaryNames.Add(path);
                            }

                        }
                    }
                }
            }
            return dictionaryNames;
        }
        /// <summary>
        /// indexValue is the listview position of the theme to apply, and SelectedIndex -1 is
        /// treated like tab 0. Steps run in order: clear the visible content's dictionaries, create
        /// a new CommonKeys, bind backgrounds to it, load the theme's XML, build the editors, and
        /// merge the dictionaries again.
        /// </summary>
        private void UpdateTaskBar(int indexValue)
        {

            this.taskbar.Visibility = Visibility.Visible;
            taskbar.Items.Clear();
            if (tabControl.SelectedIndex == 0 || tabControl.SelectedIndex == -1)
            {
                syncfusionControls.Resources.MergedDictionaries.Clear();

            }
            else if (tabControl.SelectedIndex == 1)
            {
                msControls.Resources.MergedDictionaries.Clear();
            }
            else if (tabControl.SelectedIndex > 1)
            {
                customControls[tabControl.SelectedIndex - 2].Resources.MergedDictionaries.Clear();
            }
            List<string> list = new List<string>();

            Binding bindingback = new Binding();
            bindingback.Path = new PropertyPath("WindowBackgroundBrush");
            bindingback.Mode = BindingMode.TwoWay;
            // Replacing the shared instance discards earlier edits. The binding source is set
            // afterwards so it points to the new instance. Editors bound to the old instance are
            // removed when CreateTaskBar clears the taskbar.
            CommonKeys.Instance = new CommonKeys();

            bindingback.Source = CommonKeys.Instance;

            // Only the two built-in sample sets have their background bound to
            // WindowBackgroundBrush. Sample controls are not bound.
            BindingOperations.SetBinding(msControls, Control.BackgroundProperty, bindingback);
            BindingOperations.SetBinding(syncfusionControls, Control.BackgroundProperty, bindingback);

            list = PopulateResources(tabControl.SelectedIndex,(listview.Items[indexValue] as ListContent).Name);
            // Runs before CreateTaskBar, which reads the current property values of
            // CommonKeys.Instance to fill its KeyData entries.
            ThemeHelper.LoadInternalXml((listview.Items[indexValue] as ListContent).Name);
            CreateTaskBar(CommonKeys.Instance);
            // PopulateResources always adds CommonBrushes first, so the list is never empty here.
            if (list.Count > 0)
            {
                if (tabControl.SelectedIndex == 0 || tabControl.SelectedIndex == -1)
                {
                    syncfusionControls.Resources.MergedDictionaries.Clear();
                    foreach (string source in list)
                    {
                        syncfusionControls.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri(source, System.UriKind.RelativeOrAbsolute) });
                    }
                    syncfusionControls.UpdateLayout();
                }
                else if (tabControl.SelectedIndex == 1)
                {
                    msControls.Resources.MergedDictionaries.Clear();
                    foreach (string source in list)
                    {
                        msControls.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri(source, System.UriKind.RelativeOrAbsolute) });
                    }
                    msControls.UpdateLayout();
                }
                else if (tabControl.SelectedIndex > 1)
                {
                    customControls[tabControl.SelectedIndex - 2].Resources.MergedDictionaries.Clear();
                    foreach (string source in list)
                    {
                        customControls[tabControl.SelectedIndex - 2].Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri(source, System.UriKind.RelativeOrAbsolute) });
                    }
                    customControls[tabControl.SelectedIndex - 2].UpdateLayout();
                }
             
            }
            
        }
        /// <summary>
        /// Builds one TaskBarItem per known category. Each item holds a grid with one row per
        /// property of obj that has a non-empty display name. Attributes are read through
        /// reflection: Category chooses the group, DisplayName the label, and Order the position
        /// within the group. A property with no DisplayName still produces a KeyData entry but no
        /// row.
        /// </summary>
        public void CreateTaskBar(object obj)
        {
            List<KeyData> data = new List<KeyData>();
            taskbar.Items.Clear();
            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {
                string category = string.Empty;
                string displayName = string.Empty;
                string order = string.Empty;
                foreach (object attribute in prop.GetCustomAttributes(false))
                {
                    if (attribute is CategoryAttribute)
                    {
                        category = (attribute as CategoryAttribute).Category;
                    }
                    if (attribute is DisplayNameAttribute)
                    {
                        displayName = (attribute as DisplayNameAttribute).DisplayName;
                    }
                    if (attribute is OrderAttribute)
                    {
                        order = (attribute as OrderAttribute).Order;
                    }
                }
                // The three locals start as empty strings, so this branch is taken unless an
                // attribute supplies null. A property with no CategoryAttribute gets an empty
                // category and is later skipped.
                if (category != null && displayName != null && order != null)
                {
                    // LinearGradientBrush properties store a null Value, and all other properties
                    // store their value's ToString text. The "Misc" category is shown under
                    // "Default".
                    data.Add(new KeyData() { Key = prop.Name, Type = prop.PropertyType.ToString(), Value = prop.PropertyType.ToString() != "System.Windows.Media.LinearGradientBrush" ?prop.GetValue(obj, null).ToString() : null, Category = category.Equals("Misc") ? "Default" : category, DisplayName = displayName, Order = order });
                }
                else
                {
                    data.Add(new KeyData() { Key = prop.Name, Type = prop.PropertyType.ToString(), Value = prop.PropertyType.ToString() != "System.Windows.Media.LinearGradientBrush" ?prop.GetValue(obj, null).ToString() : null }); 
                }
            }
            // Groups are sorted by key here, but the display order comes from the fixed list that
            // follows.
            var groupedData = (from key in data group key by key.Category into GroupedData orderby GroupedData.Key select GroupedData);
            List<string> list = new List<string>();
            // Only these seven categories get a taskbar item, in this order. A group with Category
            // "Hover" appears third, and a category not in the list is never shown.
            list.Add("Default");
            list.Add("Header");
            list.Add("Hover");
            list.Add("Active");
            list.Add("Content");
            list.Add("Range");
            list.Add("Ticks");
            List<String> property = new List<String>();
            foreach (string item in list)
            {
                foreach (var groupData in groupedData)
                {
                    if (!string.IsNullOrEmpty(groupData.Key) && groupData.Key.Equals(item))
                    {
                        TaskBarItem taskbarItem = new TaskBarItem();
                        taskbarItem.Header = groupData.Key;
                        Grid mainGrid = new Grid();
                        // Order is a string, so it sorts as text: "10" comes before "2".
                        List<KeyData> ValueDataList = groupData.OrderBy(x => x.Order).ToList<KeyData>();
                        foreach (KeyData val in ValueDataList)
                        {
                            // First pass: adds one Auto-height row for each property that will be
                            // shown.
                            if (!(string.IsNullOrEmpty(val.DisplayName)))
                            {
                                property.Add(val.DisplayName);
                                RowDefinition rowDefinition = new RowDefinition();
                                rowDefinition.Height = GridLength.Auto;
                                mainGrid.RowDefinitions.Add(rowDefinition);
                            }
                        }
                        property.Clear();
                        // index counts only the rows actually shown, so it matches the row
                        // definitions from the first pass.
                        int index = 0;
                        foreach (KeyData val in ValueDataList)
                        {
                            if (!(string.IsNullOrEmpty(val.DisplayName)))
                            {
                                Grid childgrid = new Grid();
                                childgrid.Margin = new Thickness(12, 0, 0, 0);
                                childgrid.SetValue(Grid.RowProperty, index);
                                ColumnDefinition columnDefinition1 = new ColumnDefinition();
                                ColumnDefinition columnDefinition2 = new ColumnDefinition();
                                // Two equal star columns: the label on the left, the editor on the
                                // right.
                                columnDefinition1.Width = new GridLength(0.5, GridUnitType.Star);
                                columnDefinition2.Width = new GridLength(0.5, GridUnitType.Star);
                                childgrid.ColumnDefinitions.Add(columnDefinition1);
                                childgrid.ColumnDefinitions.Add(columnDefinition2);


                                TextBlock keyView = new TextBlock();
                                keyView.SetValue(Grid.ColumnProperty, 0);
                                keyView.SetValue(TextBlock.TextProperty, val.DisplayName);
                                keyView.SetValue(TextBlock.FontSizeProperty, 13.0);
                                keyView.SetValue(TextBlock.FontFamilyProperty, new System.Windows.Media.FontFamily("Segoe UI"));
                                // The label color is parsed with System.Drawing and converted
                                // channel by channel to a WPF color.
                                System.Drawing.Color keyColor = System.Drawing.ColorTranslator.FromHtml("#231f20");
                                System.Windows.Media.SolidColorBrush keyBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(keyColor.A, keyColor.R, keyColor.G, keyColor.B));
                                keyView.SetValue(TextBlock.ForegroundProperty, keyBrush);
                                keyView.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Left);
                                keyView.SetValue(TextBlock.VerticalAlignmentProperty, VerticalAlignment.Center);
                                keyView.SetValue(TextBlock.PaddingProperty, new Thickness(3));
                                childgrid.Children.Add(keyView);

                                // The editor is chosen by exact type name: SolidColorBrush gets a
                                // SolidColorBox, and Brush gets a GradientBox. Any other type gets
                                // only a label.
                                if (val.Type == "System.Windows.Media.SolidColorBrush")
                                {
                                    SolidColorBox mycolors = new SolidColorBox();
                                    mycolors.SetValue(Grid.ColumnProperty, 1);
                                    mycolors.SetValue(Control.PaddingProperty, new Thickness(3));
                                    mycolors.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
                                    mycolors.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);

                                    // A two-way binding to the CommonKeys.Instance property named
                                    // by Key, so editing the color writes it back to the instance
                                    // created in UpdateTaskBar.
                                    Binding binding = new Binding() { Path = new PropertyPath(val.Key), Source = CommonKeys.Instance, Mode = BindingMode.TwoWay };
                                    mycolors.SetBinding(SolidColorBox.MyColorsProperty, binding);

                                    childgrid.Children.Add(mycolors);
                                }
                                else if (val.Type == "System.Windows.Media.Brush")
                                {
                                    GradientBox mycolors = new GradientBox();
                                    mycolors.SetValue(Grid.ColumnProperty, 1);
                                    mycolors.SetValue(Control.PaddingProperty, new Thickness(3));
                                    mycolors.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Left);
                                    mycolors.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);

                                    Binding binding = new Binding() { Path = new PropertyPath(val.Key), Source = CommonKeys.Instance, Mode = BindingMode.TwoWay };
                                    // Both buttons share one handler, which checks the sender's
                                    // name to decide whether to apply a default radial brush.
                                    mycolors.advancebtn.Click += new RoutedEventHandler(advancebtn_Click_1);
                                    mycolors.palettebutton.Click += new RoutedEventHandler(advancebtn_Click_1);
                                    mycolors.SetBinding(GradientBox.MyColorsProperty, binding);

                                    childgrid.Children.Add(mycolors);
                                }
                                property.Add(val.DisplayName);
                                mainGrid.Children.Add(childgrid);
                                index++;
                            }

                        }
                        taskbarItem.Items.Add(mainGrid);
                        this.taskbar.Items.Add(taskbarItem);
                    }
                }

            }

        }

        /// <summary>
        /// Replaces the first merged dictionary of the visible content with RadialCommonBrushes or
        /// CommonBrushes, depending on the enclosing GradientBox's checkbox. The choice is recorded
        /// in ThemeHelper.mergedRadialBrushes. This relies on PopulateResources placing
        /// CommonBrushes at index 0.
        /// </summary>
        private void advancebtn_Click_1(object sender, RoutedEventArgs e)
        {
            List<string> list = new List<string>();
            // Walks up from the clicked button to its GradientBox. If none is found, the linear
            // CommonBrushes branch is taken.
            GradientBox parent = VisualUtils.FindSomeParent(sender as FrameworkElement, typeof(GradientBox)) as GradientBox;
            if (parent != null && parent.checkBox.IsChecked.Value)
            {
                list.Add("/Themes/CommonBrushes/RadialCommonBrushes.xaml");
                ThemeHelper.mergedRadialBrushes = true;
            }
            else
            {
                list.Add("/Themes/CommonBrushes/CommonBrushes.xaml");
                ThemeHelper.mergedRadialBrushes = false;
            }
           
            if (list.Count > 0)
            {
                if (tabControl.SelectedIndex == 0 || tabControl.SelectedIndex == -1)
                {
                    syncfusionControls.Resources.MergedDictionaries.RemoveAt(0);
                    foreach (string source in list)
                    {
                        syncfusionControls.Resources.MergedDictionaries.Insert(0,new ResourceDictionary() { Source = new Uri(source, System.UriKind.RelativeOrAbsolute) });
                    }
                    syncfusionControls.UpdateLayout();
                }
                else if (tabControl.SelectedIndex == 1)
                {
                    msControls.Resources.MergedDictionaries.RemoveAt(0);
                    foreach (string source in list)
                    {
                        msControls.Resources.MergedDictionaries.Insert(0,new ResourceDictionary() { Source = new Uri(source, System.UriKind.RelativeOrAbsolute) });
                    }
                    msControls.UpdateLayout();
                }
                else if (tabControl.SelectedIndex > 1)
                {
                    customControls[tabControl.SelectedIndex - 2].Resources.MergedDictionaries.RemoveAt(0);
                    foreach (string source in list)
                    {
                        customControls[tabControl.SelectedIndex - 2].Resources.MergedDictionaries.Insert(0,new ResourceDictionary() { Source = new Uri(source, System.UriKind.RelativeOrAbsolute) });
                    }
                    customControls[tabControl.SelectedIndex - 2].UpdateLayout();
                }
            }
            // Only the advance button, with the checkbox checked, pushes a default brush. Through
            // the two-way binding that brush reaches CommonKeys.
            if ((sender as ToggleButton).Name.Equals("advancebtn"))
            {
                System.Windows.Media.RadialGradientBrush radialBrush = new System.Windows.Media.RadialGradientBrush();
                System.Drawing.Color startColor = System.Drawing.ColorTranslator.FromHtml("#FF0000");
                System.Drawing.Color endColor = System.Drawing.ColorTranslator.FromHtml("#000000");
                System.Windows.Media.GradientStop startStop = new System.Windows.Media.GradientStop() { Color = System.Windows.Media.Color.FromArgb(startColor.A, startColor.R, startColor.G, startColor.B), Offset = 0 };
                System.Windows.Media.GradientStop endStop = new System.Windows.Media.GradientStop() { Color = System.Windows.Media.Color.FromArgb(endColor.A,endColor.R,endColor.G,endColor.B), Offset = 1 };
                radialBrush.GradientStops.Add(startStop);
                radialBrush.GradientStops.Add(endStop);
                // Centered origin and center with 0.5 radii in relative units, so the red-to-black
                // gradient fills the box from the middle outward.
                radialBrush.GradientOrigin = new System.Windows.Point(0.5, 0.5);
                radialBrush.Center = new System.Windows.Point(0.5, 0.5);
                radialBrush.RadiusX = 0.5;
                radialBrush.RadiusY = 0.5;

                if (parent != null)
                {
                    if(parent.checkBox.IsChecked.Value)
                    {
                        parent.MyColors = radialBrush;
                    }

                }
            }
        }
       
        void ToggleButton_Checked_1(object sender, RoutedEventArgs e)
        {
            // The theme list is shown only while the toggle is checked.
            if (toggle.IsChecked.Value)
            {
                listview.Visibility = Visibility.Visible;
            }
            else
            {
                listview.Visibility = Visibility.Collapsed;
            }
        }
        void Load_Click(object sender, RoutedEventArgs e)
        {
            // Loading is handled entirely by ThemeHelper.LoadXml.
            ThemeHelper.LoadXml();
        }
        void Save_Click(object sender, RoutedEventArgs e)
        {
            // The window stays disabled until Export or Cancel runs. StaysOpen keeps the popup
            // open when the user clicks outside it.
            this.IsEnabled = false;
            // A new MessageBox is created on each save, so its button handlers are attached only
            // to that instance.
            popup.Child = new MessageBox();
            popup.PlacementTarget = this;
            popup.Placement = PlacementMode.Center;
            popup.StaysOpen = true;
            popup.IsOpen = true;
            // Reset each time the dialog opens, before the user chooses anything.
            ThemeHelper.mergeExport = false;
            (popup.Child as MessageBox).Cancel.Click += new RoutedEventHandler(Cancel_Click);
            (popup.Child as MessageBox).Close.Click += new RoutedEventHandler(Cancel_Click);
            (popup.Child as MessageBox).Export.Click += new RoutedEventHandler(Export_Click);
        }
        /// <summary>
        /// Closes the popup before showing the Windows Forms save dialog. ExportControls is cleared
        /// and the window is enabled again whether or not a file was chosen.
        /// </summary>
        void Export_Click(object sender, RoutedEventArgs e)
        {
            popup.StaysOpen = false;
            popup.IsOpen = false;
            using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
            {
                sfd.RestoreDirectory = true;
                sfd.DefaultExt = "wpft";
                sfd.Filter = "WPF Theme Studio (*.wpft)|*.wpft";
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Stream fileStream = sfd.OpenFile();
                    FileInfo fileInfo = new FileInfo(sfd.FileName);
                    string folderName = fileInfo.DirectoryName;
                    // XAML for the selected theme is generated into the chosen file's folder. The
                    // key values are then written as XML into the stream returned by OpenFile.
                    ThemeHelper.GenerateXaml(CommonKeys.Instance, "CommonKeys", (listview.Items[listview.SelectedIndex] as ListContent).Name, folderName, sfd.FileName);
                    ThemeHelper.SaveXML(CommonKeys.Instance, fileStream);
                }
            }
            ThemeHelper.ExportControls.Clear();
            this.IsEnabled = true;
        }
        /// <summary>
        /// Cancel and Close share this handler: it closes the popup without saving and enables the
        /// window again.
        /// </summary>
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            popup.StaysOpen = false;
            popup.IsOpen = false;
            this.IsEnabled =true;
        }
        #endregion

        private void listview_MouseDown_2(object sender, MouseButtonEventArgs e)
        {
            // A mouse down on the theme list closes _popup.
            _popup.IsOpen = false;
        }

        private void ChromelessWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // _popup is kept 150 pixels shorter than the window's new height.
            _popup.Height = e.NewSize.Height - 150;
        }
    }
}
