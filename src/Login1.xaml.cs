/*
 * Login window: the button checks the typed email and password against the users table. On success
 * it opens the main window and closes itself; otherwise it shows an error message.
 */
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

    private void Connexion_Click(object sender, RoutedEventArgs e)
    {
        if (new DBConnect().ConnexionValide(txtEmail.Text, txtPassword.Password))
        {
            // The main window is shown before this one closes, so a window stays open throughout.
            new MainWindow().Show();
            Close();
        }
        else
        {
            MessageBox.Show("Email ou mot de passe incorrect");
        }
    }
}
