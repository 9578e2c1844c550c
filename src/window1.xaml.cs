/*
 * Member lookup, loan display and film search window for a video library, built on one
 * DatabaseConnection and a set of code-created FilteredComboBox search fields. The constructor
 * fills the member and film combo boxes from database datasets. Window_Loaded shows the current
 * member row, writes the member, film and loan datasets out through Pisanje, and starts a
 * one-second command requery timer. Each member search reloads an XML file, copies the last
 * matching member into every member box and idbox, and most then call button10_Click, which shows
 * up to three of that member's loans by exact member number. The shared state is inc and MaxRows
 * for row navigation and idbox for the id that delete and update act on; updates run through
 * button4_Click, then button6_Click, which writes back, re-exports and refills the combo boxes.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Data;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using System.Xml.Linq;
using System.Linq;
using System.Text.RegularExpressions;


namespace videoteka
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        #region DataSetovi
       
        /// <summary>
        /// Holds the member dataset most recently read by a Start method. Each of them replaces it
        /// with a fresh prikaz.spojise() result before reading its column.
        /// </summary>
        DataSet punjenjecmbboxa = new DataSet();
        /// <summary>
        /// Holds the film dataset most recently read by the two film Start methods. Each replaces
        /// it with a fresh prikaz.dobijfilmoveDS() result.
        /// </summary>
        DataSet punjenjefilmasearchboxova = new DataSet();
        /// <summary>
        /// The search combo boxes are created once here and placed into a panel by their Start
        /// method. The member search handlers write into all member boxes at once, so the boxes
        /// behave as one linked record view rather than independent filters.
        /// </summary>
        FilteredComboBox DcmbPrezime = new FilteredComboBox();
        FilteredComboBox DcmbIme = new FilteredComboBox();
        FilteredComboBox DcmbBrojClana = new FilteredComboBox();
        FilteredComboBox DcmbTelefon = new FilteredComboBox();
        FilteredComboBox DcmbEmail = new FilteredComboBox();
        FilteredComboBox DcmbAdresa = new FilteredComboBox();
        /// <summary>
        /// The two film boxes work as a pair: a search in either one writes the film number into
        /// DcmbBrojPretragefilma and the glumac1 value into DcmbPretragafilma.
        /// </summary>
        FilteredComboBox DcmbPretragafilma = new FilteredComboBox();
        FilteredComboBox DcmbBrojPretragefilma = new FilteredComboBox();
        /// <summary>
        /// Shared counter, overwritten by every Start method and by NavigateRecords with the row
        /// count of whatever table they just read. button2_Click treats it as the member count. The
        /// constructor leaves it at the film count because BrojPretrageFilma_Click runs last, and
        /// Window_Loaded restores the member count through NavigateRecords.
        /// </summary>
        public int MaxRows = 0;
        /// <summary>
        /// Zero-based index of the member row that NavigateRecords displays. button1_Click and
        /// button2_Click move it one step at a time within 0..MaxRows-1.
        /// </summary>
        public int inc = 0;
        /// <summary>
        /// One connection object serves all member and film reads, the delete and the update;
        /// button9_Click creates its own for the loan write.
        /// </summary>
        DatabaseConnection prikaz = new DatabaseConnection();
        #endregion
        #region Vars

        /// <summary>
        /// Holds the member id parsed from idbox by button5_Click just before it is passed to
        /// obrisiunos.
        /// </summary>
        public int zabrisanjebroj = 0;
        #endregion
        public Window1()
        {
            InitializeComponent();
            // InitializeComponent must run first, because the Start methods add their combo boxes
            // to kanvas and filmkanvas, which it creates. Each call also reloads its dataset, so
            // construction queries the database once per box.
            BrojClanaStart_Click(null, null);
            PrezimeStart_Click(null, null);
            TelefonStart_Click(null, null);
            EmailStart_Click(null, null);
            AdresaStart_Click(null, null);

            PretragaFilma_Click(null, null);
            BrojPretrageFilma_Click(null, null);
           

        }


        public void emailValid(string email)
        {
            string strRegex = @"^[a-z][a-z|0-9|]*([_][a-z|0-9]+)*([.][a-z|0-9]+([_][a-z|0-9]+)*)?@[a-z][a-z|0-9|]*\.([a-z][a-z|0-9]*(\.[a-z][a-z|0-9]*)?)$";
            Match m = Regex.Match(email.Trim(), strRegex, RegexOptions.IgnoreCase);
            if (m.Success)
                MessageBox.Show("Email Ispravan XAML ovdje", "Checking");
            else
                MessageBox.Show("Email nije ispravan XAML ovdje", "Checking");
        }


        /// <summary>
        /// Compares calendar dates only, so the time of day is discarded. Example: issued on the
        /// 3rd at 23:59 and checked on the 5th at 00:01 gives "2". A date in the future gives a
        /// negative count such as "-1".
        /// </summary>
        public string provjeravremena(DateTime izdano)
        {
            return (DateTime.Now.Date - izdano.Date).Days.ToString();
        }

        /// <summary>
        /// Binds the film list through DataContext, so the list's own bindings in the markup decide
        /// which columns appear.
        /// </summary>
        public void popuniglavnufilmlistu()
        {
            listina.DataContext = prikaz.dobijfilmove();

        }


        /// <summary>
        /// Re-reads the whole member dataset on every call instead of caching it, so it also picks
        /// up deletions and updates. It refreshes MaxRows from that read and then shows row inc.
        /// </summary>
        public void NavigateRecords()
        {

            DataSet NRrecords = prikaz.spojise();
            MaxRows = NRrecords.Tables["clanovi"].Rows.Count;
            // Column 6 of a member row is the note and column 7 the email; the Start methods use 1
            // to 5 for name, surname, member number, address and phone. If the table has no rows,
            // or inc is at or past the row count after a delete, the row lookup throws.
            napomenabox.Text = NRrecords.Tables["clanovi"].Rows[inc].ItemArray.GetValue(6).ToString();
            emailbox.Text = NRrecords.Tables["clanovi"].Rows[inc].ItemArray.GetValue(7).ToString();
        }

        /// <summary>
        /// The order matters here. The three datasets are read, the film list is bound, and
        /// NavigateRecords resets MaxRows to the member count before the datasets are handed to
        /// Pisanje.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region PisanjeDataSetova
            DataSet punjenje = prikaz.spojise();
            DataSet punjenjefilma = prikaz.dobijfilmoveDS();
            DataSet punjenjeizdavanja = prikaz.spojiseizdavanje();
            popuniglavnufilmlistu();

            NavigateRecords();
            // The search handlers read XML files rather than the database. Writing these exports
            // at load time runs before any search the user can start.
            Pisanje.pisixml(punjenje);
            Pisanje.pisixmlfilma(punjenjefilma);
            Pisanje.pisixmlizdavanja(punjenjeizdavanja);

            /* Proba da automatski pokrene tajmer s timeout 1000ms.. s dispatcher Timerom*/
            #region Timer
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            // The timer is a local variable, but once started it keeps ticking on the UI
            // dispatcher for the life of the window.
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // Setting the Interval
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1); // (hours, minutes, seconds)
            // Start the timer
            dispatcherTimer.Start();
            #endregion

            #endregion
            
        }


        /// <summary>
        /// Runs on the UI thread once a second. Forcing a requery makes command CanExecute states
        /// update even when no input event has occurred.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            //forces reevaluation of all currenty enaibled CanExecute events.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        #region navigateButtons
        /// <summary>
        /// Moves to the previous member. At inc 0 it shows a message instead, so inc never goes
        /// below zero.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (inc > 0)
            {
                inc--;
                NavigateRecords();
            }
            else
            {
                MessageBox.Show("Nema vise redova");
            }

        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {

            // With 5 members MaxRows is 5, so inc may advance from 0 up to 4. At 4 the comparison
            // fails and the message appears instead of indexing row 5.
            if (inc != (MaxRows - 1))
            {
                inc++;
                NavigateRecords();
            }
            else
            {
                MessageBox.Show("Nema vise redova");
            }


        }
        #endregion

        /// <summary>
        /// Plays the storyboard named updateFLYIN and copies the values currently in the search
        /// boxes into the update panel, so the panel starts from whatever the last search loaded.
        /// </summary>
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            Storyboard myStoryboard;

            myStoryboard = (Storyboard)this.FindResource("updateFLYIN");
            myStoryboard.Begin();

            // The update name field imeprezimeUPD is filled from the surname box, and
            // button6_Click later sends that same text for both name arguments of UpdateMember.
            brojclanaUPD.Text = DcmbBrojClana.Text;
            imeprezimeUPD.Text = DcmbPrezime.Text;
            telefonUPD.Text = DcmbTelefon.Text;
            emailUPD.Text = DcmbEmail.Text;
            adresaUPD.Text = DcmbAdresa.Text;
            napomenaUPD.Text = napomenabox.Text;

        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks here until the new-member window closes. The search boxes keep the
            // lists they were filled with.
            noviclan windowotvaranje = new noviclan();
            windowotvaranje.ShowDialog();


        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            // The member whose id a search put into idbox is deleted, then the current row is
            // re-read so that the form shows what is left.
            zabrisanjebroj = System.Convert.ToInt32(idbox.Text);
            // Reached only if idbox parsed as an integer. Empty or non-numeric text makes
            // Convert.ToInt32 throw FormatException before anything is deleted.
            prikaz.obrisiunos(zabrisanjebroj);

            // inc is left unchanged, so the form now shows whichever member has moved into that
            // row position.
            NavigateRecords();
        }

        /// <summary>
        /// Unlike the other member boxes, this one is placed in gridina rather than kanvas, and its
        /// double-click search does not refresh the loan display.
        /// </summary>
        private void ImeStart_Click(object sender, RoutedEventArgs e)
        {
            List<string> imelista = new List<string>();

            this.gridina.Children.Add(DcmbIme);
            DcmbIme.Name = "komboime";
            DcmbIme.Margin = new Thickness(79, 50, 620, 678);
            DcmbIme.Height = 23;
            DcmbIme.Width = 250;
            DcmbIme.IsEditable = true;
            // Editable with WPF's built-in text search off, so typing is not overwritten by
            // automatic prefix completion from the item list.
            DcmbIme.IsTextSearchEnabled = false;
           

            // Member data is read fresh here instead of reusing a shared dataset, and MaxRows is
            // overwritten as a side effect.
            punjenjecmbboxa = prikaz.spojise();

            MaxRows = punjenjecmbboxa.Tables["clanovi"].Rows.Count;

            for (int i = 0; i < MaxRows; i++)
            {

                // Column 1 of each member row is the first name. One entry is added per row, so
                // duplicate names appear more than once.
                imelista.Add(punjenjecmbboxa.Tables["clanovi"].Rows[i].ItemArray.GetValue(1).ToString());

            }

            DcmbIme.ItemsSource = imelista;

            
            //Klikom miša u combobox, prebrisuju se podatci svih ostalih 
            //combo boxova ovisno o podatcima tog com boxa U KOJEM SE KLIKNULO
            DcmbIme.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbIme_MouseDoubleClick);
            ////Enter u Ime komboboxu"
            DcmbIme.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbIme_KeyDown);



        }

        /// <summary>
        /// Builds the surname box from column 2 of every member row and wires double-click and
        /// Enter to the surname search.
        /// </summary>
        public void PrezimeStart_Click(object sender, RoutedEventArgs e)
        {
            List<string> prezimelista = new List<string>();

            this.kanvas.Children.Add(DcmbPrezime);
            DcmbPrezime.Name = "komboprezime";
            DcmbPrezime.Margin = new Thickness(75, 25, -238, 291);
            DcmbPrezime.Height = 23;
            DcmbPrezime.Width = 250;
            DcmbPrezime.IsEditable = true;
            DcmbPrezime.IsTextSearchEnabled = false;
            
            
            // Reloading here also overwrites MaxRows with the member count.
            punjenjecmbboxa = prikaz.spojise();
           
            MaxRows = punjenjecmbboxa.Tables["clanovi"].Rows.Count;

            for (int i = 0; i < MaxRows; i++)
            {

                prezimelista.Add(punjenjecmbboxa.Tables["clanovi"].Rows[i].ItemArray.GetValue(2).ToString());

            }

            DcmbPrezime.ItemsSource = prezimelista;
            


            DcmbPrezime.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbPrezime_MouseDoubleClick);
            DcmbPrezime.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbPrezime_KeyDown);
            
        }
        /// <summary>
        /// Builds the member number box from column 3. Its text is the key button10_Click uses to
        /// find loans, so a member search must have filled it before loans can be shown.
        /// </summary>
        private void BrojClanaStart_Click(object sender, RoutedEventArgs e)
        {

            List<string> brojclanalista = new List<string>();

            this.kanvas.Children.Add(DcmbBrojClana);
            DcmbBrojClana.Name = "brojclana";
            DcmbBrojClana.Margin = new Thickness(-165, 25, -238, 291);
            DcmbBrojClana.Height = 23;
            DcmbBrojClana.Width = 60;
            DcmbBrojClana.IsEditable = true;
            DcmbBrojClana.IsTextSearchEnabled = false;

            punjenjecmbboxa = prikaz.spojise();
            
            MaxRows = punjenjecmbboxa.Tables["clanovi"].Rows.Count;
            
            for (int i = 0; i < MaxRows; i++)
            {

                brojclanalista.Add(punjenjecmbboxa.Tables["clanovi"].Rows[i].ItemArray.GetValue(3).ToString());

            }
            DcmbBrojClana.ItemsSource = brojclanalista;
        

            DcmbBrojClana.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbBrojClana_MouseDoubleClick);
            DcmbBrojClana.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbBrojClana_KeyDown);

        }


        /// <summary>
        /// Builds the phone box from column 5 of every member row and wires double-click and Enter
        /// to the phone search.
        /// </summary>
        private void TelefonStart_Click(object sender, RoutedEventArgs e)
        {

            List<string> telefonlista = new List<string>();

            this.kanvas.Children.Add(DcmbTelefon);
            DcmbTelefon.Name = "telefonclana";
            DcmbTelefon.Margin = new Thickness(333, 25, -238, 291);
            DcmbTelefon.Height = 23;
            DcmbTelefon.Width = 145;
            DcmbTelefon.IsEditable = true;
            DcmbTelefon.IsTextSearchEnabled = false;

            punjenjecmbboxa = prikaz.spojise();
           
            MaxRows = punjenjecmbboxa.Tables["clanovi"].Rows.Count;
            
            for (int i = 0; i < MaxRows; i++)
            {

                telefonlista.Add(punjenjecmbboxa.Tables["clanovi"].Rows[i].ItemArray.GetValue(5).ToString());

            }
            DcmbTelefon.ItemsSource = telefonlista;

            DcmbTelefon.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbTelefon_MouseDoubleClick);
            DcmbTelefon.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbTelefon_KeyDown);

        }
        //Adresa, email, napomena
        private void AdresaStart_Click(object sender, RoutedEventArgs e)
        {

            List<string> adresalista = new List<string>();

            this.kanvas.Children.Add(DcmbAdresa);
            DcmbAdresa.Name = "adresaclana";
            DcmbAdresa.Margin = new Thickness(668, 25, -238, 291);
            DcmbAdresa.Height = 23;
            DcmbAdresa.Width = 205;
            DcmbAdresa.IsEditable = true;
            DcmbAdresa.IsTextSearchEnabled = false;

            punjenjecmbboxa = prikaz.spojise();
           
            MaxRows = punjenjecmbboxa.Tables["clanovi"].Rows.Count;
          
            for (int i = 0; i < MaxRows; i++)
            {

                adresalista.Add(punjenjecmbboxa.Tables["clanovi"].Rows[i].ItemArray.GetValue(4).ToString());

            }
            DcmbAdresa.ItemsSource = adresalista;

            DcmbAdresa.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbAdresa_MouseDoubleClick);
            DcmbAdresa.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbAdresa_KeyDown);

        }
        /// <summary>
        /// Builds the email box from column 7 of every member row. It is the only member box that
        /// also validates when it loses focus.
        /// </summary>
        private void EmailStart_Click(object sender, RoutedEventArgs e)
        {

            List<string> emaillista = new List<string>();

            this.kanvas.Children.Add(DcmbEmail);
            DcmbEmail.Name = "emailclana";
            // Starts with placeholder text that itself passes emailValid, so leaving the box
            // untouched reports it as valid.
            DcmbEmail.Text = "vas@mail.com";
            DcmbEmail.Margin = new Thickness(485, 25, -238, 291);
            DcmbEmail.Height = 23;
            DcmbEmail.Width = 175;
            DcmbEmail.IsEditable = true;
            DcmbEmail.IsTextSearchEnabled = false;

          
            punjenjecmbboxa = prikaz.spojise();
          
            MaxRows = punjenjecmbboxa.Tables["clanovi"].Rows.Count;
           
            for (int i = 0; i < MaxRows; i++)
            {

                emaillista.Add(punjenjecmbboxa.Tables["clanovi"].Rows[i].ItemArray.GetValue(7).ToString());

            }
            DcmbEmail.ItemsSource = emaillista;

            DcmbEmail.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbEmail_MouseDoubleClick);
            DcmbEmail.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbEmail_KeyDown);
            DcmbEmail.LostFocus += new RoutedEventHandler(DcmbEmail_LostFocus);

        }
        /// <summary>
        /// Fills the film search box from column 3 of each film row. Its search compares against
        /// the glumac1 element of film.xml.
        /// </summary>
        private void PretragaFilma_Click(object sender, RoutedEventArgs e)
        {

            List<string> filmoviglumac1lista = new List<string>();

            this.filmkanvas.Children.Add(DcmbPretragafilma);
            DcmbPretragafilma.Name = "pretragafilma";
            DcmbPretragafilma.Margin = new Thickness(10, 25, -238, 291);
            DcmbPretragafilma.Height = 23;
            DcmbPretragafilma.Width = 435;
            DcmbPretragafilma.IsEditable = true;
            DcmbPretragafilma.IsTextSearchEnabled = false;
            
            // Reading films here overwrites MaxRows with the film count.
            punjenjefilmasearchboxova = prikaz.dobijfilmoveDS();

            MaxRows = punjenjefilmasearchboxova.Tables["filmovi"].Rows.Count;
            for (int i = 0; i < MaxRows; i++)
            {

                filmoviglumac1lista.Add(punjenjefilmasearchboxova.Tables["filmovi"].Rows[i].ItemArray.GetValue(3).ToString());

            }
            DcmbPretragafilma.ItemsSource = filmoviglumac1lista;

            DcmbPretragafilma.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbPretragaFilma_MouseDoubleClick);
            DcmbPretragafilma.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbPretragaFilma_KeyDown);
            
        }

        /// <summary>
        /// Fills the film number box from column 1 of each film row. Because the constructor calls
        /// this last, MaxRows holds the film count when construction ends.
        /// </summary>
        private void BrojPretrageFilma_Click(object sender, RoutedEventArgs e)
        {

            List<string> filmovibrojlista = new List<string>();

            this.filmkanvas.Children.Add(DcmbBrojPretragefilma);
            DcmbBrojPretragefilma.Name = "pretragafilma";
            DcmbBrojPretragefilma.Margin = new Thickness(460, 25, -238, 291);
            DcmbBrojPretragefilma.Height = 23;
            DcmbBrojPretragefilma.Width = 66;
            DcmbBrojPretragefilma.IsEditable = true;
            DcmbBrojPretragefilma.IsTextSearchEnabled = false;

            punjenjefilmasearchboxova = prikaz.dobijfilmoveDS();

            MaxRows = punjenjefilmasearchboxova.Tables["filmovi"].Rows.Count;
            for (int i = 0; i < MaxRows; i++)
            {

                filmovibrojlista.Add(punjenjefilmasearchboxova.Tables["filmovi"].Rows[i].ItemArray.GetValue(1).ToString());

            }
            DcmbBrojPretragefilma.ItemsSource = filmovibrojlista;

            DcmbBrojPretragefilma.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(DcmbBrojPretrageFilma_MouseDoubleClick);
            DcmbBrojPretragefilma.KeyDown += new System.Windows.Input.KeyEventHandler(DcmbBrojPretrageFilma_KeyDown);
            
        }

        
        
        /// <summary>
        /// Only the Return key triggers a search; all other keys pass through to the editable box.
        /// The search handler ignores its sender and args, so null is passed.
        /// </summary>
        private void DcmbAdresa_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DcmbAdresa_MouseDoubleClick(null, null);

            }
        }

        /// <summary>
        /// Loads the member XML from disk on every search, so it sees only what was last written
        /// through Pisanje, not live database data.
        /// </summary>
        private void DcmbAdresa_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("usao sam u double click adrese");
            // A relative path, resolved against the process's current working directory.
            XDocument videotekaDoc = XDocument.Load("myXmlDoc.xml");
            // String.Contains is case-sensitive and ordinal, so "ulica" does not match "Ulica". An
            // empty box matches every member because every string contains "". A member element
            // missing any of the selected child elements makes .Value throw NullReferenceException
            // in the loop below.
            var videoteka = from nesto in videotekaDoc.Descendants("clanovi")
                            where nesto.Element("adresa").Value.Contains(DcmbAdresa.Text)
                            select new
                            {
                                ID = nesto.Element("id"),
                                IME = nesto.Element("ime"),
                                PREZIME = nesto.Element("prezime"),
                                BROJCLANA = nesto.Element("brojclana"),
                                BROJTELEFONA = nesto.Element("telefon"),
                                NAPOMENA = nesto.Element("napomena"),
                                EMAIL = nesto.Element("email"),
                                ADRESA = nesto.Element("adresa")
                            };




            // Each match overwrites all boxes, so when several members match, the last one in
            // document order is what remains. With no match, the boxes keep their previous values.
            foreach (var clanovi in videoteka)
            {

                DcmbIme.Text = clanovi.IME.Value;
                DcmbPrezime.Text = clanovi.PREZIME.Value;
                DcmbBrojClana.Text = clanovi.BROJCLANA.Value;
                DcmbTelefon.Text = clanovi.BROJTELEFONA.Value;
                DcmbEmail.Text = clanovi.EMAIL.Value;
                DcmbAdresa.Text = clanovi.ADRESA.Value;
                napomenabox.Text = clanovi.NAPOMENA.Value;
                // idbox receives the member id that button5_Click deletes and button6_Click
                // updates.
                idbox.Text = clanovi.ID.Value;


            }

            // Shows loans for the member number just copied into DcmbBrojClana.
            button10_Click(null, null);
        }

        /// <summary>
        /// Validation runs on focus loss only. Programmatic Text changes from searches do not raise
        /// it.
        /// </summary>
        private void DcmbEmail_LostFocus(object sender, RoutedEventArgs e)
        {
            emailValid(DcmbEmail.Text);
        }

        private void DcmbEmail_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DcmbEmail_MouseDoubleClick(null, null);

            }
        }


        /// <summary>
        /// Same search as the address search, matching a substring of the email element instead.
        /// </summary>
        private void DcmbEmail_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            XDocument videotekaDoc = XDocument.Load("myXmlDoc.xml");
            var videoteka = from nesto in videotekaDoc.Descendants("clanovi")
                            where nesto.Element("email").Value.Contains(DcmbEmail.Text)
                            select new
                            {
                                ID = nesto.Element("id"),
                                IME = nesto.Element("ime"),
                                PREZIME = nesto.Element("prezime"),
                                BROJCLANA = nesto.Element("brojclana"),
                                BROJTELEFONA = nesto.Element("telefon"),
                                NAPOMENA = nesto.Element("napomena"),
                                EMAIL = nesto.Element("email"),
                                ADRESA = nesto.Element("adresa")
                            };




            foreach (var clanovi in videoteka)
            {

                DcmbIme.Text = clanovi.IME.Value;
                DcmbPrezime.Text = clanovi.PREZIME.Value;
                DcmbBrojClana.Text = clanovi.BROJCLANA.Value;
                DcmbTelefon.Text = clanovi.BROJTELEFONA.Value;
                DcmbEmail.Text = clanovi.EMAIL.Value;
                DcmbAdresa.Text = clanovi.ADRESA.Value;
                napomenabox.Text = clanovi.NAPOMENA.Value;
                idbox.Text = clanovi.ID.Value;


            }

            button10_Click(null, null);
        }

        private void DcmbPrezime_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

           
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DcmbPrezime_MouseDoubleClick(null, null);


            }
        }

        /// <summary>
        /// Searches members by substring of the surname element, fills all member boxes with the
        /// last match, then shows that member's loans.
        /// </summary>
        private void DcmbPrezime_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            XDocument videotekaDoc = XDocument.Load("myXmlDoc.xml");
            var videoteka = from nesto in videotekaDoc.Descendants("clanovi")
                            where nesto.Element("prezime").Value.Contains(DcmbPrezime.Text)
                            select new
                            {
                                ID = nesto.Element("id"),
                                IME = nesto.Element("ime"),
                                PREZIME = nesto.Element("prezime"),
                                BROJCLANA = nesto.Element("brojclana"),
                                BROJTELEFONA = nesto.Element("telefon"),
                                NAPOMENA = nesto.Element("napomena"),
                                EMAIL = nesto.Element("email"),
                                ADRESA = nesto.Element("adresa")
                            };




            foreach (var clanovi in videoteka)
            {

                DcmbIme.Text = clanovi.IME.Value;
                DcmbPrezime.Text = clanovi.PREZIME.Value;
                DcmbBrojClana.Text = clanovi.BROJCLANA.Value;
                DcmbTelefon.Text = clanovi.BROJTELEFONA.Value;
                DcmbEmail.Text = clanovi.EMAIL.Value;
                DcmbAdresa.Text = clanovi.ADRESA.Value;
                napomenabox.Text = clanovi.NAPOMENA.Value;
                idbox.Text = clanovi.ID.Value;


            }

            button10_Click(null, null);

        }

        /// <summary>
        /// Enter first shows a message box and then runs the first-name search once it is
        /// dismissed.
        /// </summary>
        private void DcmbIme_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            
            if (e.Key == System.Windows.Input.Key.Return)
            {
                MessageBox.Show("Enter u Imenu");
                DcmbIme_MouseDoubleClick(null, null);

            }
        }

        /// <summary>
        /// Matches a substring of the ime element. Unlike most member searches, it ends without
        /// calling button10_Click, so the loan rows keep showing the previous member.
        /// </summary>
        private void DcmbIme_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            XDocument videotekaDoc = XDocument.Load("myXmlDoc.xml");
            var videoteka = from nesto in videotekaDoc.Descendants("clanovi")
                            where nesto.Element("ime").Value.Contains(DcmbIme.Text)
                            select new
                            {
                                ID = nesto.Element("id"),
                                IME = nesto.Element("ime"),
                                PREZIME = nesto.Element("prezime"),
                                BROJCLANA = nesto.Element("brojclana"),
                                BROJTELEFONA = nesto.Element("telefon"),
                                NAPOMENA = nesto.Element("napomena"),
                                EMAIL = nesto.Element("email"),
                                ADRESA = nesto.Element("adresa")
                            };

            foreach (var clanovi in videoteka)
            {

                DcmbIme.Text = clanovi.IME.Value;
                DcmbPrezime.Text = clanovi.PREZIME.Value;
                DcmbBrojClana.Text = clanovi.BROJCLANA.Value;
                DcmbTelefon.Text = clanovi.BROJTELEFONA.Value;
                DcmbEmail.Text = clanovi.EMAIL.Value;
                DcmbAdresa.Text = clanovi.ADRESA.Value;
                napomenabox.Text = clanovi.NAPOMENA.Value;
                idbox.Text = clanovi.ID.Value;

            }


        }

        private void DcmbBrojClana_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            
            if (e.Key == System.Windows.Input.Key.Return)
            {
                DcmbBrojClana_MouseDoubleClick(null, null);

            }
        }

        /// <summary>
        /// Member numbers are also matched with Contains, so "1" matches 1, 10 and 21, and the last
        /// of those in the file wins.
        /// </summary>
        private void DcmbBrojClana_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            XDocument videotekaDoc = XDocument.Load("myXmlDoc.xml");
            #region Linq
            var videoteka = from nesto in videotekaDoc.Descendants("clanovi")
                            where nesto.Element("brojclana").Value.Contains(DcmbBrojClana.Text)
                            select new
                            {
                                ID = nesto.Element("id"),
                                IME = nesto.Element("ime"),
                                PREZIME = nesto.Element("prezime"),
                                BROJCLANA = nesto.Element("brojclana"),
                                BROJTELEFONA = nesto.Element("telefon"),
                                NAPOMENA = nesto.Element("napomena"),
                                EMAIL = nesto.Element("email"),
                                ADRESA = nesto.Element("adresa")
                            };
            #endregion

            foreach (var clanovi in videoteka)
            {

                DcmbIme.Text = clanovi.IME.Value;
                DcmbPrezime.Text = clanovi.PREZIME.Value;
                DcmbBrojClana.Text = clanovi.BROJCLANA.Value;
                DcmbTelefon.Text = clanovi.BROJTELEFONA.Value;
                DcmbEmail.Text = clanovi.EMAIL.Value;
                DcmbAdresa.Text = clanovi.ADRESA.Value;
                napomenabox.Text = clanovi.NAPOMENA.Value;
                idbox.Text = clanovi.ID.Value;

            }

          
            button10_Click(null, null);
        }

        /// <summary>
        /// Enter first shows a message box, then runs the phone search.
        /// </summary>
        private void DcmbTelefon_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            
            if (e.Key == System.Windows.Input.Key.Return)
            {
                MessageBox.Show("Enter Event za telefon");
                DcmbTelefon_MouseDoubleClick(null, null);

            }
        }

        /// <summary>
        /// Matches a substring of the telefon element. Like the first-name search, it does not
        /// refresh the loan display.
        /// </summary>
        private void DcmbTelefon_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            XDocument videotekaDoc = XDocument.Load("myXmlDoc.xml");
            var videoteka = from nesto in videotekaDoc.Descendants("clanovi")
                            where nesto.Element("telefon").Value.Contains(DcmbTelefon.Text)
                            select new
                            {
                                ID = nesto.Element("id"),
                                IME = nesto.Element("ime"),
                                PREZIME = nesto.Element("prezime"),
                                BROJCLANA = nesto.Element("brojclana"),
                                BROJTELEFONA = nesto.Element("telefon"),
                                NAPOMENA = nesto.Element("napomena"),
                                EMAIL = nesto.Element("email"),
                                ADRESA = nesto.Element("adresa")
                            };
            

            foreach (var clanovi in videoteka)
            {

                DcmbIme.Text = clanovi.IME.Value;
                DcmbPrezime.Text = clanovi.PREZIME.Value;
                DcmbBrojClana.Text = clanovi.BROJCLANA.Value;
                DcmbTelefon.Text = clanovi.BROJTELEFONA.Value;
                DcmbEmail.Text = clanovi.EMAIL.Value;
                napomenabox.Text = clanovi.NAPOMENA.Value;
                DcmbAdresa.Text = clanovi.ADRESA.Value;
                idbox.Text = clanovi.ID.Value;


            }
           
        }


        /// <summary>
        /// Return runs the film number search; other keys are left to the box.
        /// </summary>
        private void DcmbBrojPretrageFilma_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            
            if (e.Key == System.Windows.Input.Key.Return)
            {

                DcmbBrojPretrageFilma_MouseDoubleClick(null, null);


            }
        }

        /// <summary>
        /// Loads film.xml on each call, after first showing a message box.
        /// </summary>
        private void DcmbBrojPretrageFilma_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("eto me broja filma");
            XDocument videotekaDoc = XDocument.Load("film.xml");
            // Contains on brojfilma means "1" matches films 1, 12 and 31; the last match in the
            // file is left in both film boxes.
            var videoteka = from nesto in videotekaDoc.Descendants("filmovi")
                            where nesto.Element("brojfilma").Value.Contains(DcmbBrojPretragefilma.Text)
                            select new
                            {
                                ID = nesto.Element("brojfilma"),
                                GLUMAC1 = nesto.Element("glumac1")
                            };




            foreach (var filmovi in videoteka)
            {

                DcmbBrojPretragefilma.Text = filmovi.ID.Value;
                DcmbPretragafilma.Text = filmovi.GLUMAC1.Value;


            }

        }

        /// <summary>
        /// Return shows a message and then runs the glumac1 search.
        /// </summary>
        private void DcmbPretragaFilma_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            
            if (e.Key == System.Windows.Input.Key.Return)
            {
                MessageBox.Show("eto me pretraga filma");
          
                DcmbPretragaFilma_MouseDoubleClick(null, null);



            }
        }

        /// <summary>
        /// Matches a substring of glumac1, then writes the matching film's number and glumac1 into
        /// the two film boxes, with the last match winning. An empty box matches every film.
        /// </summary>
        private void DcmbPretragaFilma_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            XDocument videotekaDoc = XDocument.Load("film.xml");
            var videoteka = from nesto in videotekaDoc.Descendants("filmovi")
                            where nesto.Element("glumac1").Value.Contains(DcmbPretragafilma.Text)
                            select new
                            {
                                ID = nesto.Element("brojfilma"),
                                GLUMAC1 = nesto.Element("glumac1")
                            };




            foreach (var filmovi in videoteka)
            {

                DcmbBrojPretragefilma.Text = filmovi.ID.Value;
                DcmbPretragafilma.Text = filmovi.GLUMAC1.Value;


            }

        }

        /// <summary>
        /// Restores the member canvas's opacity and plays the storyboard named updateFLYOUT. No
        /// data is saved here.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.kanvas.Opacity = 100;

            Storyboard myStoryboard;

            myStoryboard = (Storyboard)this.FindResource("updateFLYOUT");
            myStoryboard.Begin();

        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            // Parsed first, so an empty or non-numeric idbox throws FormatException before any
            // animation or database write.
            int idclana = System.Convert.ToInt32(idbox.Text);
            
            
            #region poruka koja izbaci da smo birali update i tekst iz textboxova u updateboxove



            Storyboard myStoryboard;

            myStoryboard = (Storyboard)this.FindResource("updateFLYOUT");
            myStoryboard.Begin();
            // MessageBox.Show blocks, so UpdateMember runs only after the user dismisses this
            // message.
            MessageBox.Show("DONE");
            #endregion


            // The update is keyed by the parsed idclana, not by the member number text, so it
            // changes the member a search last put into idbox.
            prikaz.UpdateMember(imeprezimeUPD.Text, imeprezimeUPD.Text, brojclanaUPD.Text, adresaUPD.Text, telefonUPD.Text, napomenaUPD.Text, emailUPD.Text, idclana);

            // Re-reads members after the update and writes them out through Pisanje, so later
            // XML-based searches use the changed values.
            DataSet punjenjeizvuci = prikaz.spojise(); // pozivanje datasetova

            Pisanje.pisixml(punjenjeizvuci);
            // Clearing must come before novipodacicombo. The refill then assigns new ItemsSource
            // lists to boxes that no longer hold the old ones.
            ciscenjesearchboxova();
            novipodacicombo();

        }

        /// <summary>
        /// Refills the surname, member number, email, phone and address boxes from
        /// reloadsearchboxova. The first-name box is left as it is.
        /// </summary>
        public void novipodacicombo()
        {
            /* Odabir  prezimena */
            DcmbPrezime.ItemsSource = reloadsearchboxova.punimimeprezimecombo();

            /*Broj clana*/
            DcmbBrojClana.ItemsSource = reloadsearchboxova.punibrojcombo();

            /*Povuci email*/
            DcmbEmail.ItemsSource = reloadsearchboxova.punitemailcombo();

            /*Punjene telefonom*/
            DcmbTelefon.ItemsSource = reloadsearchboxova.punitelefoncombo();

            /*Punjenje s adresom*/
            DcmbAdresa.ItemsSource = reloadsearchboxova.puniteadresacombo();
        }

        /// <summary>
        /// Validates the update panel's email when it loses focus, reporting the result in a
        /// message box. The text is saved whether or not it passed.
        /// </summary>
        private void emailUPD_LostFocus(object sender, RoutedEventArgs e)
        {
            emailValid(emailUPD.Text);
        }


        public void ciscenjesearchboxova() //Ponovo učitava clanove u search boxove
        {
             /* Oslobadanje memorije za ponovno  punjenje */
            DcmbBrojClana.ItemsSource = null;
            // ItemsSource is set to null first because Items.Clear throws
            // InvalidOperationException while an ItemsSource is in use.
            DcmbBrojClana.Items.Clear();

            DcmbPrezime.ItemsSource = null;
            DcmbPrezime.Items.Clear();

            DcmbTelefon.ItemsSource = null;
            DcmbTelefon.Items.Clear();

            DcmbEmail.ItemsSource = null;
            DcmbEmail.Items.Clear();

            DcmbAdresa.ItemsSource = null;
            DcmbAdresa.Items.Clear();
            
            // Also blanks the note box, which otherwise would still show the last searched
            // member's note.
            napomenabox.Text = "";


        }

        /// <summary>
        /// Records a loan of the film currently in the film boxes to the member number currently in
        /// DcmbBrojClana, then refreshes the loan display.
        /// </summary>
        private void button9_Click(object sender, RoutedEventArgs e) // Gumb zaduži film member videoteke
        {
            Storyboard myStoryboard;
            myStoryboard = (Storyboard)this.FindResource("zaduziosamfilm");
            myStoryboard.Begin();

            // A separate DatabaseConnection is created per loan instead of reusing prikaz.
            DatabaseConnection izdavanje = new DatabaseConnection();

            DataSet izdavajoc = izdavanje.spojiseizdavanje();

            // The lending time is taken once here. provjeravremena later counts days from its date
            // part.
            DateTime trenutnovrijeme = DateTime.Now;

            // The film name argument is taken from DcmbPretragafilma, which after a film search
            // holds the glumac1 value of that film.
            izdavanje.upisiiznajmljenefilmove(DcmbBrojPretragefilma.Text, DcmbBrojClana.Text, DcmbPretragafilma.Text, trenutnovrijeme, izdavajoc);
            // The updated loan set is written out through Pisanje before button10_Click reloads
            // loans for display.
            Pisanje.pisixmlizdavanja(izdavajoc);

            button10_Click(null, null);
        }

        /// <summary>
        /// Reads izdavanje.xml and shows the current member's loans in up to three rows of text
        /// boxes. Each row is shown or hidden by a named storyboard.
        /// </summary>
        private void button10_Click(object sender, RoutedEventArgs e) // Gumb za povlačenje podataka iz combo boxa
        {
            #region BrojacRedova
            int brojacredova = 0;
            
            #endregion
            #region ListeZaVracanje
            List<string> filmovi = new List<string>();
            List<string> datumipodizanja = new List<string>();
            #endregion
            #region citaj
            // Loads the file fresh on every call, from the process's current working directory.
            XDocument citaj = XDocument.Load("izdavanje.xml");

            // Loans are matched by idkorisnika equal to the member number box, so the number must
            // already be filled in by a member search before this runs.
            var videoteka = from nesto in citaj.Descendants("izdaja")
                            where nesto.Element("idkorisnika").Value == DcmbBrojClana.Text
                            select new
                            {
                                 // Only these four child elements are read. A matching loan
                                 // missing duzenifilm or dpodizanja throws NullReferenceException
                                 // in the loop.
                                 IDFILMA= nesto.Element("idfilma"),
                                 IDKORISNIKA = nesto.Element("idkorisnika"),
                                 IMEFILMA = nesto.Element("duzenifilm"),
                   DPODIZANJA = nesto.Element("dpodizanja")
                            };

            #endregion
            #region slanje u liste
            // The film names and lending dates go into two parallel lists, so index i in filmovi
            // and index i in datumipodizanja always describe the same loan.
            foreach (var izdaja in videoteka)
            {
                // The loan elements are read in document order, so row 1 shows the earliest loan
                // in the file, not the earliest date.
                filmovi.Add(izdaja.IMEFILMA.Value);
                datumipodizanja.Add(izdaja.DPODIZANJA.Value);
                Storyboard TrenutnoUzetiFilmovi;

                TrenutnoUzetiFilmovi = (Storyboard)this.FindResource("tekst1");
                // The storyboard named tekst1 is started once per matching loan, in addition to
                // the switch below.
                TrenutnoUzetiFilmovi.Begin();
                brojacredova = brojacredova + 1;
            }
            #endregion
            // Chooses the layout from the loan count. Example: a member with 2 loans fills rows 1
            // and 2 with names, dates and day counts, plays tekst2, and plays tekst3napolje for
            // row 3.
            switch (brojacredova)
            {
                // One loan fills row 1 and plays tekst2napolje and tekst3napolje for rows 2 and 3.
                case 1:
                    #region 1
                    Storyboard tekst1;
                    tekst1 = (Storyboard)this.FindResource("tekst1");
                    tekst1.Begin();
                    textBox.Text = filmovi[0];

                    // Convert.ToDateTime parses with the current culture, so the stored date text
                    // must be in a format that culture accepts, or FormatException is thrown.
                    DateTime izdanifilm = System.Convert.ToDateTime(datumipodizanja[0]);
                    textBox3.Text = provjeravremena(izdanifilm);
                    textBox1.Text = datumipodizanja[0];

                    

                    Storyboard tekst2napolje;
                    tekst2napolje = (Storyboard)this.FindResource("tekst2napolje");
                    tekst2napolje.Begin();

                    Storyboard tekst3napolje;
                    tekst3napolje = (Storyboard)this.FindResource("tekst3napolje");
                    tekst3napolje.Begin();
                    break;
                    #endregion

                // Two loans fill rows 1 and 2 with film name, lending date and days since lending.
                case 2:
                    #region 2
                    Storyboard tekst1ee;
                    tekst1ee = (Storyboard)this.FindResource("tekst1");
                    tekst1ee.Begin();

                    textBox.Text = filmovi[0];
                    textBox2.Text = filmovi[1];
                    textBox1.Text = datumipodizanja[0];
                    textBox4.Text = datumipodizanja[1];

                    DateTime izdanifilm1 = System.Convert.ToDateTime(datumipodizanja[0]);
                    textBox3.Text = provjeravremena(izdanifilm1);

                    DateTime izdanifilm2 = System.Convert.ToDateTime(datumipodizanja[1]);
                    textBox5.Text = provjeravremena(izdanifilm2);

                    Storyboard tekst2e;
                    tekst2e = (Storyboard)this.FindResource("tekst2");
                    tekst2e.Begin();

                    Storyboard tekst3enapoj;
                    tekst3enapoj = (Storyboard)this.FindResource("tekst3napolje");
                    tekst3enapoj.Begin();
                   
                    break;
                    #endregion

                // Three loans fill all three rows and play tekst1, tekst2 and tekst3. No row is
                // hidden.
                case 3:
                    #region 3
                    Storyboard tekst1e;

                    tekst1e = (Storyboard)this.FindResource("tekst1");
                    tekst1e.Begin();

                    Storyboard tekst2e1;
                    tekst2e1 = (Storyboard)this.FindResource("tekst2");
                    tekst2e1.Begin();

                    Storyboard tekst3e;

                    tekst3e = (Storyboard)this.FindResource("tekst3");
                    tekst3e.Begin();

                    textBox.Text = filmovi[0];
                    textBox2.Text = filmovi[1];
                    textBox1.Text = datumipodizanja[0];
                    textBox4.Text = datumipodizanja[1];

                    textBox7.Text = filmovi[2];
                    textBox8.Text = datumipodizanja[2];

                    DateTime izdanifilm1e = System.Convert.ToDateTime(datumipodizanja[0]);
                    textBox3.Text = provjeravremena(izdanifilm1e);

                    DateTime izdanifilm2e = System.Convert.ToDateTime(datumipodizanja[1]);
                    textBox5.Text = provjeravremena(izdanifilm2e);

                    DateTime izdanifilm3e = System.Convert.ToDateTime(datumipodizanja[2]);
                    textBox9.Text = provjeravremena(izdanifilm3e);

                    break;
                    #endregion
                // For 4 or 5 loans nothing changes, and the boxes keep whatever the previous
                // member's display left in them.
                case 4:
                    break;
                case 5:
                    break;
                // Reached for zero loans and for six or more. It plays the napolje storyboards for
                // all three rows and the storyboard named nemafilma.
                default:
                    Storyboard tekst1napoljed;
                    tekst1napoljed = (Storyboard)this.FindResource("tekst1napolje");
                    tekst1napoljed.Begin();

                    Storyboard tekst2napoljesd;
                    tekst2napoljesd = (Storyboard)this.FindResource("tekst2napolje");
                    tekst2napoljesd.Begin();

                    Storyboard tekst3napoljed;
                    tekst3napoljed = (Storyboard)this.FindResource("tekst3napolje");
                    tekst3napoljed.Begin();

                    Storyboard nemafilma123;
                    nemafilma123 = (Storyboard)this.FindResource("nemafilma");
                    nemafilma123.Begin();
                    break;
            }

        }

        /// <summary>
        /// Plays the storyboard named tekst1napolje for the first loan row. Its text boxes are not
        /// cleared.
        /// </summary>
        private void button11_Click(object sender, RoutedEventArgs e)
        {
            Storyboard tekst1napoljeds;
            tekst1napoljeds = (Storyboard)this.FindResource("tekst1napolje");
            tekst1napoljeds.Begin();
        }

        private void button12_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
