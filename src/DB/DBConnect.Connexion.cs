/*
 * Builds a MySQL connection string from fixed server, database and account constants, and hands
 * each caller a newly opened connection.
 */
using MySqlConnector;

namespace ApplicationGestionSA.DB;

partial class DBConnect
{
    private const string SERVER = "localhost";
    private const string DATABASE = "gestionsa";
    private const string UID = "gestionsa";
    private const string PASSWORD = "gestionsa";

    public MySqlConnection GetConnection()
    {
        MySqlConnection connection = new MySqlConnection("Server=" + SERVER + ";Database=" + DATABASE + ";Uid=" + UID + ";Pwd=" + PASSWORD + ";CharSet=utf8mb4;");
        // Opening here means callers get a live connection and must dispose it, as the tests do
        // with using blocks.
        connection.Open();
        return connection;
    }
}
