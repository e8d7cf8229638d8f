/*
 * UI tests for the task planner window that drive a real karPLANER form on a fresh database and
 * check both the rows in pla_zadania and what the gridZadania grid shows. Each test gets a form
 * from Pomoc.Okno(Pomoc.NowaBaza()), fills its edit panel or tree, and passes handler names to
 * Pomoc.Wywolaj to fire them. Dodaj, Powtorz, Zaznacz and Klik build state that later calls depend
 * on: most grid checks first select a tree node so the grid is reloaded. The shared xUnit
 * collection keeps these tests from running in parallel with others that touch the same static
 * settings and clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class ZadaniaTests
    {
        /// <summary>
        /// Nowe zadanie zapisane z panelu, jak przyciskiem Dodaj i Zapisz.
        /// </summary>
        internal static long Dodaj(karPLANER okno, int temat, int status, string nazwa, DateTime? termin = null, string godzina = "", string uwagi = "")
        {
            // Opening the panel for a new record comes first, because the fields below are filled
            // into the panel it prepares and saving reads them back.
            Pomoc.Wywolaj(okno, "toolKarDodaj_Click", null, EventArgs.Empty);
            FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(okno, "cmbZadTemat"), temat.ToString());
            FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(okno, "cmbZadStatus"), status.ToString());
            Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text = nazwa;
            Pomoc.Pole<TextBox>(okno, "txtZadUwagi").Text = uwagi;
            Pomoc.Pole<DatePicker>(okno, "txtZadTermin").Value = termin;
            Pomoc.Pole<TextBox>(okno, "txtZadGodz").Text = godzina;
            Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
            // The "0" prefix turns an empty result into 0 before parsing; a value such as 7
            // becomes "07", which still parses as 7.
            return Convert.ToInt64("0" + Pomoc.Wartosc("SELECT max(zad_id) FROM pla_zadania"));
        }

        internal static DataGridView Grid(karPLANER okno)
        {
            return Pomoc.Pole<DataGridView>(okno, "gridZadania");
        }

        static List<string> Nazwy(karPLANER okno)
        {
            // Names come back in the grid's current row order, so callers that do not control
            // sorting order them before comparing.
            return Grid(okno).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nazwa"].Value.ToString()).ToList();
        }

        internal static TreeNode Wezel(karPLANER okno, string tag)
        {
            // Searches the whole tree, not only top-level nodes, and throws if no node has the
            // given tag.
            return Wszystkie(Pomoc.Pole<TreeView>(okno, "treeMenu").Nodes).First(n => n.Tag.ToString() == tag);
        }

        internal static IEnumerable<TreeNode> Wszystkie(TreeNodeCollection wezly)
        {
            // Flattens the tree depth-first with each parent before its children, recursing into
            // every Nodes collection.
            return wezly.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Wszystkie(n.Nodes)));
        }

        internal static void Zaznacz(karPLANER okno, params string[] nazwy)
        {
            // Clearing first means only the listed names end up selected; names with no matching
            // row are silently skipped.
            Grid(okno).ClearSelection();
            foreach (DataGridViewRow r in Grid(okno).Rows)
                if (nazwy.Contains(r.Cells["nazwa"].Value.ToString())) r.Selected = true;
        }

        // kliknięcie wiersza tak, jak obsługuje je siatka
        static void Klik(karPLANER okno, string nazwa, MouseButtons przycisk = MouseButtons.Left, string kolumna = "nazwa")
        {
            // Throws if no row has that name; with duplicate names the first row wins.
            DataGridViewRow wiersz = Grid(okno).Rows.Cast<DataGridViewRow>().First(r => r.Cells["nazwa"].Value.ToString() == nazwa);
            // The point is taken from the cell's on-screen rectangle so the grid's own hit test
            // resolves it to this row and column; a cell that is not displayed yields an empty
            // rectangle.
            Rectangle r = Grid(okno).GetCellDisplayRectangle(Grid(okno).Columns[kolumna].Index, wiersz.Index, false);
            Pomoc.Wywolaj(Grid(okno), "OnMouseDown", new MouseEventArgs(przycisk, 1, r.Left + 5, r.Top + 5, 0));
        }

        [Fact]
        public void NewTaskIsSavedWithItsDueDateAndDaysLeft()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // Due date three days ahead at 09:30 gives a known termin and a days-left value of
                // 3 to check below.
                long id = Dodaj(okno, 1, 2, "Raport", DateTime.Today.AddDays(3), "09:30", "uwagi");
                Assert.Equal("1|2|Raport|uwagi", Pomoc.Wartosc("SELECT tem_id || '|' || stat_id || '|' || nazwa || '|' || uwagi FROM pla_zadania WHERE zad_id = " + id));
                DataGridViewRow wiersz = Grid(okno).Rows[0];
                // The grid joins the date and the hour text: today + 3 days + 9.5 hours is 09:30
                // on that day.
                Assert.Equal(DateTime.Today.AddDays(3).AddHours(9.5), (DateTime)wiersz.Cells["termin"].Value);
                Assert.Equal("3", wiersz.Cells["dni_do"].Value.ToString());
                // A successful save collapses the edit panel.
                Assert.True(Pomoc.Pole<SplitContainer>(okno, "splitKar").Panel2Collapsed);
            }
        }

        [Fact]
        public void TaskWithoutNameOrTopicIsRefused()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // An empty name is refused with one dialog and nothing saved.
                Assert.Equal(new[] { "Brak wymaganych danych" }, Pomoc.Dialogi(() => Dodaj(okno, 1, 1, "", uwagi: "bez nazwy")));
                // Clearing the topic while a name is given checks the second required field on its
                // own.
                Pomoc.Pole<ComboBox>(okno, "cmbZadTemat").SelectedIndex = -1;
                Pomoc.Pole<ComboBox>(okno, "cmbZadTemat").SelectedIndex = -1;
                Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text = "x";
                Assert.Equal(new[] { "Brak wymaganych danych" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty)));
                // Neither refused attempt may leave a row behind.
                Assert.Equal("0", Pomoc.Wartosc("SELECT count(*) FROM pla_zadania"));
            }
        }

        [Fact]
        public void EditedTaskIsUpdatedAndCancelLeavesIt()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long id = Dodaj(okno, 1, 1, "Stara nazwa", DateTime.Today);
                // Editing loads the selected task back into the panel fields, including its date.
                Pomoc.Wywolaj(okno, "mnuZadEdycja_Click", null, EventArgs.Empty);
                Assert.Equal("Stara nazwa", Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text);
                Assert.Equal(DateTime.Today, Pomoc.Pole<DatePicker>(okno, "txtZadTermin").Value);

                Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text = "Anulowana";
                // Cancel discards the changed panel text without writing it.
                Pomoc.Wywolaj(okno, "butAnuluj_Click", null, EventArgs.Empty);
                Assert.Equal("Stara nazwa", Pomoc.Wartosc("SELECT nazwa FROM pla_zadania WHERE zad_id = " + id));

                Pomoc.Wywolaj(okno, "mnuZadEdycja_Click", null, EventArgs.Empty);
                Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text = "Nowa nazwa";
                // Setting the date to null on save must store a NULL termin, which SQLite's IS
                // NULL reports as 1.
                Pomoc.Pole<DatePicker>(okno, "txtZadTermin").Value = null;
                Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
                Assert.Equal("Nowa nazwa|1", Pomoc.Wartosc("SELECT nazwa || '|' || (termin IS NULL) FROM pla_zadania WHERE zad_id = " + id));
                Assert.Equal(new[] { "Nowa nazwa" }, Nazwy(okno));

                // z otwartym panelem przejście na inny wiersz wczytuje jego zadanie; Escape zamyka panel
                Dodaj(okno, 1, 1, "Druga");
                // Selecting the root node reloads the grid so both tasks are listed before
                // clicking.
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "tm0");
                Klik(okno, "Nowa nazwa");
                Pomoc.Wywolaj(okno, "mnuZadEdycja_Click", null, EventArgs.Empty);
                Klik(okno, "Druga");
                Assert.Equal("Druga", Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text);
                // Escape is sent to the grid's key handler, not to the panel.
                Pomoc.Wywolaj(okno, "gridZadania_KeyDown", null, new KeyEventArgs(Keys.Escape));
                Assert.True(Pomoc.Pole<SplitContainer>(okno, "splitKar").Panel2Collapsed);
            }
        }

        // nowe zadanie z powtórzeniem (pozycja listy Powtórz) do podanego dnia; zwraca terminy jego kopii
        static string Powtorz(karPLANER okno, int powtorz, DateTime do_dnia, string nazwa, DateTime termin, string godzina)
        {
            // Opening a new record first resets the panel, so the repeat index and end date set
            // next belong to this task.
            Pomoc.Wywolaj(okno, "toolKarDodaj_Click", null, EventArgs.Empty);
            Pomoc.Pole<ComboBox>(okno, "cmbZadPowtorz").SelectedIndex = powtorz;
            Pomoc.Pole<DateTimePicker>(okno, "txtZadDodnia").Value = do_dnia;
            FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(okno, "cmbZadTemat"), "1");
            FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(okno, "cmbZadStatus"), "1");
            Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text = nazwa;
            Pomoc.Pole<DatePicker>(okno, "txtZadTermin").Value = termin;
            Pomoc.Pole<TextBox>(okno, "txtZadGodz").Text = godzina;
            Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
            // Terminy are listed in ascending order, so the original task and its copies read as
            // one timeline.
            return Pomoc.Wartosc("SELECT group_concat(termin) FROM (SELECT termin FROM pla_zadania WHERE nazwa = '" + nazwa + "' ORDER BY termin)");
        }

        [Fact]
        public void WeeklyAndMonthlyRepeatsAddCopiesUpToTheEndDate()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // 3: środa
                Assert.Equal("2027-01-04T08:00:00,2027-01-06T08:00:00,2027-01-13T08:00:00,2027-01-20T08:00:00",
                             Powtorz(okno, 3, new DateTime(2027, 1, 20), "Tydzień", new DateTime(2027, 1, 4), "08:00"));

                // 38: 31 dzień miesiąca (ostatni)
                Assert.Equal("2027-01-10T18:00:00,2027-01-31T18:00:00,2027-02-28T18:00:00,2027-03-31T18:00:00,2027-04-30T18:00:00",
                             Powtorz(okno, 38, new DateTime(2027, 4, 30), "Miesiąc", new DateTime(2027, 1, 10), "18:00"));

                // 37: 30 dzień miesiąca; po krótszym lutym wraca na 30
                Assert.Equal("2027-01-30T00:00:00,2027-02-28T00:00:00,2027-03-30T00:00:00,2027-04-30T00:00:00",
                             Powtorz(okno, 37, new DateTime(2027, 4, 30), "Czynsz", new DateTime(2027, 1, 30), ""));
            }
        }

        [Fact]
        public void BrowsingFiltersByNodeSubNodesSecondNodeAndText()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                Dodaj(okno, 1, 1, "Praca planowana");
                Dodaj(okno, 1, 2, "Praca w realizacji");
                Dodaj(okno, 2, 1, "Dom planowany");
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                ToolStripStatusLabel stat = Pomoc.Pole<ToolStripStatusLabel>(okno, "statText");

                // Root first, then a status node, so the grid shows all topics with status 1.
                tree.SelectedNode = Wezel(okno, "tm0");
                tree.SelectedNode = Wezel(okno, "st1");
                Assert.Equal(new[] { "Dom planowany", "Praca planowana" }, Nazwy(okno).OrderBy(n => n));
                // Picking a topic after a status combines both: only topic 1 with status 1
                // remains, and the status bar names both.
                tree.SelectedNode = Wezel(okno, "tm1");
                Assert.Equal(new[] { "Praca planowana" }, Nazwy(okno));
                Assert.Equal("Temat: Praca, status: Planowane", stat.Text);

                // Returning to the root keeps the earlier status filter, so the topic-2 planned
                // task reappears but the in-progress one does not.
                tree.SelectedNode = Wezel(okno, "tm0");
                Assert.Equal(new[] { "Dom planowany", "Praca planowana" }, Nazwy(okno).OrderBy(n => n));

                Assert.True(Pomoc.Pole<ToolStripTextBox>(okno, "toolFiltr").Width >= 180);
                // The text filter matches "Dom" for "dom", so the match ignores case.
                Pomoc.Pole<ToolStripTextBox>(okno, "toolFiltr").Text = "dom";
                Pomoc.Wywolaj(okno, "butFiltr_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Dom planowany" }, Nazwy(okno));
            }
        }

        [Fact]
        public void StatusAndTopicOfSelectedRowsChangeFromTheirMenus()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long a = Dodaj(okno, 1, 1, "A");
                long b = Dodaj(okno, 2, 1, "B");
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "tm0");
                // The status root is chosen so rows of every status and topic are listed before
                // selecting both.
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "st0");
                Zaznacz(okno, "A", "B");
                ToolStripItem status = Pomoc.Pole<ContextMenuStrip>(okno, "mnuStatus").Items.Cast<ToolStripItem>().First(i => i.Text == "Zrealizowane");
                // One menu click applies status 3 to every selected row.
                Pomoc.Wywolaj(okno, "mnuStatus_ItemClicked", null, new ToolStripItemClickedEventArgs(status));
                Assert.Equal("3,3", Pomoc.Wartosc("SELECT group_concat(stat_id) FROM pla_zadania"));

                Zaznacz(okno, "B");
                ToolStripItem temat = Pomoc.Pole<ContextMenuStrip>(okno, "mnuTemat").Items.Cast<ToolStripItem>().First(i => i.Text == "Osobiste");
                Pomoc.Wywolaj(okno, "mnuTemat_ItemClicked", null, new ToolStripItemClickedEventArgs(temat));
                // The topic change touches only B, the one row selected at that moment.
                Assert.Equal("3", Pomoc.Wartosc("SELECT tem_id FROM pla_zadania WHERE zad_id = " + b));
                Assert.Equal("1", Pomoc.Wartosc("SELECT tem_id FROM pla_zadania WHERE zad_id = " + a));
            }
        }

        [Fact]
        public void RowsDroppedOnATreeNodeTakeItsTopicOrStatus()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                Dodaj(okno, 1, 1, "A");
                Dodaj(okno, 1, 1, "B");
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                // Each pass drops both rows on one node: a topic node changes tem_id, a status
                // node changes stat_id, and the other field stays.
                foreach (string cel in new[] { "tm2", "st4" })
                {
                    tree.SelectedNode = Wezel(okno, "tm0");
                    Zaznacz(okno, "A", "B");
                    Rectangle r = Wezel(okno, cel).Bounds;
                    // DragEventArgs take screen coordinates, so a point inside the node's bounds
                    // is converted from tree coordinates first.
                    Point p = tree.PointToScreen(new Point(r.Left + 2, r.Top + r.Height / 2));
                    var dane = new DataObject(Grid(okno).SelectedRows);
                    Pomoc.Wywolaj(okno, "treeMenu_DragDrop", tree, new DragEventArgs(dane, 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
                }
                // After both drops every row has topic 2 and status 4.
                Assert.Equal("2|4,2|4", Pomoc.Wartosc("SELECT group_concat(tem_id || '|' || stat_id) FROM pla_zadania"));

                // korzeń drzewa nie przyjmuje wierszy
                tree.SelectedNode = Wezel(okno, "tm0");
                Zaznacz(okno, "A");
                Rectangle k = Wezel(okno, "st0").Bounds;
                Point pk = tree.PointToScreen(new Point(k.Left + 2, k.Top + k.Height / 2));
                var nad = new DragEventArgs(new DataObject(Grid(okno).SelectedRows), 0, pk.X, pk.Y, DragDropEffects.Move, DragDropEffects.Move);
                // The status root is not a valid target: after both drag events the earlier values
                // must be unchanged.
                Pomoc.Wywolaj(okno, "treeMenu_DragOver", tree, nad);
                Pomoc.Wywolaj(okno, "treeMenu_DragDrop", tree, nad);
                Assert.Equal("2|4,2|4", Pomoc.Wartosc("SELECT group_concat(tem_id || '|' || stat_id) FROM pla_zadania"));
            }
        }

        [Fact]
        public void RightClickOnASelectionOfSeveralRowsKeepsItForTheStatusMenu()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                Dodaj(okno, 1, 1, "A");
                Dodaj(okno, 1, 1, "B");
                Dodaj(okno, 1, 1, "C");
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "tm0");
                Zaznacz(okno, "A", "B");
                // w Mono prawy przycisk zaznacza przy tym kliknięty wiersz
                Klik(okno, "B", MouseButtons.Right, "s__nazwa");
                // Pumping the message loop lets the context menu actually show before its
                // visibility is checked.
                for (int i = 0; i < 5; i++) Application.DoEvents();
                ContextMenuStrip menu = Pomoc.Pole<ContextMenuStrip>(okno, "mnuStatus");
                Assert.True(menu.Visible);
                menu.Close();
                Pomoc.Wywolaj(okno, "mnuStatus_ItemClicked", null, new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Zrealizowane")));
                // Only the two rows selected before the right click get status 3; C keeps status
                // 1.
                Assert.Equal("A3,B3,C1", Pomoc.Wartosc("SELECT group_concat(nazwa || stat_id) FROM (SELECT * FROM pla_zadania ORDER BY nazwa)"));
            }
        }

        [Fact]
        public void NewTaskGetsItsDueDateByAClickIntoTheFieldAndIsRepeated()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                Pomoc.Wywolaj(okno, "toolKarDodaj_Click", null, EventArgs.Empty);
                DatePicker termin = Pomoc.Pole<DatePicker>(okno, "txtZadTermin");
                Assert.Null(termin.Value);
                // A mouse down on an empty date field fills in today.
                Pomoc.Wywolaj(termin, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(DateTime.Today, termin.Value);
                FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(okno, "cmbZadTemat"), "1");
                FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(okno, "cmbZadStatus"), "1");
                Pomoc.Pole<TextBox>(okno, "txtZadGodz").Text = "07:15";
                Pomoc.Pole<TextBox>(okno, "txtZadZadanie").Text = "Co tydzień";
                ComboBox powtorz = Pomoc.Pole<ComboBox>(okno, "cmbZadPowtorz");
                // The repeat list becomes usable once the task has a date.
                Assert.True(powtorz.Enabled);
                // The repeat is chosen by typing tomorrow's Polish weekday name, so copies fall on
                // that weekday.
                powtorz.Text = DateTime.Today.AddDays(1).ToString("dddd", new System.Globalization.CultureInfo("pl-PL"));
                Pomoc.Pole<DateTimePicker>(okno, "txtZadDodnia").Value = DateTime.Today.AddDays(15);
                Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
                // With an end date 15 days ahead the original stays today and copies land on days
                // 1, 8 and 15.
                Assert.Equal(string.Join(",", new[] { 0, 1, 8, 15 }.Select(d => DateTime.Today.AddDays(d).ToString("yyyy-MM-dd"))),
                             Pomoc.Wartosc("SELECT group_concat(date(termin)) FROM (SELECT termin FROM pla_zadania ORDER BY termin)"));
                // zad_id 1 is the original task, stored with the typed hour.
                Assert.Equal("07:15:00", Pomoc.Wartosc("SELECT time(termin) FROM pla_zadania WHERE zad_id = 1"));
            }
        }

        [Fact]
        public void FilterAndSortCompareTextAsThePolishDatabasesDo()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                foreach (string nazwa in new[] { "ZAKUPY", "Łódź", "ala", "Basia" })
                    Dodaj(okno, 1, 1, nazwa);
                // These static sort settings make the grid sort by task name when the root node is
                // selected.
                ParBaza.WidokAutoSort = true;
                ParBaza.WidokZadaniaSort1 = "z.nazwa";
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "tm0");
                // The expected order is case-insensitive with Ł placed after B and before Z,
                // unlike plain ordinal ordering.
                Assert.Equal(new[] { "ala", "Basia", "Łódź", "ZAKUPY" }, Nazwy(okno));
                foreach (string szukaj in new[] { "łódź", "zakupy" })
                {
                    Pomoc.Pole<ToolStripTextBox>(okno, "toolFiltr").Text = szukaj;
                    // Enter in the filter box applies the filter as the button does.
                    Pomoc.Wywolaj(okno, "toolFiltr_KeyDown", null, new KeyEventArgs(Keys.Enter));
                    // Lowercase search text, including the Polish letters, must find the
                    // capitalised names.
                    Assert.Equal(new[] { szukaj.ToUpper() == "ZAKUPY" ? "ZAKUPY" : "Łódź" }, Nazwy(okno));
                }
            }
        }

        [Fact]
        public void DeletedTasksGoWithTheirFiles()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long a = Dodaj(okno, 1, 1, "A");
                Dodaj(okno, 1, 1, "B");
                // Attaching a file to A gives the delete something in pla_pliki to remove with it.
                PlikiTests.DodajPlik(okno, a, "a.txt", "tresc");
                Zaznacz(okno, "A");
                // Delete shows one confirmation dialog; answering Yes removes the selected task.
                Assert.Equal(new[] { "Usuwanie zadania" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "gridZadania_KeyDown", null, new KeyEventArgs(Keys.Delete)), "Yes"));
                Assert.Equal(new[] { "B" }, Nazwy(okno));
                // The attached file's row is removed with its task.
                Assert.Equal("0", Pomoc.Wartosc("SELECT count(*) FROM pla_pliki"));
            }
        }

        [Fact]
        public void CopiedTasksArePastedIntoTheSelectedRowsTopicWithTheirFiles()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long a = Dodaj(okno, 1, 1, "A", new DateTime(2027, 2, 1));
                Dodaj(okno, 2, 3, "B");
                PlikiTests.DodajPlik(okno, a, "a.txt", "tresc");
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "tm0");
                Zaznacz(okno, "A");
                // Copying the selected task raises no dialog.
                Assert.Empty(Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "mnuZadKopiuj_Click", null, EventArgs.Empty)));
                Zaznacz(okno, "B");
                // Opening the context menu over B is what enables the paste item.
                Pomoc.Wywolaj(okno, "mnuZadania_Opening", null, new System.ComponentModel.CancelEventArgs());
                Assert.True(Pomoc.Pole<ToolStripMenuItem>(okno, "mnuZadWklej").Enabled);
                Assert.Empty(Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "mnuZadWklej_Click", null, EventArgs.Empty)));

                // The pasted task is the newest row, so max(zad_id) finds it.
                long nowe = Convert.ToInt64(Pomoc.Wartosc("SELECT max(zad_id) FROM pla_zadania"));
                // The copy keeps A's name, date and file count but takes topic 2 and status 3 from
                // the row selected at paste time.
                Assert.Equal("2|3|A|2027-02-01T00:00:00|1", Pomoc.Wartosc("SELECT tem_id || '|' || stat_id || '|' || nazwa || '|' || termin || '|' || pliki FROM pla_zadania WHERE zad_id = " + nowe));
                // The attached file is duplicated with its content, not only its record.
                Assert.Equal("tresc", PlikiTests.Tresc(Convert.ToInt64(Pomoc.Wartosc("SELECT plik_id FROM pla_pliki WHERE zad_id = " + nowe))));
                // After pasting, the selection is a single row named A.
                Assert.Equal(new[] { "A" }, Grid(okno).SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells["nazwa"].Value.ToString()));
            }
        }

        [Fact]
        public void EditCopyAndCopyAllPutTheRowsOnTheClipboard()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                Dodaj(okno, 1, 1, "Pierwsze");
                Dodaj(okno, 1, 2, "Drugie");
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = Wezel(okno, "tm0");
                Zaznacz(okno, "Drugie");
                // Focus on the grid makes the edit menu's copy act on the grid's selected rows.
                Grid(okno).Focus();
                Pomoc.Wywolaj(okno, "copyToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Contains("Drugie", System.Windows.Forms.Clipboard.GetText());
                Assert.DoesNotContain("Pierwsze", System.Windows.Forms.Clipboard.GetText());

                // Copy all puts every listed row on the clipboard, not only the selection.
                Pomoc.Wywolaj(okno, "mnuZadKopiujWszystko_Click", null, EventArgs.Empty);
                string wszystko = System.Windows.Forms.Clipboard.GetText();
                Assert.Contains("Pierwsze", wszystko);
                Assert.Contains("Drugie", wszystko);
            }
        }
    }
}

