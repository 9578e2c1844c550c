/*
 * Checks that DatabaseConnection's update and delete methods change only the member with the given
 * id. Each test starts from a fresh database holding three members, then reads the result back
 * through the reloadsearchboxova lists.
 */
using Xunit;

namespace videoteka.Tests
{
    public class ClanoviTests : BazaTest
    {
        public ClanoviTests()
        {
            // The members are added in this order, and every expected array lists them in the same
            // order. The tests assume they get ids 1, 2 and 3, so id 2 is Ivo.
            Clan("Ana", "Anić", "1", "Ilica 1", "011", "ana@a.hr");
            Clan("Ivo", "Ivić", "2", "Savska 2", "022", "ivo@i.hr");
            Clan("Eva", "Kovač", "3", "Vlaška 3", "033", "eva@k.hr");
        }

        [Fact]
        public void UpdateMemberShowsInEachSearchList()
        {
            // Every field except the note "nova" appears in one of the five lists checked below.
            new DatabaseConnection().UpdateMember("Iva", "Horvat", "7", "Trg 7", "077", "nova", "iva@h.hr", 2);

            Assert.Equal(new[] { "Anić", "Horvat", "Kovač" }, reloadsearchboxova.punimimeprezimecombo());
            Assert.Equal(new[] { "1", "7", "3" }, reloadsearchboxova.punibrojcombo());
            Assert.Equal(new[] { "Ilica 1", "Trg 7", "Vlaška 3" }, reloadsearchboxova.puniteadresacombo());
            Assert.Equal(new[] { "011", "077", "033" }, reloadsearchboxova.punitelefoncombo());
            Assert.Equal(new[] { "ana@a.hr", "iva@h.hr", "eva@k.hr" }, reloadsearchboxova.punitemailcombo());
        }

        [Fact]
        public void UpdateMemberOfUnknownIdChangesNothing()
        {
            // Id 99 matches none of the three rows, so the list must equal the seeded one.
            new DatabaseConnection().UpdateMember("Iva", "Horvat", "7", "Trg 7", "077", "", "iva@h.hr", 99);
            Assert.Equal(new[] { "Anić", "Ivić", "Kovač" }, reloadsearchboxova.punimimeprezimecombo());
        }

        [Fact]
        public void UpdatePhoneSavesOnlyThatMembersPhone()
        {
            new DatabaseConnection().UpdatePhone("099", 2);

            Assert.Equal(new[] { "011", "099", "033" }, reloadsearchboxova.punitelefoncombo());
        }

        [Fact]
        public void ObrisiunosDeletesOnlyThatMember()
        {
            // The other two members keep their order once the middle one is gone.
            new DatabaseConnection().obrisiunos(2);

            Assert.Equal(new[] { "Anić", "Kovač" }, reloadsearchboxova.punimimeprezimecombo());
            Assert.Equal(new[] { "1", "3" }, reloadsearchboxova.punibrojcombo());
        }
    }
}
