/*
 * WPF tree row that also creates its children as TreeListViewItem. Because of that, every nested
 * row can compute its depth as a Level for indentation.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORNELOR.Controls
{
    /// <summary>
    /// TreeListView的行，Level为所在层级（根为0），用于缩进
    /// </summary>
    public class TreeListViewItem : TreeViewItem
    {
        static TreeListViewItem()
        {
            // Points the default style key at this type, so a style defined for TreeListViewItem
            // applies instead of the TreeViewItem one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewItem), new FrameworkPropertyMetadata(typeof(TreeListViewItem)));
        }

        public int Level
        {
            get
            {
                // The owning items control is either the tree itself, which gives 0, or a parent
                // row, which gives its Level plus 1. A grandchild row therefore reports 2.
                ItemsControl parent = ItemsControl.ItemsControlFromItemContainer(this);
                TreeListViewItem parentItem = parent as TreeListViewItem;
                return parentItem == null ? 0 : parentItem.Level + 1;
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Child rows are generated as this type, so Level keeps counting through every depth.
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
    }
}
