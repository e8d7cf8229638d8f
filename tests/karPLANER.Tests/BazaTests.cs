/*
 * Exercises FunBaza's database layer against fresh databases made by Pomoc.NowaBaza. It covers
 * connection checks, start-up and login, creating databases on a server or in a .sdf file with
 * their confirmation dialogs, password change, compacting, filling combo boxes, and copying a
 * database through the main window's save-as. Most tests call FunBaza directly and read results
 * back with Pomoc.Wartosc. Pomoc.Dialogi returns the titles of dialogs raised during a call and
 * answers them in order with the buttons passed after the action. Settings live in static ParBaza
 * fields that the tests assign before the calls that need them. The xUnit collection keeps these
 * tests from running in parallel with other classes in the same collection.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class BazaTests
    {
        /// <summary>
        /// Takes every connection setting from ParBaza except the password, so each test varies
        /// only the password and the okno_haslo flag. The first argument is always null here.
        /// </summary>
        static bool Testuj(string haslo, bool okno_haslo)
        {
            return FunBaza.TestujPolaczenie(null, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, haslo, okno_haslo);
        }

        [Fact]
        public void ConnectionIsAcceptedOnlyForThisProgramsDatabase()
        {
            Pomoc.NowaBaza();
            Assert.True(Testuj("haslo", false));

            // Changing the stored BazaProgram parameter makes the same login fail with a structure
            // error. The connection check therefore depends on that parameter and not only on the
            // password.
            FunBaza.ParametrZapisz("BazaProgram", "InnyProgram");
            // Starts true so that the later Assert.False proves the call really returned false
            // rather than never assigning.
            bool wynik = true;
            Assert.Equal(new[] { "Błąd struktury bazy" }, Pomoc.Dialogi(() => wynik = Testuj("haslo", false)));
            Assert.False(wynik);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Pomoc.NowaBaza();
            bool wynik = true;
            Assert.Equal(new[] { "Błąd logowania" }, Pomoc.Dialogi(() => wynik = Testuj("zle", false)));
            Assert.False(wynik);
        }

        [Fact]
        public void StartWithAMissingDatabaseFileSaysSo()
        {
            // The connection returned by NowaBaza is stored in ParBaza.BazaPolaczenie before the
            // file is deleted. The missing file is then reported as a login error, not as a
            // separate message.
            ParBaza.BazaPolaczenie = Pomoc.NowaBaza();
            File.Delete(Path.Combine(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa));
            bool wynik = true;
            Assert.Equal(new[] { "Błąd logowania" }, Pomoc.Dialogi(() => wynik = FunBaza.BazaStart(null)));
            Assert.False(wynik);
        }

        [Fact]
        public void StartWithWrongPasswordLogsInThroughLoginDialog()
        {
            string polaczenie = Pomoc.NowaBaza();
            // An empty stored password makes the first attempt fail, so dlgLogin appears. The
            // callback types the right password and presses OK. Afterwards the accepted password
            // is kept in ParBaza.BazaHaslo and the seeded topic 1 is readable.
            ParBaza.BazaHaslo = "";
            ParBaza.BazaPolaczenie = polaczenie;
            Assert.True(Pomoc.Okno<dlgLogin, bool>(() => FunBaza.BazaStart(null), dlg =>
            {
                Pomoc.Pole<TextBox>(dlg, "txtHaslo").Text = "haslo";
                Pomoc.Pole<Button>(dlg, "butOK").PerformClick();
            }));
            Assert.Equal("haslo", ParBaza.BazaHaslo);
            Assert.Equal("Praca", Pomoc.Wartosc("SELECT nazwa FROM pla_tematy WHERE tem_id = 1"));
        }

        [Fact]
        public void ServerDatabaseIsCreatedThroughMasterAndAsksWhenItExists()
        {
            // With the "svr" kind the check succeeds with an empty password. The new database
            // holds 4 statuses, and the later counts compare against that.
            Pomoc.NowaBaza("svr");
            Assert.True(Testuj("", false));
            Assert.Equal("4", Pomoc.Wartosc("SELECT count(*) FROM pla_statusy"));

            string opis = "";
            bool wynik = true;
            // For an existing server database the first question is "Baza danych". Cancel ends the
            // call with false before anything is removed.
            Assert.Equal(new[] { "Baza danych" }, Pomoc.Dialogi(() =>
                wynik = FunBaza.BazaUtworz("svr", ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, "sa", "", new ProgressBar(), out opis), "Cancel"));
            Assert.False(wynik);

            // usunięcie odrzucone w drugim pytaniu zostawia bazę bez zmian
            Assert.Equal(new[] { "Baza danych", "Usuwanie bazy danych" }, Pomoc.Dialogi(() =>
                wynik = FunBaza.BazaUtworz("svr", ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, "sa", "", new ProgressBar(), out opis), "Yes", "No"));
            Assert.False(wynik);
            // A refusal leaves opis empty and the 4 statuses untouched.
            Assert.Equal("", opis);
            Assert.Equal("4", Pomoc.Wartosc("SELECT count(*) FROM pla_statusy"));

            // Nie: istniejąca baza bez tablic programu dostaje je
            FunBaza.ExecuteNonQueryEX("CREATE DATABASE [inna]", "Provider=SQLOLEDB;Data Source=" + ParBaza.BazaLokalizacja + "; Initial Catalog=master;");
            Assert.Equal(new[] { "Baza danych" }, Pomoc.Dialogi(() =>
                wynik = FunBaza.BazaUtworz("svr", ParBaza.BazaLokalizacja, "inna", "sa", "", new ProgressBar(), out opis), "No"));
            Assert.True(wynik, opis);

            // Yes replaces the database. The status count falls from 4 to 0, so the recreated
            // database starts without seeded statuses.
            Pomoc.Dialogi(() => wynik = FunBaza.BazaUtworz("svr", ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, "sa", "", new ProgressBar(), out opis), "Yes");
            Assert.True(wynik, opis);
            Assert.Equal("0", Pomoc.Wartosc("SELECT count(*) FROM pla_statusy"));
        }

        [Fact]
        public void ExistingFileIsReplacedOnlyAfterBothConfirmations()
        {
            Pomoc.NowaBaza();
            string opis = "";
            bool wynik = true;
            // The .sdf flow mirrors the server one with the question titled "Plik bazy danych".
            // Cancel keeps the existing file and its 4 statuses.
            Assert.Equal(new[] { "Plik bazy danych" }, Pomoc.Dialogi(() =>
                wynik = FunBaza.BazaUtworz("sdf", ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, "", "haslo", new ProgressBar(), out opis), "Cancel"));
            Assert.False(wynik);
            Assert.Equal("4", Pomoc.Wartosc("SELECT count(*) FROM pla_statusy"));

            Assert.Equal(new[] { "Plik bazy danych", "Usuwanie bazy danych" }, Pomoc.Dialogi(() =>
                wynik = FunBaza.BazaUtworz("sdf", ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, "", "haslo", new ProgressBar(), out opis), "Yes"));
            Assert.True(wynik, opis);
            Assert.Equal("0", Pomoc.Wartosc("SELECT count(*) FROM pla_statusy"));

            // Nie: istniejący plik bez tablic programu dostaje je
            string folder = Pomoc.NowyFolder();
            // SqlCeEngine.CreateDatabase makes a bare password-protected file, so No can add the
            // program's tables to it.
            new System.Data.SqlServerCe.SqlCeEngine("DataSource=" + folder + "\\inna.sdf; Password=haslo;").CreateDatabase();
            Assert.Equal(new[] { "Plik bazy danych" }, Pomoc.Dialogi(() =>
                wynik = FunBaza.BazaUtworz("sdf", folder, "inna.sdf", "", "haslo", new ProgressBar(), out opis), "No"));
            Assert.True(wynik, opis);
        }

        [Fact]
        public void PasswordChangeCompactSizeAndConnect()
        {
            string polaczenie = Pomoc.NowaBaza();
            Assert.True(FunBaza.BazaZmienHaslo(polaczenie, "nowe"));
            // The error dialog from the old password is consumed without checking its title; only
            // the false result matters.
            Pomoc.Dialogi(() => Assert.False(Testuj("haslo", false)));
            Assert.True(Testuj("nowe", false));

            Assert.True(FunBaza.BazaKompaktuj(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, "nowe"));
            long rozmiar = new FileInfo(Path.Combine(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa)).Length;
            // BazaRozmiar reports the length in kilobytes, rounded to two places, with a " kB"
            // suffix. For example, 20480 bytes gives 20480 / 1024 = 20, shown as "20 kB".
            Assert.Equal(System.Math.Round(rozmiar / 1024f, 2) + " kB", FunBaza.BazaRozmiar(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa));
            Assert.True(FunBaza.Polacz(null, polaczenie));
        }

        [Fact]
        public void ComboListsKeepTheEmptyEntryAndDropDuplicates()
        {
            Pomoc.NowaBaza();
            using (Form okno = new Form())
            {
                ComboBox lista = new ComboBox();
                okno.Controls.Add(lista);
                // The extra entry "(brak)" with value -1 must stay ahead of the query rows after
                // ComboBoxRefresh.
                FunBaza.ComboBoxPopulate(lista, "SELECT stat_id, nazwa FROM pla_statusy ORDER BY stat_id", "(brak)", "-1");
                FunBaza.ComboBoxRefresh(lista);
                Assert.Equal("(brak)|-1,Planowane|1", string.Join(",", lista.Items.Cast<CmbItmNumVal>().Take(2).Select(i => i.Display + "|" + i.Value)));

                // wartości 1, 0, 1, 0: powtórzenie obok siebie i na końcu
                FunBaza.ComboBoxPopulate(lista, "SELECT stat_id % 2, nazwa FROM pla_statusy ORDER BY stat_id", "", "");
                // Passing empty strings adds no leading entry. ComboBoxDistinct keeps the first
                // item of each value, so 1, 0, 1, 0 becomes 1, 0 and non-adjacent repeats are
                // removed too.
                FunBaza.ComboBoxDistinct(lista);
                Assert.Equal(new long[] { 1, 0 }, lista.Items.Cast<CmbItmNumVal>().Select(i => i.Value));
            }
        }

        [Fact]
        public void SaveAsCopiesTheWholeDatabaseFile()
        {
            string polaczenie = Pomoc.NowaBaza();
            string kopia = System.IO.Path.Combine(Pomoc.NowyFolder(), "kopia.sdf");
            // The save-as handler shows a file dialog. The callback replaces the suggested
            // planer.sdf with the copy's full path and presses Save.
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                ZadaniaTests.Dodaj(okno, 1, 1, "W kopii");
                Pomoc.Okno<Form, object>(() => { Pomoc.Wywolaj(okno, "zapiszJakoToolStripMenuItem_Click", null, System.EventArgs.Empty); return null; }, dlg =>
                {
                    Pomoc.Kontrolki(dlg).OfType<ComboBox>().First(c => c.Text == "planer.sdf").Text = kopia;
                    Pomoc.Kontrolki(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
            }
            // The copy is described under Bazy\kopia with kind, folder and file name, and then
            // opened by UtworzRegConStr. Finding the task added before saving shows the data went
            // with the file.
            FunReg.ProgSubKeySave("Bazy\\kopia", "Rodzaj", "sdf");
            FunReg.ProgSubKeySave("Bazy\\kopia", "Lokalizacja", System.IO.Path.GetDirectoryName(kopia));
            FunReg.ProgSubKeySave("Bazy\\kopia", "Baza", "kopia.sdf");
            Assert.True(FunBaza.UtworzRegConStr("kopia"));
            Assert.Equal("W kopii", Pomoc.Wartosc("SELECT nazwa FROM pla_zadania"));
        }
    }
}
