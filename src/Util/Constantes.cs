namespace ApplicationGestionSA.Util;

public class Constantes
{
    public const string SERVER = "https://files.example:7443/files/public_html/site/";
    public const string FTPUSERNAME = "<ftp-user>";
    public const string FTP_PWD = "<ftp-password>";
    public const string FTP_SERVER = "ftp://203.0.113.10";
    public const string NOIMAGE = "https://files.example:7443/files/public_html/site/no-image.jpeg";
}
