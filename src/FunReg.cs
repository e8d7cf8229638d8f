/*
 * Reads and writes string values under HKEY_CURRENT_USER\Software\<product name>, directly or in a
 * subkey such as Widok or Bazy\<name>. The two ProgKey methods pass an empty subkey so they work
 * on the program key itself; readers return the given default when the key or value is missing,
 * and writers create the key path as needed.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace Alnenia
{
    /// <summary>
    /// Ustawienia programu w rejestrze, pod kluczem programu w HKEY_CURRENT_USER.
    /// </summary>
    class FunReg
    {
        private static string KluczProgramu
        {
            get { return "Software\\" + Application.ProductName; }
        }

        public static string ProgKeyRead(string par_nazwa, string par_default)
        {
            return ProgSubKeyRead("", par_nazwa, par_default);
        }

        public static void ProgKeySave(string par_nazwa, string par_wartosc)
        {
            ProgSubKeySave("", par_nazwa, par_wartosc);
        }

        public static string ProgSubKeyRead(string par_klucz, string par_nazwa, string par_default)
        {
            using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(KluczProgramu + "\\" + par_klucz))
            {
                return klucz == null ? par_default : (string)klucz.GetValue(par_nazwa, par_default);
            }
        }

        public static void ProgSubKeySave(string par_klucz, string par_nazwa, string par_wartosc)
        {
            // CreateSubKey creates any missing keys on the path and opens the result writable.
            using (RegistryKey klucz = Registry.CurrentUser.CreateSubKey(KluczProgramu + "\\" + par_klucz))
            {
                klucz.SetValue(par_nazwa, par_wartosc);
            }
        }

        public static void ProgSubKeyDelete(string par_klucz)
        {
            // Passing false ignores a missing key instead of raising an exception.
            Registry.CurrentUser.DeleteSubKeyTree(KluczProgramu + "\\" + par_klucz, false);
        }

        // nazwy podkluczy; null gdy ich brak
        public static void ProgKeyEnum(string par_klucz, out string[] nazwy)
        {
            // Callers must test for null, which stands both for a missing key and for a key
            // without subkeys.
            nazwy = null;
            using (RegistryKey klucz = Registry.CurrentUser.OpenSubKey(KluczProgramu + "\\" + par_klucz))
            {
                if (klucz != null && klucz.SubKeyCount > 0) nazwy = klucz.GetSubKeyNames();
            }
        }

        // połączenie z bazą zapisane przez dlgBaza pod kluczem Bazy\nazwa
        public static bool BaseKeyReadLogin(string par_nazwa, ref string rodzaj, ref string loka, ref string bazanazwa, ref string user, ref string haslo)
        {
            string klucz = "Bazy\\" + par_nazwa;
            // The Rodzaj value marks a saved connection, and the null default tells a missing
            // value from an empty one; an empty name returns false before the Bazy key itself
            // could be read. On false the ref arguments keep their values.
            if (par_nazwa.Length == 0 || ProgSubKeyRead(klucz, "Rodzaj", null) == null) return false;
            rodzaj = ProgSubKeyRead(klucz, "Rodzaj", "");
            loka = ProgSubKeyRead(klucz, "Lokalizacja", "");
            bazanazwa = ProgSubKeyRead(klucz, "Baza", "");
            user = ProgSubKeyRead(klucz, "Login", "");
            haslo = ProgSubKeyRead(klucz, "Haslo", "");
            return true;
        }
    }
}
