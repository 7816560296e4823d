/*
 * Window for listing, searching, adding, editing and deleting medicaments, with each image
 * uploaded over SFTP. The medicament field is the shared working object. Selecting a grid row
 * makes it that row's object, and Parcourir records a local image path on it. Before Ajouter or
 * Modifier send it to the database, LireMedicament copies the edit fields into it and uploads the
 * image. After each write, the field is replaced by a fresh Medicament and the grid is reloaded
 * with the current search text.
 */
using ApplicationGestionSA.DB;
using ApplicationGestionSA.Util;
using Microsoft.Win32;
using Renci.SshNet;
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace ApplicationGestionSA.Medicaments;

/// <summary>
/// Interaction logic for GestMedicament.xaml
/// </summary>
public partial class GestMedicament : Window
{
    /// <summary>
    /// After a selection, this is the same instance the grid shows, so LireMedicament changes that
    /// row's object directly until the grid reloads.
    /// </summary>
    private Medicament medicament = new Medicament();

    public GestMedicament()
    {
        InitializeComponent();
        cmbForm.ItemsSource = new DBConnect().GetALLForm();
        Actualiser();
    }

    private void Actualiser()
    {
        dgMedicaments.ItemsSource = new DBConnect().GetALLMedicament(txtRecherche.Text);
    }

    private void AfficherImage(string image)
    {
        // UrlIsValid sends a HEAD request with a five-second timeout; any failure, including a
        // null address, falls back to the placeholder image.
        imgMedicament.Source = new BitmapImage(new Uri(Util.Util.UrlIsValid(image) ? image : Util.Util.PathNoImage()));
    }

    private void LireMedicament()
    {
        medicament.Description = txtDescription.Text;
        // No selection, or an item that is not a Form, gives idForm 0.
        medicament.idForm = (cmbForm.SelectedItem as Form)?.Id ?? 0;
        medicament.Format = txtFormat.Text;
        // Only a newly browsed image is uploaded; otherwise Image keeps the address from the
        // selected row or stays null.
        if (medicament.PathLocalImage != null)
        {
            SaveFile(medicament.PathLocalImage);
            // The stored address is the fixed URL base plus the file name only; for example, a
            // chosen file a.png is stored under the name a.png. SaveFile shows its own errors and
            // does not rethrow, so this address is set even when the upload failed.
            medicament.Image = "https://files.example/files/" + Path.GetFileName(medicament.PathLocalImage);
        }
    }

    private void txtRecherche_TextChanged(object sender, TextChangedEventArgs e)
    {
        Actualiser();
    }

    private void dgMedicaments_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (dgMedicaments.SelectedItem is Medicament selection)
        {
            medicament = selection;
            txtDescription.Text = medicament.Description;
            cmbForm.SelectedValue = medicament.Form;
            txtFormat.Text = medicament.Format;
            AfficherImage(medicament.Image);
        }
    }

    private void Parcourir_Click(object sender, RoutedEventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
        if (dialog.ShowDialog() == true)
        {
            medicament.PathLocalImage = dialog.FileName;
            // The preview is loaded straight from the local file, and the upload waits until
            // Ajouter or Modifier runs LireMedicament.
            imgMedicament.Source = new BitmapImage(new Uri(dialog.FileName));
        }
    }

    private void Ajouter_Click(object sender, RoutedEventArgs e)
    {
        LireMedicament();
        new DBConnect().AjouterMedicament(medicament);
        // A fresh object keeps the next insert from reusing this image path or the data of a
        // previously selected row.
        medicament = new Medicament();
        Actualiser();
    }

    private void Modifier_Click(object sender, RoutedEventArgs e)
    {
        // Only the selection is checked here. The object actually saved is the field that the
        // selection handler set, which carries the row's Id.
        if (dgMedicaments.SelectedItem is Medicament)
        {
            LireMedicament();
            new DBConnect().ModifierMedicament(medicament);
            medicament = new Medicament();
            Actualiser();
        }
    }

    private void Supprimer_Click(object sender, RoutedEventArgs e)
    {
        if (dgMedicaments.SelectedItem is Medicament selection)
        {
            new DBConnect().SupprimerMedicament(selection.Id);
            medicament = new Medicament();
            Actualiser();
        }
    }

    /// <summary>
    /// Uploads the file over SFTP under its own name to a fixed remote folder, using the
    /// credentials and expected host key fingerprint from Constantes. Any exception is shown in a
    /// message box and swallowed.
    /// </summary>
    public void SaveFile(string file)
    {
        try
        {
            Console.WriteLine("------------------" + System.IO.File.Exists(file));
            Uri uri = new Uri(file);
            Console.WriteLine("------------------FileName = " + Path.GetFileName(file));
            Console.WriteLine("------------------GetFileNameWithoutExtension = " + Path.GetFileNameWithoutExtension(file));
            Console.WriteLine("------------------GetFullPath = " + Path.GetFullPath(file));

            string ftpServerIP = "203.0.113.10";
            string ftpUserName = Constantes.FTPUSERNAME;
            string ftpPassword = Constantes.FTP_PWD;
            const int sshPortNumber = 65002;

            using (SftpClient client = new SftpClient(ftpServerIP, sshPortNumber, ftpUserName, ftpPassword))
            {
                // The server is accepted only when its SHA-256 fingerprint equals the configured
                // value. If that environment variable is unset, the comparison fails, Connect
                // throws and the catch shows the error.
                client.HostKeyReceived += (sender, e) => e.CanTrust = e.FingerPrintSHA256 == Constantes.FTP_HOSTKEY;
                client.Connect();
                client.ChangeDirectory("/home/ftp-user/domains/files.example/public_html/files");
                using (var fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    client.BufferSize = 4 * 1024; // bypass Payload error large files
                    // Only the file name is used remotely, so two local files with the same name
                    // map to the same remote path.
                    client.UploadFile(fileStream, Path.GetFileName(file));
                }
                client.Disconnect();
                // Reached only when connecting, changing directory and uploading all succeeded.
                MessageBox.Show("Save file successfully to " + "https://files.example/files/" + Path.GetFileName(file));
            }
        }
        catch (Exception ex) { MessageBox.Show(ex.Message); }
    }




}
