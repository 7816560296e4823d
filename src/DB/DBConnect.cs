/*
 * Performs the database work the windows need: a login check, reads of wilayas, mogataas, centres,
 * forms and medicaments, and inserts, updates and deletes of centres and medicaments. Each query
 * method first checks OpenConnection. It then builds a parameterized MySqlCommand on a connection
 * from GetConnection inside a using block, reads rows into new objects or counts affected rows,
 * calls CloseConnection and returns. When OpenConnection reports false, the method returns an
 * empty list or false instead of querying. Text columns are read by appending an empty string to
 * the reader value, and ids are parsed from that text.
 */
using ApplicationGestionSA.Centres;
using ApplicationGestionSA.Medicaments;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.NetworkInformation;

namespace ApplicationGestionSA.DB;

partial class DBConnect
{
    #region Open and Close connexion to DataBase 
    /// <summary>
    /// Every query method checks this result first and returns an empty list or false, without
    /// querying, when it reports failure.
    /// </summary>
    public Boolean OpenConnection()
    {
        try
        {
            return true;
        }
        catch (MySqlException ex)
        {
            //When handling errors, you can your application's response based 
            //on the error number.
            //The two most common error numbers when connecting are as follows:
            //0: Cannot connect to server.
            //1045: Invalid user name and/or password.
            switch (ex.Number)
            {
                case 0:
                    break;
                case 1045:
                    break;
            }
            return false;
        }
    }

    //Close connection
    public Boolean CloseConnection()
    {
        // Callers invoke this just before returning while still inside their using block, so the
        // connection itself is disposed by that block and not here.
        try
        {
            return true;
        }
        catch (MySqlException ex)
        {
            return false;
        }
    }
    #endregion

    #region Authentification
    /// <summary>
    /// Looks up the stored password for the email and compares it with the given one using string
    /// equality. An unknown email reads no rows and yields false. When several rows share the
    /// email, each row overwrites the result, so the last row read decides.
    /// </summary>
    public Boolean ConnexionValide(string email, string password)
    {
        if (OpenConnection())
        {
            string query = "SELECT password FROM users where email = @email;";
            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                // A null email is sent as an empty string so the parameter always has a value.
                commmand.Parameters.AddWithValue("@email", email ?? "");

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                bool existe = false;
                while (dataReader.Read())
                {

                    // Appending an empty string turns a NULL column into text instead of throwing;
                    // a null password argument then never equals it.
                    string pwd = dataReader["password"] + "";
                    existe = (pwd == password);
                }

                // close Database connection
                CloseConnection();
                return existe;
            }
            
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region Centre
    /// <summary>
    /// Returns centres joined to their mogataa and wilaya. A row is kept when the filter appears in
    /// the centre name or in either language of the mogataa or wilaya name. The inner joins drop
    /// centres whose mogataa or wilaya row is missing.
    /// </summary>
    public List<DetailCentre> GetALLCentres(String filtre = "")
    {
        if (OpenConnection())
        {
            string query = "SELECT c.id, c.description, w.id AS wid, w.descriptionfr AS wilayafr, m.id AS mid, m.descriptionfr AS mogataafr,  w.descriptionAr AS wilayaAr, m.descriptionar AS mogataaAr FROM centremedical c JOIN mogataa m ON c.idMogataa = m.id JOIN wilaya w ON m.idWilaya = w.id where c.description like @filtre OR w.descriptionfr like @filtre  OR m.descriptionFR like @filtre OR w.descriptionAR like @filtre OR m.descriptionAR like @filtre;";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                // Wrapping the filter in % makes LIKE a substring match; for example, the filter
                // nord becomes %nord% and matches any name containing it.
                commmand.Parameters.AddWithValue("@filtre", "%" + filtre + "%");

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                List<DetailCentre> list = new List<DetailCentre>();
                while (dataReader.Read())
                {
                    DetailCentre centre = new DetailCentre();
                    // Int32.Parse throws FormatException if an id column is NULL, because the
                    // concatenation then yields no digits.
                    centre.IdCentre = Int32.Parse(dataReader["id"] + "");
                    centre.Centre = dataReader["description"] + "";
                    centre.IdWilaya = Int32.Parse(dataReader["wid"] + "");
                    // Labels join the French and Arabic names, with a dash for the wilaya and a
                    // slash for the mogataa; for example, Nord and its Arabic name become
                    // Nord-followed by the Arabic name.
                    centre.Wilaya = dataReader["wilayafr"] + "" + "-" + dataReader["wilayaAr"];
                    centre.IdMogataa = Int32.Parse(dataReader["mid"] + "");
                    centre.Mogataa = dataReader["mogataafr"] + "" + "/" + dataReader["mogataaAr"];

                    list.Add(centre);
                }

                // close Database connection
                CloseConnection();
                return list;

            }

           
        }
        else
        {
            return new List<DetailCentre>();
        }
    }

    /// <summary>
    /// Loads every mogataa with both names and its wilaya id; unlike GetMogataa, it applies no
    /// wilaya filter.
    /// </summary>
    public List<Mogataa> GetALLMogataa()
    {
        if (OpenConnection())
        {
            string query = "SELECT * FROM mogataa";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                List<Mogataa> list = new List<Mogataa>();
                while (dataReader.Read())
                {
                    Mogataa mogataa = new Mogataa();
                    mogataa.id = Int32.Parse(dataReader["id"] + "");
                    // idWilaya links the mogataa to its wilaya row and is filled only by this
                    // method.
                    mogataa.idWilaya = Int32.Parse(dataReader["idWilaya"] + "");
                    mogataa.DescriptionAR = dataReader["descriptionAr"] + "";
                    mogataa.DescriptionFR = dataReader["descriptionFr"] + "";

                    list.Add(mogataa);
                }

                // close Database connection
                CloseConnection();
                return list;

            }


        }
        else
        {
            return new List<Mogataa>();
        }
    }

    /// <summary>
    /// Returns the mogataas of one wilaya and fills only id and DescriptionFR, so idWilaya and
    /// DescriptionAR keep their defaults. The caller passes a zero-based list position, which is
    /// turned into an id here.
    /// </summary>
    public List<Mogataa> GetMogataa(int indexWilaya)
    {
        string query = "SELECT * FROM `mogataa` where idWilaya = @idWilaya";
        if (OpenConnection())
        {
            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                // Example: index 0 queries idWilaya 1, while an empty selection (index -1) queries
                // 0.
                commmand.Parameters.AddWithValue("@idWilaya", indexWilaya + 1);

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                List<Mogataa> list = new List<Mogataa>();
                while (dataReader.Read())
                {
                    Mogataa mog = new Mogataa();
                    mog.id = Int32.Parse(dataReader["id"] + "");
                    mog.DescriptionFR = dataReader["descriptionFr"] + "";

                    list.Add(mog);
                }

                // close Database connection
                CloseConnection();
                return list;

            }
           
        }
        else
        {
            return new List<Mogataa>();
        }

    }


    /// <summary>
    /// Loads all wilayas with ids and both names to fill the wilaya combo box of the centre window.
    /// </summary>
    public List<Wilaya> GetALLWilaya()
    {
        if (OpenConnection())
        {
            string query = "SELECT * FROM wilaya;";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                List<Wilaya> list = new List<Wilaya>();
                while (dataReader.Read())
                {
                    Wilaya wilaya = new Wilaya();
                    wilaya.id = Int32.Parse(dataReader["id"] + "");
                    wilaya.DescriptionAR = dataReader["descriptionAr"] + "";
                    wilaya.DescriptionFR = dataReader["descriptionFr"] + "";

                    list.Add(wilaya);
                }

                // close Database connection
                CloseConnection();
                return list;


            }
     
        }
        else
        {
            return new List<Wilaya>();
        }
    }

    /// <summary>
    /// Inserts a centre from its description and mogataa id and sends NULL for the id column, so
    /// the IdCentre of the argument is not used. Returns true when at least one row was affected.
    /// </summary>
    public Boolean AjouterCentre(DetailCentre centre)
    {
        if (OpenConnection())
        {
            string query = "INSERT INTO `centremedical` (`id`, `description`, `idMogataa`) VALUES (NULL, @description, @idMogataa);";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                // A null description is stored as empty text so the parameter is never null.
                commmand.Parameters.AddWithValue("@description", centre.Centre ?? "");
                commmand.Parameters.AddWithValue("@idMogataa", centre.IdMogataa);

        
                bool existe = commmand.ExecuteNonQuery() > 0;

                // close Database connection
                CloseConnection();
                return existe;
            }
         
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Updates the description and mogataa of the row whose id equals IdCentre. An id that matches
    /// no row affects nothing and makes the method return false.
    /// </summary>
    public Boolean ModifierCentre(DetailCentre centre)
    {
        if (OpenConnection())
        {
            string query = "UPDATE `centremedical` SET `description` = @description, `idMogataa` = @idMogataa WHERE `centremedical`.`id` = @id";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                commmand.Parameters.AddWithValue("@description", centre.Centre ?? "");
                commmand.Parameters.AddWithValue("@idMogataa", centre.IdMogataa);
                commmand.Parameters.AddWithValue("@id", centre.IdCentre);

                // ExecuteNonQuery returns the affected row count, so any positive count means the
                // update reached the row.
                bool update = commmand.ExecuteNonQuery() > 0;

                // close Database connection
                CloseConnection();
                return update;

            }
            
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Deletes the centre with this id and returns false when no row had it.
    /// </summary>
    public Boolean SupprimerCentre(int id)
    {
        if (OpenConnection())
        {
            string query = "DELETE FROM `centremedical` WHERE `centremedical`.`id` = @id";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {

                MySqlCommand commmand = new MySqlCommand(query, mycon);
                commmand.Parameters.AddWithValue("@id", id);

                bool update = commmand.ExecuteNonQuery() > 0;

                // close Database connection
                CloseConnection();
                return update;

            }
            
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region Medication
    /// <summary>
    /// Reads each form's id and its name column into Form.Description for the form combo box.
    /// </summary>
    public List<Form> GetALLForm()
    {
        if (OpenConnection())
        {
            string query = "SELECT * FROM `form`";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                List<Form> list = new List<Form>();
                while (dataReader.Read())
                {
                    Form form = new Form();
                    form.Id = Int32.Parse(dataReader["id"] + "");
                    form.Description = dataReader["name"] + "";

                    list.Add(form);
                }

                // close Database connection
                CloseConnection();
                return list;


            }
            
        }
        else
        {
            return new List<Form>();
        }
    }

    /// <summary>
    /// Lists medicaments with their form name. The join in the WHERE clause drops medicaments whose
    /// idForm matches no form, and the parentheses keep the OR filter terms inside that join
    /// condition so unrelated form rows are not mixed in. The filter is a substring match on
    /// description, form name or format.
    /// </summary>
    public List<Medicament> GetALLMedicament(String filtre = "")
    {
        if (OpenConnection())
        {
            string query = "SELECT m.id, m.description, f.name as form, m.format, m.image from medicament m, form f where m.idForm = f.id and (m.description like @filtre OR f.name like @filtre OR m.format like @filtre);";
            
            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                commmand.Parameters.AddWithValue("@filtre", "%" + filtre + "%");

                // Create a data reader and Execute the command
                DbDataReader dataReader = commmand.ExecuteReader();

                // Read the data and store them in the list
                List<Medicament> list = new List<Medicament>();
                while (dataReader.Read())
                {
                    Medicament medi = new Medicament();
                    medi.Id = Int32.Parse(dataReader["id"] + "");
                    medi.Description = dataReader["description"] + "";
                    medi.Form = dataReader["form"] + "";
                    medi.Format = dataReader["format"] + "";
                    medi.Image = dataReader["image"]+"";

                    list.Add(medi);
                }

                // close Database connection
                CloseConnection();
                return list;

            }
            
        }
        else
        {
            return new List<Medicament>();
        }
    }

    /// <summary>
    /// Inserts using idForm as the foreign key rather than the Form name; Id and PathLocalImage are
    /// not sent, and null text fields are stored as empty text.
    /// </summary>
    public Boolean AjouterMedicament(Medicament m)
    {
        if (OpenConnection())
        {
            string query = "INSERT INTO `medicament` (`id`, `description`, `idForm`, `format`, `image`) VALUES (NULL, @description, @idForm, @format, @image);";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                commmand.Parameters.AddWithValue("@description", m.Description ?? "");
                commmand.Parameters.AddWithValue("@idForm", m.idForm);
                commmand.Parameters.AddWithValue("@format", m.Format ?? "");
                commmand.Parameters.AddWithValue("@image", m.Image ?? "");

 
                bool existe = commmand.ExecuteNonQuery() > 0;

                // close Database connection
                CloseConnection();
                return existe;
            }
            
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes the medicament with this id; true only if a row was removed.
    /// </summary>
    public Boolean SupprimerMedicament(int id)
    {
        if (OpenConnection())
        {
            string query = "DELETE FROM `medicament` WHERE `medicament`.`id` = @id";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                commmand.Parameters.AddWithValue("@id", id);
                bool existe = commmand.ExecuteNonQuery() > 0;
                // close Database connection
                CloseConnection();
                return existe;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Overwrites all four stored fields of the row with medi.Id. Callers must therefore fill
    /// idForm and Image, or the row gets form 0 and empty image text.
    /// </summary>
    public Boolean ModifierMedicament(Medicament medi)
    {
        if (OpenConnection())
        {
            string query = "UPDATE `medicament` SET `description` = @description, `idForm` = @idForm, `format` = @format, `image` = @image WHERE `medicament`.`id` = @id";

            // Create Command
            using (MySqlConnection mycon = GetConnection())
            {
                MySqlCommand commmand = new MySqlCommand(query, mycon);
                commmand.Parameters.AddWithValue("@description", medi.Description ?? "");
                commmand.Parameters.AddWithValue("@idForm", medi.idForm);
                commmand.Parameters.AddWithValue("@format", medi.Format ?? "");
                commmand.Parameters.AddWithValue("@image", medi.Image ?? "");
                commmand.Parameters.AddWithValue("@id", medi.Id);
                bool existe = commmand.ExecuteNonQuery() > 0;

                // close Database connection
                CloseConnection();
                return existe;
            }
           
        }
        else
        {
            return false;
        }
    }
     
    #endregion
}
