using System.Windows;

// Generic.xaml in this assembly holds the default styles of its controls, such as StepPanel.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
