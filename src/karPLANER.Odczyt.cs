/*
 * Runs the main planner window: it restores the window from saved program settings, connects to
 * the database when the form is first shown, builds the topic (Tematy) and status (Statusy) tree
 * menu, and loads tasks into gridZadania through tablica and binding. ZadaniaWarunek turns the
 * tree's selected node and sel2_node into a WHERE clause, and OdswiezZadania joins it with
 * komSELECT, an optional text filter and komORDER before refilling tablica. The lower panel of
 * splitKar edits one task: ZadanieNowe opens it empty with defaults, and ZadanieWczytaj fills it
 * from the database. While the panel is open, splitZadanie.Tag holds "nowe" or the task id.
 * blok_odswiez is set in Load and cleared in Shown after PolaczBaza, so no task query runs before
 * the connection exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing;

namespace Alnenia
{
    public partial class karPLANER : Form
    {
        /// <summary>
        /// Filled once in PolaczBaza and refilled in OdswiezZadania; it is cleared rather than
        /// replaced, so binding and the grid stay attached to the same table object.
        /// </summary>
        DataTable             tablica = new DataTable();
        /// <summary>
        /// Sits between tablica and gridZadania; OdswiezZadania uses its Find and Position to
        /// select a task again by zad_id after the table is refilled.
        /// </summary>
        BindingSource         binding = new BindingSource();

        string head_column = "";
        List<string>  tray_lista = new List<string>();

        /// <summary>
        /// Small and large icon lists for lstPliki; ZadaniePlikiOdczyt passes both to
        /// FunSys.IkonyIndeks to get each file's icon index by type.
        /// </summary>
        ImageList      lista16 = new ImageList();
        ImageList      lista32 = new ImageList();
        string         drag_start = "";

        public karPLANER()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The edit panel starts hidden, and blok_odswiez makes any OdswiezZadania triggered by
        /// control events during setup return at once. User settings are read first because
        /// UstawRozmiarOkna reads ParProg.
        /// </summary>
        private void karPLANER_Load(object sender, EventArgs e)
        {
            splitKar.Panel2Collapsed = true;

            blok_odswiez = true;

            ParProg.OdczytUser();
            UstawRozmiarOkna();

            gridZadania.DoubleBuffered(true);
            // Attaching both lists here lets the single icon index set in ZadaniePlikiOdczyt work
            // in every view mode of lstPliki.
            lstPliki.LargeImageList = lista32;
            lstPliki.SmallImageList = lista16;
        }

        //...........................................................  rozmiar okna programu 
        private void UstawRozmiarOkna()
        {
            // odczyt z ustawień programu

            if (ParProg.OknoStartSzer >= 720 & ParProg.OknoStartWys >= 480)
            {
                // A saved size is used only when it is at least 720 by 480; for example 800x600 is
                // restored, while 700x600 falls through to the maximized check.
                this.WindowState  = FormWindowState.Normal;
                this.Size = new Size(ParProg.OknoStartSzer, ParProg.OknoStartWys);

                // The position is applied when either coordinate is positive, so (0, 150) moves
                // the window, while (0, 0) keeps the system's default placement.
                if (ParProg.OknoStartX > 0 | ParProg.OknoStartY > 0)
                {
                    this.Location = new Point(ParProg.OknoStartX, ParProg.OknoStartY);
                }
            }
            else if (ParProg.OknoProgramu == "maksymalny")
            {
                // Reached only when no usable saved size exists.
                this.WindowState = FormWindowState.Maximized;
            }

            // A zero or negative saved width leaves the tree panel at its designer width.
            if (ParProg.TreeMenuSzerokosc > 0)
            {
                panTree.Width = ParProg.TreeMenuSzerokosc;
            }
        }
        //...........................................................  połączenie z bazą danych 
        private bool PolaczBaza()
        {
            // The wait cursor covers the connection and the first query.
            Cursor.Current = Cursors.WaitCursor;

            // When BazaStart fails, parameters, tree and combos are skipped, but the query below
            // is still attempted and any error is reported through its catch.
            if (FunBaza.BazaStart(this))
            {
                ParBaza.OdczytParam();

                // An empty list tells TreeMenuPopulate that no expansion state exists, so both
                // branches are expanded fully.
                List<string>  lista = new List<string>();

                TreeMenuPopulate(lista);

                // The combos are built from the tree just populated, so their items follow the
                // tree's content.
                FunProg.TreeMenuToCombo(treeMenu, cmbZadTemat, mnuTemat, "Tematy", ! ParBaza.WidokTematNazwa, true, true);
                FunProg.TreeMenuToCombo(treeMenu, cmbZadStatus, mnuStatus, "Statusy", ! ParBaza.WidokStatusNazwa, true, true);
            }

            try
            {
                tablica.TableName = "pla_zadania";
                // The first fill has no WHERE clause; the filtered view comes later, when Shown
                // calls OdswiezZadania.
                adapter = new OleDbDataAdapter(komSELECT + komORDER, ParBaza.BazaConStr);
                adapter.Fill(tablica);

                binding.DataSource = tablica;
                gridZadania.DataSource = binding;

                // Must follow the binding, because the grid creates its columns from tablica only
                // once it is bound.
                OdswiezKolumny();

                // Restores the saved look of the tree and hands back sel2_node through the out
                // parameter.
                FunSys.TreeViewWygladOdczyt("Menu użytkownika", treeMenu, out sel2_node);
                return true;
            }
            catch (Exception e)
            {
                // The report includes the SQL text of the failing command.
                FunSys.ErrorHandler(e, "Błąd połączenia z bazą danych lub wykonania komendy SQL",
                                       adapter.SelectCommand.CommandText);
                return false;
            }
        }
        //...........................................................  odswiezenie ustawień kolumn
        private void OdswiezKolumny()
        {
            string    szukaj;
            int       k;

            // odczyt z ustawień bazy danych

            for (k = 0; k < gridZadania.Columns.Count; k++)
            {
                // Every column is reset to top-left first; dni_do and pliki override this further
                // down, so that order matters.
                gridZadania.Columns[k].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

                if (ParBaza.WidokAutoSort) // sortowanie wg Gwiazdki zamiast nagłowka kolumny
                {
                    // Programmatic mode stops header clicks from sorting the grid, leaving the
                    // order to the ORDER BY the query builds.
                    gridZadania.Columns[k].SortMode = DataGridViewColumnSortMode.Programmatic;
                }
                else
                {
                    gridZadania.Columns[k].SortMode = DataGridViewColumnSortMode.Automatic;
                }

            }

            // Columns are looked up by the names the query returns; a name missing from
            // komSELECT's result gives null here and the assignment throws.
            gridZadania.Columns["zad_id"].HeaderCell.Value = "Rekord id";
            gridZadania.Columns["zad_id"].Visible = false;

            gridZadania.Columns["stat_id"].Visible = false;

            gridZadania.Columns["tem_id"].Visible = false;

            gridZadania.Columns["s__nazwa"].HeaderText = "Status";
            gridZadania.Columns["s__nazwa"].Visible = ParBaza.WidokKolumnaStatus;
            // With WidokAutoSzer the column fits its displayed cells; NotSet leaves it under the
            // grid's overall sizing.
            gridZadania.Columns["s__nazwa"].AutoSizeMode = ParBaza.WidokAutoSzer ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.NotSet;

            gridZadania.Columns["t__nazwa"].HeaderText = "Temat";
            gridZadania.Columns["t__nazwa"].Visible = ParBaza.WidokKolumnaTemat;
            // The topic column ignores its header text when auto-sizing, unlike the status and
            // date columns.
            gridZadania.Columns["t__nazwa"].AutoSizeMode = ParBaza.WidokAutoSzer ? DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader : DataGridViewAutoSizeColumnMode.NotSet;


            gridZadania.Columns["nazwa"].HeaderText = "Nazwa zadania, notatka";
            // nazwa and uwagi both use Fill, so they share whatever width the other columns leave.
            gridZadania.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            gridZadania.Columns["termin"].HeaderText = "Termin";
            gridZadania.Columns["termin"].Visible = ParBaza.WidokKolumnaTermin;
            gridZadania.Columns["termin"].AutoSizeMode = ParBaza.WidokAutoSzer ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.NotSet;

            gridZadania.Columns["dni_do"].HeaderText = "Dni do terminu";
            gridZadania.Columns["dni_do"].Visible = ParBaza.WidokKolumnaDniDo;
            // Day counts and file counts get a fixed narrow width instead of auto-sizing.
            gridZadania.Columns["dni_do"].Width = 30;
            gridZadania.Columns["dni_do"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;

            gridZadania.Columns["uwagi"].HeaderText = "Uwagi";
            gridZadania.Columns["uwagi"].Visible = ParBaza.WidokKolumnaUwagi;
            gridZadania.Columns["uwagi"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            gridZadania.Columns["pliki"].HeaderText = "Pliki";
            gridZadania.Columns["pliki"].Visible = ParBaza.WidokKolumnaPliki;
            gridZadania.Columns["pliki"].Width = 30;
            gridZadania.Columns["pliki"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;

            // These columns stay in tablica for the code but are never shown.
            gridZadania.Columns["znacz_sort"].Visible = false;
            gridZadania.Columns["s__kolejnosc"].Visible = false;
            gridZadania.Columns["t__kolejnosc"].Visible = false;
            gridZadania.Columns["t__rgb"].Visible = false;
            gridZadania.Columns["s__rgb"].Visible = false;
            gridZadania.Columns["s__styl"].Visible = false;

            // The grid is display-only; a task is changed in the lower panel.
            gridZadania.ReadOnly = true;
            gridZadania.RowHeadersWidth = 25;

            if (ParBaza.WidokAutoWys)
            {
                // With automatic height, text wraps and each row grows to fit its tallest cell.
                gridZadania.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                gridZadania.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            }
            else
            {
                gridZadania.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.NotSet;
                gridZadania.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            }

            // usunięcie pola ze znacznikiem uwagi

            szukaj = "z.nazwa + CASE WHEN LEN(z.uwagi) > 0 THEN '\n' + z.uwagi ELSE '' END As nazwa";

            // When notes are to appear under the task name, every z.nazwa in komSELECT is replaced
            // by an expression that appends uwagi after a newline when it is not empty. The
            // IndexOf test stops a second call from replacing the z.nazwa inside the already
            // inserted expression, which would nest it. The change only affects the next query
            // built from komSELECT.
            if (ParBaza.WidokZadaniaUwagi)
            {
                if (komSELECT.IndexOf(szukaj) < 0)
                {
                    komSELECT = komSELECT.Replace("z.nazwa", szukaj);
                }
            }
            else
            {
                // Turning the option off turns the expression back into z.nazwa; when it is
                // absent, Replace changes nothing.
                komSELECT = komSELECT.Replace(szukaj, "z.nazwa");
            }

            // The repeat combo returns to its first entry.
            cmbZadPowtorz.SelectedIndex = 0;

            statusLinia.Visible = ParProg.WidokStatusLinia;

            // Mono gives the Fill columns their width only at the grid's next layout.
            gridZadania.PerformLayout();
        }
        //...........................................................  odswiezenie comboboxów tematów i statusów
        private void OdswiezDokCombo()
        {
            // The same two calls PolaczBaza and OdswiezTree make, for when only the combos need
            // rebuilding.
            FunProg.TreeMenuToCombo(treeMenu, cmbZadTemat, mnuTemat, "Tematy", !ParBaza.WidokTematNazwa, true, true);
            FunProg.TreeMenuToCombo(treeMenu, cmbZadStatus, mnuStatus, "Statusy", !ParBaza.WidokStatusNazwa, true, true);
        }
        //...........................................................  wyświetlenie okna 
        private void karPLANER_Shown(object sender, EventArgs e)
        {
            // Paints the form before the connection and first query block the UI thread.
            this.Update();

            // The result is not checked; the block is lifted and the refresh below runs either
            // way.
            PolaczBaza();

            blok_odswiez = false;
            // Zero means no task to select again, so after the fill the first row is selected.
            OdswiezZadania(0);

            // automatyczne sprawdzenie aktualizacji co wskazaną liczbę dni od ostatniej aktualizacji
            string  wersja, patch;

            // The conditions are tested in order and stop at the first false one: auto update must
            // be set to "1", the last update date plus the stored day count must have passed,
            // FunUpdate.Jest must report a version, and the user must confirm. For example, with
            // an interval of 7 days the check starts seven days after the saved date.
            if (FunReg.ProgKeyRead("Aktualizacja auto", "") == "1" &&
                ParProg.AktualizacjaData.AddDays(ParProg.Liczba(FunReg.ProgKeyRead("Aktualizacja co dni", ""))) <= DateTime.Now &&
                FunUpdate.Jest(false, out wersja, out patch) &&
                MessageBox.Show(this, "Dostępna jest nowa wersja programu: " + wersja + ". Zainstalować aktualizację?", "Aktualizacja programu",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Installs the version and patch that FunUpdate.Jest reported.
                FunUpdate.Wykonaj(wersja, patch);
            }
        }
        //...........................................................  odświeżenie TreeView Tematy 
        private void TreeMenuPopulate(List<string> lista)
        {
            // The selected node's tag is passed to the branch builders so the same node can be
            // selected again in the rebuilt tree.
            string    ustaw_tag = "";

            if (treeMenu.SelectedNode != null)
            {
                // Assumes every selectable node carries a Tag.
                ustaw_tag = treeMenu.SelectedNode.Tag.ToString();
            }

            try
            {
                // An error while rebuilding is reported; a failed query leaves a partial or empty
                // tree.
                treeMenu.Nodes.Clear();

                // Root tags are a two-letter menu prefix followed by id "0"; ZadanieNowe and
                // ZadaniaWarunek split tags this way and treat id "0" as a root.
                TreeNode   node0 = new TreeNode();

                node0.Text = "Tematy";
                node0.Tag = "tm0";

                // Both roots are always added; TreeMenuStartMenu only decides whether Tematy comes
                // before or after Statusy.
                if (ParProg.TreeMenuStartMenu != "Statusy")
                {
                    treeMenu.Nodes.Add(node0);
                    FunProg.TreeMenuTematy(treeMenu, node0, ustaw_tag, lista);
                }

                TreeNode   node1 = new TreeNode();

                node1.Text = "Statusy";
                node1.Tag = "st0";
                treeMenu.Nodes.Add(node1);
                FunProg.TreeMenuStatusy(treeMenu, node1, ustaw_tag, lista);

                if (ParProg.TreeMenuStartMenu == "Statusy")
                {
                    treeMenu.Nodes.Add(node0);
                    FunProg.TreeMenuTematy(treeMenu, node0, ustaw_tag, lista);
                }

                // rozwinięte nody na liście

                if (lista.IndexOf(node0.FullPath + "0") >= 0)
                {
                    // TreeViewToList stores a root's path with "0" appended when it was collapsed,
                    // for example "Tematy0"; such a root stays collapsed, and otherwise it is
                    // expanded whenever a saved list exists.
                    node0.Collapse();
                }
                else if (lista.Count > 0)
                {
                    node0.Expand();
                }
                if (lista.IndexOf(node1.FullPath + "0") >= 0)
                {
                    node1.Collapse();
                }
                else if (lista.Count > 0)
                {
                    node1.Expand();
                }

                // brak listy lub pusta lista (start aplikacji)

                if (!node0.IsExpanded & !node1.IsExpanded & lista.Count == 0)
                {
                    // On first start, with no saved list, both branches are shown fully expanded.
                    node0.ExpandAll();
                    node1.ExpandAll();
                }
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd odczytu menu", "");
            }
        }
        //...........................................................  odswiezenie Tree wcześniej-wybranymi nodami
        public void OdswiezTree()
        {
            // The expansion state is captured before the tree is cleared and rebuilt.
            List<string>  lista = new List<string>();

            FunSys.TreeViewToList(treeMenu, ref lista);

            // The tree is kept from redrawing during the rebuild; the matching call with
            // IntPtr.Zero at the end releases it.
            FunSys.LockWindowUpdate(treeMenu.Handle);

            TreeMenuPopulate(lista);
            // The old sel2_node was removed with the cleared tree, so it is looked up again in the
            // rebuilt one.
            FunProg.TreeMenuUstawSel2Node(treeMenu, ref sel2_node);

            FunProg.TreeMenuToCombo(treeMenu, cmbZadTemat, mnuTemat, "Tematy", !ParBaza.WidokTematNazwa, true, true);
            FunProg.TreeMenuToCombo(treeMenu, cmbZadStatus, mnuStatus, "Statusy", !ParBaza.WidokStatusNazwa, true, true);

            FunSys.LockWindowUpdate(IntPtr.Zero);
        }

        private void OdswiezTematy(TreeNode node, string ustaw_tag)
        {
            // Current expansion state, so the rebuilt branch opens as it was.
            List<string>  lista = new List<string>();

            FunSys.TreeViewToList(treeMenu, ref lista);

            // Climbs to the root so that only the Tematy branch is rebuilt; a root node passed here
            // is that root.
            TreeNode   node0 = node;

            while (node0.Parent != null)
            {
                node0 = node0.Parent;
            }

            // Only this root's branch and the topic combo are rebuilt; the caller must pass a node
            // from the Tematy branch.
            FunProg.TreeMenuTematy(treeMenu, node0, ustaw_tag, lista);
            FunProg.TreeMenuToCombo(treeMenu, cmbZadTemat, mnuTemat, "Tematy", !ParBaza.WidokTematNazwa, true, true);
        }

        /// <summary>
        /// Mirrors OdswiezTematy for the Statusy branch and the status combo; the node passed must
        /// belong to that branch.
        /// </summary>
        private void OdswiezStatusy(TreeNode node, string ustaw_tag)
        {
            List<string>  lista = new List<string>();

            FunSys.TreeViewToList(treeMenu, ref lista);

            TreeNode   node1 = node;

            while (node1.Parent != null)
            {
                node1 = node1.Parent;
            }

            FunProg.TreeMenuStatusy(treeMenu, node1, ustaw_tag, lista);
            FunProg.TreeMenuToCombo(treeMenu, cmbZadStatus, mnuStatus, "Statusy", !ParBaza.WidokStatusNazwa, true, true);
        }
        //...........................................................  gridZadania - klawisz 
        private void gridZadania_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert opens a new task, Escape closes the edit panel and Delete deletes the task,
            // through the same handlers as the toolbar and menu.
            if (e.KeyCode == Keys.Insert)
            {
                toolKarDodaj_Click(sender, EventArgs.Empty);
            }
            if (e.KeyCode == Keys.Escape)
            {
                toolDokZamknij_Click(null, EventArgs.Empty);
            }
            if (e.KeyCode == Keys.Delete)
            {
                mnuZadUsun_Click(null, EventArgs.Empty);
            }
        }
        //...........................................................  mnuTreeZadanie - nowe zadanie
        private void mnuTreeZadanie_Click(object sender, EventArgs e)
        {
            // "nowe" marks the panel as holding a new record. Defaults come from right_node, while
            // toolKarDodaj uses sel2_node.
            splitZadanie.Tag = "nowe";

            splitKar.Panel2Collapsed = false;
            toolKarDodaj.Visible = false;
            // Called directly so the panel's fields are laid out for the width they have once the
            // panel is shown.
            splitKar_SplitterMoved(null, null);

            ZadanieNowe(right_node);
        }
        //...........................................................  gridZadania - dodanie zadania
        private void mnuZadDodaj_Click(object sender, EventArgs e)
        {
            // Same action as the toolbar button.
            toolKarDodaj_Click(sender, EventArgs.Empty);
        }
        //...........................................................  tworzenie dokumentu 
        private void toolKarDodaj_Click(object sender, EventArgs e)
        {
            // Same panel opening as mnuTreeZadanie_Click, but the defaults come from sel2_node.
            splitZadanie.Tag = "nowe";

            splitKar.Panel2Collapsed = false;
            toolKarDodaj.Visible = false;
            splitKar_SplitterMoved(null, null);

            ZadanieNowe(sel2_node);
        }
        //............................................................ nowe zadanie - ds.tree sel2
        private void ZadanieNowe(TreeNode ustaw_node)
        {
            toolDokLabel.Text = "Nowe zadanie";

            // Every field is emptied, so nothing from the previously shown task remains.
            txtZadTermin.Value = null;
            txtZadZadanie.Clear();
            txtZadUwagi.Clear();
            lstPliki.Items.Clear();

            cmbZadPowtorz.SelectedIndex = 0;

            if (ustaw_node != null)
            {
                // The tag is split into a two-letter menu prefix and an id; for example "tm12"
                // gives menu "tm" and id "12", and "st0" gives id "0".
                string   id   = ustaw_node.Tag.ToString().Substring(2);
                string   menu = ustaw_node.Tag.ToString().Substring(0, 2);

                // For a topic node the topic is set first. The status then comes from sel2_node,
                // or, when that is not a status, from the tree's selected node. With sel2_node
                // null, menu stays "tm" and the selected node is tried.
                if (menu == "tm")
                {
                    FunBaza.ComboBoxSetValue(cmbZadTemat, id);
                    UstawAliasTemat(ustaw_node, id);

                    if (sel2_node != null)
                    {
                        id   = sel2_node.Tag.ToString().Substring(2);
                        menu = sel2_node.Tag.ToString().Substring(0, 2);
                    }

                    if (menu == "st")
                    {
                        FunBaza.ComboBoxSetValue(cmbZadStatus, id);
                        UstawAliasStatus(sel2_node, id);
                    }
                    else
                    {
                        if (treeMenu.SelectedNode != null)
                        {
                            id   = treeMenu.SelectedNode.Tag.ToString().Substring(2);
                            menu = treeMenu.SelectedNode.Tag.ToString().Substring(0, 2);

                            if (menu == "st")
                            {
                                FunBaza.ComboBoxSetValue(cmbZadStatus, id);
                                UstawAliasStatus(treeMenu.SelectedNode, id);
                            }
                        }
                    }
                }
                else
                {
                    // For a status node the same steps run with topic and status swapped.
                    FunBaza.ComboBoxSetValue(cmbZadStatus, id);
                    UstawAliasStatus(ustaw_node, id);

                    if (sel2_node != null)
                    {
                        id   = sel2_node.Tag.ToString().Substring(2);
                        menu = sel2_node.Tag.ToString().Substring(0, 2);
                    }

                    if (menu == "tm")
                    {
                        FunBaza.ComboBoxSetValue(cmbZadTemat, id);
                        UstawAliasTemat(sel2_node, id);
                    }
                    else
                    {
                        if (treeMenu.SelectedNode != null)
                        {
                            id   = treeMenu.SelectedNode.Tag.ToString().Substring(2);
                            menu = treeMenu.SelectedNode.Tag.ToString().Substring(0, 2);

                            if (menu == "tm")
                            {
                                FunBaza.ComboBoxSetValue(cmbZadTemat, id);
                                UstawAliasTemat(treeMenu.SelectedNode, id);
                            }
                        }
                    }
                }
            }

            // Focus goes to the first field still empty: topic, then status, then the task text.
            if (cmbZadTemat.SelectedIndex < 0)
            {
                cmbZadTemat.Focus();
            }
            else if (cmbZadStatus.SelectedIndex < 0)
            {
                cmbZadStatus.Focus();
            }
            else
            {
                txtZadZadanie.Focus();
            }

            // Saving stays disabled until the user changes something.
            butZadZapisz.Enabled = false;
        }
        //....................................................................  ds.temat->nowe zadanie alias
        private void UstawAliasTemat(TreeNode node, string id)
        {
            // Runs only when ComboBoxSetValue found no item for the id, for example for a root
            // node or a node that is not in the combo.
            if (cmbZadTemat.SelectedIndex < 0)
            {
                int  alias_id = 0;

                if (id == "0")
                {
                    // A root has no row in pla_tematy, so its alias is read from a parameter named
                    // after its tag, for example "tm0_alias".
                    string  checkStr = FunBaza.ParametrOdczyt(node.Tag.ToString() + "_alias", "");

                    if (checkStr.Length > 0)
                    {
                        // A non-numeric parameter value makes Convert.ToInt32 throw.
                        alias_id = Convert.ToInt32(checkStr);
                    }
                }
                else
                {
                    // Both defaults passed are negative, so either one fails the alias test below.
                    alias_id = FunBaza.ExecuteSelectInt("SELECT nod_alias FROM pla_tematy WHERE tem_id = " + id, -1, -2);
                }

                if (alias_id > 0)
                {
                    FunBaza.ComboBoxSetValue(cmbZadTemat, alias_id.ToString());

                    // One more step is taken when the alias is itself not in the combo: its own
                    // nod_alias is tried, for example 5 to 9 to 14. There are at most two steps.
                    if (cmbZadTemat.SelectedIndex < 0)
                    {
                        alias_id = FunBaza.ExecuteSelectInt("SELECT nod_alias FROM pla_tematy WHERE tem_id = " + alias_id.ToString(), 0, 0);

                        if (alias_id > 0)
                        {
                            FunBaza.ComboBoxSetValue(cmbZadTemat, alias_id.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors UstawAliasTemat for statuses, with pla_statusy and the status combo.
        /// </summary>
        private void UstawAliasStatus(TreeNode node, string id)
        {
            if (cmbZadStatus.SelectedIndex < 0)
            {
                int  alias_id = 0;

                if (id == "0")
                {
                    string  checkStr = FunBaza.ParametrOdczyt(node.Tag.ToString() + "_alias", "");

                    if (checkStr.Length > 0)
                    {
                        alias_id = Convert.ToInt32(checkStr);
                    }
                }
                else
                {
                    alias_id = FunBaza.ExecuteSelectInt("SELECT nod_alias FROM pla_statusy WHERE stat_id = " + id, -1, -2);
                }

                if (alias_id > 0)
                {
                    FunBaza.ComboBoxSetValue(cmbZadStatus, alias_id.ToString());

                    if (cmbZadStatus.SelectedIndex < 0)
                    {
                        alias_id = FunBaza.ExecuteSelectInt("SELECT nod_alias FROM pla_statusy WHERE stat_id = " + alias_id.ToString(), 0, 0);

                        if (alias_id > 0)
                        {
                            FunBaza.ComboBoxSetValue(cmbZadStatus, alias_id.ToString());
                        }
                    }
                }
            }
        }
        //...........................................................  wywołanie dokumentu (2 clicki na datagridview)
        private void gridZadania_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the column header gives row index -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                if (gridZadania.SelectedCells.Count > 0)
                {
                    // The unboxing cast needs zad_id to arrive as a 64-bit integer.
                    long   par_id = (long) gridZadania.SelectedRows[0].Cells["zad_id"].Value;

                    if (par_id > 0)
                    {
                        // The id is stored as text in the Tag so the panel knows it holds an
                        // existing task; the task is loaded before the panel is shown.
                        splitZadanie.Tag = par_id.ToString();
                        ZadanieWczytaj(par_id);

                        splitKar.Panel2Collapsed = false;
                        toolKarDodaj.Visible = false;
                        splitKar_SplitterMoved(null, null);
                    }
                }
            }
        }
        //...........................................................  wczytanie zadania przy zmianie wiersza
        private void gridZadania_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Follows the row cursor only while the edit panel is open; with the panel hidden,
            // moving through rows costs no query. The entered row is read by its index, as the
            // selection may still hold the row being left.
            if (!splitKar.Panel2Collapsed)
            {
                if (gridZadania.SelectedRows.Count > 0)
                {
                    // Same cast rule as in the double-click handler.
                    long   par_id = (long) gridZadania.Rows[e.RowIndex].Cells["zad_id"].Value;

                    if (par_id > 0)
                    {
                        splitZadanie.Tag = par_id.ToString();
                        ZadanieWczytaj(par_id);

                        // The panel is already open here; these lines repeat the opening steps the
                        // other handlers use.
                        splitKar.Panel2Collapsed = false;
                        toolKarDodaj.Visible = false;
                        splitKar_SplitterMoved(null, null);
                    }
                }
            }
        }
        //...........................................................  edycja zadania
        private void mnuZadEdycja_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so there is no task to open.
            if (gridZadania.SelectedCells.Count == 0)
            {
                return;
            }

            long   par_id = (long) gridZadania.SelectedRows[0].Cells["zad_id"].Value;

            if (par_id > 0)
            {
                splitZadanie.Tag = par_id.ToString();
                ZadanieWczytaj(par_id);

                splitKar.Panel2Collapsed = false;
                toolKarDodaj.Visible = false;
                splitKar_SplitterMoved(null, null);
            }
        }
        //...........................................................  ustawienie szerokości txtZadTermin, txtZadGodz
        private void splitKar_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Chooses one of three layouts from the width of txtZadZadanie, with a gap of 8. At
            // 400, 400-48=352 is more than 97+43=140, so status, date and hour share a row and the
            // status gets 400-97-43-16=244. At 150, 102 is not more than 140, but 126 is more than
            // 51, so the status is hidden and the date takes 150-43-8=99. At 60 only the hour
            // remains, at full width.
            int  odstep = 8;

            // The widths are reset on each call because the narrower layouts change them.
            txtZadTermin.Width = 97;
            txtZadGodz.Width = 43;

            cmbZadTemat.Width = txtZadZadanie.Width;

            if (txtZadZadanie.Width - 6 * odstep > txtZadTermin.Width + txtZadGodz.Width)
            {
                cmbZadStatus.Width = txtZadZadanie.Width - txtZadTermin.Width - txtZadGodz.Width - 2 * odstep;

                txtZadTermin.Left = cmbZadStatus.Left + cmbZadStatus.Width + odstep;
                labZadTermin.Left = txtZadTermin.Left - 3;

                txtZadGodz.Left = txtZadTermin.Left + txtZadTermin.Width + odstep;
                labZadGodz.Left = txtZadGodz.Left - 3;

                labZadStatus.Visible = true;
                cmbZadStatus.Visible = true;
                labZadTermin.Visible = true;
                txtZadTermin.Visible = true;
            }
            else if (txtZadZadanie.Width - 3 * odstep > txtZadGodz.Width + odstep)
            {
                labZadTermin.Visible = true;
                txtZadTermin.Visible = true;

                labZadStatus.Visible = false;
                cmbZadStatus.Visible = false;

                txtZadTermin.Left = cmbZadTemat.Left;
                txtZadTermin.Width = cmbZadTemat.Width - txtZadGodz.Width - odstep;

                labZadTermin.Left = labZadTemat.Left - 3;

                txtZadGodz.Left = txtZadTermin.Left + txtZadTermin.Width + odstep;
                labZadGodz.Left = txtZadGodz.Left - 3;
            }
            else
            {
                labZadStatus.Visible = false;
                cmbZadStatus.Visible = false;

                labZadTermin.Visible = false;
                txtZadTermin.Visible = false;

                txtZadGodz.Left = cmbZadTemat.Left;
                txtZadGodz.Width = cmbZadTemat.Width;

                labZadGodz.Left = txtZadGodz.Left - 3;
            }
        }
        //...........................................................  zamkniecie dolnego paneldokumentu 
        private void toolDokZamknij_Click(object sender, EventArgs e)
        {
            // With the panel collapsed, gridZadania_RowEnter stops loading tasks on row changes.
            splitKar.Panel2Collapsed = true;
            toolKarDodaj.Visible = true;
        }
        //...........................................................  odświeżanie zawartości okna 
        public bool OdswiezZadania(long par_id)
        {
            // Returns false while blocked, from Load until Shown has connected.
            if (blok_odswiez)
            {
                return false;
            }
            Cursor.Current = Cursors.WaitCursor;

            // The scroll position is kept so the view can be restored when no row is selected
            // again.
            int      first_row = gridZadania.FirstDisplayedScrollingRowIndex;
            int      find_row = 0;

            // Without an explicit id, the selected row's first cell is taken as the task id to
            // select again.
            if (gridZadania.CurrentRow != null && par_id == 0 & gridZadania.SelectedRows.Count > 0)
            {
                par_id = (long) gridZadania.SelectedRows[0].Cells[0].Value;
            }

            //...........................................................  komenda SQL - WHERE i ORDER 
            string   wzorzec = ZadaniaWarunek();
            string   filtr = "";

            // Two OleDb positional placeholders; their values are added further down in the same
            // order, since OleDb matches by position, not by name.
            if (toolFiltr.Text.Length > 0)
            {
                filtr = filtr + " And ( z.nazwa LIKE ?  Or z.uwagi LIKE ? )";
            }

            // ORDER BY is rebuilt only when the first sort key is set, with up to four keys, for
            // example " ORDER BY termin, nazwa". With no first key, komORDER keeps its previous
            // value.
            if (ParBaza.WidokZadaniaSort1.Length > 0)
            {
                komORDER = " ORDER BY " + ParBaza.WidokZadaniaSort1;

                if (ParBaza.WidokZadaniaSort2.Length > 0)
                {
                    komORDER = komORDER + ", " + ParBaza.WidokZadaniaSort2;
                }

                if (ParBaza.WidokZadaniaSort3.Length > 0)
                {
                    komORDER = komORDER + ", " + ParBaza.WidokZadaniaSort3;
                }

                if (ParBaza.WidokZadaniaSort4.Length > 0)
                {
                    komORDER = komORDER + ", " + ParBaza.WidokZadaniaSort4;
                }
            }

            // Clear keeps the columns, so the binding and grid layout survive the refill.
            tablica.Clear();

            string   pelna;

            pelna = komSELECT + wzorzec + filtr + komORDER;

            adapter = new OleDbDataAdapter(pelna, ParBaza.BazaConStr);

            if (toolFiltr.Text.Length > 0)
            {
                // Wrapping in % matches the text anywhere in the name or the notes.
                adapter.SelectCommand.Parameters.AddWithValue("@nazwa", "%" + toolFiltr.Text + "%");
                adapter.SelectCommand.Parameters.AddWithValue("@uwagi", "%" + toolFiltr.Text + "%");
            }

            try
            {
                adapter.Fill(tablica);

                if (par_id > 0)
                {
                    gridZadania.ClearSelection();
                    // Find returns -1 when the task is no longer in the filtered result.
                    find_row = binding.Find("zad_id", par_id);

                    binding.Position = find_row;
                }

                if (gridZadania.SelectedRows.Count > 0)
                {
                    gridZadania.SelectedRows[0].Selected = false;

                    // A find_row of -1 fails this range test, so the selection stays cleared.
                    if (find_row >= 0 & find_row < gridZadania.Rows.Count)
                    {
                        gridZadania.Rows[find_row].Selected = true;

                        // Setting CurrentCell moves the grid to the found row and scrolls it into
                        // view.
                        gridZadania.CurrentCell = gridZadania[gridZadania.FirstDisplayedScrollingColumnIndex, find_row];

                        // An open edit panel is reloaded with the task now selected.
                        if (!splitKar.Panel2Collapsed)
                        {
                            par_id = (long) gridZadania.SelectedRows[0].Cells["zad_id"].Value;
                            ZadanieWczytaj(par_id);
                        }
                    }
                }
                else if (gridZadania.RowCount > 0)
                {
                    // The earlier scroll position is restored only if it still fits the new row
                    // count.
                    if (first_row >= 0 & first_row < gridZadania.Rows.Count)
                    {
                        gridZadania.FirstDisplayedScrollingRowIndex = first_row;
                    }

                    gridZadania.Rows[0].Selected = true;

                    // The panel is reloaded only when a task was being tracked.
                    if (!splitKar.Panel2Collapsed & par_id > 0)
                    {
                        par_id = (long) gridZadania.SelectedRows[0].Cells["zad_id"].Value;
                        ZadanieWczytaj(par_id);
                    }
                }
            }
            catch (Exception e)
            {
                // The report includes the full SQL that failed.
                FunSys.ErrorHandler(e, "Błąd połączenia lub wykonania komendy SQL", pelna);
                return false;
            }

            Cursor.Current = Cursors.Default;
            return true;
        }
        //...........................................................  warunek wyszukiwania zadań 
        private string ZadaniaWarunek()
        {
            // Empty when no tree node is selected.
            string   wzorzec = "";

            if (treeMenu.SelectedNode != null)
            {
                string   id   = treeMenu.SelectedNode.Tag.ToString().Substring(2);
                string   menu = treeMenu.SelectedNode.Tag.ToString().Substring(0, 2);

                // A root node puts "WHERE 1 = 1 " so the sel2_node condition can always be
                // appended with " And".
                if (id == "0") // główna gałąź
                {
                    wzorzec = "WHERE 1 = 1 ";
                }
                else if (treeMenu.SelectedNode.Nodes.Count > 0)
                {
                    if (menu == "tm")
                    {
                        // A node with children filters by the id list from TreeSubNodesId for that
                        // node.
                        wzorzec = "WHERE z.tem_id IN (" + FunProg.TreeSubNodesId(treeMenu.SelectedNode) + ")";
                    }
                    else if (menu == "st")
                    {
                        wzorzec = "WHERE z.stat_id IN (" + FunProg.TreeSubNodesId(treeMenu.SelectedNode) + ")";
                    }
                }
                else
                {
                    if (menu == "tm")
                    {
                        // A leaf filters by its own id; for example a selected "tm7" with
                        // sel2_node "st3" gives " WHERE z.tem_id = 7 And z.stat_id = 3".
                        wzorzec = " WHERE z.tem_id = " + id;
                    }
                    else if (menu == "st")
                    {
                        wzorzec = " WHERE z.stat_id = " + id;
                    }
                }

                if (sel2_node != null)
                {
                    id   = sel2_node.Tag.ToString().Substring(2);
                    menu = sel2_node.Tag.ToString().Substring(0, 2);

                    // A root in sel2_node adds no condition.
                    if (id != "0")
                    {
                        if (sel2_node.Nodes.Count > 0)
                        {
                            if (menu == "tm")
                            {
                                wzorzec = wzorzec + " And z.tem_id IN (" + FunProg.TreeSubNodesId(sel2_node) + ")";
                            }
                            else if (menu == "st")
                            {
                                wzorzec = wzorzec + " And z.stat_id IN (" + FunProg.TreeSubNodesId(sel2_node) + ")";
                            }
                        }
                        else
                        {
                            if (menu == "tm")
                            {
                                wzorzec = wzorzec + " And z.tem_id = " + id;
                            }
                            else if (menu == "st")
                            {
                                wzorzec = wzorzec + " And z.stat_id = " + id;
                            }
                        }
                    }
                }
            }

            return wzorzec;
        }
        //...........................................................  wczytanie wybranego zadania z bazy 
        private void ZadanieWczytaj(long par_id)
        {
            // The repeat combo is reset before the task's fields are read.
            cmbZadPowtorz.SelectedIndex = 0;

            toolDokLabel.Text = "Edycja zadania";

            string  komSQL = "SELECT * FROM pla_zadania WHERE zad_id = " + par_id.ToString();
            OleDbDataReader  myreader = FunBaza.ExecuteReader(komSQL);

            // With a null reader the fields are left as they were, but the file list below is
            // still reloaded.
            if (myreader != null)
            {
                if (myreader.Read())
                {
                    FunBaza.ComboBoxSetValue(cmbZadTemat, myreader["tem_id"].ToString());
                    FunBaza.ComboBoxSetValue(cmbZadStatus, myreader["stat_id"].ToString());

                    txtZadZadanie.Text = myreader["nazwa"].ToString();
                    txtZadUwagi.Text = myreader["uwagi"].ToString();

                    // A NULL date clears both the date and the hour box.
                    if (myreader.IsDBNull(myreader.GetOrdinal("termin")))
                    {
                        txtZadTermin.Value = null;
                        txtZadGodz.Text = "";
                    }
                    else
                    {
                        DateTime  datagodz = (DateTime) myreader["termin"];
                        txtZadTermin.Value = datagodz;

                        // The hour is shown only when the time is not midnight; for example 14:30
                        // shows "14:30", while 00:00 leaves the box empty.
                        if (datagodz.Hour > 0 | datagodz.Minute > 0)
                        {
                        txtZadGodz.Text = datagodz.ToString("HH:mm");
                        }
                        else
                        {
                            txtZadGodz.Clear();
                        }
                    }
                }
                myreader.Close();
            }

            // The file list is read by a separate query on pla_pliki.
            ZadaniePlikiOdczyt(par_id, lstPliki, lista16, lista32);

            // A freshly loaded task has nothing to save until it is changed.
            butZadZapisz.Enabled = false;
        }
        //...........................................................  wczytanie listy plików zadania 
        private void ZadaniePlikiOdczyt(long par_id, ListView lista, ImageList lista16, ImageList lista32)
        {
            int   lp = 0;
            string komSQL = "SELECT plik_id, zad_id, lp, nazwa, typ, rozmiar, data FROM pla_pliki WHERE zad_id = "
                    + par_id.ToString() + " ORDER BY lp";

            // The list is emptied first, so a task without files shows an empty list.
            lista.Items.Clear();

            OleDbDataReader myreader = FunBaza.ExecuteReader(komSQL);

            if (myreader != null)
            {
                while (myreader.Read())
                {
                    lp++;

                    // The casts need plik_id and rozmiar as 64-bit integers and data as a date; a
                    // NULL in any of them throws.
                    long         plik_id = (long) myreader["plik_id"];
                    string       nazwa = myreader["nazwa"].ToString();
                    string       rozmiar = FunSys.PlikRozmiarToStr((long)myreader["rozmiar"]);
                    string       typ = myreader["typ"].ToString();
                    DateTime     data = (DateTime) myreader["data"];

                    ListViewItem   item = new ListViewItem();

                    item.Text = nazwa;
                    item.Tag = "";

                    // Subitems are size, short date, file id and full name, in that order; the
                    // full name is nazwa followed directly by typ.
                    item.SubItems.Add(rozmiar);
                    item.SubItems.Add(data.ToShortDateString());
                    item.SubItems.Add(plik_id.ToString());
                    item.SubItems.Add(nazwa + typ);   // full name

                    // Lower-casing makes the icon lookup match however the type was stored.
                    typ = typ.ToLower();

                    // The same index is used for the small and the large icon views.
                    int  ind_ikona = FunSys.IkonyIndeks(lista16, lista32, typ);
                    item.ImageIndex = ind_ikona;

                    lista.Items.Add(item);
                }
                // The reader is closed once every row has been added.
                myreader.Close();
                myreader.Dispose();
            }
        }
    }
}
