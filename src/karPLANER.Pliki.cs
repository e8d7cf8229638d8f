/*
 * Handles most events of the planner form: it normalises the hour typed for a task, holds the SQL
 * that lists tasks, and shows, hides and saves grid column settings. It colours grid rows from
 * values in the query, copies text or grid content to the clipboard, and opens the help, question
 * and update actions. It manages the attachment list `lstPliki` through the context menu, Delete,
 * copy, paste, drag and drop and renaming, tagging each item with a status letter. Any edit to the
 * task or its files enables `butZadZapisz`, and most file changes also set the shared flag
 * `mod_pliki`.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Alnenia
{
    public partial class karPLANER : Form
    {
        /// <summary>
        /// Turns loosely typed hours into HH:mm before accepting them. For example "1230" becomes
        /// "12:30", "9" becomes "09:00" and "9.5" becomes "09:50". Text that still fails to parse,
        /// such as an empty box (which becomes "0:00"), is cleared rather than rejected, so
        /// validation never cancels focus changes.
        /// </summary>
        private void txtZadGodz_Validating( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // wpisanie godzin bez separatorow
            string dStr = txtZadGodz.Text.Replace( ".", ":" );
            // Dots and commas are both treated as the hour separator, so only ':' has to be
            // handled below.
            dStr = dStr.Replace( ",", ":" );

            // Kiedy nie ma separatora
            if( dStr.IndexOf( ":" ) < 0 )
            {
                // trzycyfrowy lub czterocyfrowy lub wiecej
                if( dStr.Length > 2 )
                {
                    // doczepienie ":"
                    dStr = dStr.Substring( 0, 2 ) + ":" + dStr.Substring( 2 );
                }
                else
                {
                    // One or two digits with no separator are taken as whole hours, e.g. "7"
                    // becomes "7:00".
                    dStr += ":00";
                }
            }

            // minuty wpisane za cyfra godzin
            if( dStr.IndexOf( ":" ) < 2 )
            {
                // A single hour digit before the separator gets a leading zero, because HH in the
                // exact format needs two digits.
                dStr = "0" + dStr;
            }

            // pojedyncza minuta
            if( dStr.Length - dStr.IndexOf( ":" ) < 3 )
            {
                // A single minute digit is read as tens of minutes: "09:5" becomes "09:50".
                dStr += "0";
            }

            // sprawdzenie czy dobre formaty
            DateTime dTime;
            // The invariant culture and exact format make the result independent of the user's
            // regional time settings.
            if( DateTime.TryParseExact( dStr, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dTime ) )
            {
                // The text shown back is in the same HH:mm, so validating it again keeps it.
                txtZadGodz.Text = dTime.ToString( "HH:mm" );
            }
            else
            {
                // Clearing the box, rather than setting e.Cancel, lets the user leave the field
                // even after a bad entry.
                txtZadGodz.Clear();
            }
        }

        /// <summary>
        /// Base task query. Its aliases (s__nazwa, t__nazwa, termin, dni_do, uwagi, pliki, t__rgb,
        /// s__rgb, s__styl, zad_id, tem_id, stat_id) are the cell and column names the handlers
        /// below look up. dni_do is the number of days from today to the deadline, so it is
        /// negative once the deadline has passed. znacz_sort is 0 when fewer than 14 days remain
        /// and 1 otherwise.
        /// </summary>
        public static string komSELECT
        = "SELECT z.zad_id, z.stat_id, z.tem_id, s.nazwa As s__nazwa, t.nazwa As t__nazwa, z.nazwa, z.termin, " +
        "DATEDIFF(DAY, getdate(), termin) As dni_do, z.uwagi, z.pliki, " +
        "CASE WHEN DATEDIFF(DAY, getdate(), termin) < 14 THEN 0 ELSE 1 END as znacz_sort, " +
        "s.kolejnosc As s__kolejnosc, t.kolejnosc As t__kolejnosc, t.zad_rgb As t__rgb, s.zad_rgb As s__rgb, s.zad_styl As s__styl " +
        "FROM pla_zadania As z " +
        "JOIN pla_statusy As s ON z.stat_id = s.stat_id " +
        "JOIN pla_tematy As t ON z.tem_id = t.tem_id ";
        /// <summary>
        /// The always-true condition lets filters be added with " AND ..." without checking whether
        /// one is first.
        /// </summary>
        public static string komWHERE = " WHERE 1 = 1 ";
        /// <summary>
        /// Tasks due within 14 days come first, then by days left, then by status name. For
        /// example, a task due in 3 days is listed before one due in 20 days, even if its status
        /// name sorts later.
        /// </summary>
        private static string komORDER = " ORDER BY znacz_sort, dni_do, s__nazwa";

        // naglowek wybor wielu menu
        private void mnuHeadMenu_Click( object sender, System.EventArgs e )
        {
            // head_column is compared against the query's aliases to tell which column header
            // opened the menu.
            if( head_column == "t__nazwa" )
            {
                // Flips the flag and stores it as "1" or "0", since Convert.ToInt16 of a bool
                // gives 1 or 0.
                ParBaza.WidokTematMenu = !ParBaza.WidokTematMenu;
                FunBaza.ParametrRejZapisz( "Menu Temat", "Widok", "Widok menu Temat", Convert.ToInt16( ParBaza.WidokTematMenu ).ToString() );
            }
            // These two checks are independent if statements, but a column name can match at most
            // one of them.
            if( head_column == "s__nazwa" )
            {
                ParBaza.WidokStatusMenu = !ParBaza.WidokStatusMenu;
                FunBaza.ParametrRejZapisz( "Menu Status", "Widok", "Widok menu Status", Convert.ToInt16( ParBaza.WidokStatusMenu ).ToString() );
            }
        }

        // pokaz wszystko
        private void mnuHeadWszystkie_Click( object sender, System.EventArgs e )
        {
            // Every column flag is set to visible and then saved one by one, before the grid is
            // refreshed once at the end.
            ParBaza.WidokKolumnaStatus = true;
            ParBaza.WidokKolumnaTemat = true;
            ParBaza.WidokKolumnaTermin = true;
            ParBaza.WidokKolumnaDniDo = true;
            ParBaza.WidokKolumnaUwagi = true;
            ParBaza.WidokKolumnaPliki = true;
            FunBaza.ParametrRejZapisz( "Kolumna Status", "Widok", "Widok kolumny Status", Convert.ToInt16( ParBaza.WidokKolumnaStatus ).ToString() );
            FunBaza.ParametrRejZapisz( "Kolumna Temat", "Widok", "Widok kolumny Temat", Convert.ToInt16( ParBaza.WidokKolumnaTemat ).ToString() );
            FunBaza.ParametrRejZapisz( "Kolumna Termin", "Widok", "Widok kolumny Termin", Convert.ToInt16( ParBaza.WidokKolumnaTermin ).ToString() );
            FunBaza.ParametrRejZapisz( "Kolumna DniDo", "Widok", "Widok kolumny DniDo", Convert.ToInt16( ParBaza.WidokKolumnaDniDo ).ToString() );
            FunBaza.ParametrRejZapisz( "Kolumna Uwagi", "Widok", "Widok kolumny Uwagi", Convert.ToInt16( ParBaza.WidokKolumnaUwagi ).ToString() );
            FunBaza.ParametrRejZapisz( "Kolumna Pliki", "Widok", "Widok kolumny Pliki", Convert.ToInt16( ParBaza.WidokKolumnaPliki ).ToString() );
            // Applies the saved flags to the grid. It runs only after all flags are stored, so the
            // grid never shows a partly updated set.
            OdswiezKolumny();
        }

        // ukryj kolumny
        private void mnuHeadUkryj_Click( object sender, System.EventArgs e )
        {
            // Only the column whose header was clicked is hidden. A header not listed here, such
            // as the task name, changes no setting, but the grid is still refreshed.
            if( head_column == "s__nazwa" )
            {
                ParBaza.WidokKolumnaStatus = false;
                FunBaza.ParametrRejZapisz( "Kolumna Status", "Widok", "Widok kolumny Status", Convert.ToInt16( ParBaza.WidokKolumnaStatus ).ToString() );
            }
            else if( head_column == "t__nazwa" )
            {
                ParBaza.WidokKolumnaTemat = false;
                FunBaza.ParametrRejZapisz( "Kolumna Temat", "Widok", "Widok kolumny Temat", Convert.ToInt16( ParBaza.WidokKolumnaTemat ).ToString() );
            }
            else if( head_column == "termin" )
            {
                ParBaza.WidokKolumnaTermin = false;
                FunBaza.ParametrRejZapisz( "Kolumna Termin", "Widok", "Widok kolumny Termin", Convert.ToInt16( ParBaza.WidokKolumnaTermin ).ToString() );
            }
            else if( head_column == "dni_do" )
            {
                ParBaza.WidokKolumnaDniDo = false;
                FunBaza.ParametrRejZapisz( "Kolumna DniDo", "Widok", "Widok kolumny DniDo", Convert.ToInt16( ParBaza.WidokKolumnaDniDo ).ToString() );
            }
            else if( head_column == "uwagi" )
            {
                ParBaza.WidokKolumnaUwagi = false;
                FunBaza.ParametrRejZapisz( "Kolumna Uwagi", "Widok", "Widok kolumny Uwagi", Convert.ToInt16( ParBaza.WidokKolumnaUwagi ).ToString() );
            }
            else if( head_column == "pliki" )
            {
                ParBaza.WidokKolumnaPliki = false;
                FunBaza.ParametrRejZapisz( "Kolumna Pliki", "Widok", "Widok kolumny Pliki", Convert.ToInt16( ParBaza.WidokKolumnaPliki ).ToString() );
            }
            // Called on every path, so the grid reflects the flags even when nothing changed.
            OdswiezKolumny();
        }

        /// <summary>
        /// Uses the same handler as the task ownership menu item.
        /// </summary>
        private void mnuNarzTabela_Click( object sender, System.EventArgs e )
        {
            mnuZadWlas_Click( sender, e );
        }

        /// <summary>
        /// Opens the ownership dialog, giving it the topics and statuses from the tree menu and the
        /// ids of the selected task.
        /// </summary>
        private void mnuZadWlas_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // These combo boxes are never placed on the form. They only carry the "Tematy" and
            // "Statusy" branches of treeMenu into the dialog.
            ComboBox cmbTmp = new ComboBox();
            FunProg.TreeMenuToCombo( treeMenu, cmbTmp, null, "Tematy", true, true, true );
            
            ComboBox cmbTmpStat = new ComboBox();
            FunProg.TreeMenuToCombo( treeMenu, cmbTmpStat, null, "Statusy", true, true, true );

            // Both ids stay 0 when no grid row is selected, and the dialog receives them as they
            // are.
            int tem_id = 0;
            int stat_id = 0;

            // The casts to int assume the tem_id and stat_id cells hold Int32 values from the
            // query.
            if(gridZadania.SelectedRows.Count > 0)
            {
                tem_id = (int)gridZadania.SelectedRows[0].Cells["tem_id"].Value;
                stat_id = (int)gridZadania.SelectedRows[0].Cells["stat_id"].Value; 
            }
            
            // The using block disposes the modal dialog once it closes.
            using(dlgWlasZadan dialog = new dlgWlasZadan( cmbTmp, cmbTmpStat, tem_id, stat_id ) )
            {
                dialog.ShowDialog( this );
            }
        }

        // kolorowanie wierszy
        private void gridZadania_RowPrePaint( object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e )
        {
            // kolor tematu
            string txtRGB = gridZadania.Rows[e.RowIndex].Cells["t__rgb"].Value.ToString();
            // A database NULL shows up as DBNull, whose text is empty, so such a row keeps its
            // default background.
            if( txtRGB.Length > 0 )
            {
                // The stored number is read as a packed ARGB integer, so the alpha byte comes from
                // the value too.
                Color dtRGB = Color.FromArgb( Convert.ToInt32( txtRGB ) );
                gridZadania.Rows[e.RowIndex].DefaultCellStyle.BackColor = dtRGB;
            }

            // kolor statusu
            txtRGB = gridZadania.Rows[e.RowIndex].Cells["s__rgb"].Value.ToString();
            // The status colour goes to the text, while the topic colour above goes to the
            // background, so both show at once.
            if( txtRGB.Length > 0 )
            {
                Color dtRGB = Color.FromArgb( Convert.ToInt32( txtRGB ) );
                gridZadania.Rows[e.RowIndex].DefaultCellStyle.ForeColor = dtRGB;

            }
            // wygląd statusu
            txtRGB = gridZadania.Rows[e.RowIndex].Cells["s__styl"].Value.ToString();
            // s__styl is scanned for the letters B, I, U and S. Each letter found adds bold,
            // italic, underline or strikeout, so "BS" gives bold with strikeout. The letters are
            // case-sensitive.
            if( txtRGB.Length > 0 )
            {
                // The style starts from the grid's default font, so styles from an earlier paint
                // of this row are not carried over.
                Font fnNormal = gridZadania.DefaultCellStyle.Font;
                FontStyle fsStyl = gridZadania.DefaultCellStyle.Font.Style;
                if( txtRGB.IndexOf( "B" ) >= 0 )
                {
                    fsStyl |= FontStyle.Bold;
                }
                if( txtRGB.IndexOf( "I" ) >= 0 )
                {
                    fsStyl |= FontStyle.Italic;
                }
                if( txtRGB.IndexOf( "U" ) >= 0 )
                {
                    fsStyl |= FontStyle.Underline;
                }
                if( txtRGB.IndexOf( "S" ) >= 0 )
                {
                    fsStyl |= FontStyle.Strikeout;
                }
                // A new Font object is built for the row each time the row is painted.
                gridZadania.Rows[e.RowIndex].DefaultCellStyle.Font = new Font( fnNormal, fsStyl );
            }
        }

        // obsluga copy
        private void copyToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            // znajdz okienko ktore ma focus
            Control dControl = FindFocus( this );
            // dla textsbox kopiuj zaznaczona czesc
            if( dControl is TextBox )
            {
                // A text box copies only its selected text, not its whole content.
                TextBox dTxt = dControl as TextBox;
                System.Windows.Forms.Clipboard.SetDataObject( dTxt.SelectedText );
            }

            // For the task grid, what GetClipboardContent includes depends on ClipboardCopyMode,
            // which mnuZadKopiujWszystko_Click changes to include header text.
            if( dControl is DataGridView )
            {
                DataGridView dGrid = dControl as DataGridView;
                System.Windows.Forms.Clipboard.SetDataObject( dGrid.GetClipboardContent() );
            }
        }

        // znajduje focus
        private Control FindFocus( Control cSearch )
        {
            // Walks down the control tree, entering only the child that contains focus, until it
            // reaches the control that has focus itself.
            foreach( Control ctrl in cSearch.Controls )
            {
                // The focused control itself ends the search.
                if( ctrl.Focused )
                {
                    return ctrl;
                }
                // A container holding the focus is searched next, and its result is returned even
                // if it is null.
                if( ctrl.ContainsFocus )
                {
                    return FindFocus( ctrl );
                }
            }
            // Null means no child holds focus. The copy handler then does nothing, since null
            // matches neither type test.
            return null;
        }

        /// <summary>
        /// Shows the About window modally, owned by this form.
        /// </summary>
        private void mnuPomocProgram_Click(object sender, System.EventArgs e)
        {
            using(frmAbout dialog = new frmAbout())
            {
                dialog.ShowDialog( this );
            }
        }

        /// <summary>
        /// Update repaints the form before the mail client is started, so the form is not left
        /// half-drawn.
        /// </summary>
        private void mnuPomocPytania_Click(object sender, System.EventArgs e)
        {
            this.Update();

            // The subject carries the product name and version, so a question shows which build it
            // comes from.
            string dTemat = Application.ProductName + " " + Application.ProductVersion;
            
            FunSys.EMailOtworzNowy( "pomoc@producent.example", "Pytanie, problem " + dTemat, "", new string[] { } );
        }

        private void mnuPomocStrona_Click(object sender, System.EventArgs e)
        {
            FunSys.WwwOtworz( ParProg.StronaProgram );
        }

        /// <summary>
        /// The help file is looked up in the Pomoc folder next to the executable, not in the
        /// working directory.
        /// </summary>
        private void mnuPomocSpis_Click(object sender, System.EventArgs e)
        {
            // ParProg.PlikHelp supplies only the file name. The folder is always the program's own
            // directory.
            string dPlik = Path.GetDirectoryName( Application.ExecutablePath ) + "\\Pomoc\\" + ParProg.PlikHelp;
            if( File.Exists( dPlik ) )
            {
                Help.ShowHelp( this, dPlik );
            }
            else
            {
                MessageBox.Show( this, "Brak pliku lub dostępu do pliku pomocy: " + dPlik + ". Sprawdź czy ten plik istnieje i czy masz wymagane prawa dostępu do pliku.", "Błąd dostępu do pliku pomocy", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /// <summary>
        /// Like the help item, but the manual is opened with its associated application instead of
        /// the help viewer.
        /// </summary>
        private void mnuPomocPodrecznik_Click(object sender, System.EventArgs e)
        {
            string dPlik = Path.GetDirectoryName( Application.ExecutablePath ) + "\\Pomoc\\" + ParProg.PlikPodrecznik;
            if( File.Exists( dPlik ) )
            {
                FunSys.PlikOtworz( dPlik );
            }
            else
            {
                MessageBox.Show( this, "Brak pliku lub dostępu do pliku podręcznika: " + dPlik + ". Sprawdź czy ten plik istnieje i czy masz wymagane prawa dostępu do pliku.", "Błąd dostępu do pliku podręcznika", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }


        // pliki kontekstowe
        private void menuPlik_Opening( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Every optional item is hidden first, and then only the items that fit the current
            // clipboard and selection are shown again.
            menuPlikiUsun.Visible = false;
            menuPlikiNazwa.Visible = false;
            menuPlikiOtworz.Visible = false;
            menuPlikiOtworzZ.Visible = false;
            menuZrodloSep1.Visible = false;
            menuZrodloSep2.Visible = false;
            menuZrodloSep3.Visible = false;
            menuPlikiWyslij.Visible = false;
            menuPlikiZapisz.Visible = false;
            menuZrodloSep5.Visible = false;
            menuPlikiDodajPlik.Visible = false;
            menuZrodloSep6.Visible = false;
            
            // zawsze pokaż
            menuZrodloSep5.Visible = true;
            menuPlikiDodajPlik.Visible = true;
            menuZrodloSep6.Visible = true;

            // Copy depends on a selection and paste depends on the clipboard, so both start
            // disabled.
            menuPlikiKopiuj.Enabled = false;
            menuPlikiWklej.Enabled = false;
            // Paste is enabled only when the clipboard holds a file list, such as one copied in
            // Explorer or by CopyToClipboard.
            IDataObject dData = Clipboard.GetDataObject();
            if( dData.GetDataPresent( DataFormats.FileDrop ) )
            {
                menuPlikiWklej.Enabled = true;
            }

            // cos zaznaczone
            if( lstPliki.SelectedItems.Count > 0 )
            {
                menuPlikiKopiuj.Enabled = true;
                menuZrodloSep1.Visible = true;
                menuPlikiWyslij.Visible = true;
                menuZrodloSep2.Visible = true;
                menuPlikiOtworz.Visible = true;
                menuPlikiOtworzZ.Visible = true;
                menuZrodloSep2.Visible = true;
                menuPlikiZapisz.Visible = true;
                menuPlikiUsun.Visible = true;
                menuPlikiNazwa.Visible = true;
                menuZrodloSep3.Visible = true;

                // Save-as handles a single file, so it is enabled only when exactly one item is
                // selected.
                if( lstPliki.SelectedItems.Count == 1 )
                {
                    menuPlikiZapisz.Enabled = true;
                }
                else
                {
                    menuPlikiZapisz.Enabled = false;
                }
            }
            
            if( splitKar.Panel2Collapsed == false )
            {
                menuZrodloSep5.Visible = true;
                menuPlikiDodajPlik.Visible = true;
                menuZrodloSep6.Visible = true;
            }

            // sprawdzenie ktory widok zaznaczony
            menuPlikiWidokDuze.Checked = (lstPliki.View == View.LargeIcon);
            // The check marks mirror lstPliki.View each time the menu opens, so they are not
            // stored separately.
            menuPlikiWidokMale.Checked = (lstPliki.View == View.SmallIcon);
            menuPlikiWidokSzczegoly.Checked = (lstPliki.View == View.Details);
            menuPlikiWidokLista.Checked = (lstPliki.View == View.List);
        }

        // dwukliknięcie elementu list view plików
        private void lstPliki_DoubleClick( object sender, System.EventArgs e )
        {
            // A double click opens the selected files, just like the Open menu item.
            menuPlikiOtworz_Click( sender, e );
        }

        // otwarcie pliku standardowo
        private void menuPlikiOtworz_Click( object sender, System.EventArgs e )
        {
            // FunSys.ListaPlikiTmp turns the list's items into file paths for the pla_pliki table.
            // Paths that do not exist on disk are skipped without a message.
            string[] dPliki = FunSys.ListaPlikiTmp( lstPliki, "pla_pliki" );
            for( int i = 0; i < dPliki.Length; i++ )
            {
                // Each existing path is opened in turn, so a multiple selection opens several
                // files.
                if( File.Exists( dPliki[i] ) )
                {
                    FunSys.PlikOtworz( dPliki[i] );
                }
            }
        }

        // otwarcie pliku z inna aplikacja
        private void menuPlikiOtworzZ_Click( object sender, System.EventArgs e )
        {
            string[] dPliki = FunSys.ListaPlikiTmp( lstPliki, "pla_pliki" );
            for( int i = 0; i < dPliki.Length; i++ )
            {
                if( File.Exists( dPliki[i] ) )
                {
                    FunSys.OtworzZaPomoca( dPliki[i] );
                }
            }
        }

        // dodawanie plikow z pliku
        private void menuPlikiDodajPlik_Click( object sender, System.EventArgs e )
        {
            // FunSys.ListaDodajPlik adds the chosen files to the list and icon lists. The task is
            // then marked as changed without checking whether anything was picked.
            FunSys.ListaDodajPlik( lstPliki, lista16, lista32 );
            mod_pliki = true;
            butZadZapisz.Enabled = true;
        }

        // zapiszJako
        private void menuPlikiZapisz_Click( object sender, System.EventArgs e )
        {
            // Saves the selected list entry to a file the user picks.
            FunSys.ListaPlikiZapisz( lstPliki, "pla_pliki" );
        }

        // menu pliki wyslij
        private void menuPlikiWyslij_Click( object sender, System.EventArgs e )
        {
            // Passes this form as owner so any window FunSys opens belongs to it.
            FunSys.ListaPlikiWyslij( this, lstPliki, "pla_pliki" );
        }

        // pliki - zmiana nazwy starego
        private void menuPlikiNazwa_Click( object sender, System.EventArgs e )
        {
            // Renaming is started only for a single selection. The result is handled in
            // lstPliki_AfterLabelEdit.
            if( lstPliki.SelectedItems.Count == 1 )
            {
                lstPliki.SelectedItems[0].BeginEdit();
            }
        }

        // pliki - wcisniecie klawisza delete
        private void lstPliki_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            // Delete works the same as the remove menu item.
            if( e.KeyCode == Keys.Delete )
            {
                menuPlikiUsun_Click( sender, e );
            }
        }

        /// <summary>
        /// Removes the selected attachments. Items tagged "N" have not been stored yet, so they are
        /// dropped from the list. Stored items are only marked "X", with a delete icon and
        /// strikeout, so the save step can still identify them.
        /// </summary>
        private void menuPlikiUsun_Click( object sender, System.EventArgs e )
        {
            foreach( ListViewItem dItem in lstPliki.SelectedItems )
            {
                // jeżeli plik istnieje w bazie dodaj go do usunięcia
                if( dItem.Tag.ToString() == "N" )
                {
                    // A new item has no database record, so removing it from the list is enough.
                    dItem.Remove();
                }
                else
                {
                    // Tag "X" marks a stored file for deletion while keeping its entry visible.
                    dItem.Tag = "X";
                    // The ".del" pseudo-extension selects the deleted-file icon from the shared 16
                    // and 32 pixel lists.
                    dItem.ImageIndex = FunSys.IkonyIndeks( lista16, lista32, ".del" );
                    //przekresl czcionke
                    dItem.Font = new System.Drawing.Font( dItem.Font, dItem.Font.Style | FontStyle.Strikeout );
                    mod_pliki = true;
                }
                butZadZapisz.Enabled = true;
            }
        }

        // pliki - odswiezenie
        private void menuPlikiOdswiez_Click( object sender, System.EventArgs e )
        {
            // Nothing is reloaded when the grid has no selected cell.
            if( gridZadania.SelectedCells.Count == 0 )
            {
                return;
            }

            // Reloads the attachments of the selected task from the database, replacing any
            // unsaved marks in the list. The cast needs zad_id to be an Int64 value.
            long zad_id = (long)gridZadania.SelectedRows[0].Cells["zad_id"].Value;
            if( zad_id > 0 )
            {
                ZadaniePlikiOdczyt( zad_id, lstPliki, lista16, lista32 );
            }
        }

        // ustawianie sposobu wyswietlania plikow
        private void menuPlikiWidokDuze_Click( object sender, System.EventArgs e )
        {
            lstPliki.View = View.LargeIcon;
        }

        private void menuPlikiWidokMale_Click( object sender, System.EventArgs e )
        {
            lstPliki.View = View.SmallIcon;
        }

        private void menuPlikiWidokLista_Click( object sender, System.EventArgs e )
        {
            lstPliki.View = View.List;
        }

        private void menuPlikiWidokSzczegoly_Click( object sender, System.EventArgs e )
        {
            lstPliki.View = View.Details;
        }

        // kopiuj pliki do schowka
        private void menuPlikiKopiuj_Click( object sender, System.EventArgs e )
        {
            // The menu copies files. The cut flag is sent only when true is passed.
            CopyToClipboard( false );
        }

        // kopiuje pliki do schowka, jako cut albo copy
        private void CopyToClipboard( bool cut )
        {
            // wypisanie zaznaczonych plików jako tablica 
            string[] lstFiles = FunSys.ListaPlikiTmp( lstPliki, "pla_pliki" );

            // The file paths are placed in the FileDrop format, so Explorer and this form's own
            // paste can both read them.
            if( lstFiles != null )
            {
                //copy
                DataObject dObject = new DataObject( DataFormats.FileDrop, lstFiles );

                // cut przez dodanie flagi 2
                // copy przez dodanie flagi 5
                MemoryStream dMS = new MemoryStream( 4 );
                // The flag is written as a 4-byte little-endian integer. Paste reads only its
                // first byte, which holds the whole value.
                byte[] dBytes = new byte[] { (byte)( cut ? 2 : 5 ), 0, 0, 0 };

                dMS.Write( dBytes, 0, dBytes.Length );
                // The "Preferred DropEffect" entry tells the reader whether the files were cut or
                // copied.
                dObject.SetData( "Preferred DropEffect", dMS );

                //schowek
                System.Windows.Forms.Clipboard.SetDataObject( dObject );
            }
        }

        // pliki wklej ze schowka
        private void menuPlikiWklej_Click( object sender, System.EventArgs e )
        {
            // pobranie ze schowka
            IDataObject dData = Clipboard.GetDataObject();

            // sprawdzenie czy jest taki format
            if( dData.GetDataPresent( DataFormats.FileDrop ) )
            {
                // tablica plikow
                string[] arrFiles = (string[])dData.GetData( DataFormats.FileDrop );

                // 2 move 5 copy, dziala dzieki temu, ze mamy pliki w schowku dla windows
                MemoryStream dMemStream = (MemoryStream)dData.GetData( "Preferred DropEffect", true );
                // Only the first byte is read. That is enough for 2 and 5, which fit in the low
                // byte. Files put there without an effect give -1.
                int dFlag = dMemStream == null ? -1 : dMemStream.ReadByte();

                // Only flags 2 and 5 lead to adding files. A missing stream (-1) or any other
                // value ignores the paste.
                switch( dFlag )
                {
                    // Cut and copy are handled the same way here: the files are added to the list
                    // as new items.
                    case 2:
                    case 5:

                        foreach( string dPath in arrFiles )
                        {
                            // numeracja dla sortowania
                            int dIndeks = lstPliki.Items.Count + 1;
                            
                            // The icon for the file's type is registered first, so ListaDodajItem
                            // can find its index.
                            FunSys.IkonyDodaj( dPath, lista16, lista32 );

                            string dRozmiar = FunSys.PlikRozmiarToStr( dPath );
                
                            // A new item gets a negative number one past the current count, so 3
                            // items give -4. Tag "N" marks it as not yet stored, its date is the
                            // current time and its label is the name without extension.
                            ListViewItem newItem = FunSys.ListaDodajItem( -dIndeks, "N", Path.GetFileNameWithoutExtension( dPath ), dPath, dRozmiar, DateTime.Now, lista16, lista32 );
                            
                            newItem.Selected = true;
                            lstPliki.Items.Add( newItem );
                            newItem.EnsureVisible();
                            mod_pliki = true;
                        }
                        // Saving is enabled once after the loop, even when the pasted list is
                        // empty.
                        butZadZapisz.Enabled = true;

                        break;
                }
            }
        }

        // pliki mogą byc przeciagane
        private void lstPliki_ItemDrag( object sender, System.Windows.Forms.ItemDragEventArgs e )
        {
            // Dragging out of the list offers the same paths that copy would put on the clipboard.
            string[] lstFiles = FunSys.ListaPlikiTmp( lstPliki, "pla_pliki" );

            // drag and drop
            if( lstFiles != null )
            {
                DataObject p_data = new DataObject( DataFormats.FileDrop, lstFiles );
                // drag_start records that the drag began in this list, so DragOver can refuse a
                // drop back onto it.
                drag_start = "pliki";
                DoDragDrop( p_data, DragDropEffects.Copy | DragDropEffects.Move );
            }
        }

        /// <summary>
        /// The mouse release clears the marker, so a later drag from Explorer is not mistaken for
        /// an internal one.
        /// </summary>
        private void lstPliki_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
        {
            // An empty string means no internal drag is in progress.
            drag_start = "";
        }

        // przeciaganie nad strefe rzucania
        private void lstPliki_DragOver( object sender, System.Windows.Forms.DragEventArgs e )
        {
            // drag plików z kontrolki
            if( drag_start == "pliki" )
            {
                // A drop of the list's own files back onto itself is refused.
                e.Effect = DragDropEffects.None;
                return;
            }

            // drag z explorera
            if( !e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                // Only file lists can be dropped. Other data shows the no-drop cursor.
                e.Effect = DragDropEffects.None;
                return;
            }

            // move
            if( ( e.KeyState & 4 ) == 4 && ( e.AllowedEffect & DragDropEffects.Move ) == DragDropEffects.Move )
            {
                // The checks run in order. Bit 4 of KeyState with Move allowed gives Move.
                // Otherwise bit 8 with Copy allowed gives Copy. With neither bit set, Move is the
                // default when the source allows it, and anything else gets None.
                e.Effect = DragDropEffects.Move;
            }
            // copy
            else if( ( e.KeyState & 8 ) == 8 && ( e.AllowedEffect & DragDropEffects.Copy ) == DragDropEffects.Copy )
            {
                e.Effect = DragDropEffects.Copy;
            }
            // default move
            else if( ( e.AllowedEffect & DragDropEffects.Move ) == DragDropEffects.Move )
            {
                // The effect only changes the cursor. lstPliki_DragDrop adds the files the same
                // way for either effect.
                e.Effect = DragDropEffects.Move;
                string[] lstFiles = (string[])e.Data.GetData( DataFormats.FileDrop );

                // The drive test compares the first path with the root of the program's startup
                // folder and ignores letter case.
                if( lstFiles.Length > 0 )
                {
                    // jeżeli nie ten sam dysk zrob kopiuj
                    if( !lstFiles[0].ToUpper().StartsWith( Path.GetPathRoot( Application.StartupPath ).ToUpper() ) )
                    {
                        // jezeli dozwolona opcja kopiowanie
                        if( ( e.AllowedEffect & DragDropEffects.Copy ) == DragDropEffects.Copy )
                        {
                            // When the first path is on another drive than the program, the
                            // effect falls back to Copy if the source allows it. Only the first
                            // file is checked.
                            e.Effect = DragDropEffects.Copy;
                        }
                    }
                }
            }
            else
            {
                // None is used when the source allows neither of the effects this control picks.
                e.Effect = DragDropEffects.None;
            }
        }




        /// <summary>
        /// Adds every dropped file as a new "N" item, in the same way as pasting. The drag marker
        /// is reset first, so it is cleared even when the data is not a file list.
        /// </summary>
        private void lstPliki_DragDrop( object sender, System.Windows.Forms.DragEventArgs e )
        {
            drag_start = "";

            if( !e.Data.GetDataPresent( DataFormats.FileDrop ) )
            {
                return;
            }

            // The drop effect chosen in DragOver is not read here.
            string[] dPliki = (string[])e.Data.GetData( DataFormats.FileDrop );
            foreach( string dPath in dPliki )
            {
                // The item number is based on the count before this file is added, so each file in
                // one drop gets a different number.
                int dIndeks = lstPliki.Items.Count + 1;

                FunSys.IkonyDodaj( dPath, lista16, lista32 );

                string dRozmiar = FunSys.PlikRozmiarToStr( dPath );
                
                // The original path is kept in the item, so the file is read from there when the
                // task is saved.
                ListViewItem dItem = FunSys.ListaDodajItem( -dIndeks, "N", Path.GetFileNameWithoutExtension( dPath ), dPath, dRozmiar, DateTime.Now, lista16, lista32 );

                dItem.Selected = true;
                lstPliki.Items.Add( dItem );
                dItem.EnsureVisible();
                mod_pliki = true;

                butZadZapisz.Enabled = true;
            }
        }


        // po edycji pliku
        private void lstPliki_AfterLabelEdit( object sender, System.Windows.Forms.LabelEditEventArgs e )
        {
            // An edit with no new name (cancelled) changes nothing.
            if( e.Label == null )
                return;

            // Mono's label editor keeps the Enter in the new name.
            e.CancelEdit = true;
            // The edit is cancelled so the control does not apply the raw label. The cleaned text,
            // without CR or LF, is written directly instead.
            lstPliki.Items[e.Item].Text = e.Label.Replace( "\r", "" ).Replace( "\n", "" );

            // The file list counts as modified even when only a new item was renamed.
            mod_pliki = true;
            // Items tagged "N" keep their tag, since they are stored as new anyway. Stored items
            // become "E" so the rename is saved.
            if( lstPliki.Items[e.Item].Tag != null )
            {
                if( lstPliki.Items[e.Item].Tag.ToString() != "N" )
                {
                    lstPliki.Items[e.Item].Tag = "E";
                    butZadZapisz.Enabled = true;
                }
            }
        }

        #region ZMIANA DANYCH

        // temat zmiana danych
        private void cmbZadTemat_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            // Any change to the task's fields only enables saving. Nothing is written until the
            // save button is used.
            butZadZapisz.Enabled = true;
        }

        private void cmbZadStatus_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            butZadZapisz.Enabled = true;
        }

        private void txtZadGodz_TextChanged( object sender, System.EventArgs e )
        {
            butZadZapisz.Enabled = true;
        }

        private void txtZadZadanie_TextChanged( object sender, System.EventArgs e )
        {
            butZadZapisz.Enabled = true;
        }

        private void txtZadUwagi_TextChanged( object sender, System.EventArgs e )
        {
            butZadZapisz.Enabled = true;
        }

        #endregion

        // plik -> zapisz jako
        private void zapiszJakoToolStripMenuItem_Click( object sender, System.EventArgs e )
        {
            // zapisz plik
            using( SaveFileDialog dialog = new SaveFileDialog() )
            {
                // The dialog starts with the current database file name and a filter for its
                // extension. For "baza.db" the filter is "Plik (*.db)|*.db".
                dialog.Title = "Zapisz plik bazy jako...";
                dialog.FileName = ParBaza.BazaNazwa;

                // jeżeli używamy filtra
                string extProg = Path.GetExtension( ParBaza.BazaNazwa ).ToLower();
                // ToLower makes the filter pattern lower case whatever the case of the stored
                // name.
                dialog.Filter = "Plik (*" + extProg + ")|*" + extProg;

                if( dialog.ShowDialog() == DialogResult.OK )
                {
                    // The empty check guards against a dialog that returns OK with no name.
                    string pathSave = dialog.FileName;
                    if( pathSave.Length > 0 )
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // new file                           
                            string pathOld = ParBaza.BazaLokalizacja + "\\" + ParBaza.BazaNazwa;

                            // If the database file is missing at its stored location, nothing is
                            // copied and no message is shown.
                            if( File.Exists( pathOld ) )
                            {
                                // The dialog has asked before an existing file is replaced.
                                File.Copy( pathOld, pathSave, true );
                            }
                        }
                        catch( Exception x )
                        {
                            // Copy errors, such as a locked target or no access, are reported
                            // through FunSys.ErrorHandler instead of being thrown.
                            FunSys.ErrorHandler( x, "Błąd kopiowania pliku", "" );
                        }
                    }
                }
            }
        }

        // shortcuts w menu
        // przycisk Insert dodaj zadanie
        private void treeMenu_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            // Insert in the tree adds a task the same way as the toolbar button.
            if( e.KeyCode == Keys.Insert )
            {
                toolKarDodaj_Click( sender, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Public entry point that lets other code start the update check without a menu event.
        /// </summary>
        public void Aktualizacja()
        {
            // A null sender is passed because the handler does not use its arguments.
            mnuNarzAktualizuj_Click( null, EventArgs.Empty );
        }

        /// <summary>
        /// The form is repainted before checking for updates, which may take a while.
        /// </summary>
        private void mnuNarzAktualizuj_Click( object sender, EventArgs e )
        {
            this.Update();

            string dWersja, dPatch;
            // FunUpdate.Jest reports whether an update exists and returns its version and patch.
            // Only then is FunUpdate.Wykonaj called with them.
            if( FunUpdate.Jest( true, out dWersja, out dPatch ) )
            {
                FunUpdate.Wykonaj( dWersja, dPatch );
            }
        }

        /// <summary>
        /// Changing the repeat option or the day count also enables saving.
        /// </summary>
        private void cmbZadPowtorz_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            butZadZapisz.Enabled = true;
        }

        private void txtZadDodnia_ValueChanged( object sender, System.EventArgs e )
        {
            butZadZapisz.Enabled = true;
        }

        // mnu Zadanie - Kopiuj wszystko
        private void mnuZadKopiujWszystko_Click( object sender, EventArgs e )
        {
            // Copies the whole task grid, with column headers, to the clipboard and then restores
            // the user's row selection.
            this.Update();

            Cursor.Current = Cursors.WaitCursor;

            // zapamietaj aktywny wiersz
            int indeks = -1;
            // The selected row's index is remembered because SelectAll and ClearSelection below
            // discard the selection.
            if( gridZadania.SelectedRows.Count > 0 )
            {
                indeks = gridZadania.SelectedRows[0].Index;
            }

            // zaznaczanie wszystkiego i kopiowanie do schowka, z naglowkiem
            gridZadania.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
            // ClipboardCopyMode stays set to include header text afterwards, so later grid copies
            // through copyToolStripMenuItem_Click include headers too.
            gridZadania.SelectAll();
            DataObject dtTmp = gridZadania.GetClipboardContent();
            // Passing true keeps the copied data on the clipboard after the program exits.
            Clipboard.SetDataObject( dtTmp, true );

            // oczyszczenie zaznaczenia i przywrócenie wiersza
            gridZadania.ClearSelection();
            // The earlier row, if there was one, is selected again.
            if( indeks >= 0 )
            {
                // The row is selected again by its index. Only the selection is restored, not the
                // current cell.
                gridZadania.Rows[indeks].Selected = true;
            }

            // The wait cursor stays for a further 300 ms before the default cursor is set back.
            System.Threading.Thread.Sleep( 300 );
            Cursor.Current = Cursors.Default;
        }
    }
}
