/*
 * Main menu window whose two buttons each open a new, independent window for centres or
 * medicaments. Repeated clicks open further copies, and each copy loads its own data from the
 * database.
 */
using ApplicationGestionSA.Centres;
using ApplicationGestionSA.DB;
using ApplicationGestionSA.Medicaments;
using System.Windows;
using System.Windows.Controls;

namespace ApplicationGestionSA
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Centres_Click(object sender, RoutedEventArgs e)
        {
            new Centres.Centre().Show();
        }

        private void Medicaments_Click(object sender, RoutedEventArgs e)
        {
            new Medicaments.GestMedicament().Show();
        }
    }
}
