using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Alnenia.Tests
{
    /// <summary>
    /// Wszystkie testy w jednej kolekcji: po ostatnim sprzątanie.
    /// </summary>
    [CollectionDefinition("karPLANER")]
    public class Kolekcja : ICollectionFixture<Kolekcja.Sprzatanie>
    {
        public class Sprzatanie : IDisposable
        {
            public void Dispose()
            {
                Pomoc.Koniec();
            }
        }
    }

    /// <summary>
    /// Wspólne przygotowanie testów: baza utworzona przez FunBaza, okno programu, zamykanie okien dialogowych.
    /// </summary>
    static class Pomoc
    {
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "karPLANER.Tests." + Guid.NewGuid().ToString("N"));

        // pliki obok programu (host testów) i w folderze kopii programu, które zastały testy
        static readonly string[] obok = { ParProg.PlikBazy, ParProg.PlikDane, "Pomoc" };
        static readonly string kopie = Path.Combine(Path.GetTempPath(), "karPLANER");
        static string[] kopie_przed;

        /// <summary>
        /// Przed testami: własny rejestr Mono, baza serwera, skrzynka poczty i program otwierający pliki
        /// (zapisuje, co dostał) w folderze tymczasowym.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            Directory.CreateDirectory(Path.Combine(Temp, "bin"));
            // rejestr użytkownika Mono (zwykle ~/.mono/registry) w folderze testów
            typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")
                .GetField("user_store", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Path.Combine(Temp, "registry"));
            Environment.SetEnvironmentVariable("KARPLANER_SQL_ROOT", Path.Combine(Temp, "sql"));
            Environment.SetEnvironmentVariable("KARPLANER_OUTBOX", Path.Combine(Temp, "outbox"));
            string otwieracz = Path.Combine(Temp, "bin", "xdg-open");
            File.WriteAllText(otwieracz, "#!/bin/sh\necho \"$1\" >> '" + Path.Combine(Temp, "otwarte.txt") + "'\n");
            Mono.Unix.Native.Syscall.chmod(otwieracz, Mono.Unix.Native.FilePermissions.ACCESSPERMS);
            Environment.SetEnvironmentVariable("PATH", Path.GetDirectoryName(otwieracz) + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", "xdg-open");
            Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run").Close();
            kopie_przed = Directory.Exists(kopie) ? Directory.GetFiles(kopie) : null;
            // skrypty bazy i pomoc leżą obok programu, a programem testów jest host testów
            foreach (string plik in obok.Take(2))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plik), Path.Combine(Application.StartupPath, plik), true);
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Pomoc"));
            foreach (string plik in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pomoc")))
                File.Copy(plik, Path.Combine(Application.StartupPath, "Pomoc", Path.GetFileName(plik)), true);
        }

        /// <summary>
        /// Po testach: usuwa to, co testy położyły obok hosta testów i w folderach tymczasowych.
        /// </summary>
        public static void Koniec()
        {
            foreach (string plik in obok.Select(p => Path.Combine(Application.StartupPath, p)))
                if (Directory.Exists(plik)) Directory.Delete(plik, true); else File.Delete(plik);
            Directory.Delete(Temp, true);
            if (kopie_przed == null) Directory.Delete(kopie, true);
            else foreach (string plik in Directory.GetFiles(kopie).Except(kopie_przed)) File.Delete(plik);
        }

        /// <summary>
        /// Co program otwierający pliki dostał podczas akcji.
        /// </summary>
        public static string[] Otwarte(Action akcja)
        {
            string zapis = Path.Combine(Temp, "otwarte.txt");
            File.Delete(zapis);
            akcja();
            // powłoka tworzy plik przed zapisem wiersza: czekanie na jego treść
            for (int i = 0; i < 50 && !(File.Exists(zapis) && new FileInfo(zapis).Length > 0); i++) System.Threading.Thread.Sleep(100);
            return File.Exists(zapis) ? File.ReadAllLines(zapis) : new string[0];
        }

        public static string NowyFolder()
        {
            string folder = Path.Combine(Temp, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Nowa baza z danymi początkowymi, połączenie zapisane jak w dlgBaza i otwarte jak przy starcie.
        /// </summary>
        public static string NowaBaza(string rodzaj = "sdf", string haslo = "haslo")
        {
            string loka = rodzaj == "sdf" ? NowyFolder() : "serwer" + Guid.NewGuid().ToString("N");
            string nazwa = rodzaj == "sdf" ? "planer.sdf" : "planer";
            string opis;
            Assert.True(FunBaza.BazaUtworz(rodzaj, loka, nazwa, "sa", haslo, new ProgressBar(), out opis), opis);
            Assert.True(FunBaza.DaneStart(rodzaj, loka, nazwa, "sa", haslo, new ProgressBar(), out opis), opis);
            string polaczenie = "test " + Guid.NewGuid().ToString("N");
            FunReg.ProgSubKeySave("Bazy\\" + polaczenie, "Rodzaj", rodzaj);
            FunReg.ProgSubKeySave("Bazy\\" + polaczenie, "Lokalizacja", loka);
            FunReg.ProgSubKeySave("Bazy\\" + polaczenie, "Baza", nazwa);
            FunReg.ProgSubKeySave("Bazy\\" + polaczenie, "Login", "sa");
            ParBaza.BazaHaslo = haslo;
            Assert.True(FunBaza.UtworzRegConStr(polaczenie));
            ParBaza.OdczytParam();
            return polaczenie;
        }

        /// <summary>
        /// Okno programu po starcie z nazwą połączenia, jak z parametrem uruchomienia.
        /// </summary>
        public static karPLANER Okno(string polaczenie)
        {
            ParBaza.BazaPolaczenie = polaczenie;
            karPLANER okno = new karPLANER();
            okno.Show();
            for (int i = 0; i < 20; i++) Application.DoEvents();
            return okno;
        }

        /// <summary>
        /// Wykonuje akcję, zamykając otwarte przez nią okna modalne (kolejne przyciskami o podanych tekstach,
        /// dalsze ostatnim); zwraca ich tytuły.
        /// </summary>
        public static List<string> Dialogi(Action akcja, params string[] przyciski)
        {
            List<string> tytuly = new List<string>();
            List<Form> otwarte = Application.OpenForms.Cast<Form>().ToList();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Except(otwarte).ToList())
                {
                    string przycisk = przyciski.Length == 0 ? null : przyciski[Math.Min(tytuly.Count, przyciski.Length - 1)];
                    tytuly.Add(f.Text);
                    Button b = Kontrolki(f).OfType<Button>().FirstOrDefault(k => przycisk != null && k.Text.Replace("&", "") == przycisk);
                    if (b != null) b.PerformClick(); else f.Close();
                }
            };
            timer.Start();
            try { akcja(); }
            finally { timer.Dispose(); }
            return tytuly;
        }

        /// <summary>
        /// Wykonuje akcję i obsługuje otwarte przez nią okno typu T.
        /// </summary>
        public static R Okno<T, R>(Func<R> akcja, Action<T> obsluga) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T okno = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (okno == null) return;
                timer.Stop();
                obsluga(okno);
            };
            timer.Start();
            try { return akcja(); }
            finally { timer.Dispose(); }
        }

        public static IEnumerable<Control> Kontrolki(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Kontrolki(k)));
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            return (T)obiekt.GetType().GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).GetValue(obiekt);
        }

        public static object Wywolaj(object obiekt, string metoda, params object[] argumenty)
        {
            return obiekt.GetType().GetMethod(metoda, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obiekt, argumenty);
        }

        public static string Wartosc(string sql)
        {
            return FunBaza.ExecuteSelectStr(sql, "");
        }
    }
}
