using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Alnenia.Tests
{
    public class PomocTests
    {
        static string OstatniList(Action akcja)
        {
            string skrzynka = Environment.GetEnvironmentVariable("KARPLANER_OUTBOX");
            Directory.CreateDirectory(skrzynka);
            string[] przed = Directory.GetFiles(skrzynka);
            akcja();
            return File.ReadAllText(Directory.GetFiles(skrzynka).Except(przed).Single());
        }

        static string Temat(string tekst)
        {
            return "Subject: =?UTF-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(tekst)) + "?=";
        }

        // folder aktualizacji z opisem wersji i poprawką, wskazany w ustawieniu AktualizacjaAdres
        static void Aktualizacja(string wersja)
        {
            string folder = Pomoc.NowyFolder();
            File.WriteAllText(Path.Combine(folder, "wersja.txt"), wersja + "\r\npoprawka-" + wersja + ".xyz\r\n");
            File.WriteAllText(Path.Combine(folder, "poprawka-" + wersja + ".xyz"), "poprawka " + wersja);
            Properties.Settings.Default["AktualizacjaAdres"] = new Uri(folder).AbsoluteUri + "/";
        }

        [Fact]
        public void AboutBoxShowsNameVersionAndWebPage()
        {
            using (frmAbout okno = new frmAbout())
            {
                Assert.Equal(new[] { "karPLANER", "Wersja 1.0.0", ParProg.StronaProgram },
                             new[] { "labNazwa", "labWersja", "linkStrona" }.Select(n => Pomoc.Pole<Control>(okno, n).Text));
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
            try { throw new InvalidOperationException("Coś poszło źle"); }
            catch (Exception e) { wyjatek = e; }
            using (frmError blad = new frmError(wyjatek, "Błąd zapisu", "SELECT 1"))
            {
                blad.Show();
                Assert.Equal("Błąd zapisu\r\nCoś poszło źle\r\n" + wyjatek.Source, Pomoc.Pole<TextBox>(blad, "txtopis").Text);
                Pomoc.Pole<Button>(blad, "butSzczegoly").PerformClick();
                Assert.Equal(300, blad.Height);
                string list = OstatniList(() => Pomoc.Pole<Button>(blad, "butWyslij").PerformClick());
                Assert.Contains(Temat("Błąd programu karPLANER 1.0.0"), list);
                Assert.Contains("Coś poszło źle", list);
                Assert.Contains("SELECT 1", list);
            }
        }

        [Fact]
        public void NewerUpdateIsFetchedAndRecordedOlderIsNot()
        {
            string wersja, patch;
            Aktualizacja("0.9");
            Assert.False(FunUpdate.Jest(false, out wersja, out patch));
            Assert.Equal(new[] { "Aktualizacja programu" }, Pomoc.Dialogi(() => FunUpdate.Jest(true, out wersja, out patch)));

            Aktualizacja("9.9.0");
            Assert.True(FunUpdate.Jest(true, out wersja, out patch));
            Assert.Equal("9.9.0|poprawka-9.9.0.xyz", wersja + "|" + patch);
            Pomoc.Dialogi(() => Assert.True(FunUpdate.Wykonaj(wersja, patch)));
            Assert.Equal("poprawka 9.9.0", File.ReadAllText(ParProg.FolderTemp + patch));
            ParProg.OdczytUser();
            Assert.Equal(DateTime.Today, ParProg.AktualizacjaData.Date);

            Properties.Settings.Default["AktualizacjaAdres"] = new Uri(Path.Combine(Pomoc.Temp, "brak")).AbsoluteUri + "/";
            Assert.Equal(new[] { "Aktualizacja programu" }, Pomoc.Dialogi(() => Assert.False(FunUpdate.Jest(true, out wersja, out patch))));
        }

        [Fact]
        public void StartChecksForAnUpdateWhenItIsDue()
        {
            Aktualizacja("9.9.0");
            FunReg.ProgKeySave("Aktualizacja auto", "1");
            FunReg.ProgKeySave("Aktualizacja co dni", "7");
            FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.AddDays(-8).ToString("s"));
            try
            {
                Assert.Contains("Aktualizacja programu", Pomoc.Dialogi(() => Pomoc.Okno(Pomoc.NowaBaza()).Dispose()));
                FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.AddDays(-6).ToString("s"));
                Assert.Empty(Pomoc.Dialogi(() => Pomoc.Okno(ParBaza.BazaPolaczenie).Dispose()));
            }
            finally
            {
                FunReg.ProgKeySave("Aktualizacja auto", "0");
            }
        }
    }
}
