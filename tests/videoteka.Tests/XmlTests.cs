/*
 * Writes XML files with Pisanje from DataSets that DatabaseConnection fills, then checks them
 * through searchnavigacija or by loading them with XDocument. The files land in the test's
 * temporary working directory.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace videoteka.Tests
{
    /// <summary>
    /// The searches read the XML files that Pisanje writes from the database.
    /// </summary>
    public class XmlTests : BazaTest
    {
        [Fact]
        public void SearchnavigacijaFindsMemberInWrittenFile()
        {
            Clan("Ana", "Anić", "1", "Ilica 1", "011", "ana@a.hr");
            Clan("Marko", "Horvat", "2", "Savska 2", "022", "marko@h.hr");
            Pisanje.pisixml(new DatabaseConnection().spojise());
            searchnavigacija trazi = new searchnavigacija();

            // navvarijable's fields are static and outlive each test. Setting this to 5 first
            // makes the check below show that the name search resets it to 0.
            navvarijable.prezimekretanje = 5;
            trazi.imenavigacija("Mar");
            // These are the values expected for Marko Horvat, the second member written.
            Assert.Equal(1, navvarijable.imekretanje);
            Assert.Equal(0, navvarijable.prezimekretanje);

            trazi.prezimenavigacija("Horv");
            Assert.Equal(2, navvarijable.prezimekretanje);
        }

        [Fact]
        public void PisanjeOfNullKeepsTheFile()
        {
            // A file already in place must stay untouched when pisixml is given null.
            File.WriteAllText("myXmlDoc.xml", "<stari />");
            Pisanje.pisixml(null);
            Assert.Equal("<stari />", File.ReadAllText("myXmlDoc.xml"));
        }

        [Fact]
        public void FilmoviTableAndFileHoldNumberAndGlumac1()
        {
            Izvrsi("INSERT INTO filmovi (brojfilma, naziv, glumac1) VALUES (@p0, @p1, @p2)", "F7", "Naziv", "Glumac");

            DataSet filmovi = new DatabaseConnection().dobijfilmoveDS();
            object[] red = filmovi.Tables["filmovi"].Rows[0].ItemArray;
            // Positions 1 and 3 are expected to be brojfilma and glumac1, so this relies on the
            // column order of filmovi in the schema.
            Assert.Equal("F7", red.GetValue(1).ToString());
            Assert.Equal("Glumac", red.GetValue(3).ToString());

            Pisanje.pisixmlfilma(filmovi);
            // Single requires exactly one filmovi element, the row inserted above.
            XElement film = XDocument.Load("film.xml").Descendants("filmovi").Single();
            Assert.Equal("F7", film.Element("brojfilma").Value);
            Assert.Equal("Glumac", film.Element("glumac1").Value);
        }

        [Fact]
        public void IzdavanjeFileGivesMemberLoansWithReadableDate()
        {
            DateTime podignuto = new DateTime(2026, 12, 1, 18, 30, 0);
            Izvrsi("INSERT INTO izdaja (idfilma, idkorisnika, dpodizanja, duzenifilm) VALUES (@p0, @p1, @p2, @p3)", "F7", "12", podignuto, "Film");
            Izvrsi("INSERT INTO izdaja (idfilma, idkorisnika, dpodizanja, duzenifilm) VALUES (@p0, @p1, @p2, @p3)", "F8", "3", podignuto, "Drugi");

            Pisanje.pisixmlizdavanja(new DatabaseConnection().spojiseizdavanje());

            XElement izdaja = XDocument.Load("izdavanje.xml").Descendants("izdaja")
                .Single(nesto => nesto.Element("idkorisnika").Value.Contains("12"));
            Assert.Equal("Film", izdaja.Element("duzenifilm").Value);
            // The date written to the file must convert back to the same DateTime.
            Assert.Equal(podignuto, Convert.ToDateTime(izdaja.Element("dpodizanja").Value));
        }
    }
}
