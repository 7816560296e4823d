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

namespace ApplicationGestionSA.Medicaments;

/// <summary>
/// Interaction logic for GestMedicament.xaml
/// </summary>
public partial class GestMedicament : Window
{


    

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
            string ftpUserName = "<ftp-user>";
            string ftpPassword = "<ftp-password>";
            const int sshPortNumber = 65002;

            using (SftpClient client = new SftpClient(ftpServerIP, sshPortNumber, ftpUserName, ftpPassword))
            {
                client.Connect();
                client.ChangeDirectory("/home/ftp-user/domains/files.example/public_html/files");
                using (var fileStream = new FileStream(file, FileMode.Open))
                {
                    client.BufferSize = 4 * 1024; // bypass Payload error large files
                    client.UploadFile(fileStream, Path.GetFileName(file));
                }
                client.Disconnect();
                MessageBox.Show("Save file successfully to " + "https://files.example/files/" + Path.GetFileName(file));
            }
        }
        catch (Exception ex) { Console.WriteLine(ex.Message); }
    }




}
