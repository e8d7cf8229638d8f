/*
 * Connects the program to its database over OLE DB, which is either a SQL Server Compact file
 * (kind "sdf") or a database on a SQL Server instance (kind "svr"). A connection is chosen by
 * name, and UtworzRegConStr loads its settings through FunReg into the shared ParBaza fields and
 * builds ParBaza.BazaConStr. TestujPolaczenie then accepts the database only if its db_param table
 * names this program. The plain query helpers open a new connection from ParBaza.BazaConStr on
 * every call, so a connection must be loaded before they are used; the EX variants take an
 * explicit connection string and let exceptions reach the caller. The other methods create
 * databases from script files, keep key-value settings in db_param, fill combo boxes from queries,
 * and move files into and out of binary columns.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// Every member is static and the class keeps no state; everything shared between calls is
    /// stored in ParBaza.
    /// </summary>
    internal class FunBaza
    {
        //**start bazy
        public static bool BazaStart(Form par_parent)
        {
            // Returns true only when a named connection loads and passes TestujPolaczenie with the
            // login dialog enabled. A name already present in ParBaza.BazaPolaczenie is used
            // without asking the user. Otherwise dlgBaza is shown, and after OK the name is read
            // from ParBaza.BazaPolaczenie again.
            Cursor.Current = Cursors.WaitCursor;
            //wstart z parametrów uruchomienia programu
            if (ParBaza.BazaPolaczenie.Length > 0)
            {
                // A name that the stored settings do not contain makes UtworzRegConStr return
                // false, and so does this method.
                if (UtworzRegConStr(ParBaza.BazaPolaczenie))
                {
                    //test połączenia
                    if (TestujPolaczenie(par_parent, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo, true))
                    {
                        return true;
                    }
                }
                // A preset name that fails ends here. The selection dialog is not offered as a
                // second try.
                return false;
            }
            //jak nie ma połączenia to wskazanie pliku bazy
            using (Form dlg = new dlgBaza())
            {
                DialogResult dres = dlg.ShowDialog(par_parent);
                if (dres == DialogResult.OK)
                {
                    // ParBaza.BazaPolaczenie is read again here, after the dialog has closed with
                    // OK. The using block disposes dlgBaza on every path.
                    if (UtworzRegConStr(ParBaza.BazaPolaczenie)) //tworzenie nowego stringu lączącego
                    {
                        //test połączenia
                        if (TestujPolaczenie(par_parent, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo, true))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a connection string from the parts it is given rather than using
        /// ParBaza.BazaConStr, then checks that the database opens. It then looks up the
        /// BazaProgram row in db_param. Returns true only when that value equals
        /// Application.ProductName. A database without that row returns the empty default, so it
        /// counts as a foreign database and gets the structure error box.
        /// </summary>
        public static bool TestujPolaczenie(Form par_parent, string par_rodzaj, string par_lokalizacja, string par_baza, string par_login, string par_haslo, bool okno_haslo)
        {
            // On success the method returns from inside the try, so only the catch path reaches
            // the end of the method. wynik changes only when the login dialog sets it.
            bool wynik = false;
            string d_conStr = UtworzParConStr(par_rodzaj, par_lokalizacja, par_baza, par_login, par_haslo);
            var con = new OleDbConnection(d_conStr);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Opening first means that a wrong password or a missing file surfaces here and is
                // sorted out in the catch.
                con.Open();
                // ParametrOdczytEX opens its own second connection from the same string and lets
                // its exceptions propagate. A missing db_param table therefore also ends up in the
                // catch below. con only proves that the database can be opened.
                string bazaprogram = ParametrOdczytEX("BazaProgram", "", d_conStr);
                con.Close();
                Cursor.Current = Cursors.Default;
                // Example: if db_param stores "X" under BazaProgram and the product name is "Y",
                // the structure error is shown and false is returned.
                if (bazaprogram != Application.ProductName)
                {
                    MessageBox.Show(par_parent, "Baza danych nie zawiera struktury danych (tablic) dla programu: " +
                                                Application.ProductName, "Błąd struktury bazy",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                string blad = "";
                // The kind of failure is found only by searching the provider's message text,
                // case-sensitively. Text containing "password" counts as a login failure, and text
                // containing "cannot be found" counts as a missing file.
                if (System.Text.RegularExpressions.Regex.IsMatch(exception.Message, "password"))
                {
                    // With okno_haslo set, a password failure opens the login dialog, and its OK
                    // result becomes the return value. The other failures show their message below
                    // in both modes.
                    if (okno_haslo)
                    {
                        // "haslo" is a marker, not a message. It tells the block below to show no
                        // error box, because the login dialog has already dealt with the failure.
                        blad = "haslo";
                        using (var dlg = new dlgLogin())
                        {
                            dlg.ShowDialog(par_parent);
                            // The outcome is only the dialog's result. The connection is not
                            // opened again in this method.
                            wynik = (dlg.DialogResult == DialogResult.OK);
                            dlg.Close();
                        }
                    }
                    else
                    {
                        blad = "Błędny login lub hasło.";
                    }
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(exception.Message, "cannot be found"))
                {
                    blad = "Plik bazy danych nie został znaleziony.";
                }

                if (blad != "haslo")
                {
                    if (blad.Length > 0)
                    {
                        MessageBox.Show(par_parent, blad,
                                        "Błąd logowania", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Any failure not recognized above shows the provider's own message after
                        // a generic prefix.
                        MessageBox.Show(par_parent, "Błąd połaczenia." + exception.Message,
                                        "Błąd logowania", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            Cursor.Current = Cursors.Default;
            // The connection is still open here only if an exception came after Open and before
            // Close, for example from ParametrOdczytEX.
            if (con.State == System.Data.ConnectionState.Open) con.Close();
            return wynik;
        }

        /// <summary>
        /// Loads the named connection into ParBaza and only tries to open it; unlike
        /// TestujPolaczenie it does not check db_param. The result of UtworzRegConStr is not
        /// checked. For an unknown name, ParBaza.BazaConStr keeps its earlier value, and that
        /// string is the one opened.
        /// </summary>
        public static bool Polacz(Form par_parent, string par_polaczenie)
        {
            var wynik = false;
            UtworzRegConStr(par_polaczenie);
            var con = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                con.Open();
                con.Close();
                return true;
            }
            catch (Exception exception)
            {
                string blad = "";
                if (System.Text.RegularExpressions.Regex.IsMatch(exception.Message, "password"))
                {
                    // Here a password error always opens the login dialog, and its result is the
                    // return value; no error box follows it.
                    blad = "haslo";
                    using (var dlg = new dlgLogin())
                    {
                        dlg.ShowDialog(par_parent);
                        wynik = (dlg.DialogResult == DialogResult.OK);
                        dlg.Close();
                    }
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(exception.Message, "cannot be found"))
                {
                    blad = "Plik bazy danych nie został znaleziony.";
                }
                // Failures other than a password error show an error box, with either the text for
                // a missing file or the raw exception message.
                if (blad != "haslo")
                {
                    if (blad.Length > 0)
                    {
                        MessageBox.Show(par_parent, blad,
                                        "Błąd logowania", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(par_parent, "Błąd połaczenia. " + exception.Message,
                                        "Błąd logowania", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            Cursor.Current = Cursors.Default;
            if (con.State == System.Data.ConnectionState.Open) con.Close();
            return wynik;
        }

        //**** konfiguracja bazy
        public static bool UtworzRegConStr(string par_nazwa)
        {
            // Reads the kind, location, database name and login stored under par_nazwa through
            // FunReg.BaseKeyReadLogin and copies them into ParBaza. On a miss ParBaza is left as
            // it was.
            string rodzaj = "";
            string loka = "";
            string bazanazwa = "";
            string user = "";
            string haslo = "";

            //odczyt z rejestru połączenia wybranego
            if (FunReg.BaseKeyReadLogin(par_nazwa, ref rodzaj, ref loka, ref bazanazwa, ref user, ref haslo))
            {
                // The password in the new connection string is taken from ParBaza.BazaHaslo, so
                // the current password must already be in ParBaza before this runs. Example: kind
                // "svr", location "S1", name "Db", user "u1" give Provider=SQLOLEDB;Data
                // Source=S1; Initial Catalog=Db;User Id=u1;Password=….
                ParBaza.BazaConStr = UtworzParConStr(rodzaj, loka, bazanazwa, user, ParBaza.BazaHaslo);
                ParBaza.BazaPolaczenie = par_nazwa;
                ParBaza.BazaNazwa = bazanazwa;
                ParBaza.BazaRodzaj = rodzaj;
                ParBaza.BazaLokalizacja = loka;
                ParBaza.BazaLogin = user;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the kinds "sdf" and "svr" are recognized. Any other value, including null, returns
        /// an empty string, which the callers pass straight to OleDbConnection. For "sdf", the
        /// location and the file name are joined with one backslash, so a location that ends in a
        /// backslash gives a doubled one.
        /// </summary>
        public static string UtworzParConStr(string par_rodzaj, string par_lokalizacja, string par_baza, string par_login, string par_haslo)
        {
            string constr = "";
            if (par_rodzaj == "sdf")
            {
                // The Compact provider takes a file path and a database password. par_login is not
                // used for this kind.
                constr = "Provider=Microsoft.SQLSERVER.CE.OLEDB.3.5;Data Source=" + par_lokalizacja + "\\" + par_baza +
                         ";SSCE:Database Password=" + par_haslo + ";" +
                         "SSCE:TEMP FILE MAX SIZE=4090;SSCE:Max Database Size=4090";
            }
            else if (par_rodzaj == "svr")
            {
                // The server kind signs in with SQL Server authentication, using the login and
                // password given.
                constr = "Provider=SQLOLEDB;Data Source=" + par_lokalizacja + "; Initial Catalog=" + par_baza +
                         ";User Id=" + par_login + ";Password=" + par_haslo + ";";
            }
            return constr;
        }

        /// <summary>
        /// Shrinks a Compact database file in place through SqlCeEngine. SqlCeEngine takes the
        /// native SqlCe connection-string syntax, not the OLE DB string from UtworzParConStr, so
        /// the string is built here. Any error goes to FunSys.ErrorHandler and returns false.
        /// </summary>
        public static bool BazaKompaktuj(string par_lokalizacja, string par_nazwa, string par_haslo)
        {
            Cursor.Current = Cursors.WaitCursor;
            string con_str = "Data Source=" + par_lokalizacja + "\\" + par_nazwa + ";Max Database Size = 4090; Max Buffer Size = 1024;Persist Security Info=False;Password=" + par_haslo + ";";
            try
            {
                var cn = new SqlCeEngine(con_str);
                cn.Shrink();
                cn.Dispose();
                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception exception)
            {
                string blad = "Błąd kompaktowania bazy bazy danych CE";
                FunSys.ErrorHandler(exception, blad, "");
                return false;
            }
        }

        /// <summary>
        /// Describes the size of the file at location\name as text. Any failure, such as a missing
        /// file, leaves the result as "???". Example: 1,572,864 bytes is over 1,048,576, so it
        /// becomes 1.5 MB. The number is turned into text with the current culture, so the decimal
        /// separator depends on the culture.
        /// </summary>
        public static string BazaRozmiar(string zm_lokalizacja, string zm_baza)
        {
            Cursor.Current = Cursors.WaitCursor;
            string wynik = "???";
            try
            {
                var fi = new FileInfo(zm_lokalizacja + "\\" + zm_baza);
                long datasize = fi.Length;
                // The thresholds are strict comparisons. Exactly 1024 bytes prints as "1024 B",
                // and exactly 1,048,576 bytes prints as "1024 kB".
                if (datasize > 1024 * 1024 * 1024)
                {
                    double rozm = System.Math.Round(datasize / 1024f / 1024f / 1024f, 2);
                    wynik = rozm + " GB";
                }
                else if (datasize > 1024 * 1024)
                {
                    var rozm = System.Math.Round(datasize / 1024f / 1024f, 2);
                    wynik = rozm + " MB";
                }
                else if (datasize > 1024)
                {
                    wynik = System.Math.Round(datasize / 1024f, 2) + " kB";
                }
                else
                {
                    wynik = datasize + " B";
                }
            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
            return wynik;
        }

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. Null stays null, and adding null to a string adds nothing, which gives an empty
        /// literal.
        /// </summary>
        private static string TekstSql(string par_tekst)
        {
            return par_tekst == null ? null : par_tekst.Replace("'", "''");
        }

        /// <summary>
        /// Reads one value from the db_param key-value table over the current connection. If no row
        /// matches, par_default is returned. If the connection or the query fails, ExecuteSelectStr
        /// returns the text "blad" instead of par_default.
        /// </summary>
        public static string ParametrOdczyt(string par_symbol, string par_default)
        {
            var komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
            return ExecuteSelectStr(komenda, par_default);
        }

        /// <summary>
        /// Runs the same query against an explicit connection string. Errors are not caught here,
        /// so they reach the caller.
        /// </summary>
        public static string ParametrOdczytEX(string par_symbol, string par_default, string con_str)
        {
            var komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
            return ExecuteSelectStrEX(komenda, par_default, con_str);
        }

        /// <summary>
        /// Reads a parameter and adds it when it is missing. "?xxx?" is the default passed in and
        /// marks a missing row. In that case a row holding par_default, with its group and
        /// description, is inserted, and par_default is returned.
        /// </summary>
        public static string ParametrRejOdczytEX(string par_symbol, string par_grupa, string par_nazwa, string par_default, string con_str)
        {
            var komenda = "SELECT wartosc FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' ";
            string wartosc = ExecuteSelectStrEX(komenda, "?xxx?", con_str);
            if (wartosc == "?xxx?")
            {
                // The @ names are plain text placeholders inside quotes, not command parameters.
                // Each one is replaced by string substitution with a value already passed through
                // TekstSql.
                komenda = "INSERT INTO db_param " +
                          "(par_id, grupa, nazwa, wartosc) VALUES " +
                          "('@par_id', '@grupa', '@nazwa', '@wartosc') ";
                komenda = komenda.Replace("@par_id", TekstSql(par_symbol));
                komenda = komenda.Replace("@grupa", TekstSql(par_grupa));
                komenda = komenda.Replace("@nazwa", TekstSql(par_nazwa));
                komenda = komenda.Replace("@wartosc", TekstSql(par_default));
                ExecuteNonQueryEX(komenda, con_str);
                wartosc = par_default;
            }
            return wartosc;
        }

        /// <summary>
        /// Only updates an existing row. If par_symbol has no row, nothing is written, but the
        /// result is still true, because ExecuteNonQuery reports that the command ran, not how many
        /// rows it changed.
        /// </summary>
        public static bool ParametrZapisz(string par_symbol, string par_wartosc)
        {
            return
                ExecuteNonQuery("UPDATE db_param SET wartosc = '" + TekstSql(par_wartosc) + "' " + "WHERE par_id = '" + TekstSql(par_symbol) +
                                "' ");
        }

        /// <summary>
        /// Writes a parameter in two round trips, each on its own connection: Exists decides
        /// between UPDATE and INSERT. If the Exists query fails, it reports the error and returns
        /// false, and so the INSERT branch runs.
        /// </summary>
        public static bool ParametrRejZapisz(string par_symbol, string par_grupa, string par_nazwa, string par_wartosc)
        {
            if (Exists("SELECT * FROM db_param WHERE par_id = '" + TekstSql(par_symbol) + "' "))
            {
                return
                    ExecuteNonQuery("UPDATE db_param SET wartosc = '" + TekstSql(par_wartosc) + "' " + "WHERE par_id = '" +
                                    TekstSql(par_symbol) + "' ");
            }
            else
            {
                return
                    ExecuteNonQuery("INSERT INTO db_param (par_id, grupa, nazwa, wartosc) VALUES " + "('" + TekstSql(par_symbol) +
                                    "','" + TekstSql(par_grupa) + "','" + TekstSql(par_nazwa) + "','" + TekstSql(par_wartosc) + "')");
            }
        }

        /// <summary>
        /// Returns the number of rows updated, which is 0 when par_symbol has no row. Exceptions
        /// propagate to the caller.
        /// </summary>
        public static int ParametrZapiszEx(string par_symbol, string par_wartosc, string con_str)
        {
            return
             ExecuteNonQueryEX("UPDATE db_param SET wartosc = '" + TekstSql(par_wartosc) + "' " + "WHERE par_id = '" + TekstSql(par_symbol) + "' ", con_str);
        }

        /// <summary>
        /// Creates a database of either kind and then builds its tables with BazaStruktura. When
        /// the database already exists, the user can replace it after a second confirmation, add
        /// the program's tables to it, or cancel. A cancel, a declined deletion or an error returns
        /// false. Exceptions go to FunSys.ErrorHandler, while script errors come back in opis_blad.
        /// An unknown format returns false with no message.
        /// </summary>
        public static bool BazaUtworz(string par_format, string par_lokalizacja, string par_nazwa, string par_user, string par_haslo, ProgressBar pbar, out string opis_blad)
        {
            Cursor.Current = Cursors.WaitCursor;

            opis_blad = "";
            if (par_format == "sdf")
            {
                //.sdf - tworzenie bazy uzywajac silnika SqlServerCe
                string con_str = "DataSource=" + par_lokalizacja + "\\" + par_nazwa + "; Password=" + par_haslo + ";LCID=1045;";
                try
                {
                    // The file must not exist when CreateDatabase runs. Only the Yes path deletes
                    // it; with No the existing file is kept and gets the program's tables.
                    if (File.Exists(par_lokalizacja + "\\" + par_nazwa))
                    {
                        DialogResult dres = MessageBox.Show("Plik: " + par_lokalizacja + "\\" + par_nazwa +
                                                            " istnieje we wskazanej lokalizacji.\r\nUsunąć plik i utworzyć nową bazę danych?\r\n\r\n[Tak] - istniejąca baza zostanie usunięta, a w jej miejsce zostanie utworzona nowa\r\n[Nie] - do istniejącej bazy danych zostanie dodana struktura tablic programu\r\n[Anuluj] - anulowanie operacji",
                                                            "Plik bazy danych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                        if (dres == DialogResult.Cancel)
                        {
                            return false;
                        }
                        else if (dres == DialogResult.Yes)
                        {
                            //usuwanie - potwierdzanie operacji
                            if (MessageBox.Show(
                                "Operacja jest NIEODWRACALNA (nie będzie można później przywrócić usuniętej bazy). Plik bazy danych: " + par_lokalizacja + "\\" + par_nazwa + " zostanie usunięty.\r\nUsunąć bazę danych: " + par_nazwa + "?",
                                "Usuwanie bazy danych",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return false;
                            }
                            File.Delete(par_lokalizacja + "\\" + par_nazwa);
                        }
                    }

                    //utworzenie bazy
                    var cn = new SqlCeEngine(con_str);
                    if (!File.Exists(par_lokalizacja + "\\" + par_nazwa)) cn.CreateDatabase();
                    cn.Dispose();

                    //tworzenie struktury bazy danych
                    if (!BazaStruktura(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo, pbar, out opis_blad))
                    {
                        return false;
                    }

                    Cursor.Current = Cursors.Default;
                    return true;
                }
                catch (Exception exception)
                {
                    string blad = "Błąd tworzenia bazy danych CE";
                    FunSys.ErrorHandler(exception, blad, "");
                    return false;
                }
            }
            else if (par_format == "svr")
            {
                //.mdf - tworzenie bazy na wskazanym serwerze SQL
                string str_sql = "";
                // Connects to the server's master database, because the target database may not
                // exist yet. Here par_nazwa is the database name on the server, not a file.
                string con_str = "Provider=SQLOLEDB;Data Source=" + par_lokalizacja + "; Initial Catalog=master;User Id=" + par_user + ";Password=" + par_haslo + ";LCID=1045;";
                OleDbConnection cn = null;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    cn = new OleDbConnection(con_str);
                    cn.Open();
                    // The existence check counts rows in sys.databases by name. The name is
                    // escaped as a string literal here, but it is bracket-quoted as an identifier
                    // in DROP and CREATE.
                    str_sql = "SELECT count(*) FROM sys.databases WHERE Name = '" + TekstSql(par_nazwa) + "'";
                    var cmd = new OleDbCommand(str_sql, cn);
                    int n_ile = (int)cmd.ExecuteScalar();
                    if (n_ile > 0)
                    {
                        DialogResult dres = MessageBox.Show("Baza: " + par_nazwa + " istnieje na serwerze: " + par_lokalizacja + "\r\nUsunąć istniejącą bazę i utworzyć nową?\r\n\r\n[Tak] - istniejąca baza zostanie usunięta a w jej miejsce zostanie utworzona nowa\r\n[Nie] - do istniejącej bazy danych zostanie dodana struktura tablic programu\r\n[Anuluj] - anulowanie operacji",
                                                            "Baza danych", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                        if (dres == DialogResult.Cancel)
                        {
                            cn.Close();
                            return false;
                        }
                        else if (dres == DialogResult.Yes)
                        {
                            //skasowanie bazy
                            if (MessageBox.Show("Baza danych: " + par_nazwa + " zostanie usunięta z serwera: " + par_lokalizacja + "\r\nOperacja ta jest NIEODWRACALNA (nie będzie można później przywrócić usuniętej bazy).\r\nUsunąć bazę danych: " + par_nazwa + "?",
                                    "Usuwanie bazy danych",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // Brackets quote the name as an identifier, and any ']' in it is
                                // doubled: a]b becomes [a]]b].
                                str_sql = "DROP DATABASE [" + par_nazwa.Replace("]", "]]") + "]";
                                cmd = new OleDbCommand(str_sql, cn);
                                cmd.ExecuteNonQuery();
                                // Setting the count to zero makes the CREATE DATABASE step below
                                // run for the dropped name.
                                n_ile = 0;
                            }
                            else
                            {
                                // A declined deletion leaves the database as it was.
                                cn.Close();
                                return false;
                            }
                        }
                    }

                    // CREATE DATABASE runs only when no database of that name is left. After No the
                    // existing database gets the program's tables.
                    if (n_ile == 0)
                    {
                        // The new database gets the Polish_CI_AS collation, which is
                        // case-insensitive and accent-sensitive.
                        str_sql = "CREATE DATABASE [" + par_nazwa.Replace("]", "]]") + "] COLLATE Polish_CI_AS";
                        cmd = new OleDbCommand(str_sql, cn);
                        cmd.ExecuteNonQuery();
                    }
                    // The master connection is closed before BazaStruktura opens its own
                    // connection to the target database.
                    cn.Close();

                    //tworzenie struktury bazy danych
                    if (!BazaStruktura(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo, pbar, out opis_blad))
                    {
                        return false;
                    }
                }
                catch (Exception exception)
                {
                    if (cn != null) cn.Close();
                    string blad = "";
                    // A server message containing "autoryzacj" gets a hint to enter server
                    // credentials. Every other error gets the generic text. Both are reported with
                    // the last SQL text that ran.
                    if (exception.Message.IndexOf("autoryzacj") > 0)
                    {
                        blad = "Podaj login i hasło użytkownika zdefiniowanego w serwerze: " + par_lokalizacja;
                    }
                    else
                    {
                        blad = "Błąd tworzenia bazy danych Express 2008";
                    }

                    FunSys.ErrorHandler(exception, blad, str_sql);
                    return false;
                }
                Cursor.Current = Cursors.Default;
                return true;
            }
            // Only a format other than "sdf" or "svr" reaches this point.
            Cursor.Current = Cursors.Default;
            return false;
        }

        /// <summary>
        /// Runs the table script named by ParProg.PlikBazy from the program folder. It splits the
        /// script into batches at lines holding only GO and runs each batch as one command on a
        /// single connection. It then writes BazaWersja and BazaProgram into db_param, and
        /// TestujPolaczenie later checks BazaProgram. On failure it returns false, with blad_tekst
        /// holding the message and the batch that failed; earlier batches stay applied because no
        /// transaction is used.
        /// </summary>
        public static bool BazaStruktura(string par_format, string par_lokalizacja, string par_nazwa, string par_user, string par_haslo, ProgressBar pbar, out string blad_tekst)
        {
            //*** ładowanie kodów tworzących strukturę bazy
            string plik_kody = Application.StartupPath + "\\" + ParProg.PlikBazy;
            blad_tekst = "";

            if (!File.Exists(plik_kody))
            {
                MessageBox.Show("Brak pliku struktury bazy: " + plik_kody + ". Sprawdź czy plik znajduje się we wskazanej lokalizacji oraz czy posiadasz wymagane prawa dostępu do pliku.",
                                "Błąd odczytu pliku",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            string linie = File.ReadAllText(plik_kody);
            // The separator needs CRLF on both sides of GO. "A\r\nGO\r\nB" gives two batches, but
            // a script with LF-only line ends, or with a GO that has no CRLF after it, stays as
            // one batch.
            string[] zapytania = linie.Split(new string[] { "\r\nGO\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

            //nawiazanie połaczenia
            string par_constr = UtworzParConStr(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo);
            string komenda = "";
            var cn = new OleDbConnection(par_constr);
            // Open is outside the try. A failure to connect therefore propagates to the caller and
            // is not put into blad_tekst.
            cn.Open();
            try
            {
                pbar.Value = 0;
                int nr = 0;

                Cursor.Current = Cursors.WaitCursor;
                foreach (string zap in zapytania)
                {
                    komenda = zap.Trim();

                    // A batch that starts with a "--" comment is cut to start at its first CREATE,
                    // which drops the comment header. Such a batch must contain CREATE, or
                    // Substring throws and the catch reports the failure.
                    if (komenda.Length > 2 && komenda.Substring(0, 2) == "--")
                    {
                        komenda = komenda.Substring(komenda.IndexOf("CREATE"));
                    }
                    if (!string.IsNullOrEmpty(komenda))
                    {
                        //w ten sposso uruchamiać kody sql można tylko w .ms
                        //przy tworzeniu bazy dla windows mobile (ce) należy użyć taką konstrukcję - jednak przy generowaniu nie dochodzi często do rozebrania pliku na linie i trzeba uruchamiać jako całość - jednak nie mogą być
                        //tam zagnieżdżone jakieś transakcje itp
                        //http://support.microsoft.com/kb/310472
                        var cmd = new OleDbCommand(komenda, cn);
                        cmd.ExecuteNonQuery();
                    }
                    // nr is read before it is incremented. With four batches the bar shows 0, 25,
                    // 50 and 75, then it is reset to 0 and never shows 100.
                    pbar.Value = (int)(((float)nr++ / zapytania.Length) * 100);

                    // The pause runs on the calling thread and adds 50 ms for each batch, so 200
                    // batches add 10 seconds.
                    Thread.Sleep(50);
                }
                pbar.Value = 0;

                cn.Close();
                cn.Dispose();


                //uaktualnenie wersji bazy danych
                string wersja_bazy = ParametrRejOdczytEX("BazaWersja", "Baza", "Wersja struktury bazy", "0", par_constr);
                int n_wersja_bazy = Convert.ToInt32(wersja_bazy);
                ParametrZapiszEx("BazaWersja", n_wersja_bazy.ToString(), par_constr);
                // BazaProgram is only inserted when it is missing. A value already stored is kept
                // and is not overwritten with the product name.
                ParametrRejOdczytEX("BazaProgram", "Baza", "Program bazy", Application.ProductName, par_constr);
            }
            catch (Exception exception)
            {
                cn.Close();
                blad_tekst = "Błąd generowania struktury bazy danych.\r\n" + exception.Message + "\r\n" + komenda;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same batch runner as BazaStruktura, but for the initial-data script named by
        /// ParProg.PlikDane. A batch that starts with "--" is cut at its first INSERT, so it must
        /// contain one. No parameters are written afterwards.
        /// </summary>
        public static bool DaneStart(string par_format, string par_lokalizacja, string par_nazwa, string par_user, string par_haslo, ProgressBar pbar, out string blad_tekst)
        {
            //*** ładowanie kodów wypełniających ewentualnie bazę danych domyściami
            string plik_kody = Application.StartupPath + "\\" + ParProg.PlikDane;
            blad_tekst = "";
            if (!File.Exists(plik_kody))
            {
                MessageBox.Show("Brak pliku danych początkowych bazy: " + plik_kody + ". Sprawdź czy plik znajduje się we wskazanej lokalizacji oraz czy posiadasz wymagane prawa dostępu do pliku.",
                                "Błąd odczytu pliku",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            string linie = File.ReadAllText(plik_kody);
            string[] zapytania = linie.Split(new string[] { "\r\nGO\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);

            //nawiazanie połaczenia
            string par_constr = UtworzParConStr(par_format, par_lokalizacja, par_nazwa, par_user, par_haslo);
            string komenda = "";
            var cn = new OleDbConnection(par_constr);
            cn.Open();
            try
            {
                pbar.Value = 0;
                int nr = 0;
                Cursor.Current = Cursors.WaitCursor;
                foreach (string zap in zapytania)
                {
                    komenda = zap.Trim();

                    if (komenda.Length > 2 && komenda.Substring(0, 2) == "--")
                    {
                        komenda = komenda.Substring(komenda.IndexOf("INSERT"));
                    }
                    if (!string.IsNullOrEmpty(komenda))
                    {
                        //w ten sposso uruchamiać kody sql można tylko w .ms
                        //przy tworzeniu bazy dla windows mobile (ce) należy użyć taką konstrukcję - jednak przy generowaniu nie dochodzi często do rozebrania pliku na linie i trzeba uruchamiać jako całość - jednak nie mogą być
                        //tam zagnieżdżone jakieś transakcje itp
                        //http://support.microsoft.com/kb/310472
                        var cmd = new OleDbCommand(komenda, cn);
                        cmd.ExecuteNonQuery();
                    }
                    pbar.Value = (int)(((float)nr++ / zapytania.Length) * 100);
                    Thread.Sleep(50);
                }
                pbar.Value = 0;

                cn.Close();
                cn.Dispose();
            }
            catch (Exception exception)
            {
                cn.Close();
                blad_tekst = "Błąd dodawania danych początkowych.\r\n" + exception.Message + "\r\n" + komenda;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes the password of a Compact database only; every other kind returns false. The
        /// connection is reloaded by name first, and ParBaza.BazaHaslo must hold the current
        /// password. ParBaza.BazaHaslo is set to the new password only after success, and
        /// ParBaza.BazaConStr is not rebuilt here.
        /// </summary>
        public static bool BazaZmienHaslo(string par_polaczenie, string par_nowehaslo)
        {
            UtworzRegConStr(par_polaczenie);
            Cursor.Current = Cursors.WaitCursor;
            if (ParBaza.BazaRodzaj == "sdf")
            {
                string con_str = "DataSource=" + ParBaza.BazaLokalizacja + "\\" + ParBaza.BazaNazwa + "; Password=" + ParBaza.BazaHaslo + ";LCID=1045;";
                try
                {
                    //http://msdn2.microsoft.com/en-us/library/system.data.sqlserverce.sqlceengine.aspx
                    var cn = new SqlCeEngine(con_str);
                    // Compact copies the database under the new password. The empty Data Source in
                    // the target string makes SqlCeEngine write the result over the source file.
                    cn.Compact("Data Source=; Password = " + par_nowehaslo);
                    cn.Dispose();

                    Cursor.Current = Cursors.Default;
                    ParBaza.BazaHaslo = par_nowehaslo;
                    return true;
                }
                catch (Exception exception)
                {
                    string blad = "Błąd zmiany hasła";
                    FunSys.ErrorHandler(exception, blad, "");
                    return false;
                }

            }
            return false;
        }

        // ##** wykonanie komendy SQL bez zwracania wyniku
        public static bool ExecuteNonQuery(string par_komenda)
        {
            // Runs one command on a new connection made from ParBaza.BazaConStr. Errors are
            // reported through FunSys.ErrorHandler with the command text. true means only that the
            // command ran without an exception, whatever number of rows it changed.
            var conn = new OleDbConnection(ParBaza.BazaConStr);

            try
            {
                conn.Open();

                var cmd = new OleDbCommand(par_komenda, conn);

                cmd.ExecuteNonQuery();

                conn.Close();
                conn.Dispose();

                return true;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return false;
            }
        }

        /// <summary>
        /// Unlike ExecuteNonQuery, it returns the count of changed rows and lets every exception
        /// reach the caller.
        /// </summary>
        public static int ExecuteNonQueryEX(string par_komenda, string con_string)
        {
            var conn = new OleDbConnection(con_string);
            conn.Open();
            var cmd = new OleDbCommand(par_komenda, conn);
            int ile = cmd.ExecuteNonQuery();
            conn.Close();
            conn.Dispose();

            return ile;
        }

        /// <summary>
        /// Returns the first column of the first row as text. A NULL value becomes an empty string
        /// through DBNull.ToString. No row gives par_default, and an error gives "blad" after the
        /// error report.
        /// </summary>
        public static string ExecuteSelectStr(string par_komenda, string par_default)
        {
            string result = par_default;
            var conn = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                conn.Open();
                var cmd = new OleDbCommand(par_komenda, conn);
                OleDbDataReader odr = cmd.ExecuteReader();
                if (odr.Read()) result = odr[0].ToString();
                odr.Close();
                conn.Close();
                odr.Dispose();
                conn.Dispose();

                return result;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return "blad";
            }
        }

        /// <summary>
        /// The finally disposes the connection on every path, and exceptions still pass to the
        /// caller. TestujPolaczenie and ParametrRejOdczytEX rely on this to see failures.
        /// </summary>
        public static string ExecuteSelectStrEX(string par_komenda, string par_default, string con_str)
        {
            string result = par_default;
            var conn = new OleDbConnection(con_str);
            try
            {
                conn.Open();
                var cmd = new OleDbCommand(par_komenda, conn);
                OleDbDataReader odr = cmd.ExecuteReader();
                if (odr.Read()) result = odr[0].ToString();
                odr.Close();
                conn.Close();
                odr.Dispose();

                return result;
            }
            finally
            {
                conn.Dispose();
            }
        }

        /// <summary>
        /// Has three outcomes: the first row's value, par_default when there is no row or the value
        /// is NULL, and par_blad on an error. Example: SELECT MAX(id) on an empty table returns one
        /// NULL row, which gives par_default.
        /// </summary>
        public static int ExecuteSelectInt(string par_komenda, int par_default, int par_blad)
        {
            int result = par_default;
            var conn = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                conn.Open();
                var cmd = new OleDbCommand(par_komenda, conn);
                OleDbDataReader odr = cmd.ExecuteReader();
                if (odr.Read()) result = Convert.IsDBNull(odr[0]) ? par_default : Convert.ToInt32(odr[0]);
                odr.Close();
                conn.Close();
                odr.Dispose();
                conn.Dispose();

                return result;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return par_blad;
            }
        }

        public static int ExecuteInsertAutoId(string par_komenda, string max_komenda)
        {
            OleDbTransaction transakcja = null;
            try
            {
                var conn = new OleDbConnection(ParBaza.BazaConStr);
                int nowe_id = 0;
                conn.Open();
                // The transaction uses ReadUncommitted, so reading the maximum id does not wait
                // for other writers and can see rows they have not yet committed.
                transakcja = conn.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                var cmd = new OleDbCommand();
                cmd.Connection = conn;
                cmd.Transaction = transakcja;
                cmd.CommandText = max_komenda;
                // The reader is closed before the insert runs on the same connection and
                // transaction.
                OleDbDataReader odr = cmd.ExecuteReader();
                // A NULL maximum, as from an empty table, or no row at all counts as 0, so the
                // first id is 1.
                if (odr.Read()) nowe_id = Convert.IsDBNull(odr[0]) ? 0 : Convert.ToInt32(odr[0]);
                odr.Close();

                nowe_id++;
                // The placeholder is plain text. par_komenda must contain @nowe_id wherever the
                // key belongs, and an error report shows the command after the id was put in.
                par_komenda = par_komenda.Replace("@nowe_id", nowe_id.ToString());

                var cmd2 = new OleDbCommand();
                cmd2.Connection = conn;
                cmd2.Transaction = transakcja;
                cmd2.CommandText = par_komenda;
                cmd2.ExecuteNonQuery();

                transakcja.Commit();

                conn.Close();

                return nowe_id;
            }
            catch (Exception exception)
            {
                if (transakcja != null) transakcja.Rollback();
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return 0;
            }
        }

        /// <summary>
        /// Works like ExecuteInsertAutoId, but the key is read and returned as a 64-bit number.
        /// </summary>
        public static long ExecuteInsertAutoIdLong(string par_komenda, string max_komenda)
        {
            OleDbTransaction transakcja = null;
            try
            {
                var conn = new OleDbConnection(ParBaza.BazaConStr);
                long nowe_id = 0;
                conn.Open();
                transakcja = conn.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);

                var cmd = new OleDbCommand();
                cmd.Connection = conn;
                cmd.Transaction = transakcja;
                cmd.CommandText = max_komenda;
                OleDbDataReader odr = cmd.ExecuteReader();
                if (odr.Read()) nowe_id = Convert.IsDBNull(odr[0]) ? 0 : Convert.ToInt64(odr[0]);
                odr.Close();
                odr.Dispose();

                nowe_id++;
                par_komenda = par_komenda.Replace("@nowe_id", nowe_id.ToString());

                var cmd2 = new OleDbCommand();
                cmd2.Connection = conn;
                cmd2.Transaction = transakcja;
                cmd2.CommandText = par_komenda;
                cmd2.ExecuteNonQuery();

                transakcja.Commit();

                conn.Close();

                return nowe_id;
            }
            catch (Exception exception)
            {
                if (transakcja != null) transakcja.Rollback();
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return 0;
            }
        }

        /// <summary>
        /// true when the query returns at least one row. false both when it returns none and when
        /// it fails; a failure also shows an error report.
        /// </summary>
        public static bool Exists(string par_komenda)
        {
            var conn = new OleDbConnection(ParBaza.BazaConStr);
            try
            {
                conn.Open();
                var cmd = new OleDbCommand(par_komenda, conn);

                OleDbDataReader odr = cmd.ExecuteReader();
                if (odr.HasRows && odr.Read())
                {
                    odr.Close();
                    conn.Close();
                    return true;
                }
                odr.Close();
                conn.Close();

                return false;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return false;
            }
        }

        //**** ostrzeżenie: po użyciu wymagane zamknięcie połączenia: dataReader.Close(); i dół zagnierzdzenia - inaczej po 256 (czy 1024) uruchominiach następuje błąd z braku wolnego portu komunikacyjnego
        public static OleDbDataReader ExecuteReader(string par_komenda)
        {
            // Returns an open reader, or null after an error report. Callers must check for null
            // before calling Read, and must close the reader to release the connection.
            var conn = new OleDbConnection(ParBaza.BazaConStr);

            try
            {
                conn.Open();
                var cmd = new OleDbCommand(par_komenda, conn);
                // The reader owns the connection, so closing the reader closes it too.
                OleDbDataReader odr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                return odr;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd połączenia lub wykonania komendy SQL", par_komenda);
                return null;
            }
        }


        //** wypełnianie comboboxa danymi - Display z drugiego pola kwerendy, Value z pierwszego pola, dane dodatkowe z trzeciego pola

        public static void ComboBoxPopulate(ComboBox cmb, string par_komenda, string par_nullstr, string par_nullvalue)
        {
            // Fills the combo from a query whose first column is the value (string, Int16, Int32
            // or Int64), whose second column is the display text read as a string, and whose
            // optional third column is extra data. When par_nullstr is not empty, an item holding
            // par_nullvalue is added before the first row. That item's type follows the first
            // row's value column, and for a numeric column par_nullvalue must parse as an int.
            // Rows with any other value type are skipped.
            OleDbDataReader odr = ExecuteReader(par_komenda);
            try
            {
                cmb.DataSource = null;
                cmb.Items.Clear();
                // The query, the null text and the null value are stored in Tag with a '|' between
                // them, and ComboBoxRefresh reads them back from there. This means par_nullstr must
                // not contain '|'.
                cmb.Tag = par_komenda + "|" + par_nullstr + "|" + par_nullvalue;
                var coll = new ArrayList();
                string dane = "";

                // start makes the null item appear once, ahead of the first row. With no rows, no
                // null item is added in the loop.
                bool start = true;
                while (odr.Read())
                {
                    if (par_nullstr.Length > 0 & start)
                    {
                        if (odr[0] is System.String)
                        {
                            coll.Add(new CmbItmStrVal(par_nullstr, par_nullvalue, ""));
                        }
                        else coll.Add(new CmbItmNumVal(par_nullstr, System.Convert.ToInt32(par_nullvalue), ""));
                    }
                    start = false;

                    // dane keeps its last value between rows. With only two columns it stays "".
                    // Otherwise it is the third column as text, with NULL as "".
                    if (odr.FieldCount > 2)
                    {
                        if (odr[2] is System.String)
                        {
                            dane = odr.GetString(2);
                        }
                        else if (odr.IsDBNull(2))
                        {
                            dane = "";
                        }
                        else
                        {
                            dane = odr[2].ToString();
                        }
                    }

                    if (odr[0] is System.String)
                    {
                        coll.Add(new CmbItmStrVal(odr.GetString(1), odr.GetString(0), dane));
                    }
                    else if (odr[0] is System.Int16)
                    {
                        coll.Add(new CmbItmNumVal(odr.GetString(1), odr.GetInt16(0), dane));
                    }
                    else if (odr[0] is System.Int32)
                    {
                        coll.Add(new CmbItmNumVal(odr.GetString(1), odr.GetInt32(0), dane));
                    }
                    else if (odr[0] is System.Int64)
                    {
                        coll.Add(new CmbItmNumVal(odr.GetString(1), odr.GetInt64(0), dane));
                    }
                }

                odr.Close();
                odr.Dispose();
                // An empty result still gets one item: par_nullstr with an empty string value,
                // even when par_nullstr is itself empty.
                if (coll.Count == 0) coll.Add(new CmbItmStrVal(par_nullstr, "", ""));

                cmb.DataSource = coll;
                if (coll.Count > 0)
                {
                    cmb.BindingContext = new BindingContext();
                    cmb.DisplayMember = "Display";
                    cmb.ValueMember = "Value";
                }
                // A list with a single item, such as the placeholder for an empty result, has that
                // item selected automatically.
                if (cmb.Items.Count == 1)
                {
                    cmb.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd wypełnienia listy", par_komenda);
            }
        }

        /// <summary>
        /// Runs the query saved in Tag by ComboBoxPopulate again and rebuilds the items in the same
        /// way. Example: the Tag "SELECT id, name FROM t|(none)|0" gives the query, the null text
        /// "(none)" and the null value "0".
        /// </summary>
        public static void ComboBoxRefresh(ComboBox cmb)
        {
            string par_komenda = cmb.Tag.ToString();
            // The Tag is split at the first and the last '|'. Setting Tag to "refreshing" while
            // the refresh runs lets event handlers notice it, and the original text is written
            // back at the end.
            string par_nullstr = par_komenda.Substring(par_komenda.IndexOf("|"));
            string par_nullvalue = par_nullstr.Substring(par_nullstr.LastIndexOf("|") + 1);
            par_nullstr = par_nullstr.Substring(0, par_nullstr.LastIndexOf("|")).Replace("|", "");
            par_komenda = par_komenda.Substring(0, par_komenda.IndexOf("|"));
            cmb.Tag = "refreshing";
            OleDbDataReader odr = ExecuteReader(par_komenda);
            try
            {
                // The old index is set again after rebinding. If the list is now shorter than that
                // index, setting it throws and the catch reports it.
                int nr_index = cmb.SelectedIndex;

                cmb.DataSource = null;
                cmb.Items.Clear();
                var coll = new ArrayList();
                string par_dane = "";
                bool start = true;

                while (odr.Read())
                {
                    if (par_nullstr.Length > 0 & start)
                    {
                        if (odr[0] is System.String)
                        {
                            coll.Add(new CmbItmStrVal(par_nullstr, par_nullvalue, ""));
                        }
                        else coll.Add(new CmbItmNumVal(par_nullstr, System.Convert.ToInt32(par_nullvalue), ""));
                    }
                    start = false;
                    if (odr.FieldCount > 2)
                    {
                        if (odr[2] is System.String)
                        {
                            par_dane = odr.GetString(2);
                        }
                        else if (odr.IsDBNull(2))
                        {
                            par_dane = "";
                        }
                        else
                        {
                            par_dane = odr[2].ToString();
                        }
                    }

                    if (odr[0] is System.String)
                    {
                        coll.Add(new CmbItmStrVal(odr.GetString(1), odr.GetString(0), par_dane));
                    }
                    else if (odr[0] is System.Int16)
                    {
                        coll.Add(new CmbItmNumVal(odr.GetString(1), odr.GetInt16(0), par_dane));
                    }
                    else if (odr[0] is System.Int32)
                    {
                        coll.Add(new CmbItmNumVal(odr.GetString(1), odr.GetInt32(0), par_dane));
                    }
                    else if (odr[0] is System.Int64)
                    {
                        coll.Add(new CmbItmNumVal(odr.GetString(1), odr.GetInt64(0), par_dane));
                    }
                }

                odr.Close();
                odr.Dispose();
                if (coll.Count == 0) coll.Add(new CmbItmStrVal(par_nullstr, "", ""));

                cmb.DataSource = coll;
                cmb.DisplayMember = "Display";
                if (coll.Count > 0) cmb.ValueMember = "Value";
                cmb.SelectedIndex = nr_index;
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd odświeżenia listy", "");
            }
            // This line is outside the try, so Tag gets its original text back even after an
            // error.
            cmb.Tag = par_komenda + "|" + par_nullstr + "|" + par_nullvalue;
        }

        //** wyeliminowanie z comboboxa dublujących się wierszy
        public static void ComboBoxDistinct(ComboBox cmb)
        {
            // Removes items whose Value repeats an earlier item's, keeping the first one, and
            // rebinds the combo only if something was removed. The item type is taken from the
            // first item. Example: the values 1, 2, 1, 1 leave 1, 2.
            bool usuniete = false;
            var coll = new ArrayList();
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                coll.Add(cmb.Items[i]);
            }
            if (coll.Count > 0)
            {
                if (coll[0] is CmbItmStrVal)
                {
                    for (int i = 0; i < coll.Count - 1; i++)
                    {
                        if (i < coll.Count - 1)
                        {
                            CmbItmStrVal wsk1 = (CmbItmStrVal)(coll[i]);
                            for (int j = i + 1; j < coll.Count; j++)
                            {
                                CmbItmStrVal wsk2 = (CmbItmStrVal)(coll[j]);
                                if (wsk1.Value == wsk2.Value)
                                {
                                    // the next item now stands at j
                                    coll.Remove(wsk2);
                                    j--;
                                    usuniete = true;
                                }
                            }
                        }
                    }
                }
                if (coll[0] is CmbItmNumVal)
                {
                    for (int i = 0; i < coll.Count - 1; i++)
                    {
                        if (i < coll.Count - 1)
                        {
                            CmbItmNumVal wsk1 = (CmbItmNumVal)(coll[i]);
                            for (int j = i + 1; j < coll.Count; j++)
                            {
                                CmbItmNumVal wsk2 = (CmbItmNumVal)(coll[j]);
                                if (wsk1.Value == wsk2.Value)
                                {
                                    // the next item now stands at j
                                    coll.Remove(wsk2);
                                    j--;
                                    usuniete = true;
                                }
                            }
                        }
                    }
                }
            }
            if (usuniete)
            {
                cmb.DataSource = null;
                cmb.Items.Clear();

                cmb.DataSource = coll;
                cmb.DisplayMember = "Display";
                cmb.ValueMember = "Value";
            }
        }

        /// <summary>
        /// Selects the item whose value, read as text, equals par_value. It does this by setting
        /// SelectedIndex to each item in turn, so selection-change events fire for every item it
        /// passes. The combo must be bound with a ValueMember for SelectedValue to be set.
        /// </summary>
        public static void ComboBoxSetValue(ComboBox cmb, string par_value)
        {
            bool znaleziono = false;
            int cur_index = -1;
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                cmb.SelectedIndex = i;
                string value = cmb.SelectedValue.ToString();

                // The fallback index is 0 only when the first item's value is "-1". Otherwise it
                // stays -1, which clears the selection.
                if (i == 0 & value == "-1") cur_index = 0;

                if (value == par_value)
                {
                    cmb.SelectedIndex = i;
                    i = cmb.Items.Count;
                    znaleziono = true;
                    break;
                }
            }
            //ustawienie domyślne - zerowe index
            if (!znaleziono)
            {
                cmb.SelectedIndex = cur_index;
                // Mono turns the first -1 on a data-bound combo into 0; the second one clears it.
                cmb.SelectedIndex = cur_index;
            }
        }

        /// <summary>
        /// Reads the plik column of the row with the given plik_id from the table named in tablica.
        /// The table name goes into the command text unchanged.
        /// </summary>
        public static Stream PlikFromDatabase(long par_plikid, string tablica)
        {
            string komenda = "SELECT plik FROM " + tablica + " WHERE plik_id = " + par_plikid;
            return PlikFromDatabase(komenda);
        }

        /// <summary>
        /// Uses the current ParBaza settings. Any failure becomes an error report and null, and a
        /// missing row also gives null.
        /// </summary>
        public static Stream PlikFromDatabase(string komenda)
        {
            try
            {
                return PlikFromDatabaseEX(komenda, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo);
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd odczytu pliku z bazy", komenda);
                return null;
            }
        }

        /// <summary>
        /// Reads one binary value with the SqlCe or SqlClient provider instead of OLE DB and wraps
        /// the bytes in a MemoryStream at position 0. Every kind other than "sdf" is treated as a
        /// server. No row gives null. A NULL value is DBNull, not null, so the byte[] cast throws
        /// and the exception reaches the caller.
        /// </summary>
        public static Stream PlikFromDatabaseEX(string komenda, string baza_rodzaj, string baza_lokalizacja, string baza_nazwa, string baza_login, string baza_haslo)
        {
            Stream memStream = null;

            if (baza_rodzaj == "sdf")
            {
                // The same password as the one used for writing opens the file.
                string con_str = "Data Source=" + baza_lokalizacja + "\\" + baza_nazwa + ";Persist Security Info=False;Password=" + baza_haslo + ";";
                SqlCeConnection cn = new SqlCeConnection(con_str);
                cn.Open();

                SqlCeCommand cmd = new SqlCeCommand(komenda, cn);
                object img = cmd.ExecuteScalar();

                if (img != null)
                {
                    memStream = new MemoryStream((byte[])img);
                }

                cn.Close();
                cn.Dispose();
            }
            else
            {
                // SqlClient takes no Provider key. The rest matches the "svr" string built by
                // UtworzParConStr.
                string con_str = "Data Source=" + baza_lokalizacja + "; Initial Catalog=" + baza_nazwa + ";User Id=" + baza_login + ";Password=" + baza_haslo + ";";
                var cn = new SqlConnection(con_str);
                cn.Open();

                var cmd = new SqlCommand(komenda, cn);
                object img = cmd.ExecuteScalar();

                if (img != null)
                {
                    memStream = new MemoryStream((byte[])img);
                }

                cn.Close();
                cn.Dispose();
            }
            return memStream;
        }

        public static bool PlikToDatabase(string kom_upd, string par_sciezkaplik)
        {
            try
            {
                return PlikToDatabaseEx(kom_upd, par_sciezkaplik, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo);
            }
            catch (Exception exception)
            {
                FunSys.ErrorHandler(exception, "Błąd zapisu pliku do bazy. Plik: " + par_sciezkaplik, kom_upd);
                return false;
            }
        }

        public static bool PlikToDatabaseEx(string kom_upd, string par_sciezkaplik, string baza_rodzaj, string baza_lokalizacja, string baza_nazwa, string baza_login, string baza_haslo)
        {
            //odczyt pliku i zapis do bazy
            if (baza_rodzaj == "sdf")
            {
                string con_str = "Data Source=" + baza_lokalizacja + "\\" + baza_nazwa + ";Max Database Size = 4090; Max Buffer Size = 1024;Persist Security Info=False;Password=" + baza_haslo + ";";
                var cn1 = new SqlCeConnection(con_str);
                Byte[] filearr = FileToStream(par_sciezkaplik);
                cn1.Open();

                var cmd = new SqlCeCommand(kom_upd, cn1);
                cmd.Parameters.AddWithValue("@img", filearr);
                cmd.ExecuteNonQuery();

                cn1.Close();
                cn1.Dispose();
            }
            else
            {
                string con_str = "Data Source=" + baza_lokalizacja + "; Initial Catalog=" + baza_nazwa + ";User Id=" + baza_login + ";Password=" + baza_haslo + ";";
                var cn = new SqlConnection(con_str);
                Byte[] filearr = FileToStream(par_sciezkaplik);
                cn.Open();

                var cmd = new SqlCommand(kom_upd, cn);
                cmd.Parameters.AddWithValue("@img", filearr);

                cmd.ExecuteNonQuery();

                cn.Close();
                cn.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Loads the file into an array sized to the file's length and fills it with one Read call.
        /// </summary>
        private static Byte[] FileToStream(string nazwa_pliku)
        {
            FileStream fs = File.OpenRead(nazwa_pliku);
            Byte[] imgarray = new Byte[fs.Length];
            fs.Read(imgarray, 0, imgarray.Length);
            fs.Close();
            fs.Dispose();
            return imgarray;
        }

        public static void StreamToFile(string fileFullPath, Stream stream)
        {
            // Writes the stream's bytes to the file, creating it or overwriting an existing one.
            // An empty stream returns before any file is created. Reading starts at the stream's
            // current position, so a stream from PlikFromDatabaseEX, which starts at 0, is written
            // in full.
            if (stream.Length == 0) return;

            // Create a FileStream
            using (FileStream fileStream = File.Create(fileFullPath, (int)stream.Length))
            {
                // Fill the bytes[] array with the stream data
                byte[] bytesInStream = new byte[stream.Length];
                stream.Read(bytesInStream, 0, bytesInStream.Length);

                // Use FileStream object to write to the specified file
                fileStream.Write(bytesInStream, 0, bytesInStream.Length);
            }
        }
    }
}
