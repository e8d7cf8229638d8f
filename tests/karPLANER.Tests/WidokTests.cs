/*
 * Tests view settings of the main window: hidden columns and the topic menu switch, the table
 * properties dialog (colours, bold, sorting, notes under names), the program parameters dialog and
 * closing to the tray. Each setting is checked where the next start or ParProg.OdczytUser reads it
 * back, not only in memory. Tests that write registry values restore them at the end, some in
 * finally blocks, because every test in the collection shares the redirected registry. Dialogs are
 * driven by reflection on their private fields and handlers through the Pomoc helpers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class WidokTests
    {
        /// <summary>
        /// Header menu commands act on the column held in the private field head_column, so it is
        /// set directly before invoking the command.
        /// </summary>
        static void Naglowek(karPLANER okno, string kolumna, string polecenie)
        {
            typeof(karPLANER).GetField("head_column", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(okno, kolumna);
            Pomoc.Wywolaj(okno, polecenie, null, EventArgs.Empty);
        }

        [Fact]
        public void HiddenColumnAndMenuSwitchStayAfterRestart()
        {
            string polaczenie = Pomoc.NowaBaza();
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                // prawy przycisk na nagłówku nie otwiera menu zadań, poniżej wierszy tak
                DataGridView grid = ZadaniaTests.Grid(okno);
                ContextMenuStrip zadania = Pomoc.Pole<ContextMenuStrip>(okno, "mnuZadania");
                // A Y of half the header height hits the column header; on the fresh database the
                // grid has no rows, so grid.Height - 5 is empty space below them.
                Pomoc.Wywolaj(okno, "gridZadania_MouseClick", grid, new MouseEventArgs(MouseButtons.Right, 1, 50, grid.ColumnHeadersHeight / 2, 0));
                Assert.False(zadania.Visible);
                Pomoc.Wywolaj(okno, "gridZadania_MouseClick", grid, new MouseEventArgs(MouseButtons.Right, 1, 50, grid.Height - 5, 0));
                Assert.True(zadania.Visible);
                zadania.Close();

                // Hiding a column and switching the topic menu here must both be stored, as the
                // restart checks.
                Naglowek(okno, "uwagi", "mnuHeadUkryj_Click");
                Naglowek(okno, "t__nazwa", "mnuHeadMenu_Click");
                Assert.False(ZadaniaTests.Grid(okno).Columns["uwagi"].Visible);
            }
            // Setting the flags true before restarting means reading false proves the new window
            // loaded the stored values.
            ParBaza.WidokKolumnaUwagi = true;
            ParBaza.WidokTematMenu = true;
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                Assert.False(ParBaza.WidokKolumnaUwagi);
                Assert.False(ParBaza.WidokTematMenu);
                Assert.False(ZadaniaTests.Grid(okno).Columns["uwagi"].Visible);
                // Showing all columns is stored as well, which OdczytParam confirms at 475.
                Naglowek(okno, "uwagi", "mnuHeadWszystkie_Click");
                Assert.True(ZadaniaTests.Grid(okno).Columns["uwagi"].Visible);
            }
            ParBaza.OdczytParam();
            Assert.True(ParBaza.WidokKolumnaUwagi);
        }

        [Fact]
        public void TablePropertiesColourRowsSortAndShowNotesUnderNames()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                ZadaniaTests.Dodaj(okno, 1, 1, "Bez uwag");
                ZadaniaTests.Dodaj(okno, 2, 1, "Adres", uwagi: "ul. Polna 1");
                ZadaniaTests.Zaznacz(okno, "Adres");
                Pomoc.Okno<dlgWlasZadan, object>(() => { Pomoc.Wywolaj(okno, "mnuNarzTabela_Click", null, EventArgs.Empty); return null; }, dlg =>
                {
                    DataGridView tematy = Pomoc.Pole<DataGridView>(dlg, "gridTemat");
                    // Selecting only the row with topic id 2 makes the colour apply to that topic.
                    foreach (DataGridViewRow r in tematy.Rows) r.Selected = r.Cells["colTemId"].Value.ToString() == "2";
                    Pomoc.Pole<ColorPicker>(dlg, "colorTemat").SelectedText = "Red";
                    Pomoc.Wywolaj(dlg, "colorTemat_SelectionChangeCommitted", null, EventArgs.Empty);
                    // zatwierdzenie na siatce statusów nie zmienia tego, co kolejne zatwierdzenie
                    // (klawiszem, bez bieżącej komórki) zmienia na siatce tematów
                    DataGridView statusy = Pomoc.Pole<DataGridView>(dlg, "gridStatus");
                    // Giving the status grid a current cell lets the Blue commit go to a status,
                    // leaving the later Yellow commit to set topic 2, as 505 checks.
                    statusy.CurrentCell = statusy.Rows[0].Cells["colStatNazwa"];
                    Pomoc.Pole<ColorPicker>(dlg, "colorStatus").SelectedText = "Blue";
                    Pomoc.Wywolaj(dlg, "colorStatus_SelectionChangeCommitted", null, EventArgs.Empty);
                    Pomoc.Pole<ColorPicker>(dlg, "colorTemat").SelectedText = "Yellow";
                    Pomoc.Wywolaj(dlg, "colorTemat_SelectionChangeCommitted", null, EventArgs.Empty);
                    Pomoc.Pole<CheckBox>(dlg, "cbWidokZadaniaUwagi").Checked = true;
                    Pomoc.Pole<CheckBox>(dlg, "cbAutoSort").Checked = true;
                    // Sorting by name puts "Adres" before "Bez uwag", the reverse of the order the
                    // tasks were added.
                    FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(dlg, "cmbSort1"), "z.nazwa");
                    Pomoc.Pole<Button>(dlg, "butOk").PerformClick();
                });
                // The colour is stored both by name and as its ARGB integer.
                Assert.Equal("Yellow|" + Color.Yellow.ToArgb(), Pomoc.Wartosc("SELECT zad_kolor || '|' || zad_rgb FROM pla_tematy WHERE tem_id = 2"));
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = ZadaniaTests.Wezel(okno, "tm0");
                DataGridView grid = ZadaniaTests.Grid(okno);
                grid.Refresh();
                // With notes shown under names, the cell holds the name, a newline and the notes;
                // a task without notes shows only its name.
                Assert.Equal(new[] { "Adres\nul. Polna 1", "Bez uwag" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nazwa"].Value.ToString()));
                // Row 0 is the topic 2 task, so it takes the yellow chosen for that topic.
                Assert.Equal(Color.Yellow.ToArgb(), grid.Rows[0].DefaultCellStyle.BackColor.ToArgb());
            }
        }

        [Fact]
        public void TablePropertiesShowTheEnteredRowAndStyleThePickedOne()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                string widok = "";
                Pomoc.Okno<dlgWlasZadan, object>(() => { Pomoc.Wywolaj(okno, "mnuNarzTabela_Click", null, EventArgs.Empty); return null; }, dlg =>
                {
                    // Index 1 is the statuses tab.
                    Pomoc.Pole<TabControl>(dlg, "tblWlas").SelectedIndex = 1;
                    DataGridView statusy = Pomoc.Pole<DataGridView>(dlg, "gridStatus");
                    ColorPicker kolor = Pomoc.Pole<ColorPicker>(dlg, "colorStatus");
                    CheckBox bold = Pomoc.Pole<CheckBox>(dlg, "cbBold");
                    // Makes the row with the given status id current; moving between rows is what
                    // makes the dialog show each row's stored style.
                    Action<string> wejdz = id => statusy.CurrentCell = statusy.Rows.Cast<DataGridViewRow>().First(r => r.Cells["colStatId"].Value.ToString() == id).Cells["colStatNazwa"];

                    wejdz("2");
                    kolor.SelectedText = "Blue";
                    Pomoc.Wywolaj(dlg, "colorStatus_SelectionChangeCommitted", null, EventArgs.Empty);
                    bold.Checked = true;
                    // Setting Checked alone does not call the handler, so the click handler is
                    // invoked to record bold for the current row.
                    Pomoc.Wywolaj(dlg, "cbBold_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    // Leaving row 2 and returning must show Blue and bold again, while row 3,
                    // never edited, shows "(domyślny)" and no bold.
                    wejdz("3");
                    wejdz("2");
                    widok = kolor.SelectedText + bold.Checked;
                    wejdz("3");
                    widok += "|" + kolor.SelectedText + bold.Checked;
                    Pomoc.Pole<Button>(dlg, "butOk").PerformClick();
                });
                Assert.Equal("BlueTrue|(domyślny)False", widok);
                // Bold is stored as "B" in zad_styl.
                Assert.Equal("Blue|B", Pomoc.Wartosc("SELECT zad_kolor || '|' || zad_styl FROM pla_statusy WHERE stat_id = 2"));
            }
        }

        [Fact]
        public void ProgramParametersAreWhatTheNextStartReads()
        {
            string dni = "";
            FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw", "0");
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                Pomoc.Okno<dlgParProg, object>(() => { Pomoc.Wywolaj(okno, "mnuNarzParam_Click", null, EventArgs.Empty); return null; }, dlg =>
                {
                    Pomoc.Pole<ComboBox>(dlg, "cmbOknoProgramu").Text = "1024x768px";
                    Pomoc.Pole<CheckBox>(dlg, "cbOknoMinTray").Checked = true;
                    Pomoc.Pole<CheckBox>(dlg, "cbStatusLinia").Checked = false;
                    Pomoc.Pole<CheckBox>(dlg, "cbMenuOstatnie").Checked = true;
                    Pomoc.Pole<CheckBox>(dlg, "cbAutoStart").Checked = true;
                    // Topic 2 and status 2 become the start nodes, saved as "tm2" and shown as
                    // "tm2|st2" at the next start.
                    FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(dlg, "cmbTemat"), "2");
                    FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(dlg, "cmbStatus"), "2");
                    // lista dni aktualizacji tylko przy zaznaczonym sprawdzaniu
                    CheckBox auto = Pomoc.Pole<CheckBox>(dlg, "cbAuto");
                    // The days list is enabled only while the automatic check is ticked, giving
                    // "TrueFalse".
                    auto.Checked = true;
                    dni = Pomoc.Pole<ComboBox>(dlg, "cmbDni").Enabled.ToString();
                    auto.Checked = false;
                    dni += Pomoc.Pole<ComboBox>(dlg, "cmbDni").Enabled;
                    Pomoc.Pole<Button>(dlg, "butOk").PerformClick();
                });
                Assert.Equal("TrueFalse", dni);
                Assert.False(Pomoc.Pole<StatusStrip>(okno, "statusLinia").Visible);
            }
            // Zeroing the width first means reading 1024 proves OdczytUser took it from the
            // registry.
            ParProg.OknoStartSzer = 0;
            ParProg.OdczytUser();
            Assert.Equal(new object[] { 1024, 768, "1024x768px", true, false, true },
                         new object[] { ParProg.OknoStartSzer, ParProg.OknoStartWys, ParProg.OknoProgramu, ParProg.OknoMinTray, ParProg.WidokStatusLinia, ParProg.TreeMenuUstawOstatnie });
            Assert.Equal("tm2", FunReg.ProgSubKeyRead("Menu użytkownika", "Start", ""));
            // The Run key exists in the test registry because Pomoc.Start creates it; autostart
            // stores the executable path under "karPLANER".
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"))
                Assert.Equal(Application.ExecutablePath, run.GetValue("karPLANER"));

            using (karPLANER okno = Pomoc.Okno(ParBaza.BazaPolaczenie))
            {
                Assert.Equal(new Size(1024, 768), okno.Size);
                Assert.Equal("tm2|st2", Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode.Tag + "|" + Pomoc.Pole<TreeNode>(okno, "sel2_node").Tag);
            }
            // Restores the registry values this test changed so later starts use the defaults.
            FunReg.ProgKeySave("Okno start szerkosc", "0");
            FunReg.ProgKeySave("Okno min zasobnik", "0");
            FunReg.ProgSubKeySave("Widok", "Linia statusu", "1");
            FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw ostatnie", "0");
            FunSys.TreeViewWygladZapisz("Menu użytkownika", null, "0", 0, "", "");
            ParProg.OdczytUser();
        }

        [Fact]
        public void ClosingGoesToTheTrayAndClosingFromTheTraySavesTheLastNodes()
        {
            // Closing goes to the tray and the last selected nodes are remembered; the finally
            // block restores both.
            FunReg.ProgKeySave("Okno zam zasobnik", "1");
            FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw ostatnie", "1");
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                try
                {
                    TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                    // Selecting status st3 then topic tm1 leaves them as the last filter and start
                    // nodes.
                    tree.SelectedNode = ZadaniaTests.Wezel(okno, "st3");
                    tree.SelectedNode = ZadaniaTests.Wezel(okno, "tm1");
                    // Close only hides the window while the tray icon appears.
                    okno.Close();
                    Assert.False(okno.Visible);
                    Assert.True(Pomoc.Pole<NotifyIcon>(okno, "iconTray").Visible);

                    Pomoc.Wywolaj(okno, "mnuTrayOtworz_Click", null, EventArgs.Empty);
                    Assert.True(okno.Visible);
                    Assert.Equal("tm1", tree.SelectedNode.Tag);
                    // After reopening, the grid's first three hidden columns are still the id
                    // columns.
                    Assert.Equal(new[] { "zad_id", "stat_id", "tem_id" }, ZadaniaTests.Grid(okno).Columns.Cast<DataGridViewColumn>().Where(k => !k.Visible).Select(k => k.Name).Take(3));
                    // Opening from the tray reuses the same window instead of creating a second
                    // one.
                    Assert.Single(Application.OpenForms.OfType<karPLANER>());

                    Pomoc.Wywolaj(okno, "mnuTrayZamknij_Click", null, EventArgs.Empty);
                    // Pumping messages lets the close finish and save the nodes before the
                    // registry is read.
                    for (int i = 0; i < 20; i++) Application.DoEvents();
                    Assert.Equal("tm1|st3", FunReg.ProgSubKeyRead("Menu użytkownika", "Start", "") + "|" + FunReg.ProgSubKeyRead("Menu użytkownika", "Filtr", ""));
                }
                finally
                {
                    FunReg.ProgKeySave("Okno zam zasobnik", "0");
                    FunReg.ProgSubKeySave("Menu użytkownika", "Ustaw ostatnie", "0");
                    FunSys.TreeViewWygladZapisz("Menu użytkownika", null, "0", 0, "", "");
                    ParProg.OdczytUser();
                }
            }
        }
    }
}
