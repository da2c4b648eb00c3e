using System.Windows;

// The default styles of CustomWindow, ImageButton and TreeListView are in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
