/*
 * Checks ConnexionValide against a user row inserted directly with a plain password, and accepts
 * only the exact email and password pair. The finally block deletes the row even when an assertion
 * fails, so a rerun does not start with a leftover user.
 */
using ApplicationGestionSA.DB;
using MySqlConnector;
using Xunit;

namespace ApplicationGestionSA.Tests;

public class ConnexionTests
{
    [Fact]
    public void ConnexionValide_AccepteLeBonMotDePasseSeulement()
    {
        DBConnect db = new DBConnect();
        using (MySqlConnection con = db.GetConnection())
        {
            MySqlCommand command = new MySqlCommand("INSERT INTO users (email, password) VALUES (@email, @password)", con);
            command.Parameters.AddWithValue("@email", "test.connexion@example.org");
            command.Parameters.AddWithValue("@password", "secret");
            command.ExecuteNonQuery();
        }

        try
        {
            Assert.True(db.ConnexionValide("test.connexion@example.org", "secret"));
            // "Secret" differs from the stored value only by case, so this expects a
            // case-sensitive comparison.
            Assert.False(db.ConnexionValide("test.connexion@example.org", "Secret"));
            Assert.False(db.ConnexionValide("inconnu@example.org", "secret"));
        }
        finally
        {
            using MySqlConnection con = db.GetConnection();
            // The row is matched by email, the same key the insert used.
            MySqlCommand command = new MySqlCommand("DELETE FROM users WHERE email = @email", con);
            command.Parameters.AddWithValue("@email", "test.connexion@example.org");
            command.ExecuteNonQuery();
        }
    }
}
