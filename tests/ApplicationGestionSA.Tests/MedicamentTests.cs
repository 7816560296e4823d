/*
 * Tests medicament storage against the live database and the URL check against a local HTTP
 * server. The first test looks up two forms by description, adds a medicament, finds it by
 * description, form or format, changes every field, and deletes it. The second serves one path
 * with status 200 and every other path with 404, then checks that UrlIsValid accepts only the path
 * that answers.
 */
using ApplicationGestionSA.DB;
using ApplicationGestionSA.Medicaments;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

namespace ApplicationGestionSA.Tests;

public class MedicamentTests
{
    [Fact]
    public void Medicament_AjouteTrouveModifieSupprime()
    {
        DBConnect db = new DBConnect();
        // Single throws unless exactly one form has this description, so the test needs the forms
        // table seeded with these values.
        Form sirop = db.GetALLForm().Single(f => f.Description == "Sirop");
        Form gelule = db.GetALLForm().Single(f => f.Description == "Gélule");
        Assert.True(db.AjouterMedicament(new Medicament { Description = "Paracétamol de test", idForm = sirop.Id, Format = "125 ml de test", Image = "https://images.example/para.png" }));

        Medicament medi = Assert.Single(db.GetALLMedicament("Paracétamol de test"));
        Assert.Equal("Sirop", medi.Form);
        Assert.Equal("125 ml de test", medi.Format);
        Assert.Equal("https://images.example/para.png", medi.Image);
        Assert.Contains(db.GetALLMedicament("Sirop"), m => m.Id == medi.Id);
        Assert.Contains(db.GetALLMedicament("125 ml de test"), m => m.Id == medi.Id);
        // Not matching "Gélule" shows the form search compares the joined form name rather than
        // matching any text.
        Assert.DoesNotContain(db.GetALLMedicament("Gélule"), m => m.Id == medi.Id);

        medi.Description = "Ibuprofène de test";
        medi.idForm = gelule.Id;
        medi.Format = "20 gélules de test";
        medi.Image = "https://images.example/ibu.png";
        Assert.True(db.ModifierMedicament(medi));
        Assert.Empty(db.GetALLMedicament("Paracétamol de test"));
        Medicament modifie = Assert.Single(db.GetALLMedicament("Ibuprofène de test"));
        Assert.Equal(medi.Id, modifie.Id);
        Assert.Equal("Gélule", modifie.Form);
        Assert.Equal("20 gélules de test", modifie.Format);
        Assert.Equal("https://images.example/ibu.png", modifie.Image);

        Assert.True(db.SupprimerMedicament(medi.Id));
        Assert.Empty(db.GetALLMedicament("Ibuprofène de test"));
    }

    [Fact]
    public void UrlIsValid_SeulementPourUneAdresseQuiRepond()
    {
        // Port 0 asks the system for a free port. The listener is stopped right away so the
        // HttpListener below can bind that port.
        TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
        libre.Start();
        int port = ((IPEndPoint)libre.LocalEndpoint).Port;
        libre.Stop();

        using HttpListener serveur = new HttpListener();
        serveur.Prefixes.Add("http://127.0.0.1:" + port + "/");
        serveur.Start();
        // The loop runs on a background task so the asserts below can make requests while
        // GetContext waits for each one.
        Task.Run(() =>
        {
            while (serveur.IsListening)
            {
                HttpListenerContext contexte = serveur.GetContext();
                // Only /image.png gets 200, so the two checks below tell a present image from a
                // missing one.
                contexte.Response.StatusCode = contexte.Request.Url.AbsolutePath == "/image.png" ? 200 : 404;
                contexte.Response.Close();
            }
        });

        Assert.True(Util.Util.UrlIsValid("http://127.0.0.1:" + port + "/image.png"));
        Assert.False(Util.Util.UrlIsValid("http://127.0.0.1:" + port + "/absente.png"));
        Assert.False(Util.Util.UrlIsValid(""));
    }
}
