using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace FenvaRia.Licensing.Wizard.Helper.Behaviors
{
    /// <summary>
    /// Attached property that keeps a bound list in step with a list box's (or list view's)
    /// multiple selection, which WPF offers only as a read-only property.
    /// </summary>
    public static class SelectedItemsBehavior
    {
        /// <summary>
        /// The list that receives the selected items; it is refilled in place on every selection
        /// change.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.RegisterAttached(
            "SelectedItems", typeof(IList), typeof(SelectedItemsBehavior),
            new PropertyMetadata(null, OnSelectedItemsChanged));

        /// <summary>
        /// Gets the list that receives the selected items.
        /// </summary>
        public static IList GetSelectedItems(DependencyObject element)
        {
            return (IList)element.GetValue(SelectedItemsProperty);
        }

        /// <summary>
        /// Sets the list that receives the selected items.
        /// </summary>
        public static void SetSelectedItems(DependencyObject element, IList value)
        {
            element.SetValue(SelectedItemsProperty, value);
        }

        private static void OnSelectedItemsChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var listBox = (ListBox)element;
            listBox.SelectionChanged -= OnSelectionChanged;
            if (e.NewValue != null)
            {
                listBox.SelectionChanged += OnSelectionChanged;
            }
        }

        private static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listBox = (ListBox)sender;
            var selectedItems = GetSelectedItems(listBox);
            selectedItems.Clear();
            foreach (var item in listBox.SelectedItems)
            {
                selectedItems.Add(item);
            }
        }
    }
}
