/*
 * Finds members whose name or surname contains a given fragment in myXmlDoc.xml and stores the
 * match's id in navvarijable. The file must already exist; each call reloads it, and matching is a
 * case-sensitive substring test.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace videoteka
{
    /// <summary>
    /// Searches the member file written by Pisanje.pisixml and stores the matching member's id in
    /// navvarijable for navigation.
    /// </summary>
    public class searchnavigacija
    {
        public void imenavigacija(string ime)
        {
            int brojac = 0;
            XDocument clanovi = XDocument.Load("myXmlDoc.xml");
            // Every clanovi element needs an ime child, because its Value is read directly.
            var clanov = from nesto in clanovi.Descendants("clanovi")
                         where nesto.Element("ime").Value.Contains(ime)
                         select new
                         {
                             ID = nesto.Element("id"),
                             IME = nesto.Element("ime"),
                             PREZIME = nesto.Element("prezime"),
                         };

            // When several members match, each pass overwrites the fields, so the last match in
            // document order wins; with no match the fields keep their old values.
            foreach (var id in clanov)
            {
                brojac = Convert.ToInt32(id.ID.Value);
                // The id becomes a zero-based position, for example id 5 gives 4, and the surname
                // index is reset to 0.
                brojac--;
                
                navvarijable.prezimekretanje = 0;
                navvarijable.imekretanje = brojac;
                
            }
        }
        public void prezimenavigacija(string prezime)
        {
            int brojac = 0;
            XDocument clanovi = XDocument.Load("myXmlDoc.xml");
            var clanov = from nesto in clanovi.Descendants("clanovi")
                         where nesto.Element("prezime").Value.Contains(prezime)
                         select new
                         {
                             ID = nesto.Element("id"),
                         };

            foreach (var id in clanov)
            {
               // Unlike imenavigacija, the id is stored unchanged and imekretanje is left as it
               // is.
               brojac = Convert.ToInt32(id.ID.Value);
               
                navvarijable.prezimekretanje = brojac;
            }
               
            
        }
    }
}
