/*
 * Code-behind for a XAML resource dictionary; the constructor adds nothing.
 */
using System.Windows;

public partial class resources_icons_xaml: ResourceDictionary
{
    public resources_icons_xaml()
    {
    }
}
