/*
 * Runs against the live database. One test adds a centre, finds it by its name or by its wilaya's
 * French or Arabic name, moves it to another mogataa, then deletes it. The other checks which
 * mogataas GetMogataa returns for each zero-based wilaya index.
 */
using ApplicationGestionSA.Centres;
using ApplicationGestionSA.DB;
using System.Linq;
using Xunit;

namespace ApplicationGestionSA.Tests;

public class CentreTests
{
    [Fact]
    public void Centre_AjouteTrouveModifieSupprime()
    {
        DBConnect db = new DBConnect();
        // mogataa 1 (Néma) lies in wilaya 1 (Hodh Ech Chargui)
        Assert.True(db.AjouterCentre(new DetailCentre { Centre = "Centre de test Néma", IdMogataa = 1 }));

        // Assert.Single needs exactly one match, so a centre with this name left over from an
        // earlier failed run makes the test fail.
        DetailCentre centre = Assert.Single(db.GetALLCentres("Centre de test Néma"));
        Assert.Equal("Hodh Ech Chargui-الحوض الشرقي", centre.Wilaya);
        Assert.Equal("Néma/النعمة", centre.Mogataa);
        Assert.Equal(1, centre.IdWilaya);
        // Searching by part of the wilaya name still finds the centre, so the search covers the
        // wilaya joined through its mogataa.
        Assert.Contains(db.GetALLCentres("Hodh Ech"), c => c.IdCentre == centre.IdCentre);
        Assert.Contains(db.GetALLCentres("الحوض الشرقي"), c => c.IdCentre == centre.IdCentre);
        Assert.DoesNotContain(db.GetALLCentres("Assaba"), c => c.IdCentre == centre.IdCentre);

        // mogataa 7 (Kiffa) lies in wilaya 3 (Assaba)
        centre.Centre = "Centre de test Kiffa";
        centre.IdMogataa = 7;
        Assert.True(db.ModifierCentre(centre));
        // The old name no longer matches, which shows the update rewrote the same row instead of
        // adding a second one.
        Assert.Empty(db.GetALLCentres("Centre de test Néma"));
        DetailCentre modifie = Assert.Single(db.GetALLCentres("Centre de test Kiffa"));
        Assert.Equal(centre.IdCentre, modifie.IdCentre);
        Assert.Equal("Kiffa/كيفة", modifie.Mogataa);
        Assert.Contains(db.GetALLCentres("Assaba"), c => c.IdCentre == centre.IdCentre);

        Assert.True(db.SupprimerCentre(centre.IdCentre));
        Assert.Empty(db.GetALLCentres("Centre de test Kiffa"));
    }

    [Fact]
    public void GetMogataa_PrendLIndexDuComboDesWilayas()
    {
        DBConnect db = new DBConnect();
        for (int index = 0; index < db.GetALLWilaya().Count; index++)
        {
            // Combo index 0 maps to wilaya id 1 and index 1 to id 2, so the expected set is every
            // mogataa whose idWilaya is index + 1.
            var attendus = db.GetALLMogataa().Where(m => m.idWilaya == index + 1).Select(m => m.id);
            Assert.NotEmpty(attendus);
            Assert.Equal(attendus.OrderBy(id => id), db.GetMogataa(index).Select(m => m.id).OrderBy(id => id));
        }
    }
}
