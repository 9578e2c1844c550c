using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace videoteka
{
    /// <summary>
    /// LINQ to SQL view of the database file, holding the clanovi table.
    /// </summary>
    public class Videotekabaza : DataContext
    {
        public Table<Clan> Clanovi;

        public Videotekabaza(string fileOrConnection) : base(fileOrConnection)
        {
        }
    }

    /// <summary>
    /// A member, with only the columns that the LINQ window reads.
    /// </summary>
    [Table(Name = "clanovi")]
    public class Clan
    {
        [Column(Name = "id", IsPrimaryKey = true)]
        public int Id;

        [Column(Name = "ime")]
        public string Ime;
    }
}
