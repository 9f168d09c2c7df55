using System.Windows;

// No theme-specific dictionaries; the generic one (Themes/Generic.xaml) is in this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
