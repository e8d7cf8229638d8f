/*
 * Drives the main window's tree of topics and statuses through its private handlers, invoked by
 * name with Pomoc.Wywolaj. It checks both the visible nodes and the rows in pla_tematy and
 * pla_statusy. Nodes are looked up by tag: tmN matches topic tem_id N and stN matches a status,
 * with tm0 and st0 as the branch roots. Context-menu commands go through the Menu helper, which
 * sets the private right_node and runs the opening handler before the command. The tests cover
 * adding, renaming, deleting, reordering and dropping nodes, the second filter across branches,
 * the saved tree look, saved styles and node properties.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class DrzewoTests
    {
        static TreeNode Wezel(karPLANER okno, string tag)
        {
            return ZadaniaTests.Wezel(okno, tag);
        }

        // menu podręczne drzewa nad węzłem, jak po kliknięciu prawym przyciskiem
        static void Menu(karPLANER okno, TreeNode wezel, string polecenie)
        {
            // The order mirrors a real context menu: first the node under the menu, then
            // mnuTree_Opening, then the chosen command. right_node is private, so reflection is
            // used to write it.
            typeof(karPLANER).GetField("right_node", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(okno, wezel);
            Pomoc.Wywolaj(okno, "mnuTree_Opening", null, new System.ComponentModel.CancelEventArgs());
            Pomoc.Wywolaj(okno, polecenie, null, EventArgs.Empty);
        }

        static string[] Dzieci(TreeNode wezel)
        {
            // Only direct children are returned, in display order, which the ordering assertions
            // rely on.
            return wezel.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void NewNodesAreAddedAndRenamed()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                // Adding under Praca puts a placeholder "(nowy temat)" as its first child. The
                // database row is written only by the label edit, which gives it tem_id 4 and
                // par_id 1 because the fresh database has topics 1 to 3.
                Menu(okno, Wezel(okno, "tm1"), "mnuTreeDodaj_Click");
                TreeNode nowy = Wezel(okno, "tm1").Nodes[0];
                Assert.Equal("(nowy temat)", nowy.Text);
                Pomoc.Wywolaj(okno, "treeMenu_AfterLabelEdit", tree, new NodeLabelEditEventArgs(nowy, "Raporty"));
                Assert.Equal("Raporty|1", Pomoc.Wartosc("SELECT nazwa || '|' || par_id FROM pla_tematy WHERE tem_id = 4"));
                Assert.Equal(new[] { "Raporty" }, Dzieci(Wezel(okno, "tm1")));

                // Under the status root the placeholder "(nowy status)" is appended last. Once
                // named it becomes stat_id 5, after the four seeded statuses.
                Menu(okno, Wezel(okno, "st0"), "mnuTreeDodaj_Click");
                nowy = Wezel(okno, "st0").Nodes.Cast<TreeNode>().Last();
                Assert.Equal("(nowy status)", nowy.Text);
                Pomoc.Wywolaj(okno, "treeMenu_AfterLabelEdit", tree, new NodeLabelEditEventArgs(nowy, "Wstrzymane"));
                Assert.Equal("Wstrzymane", Pomoc.Wartosc("SELECT nazwa FROM pla_statusy WHERE stat_id = 5"));

                // Renaming an existing node updates its row and also the task topic combo. That
                // combo shows the path from the top topic, here "Praca / Sprawozdania".
                Pomoc.Wywolaj(okno, "treeMenu_AfterLabelEdit", tree, new NodeLabelEditEventArgs(Wezel(okno, "tm4"), "Sprawozdania"));
                Assert.Equal("Sprawozdania", Pomoc.Wartosc("SELECT nazwa FROM pla_tematy WHERE tem_id = 4"));
                Assert.Contains("Praca / Sprawozdania", Pomoc.Pole<ComboBox>(okno, "cmbZadTemat").Items.Cast<CmbItmNumVal>().Select(i => i.Display));

                // pusta nazwa nowego węzła: węzeł znika, nic nie jest zapisane
                Menu(okno, Wezel(okno, "tm2"), "mnuTreeDodaj_Click");
                Pomoc.Wywolaj(okno, "treeMenu_AfterLabelEdit", tree, new NodeLabelEditEventArgs(Wezel(okno, "tm2").Nodes[0], ""));
                Assert.Empty(Dzieci(Wezel(okno, "tm2")));
                // The count stays 4, three seeded topics plus Raporty, so the empty name left no
                // row behind.
                Assert.Equal("4", Pomoc.Wartosc("SELECT count(*) FROM pla_tematy"));
            }
        }

        [Fact]
        public void SecondFilterIsANodeOfTheOtherBranch()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // Two tasks in status 2 under different topics make the grid show which of the two
                // filters is in force.
                ZadaniaTests.Dodaj(okno, 1, 2, "Praca w realizacji");
                ZadaniaTests.Dodaj(okno, 2, 2, "Dom w realizacji");
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                ToolStripStatusLabel stat = Pomoc.Pole<ToolStripStatusLabel>(okno, "statText");
                // The tag sequence is recorded before filtering so the end of the test can check
                // that filtering left the tree's nodes and order unchanged.
                string tagi = string.Join(",", ZadaniaTests.Wszystkie(tree.Nodes).Select(n => n.Tag));

                // Selecting topic 2 after topic 1 filters by Dom with all statuses, and the other
                // branch's root st0 becomes sel2_node. Picking status 2 next keeps Dom as the
                // second filter, so only the Dom task in that status remains.
                tree.SelectedNode = Wezel(okno, "tm1");
                tree.SelectedNode = Wezel(okno, "tm2");
                Assert.Equal("Temat: Dom, wszystkie statusy", stat.Text);
                Assert.Equal("st0", Pomoc.Pole<TreeNode>(okno, "sel2_node").Tag);
                tree.SelectedNode = Wezel(okno, "st2");
                Assert.Equal("Status: W realizacji, temat: Dom", stat.Text);
                Assert.Equal(new[] { "Dom w realizacji" }, ZadaniaTests.Grid(okno).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["nazwa"].Value));
                Assert.Equal(tagi, string.Join(",", ZadaniaTests.Wszystkie(tree.Nodes).Select(n => n.Tag)));
            }
        }

        [Fact]
        public void NodeWithChildrenOrTasksIsNotDeleted()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                ZadaniaTests.Dodaj(okno, 2, 1, "Zadanie domowe");
                // Topic 2 holds the new task and status 1 is that task's status. Both deletions
                // are refused with their own error dialogs, and three topics remain.
                Assert.Equal(new[] { "Błąd usuwania tematu" }, Pomoc.Dialogi(() => Menu(okno, Wezel(okno, "tm2"), "mnuTreeUsun_Click")));
                Assert.Equal(new[] { "Błąd usuwania statusu" }, Pomoc.Dialogi(() => Menu(okno, Wezel(okno, "st1"), "mnuTreeUsun_Click")));
                Assert.Equal("3", Pomoc.Wartosc("SELECT count(*) FROM pla_tematy"));

                // Topic 3 is unused, so after Yes on the "Tematy" question its row and node are
                // removed, leaving Praca and Dom.
                Assert.Equal(new[] { "Tematy" }, Pomoc.Dialogi(() => Menu(okno, Wezel(okno, "tm3"), "mnuTreeUsun_Click"), "Yes"));
                Assert.Equal("2", Pomoc.Wartosc("SELECT count(*) FROM pla_tematy"));
                Assert.Equal(new[] { "Praca", "Dom" }, Dzieci(Wezel(okno, "tm0")));
            }
        }

        [Fact]
        public void OrderUpDownAndAlphabeticalIsStored()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // Moving Osobiste up shows Praca, Osobiste, Dom, and kolejnosc reads back as ids
                // 1,3,2. Moving Praca down then gives Osobiste, Praca, Dom, stored as 3,1,2.
                Menu(okno, Wezel(okno, "tm3"), "mnuTreeGora_Click");
                Assert.Equal(new[] { "Praca", "Osobiste", "Dom" }, Dzieci(Wezel(okno, "tm0")));
                Assert.Equal("1,3,2", Pomoc.Wartosc("SELECT group_concat(tem_id) FROM (SELECT tem_id FROM pla_tematy ORDER BY kolejnosc)"));
                Menu(okno, Wezel(okno, "tm1"), "mnuTreeDol_Click");
                Assert.Equal("3,1,2", Pomoc.Wartosc("SELECT group_concat(tem_id) FROM (SELECT tem_id FROM pla_tematy ORDER BY kolejnosc)"));

                // The alphabetical command on the root sorts its children by name regardless of
                // the stored order 3,1,2.
                Menu(okno, Wezel(okno, "tm0"), "mnuTreeAlfabet_Click");
                Assert.Equal(new[] { "Dom", "Osobiste", "Praca" }, Dzieci(Wezel(okno, "tm0")));
            }
        }

        [Fact]
        public void NodeDroppedOnAnotherBecomesItsChild()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                TreeNode cel = Wezel(okno, "tm1");
                // DragEventArgs carries screen coordinates, so the point is converted from the
                // tree's client area. It aims inside the target's label so the handler can find
                // tm1 under it.
                Point p = tree.PointToScreen(new Point(cel.Bounds.Left + 2, cel.Bounds.Top + cel.Bounds.Height / 2));
                // The dragged TreeNode itself is the data object's payload, and the handler makes
                // topic 3 a child of topic 1.
                var dane = new DataObject(Wezel(okno, "tm3"));
                Pomoc.Wywolaj(okno, "treeMenu_DragDrop", tree, new DragEventArgs(dane, 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal("1", Pomoc.Wartosc("SELECT par_id FROM pla_tematy WHERE tem_id = 3"));
                Assert.Equal(new[] { "Osobiste" }, Dzieci(Wezel(okno, "tm1")));
            }
        }

        [Fact]
        public void MenuLookIsSavedAndComesBackAtTheNextStart()
        {
            string polaczenie = Pomoc.NowaBaza();
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                // The saved look includes the selected status, the second filter on topic 2 and
                // the collapsed topic root. Yes confirms saving it.
                tree.SelectedNode = Wezel(okno, "tm2");
                tree.SelectedNode = Wezel(okno, "st2");
                Wezel(okno, "tm0").Collapse();
                Assert.Equal(new[] { "Wygląd menu użytkownika" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "mnuTree2Wyglad_Click", null, EventArgs.Empty), "Yes"));
            }
            // A new window on the same database restores the selection, sel2_node and each
            // branch's expansion state from what was saved.
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                Assert.Equal("st2", Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode.Tag);
                Assert.Equal("tm2", Pomoc.Pole<TreeNode>(okno, "sel2_node").Tag);
                Assert.False(Wezel(okno, "tm0").IsExpanded);
                Assert.True(Wezel(okno, "st0").IsExpanded);
                // After No to the same command here, the next window starts with no sel2_node, so
                // the saved selection does not reach it.
                Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "mnuTree2Wyglad_Click", null, EventArgs.Empty), "No");
            }
            using (karPLANER okno = Pomoc.Okno(polaczenie))
                Assert.Null(Pomoc.Pole<TreeNode>(okno, "sel2_node"));
        }

        [Fact]
        public void SavedStylesOfStatusNodesAreReadWithTheirOwnSwitch()
        {
            // Styles are saved as parallel lists: tags, numeric colour values, colour names and
            // font styles, with the last two flags false then true. Only the status node's entry
            // is applied on reading. The topic node keeps the default text colour and no font of
            // its own.
            FunSys.TreeViewStylListaZapisz("Styl testu", new[] { "tm1", "st1" }.ToList(), new[] { "-65536", "-16776961" }.ToList(),
                                           new[] { "Red", "Blue" }.ToList(), new[] { "I", "B" }.ToList(), false, true);
            using (TreeView tree = new TreeView())
            {
                TreeNode temat = tree.Nodes.Add("Praca");
                temat.Tag = "tm1";
                TreeNode status = tree.Nodes.Add("Planowane");
                status.Tag = "st1";
                FunSys.TreeViewStylOdczyt("Styl testu", tree);
                Assert.Equal(Color.Blue.ToArgb(), status.ForeColor.ToArgb());
                Assert.True(status.NodeFont.Bold);
                Assert.Equal(SystemColors.WindowText, temat.ForeColor);
                Assert.Null(temat.NodeFont);
            }
        }

        [Fact]
        public void NodePropertiesSetColourStyleAndHiddenWithDefaultItem()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                foreach (string nazwa in new[] { "Biuro", "Klienci" })
                {
                    // Two children, Biuro and Klienci, become tem_id 4 and 5. The properties
                    // dialog of Praca can then take 5 as its alias through ComboBoxSetValue.
                    Menu(okno, Wezel(okno, "tm1"), "mnuTreeDodaj_Click");
                    Pomoc.Wywolaj(okno, "treeMenu_AfterLabelEdit", Pomoc.Pole<TreeView>(okno, "treeMenu"), new NodeLabelEditEventArgs(Wezel(okno, "tm1").Nodes.Cast<TreeNode>().Last(), nazwa));
                }
                Pomoc.Okno<dlgWlasTree, object>(() => { Menu(okno, Wezel(okno, "tm1"), "mnuTreeWlas_Click"); return null; }, dlg =>
                {
                    Pomoc.Pole<ColorPicker>(dlg, "colorNode").SelectedText = "Red";
                    Pomoc.Pole<CheckBox>(dlg, "cbNodeBold").Checked = true;
                    Pomoc.Pole<CheckBox>(dlg, "cbUkryty").Checked = true;
                    FunBaza.ComboBoxSetValue(Pomoc.Pole<ComboBox>(dlg, "cmbAlias"), "5");
                    Pomoc.Pole<Button>(dlg, "butOK").PerformClick();
                });
                // The row stores the colour name, its numeric value, style B for bold, hidden flag
                // 1 and alias 5. The node shows red bold text at once.
                Assert.Equal("Red|-65536|B|1|5", Pomoc.Wartosc("SELECT nod_kolor || '|' || nod_rgb || '|' || nod_styl || '|' || nod_ukryty || '|' || nod_alias FROM pla_tematy WHERE tem_id = 1"));
                TreeNode praca = Wezel(okno, "tm1");
                Assert.Equal(Color.Red.ToArgb(), praca.ForeColor.ToArgb());
                Assert.True(praca.NodeFont.Bold);

                // korzeń ma kolor w db_param i zachowuje go, gdy jego menu się zamyka
                Pomoc.Okno<dlgWlasTree, object>(() => { Menu(okno, Wezel(okno, "st0"), "mnuTreeWlas_Click"); return null; }, dlg =>
                {
                    Pomoc.Pole<ColorPicker>(dlg, "colorNode").SelectedText = "Yellow";
                    Pomoc.Pole<Button>(dlg, "butOK").PerformClick();
                });
                // The task command followed by closing the menu with ItemClicked reproduces
                // closing it through a command. The root's yellow colour must survive that close.
                Menu(okno, Wezel(okno, "st0"), "mnuTreeZadanie_Click");
                Pomoc.Wywolaj(okno, "mnuTree_Closing", null, new ToolStripDropDownClosingEventArgs(ToolStripDropDownCloseReason.ItemClicked));
                Assert.Equal(Color.Yellow.ToArgb(), Wezel(okno, "st0").ForeColor.ToArgb());
                // Praca is now hidden, so its value 1 is gone from the task topic combo.
                Assert.DoesNotContain(1L, Pomoc.Pole<ComboBox>(okno, "cmbZadTemat").Items.Cast<CmbItmNumVal>().Select(i => i.Value));

                // nowe zadanie w ukrytym temacie dostaje jego pozycję domyślną
                Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = praca;
                // With hidden Praca selected, the new task's topic combo selects the alias value 5
                // instead of 1.
                Pomoc.Wywolaj(okno, "mnuTreeZadanie_Click", null, EventArgs.Empty);
                Assert.Equal(5L, ((CmbItmNumVal)Pomoc.Pole<ComboBox>(okno, "cmbZadTemat").SelectedItem).Value);
            }
        }
    }
}
