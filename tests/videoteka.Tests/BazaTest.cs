using System;
using System.Data.SqlServerCe;
using System.IO;
using Xunit;

// The working directory is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace videoteka.Tests
{
    /// <summary>
    /// Runs each test in a fresh temporary working directory that holds a videotekabaza.sdf made
    /// from videotekabaza.sql.
    /// </summary>
    public abstract class BazaTest : IDisposable
    {
        private readonly string prijasnja = Environment.CurrentDirectory;
        private readonly string mapa = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected BazaTest()
        {
            string shema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "videotekabaza.sql");
            Directory.CreateDirectory(mapa);
            Environment.CurrentDirectory = mapa;
            Izvrsi(File.ReadAllText(shema));
        }

        /// <summary>
        /// Runs sql on the test database with the values bound to @p0, @p1 and so on.
        /// </summary>
        protected static void Izvrsi(string sql, params object[] vrijednosti)
        {
            SqlCeConnection Constr = new SqlCeConnection(@"Data Source=C:\\videotekabaza.sdf");
            Constr.Open();
            SqlCeCommand cmd = new SqlCeCommand(sql, Constr);
            for (int i = 0; i < vrijednosti.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, vrijednosti[i]);
            cmd.ExecuteNonQuery();
            Constr.Close();
        }

        protected static void Clan(string ime, string prezime, string brojclana, string adresa, string telefon, string email)
        {
            Izvrsi("INSERT INTO clanovi (ime, prezime, brojclana, adresa, telefon, napomena, email) VALUES (@p0, @p1, @p2, @p3, @p4, '', @p5)",
                ime, prezime, brojclana, adresa, telefon, email);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = prijasnja;
            Directory.Delete(mapa, true);
        }
    }
}
