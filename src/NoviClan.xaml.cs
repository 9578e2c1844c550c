/*
 * Collects a new member's details from text boxes and saves them through DatabaseConnection, and
 * checks the e-mail box against a pattern when it loses focus. The outcome is shown by starting
 * one of two storyboards. The save button gets the DataSet from spojise before passing it to
 * noviunos, then closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Data.SqlServerCe;
using System.Data;
using System.Text.RegularExpressions;
   


namespace videoteka
{
    /// <summary>
    /// Interaction logic for NoviClan.xaml
    /// </summary>
    public partial class noviclan : Window
    {
       


        public noviclan()
        {
            InitializeComponent();
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Values are passed as raw text, and the e-mail check runs only on lost focus, so it does
        /// not stop this save.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {          
            DatabaseConnection posao = new DatabaseConnection();
            DataSet videoteka = posao.spojise();

            posao.noviunos(NOVIimeBox.Text, NOVIprezimeBox.Text, NOVIclanbrojbox.Text, NOVIadresabox.Text,
                NOVItelefonbox.Text, NOVInapomenabox.Text, NOVIemailbox.Text,videoteka);
            
            this.Close();
        }

    
        public void emailValid(string email)
        {

            string strRegex = "^[a-z][a-z|0-9|]*([_][a-z|0-9]+)*([.][a-z|0-9]+([_][a-z|0-9]+)*)?@[a-z][a-z|0-9|]*\\.([a-z][a-z|0-9]*(\\.[a-z][a-z|0-9]*)?)$";
            Match m = Regex.Match(email.Trim(), strRegex,RegexOptions.IgnoreCase);
           
            if(m.Success)
            {
                // FindResource throws if the key is missing, so both storyboards must be declared
                // in the window's resources.
                Storyboard storyboard1 = (Storyboard)this.FindResource("emailvalja");

                storyboard1.Begin();
            }
            else
            {
                Storyboard storyboard1 = (Storyboard)this.FindResource("emailnevalja");

                storyboard1.Begin();
            }
            
            
        }
        private void NOVIemailbox_LostFocus(object sender, RoutedEventArgs e)
        {

            emailValid(NOVIemailbox.Text);
            
        }

        private void NOVIclanbrojbox_LostFocus(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Dodati provjeru za broj novih clanova");
        }

        
    }
}
