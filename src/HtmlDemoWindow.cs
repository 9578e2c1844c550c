/*
 * Shows, when the window loads, the text of an anchor element minus the text of its strong child,
 * by parsing a fixed HTML snippet with HtmlAgilityPack and selecting both nodes by XPath.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using HtmlAgilityPack;

namespace videoteka
{
    /// <summary>
    /// Interaction logic for hap.xaml
    /// </summary>
    public partial class HtmlDemoWindow : Window
    {
        public HtmlDemoWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string s = "<a> contents <strong>strong content</strong> </a>";

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(s);

            string text = doc.DocumentNode.SelectSingleNode("/a").InnerText;
            string substring = doc.DocumentNode.SelectSingleNode("/a/strong").InnerText;

            // InnerText of the anchor includes its child's text, so removing "strong content"
            // leaves " contents  " with its spaces; Replace removes every occurrence.
            string result = text.Replace(substring, string.Empty);

            MessageBox.Show(result);
        }
    }
}
