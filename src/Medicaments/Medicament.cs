/*
 * Data holders for medicament forms and medicaments. A Medicament carries the form name for
 * display and idForm for saving, plus the local image path that is uploaded but never stored.
 */
namespace ApplicationGestionSA.Medicaments;
 
    public class Form
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }

    public class Medicament
    {
    public string Description { get; set; }
    public string Form { get; set; }
    public string Format { get; set; }
    public string Image { get; set; }
    public string PathLocalImage { get; set; }
    public int Id { get; set; }
    public int idForm { get; set; }

}
