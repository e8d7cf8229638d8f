/*
 * Tests start-up with and without a connection name, switching to another database and closing the
 * program. Parallel runs are disabled because the tests share the static ParBaza and ParProg
 * state, the registry redirected by Pomoc.Start and Application.OpenForms. Each window is opened
 * through Pomoc.Okno, and dialogs shown during start-up are handled by Pomoc's timer helpers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class StartTests
    {
        [Fact]
        public void StartWithConnectionNameFillsTreeAndGrid()
        {
            string polaczenie = Pomoc.NowaBaza();
            using (karPLANER okno = Pomoc.Okno(polaczenie))
            {
                TreeView tree = Pomoc.Pole<TreeView>(okno, "treeMenu");
                // The two root nodes and three topics come from the seed data FunBaza.DaneStart
                // writes.
                Assert.Equal(new[] { "Tematy", "Statusy" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "Praca", "Dom", "Osobiste" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                DataGridView grid = Pomoc.Pole<DataGridView>(okno, "gridZadania");
                Assert.Equal("Nazwa zadania, notatka", grid.Columns["nazwa"].HeaderText);
            }
        }

        // pola okna połączeń: nazwa, folder, baza, login, hasło
        static void Polaczenie(dlgBaza dlg, params string[] pola)
        {
            // The names follow the order of the pola arguments; fewer than five values throw
            // IndexOutOfRangeException.
            string[] nazwy = { "txtNazwa", "txtLokalizacja", "txtBaza", "txtLogin", "txtHaslo" };
            for (int i = 0; i < nazwy.Length; i++)
                Pomoc.Pole<TextBox>(dlg, nazwy[i]).Text = pola[i];
        }

        [Fact]
        public void FirstStartWithoutConnectionNameCreatesTheDatabaseInTheDialogAndConnects()
        {
            string nazwa = "pierwsza " + Guid.NewGuid().ToString("N");
            string folder = Pomoc.NowyFolder();
            System.Collections.Generic.List<string> komunikaty = null;
            // An empty connection name makes the window open dlgBaza during its own start-up, so
            // the dialog is handled from the timer while Pomoc.Okno is still running, and the
            // window is returned afterwards.
            using (karPLANER okno = Pomoc.Okno<dlgBaza, karPLANER>(() => Pomoc.Okno(""), dlg =>
            {
                Polaczenie(dlg, nazwa, folder, "plan.sdf", "admin", "tajne");
                // Creating the database shows one message titled "Baza danych", which Dialogi
                // closes and records.
                komunikaty = Pomoc.Dialogi(() => Pomoc.Pole<Button>(dlg, "butUtworz").PerformClick());
                Pomoc.Pole<Button>(dlg, "butOK").PerformClick();
            }))
            {
                Assert.Equal(new[] { "Baza danych" }, komunikaty);
                Assert.Equal(nazwa, ParBaza.BazaPolaczenie);
                Assert.Equal(new[] { "Praca", "Dom", "Osobiste" }, Pomoc.Pole<TreeView>(okno, "treeMenu").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "plan.sdf")));
            }
        }

        [Fact]
        public void AnotherDatabaseIsOpenedAndTheProgramClosed()
        {
            string druga = Pomoc.NowaBaza();
            // The update runs on the connection NowaBaza just made current, so only the second
            // database has topic 1 renamed.
            FunBaza.ExecuteNonQuery("UPDATE pla_tematy SET nazwa = 'Druga' WHERE tem_id = 1");
            // NowaBaza saves no password under the connection, so one is stored for opening it
            // from the list.
            FunReg.ProgSubKeySave("Bazy\\" + druga, "Haslo", "haslo");
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // A task in the first database makes the empty grid at 407 show that the other
                // database was loaded.
                ZadaniaTests.Dodaj(okno, 1, 1, "W pierwszej");
                Pomoc.Okno<dlgBaza, object>(() => { Pomoc.Wywolaj(okno, "mnuBazaOtworz_Click", null, EventArgs.Empty); return null; }, dlg =>
                {
                    Pomoc.Pole<ListBox>(dlg, "lstPolaczenia").SelectedItem = druga;
                    Pomoc.Pole<Button>(dlg, "butOK").PerformClick();
                });
                Assert.Equal(druga, ParBaza.BazaPolaczenie);
                Assert.Equal("Druga", Pomoc.Pole<TreeView>(okno, "treeMenu").Nodes[0].Nodes[0].Text);
                Assert.Empty(ZadaniaTests.Grid(okno).Rows.Cast<DataGridViewRow>());

                // With closing to the tray switched on, the close command must still dispose the
                // window and hide the tray icon.
                FunReg.ProgKeySave("Okno zam zasobnik", "1");
                ParProg.OdczytUser();
                try
                {
                    Pomoc.Wywolaj(okno, "mnuBazaZamknij_Click", null, EventArgs.Empty);
                    Assert.True(okno.IsDisposed);
                    Assert.False(Pomoc.Pole<NotifyIcon>(okno, "iconTray").Visible);
                }
                finally
                {
                    FunReg.ProgKeySave("Okno zam zasobnik", "0");
                    ParProg.OdczytUser();
                }
            }
        }
    }
}
