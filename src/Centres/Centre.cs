/*
 * Plain data holders for the location hierarchy, where each mogataa points to its wilaya through
 * idWilaya. DetailCentre flattens one centre with its mogataa and wilaya names and ids so the
 * centre grid can show it.
 */
namespace ApplicationGestionSA.Centres;

public class DetailCentre
{
    public string Centre { get; set; }
    public string Wilaya { get; set; }
    public string Mogataa { get; set; }
    public int IdCentre { get; set; }
    public int IdMogataa { get; set; }
    public int IdWilaya { get; set; }
}

public class Mogataa {
    public int id { get; set; }
    public int idWilaya { get; set; }
    public string DescriptionFR { get; set; }
    public string DescriptionAR { get; set; }
}

public class Wilaya {
    public int id { get; set; }
    public string DescriptionFR { get; set; }
    public string DescriptionAR { get; set; }
}
