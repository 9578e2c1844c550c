using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace videoteka
{
    /// <summary>
    /// Interaction logic for LINQ.xaml
    /// </summary>
    public partial class LINQ : Window
    {
        public LINQ()
        {
            InitializeComponent();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Reads myXmlDoc.xml from the working directory. For every clanovi element whose ime
        /// contains the text, it appends that element's id to the rich text box. The text is
        /// returned unchanged.
        /// </summary>
        public string linkanje(string a)
        {
            XDocument doc = XDocument.Load("myXmlDoc.xml");
            var results=    from nesto in doc.Descendants("clanovi")
                            where (nesto.Element("ime").Value.Contains(a))
                            select new ElementWrapper<XElement>(nesto.Element("id"));
            foreach (var run in results)
                richTextBox1.AppendText(run.ID.Value);
            return a;
            
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            linkanjebaze(textBox1.Text);
        }
         /// <summary>
         /// Matches by substring on Ime, so an empty box matches every member with a non-null name.
         /// Only the first matching Id is shown; with no match the message is empty.
         /// </summary>
         public void linkanjebaze(string a)
         {
             Videotekabaza db = new Videotekabaza("Videotekabaza.sdf");
             var results = (from p in db.Clanovi
                           where p.Ime.Contains(a)
                          select p.Id);
             string results1 = results.Any() ? results.First().ToString() : "";

             MessageBox.Show(results1);



         }

        
    }
}
