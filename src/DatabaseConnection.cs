/*
 * Reads and writes the clanovi, filmovi and izdaja tables of a SQL Server Compact database file at
 * a fixed path. Each DatabaseConnection method opens its own connection, runs a query or an
 * adapter fill or update, and closes it, so no connection is shared between calls. The static
 * helpers in reloadsearchboxova each reload the whole clanovi table through spojise and copy one
 * column, chosen by position, into a string list. The insert methods add a row to a DataSet the
 * caller passes in, and that DataSet must already hold the named table with its columns, as one
 * from spojise or spojiseizdavanje does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Documents;
using System.Windows;

namespace videoteka
{
    /// <summary>
    /// The five helpers differ only in the column position they read (2, 3, 5, 7 and 4), and every
    /// call queries the database again.
    /// </summary>
    public static class reloadsearchboxova
    {
        /// <summary>
        /// Returns column 2 of every clanovi row as text, in the order the query returned them. An
        /// empty table gives an empty list, and a database null becomes an empty string because
        /// DBNull.ToString returns one.
        /// </summary>
        public static List<string> punimimeprezimecombo()
        {
            int rows = 0;

            List<string> b = new List<string>();
            DatabaseConnection con = new DatabaseConnection();
            DataSet ds = con.spojise();
            rows = ds.Tables["clanovi"].Rows.Count; 

            for (int i = 0; i < rows; i++)
            {
            // GetValue reads by position, so a change in the table's column order changes which
            // field ends up in the list.
            b.Add(ds.Tables["clanovi"].Rows[i].ItemArray.GetValue(2).ToString());
            }
            return b;
        }

        /// <summary>
        /// Same as punimimeprezimecombo, but reads column 3.
        /// </summary>
        public static List<string> punibrojcombo()
        {
            int rows = 0;

            List<string> b = new List<string>();
            DatabaseConnection con = new DatabaseConnection();
            DataSet ds = con.spojise();
            rows = ds.Tables["clanovi"].Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                b.Add(ds.Tables["clanovi"].Rows[i].ItemArray.GetValue(3).ToString());
            }
            return b;
        }

        /// <summary>
        /// Same pattern, but reads column 5.
        /// </summary>
        public static List<string> punitelefoncombo()
        {
            int rows = 0;

            List<string> b = new List<string>();
            DatabaseConnection con = new DatabaseConnection();
            DataSet ds = con.spojise();
            rows = ds.Tables["clanovi"].Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                b.Add(ds.Tables["clanovi"].Rows[i].ItemArray.GetValue(5).ToString());
            }
            return b;
        }

        /// <summary>
        /// Same pattern, but reads column 7.
        /// </summary>
        public static List<string> punitemailcombo()
        {
            int rows = 0;

            List<string> b = new List<string>();
            DatabaseConnection con = new DatabaseConnection();
            DataSet ds = con.spojise();
            rows = ds.Tables["clanovi"].Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                b.Add(ds.Tables["clanovi"].Rows[i].ItemArray.GetValue(7).ToString());
            }
            return b;
        }

        /// <summary>
        /// Same pattern, but reads column 4.
        /// </summary>
        public static List<string> puniteadresacombo()
        {
            int rows = 0;

            List<string> b = new List<string>();
            DatabaseConnection con = new DatabaseConnection();
            DataSet ds = con.spojise();
            rows = ds.Tables["clanovi"].Rows.Count;

            for (int i = 0; i < rows; i++)
            {
                b.Add(ds.Tables["clanovi"].Rows[i].ItemArray.GetValue(4).ToString());
            }
            return b;
        }
    }

    public class DatabaseConnection
    {
        /// <summary>
        /// These fields are static, so Maxrows, Inc and linkanje are shared by every instance and
        /// by every window that reads or sets them.
        /// </summary>
        private static int maxrows = 0;
        public static int Maxrows
        {
            get { return maxrows; }
            set { maxrows = value; }
        }
        public static int linkanje = 0;
        private static int inc = 0;
        public static int Inc
        {
            get { return inc; }
            set { inc = value; }
        }


        /// <summary>
        /// Fills a new DataSet with every clanovi row under the table name "clanovi", which the
        /// helpers above and noviunos look up by that name.
        /// </summary>
        public DataSet spojise()
        {
            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");

            DataSet ds = new DataSet();
            Constr.Open();

            SqlCeCommand cmd = new SqlCeCommand("Select * from clanovi", Constr);
            SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
            a.Fill(ds, "clanovi");
            Constr.Close();
            return ds;
        }

        /// <summary>
        /// Sets telefon on the clanovi row whose id equals c. The direct ExecuteNonQuery is what
        /// writes the change. Right after Fill every row is unchanged, so adap.Update sends
        /// nothing. If no id matches, no row is changed and no error is raised.
        /// </summary>
        public void UpdatePhone(string telefon,int c)
        {
            DataSet ds = new DataSet();
            SqlCeConnection Constr = new SqlCeConnection(
             @"Data Source=C:\\videotekabaza.sdf");
            Constr.Open();
            SqlCeDataAdapter adap = new SqlCeDataAdapter(
               "SELECT * from clanovi ORDER BY id",Constr);
            SqlCeCommand update = new SqlCeCommand(
               "UPDATE clanovi SET telefon = @telefon WHERE id = @id", Constr);
            update.Parameters.AddWithValue("@telefon", telefon);
            update.Parameters.AddWithValue("@id", c);
            adap.UpdateCommand = update;
            adap.Fill(ds, "clanovi");
            adap.Update(ds, "clanovi");
            update.ExecuteNonQuery();
            Constr.Close();
        }


        /// <summary>
        /// Adds a member to ds1's clanovi table, filling positions 1 to 7 and leaving position 0 at
        /// its default. The command builder derives the INSERT from the Select * query, so ds1's
        /// columns must follow the database column order.
        /// </summary>
        public void noviunos(string ime, string prezime, string brojclana, string adresa, string telefon, string napomena, string email, DataSet ds1)
        {

            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");
            SqlCeCommand cmd = new SqlCeCommand("Select * from clanovi", Constr);
            SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
            Constr.Open();
            SqlCeCommandBuilder cb = new SqlCeCommandBuilder(a);
            // NewRow only creates a detached row with the table's schema; the row is not part of
            // the table until Rows.Add.
            DataRow newrow = ds1.Tables["clanovi"].NewRow();
            newrow[1] = ime;
            newrow[2] = prezime;
            newrow[3] = brojclana;
            newrow[4] = adresa;
            newrow[5] = telefon;
            newrow[6] = napomena;
            newrow[7] = email;
            // The row is still detached at this point, so this Update sends only changes ds1
            // already held.
            a.Update(ds1, "clanovi");
            Constr.Close();
            ds1.Tables["clanovi"].Rows.Add(newrow);
            // The connection was closed above; a DataAdapter opens a closed connection itself for
            // Update and closes it again, so this call still reaches the database and sends the
            // new row.
            a.Update(ds1, "clanovi");
            Constr.Close();
            MessageBox.Show("Novi zapis je unesen u bazu");
        }

        /// <summary>
        /// The parameter inc hides the static field inc inside this method, so the argument decides
        /// which row is deleted.
        /// </summary>
        public void obrisiunos(int inc)
        {
              SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");
              SqlCeCommand cmd = new SqlCeCommand("SELECT id FROM clanovi", Constr);
              SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
              a.MissingSchemaAction = MissingSchemaAction.AddWithKey;
              Constr.Open();


              a.DeleteCommand = new SqlCeCommand(
            "DELETE from clanovi WHERE id = 'inc' ",Constr);
              // This parameterised command performs the deletion. If no row has that id, nothing
              // is deleted and no error is raised.
              SqlCeCommand brisanje = new SqlCeCommand("DELETE FROM clanovi WHERE id = @id", Constr);
              brisanje.Parameters.AddWithValue("@id", inc);
              brisanje.ExecuteNonQuery();
              Constr.Close();
            
        }

        /// <summary>
        /// Loads all members, keys the table on id so Rows.Find works, overwrites columns 1 to 7 by
        /// position, and saves through the builder's UPDATE. If no row has that id, nothing is
        /// changed.
        /// </summary>
        public void UpdateMember(string ime, string prezime, string brojclana, string adresa, string telefon, string napomena, string email,int id)
        {
            SqlCeConnection Constr = new SqlCeConnection(
               @"Data Source=C:\\videotekabaza.sdf");
            SqlCeCommand cmd = new SqlCeCommand(
			   "Select * from clanovi", Constr);
            DataSet ds = new DataSet();

            Constr.Open();
            SqlCeDataAdapter adap = new SqlCeDataAdapter(cmd);

            // The builder creates the UPDATE that adap.Update uses. It needs key information from
            // the database table to form the WHERE clause.
            SqlCeCommandBuilder cb = new SqlCeCommandBuilder(adap);

            adap.Fill(ds, "clanovi");
            // Fill does not set a primary key by default, and Rows.Find throws when the table has
            // none, so the key on id is set here first.
            ds.Tables["clanovi"].PrimaryKey = new DataColumn[]
            {
                ds.Tables["clanovi"].Columns["id"]
            };
            DataRow row = ds.Tables["clanovi"].Rows.Find(id);
            if (row == null)
            {
                Constr.Close();
                return;
            }
            
            // The positions match those noviunos writes, so both methods rely on the same column
            // order.
            row[1] = ime;
            row[2] = prezime;
            row[3] = brojclana;
            row[4] = adresa;
            row[5] = telefon;
            row[6] = napomena;
            row[7] = email;

            adap.Update(ds, "clanovi");

            Constr.Close();
   
            



        }
        /// <summary>
        /// Returns all filmovi rows as a standalone DataTable; the scrap window binds this table.
        /// </summary>
        public DataTable dobijfilmove()
        {
            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");

            Constr.Open();

            SqlCeCommand cmd = new SqlCeCommand("Select * from filmovi", Constr);
            SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
            DataTable t1 = new DataTable();
            a.Fill(t1);
            Constr.Close();
            return t1;
        }

        /// <summary>
        /// Same query as dobijfilmove, but the table is returned inside a DataSet under the name
        /// "filmovi".
        /// </summary>
        public DataSet dobijfilmoveDS()
        {
            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");
            DataSet ds = new DataSet();

            Constr.Open();

            SqlCeCommand cmd = new SqlCeCommand("Select * from filmovi", Constr);
            SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
            a.Fill(ds,"filmovi");
            Constr.Close();
            return ds;
        }

        /// <summary>
        /// Works like noviunos for izdaja. Only positions 1, 2, 5 and 7 are set, and the others
        /// keep the column's DefaultValue, normally DBNull. The new row goes to the database on the
        /// second Update, after Rows.Add.
        /// </summary>
        public void upisiiznajmljenefilmove(string idfilma,string idkorisnika,string duzenifilm,DateTime vrijeme,DataSet ds1)
        {
            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");
            SqlCeCommand cmd = new SqlCeCommand("Select * from izdaja", Constr);
            SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
            Constr.Open();
            SqlCeCommandBuilder cb = new SqlCeCommandBuilder(a);
            DataRow newrow = ds1.Tables["izdaja"].NewRow();
            newrow[1] = idfilma;
            newrow[2] = idkorisnika;
            newrow[5] = vrijeme;
            newrow[7] = duzenifilm;

            a.Update(ds1, "izdaja");
            Constr.Close();
            ds1.Tables["izdaja"].Rows.Add(newrow);
            a.Update(ds1, "izdaja");
            Constr.Close();
            MessageBox.Show("Novi zapis je unesen u bazu");
        }
        /// <summary>
        /// Supplies a DataSet whose "izdaja" table can be passed as ds1 to upisiiznajmljenefilmove.
        /// </summary>
        public DataSet spojiseizdavanje()
        {
            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");

            DataSet ds = new DataSet();
            Constr.Open();

            SqlCeCommand cmd = new SqlCeCommand("Select * from izdaja", Constr);
            SqlCeDataAdapter a = new SqlCeDataAdapter(cmd);
            a.Fill(ds,"izdaja");
            Constr.Close();
            return ds;
        }
    }
}
