/*
 * A TreeView that shows its nodes in grid columns. Each item is wrapped in a TreeListViewItem
 * container unless it already is one. The default style key points to a TreeListView style, and
 * virtualization is switched on by default. Column definitions live in a GridView exposed through
 * View and Columns.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;
using System.Diagnostics;

namespace NORNELOR.Controls
{
    public class TreeListView : TreeView
    {
        static TreeListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(TreeListView),
                new FrameworkPropertyMetadata(typeof(TreeListView))
                ); VirtualizingStackPanel.IsVirtualizingProperty.OverrideMetadata(
 typeof(TreeListView),
 new FrameworkPropertyMetadata(true)
 );
        }
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
        protected override void OnItemsChanged(
            NotifyCollectionChangedEventArgs e
            )
        {
            base.OnItemsChanged(e);
        }
        public GridViewColumnCollection Columns
        {
            get { return this.View.Columns; }
        }
        /// <summary>
        /// View never returns null, because a missing GridView is created when read, so Columns
        /// always has a collection. The setter rejects null only through a debug-build assertion.
        /// </summary>
        private GridView _gridView;
        public GridView View
        {
            get
            {
                if (_gridView == null)
                {
                    _gridView = new GridView();
                }
                return _gridView;
            }
            set
            {
                Debug.Assert(value != null, "value is null");
                _gridView = value;
            }
        }
    }
}
