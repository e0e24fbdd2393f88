/*
 * Builds the export dialog's list of control names as rows of four checkboxes, and keeps the
 * shared ThemeHelper.ExportControls collection and ThemeHelper.mergeExport flag in step with what
 * the user ticks. PopulateStackPanel rebuilds the whole list from ThemeHelper.GetControlNames. The
 * Select All handlers call it with true or false, while the per-checkbox handlers add or remove
 * one name at a time.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WPFThemeStudio
{
    public partial class MessageBox : UserControl
    {
        public MessageBox()
        {
            InitializeComponent();

            // The dialog opens with every box cleared, and because PopulateStackPanel(false) also
            // empties ExportControls, nothing is marked for export at first.
            listBox.ItemsSource = PopulateStackPanel(false);
        }

        /// <summary>
        /// Returns one CheckBoxContent per four names, with the Control1–Control4 slots in name
        /// order. When isChecked is true, every name placed in a slot is also added to
        /// ExportControls, so the collection matches the ticked boxes.
        /// </summary>
        public ObservableCollection<CheckBoxContent> PopulateStackPanel(bool isChecked)
        {
            // The collection is emptied before every rebuild so that names from an earlier
            // selection never remain after Select All changes.
            ThemeHelper.ExportControls.Clear();

            var list = new ObservableCollection<CheckBoxContent>();

            var names = ThemeHelper.GetControlNames();

            var count = names.Count;
            // Steps through the names in blocks of four. For example, 10 names give rows at i = 0,
            // 4 and 8. The last row fills only Control1 and Control2, because i + 2 = 10 is not
            // below count, so Control3 and Control4 keep their defaults.
            for (var i = 0; i < count; i += 4)
            {
                if (!names.Equals("CommonBrushes"))
                {
                    var CheckList = new CheckBoxContent();
                    if (i < count)
                    {
                        CheckList.Control1 = names.ElementAt(i);
                        CheckList.IsControl1Checked = isChecked;
                        if (isChecked && CheckList.Control1 != null)
                        {
                            ThemeHelper.ExportControls.Add(CheckList.Control1);
                        }
                    }

                    if (i + 1 < count)
                    {
                        CheckList.Control2 = names.ElementAt(i + 1);
                        CheckList.IsControl2Checked = isChecked;
                        if (isChecked && CheckList.Control2 != null)
                        {
                            ThemeHelper.ExportControls.Add(CheckList.Control2);
                        }
                    }

                    if (i + 2 < count)
                    {
                        CheckList.Control3 = names.ElementAt(i + 2);
                        CheckList.IsControl3Checked = isChecked;
                        if (isChecked && CheckList.Control3 != null)
                        {
                            ThemeHelper.ExportControls.Add(CheckList.Control3);
                        }
                    }

                    if (i + 3 < count)
                    {
                        CheckList.Control4 = names.ElementAt(i + 3);
                        CheckList.IsControl4Checked = isChecked;
                        if (isChecked && CheckList.Control4 != null)
                        {
                            ThemeHelper.ExportControls.Add(CheckList.Control4);
                        }
                    }

                    list.Add(CheckList);
                }
            }

            return list;
        }

        private void Selectall_OnChecked(object sender, RoutedEventArgs e)
        {
            // The list is replaced with new items rather than changing the flags on the existing
            // ones, and ExportControls is refilled to match.
            listBox.ItemsSource = PopulateStackPanel(true);
        }

        private void Selectall_OnUnchecked(object sender, RoutedEventArgs e)
        {
            listBox.ItemsSource = PopulateStackPanel(false);
        }

        private void mergeExport_OnChecked(object sender, RoutedEventArgs e)
        {
            // The merge choice is stored only on ThemeHelper; this control keeps no copy of it.
            ThemeHelper.mergeExport = true;
        }

        private void mergeExport_OnUnchecked(object sender, RoutedEventArgs e)
        {
            ThemeHelper.mergeExport = false;
        }

        /// <summary>
        /// All four template columns share this handler. The checkbox's Content, which is bound to
        /// its ControlN name, is the text recorded, so controls are identified by the name the user
        /// sees.
        /// </summary>
        private void CheckedListBoxItem1_OnChecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox.IsChecked != null && checkBox.IsChecked.Value && checkBox.Content != null)
            {
                ThemeHelper.ExportControls.Add(checkBox.Content.ToString());
            }
        }

        private void CheckedListBoxItem1_OnUnchecked(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            // A name is removed only when the box is really unchecked, has content and the
            // collection is not empty.
            if (checkBox.IsChecked != null && (!checkBox.IsChecked.Value && checkBox.Content != null && ThemeHelper.ExportControls.Count > 0))
            {
                ThemeHelper.ExportControls.Remove(checkBox.Content.ToString());
            }
        }
    }
}
