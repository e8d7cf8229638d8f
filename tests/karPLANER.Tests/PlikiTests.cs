/*
 * Covers files attached to tasks in the main window: dropping them onto lstPliki, renaming,
 * deleting, copy and paste, mailing, opening, and saving out as a copy or as PDF. Each test opens
 * a task with Otworz, changes the list through the window's private handlers, and stores
 * everything with butZadZapisz_Click. Results are read from pla_pliki and the pliki column of
 * pla_zadania. Item tags mark each entry's state, for example "" for a stored file, N for one
 * added since opening and X for one marked for removal. Stored contents come back through
 * FunBaza.PlikFromDatabase or as copies under ParProg.FolderTemp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Alnenia.Tests
{
    [Collection("karPLANER")]
    public class PlikiTests
    {
        /// <summary>
        /// Plik przeciągnięty na listę plików otwartego zadania i zapisany z zadaniem.
        /// </summary>
        internal static void DodajPlik(karPLANER okno, long zad_id, string nazwa, string tresc)
        {
            // A new folder per call lets tests reuse names such as a.txt without one file
            // overwriting another.
            string plik = Path.Combine(Pomoc.NowyFolder(), nazwa);
            File.WriteAllText(plik, tresc);
            Otworz(okno, zad_id);
            // The drop carries only the FileDrop format with the full path. The save right after
            // it stores the file with the task.
            var dane = new DataObject(DataFormats.FileDrop, new[] { plik });
            Pomoc.Wywolaj(okno, "lstPliki_DragDrop", null, new DragEventArgs(dane, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
        }

        static void Otworz(karPLANER okno, long zad_id)
        {
            // Selecting the root tm0 shows all tasks, so the wanted row is in the grid. Exactly
            // that row is selected before the edit command, and tblUwagi is switched to its second
            // tab, where the file list is used.
            Pomoc.Pole<TreeView>(okno, "treeMenu").SelectedNode = ZadaniaTests.Wezel(okno, "tm0");
            ZadaniaTests.Grid(okno).ClearSelection();
            foreach (DataGridViewRow r in ZadaniaTests.Grid(okno).Rows)
                r.Selected = (long)r.Cells["zad_id"].Value == zad_id;
            Pomoc.Wywolaj(okno, "mnuZadEdycja_Click", null, EventArgs.Empty);
            Pomoc.Pole<TabControl>(okno, "tblUwagi").SelectedIndex = 1;
        }

        // zadanie z zapisanym plikiem, otwarte w panelu z zaznaczonym plikiem
        static long ZadanieZPlikiem(karPLANER okno, string nazwa, string plik, string tresc)
        {
            long id = ZadaniaTests.Dodaj(okno, 1, 1, nazwa);
            DodajPlik(okno, id, plik, tresc);
            Otworz(okno, id);
            // Selecting the only file prepares the commands that act on selected items.
            Lista(okno).Items[0].Selected = true;
            return id;
        }

        internal static string Tresc(long plik_id)
        {
            // The stored content is read as text directly from pla_pliki by id.
            return new StreamReader(FunBaza.PlikFromDatabase(plik_id, "pla_pliki")).ReadToEnd();
        }

        static ListView Lista(karPLANER okno)
        {
            return Pomoc.Pole<ListView>(okno, "lstPliki");
        }

        [Fact]
        public void DroppedFileIsSavedWithTheTaskAndReadBackAsTheListReadsIt()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long id = ZadaniaTests.Dodaj(okno, 1, 1, "Z plikiem");
                DodajPlik(okno, id, "umowa.txt", "tresc umowy");
                // The name is split into nazwa "umowa" and typ ".txt". rozmiar is 11 for the 11
                // characters of "tresc umowy", and the task's pliki count becomes 1.
                Assert.Equal("umowa|.txt|11|1", Pomoc.Wartosc("SELECT p.nazwa || '|' || typ || '|' || rozmiar || '|' || pliki FROM pla_pliki p JOIN pla_zadania z ON z.zad_id = p.zad_id"));

                Otworz(okno, id);
                ListViewItem item = Lista(okno).Items.Cast<ListViewItem>().Single();
                // Columns 0 to 2 show name, size with a B unit and today's date, and column 4
                // keeps the full file name.
                Assert.Equal(new[] { "umowa", "11 B", DateTime.Today.ToShortDateString() }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
                Assert.Equal("umowa.txt", item.SubItems[4].Text);
                item.Selected = true;
                // ListaPlikiTmp writes each selected item to FolderTemp under its full name and
                // returns those paths.
                string[] kopie = FunSys.ListaPlikiTmp(Lista(okno), "pla_pliki");
                Assert.Equal(ParProg.FolderTemp + "umowa.txt", kopie[0]);
                Assert.Equal("tresc umowy", File.ReadAllText(kopie[0]));
            }
        }

        [Fact]
        public void RenamedAndDeletedFilesAreSavedWithTheTask()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long id = ZadaniaTests.Dodaj(okno, 1, 1, "Z plikami");
                DodajPlik(okno, id, "a.txt", "a");
                DodajPlik(okno, id, "b.txt", "b");
                Otworz(okno, id);
                ListView lista = Lista(okno);
                // Mono zostawia w nowej nazwie Enter, którym kończy się edycję
                Pomoc.Wywolaj(okno, "lstPliki_AfterLabelEdit", null, new LabelEditEventArgs(0, "nowa\n"));
                // Deleting b.txt only tags it X, and the following label edit with null text must
                // leave that tag. Saving then drops it and renames a.txt, leaving one file named
                // nowa without the trailing newline.
                lista.Items[1].Selected = true;
                Pomoc.Wywolaj(okno, "menuPlikiUsun_Click", null, EventArgs.Empty);
                // edycja nazwy zakończona bez nowej nazwy (w Mono otwiera ją też prawy przycisk)
                Pomoc.Wywolaj(okno, "lstPliki_AfterLabelEdit", null, new LabelEditEventArgs(1, null));
                Assert.Equal("X", lista.Items[1].Tag);
                Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
                Assert.Equal("nowa|1", Pomoc.Wartosc("SELECT group_concat(p.nazwa) || '|' || pliki FROM pla_pliki p JOIN pla_zadania z ON z.zad_id = p.zad_id"));
            }
        }

        [Fact]
        public void CopiedFilesArePastedIntoTheList()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                ZadanieZPlikiem(okno, "Kopia", "a.txt", "a");
                // Copy then paste of the same entry adds a second item tagged N, whose path is the
                // temporary copy in FolderTemp.
                Pomoc.Wywolaj(okno, "menuPlikiKopiuj_Click", null, EventArgs.Empty);
                Pomoc.Wywolaj(okno, "menuPlikiWklej_Click", null, EventArgs.Empty);
                Assert.Equal(new object[] { "", "N" }, Lista(okno).Items.Cast<ListViewItem>().Select(i => i.Tag));
                Assert.Equal(ParProg.FolderTemp + "a.txt", Lista(okno).Items[1].SubItems[4].Text);

                // pliki w schowku bez wskazania kopiuj/przenieś nie są dodawane
                Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, new[] { ParProg.FolderTemp + "a.txt" }));
                Pomoc.Wywolaj(okno, "menuPlikiWklej_Click", null, EventArgs.Empty);
                // The list still holds only the two earlier items.
                Assert.Equal(2, Lista(okno).Items.Count);
            }
        }

        [Fact]
        public void StoredFileIsSentByMail()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                ZadanieZPlikiem(okno, "Poczta", "list.txt", "zawartosc listu");
                // Sent mail is read as files from the folder named by KARPLANER_OUTBOX. The count
                // taken first proves exactly one new message.
                string skrzynka = Environment.GetEnvironmentVariable("KARPLANER_OUTBOX");
                int przed = Directory.Exists(skrzynka) ? Directory.GetFiles(skrzynka).Length : 0;

                Pomoc.Wywolaj(okno, "menuPlikiWyslij_Click", null, EventArgs.Empty);
                // The newest file by write time is taken as the message just sent.
                string eml = File.ReadAllText(Directory.GetFiles(skrzynka).OrderBy(File.GetLastWriteTime).Last());
                Assert.Equal(przed + 1, Directory.GetFiles(skrzynka).Length);
                // The subject is checked in RFC 2047 encoded-word form, base64 of the UTF-8 text
                // with its Polish letter. The 8bit body holds the file name, and the attachment
                // holds the content in base64.
                Assert.Contains("Subject: =?UTF-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Wysyłam plik: list.txt")) + "?=", eml);
                Assert.Contains("8bit\r\n\r\nlist.txt\r\n", eml);
                Assert.Contains("filename=\"list.txt\"", eml);
                Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("zawartosc listu")), eml);
            }
        }

        [Fact]
        public void StoredFileOpensInTheDesktopsOpener()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                ZadanieZPlikiem(okno, "Otwieranie", "plan.txt", "plan dnia");
                string kopia = ParProg.FolderTemp + "plan.txt";
                // Pomoc.Otwarte returns the paths handed to the opener. Double-click and the
                // open-with command both open the same temporary copy, whose text matches the
                // stored file.
                Assert.Equal(new[] { kopia }, Pomoc.Otwarte(() => Pomoc.Wywolaj(okno, "lstPliki_DoubleClick", null, EventArgs.Empty)));
                Assert.Equal(new[] { kopia }, Pomoc.Otwarte(() => Pomoc.Wywolaj(okno, "menuPlikiOtworzZ_Click", null, EventArgs.Empty)));
                Assert.Equal("plan dnia", File.ReadAllText(kopia));
            }
        }

        [Fact]
        public void NewTaskStartsWithAnEmptyFileList()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                ZadanieZPlikiem(okno, "Z plikiem", "a.txt", "a");
                // Starting a new task must clear the files of the task shown before.
                Pomoc.Wywolaj(okno, "toolKarDodaj_Click", null, EventArgs.Empty);
                Assert.Empty(Lista(okno).Items);
            }
        }

        [Fact]
        public void MissingFileRefusedKeepsThePanelOpenUntilItIsRemoved()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long id = ZadaniaTests.Dodaj(okno, 1, 1, "Brak pliku");
                Otworz(okno, id);
                // Three files are dropped, and the middle one is deleted before saving, so copying
                // it fails. No to the error keeps the panel open with all three items.
                string[] pliki = { Path.Combine(Pomoc.NowyFolder(), "jest.txt"), Path.Combine(Pomoc.NowyFolder(), "brak.txt"), Path.Combine(Pomoc.NowyFolder(), "po.txt") };
                foreach (string plik in pliki) File.WriteAllText(plik, "x");
                Pomoc.Wywolaj(okno, "lstPliki_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, pliki), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                File.Delete(pliki[1]);
                Assert.Equal(new[] { "Błąd kopiowania pliku" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty), "No"));
                Assert.False(Pomoc.Pole<SplitContainer>(okno, "splitKar").Panel2Collapsed);
                Assert.Equal(3, Lista(okno).Items.Count);

                Lista(okno).SelectedItems.Clear();
                Lista(okno).Items[1].Selected = true;
                // Once the missing entry is removed, saving closes the panel. It stores jest and
                // po in lp order under the single task, with pliki 2.
                Pomoc.Wywolaj(okno, "menuPlikiUsun_Click", null, EventArgs.Empty);
                Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
                Assert.True(Pomoc.Pole<SplitContainer>(okno, "splitKar").Panel2Collapsed);
                Assert.Equal("1|jest,po|2", Pomoc.Wartosc("SELECT (SELECT count(*) FROM pla_zadania) || '|' || group_concat(nazwa) || '|' || (SELECT pliki FROM pla_zadania) FROM (SELECT nazwa FROM pla_pliki ORDER BY lp)"));
            }
        }

        [Fact]
        public void FileThatCannotBeStoredStopsTheSaveAtIt()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                long id = ZadaniaTests.Dodaj(okno, 1, 1, "Zapis pliku");
                Otworz(okno, id);
                string[] pliki = { Path.Combine(Pomoc.NowyFolder(), "a.txt"), Path.Combine(Pomoc.NowyFolder(), "b.txt") };
                foreach (string plik in pliki) File.WriteAllText(plik, "x");
                Pomoc.Wywolaj(okno, "lstPliki_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, pliki), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // treść pliku zapisuje osobne połączenie z hasłem bazy; złe hasło je odrzuca
                ParBaza.BazaHaslo = "zle";
                try
                {
                    // With the wrong password the save stops with "Błąd programu", keeps the panel
                    // open and stores no file. The finally block restores haslo so later steps and
                    // tests can connect.
                    Assert.Equal(new[] { "Błąd programu" }, Pomoc.Dialogi(() => Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty)));
                }
                finally
                {
                    ParBaza.BazaHaslo = "haslo";
                }
                Assert.False(Pomoc.Pole<SplitContainer>(okno, "splitKar").Panel2Collapsed);
                Assert.Equal("0", Pomoc.Wartosc("SELECT count(*) FROM pla_pliki"));
            }
        }

        [Fact]
        public void StoredFileIsSavedAsACopyOrAnImageAsPdf()
        {
            using (karPLANER okno = Pomoc.Okno(Pomoc.NowaBaza()))
            {
                // A 40 by 30 GIF gives the list an image entry next to the text file; the second
                // loop pass saves it with the other file type.
                string obraz = Path.Combine(Pomoc.NowyFolder(), "obraz.gif");
                using (Bitmap b = new Bitmap(40, 30))
                    b.Save(obraz, ImageFormat.Gif);
                ZadanieZPlikiem(okno, "Obraz", "notatka.txt", "tekst");
                Pomoc.Wywolaj(okno, "lstPliki_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { obraz }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Pomoc.Wywolaj(okno, "butZadZapisz_Click", null, EventArgs.Empty);
                // The task is reopened by id 1, the first task added to this fresh database.
                Otworz(okno, 1);

                string folder = Pomoc.NowyFolder();
                string[] zapisy = { Path.Combine(folder, "kopia.txt"), Path.Combine(folder, "obraz.pdf") };
                foreach (int i in new[] { 0, 1 })
                {
                    Lista(okno).SelectedItems.Clear();
                    Lista(okno).Items[i].Selected = true;
                    Pomoc.Okno<Form, object>(() => { Pomoc.Wywolaj(okno, "menuPlikiZapisz_Click", null, EventArgs.Empty); return null; }, dlg =>
                    {
                        List<ComboBox> pola = Pomoc.Kontrolki(dlg).OfType<ComboBox>().ToList();
                        // The name combo is found by its suggested text, the item's name without
                        // extension, and is replaced by the full target path.
                        ComboBox nazwa = pola.First(c => c.Text == Path.GetFileNameWithoutExtension(Lista(okno).Items[i].SubItems[4].Text));
                        nazwa.Text = zapisy[i];
                        // pole nazwy podpowiada ostatnio zapisane pliki (Mono pamięta je między uruchomieniami)
                        ComboBox typ = pola.FirstOrDefault(c => c != nazwa && c.Items.Count == 2);
                        // A second combo with exactly two entries is taken as the type list, and
                        // its second entry is chosen when it exists.
                        if (typ != null) typ.SelectedIndex = 1;
                        Pomoc.Kontrolki(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    });
                }
                Assert.Equal("tekst", File.ReadAllText(zapisy[0]));
                // The image saved with the second type begins with the %PDF header, while the text
                // file stays a plain copy.
                Assert.StartsWith("%PDF", File.ReadAllText(zapisy[1]));
            }
        }
    }
}
