/*
 * Checks the update address for a newer program version and downloads the patch file it names.
 * Jest reads the two-line description and compares its version with the running one; Wykonaj is
 * then given that version and patch name, saves the file in ParProg.FolderTemp, records the update
 * date in the registry and opens the file.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// Aktualizacja programu z adresu AktualizacjaAdres: plik wersja.txt podaje w pierwszym wierszu
    /// wersję, a w drugim nazwę pliku poprawki.
    /// </summary>
    class FunUpdate
    {
        private const string PlikOpisu = "wersja.txt";

        private static string Adres
        {
            get { return Properties.Settings.Default.AktualizacjaAdres; }
        }

        public static bool Jest(bool par_komunikaty, out string wersja, out string patch)
        {
            wersja = "";
            patch = "";
            try
            {
                string[] opis;
                using (WebClient klient = new WebClient())
                {
                    // Splitting on both CR and LF with empty entries removed accepts CRLF or LF
                    // endings and skips blank lines: "2.1.0\r\npatch.exe\r\n" gives wersja "2.1.0"
                    // and patch "patch.exe".
                    opis = klient.DownloadString(Adres + PlikOpisu).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
                wersja = opis[0].Trim();
                patch = opis[1].Trim();
                // Version compares component by component, so 1.10 is newer than 1.9; a
                // description with fewer than two lines or a bad version string throws and ends in
                // the catch below.
                if (new Version(wersja) > new Version(Application.ProductVersion))
                {
                    return true;
                }
                if (par_komunikaty)
                {
                    MessageBox.Show("Brak nowszej wersji programu. Używana wersja: " + Application.ProductVersion, "Aktualizacja programu",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exception)
            {
                if (par_komunikaty)
                {
                    MessageBox.Show("Nie można odczytać informacji o aktualizacji z adresu: " + Adres + "\r\n" + exception.Message, "Aktualizacja programu",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return false;
        }

        public static bool Wykonaj(string par_wersja, string par_patch)
        {
            string plik = ParProg.FolderTemp + par_patch;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (WebClient klient = new WebClient())
                {
                    klient.DownloadFile(Adres + par_patch, plik);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd pobierania aktualizacji do wersji " + par_wersja, Adres + par_patch);
                return false;
            }
            // The date is written only after a successful download, in the sortable "s" format
            // that ParProg.OdczytUser parses back.
            FunReg.ProgKeySave("Aktualizacja data", DateTime.Now.ToString("s"));
            ParProg.AktualizacjaData = DateTime.Now;
            FunSys.PlikOtworz(plik);
            return true;
        }
    }
}
