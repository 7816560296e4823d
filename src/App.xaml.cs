using System.Windows;

namespace ApplicationGestionSA;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
}
