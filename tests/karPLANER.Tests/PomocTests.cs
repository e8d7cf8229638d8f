/*
 * Tests the Help menu and the update check of the main window, each on a fresh database from
 * Pomoc.NowaBaza. Effects are observed outside the window: the fake xdg-open records what it was
 * handed (Pomoc.Otwarte), mail lands as files in the folder named by KARPLANER_OUTBOX, and modal
 * dialogs are caught by the timers in Pomoc.Okno and Pomoc.Dialogi. The update tests point the
 * AktualizacjaAdres setting at a local file URI folder built by Aktualizacja. Private menu
 * handlers are invoked by reflection with a null sender and EventArgs.Empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class PomocTests
    {
        /// <summary>
        /// Snapshots the outbox, runs the action and returns the text of the one new file; Single
        /// throws, failing the test, if the action wrote no mail or more than one.
        /// </summary>
        static string OstatniList(Action akcja)
        {
            string skrzynka = Environment.GetEnvironmentVariable("KARPLANER_OUTBOX");
            // Creating the folder first keeps GetFiles from throwing when no mail has been sent
            // yet in this run.
            Directory.CreateDirectory(skrzynka);
            string[] przed = Directory.GetFiles(skrzynka);
            akcja();
            return File.ReadAllText(Directory.GetFiles(skrzynka).Except(przed).Single());
        }

        static string Temat(string tekst)
        {
            // Builds the Subject header as a UTF-8 Base64 encoded word, so subjects with Polish
            // letters can be matched in the raw mail; for "A" it gives "Subject:
            // =?UTF-8?B?QQ==?=".
            return "Subject: =?UTF-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(tekst)) + "?=";
        }

        // folder aktualizacji z opisem wersji i poprawką, wskazany w ustawieniu AktualizacjaAdres
        static void Aktualizacja(string wersja)
        {
            string folder = Pomoc.NowyFolder();
            // First line is the version, second the patch file name, each ending in CRLF; for
            // "0.9" the file reads "0.9\r\npoprawka-0.9.xyz\r\n".
            File.WriteAllText(Path.Combine(folder, "wersja.txt"), wersja + "\r\npoprawka-" + wersja + ".xyz\r\n");
            File.WriteAllText(Path.Combine(folder, "poprawka-" + wersja + ".xyz"), "poprawka " + wersja);
            // AbsoluteUri of a folder has no trailing slash, so one is appended to make the
            // address end at the folder.
            Properties.Settings.Default["AktualizacjaAdres"] = new Uri(folder).AbsoluteUri + "/";
        }

        [Fact]
        public void AboutBoxShowsNameVersionAndWebPage()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                string[] teksty = null;
                // Okno<T, R> takes a Func, so the void handler call is wrapped to return null; the
                // labels are read while the modal About box is up, and Close lets the handler
                // return.
                Pomoc.Okno<frmAbout, object>(() => { Pomoc.Wywolaj(okno, "mnuPomocProgram_Click", null, EventArgs.Empty); return null; }, dlg =>
                {
                    teksty = new[] { "labNazwa", "labWersja", "linkStrona" }.Select(n => Pomoc.Pole<Control>(dlg, n).Text).ToArray();
                    dlg.Close();
                });
                Assert.Equal(new[] { "karPLANER", "Wersja 1.0.0", ParProg.StronaProgram }, teksty);
            }
        }

        [Fact]
        public void WebPageHelpContentsAndManualGoToTheDesktopsOpener()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // The web page address must reach the opener unchanged, as the single recorded
                // line.
                Assert.Equal(new[] { ParProg.StronaProgram }, Pomoc.Otwarte(() => Pomoc.Wywolaj(okno, "mnuPomocStrona_Click", null, EventArgs.Empty)));
                foreach (string polecenie in new[] { "mnuPomocSpis_Click", "mnuPomocPodrecznik_Click" })
                {
                    // Single fails if either help command opens nothing or more than one thing.
                    string plik = Pomoc.Otwarte(() => Pomoc.Wywolaj(okno, polecenie, null, EventArgs.Empty)).Single();
                    // The path handed to the opener must use forward slashes only and point to a
                    // file that exists.
                    Assert.DoesNotContain("\\", plik);
                    Assert.True(File.Exists(plik), plik);
                }
            }
        }

        [Fact]
        public void QuestionAndErrorReportAreMailed()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                string list = OstatniList(() => Pomoc.Wywolaj(okno, "mnuPomocPytania_Click", null, EventArgs.Empty));
                Assert.Contains("To: pomoc@producent.example\r\n", list);
                Assert.Contains(Temat("Pytanie, problem karPLANER 1.0.0"), list);
            }

            Exception wyjatek;
            // Throwing and catching gives the exception a Source, which frmError shows on the
            // third line of txtopis.
            try { throw new InvalidOperationException("Coś poszło źle"); }
            catch (Exception e) { wyjatek = e; }
            using (frmError blad = new frmError(wyjatek, "Błąd zapisu", "SELECT 1"))
            {
                blad.Show();
                Assert.Equal("Błąd zapisu\r\nCoś poszło źle\r\n" + wyjatek.Source, Pomoc.Pole<TextBox>(blad, "txtopis").Text);
                Pomoc.Pole<Button>(blad, "butSzczegoly").PerformClick();
                // The details button enlarges the form to exactly 300 pixels high.
                Assert.Equal(300, blad.Height);
                string list = OstatniList(() => Pomoc.Pole<Button>(blad, "butWyslij").PerformClick());
                Assert.Contains(Temat("Błąd programu karPLANER 1.0.0"), list);
                Assert.Contains("Coś poszło źle", list);
                Assert.Contains("SELECT 1", list);
            }
        }

        [Fact]
        public void NewerUpdateIsFetchedOpenedAndRecordedOlderIsNot()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // Version 0.9 is older than the running 1.0.0, so only a message titled
                // "Aktualizacja programu" appears and nothing is opened.
                Aktualizacja("0.9");
                Assert.Equal(new[] { "Aktualizacja programu" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "mnuNarzAktualizuj_Click", null, EventArgs.Empty)));

                Aktualizacja("9.9.0");
                // A newer version makes the program copy the patch into ParProg.FolderTemp and
                // hand that path to the opener; FolderTemp is concatenated without a separator.
                Assert.Equal(new[] { ParProg.FolderTemp + "poprawka-9.9.0.xyz" }, Pomoc.Otwarte(() => Pomoc.Wywolaj(okno, "mnuNarzAktualizuj_Click", null, EventArgs.Empty)));
                Assert.Equal("poprawka 9.9.0", File.ReadAllText(ParProg.FolderTemp + "poprawka-9.9.0.xyz"));
                // Rereading the user settings proves the check date was written to the registry,
                // not only kept in memory.
                ParProg.OdczytUser();
                Assert.Equal(DateTime.Today, ParProg.AktualizacjaData.Date);

                // A folder that does not exist still yields exactly one message with the same
                // title.
                Properties.Settings.Default["AktualizacjaAdres"] = new Uri(Path.Combine(Pomoc.Temp, "brak")).AbsoluteUri + "/";
                Assert.Equal(new[] { "Aktualizacja programu" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "mnuNarzAktualizuj_Click", null, EventArgs.Empty)));
            }
        }

        [Fact]
        public void StartChecksForAnUpdateWhenItIsDue()
        {
            // Interval 7 days with the last check 8 days ago makes the check due at start; 6 days
            // ago at 326 makes it not due, so no dialog appears.
            Aktualizacja("9.9.0");
            FunReg.ProgKeySave("Aktualizacja auto", "1");
            FunReg.ProgKeySave("Aktualizacja co dni", "7");
            FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.AddDays(-8).ToString("s"));
            try
            {
                // The window is created and disposed inside Dialogi, so messages raised while it
                // starts are caught and closed.
                Assert.Contains("Aktualizacja programu", Pomoc.Dialogi(() => Pomoc.Okno(Pomoc.NowaBaza()).Dispose()));
                FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.AddDays(-6).ToString("s"));
                Assert.Empty(Pomoc.Dialogi(() => Pomoc.Okno(ParBaza.BazaPolaczenie).Dispose()));
            }
            finally
            {
                // Turning the automatic check off keeps later tests in the collection from getting
                // the update message at start.
                FunReg.ProgKeySave("Aktualizacja auto", "0");
            }
        }
    }
}
