/*
 * Static per-user program settings read from the registry through FunReg, plus fixed file names.
 * OdczytUser fills the window, tray, status-line, tree-menu and last-update fields from the
 * program key and its Widok and Menu użytkownika subkeys, and Liczba turns stored text into
 * integers for it and for ParBaza.
 */
using System;
using System.IO;

namespace Alnenia
{
    /// <summary>
    /// Ustawienia programu użytkownika (rejestr) i stałe programu.
    /// </summary>
    class ParProg
    {
        public const string PlikBazy = "karPLANER_baza.sql";
        public const string PlikDane = "karPLANER_dane.sql";
        public const string PlikHelp = "karPLANER.chm";
        public const string PlikPodrecznik = "karPLANER.pdf";
        public const string StronaProgram = "http://www.producent.example/karplaner/";

        public static string OknoProgramu = "";
        public static int OknoStartX;
        public static int OknoStartY;
        public static int OknoStartSzer;
        public static int OknoStartWys;
        public static bool OknoMinTray;
        public static bool OknoZamTray;
        public static bool WidokStatusLinia = true;
        public static int TreeMenuSzerokosc;
        public static string TreeMenuStartMenu = "Tematy";
        public static bool TreeMenuUstawOstatnie;
        public static DateTime AktualizacjaData;

        // folder kopii tymczasowych plików, zakończony separatorem
        public static string FolderTemp
        {
            // CreateDirectory does nothing when the folder exists, so each read makes sure it is
            // there; the trailing separator lets callers append a file name directly.
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "karPLANER")).FullName + Path.DirectorySeparatorChar; }
        }

        public static void OdczytUser()
        {
            OknoProgramu = FunReg.ProgKeyRead("Okno programu", "");
            OknoStartX = Liczba(FunReg.ProgKeyRead("Okno start X", "0"));
            OknoStartY = Liczba(FunReg.ProgKeyRead("Okno start Y", "0"));
            OknoStartSzer = Liczba(FunReg.ProgKeyRead("Okno start szerkosc", "0"));
            OknoStartWys = Liczba(FunReg.ProgKeyRead("Okno start wysokosc", "0"));
            // Only "1" turns a flag on.
            OknoMinTray = FunReg.ProgKeyRead("Okno min zasobnik", "0") == "1";
            OknoZamTray = FunReg.ProgKeyRead("Okno zam zasobnik", "0") == "1";
            WidokStatusLinia = FunReg.ProgSubKeyRead("Widok", "Linia statusu", "1") == "1";
            TreeMenuSzerokosc = Liczba(FunReg.ProgSubKeyRead("Menu użytkownika", "Szerokosc", "0"));
            TreeMenuStartMenu = FunReg.ProgSubKeyRead("Menu użytkownika", "Start menu", "Tematy");
            TreeMenuUstawOstatnie = FunReg.ProgSubKeyRead("Menu użytkownika", "Ustaw ostatnie", "0") == "1";
            // An empty or unreadable value leaves AktualizacjaData at DateTime.MinValue;
            // FunUpdate.Wykonaj writes it in the "s" format.
            DateTime.TryParse(FunReg.ProgKeyRead("Aktualizacja data", ""), out AktualizacjaData);
        }

        public static int Liczba(string par_tekst)
        {
            int wynik;
            // TryParse stores 0 on failure: "12px", "" and "99999999999" give 0, while "-5" gives
            // -5.
            int.TryParse(par_tekst, out wynik);
            return wynik;
        }
    }
}
