/*
 * A window for renaming a member. A button click reads the id from textBox3 and the names from
 * textBox1 and textBox2, then passes them to UpdateMemberName. That method loads clanovi, finds
 * the row by key and saves the change through a command builder. update and InsertMemberRecord
 * each run one parameterised command directly, and every method opens and closes its own
 * connection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlServerCe;
using System.Data;

namespace videoteka
{
    /// <summary>
    /// Interaction logic for MemberEditWindow.xaml
    /// </summary>
    public partial class MemberEditWindow : Window
    {
        public MemberEditWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on empty or non-numeric text, so no database call
        /// happens in that case.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
          
            // The id of the member to edit is typed into textBox3.
            int id = System.Convert.ToInt32(textBox3.Text);
            UpdateMemberName(textBox1.Text, textBox2.Text, id);
        }

        /// <summary>
        /// Only ExecuteNonQuery writes the new names; the adapter is never filled or updated here.
        /// If no id matches, no row changes.
        /// </summary>
        public void update(string ime,string prezime,int id)
        {
            SqlCeConnection Constr = new SqlCeConnection(
             @"Data Source=C:\\videotekabaza.sdf");
            Constr.Open();
            SqlCeDataAdapter adap = new SqlCeDataAdapter(
               "SELECT * from clanovi",Constr);
            SqlCeCommand update = new SqlCeCommand(
               "UPDATE clanovi SET ime = @ime, prezime = @prezime WHERE id = @id"
               ,Constr);
            update.Parameters.AddWithValue("@ime", ime);
            update.Parameters.AddWithValue("@prezime",prezime);
            update.Parameters.AddWithValue("@id",id);

            adap.UpdateCommand = update;
            update.ExecuteNonQuery();
            Constr.Close();
        }
        /// <summary>
        /// Loads all members, keys the table on id for Rows.Find, and replaces only ime and prezime
        /// (columns 1 and 2) before saving through the builder's UPDATE. If no member has that id,
        /// nothing is changed.
        /// </summary>
        public void UpdateMemberName(string ime,string prezime,int id)
        {
            SqlCeConnection Constr = new SqlCeConnection(
               @"Data Source=C:\\videotekabaza.sdf");
            SqlCeCommand cmd = new SqlCeCommand(
			   "Select * from clanovi", Constr);
            DataSet ds = new DataSet();

            Constr.Open();
            SqlCeDataAdapter adap = new SqlCeDataAdapter(cmd);

            SqlCeCommandBuilder cb = new SqlCeCommandBuilder(adap);

            adap.Fill(ds, "clanovi");
            // Without this key, Rows.Find would throw, because Fill does not set one.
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
            
            // Only columns 1 and 2 change, so the builder's UPDATE leaves the member's other
            // fields as they were.
            row[1] = ime;
            row[2] = prezime;

            adap.Update(ds, "clanovi");

            Constr.Close();
            



        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Inserts a row with only id, ime and prezime, using the id the caller supplies; the other
        /// columns take their database defaults.
        /// </summary>
        public void InsertMemberRecord(string ime, string prezime, int id)
        {
            SqlCeConnection Con = new SqlCeConnection(@"Data Source=C:\videotekabaza.sdf");

            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO clanovi (id, ime, prezime) VALUES(@id, @ime, @prezime)", Con);
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@ime", ime);
            cmd.Parameters.AddWithValue("@prezime", prezime);

            Con.Open();

            cmd.ExecuteNonQuery();

            Con.Close();
        }
    }
}
