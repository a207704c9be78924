/*
 * A modal window that lists data-input plugins, filters them as the user types and reports the
 * choice through SelectedPlugin and UseAutoDetect. The constructor turns each non-null plugin into
 * a PickerItem once, with a precomputed search key. Each keystroke rebuilds the list from those
 * items through ApplyFilter. Accept takes the selected row, or else the first listed row, and
 * closes with DialogResult true. The Auto-detect button closes the same way with no plugin. Escape
 * first clears the query, and only on an empty box closes with DialogResult false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BririRo;
using BririRo.Common;

namespace BririRo.UserControls
{
    /// <summary>
    /// Modal picker for selecting the data-input source.
    /// On accept, <see cref="SelectedPlugin"/> holds the chosen plugin, or
    /// null when the user chose "Auto-detect".
    /// </summary>
    internal partial class SimulatorPickerWindow : Window
    {
        /// <summary>
        /// Built once in the constructor and never changed; filtering only picks which of these
        /// items are listed.
        /// </summary>
        private readonly List<PickerItem> allItems;
        private IDataInputPlugin currentSelection;

        public IDataInputPlugin SelectedPlugin { get; private set; }
        /// <summary>
        /// Starts true, so it stays true when the window is cancelled; only Accept sets it to
        /// false.
        /// </summary>
        public bool UseAutoDetect { get; private set; } = true;

        public SimulatorPickerWindow(IEnumerable<IDataInputPlugin> plugins, IDataInputPlugin current)
        {
            currentSelection = current;

            // A null sequence gives an empty picker, and null entries are dropped, so every
            // PickerItem has a plugin.
            IDataInputPlugin[] available = plugins?.Where(p => p != null).ToArray() ?? new IDataInputPlugin[0];
            // The name is normalised once here, so filtering on each keystroke only runs Contains
            // on the stored keys.
            allItems = available.Select(p => new PickerItem
            {
                Plugin = p,
                Name = p.PluginName,
                Image = SafeImage(p),
                Note = p.PluginName,
                SearchKey = Normalize(p.PluginName)
            }).ToList();

            InitializeComponent();

            // Pre-select the currently-published plugin so the user can cancel
            // back to it without changing anything.
            PickerItem preselect = currentSelection == null
                ? null
                : allItems.FirstOrDefault(i => object.ReferenceEquals(i.Plugin, currentSelection));

            // The list must be filled before a selection is set; otherwise preselect would not be
            // among the items and could not be selected.
            ApplyFilter();
            if (preselect != null)
                list.SelectedItem = preselect;
            else if (list.Items.Count > 0)
                list.SelectedIndex = 0;

            // Focus starts in the search box, so typing filters at once, Enter accepts the top row
            // and Down moves into the list.
            searchBox.Focus();
        }

        #region Filtering

        /// <summary>
        /// Lists the plugins whose normalised name holds the normalised query; an empty query lists
        /// all. The hint shows while the box is empty, the no-match text while nothing is listed.
        /// </summary>
        private void ApplyFilter()
        {
            string key = Normalize(searchBox.Text);
            // An empty key is contained in every string, so an empty or punctuation-only query
            // lists every plugin.
            list.ItemsSource = allItems.Where(i => i.SearchKey.Contains(key)).ToList();
            searchHint.Visibility = string.IsNullOrEmpty(searchBox.Text) ? Visibility.Visible : Visibility.Collapsed;
            noMatch.Visibility = list.Items.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
            // Replacing ItemsSource can change the selection, so the OK button state is rechecked
            // here.
            UpdateButtons();
        }

        private void SearchBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            ApplyFilter();
        }

        private void SearchBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Down:
                    // Down moves focus to the list and selects its first row. Handled stops the
                    // text box from also acting on the key.
                    if (list.Items.Count > 0)
                    {
                        list.Focus();
                        list.SelectedIndex = 0;
                    }
                    e.Handled = true;
                    break;
                case Key.Enter:
                    // Enter accepts the selected row, or the top filtered row when none is
                    // selected. If nothing is listed, it does nothing.
                    Accept();
                    e.Handled = true;
                    break;
                case Key.Escape:
                    // The first Escape clears the query, and a second Escape on the empty box
                    // cancels the dialog.
                    if (!string.IsNullOrEmpty(searchBox.Text))
                        searchBox.Clear();
                    else
                        DialogResult = false;
                    e.Handled = true;
                    break;
            }
        }

        private void List_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }

        private void List_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Accept();
        }

        private void OkButton_Click(object sender, RoutedEventArgs e) => Accept();

        private void AutoButton_Click(object sender, RoutedEventArgs e)
        {
            UseAutoDetect = true;
            // Auto-detect is reported as a null plugin with UseAutoDetect true, and this also
            // replaces any earlier choice.
            SelectedPlugin = null;
            DialogResult = true;
        }

        /// <summary>
        /// Selects the best match under the current query and closes.
        /// </summary>
        private void Accept()
        {
            // The fallback to the first listed row lets Enter from the search box pick the best
            // match without touching the list.
            PickerItem selected = list.SelectedItem as PickerItem;
            if (selected == null)
            {
                if (list.Items.Count == 0) return;
                selected = list.Items[0] as PickerItem;
            }
            if (selected == null) return;

            // Setting DialogResult closes the modal window, so both properties are set before it.
            UseAutoDetect = false;
            SelectedPlugin = selected.Plugin;
            DialogResult = true;
        }

        private void UpdateButtons()
        {
            // OK needs an explicit selection, though Accept itself can fall back to the first row.
            okButton.IsEnabled = list.SelectedItem != null;
        }

        #endregion

        #region Helpers

        private static string Normalize(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            // Keep ASCII letters/digits only; strip spaces, punctuation, and
            // accents so queries match plugin names loosely.
            string folded = text.Normalize(System.Text.NormalizationForm.FormD);
            var sb = new System.Text.StringBuilder();
            foreach (char c in folded)
            {
                var cat = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c);
                if (cat == System.Globalization.UnicodeCategory.NonSpacingMark)
                    continue;
                // Only ASCII letters and digits survive, lowercased, so spaces, punctuation and
                // any other script are dropped.
                if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
                    sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }

        private static System.Windows.Media.ImageSource SafeImage(IDataInputPlugin plugin)
        {
            // Any failure in the image conversion yields null, so the plugin is still listed, only
            // without an image.
            try
            {
                return hdd.Common.imageHelper.ConvertDrawingImageToDispatchImage(plugin?.PluginImage);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Row model bound by the list; Name and Note both hold the plugin's name, and SearchKey
        /// holds its normalised form.
        /// </summary>
        internal sealed class PickerItem
        {
            public string Name { get; set; }
            public System.Windows.Media.ImageSource Image { get; set; }
            public string Note { get; set; }
            public IDataInputPlugin Plugin { get; set; }
            public string SearchKey { get; set; }
        }
    }
}
