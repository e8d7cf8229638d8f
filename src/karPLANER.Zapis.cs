/*
 * Saves tasks and their attachments to the database and handles the tree, grid and menu events of
 * the planner form. ZadanieZapisz checks the editor fields and inserts or updates the pla_zadania
 * row. When attachments changed, it hands the list to DokumentPlikiZapisz and stores the
 * attachment count, then writes monthly or weekly copies up to an end date. Each query is built as
 * text with placeholders replaced by values, and new ids come from FunBaza insert helpers that
 * also get a max(id) query. The tree holds topics and statuses under two roots, told apart by node
 * tags starting with "tm" and "st"; right_node, back_node and sel2_node are shared state, and the
 * tree menu handlers read what the right-click and selection handlers stored.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Alnenia
{
    public partial class karPLANER : Form
    {
        /// <summary>
        /// Writes the pending attachment changes of lista for task par_id, reading each item's Tag
        /// as its pending action: "N" inserts the file, "E" updates position and name, "X" deletes
        /// the row, and any other value is left alone. Items are processed top to bottom and the
        /// first failure returns false, so earlier items stay written and, with their Tag cleared,
        /// are not repeated by the next call. Exceptions are reported through ErrorHandler together
        /// with the last query text.
        /// </summary>
        public static bool DokumentPlikiZapisz(long par_id, ListView lista)
        {
            // Declared outside the try so the catch can pass on the query that was being run.
            string sql = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                foreach (ListViewItem item in lista.Items)
                {
                    // The list position becomes the stored lp, so the saved order follows the
                    // order shown in the list.
                    int lp = item.Index;
                    string nazwa = item.Text;
                    // Column 4 holds the file path and column 3 the row id used by the "E" and "X"
                    // branches; the "N" branch replaces that id with the newly assigned one.
                    string plik = item.SubItems[4].Text;
                    string typ = System.IO.Path.GetExtension(plik);
                    long rozmiar = FunSys.PlikRozmiar(plik);
                    long plik_id = Convert.ToInt64(item.SubItems[3].Text);

                    if (item.Tag.ToString() == "N")
                    {
                        if (File.Exists(plik))
                        {
                            // The row is created first with metadata only; @nowe_id is not
                            // replaced here but passed on to ExecuteInsertAutoIdLong together with
                            // a max(plik_id) query, and a result of 0 or less is taken as failure.
                            sql = "INSERT INTO pla_pliki (plik_id, zad_id, lp, nazwa, typ, rozmiar, data) " +
                                     " VALUES (@nowe_id, @zad_id, @lp, '@nazwa', '@typ', @rozmiar, GETDATE()) ";
                            sql = sql.Replace("@zad_id", par_id.ToString());
                            sql = sql.Replace("@rozmiar", rozmiar.ToString());
                            sql = sql.Replace("@lp", lp.ToString());
                            sql = sql.Replace("@nazwa", FunSys.SqlText(nazwa));
                            sql = sql.Replace("@typ", FunSys.SqlText(typ));

                            plik_id = FunBaza.ExecuteInsertAutoIdLong(sql, "SELECT max(plik_id) FROM pla_pliki");
                            if (plik_id > 0)
                            {
                                // The file contents go into the existing row in a second step,
                                // through the @img parameter handled by PlikToDatabase.
                                sql = "UPDATE pla_pliki SET plik = @img WHERE plik_id = " + plik_id.ToString();
                                if (FunBaza.PlikToDatabase(sql, plik)) 
                                {
                                    // Clearing the Tag marks the item as saved, so a later call
                                    // after a failure further down the list does not insert it
                                    // twice.
                                    item.Tag = ""; 
                                }
                                else
                                {
                                    // The metadata row without content is removed again, so a
                                    // failed upload leaves no empty attachment row behind.
                                    sql = "DELETE FROM pla_pliki WHERE plik_id = " + plik_id.ToString();
                                    FunBaza.ExecuteNonQuery(sql);
                                    return false;
                                }
                            }
                            else
                                return false;
                        }
                        else
                        {
                            // The default button is No. Yes clears the Tag and skips the item
                            // without writing any row; No stops the whole save and returns false.
                            if (MessageBox.Show(null, "Brak źródła załączonego pliku lub dostępu do pliku: " + plik + ". Plik nie może zostać skopiowany i dołączony do notatki. Zapisać dokument bez załączonego pliku?", "Błąd kopiowania pliku", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                return false;
                            else 
                                item.Tag = "";
                        }
                    }
                    else if (item.Tag.ToString() == "E")
                    {
                        // Only lp and nazwa change for an edited item; the stored file contents
                        // stay as they are.
                        sql = "UPDATE pla_pliki SET lp = @lp, nazwa = '@nazwa' WHERE plik_id = " + plik_id.ToString();
                        sql = sql.Replace("@lp", lp.ToString());
                        sql = sql.Replace("@nazwa", FunSys.SqlText(nazwa));
                        if (FunBaza.ExecuteNonQuery(sql)) 
                        {
                            item.Tag = "";
                        }
                        else
                            return false;
                    }
                    else if (item.Tag.ToString() == "X")
                    {
                        sql = "DELETE FROM pla_pliki WHERE plik_id = " + plik_id.ToString();
                        sql = sql.Replace("@plik_id", plik_id.ToString());
                        if (!FunBaza.ExecuteNonQuery(sql))
                            return false; 
                    }
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd zapisu załączników.", sql);
                return false;
            }
        }

        /// <summary>
        /// Cancel closes the editor panel through the same handler as the toolbar close, without
        /// saving.
        /// </summary>
        private void butAnuluj_Click(object sender, EventArgs e)
        {
          toolDokZamknij_Click(null, EventArgs.Empty);
        }


        // *** ZADANIA ***

        private void butZadZapisz_Click(object sender, EventArgs e)
        {
          // ZadanieZapisz returns the saved task id or 0; on 0 the panel stays open so the user
          // can correct the input or try again.
          long nowe_id = ZadanieZapisz();
          if (nowe_id > 0)
          {
             // The panel is closed before the task list is refreshed with the saved id.
             toolDokZamknij_Click(null, EventArgs.Empty);
             OdswiezZadania(nowe_id);
          }
        }

        /// <summary>
        /// Saves the task editor and returns its zad_id, or 0 when a check or a database step
        /// fails. splitZadanie.Tag selects the mode: "nowe" inserts a new row, and any other value
        /// is taken as the zad_id of the row to update. After the task row it saves attachments
        /// when mod_pliki is set, then writes repeated copies when a repetition is chosen.
        /// </summary>
        private long ZadanieZapisz()
        {
          string sql = "";
          long zad_id = 0;

          // Each required field is checked before any query is built; a missing one shows a
          // message, moves focus to that control and returns 0 with nothing written.
          CmbItmNumVal tem = (CmbItmNumVal)cmbZadTemat.SelectedItem;
          if (tem == null)
          {
            MessageBox.Show(this, "Ustaw temat zadania i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
            cmbZadTemat.Focus();
            return 0;
          }

          CmbItmNumVal stat = (CmbItmNumVal)cmbZadStatus.SelectedItem;
          if (stat == null)
          {
            MessageBox.Show(this, "Ustaw status zadania i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
            cmbZadStatus.Focus();
            return 0;
          }

          if (txtZadZadanie.TextLength == 0)
          {
            MessageBox.Show(this, "Wprowadź nazwę zadania lub notatkę i spróbuj ponownie.", "Brak wymaganych danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
            txtZadZadanie.Focus();
            return 0;
          }

          // Both statements use the same placeholders, so the one set of replacements below fills
          // either of them.
          if (splitZadanie.Tag.ToString() == "nowe")
          {
              sql = "INSERT INTO pla_zadania (zad_id, tem_id, stat_id, nazwa, termin, uwagi, zapis) "+
                    "VALUES (@nowe_id, @tem_id, @stat_id, '@nazwa', @termin, '@uwagi', GETDATE()) ";
          }
          else
              sql = "UPDATE pla_zadania SET tem_id = @tem_id, stat_id = @stat_id, nazwa = '@nazwa', "+ 
                    "uwagi = '@uwagi', termin = @termin, zmiana = GETDATE() WHERE zad_id = " + splitZadanie.Tag.ToString();

          // Text values pass through FunSys.SqlText and sit inside the quotes already in the
          // template; ids are inserted bare.
          sql = sql.Replace("@tem_id", tem.Value.ToString());
          sql = sql.Replace("@stat_id", stat.Value.ToString());
          sql = sql.Replace("@nazwa", FunSys.SqlText(txtZadZadanie.Text));
          sql = sql.Replace("@uwagi", FunSys.SqlText(txtZadUwagi.Text));
          // PodstawNullDateTime joins the date picker value with the hour text into the literal
          // for termin; the repetition code below parses the same result after trimming its
          // quotes.
          sql = sql.Replace("@termin", FunSys.PodstawNullDateTime(txtZadTermin.Value, txtZadGodz.Text, "null"));

          Cursor.Current = Cursors.WaitCursor;

          if (splitZadanie.Tag.ToString() == "nowe")
          {
              // @nowe_id is left for ExecuteInsertAutoId, which also gets the max(zad_id) query;
              // its result becomes the new task id.
              zad_id = FunBaza.ExecuteInsertAutoId(sql, "SELECT max(zad_id) FROM pla_zadania");
          }
          else//zapis exist
          {
              // The id of an edited task comes from the Tag; a failed UPDATE turns it into 0,
              // which skips every later step.
              zad_id = Convert.ToInt32(splitZadanie.Tag.ToString());
              if (!FunBaza.ExecuteNonQuery(sql))
                  zad_id = 0;

          } //zapis exist


          // Attachments are written only when mod_pliki shows the list was changed, and only once
          // the task row exists, since each pla_pliki row needs its zad_id.
          if (zad_id > 0 && mod_pliki)
          {
             // A refused file stops the save with the panel open; the task is stored, so the next
             // save updates it.
             if (!DokumentPlikiZapisz(zad_id, lstPliki))
             {
                 splitZadanie.Tag = zad_id.ToString();
                 Cursor.Current = Cursors.Default;
                 return 0;
             }
             // The count is read back from the table rather than taken from the list, so it
             // reflects what was actually stored.
             sql = "SELECT count(*) FROM pla_pliki WHERE zad_id = " + zad_id.ToString();
             int cnt = FunBaza.ExecuteSelectInt(sql, 0, 0);

             sql = "UPDATE pla_zadania SET pliki = @pliki WHERE zad_id = " + zad_id.ToString();
             // A task with no attachments gets null in pliki rather than 0.
             sql = sql.Replace("@pliki", cnt > 0 ? cnt.ToString() : "null");
             if (!FunBaza.ExecuteNonQuery(sql))
                 zad_id = 0;
             // Cleared only after the attachment pass got through, so a refused file keeps the
             // flag set and the next save goes over the list again.
             mod_pliki = false;
          }


          // Copies are made only when the save succeeded, a repetition other than the first combo
          // entry is chosen, and the due date lies before the end date in txtZadDodnia.
          if (zad_id > 0 && cmbZadPowtorz.SelectedIndex > 0 &&
               txtZadTermin.Value != null  && (DateTime)txtZadTermin.Value < txtZadDodnia.Value)
          {
              // The copies take the saved task's due date and hour.
              DateTime termin = DateTime.Parse(FunSys.PodstawNullDateTime(txtZadTermin.Value, txtZadGodz.Text, "null").Trim('\''));
              // The first two characters of the combo text decide the kind: if they parse as a
              // number they give a day of the month, otherwise the whole text is compared with
              // weekday names below.
              string cdzien = cmbZadPowtorz.Text.Substring(0, 2);
              int idzien = 0;
          
              if (int.TryParse(cdzien, out idzien))
              {
                  //powtarzać miesięcznie, wymagana data końcowa
                  DateTime dpow = termin;

                  // The first candidate is the chosen day in the due date's own month, at
                  // midnight. Example: a task due on the 15th at 10:00 with day 10 gives the 10th,
                  // which is not after the due date, so it moves on to the 10th of the next month.
                  if (idzien <= DateTime.DaysInMonth(dpow.Year, dpow.Month))
                      dpow = new DateTime(dpow.Year, dpow.Month, idzien);
                  else
                      dpow = new DateTime(dpow.Year, dpow.Month, DateTime.DaysInMonth(dpow.Year, dpow.Month));
                  // Because dpow is at midnight and termin carries its hour, choosing the due
                  // date's own day also counts as not later, so the copies start in the following
                  // month.
                  if (dpow <= termin)
                      dpow = dpow.AddMonths(1);

                  // The chosen day, or the month's last day when it is shorter (day 31 means the
                  // last day). AddMonths keeps the day when it can, so a 28th from a short month
                  // would otherwise stay the 28th.
                  dpow = new DateTime(dpow.Year, dpow.Month, Math.Min(idzien, DateTime.DaysInMonth(dpow.Year, dpow.Month)));
                      

                  // Dates are compared without the time, so when the chosen day equals the end
                  // date's day, that day still gets a copy.
                  while (dpow.Date <= txtZadDodnia.Value.Date)
                  {
                      // Each copy's id is the current max(zad_id) plus one, read again before
                      // every insert so it counts the copy just written.
                      int nwid = FunBaza.ExecuteSelectInt("SELECT max(zad_id) FROM pla_zadania", 0, 0);
                      if (nwid > 0)
                      {
                          nwid++;
                          // INSERT ... SELECT copies topic, status, name and notes from the saved
                          // task; only termin is new and zapis gets the current time. Attachments
                          // and the pliki count are not carried over.
                          sql = "INSERT INTO pla_zadania (zad_id, tem_id, stat_id, nazwa, termin, uwagi, zapis) " +
                                   " SELECT " + nwid.ToString() + ", tem_id, stat_id, nazwa, '" + (dpow.Date + termin.TimeOfDay).ToString("s") + "', uwagi, GETDATE() " +
                                   " FROM pla_zadania WHERE zad_id = " + zad_id.ToString();
                          // On a failed insert dpow jumps to the end date, so the step below
                          // passes it and the loop ends.
                          if (!FunBaza.ExecuteNonQuery(sql))
                              dpow = txtZadDodnia.Value;

                          dpow = dpow.AddMonths(1);
                          // After each AddMonths, go back to the chosen day (or the month's end).
                          // Without this, a date that passed through a short month would keep that
                          // month's last day from then on.
                          dpow = new DateTime(dpow.Year, dpow.Month, Math.Min(idzien, DateTime.DaysInMonth(dpow.Year, dpow.Month)));
                      }
                  }
              }
              else
              {
                  // iwdz follows DayOfWeek numbering, where Sunday is 0 and Monday 1; text that
                  // matches no name leaves -1 and no copies are made.
                  int iwdz = -1;
                  if (cmbZadPowtorz.Text == "poniedziałek")
                      iwdz = 1;
                  else if (cmbZadPowtorz.Text == "wtorek")
                      iwdz = 2;
                  else if (cmbZadPowtorz.Text == "środa")
                      iwdz = 3;
                  else if (cmbZadPowtorz.Text == "czwartek")
                      iwdz = 4;
                  else if (cmbZadPowtorz.Text == "piątek")
                      iwdz = 5;
                  else if (cmbZadPowtorz.Text == "sobota")
                      iwdz = 6;
                  else if (cmbZadPowtorz.Text == "niedziela")
                      iwdz = 0;

                  if (iwdz >= 0)
                  {
                      // AddDays keeps termin's time of day, so every weekly copy has the original
                      // hour. Example: a task due on a Monday at 9:00 with "środa" gives Wednesday
                      // 9:00 of the same week.
                      DateTime dpow = termin;
                      while  ((int)dpow.DayOfWeek != iwdz)
                          dpow = dpow.AddDays(1); //następny wskazany dzień = +1

                      // The walk stops at termin itself only when the due date already falls on
                      // the chosen weekday; that day belongs to the saved task, so the first copy
                      // moves a week on.
                      if (dpow <= termin)
                          dpow = dpow.AddDays(7);
                      
                      while (dpow.Date <= txtZadDodnia.Value.Date)
                      {
                          int nwid = FunBaza.ExecuteSelectInt("SELECT max(zad_id) FROM pla_zadania", 0, 0);
                          if (nwid > 0)
                          {
                              nwid++;
                              sql = "INSERT INTO pla_zadania (zad_id, tem_id, stat_id, nazwa, termin, uwagi, zapis) " +
                                       " SELECT " + nwid.ToString() + ", tem_id, stat_id, nazwa, '" + dpow.ToString("s") + "', uwagi, GETDATE() " +
                                       " FROM pla_zadania WHERE zad_id = " + zad_id.ToString();
                              // As in the monthly branch, a failed insert sets dpow to the end
                              // date so the loop stops after the step.
                              if (!FunBaza.ExecuteNonQuery(sql))
                                  dpow = txtZadDodnia.Value;

                              dpow = dpow.AddDays(7);
                          }
                      }
                  }
              }
          }

          // Only new tasks move the tree to their topic. Edits keep the current selection. This
          // comes after the copies, because moving the tree reloads the panel they are read from.
          if (zad_id > 0 && splitZadanie.Tag.ToString() == "nowe")
          {
              FunProg.TreeMenuUstawTemat(treeMenu, (int)tem.Value);
          }

          Cursor.Current = Cursors.Default;
          return zad_id;
        }


        // ********************************************************
        // *                                                      *
        // *          MENU, STOPKA, ZAKLADKA, PANEL               *
        // *                                                      *
        // ********************************************************

        private void mnuBazaOtworz_Click(object sender, EventArgs e)
        {
          // The using block disposes the dialog; the connection is set up again through PolaczBaza
          // only when the dialog closes with OK.
          using (Form dlg = new dlgBaza())
          {
             DialogResult wynik = dlg.ShowDialog(this);
             if (wynik == DialogResult.OK)
                 PolaczBaza();
          } //form using
        }


        /// <summary>
        /// Builds the status bar text from the selected node and the second filter in sel2_node,
        /// then reloads the task list. While blok_odswiez is set the handler returns at once, so
        /// selection changes made during that time cause no reload.
        /// </summary>
        private void treeMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
           if (blok_odswiez)  
                 return;

           if (e.Node == null)
               return;

           // Roots are recognised by their text before the tag prefix is checked; other nodes are
           // sorted by "tm" or "st" at the start of their Tag.
           if (e.Node.Text == "Tematy")
           {
             statText.Text = "Wszystkie tematy";
           }
           else if (e.Node.Tag.ToString().Substring(0, 2) == "tm")
           {
             statText.Text = "Temat: " + e.Node.Text ;
           }
           else if (e.Node.Text == "Statusy")
           {
             statText.Text = "Wszystkie statusy";
           }
           else if (e.Node.Tag.ToString().Substring(0, 2) == "st")
           {
             statText.Text = "Status: " + e.Node.Text;
           }

           if (sel2_node != null)
           {
              if (sel2_node.Text == "Tematy")
              {
                  statText.Text += ", wszystkie tematy";
              }
              else if (sel2_node.Tag.ToString().Substring(0, 2) == "tm")
              {
                  statText.Text += ", temat: " + sel2_node.Text;
              }
              else if (sel2_node.Text == "Statusy")
              {
                  statText.Text += ", wszystkie statusy";
              }
              else if (sel2_node.Tag.ToString().Substring(0, 2) == "st")
              {
                  statText.Text += ", status: " + sel2_node.Text;
              }
           }



           OdswiezZadania(0);
        }

        /// <summary>
        /// Only the right button is handled: the clicked node is stored in right_node and drawn
        /// highlighted, and the current selection is kept in back_node so mnuTree_Closing can
        /// restore both.
        /// </summary>
        private void treeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
           if (e.Button == MouseButtons.Right)
           {
              right_node = e.Node;
              right_node.ForeColor = SystemColors.HighlightText;
              right_node.BackColor = SystemColors.Highlight;
              back_node = treeMenu.SelectedNode;

              // Level 0 nodes are the two roots, so they cannot be renamed or deleted; sorting
              // needs children, and moving up or down needs a sibling on that side.
              mnuTreeEdytuj.Enabled = (e.Node.Level > 0);
              mnuTreeUsun.Enabled = (e.Node.Level > 0);
              mnuTreeAlfabet.Enabled = (e.Node.Nodes.Count > 0);
              mnuTreeGora.Enabled = (e.Node.PrevNode != null);
              mnuTreeDol.Enabled = (e.Node.NextNode != null);
              mnuTree.Show(treeMenu, e.Location);
           }
        }

        /// <summary>
        /// When another node was selected, the selection is cleared and its background reset so
        /// only the right-clicked node looks highlighted while the menu is open.
        /// </summary>
        private void mnuTree_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (back_node != null && back_node != right_node)
            {
                treeMenu.SelectedNode = null;
                back_node.BackColor = SystemColors.Control;
            }

            if (right_node != null)
            {
                // The add command's text depends on the branch; mnuTreeDodaj_Click later reads
                // that text back to choose the placeholder label.
                if (right_node.Tag.ToString().Substring(0, 2) == "tm")
                {
                    mnuTreeDodaj.Text = "Nowy temat";
                }
                else
                {
                    mnuTreeDodaj.Text = "Nowy status";
                }
            }
        }

        /// <summary>
        /// Rebuilds the status submenu from mnuStatus on each opening, so it matches the current
        /// status list. Copy needs a selected row, and paste is enabled only when the clipboard
        /// holds data of type DataGridView.
        /// </summary>
        private void mnuZadania_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mnuZadStatus.DropDownItems.Clear();
            bool jednakowy_status = true;
            string statid = "";

            if (gridZadania.SelectedRows.Count > 0)
            {
                // The status submenu ticks the current status only when every selected row shares
                // the same stat_id. A single mismatch clears jednakowy_status and no item is ticked.
                statid = gridZadania.SelectedRows[0].Cells["stat_id"].Value.ToString();
                if (gridZadania.SelectedRows.Count > 1)
                {
                    foreach (DataGridViewRow rz in gridZadania.SelectedRows)
                    {
                        if (statid.Length > 0)
                        {
                            if (statid == rz.Cells["stat_id"].Value.ToString())
                                jednakowy_status = true;
                            else
                            {
                                jednakowy_status = false;
                                break;
                            }
                        }
                        statid = rz.Cells["stat_id"].Value.ToString();
                    }
                }
            }

            foreach (ToolStripMenuItem it in mnuStatus.Items)
            {
                // New items are created because a ToolStripItem can have only one owner; adding
                // the originals would take them out of mnuStatus.
                ToolStripMenuItem mi = new ToolStripMenuItem();
                mi.Text = it.Text;
                mi.Tag = it.Tag;
                // Status item tags are compared as text with the row's stat_id value.
                if (jednakowy_status && mi.Tag.ToString() == statid)
                    mi.Checked = true;
                mnuZadStatus.DropDownItems.Add(mi);
            }

            mnuZadKopiuj.Enabled = gridZadania.SelectedRows.Count > 0;

            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(typeof(DataGridView)))
            {
                mnuZadWklej.Enabled = true;
            }
            else
            {
                mnuZadWklej.Enabled = false;
            }
        }

        /// <summary>
        /// Undoes the right-click highlighting: the node's text colour comes back from its stored
        /// nod_rgb value, or the default text colour when none is stored, and the earlier selection
        /// is selected again.
        /// </summary>
        private void mnuTree_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
           if (right_node != null)
           {
              string sql = "SELECT nod_rgb FROM pla_tematy WHERE tem_id = " + right_node.Tag.ToString().Substring(2);
              if (right_node.Tag.ToString().Substring(0, 2) == "st")
              {
                  sql = "SELECT nod_rgb FROM pla_statusy WHERE stat_id = " + right_node.Tag.ToString().Substring(2);
              }

              // A root (tm0 / st0) has no row; its colour is kept in db_param.
              string srgb = right_node.Tag.ToString().Substring(2) == "0" ?
                  FunBaza.ParametrOdczyt(right_node.Tag.ToString() + "_rgb", "") : FunBaza.ExecuteSelectStr(sql, "");
              if (srgb.Length > 0)
              {
                  // nod_rgb holds a colour as an integer ARGB value written as text.
                  Color kol = Color.FromArgb(Convert.ToInt32(srgb));
                  right_node.ForeColor = kol;
              }
              else
              {
                  right_node.ForeColor = SystemColors.WindowText;
              }
              right_node.BackColor = SystemColors.Window;
           }
           if (back_node != null)
           {
              back_node.BackColor = SystemColors.Window;
              treeMenu.SelectedNode = back_node;
           }
        }

        /// <summary>
        /// Adds a child under the right-clicked node with a placeholder label and tag "nn0", then
        /// opens label editing; treeMenu_AfterLabelEdit treats "nn0" as a node not yet in the
        /// database.
        /// </summary>
        private void mnuTreeDodaj_Click(object sender, EventArgs e)
        {
            if (right_node == null)
                return;

            TreeNode node;
            if (mnuTreeDodaj.Text == "Nowy temat")
            {
                node = right_node.Nodes.Add("(nowy temat)");
            }
            else
            {
                node = right_node.Nodes.Add("(nowy status)");
            }

            right_node.Expand();
            node.Tag = "nn0";
            treeMenu.LabelEdit = true;
            node.BeginEdit();
            treeMenu.SelectedNode = node;
        }

        /// <summary>
        /// Saves an edited label: an empty label removes the node, a node tagged "nn0" is inserted
        /// into pla_tematy or pla_statusy under its parent, and any other node has its name
        /// updated. The table is chosen by the text of the root the node hangs under.
        /// </summary>
        private void treeMenu_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null | e.Label == "")
            {
                e.CancelEdit = true;
                treeMenu.LabelEdit = false;
                e.Node.Remove();
                return;
            }

            if (e.Label != null | e.Node.Text.Length > 0)
            {
                string newlabel = "";
                // When e.Label is null the node's current text is used, so a new node confirmed
                // without typing is stored under its placeholder label.
                if (e.Label == null)
                    newlabel = e.Node.Text;
                else
                    newlabel = e.Label;

                TreeNode pnode = e.Node.Parent;
                while (pnode.Parent != null)
                {
                    pnode = pnode.Parent;
                }

                // Names longer than 30 characters are cut to 30.
                if (newlabel.Length > 30)
                    newlabel = e.Label.Substring(0, 30);

                string nowytag = "";
                int id = 0;
                int par = 0;
                string sql = "";
                if (pnode.Text == "Tematy")
                {
                    id = Convert.ToInt32(e.Node.Tag.ToString().Substring(2));
                    // The parent's id comes from the digits after its two-letter tag prefix; a
                    // child of the root gets par_id 0 from "tm0".
                    par = Convert.ToInt32(e.Node.Parent.Tag.ToString().Substring(2));
                    if (e.Node.Tag.ToString() == "nn0")
                    {
                        id = 0;
                        sql = "INSERT INTO pla_tematy (tem_id, nazwa, par_id) VALUES (@nowe_id, '@nazwa', @par_id )";
                        sql = sql.Replace("@nazwa", FunSys.SqlText(newlabel));
                        sql = sql.Replace("@par_id", par.ToString());
                        // The new tag joins the prefix with the id returned by
                        // ExecuteInsertAutoId.
                        nowytag = "tm" + FunBaza.ExecuteInsertAutoId(sql, "SELECT max(tem_id) FROM pla_tematy").ToString();
                    }
                    else
                    {
                        if (e.Node.Tag.ToString().Substring(0, 2) == "tm")
                        {
                            sql = "UPDATE pla_tematy SET nazwa = '" + FunSys.SqlText(newlabel) + "' WHERE tem_id = " + id.ToString();
                            if (FunBaza.ExecuteNonQuery(sql))
                                nowytag = e.Node.Tag.ToString();
                        }
                    }

                    // An empty nowytag means the update failed; the edit is then only cancelled
                    // and the old label stays.
                    if (nowytag.Length > 0)
                    {
                        e.Node.Tag = nowytag;
                        // The tree's own edit is cancelled once the database write is done, and
                        // the node with its new tag is handed to OdswiezTematy.
                        e.CancelEdit = true;
                        e.Node.EndEdit(false);
                        treeMenu.LabelEdit = false;
                        OdswiezTematy(e.Node, nowytag);
                    }
                    else
                        e.CancelEdit = true;
                }
                // Same steps as the topic branch, with pla_statusy, the "st" prefix and
                // OdswiezStatusy.
                if (pnode.Text == "Statusy")
                {
                    id = Convert.ToInt32(e.Node.Tag.ToString().Substring(2));
                    par = Convert.ToInt32(e.Node.Parent.Tag.ToString().Substring(2));

                    if (e.Node.Tag.ToString() == "nn0")
                    {
                        id = 0;
                        sql = "INSERT INTO pla_statusy (stat_id, nazwa, par_id) VALUES (@nowe_id, '@nazwa', @par_id )";
                        sql = sql.Replace("@nazwa", FunSys.SqlText(newlabel));
                        sql = sql.Replace("@par_id", par.ToString());
                        nowytag = "st" + FunBaza.ExecuteInsertAutoId(sql, "SELECT max(stat_id) FROM pla_statusy").ToString();
                    }
                    else
                    {
                        if (e.Node.Tag.ToString().Substring(0, 2) == "st")
                        {
                            sql = "UPDATE pla_statusy SET nazwa = '" + FunSys.SqlText(newlabel) + "' WHERE stat_id = " + id.ToString();
                            if (FunBaza.ExecuteNonQuery(sql))
                                nowytag = e.Node.Tag.ToString();
                        }
                    }

                    if (nowytag.Length > 0)
                    {
                        e.Node.Tag = nowytag;
                        e.CancelEdit = true;
                        e.Node.EndEdit(false);
                        treeMenu.LabelEdit = false;
                        OdswiezStatusy(e.Node, nowytag);
                    }
                    else
                        e.CancelEdit = true;
                }
            }
        }

        /// <summary>
        /// Label editing is switched on for this edit; AfterLabelEdit switches it off again after a
        /// successful save or an empty label.
        /// </summary>
        private void mnuTreeEdytuj_Click(object sender, EventArgs e)
        {
            treeMenu.LabelEdit = true;
            right_node.BeginEdit();
        }

        /// <summary>
        /// A node still tagged "nn0" was never stored, so it is only removed from the tree.
        /// </summary>
        private void mnuTreeUsun_Click(object sender, EventArgs e)
        {
            if (right_node.Tag.ToString() == "nn0")
            {
                right_node.Remove();
                return;
            }

            TreeNode node = right_node;
            string t = node.Tag.ToString().Substring(0, 2);
            string id = node.Tag.ToString().Substring(2);

            // A topic is deleted only when it has no child nodes and no task in pla_zadania uses
            // its tem_id; the confirmation defaults to No.
            if (t == "tm")
            {
                Cursor.Current = Cursors.WaitCursor;

                if (node.Nodes.Count > 0)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Temat: " + node.Text + " nie jest ostatnim elementem gałęzi. Usuń lub przesuń tematy podrzędne i spróbuj ponownie.", "Błąd usuwania tematu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                string sql = "SELECT * FROM pla_zadania WHERE tem_id = " + id;
                if (FunBaza.Exists(sql))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Do tematu: " + node.Text + " przypisane są zadania. Usuń zadania lub przesuń je do innych tematów i spróbuj ponownie.", "Błąd usuwania tematu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (MessageBox.Show(this, "Temat: " + node.Text + " zostanie usunięty z bazy danych. Usunąć temat?", "Tematy", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    sql = "DELETE FROM pla_tematy WHERE tem_id = " + id;

                    if (FunBaza.ExecuteNonQuery(sql))
                    {
                        node.Remove();
                        // After removal the topic combo and menu are rebuilt from the tree, so the
                        // deleted topic is no longer offered for tasks.
                        FunProg.TreeMenuToCombo(treeMenu, cmbZadTemat, mnuTemat, "Tematy", !ParBaza.WidokTematNazwa, true, true);
                        Cursor.Current = Cursors.Default;
                    }
                }
                Cursor.Current = Cursors.Default;
            }

            // Statuses follow the same rules as topics: no children, no task using the stat_id,
            // and a confirmation that defaults to No.
            if (t == "st")
            {
                Cursor.Current = Cursors.WaitCursor;
                if (node.Nodes.Count > 0)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Status: " + node.Text + " nie jest ostatnim elementem gałęzi. Usuń lub przesuń statusy podrzędne i spróbuj ponownie.", "Błąd usuwania statusu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string sql = "SELECT * FROM pla_zadania WHERE stat_id = " + id;
                if (FunBaza.Exists(sql))
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, "Do statusu: " + node.Text + " przypisane są zadania. Usuń zadania lub przesuń je do innych statusów i spróbuj ponownie.", "Błąd usuwania statusu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show(this, "Status: " + node.Text + " zostanie usunięty z bazy danych. Usunąć status?", "Statusy", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    sql = "DELETE FROM pla_statusy WHERE stat_id = " + id;

                    if (FunBaza.ExecuteNonQuery(sql))
                    {
                        node.Remove();
                        FunProg.TreeMenuToCombo(treeMenu, cmbZadStatus, mnuStatus, "Statusy", !ParBaza.WidokStatusNazwa, true, true);
                        Cursor.Current = Cursors.Default;
                    }
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes every selected task after one confirmation; the message names the task only when
        /// a single row is selected.
        /// </summary>
        private void mnuZadUsun_Click(object sender, EventArgs e)
        {
            if (gridZadania.SelectedRows.Count > 0)
            {
                string nazwa = gridZadania.SelectedRows[0].Cells["nazwa"].Value.ToString();
                string notat = "Zadanie: '" + nazwa + "'zostanie usunięte z bazy danych.";
                if (gridZadania.SelectedRows.Count > 1)
                    notat = "Zaznaczone zadania zostaną usunięte z bazy danych.";

                DialogResult odp = MessageBox.Show(this, notat + " Usunąć zadanie?", "Usuwanie zadania", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (odp == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    foreach (DataGridViewRow ro in gridZadania.SelectedRows)
                    {
                        // The cell value is unboxed straight to long, so the zad_id column must
                        // hold Int64 values.
                        long z_id = (long)ro.Cells["zad_id"].Value;
                        // The task's attachment rows are deleted before the task row. The first
                        // failure stops the loop, tasks already handled stay deleted, and the list
                        // is reloaded either way.
                        string sql = "DELETE FROM pla_pliki WHERE zad_id = " + z_id.ToString();
                        if (!FunBaza.ExecuteNonQuery(sql))
                            break;
                        sql = "DELETE FROM pla_zadania WHERE zad_id = " + z_id.ToString();
                        if (!FunBaza.ExecuteNonQuery(sql))
                            break;
                    }

                    OdswiezZadania(0);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Runs before the selection moves and keeps sel2_node as the second filter shown by
        /// treeMenu_AfterSelect. Clicking a node from the other branch than sel2_node leaves it
        /// unchanged. Clicking into the same branch replaces it, with the node being left when that
        /// one is from the other branch, or with the other branch's root when it is not. Example:
        /// with a status in sel2_node and a topic selected, clicking another status makes that
        /// topic the second filter.
        /// </summary>
        private void treeMenu_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Mono also raises BeforeSelect when the selection is cleared; Windows does not.
            if (e.Node == null)
                return;

            string sel1_type = e.Node.Tag.ToString().Substring(0, 2);
            // With no second filter yet, the node being left becomes it, checked as any other.
            if (sel2_node == null)
            {
                sel2_node = treeMenu.SelectedNode;
            }
            if (sel2_node != null)
            {
                string sel2_type = sel2_node.Tag.ToString().Substring(0, 2);
                if (sel1_type == sel2_type && treeMenu.SelectedNode != null)
                { 
                    if (treeMenu.SelectedNode.Tag.ToString().Substring(0, 2) == sel1_type)
                    {
                        // The root of the other branch, found by its tag in TreeMenuUstawSel2Node.
                        if (sel1_type == "tm")
                        {
                            sel2_node = new TreeNode { Tag = "st0" };
                        }
                        else
                        {
                            sel2_node = new TreeNode { Tag = "tm0" };
                        }
                    }
                    else
                    {
                        sel2_node = treeMenu.SelectedNode;
                    }
                    FunProg.TreeMenuUstawSel2Node(treeMenu, ref sel2_node);
                    return;
                }
            }
            
        }

        private void ToolUstawCombo(TreeNode sel_node)
        {
            if (sel_node == null)
               return;

            string stype = sel_node.Tag.ToString().Substring(0, 2);
            string sname = sel_node.FullPath;
            string sid = sel_node.Tag.ToString().Substring(2);
        }

        /// <summary>
        /// A right-click on a column header stores the column name in head_column and opens
        /// mnuHeader at the mouse; e.X and e.Y are relative to the header cell, so they are added
        /// to its corner.
        /// </summary>
        private void gridZadania_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                head_column = gridZadania.Columns[e.ColumnIndex].Name;

                mnuHeadMenu.Enabled = false;
                mnuHeadMenu.Checked = false;
                mnuHeadUkryj.Enabled = true;

                // The menu option applies only to the topic and status name columns and shows
                // their current ParBaza setting; the nazwa column cannot be hidden.
                if (gridZadania.Columns[e.ColumnIndex].Name == "t__nazwa")
                {
                    mnuHeadMenu.Enabled = true;
                    mnuHeadMenu.Checked = ParBaza.WidokTematMenu;
                }
                if (gridZadania.Columns[e.ColumnIndex].Name == "s__nazwa")
                {
                    mnuHeadMenu.Enabled = true;
                    mnuHeadMenu.Checked = ParBaza.WidokStatusMenu;
                }
                if (gridZadania.Columns[e.ColumnIndex].Name == "nazwa")
                {
                    mnuHeadUkryj.Enabled = false;
                }

                Rectangle hd_rect = gridZadania.GetColumnDisplayRectangle(e.ColumnIndex, true);
                mnuHeader.Show(gridZadania, hd_rect.Left + e.X, hd_rect.Top + e.Y);
            }
        }

      }

    }
