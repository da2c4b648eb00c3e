/*
 * Converts a TreeViewItem to true when it is the last container in its parent ItemsControl, by
 * comparing its container index with the parent's item count; ConvertBack always returns false.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace CloudResource.WPFControls
{
    public class TreeViewLineConverter : IValueConverter
    {
        public object Convert(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            TreeViewItem item = (TreeViewItem)value;
            // value must be a TreeViewItem hosted in an ItemsControl; the parent can be the
            // TreeView itself or another TreeViewItem.
            ItemsControl ic = ItemsControl.ItemsControlFromItemContainer(item);
            return ic.ItemContainerGenerator.IndexFromContainer(item)
                == ic.Items.Count - 1;
        }
        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return false;
        }        
    }
}
