/*
 * Settings for the image server: fixed addresses, plus SFTP credentials and the host key read once
 * from environment variables, each null when its variable is unset.
 */
namespace ApplicationGestionSA.Util;

public class Constantes
{
    public const string SERVER = "https://files.example:7443/files/public_html/site/";
    public static readonly string FTPUSERNAME = System.Environment.GetEnvironmentVariable("GESTIONSA_FTPUSERNAME");
    public static readonly string FTP_PWD = System.Environment.GetEnvironmentVariable("GESTIONSA_FTP_PWD");
    public static readonly string FTP_HOSTKEY = System.Environment.GetEnvironmentVariable("GESTIONSA_FTP_HOSTKEY");
    public const string FTP_SERVER = "ftp://203.0.113.10";
    public const string NOIMAGE = "https://files.example:7443/files/public_html/site/no-image.jpeg";
}
