/*
 * A window that, on a button click, loads all of filmovi through DatabaseConnection.dobijfilmove
 * and sets the resulting DataTable as listina's DataContext, so listina's bindings show the film
 * rows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlServerCe;
using HtmlAgilityPack;


namespace videoteka
{
    /// <summary>
    /// Interaction logic for scrap.xaml
    /// </summary>
    public partial class scrap : Window
    {
        
        public scrap()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            DatabaseConnection konektor = new DatabaseConnection();
            listina.DataContext = konektor.dobijfilmove();
        }

       
    }
}
