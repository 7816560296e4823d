using System.Windows;
using System.Windows.Controls;

namespace ApplicationGestionSA.Centres;

/// <summary>
/// Interaction logic for Centre.xaml
/// </summary>
public partial class Centre : Window
{
    

    public Centre()
    {
        InitializeComponent();
        
    }



}
