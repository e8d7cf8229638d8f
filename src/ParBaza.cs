/*
 * Holds the open database connection and view settings as static fields shared by the whole
 * program. OdczytParam refreshes the view fields from database parameters through
 * FunBaza.ParametrOdczyt; until it runs the initializers below apply, and they match the read
 * defaults except WidokAutoSzer, which starts false but reads true when its parameter is missing.
 */
namespace Alnenia
{
    /// <summary>
    /// Otwarta baza danych i ustawienia widoku zapisane w jej tablicy db_param.
    /// </summary>
    class ParBaza
    {
        public static string BazaConStr = "";
        /// <summary>
        /// Set from the first command-line argument in Program and by dlgBaza when a connection is
        /// accepted.
        /// </summary>
        public static string BazaPolaczenie = "";
        public static string BazaRodzaj = "";
        public static string BazaLokalizacja = "";
        public static string BazaNazwa = "";
        public static string BazaLogin = "";
        public static string BazaHaslo = "";

        public static bool WidokAutoSort;
        public static bool WidokAutoWys;
        public static bool WidokAutoSzer;
        public static string WidokZadaniaSort1 = "";
        public static string WidokZadaniaSort2 = "";
        public static string WidokZadaniaSort3 = "";
        public static string WidokZadaniaSort4 = "";
        public static int WidokZadaniaSortDni = 14;
        public static bool WidokStatusMenu = true;
        public static bool WidokTematMenu = true;
        public static bool WidokStatusNazwa;
        public static bool WidokTematNazwa;
        public static bool WidokKolumnaStatus = true;
        public static bool WidokKolumnaTemat = true;
        public static bool WidokKolumnaTermin = true;
        public static bool WidokKolumnaDniDo = true;
        public static bool WidokKolumnaUwagi = true;
        public static bool WidokKolumnaPliki = true;
        public static bool WidokZadaniaUwagi;

        public static void OdczytParam()
        {
            WidokAutoSort = Flaga("User sortowanie", false);
            WidokAutoWys = Flaga("Auto wysokość", false);
            WidokAutoSzer = Flaga("Auto szerokość", true);
            WidokZadaniaSort1 = FunBaza.ParametrOdczyt("User sort 1", "");
            WidokZadaniaSort2 = FunBaza.ParametrOdczyt("User sort 2", "");
            WidokZadaniaSort3 = FunBaza.ParametrOdczyt("User sort 3", "");
            WidokZadaniaSort4 = FunBaza.ParametrOdczyt("User sort 4", "");
            // Liczba gives 0 for text that is not a whole number, so a stored "abc" yields 0 days;
            // the 14 default applies only when the parameter is missing.
            WidokZadaniaSortDni = ParProg.Liczba(FunBaza.ParametrOdczyt("User sort dni", "14"));
            WidokStatusMenu = Flaga("Menu Status", true);
            WidokTematMenu = Flaga("Menu Temat", true);
            WidokStatusNazwa = Flaga("Krótkie Status", false);
            WidokTematNazwa = Flaga("Krótki Temat", false);
            WidokKolumnaStatus = Flaga("Kolumna Status", true);
            WidokKolumnaTemat = Flaga("Kolumna Temat", true);
            WidokKolumnaTermin = Flaga("Kolumna Termin", true);
            WidokKolumnaDniDo = Flaga("Kolumna DniDo", true);
            WidokKolumnaUwagi = Flaga("Kolumna Uwagi", true);
            WidokKolumnaPliki = Flaga("Kolumna Pliki", true);
            WidokZadaniaUwagi = Flaga("Zadania + Uwagi", false);
        }

        // parametr "1" lub "0"; wartość domyślna przy braku wiersza
        private static bool Flaga(string par_symbol, bool par_default)
        {
            // Only the exact text "1" counts as true; "0", "true" and " 1" are all false.
            return FunBaza.ParametrOdczyt(par_symbol, par_default ? "1" : "0") == "1";
        }
    }
}
