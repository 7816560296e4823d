/*
 * Window for listing, searching, adding, editing and deleting medical centres. Actualiser reloads
 * the grid with the current search text after every change. Selecting a grid row copies its values
 * into the edit fields, and choosing a wilaya reloads the mogataa list. Each action builds its own
 * DBConnect for a single call.
 */
using ApplicationGestionSA.DB;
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
        // Wilayas are loaded before the first refresh; the mogataa list stays empty until a wilaya
        // is selected.
        cmbWilaya.ItemsSource = new DBConnect().GetALLWilaya();
        Actualiser();
    }

    private void Actualiser()
    {
        dgCentres.ItemsSource = new DBConnect().GetALLCentres(txtRecherche.Text);
    }

    private DetailCentre LireCentre()
    {
        DetailCentre centre = new DetailCentre();
        centre.Centre = txtCentre.Text;
        // Falls back to 0 when no mogataa is selected or the selected value is not an int.
        centre.IdMogataa = cmbMogataa.SelectedValue as int? ?? 0;
        return centre;
    }

    private void txtRecherche_TextChanged(object sender, TextChangedEventArgs e)
    {
        Actualiser();
    }

    private void cmbWilaya_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // The zero-based index is passed as is and GetMogataa adds one, so the third wilaya (index
        // 2) queries idWilaya 3.
        cmbMogataa.ItemsSource = new DBConnect().GetMogataa(cmbWilaya.SelectedIndex);
    }

    private void dgCentres_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (dgCentres.SelectedItem is DetailCentre centre)
        {
            txtCentre.Text = centre.Centre;
            // The wilaya is set first so that its selection handler reloads the mogataa list
            // before the mogataa value is looked up in it.
            cmbWilaya.SelectedValue = centre.IdWilaya;
            cmbMogataa.SelectedValue = centre.IdMogataa;
        }
    }

    private void Ajouter_Click(object sender, RoutedEventArgs e)
    {
        new DBConnect().AjouterCentre(LireCentre());
        Actualiser();
    }

    private void Modifier_Click(object sender, RoutedEventArgs e)
    {
        if (dgCentres.SelectedItem is DetailCentre selection)
        {
            DetailCentre centre = LireCentre();
            // LireCentre leaves IdCentre at 0, so the id of the selected row is copied in to make
            // the update target that record.
            centre.IdCentre = selection.IdCentre;
            new DBConnect().ModifierCentre(centre);
            Actualiser();
        }
    }

    private void Supprimer_Click(object sender, RoutedEventArgs e)
    {
        if (dgCentres.SelectedItem is DetailCentre centre)
        {
            new DBConnect().SupprimerCentre(centre.IdCentre);
            Actualiser();
        }
    }
}
