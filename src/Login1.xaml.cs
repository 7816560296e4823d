using ApplicationGestionSA.DB;
using System.Windows;
using System.Windows.Controls;

namespace ApplicationGestionSA;

/// <summary>
/// Interaction logic for Login1.xaml
/// </summary>
public partial class Login1 : Window
{
    public Login1()
    {
        InitializeComponent();
    }
}
