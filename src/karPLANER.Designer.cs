using System;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Timers;
using System.Windows.Forms;

namespace Alnenia
{
    public partial class karPLANER : Form
    {
        #region Designer generated code

        /// <summary>
        /// Designer-generated; controls added later dock first, so splitKar fills the space the
        /// others leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(karPLANER));
            this.mnuPlaner = new System.Windows.Forms.MenuStrip();
            this.mnuBaza = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBazaOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.zapiszJakoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBazaZamknij = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzedzia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzParam = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzTabela = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNarzAktualizuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPomoc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPomocSpis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPomocPodrecznik = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPomocPytania = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPomocStrona = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPomocProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLinia = new System.Windows.Forms.StatusStrip();
            this.statText = new System.Windows.Forms.ToolStripStatusLabel();
            this.panTree = new System.Windows.Forms.Panel();
            this.treeMenu = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitKar = new System.Windows.Forms.SplitContainer();
            this.gridZadania = new System.Windows.Forms.DataGridView();
            this.toolPlaner = new System.Windows.Forms.ToolStrip();
            this.toolKarDodaj = new System.Windows.Forms.ToolStripButton();
            this.toolLabZadanie = new System.Windows.Forms.ToolStripLabel();
            this.toolFiltr = new System.Windows.Forms.ToolStripTextBox();
            this.butFiltr = new System.Windows.Forms.ToolStripButton();
            this.splitZadanie = new System.Windows.Forms.SplitContainer();
            this.txtZadZadanie = new System.Windows.Forms.TextBox();
            this.tblUwagi = new System.Windows.Forms.TabControl();
            this.tabUwagi = new System.Windows.Forms.TabPage();
            this.txtZadUwagi = new System.Windows.Forms.TextBox();
            this.tabPliki = new System.Windows.Forms.TabPage();
            this.lstPliki = new System.Windows.Forms.ListView();
            this.colnazplik = new System.Windows.Forms.ColumnHeader();
            this.colrozmiar = new System.Windows.Forms.ColumnHeader();
            this.coldata = new System.Windows.Forms.ColumnHeader();
            this.colplikid = new System.Windows.Forms.ColumnHeader();
            this.colsciezka = new System.Windows.Forms.ColumnHeader();
            this.menuPlik = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuPlikiOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiOtworzZ = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiDodajPlik = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWklej = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiZapisz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWyslij = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiNazwa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZrodloSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPlikiWidok = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokDuze = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokMale = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokLista = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlikiWidokSzczegoly = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPowtorz = new System.Windows.Forms.TabPage();
            this.txtZadDodnia = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbZadPowtorz = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panZadZapisz = new System.Windows.Forms.Panel();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butZadZapisz = new System.Windows.Forms.Button();
            this.panZadTop = new System.Windows.Forms.Panel();
            this.txtZadGodz = new System.Windows.Forms.TextBox();
            this.labZadGodz = new System.Windows.Forms.Label();
            this.txtZadTermin = new DatePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbZadTemat = new System.Windows.Forms.ComboBox();
            this.cmbZadStatus = new System.Windows.Forms.ComboBox();
            this.labZadTemat = new System.Windows.Forms.Label();
            this.labZadStatus = new System.Windows.Forms.Label();
            this.labZadTermin = new System.Windows.Forms.Label();
            this.toolDokument = new System.Windows.Forms.ToolStrip();
            this.toolDokZamknij = new System.Windows.Forms.ToolStripButton();
            this.toolDokLabel = new System.Windows.Forms.ToolStripLabel();
            this.mnuZadania = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuZadDodaj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZadEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZadUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuZadStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuZadKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZadKopiuj2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZadKopiujWszystko = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZadWklej = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuZadOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuZadWlas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTreeZadanie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTreeDodaj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeEdytuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTreeGora = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeDol = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeAlfabet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTreeSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTreeWlas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTemat = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iconTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.mnuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTrayOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTrayZamknij = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTree2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuTree2Wyglad = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTree2BlokDrop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTree2Odswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuHeadUkryj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHeadWszystkie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHeadMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlaner.SuspendLayout();
            this.statusLinia.SuspendLayout();
            this.panTree.SuspendLayout();
            this.splitKar.Panel1.SuspendLayout();
            this.splitKar.Panel2.SuspendLayout();
            this.splitKar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridZadania)).BeginInit();
            this.toolPlaner.SuspendLayout();
            this.splitZadanie.Panel1.SuspendLayout();
            this.splitZadanie.Panel2.SuspendLayout();
            this.splitZadanie.SuspendLayout();
            this.tblUwagi.SuspendLayout();
            this.tabUwagi.SuspendLayout();
            this.tabPliki.SuspendLayout();
            this.menuPlik.SuspendLayout();
            this.tabPowtorz.SuspendLayout();
            this.panZadZapisz.SuspendLayout();
            this.panZadTop.SuspendLayout();
            this.toolDokument.SuspendLayout();
            this.mnuZadania.SuspendLayout();
            this.mnuTree.SuspendLayout();
            this.mnuTray.SuspendLayout();
            this.mnuTree2.SuspendLayout();
            this.mnuHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuPlaner
            // 
            this.mnuPlaner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBaza,
            this.mnuEdycja,
            this.mnuNarzedzia,
            this.mnuPomoc});
            this.mnuPlaner.Location = new System.Drawing.Point(0, 0);
            this.mnuPlaner.Name = "mnuPlaner";
            this.mnuPlaner.Size = new System.Drawing.Size(831, 24);
            this.mnuPlaner.TabIndex = 0;
            this.mnuPlaner.Text = "mnuPlaner";
            // 
            // mnuBaza
            // 
            this.mnuBaza.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBazaOtworz,
            this.toolStripMenuItem2,
            this.zapiszJakoToolStripMenuItem,
            this.toolStripMenuItem11,
            this.mnuBazaZamknij});
            this.mnuBaza.Name = "mnuBaza";
            this.mnuBaza.Size = new System.Drawing.Size(47, 20);
            this.mnuBaza.Text = "Baza";
            // 
            // mnuBazaOtworz
            // 
            this.mnuBazaOtworz.Image = global::Alnenia.Properties.Resources.baza;
            this.mnuBazaOtworz.Name = "mnuBazaOtworz";
            this.mnuBazaOtworz.Size = new System.Drawing.Size(224, 22);
            this.mnuBazaOtworz.Text = "Otwórz, utwórz nową...";
            this.mnuBazaOtworz.Click += new System.EventHandler(this.mnuBazaOtworz_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(221, 6);
            // 
            // zapiszJakoToolStripMenuItem
            // 
            this.zapiszJakoToolStripMenuItem.Image = global::Alnenia.Properties.Resources.zapisz;
            this.zapiszJakoToolStripMenuItem.Name = "zapiszJakoToolStripMenuItem";
            this.zapiszJakoToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.zapiszJakoToolStripMenuItem.Text = "Zapisz jako...";
            this.zapiszJakoToolStripMenuItem.Click += new System.EventHandler(this.zapiszJakoToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(221, 6);
            // 
            // mnuBazaZamknij
            // 
            this.mnuBazaZamknij.Image = global::Alnenia.Properties.Resources.exit;
            this.mnuBazaZamknij.Name = "mnuBazaZamknij";
            this.mnuBazaZamknij.Size = new System.Drawing.Size(224, 22);
            this.mnuBazaZamknij.Text = "Zamknij program";
            this.mnuBazaZamknij.Click += new System.EventHandler(this.mnuBazaZamknij_Click);
            // 
            // mnuEdycja
            // 
            this.mnuEdycja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator6,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator7,
            this.selectAllToolStripMenuItem});
            this.mnuEdycja.Name = "mnuEdycja";
            this.mnuEdycja.Size = new System.Drawing.Size(57, 20);
            this.mnuEdycja.Text = "&Edycja";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::Alnenia.Properties.Resources.cofnij;
            this.undoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.undoToolStripMenuItem.Text = "&Cofnij";
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = global::Alnenia.Properties.Resources.przywroc;
            this.redoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.redoToolStripMenuItem.Text = "&Przywróć";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(187, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::Alnenia.Properties.Resources.wytnij;
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.cutToolStripMenuItem.Text = "Wytnij";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::Alnenia.Properties.Resources.kopiuj;
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.copyToolStripMenuItem.Text = "&Kopiuj";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::Alnenia.Properties.Resources.wklej;
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.pasteToolStripMenuItem.Text = "&Wklej";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(187, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = global::Alnenia.Properties.Resources.zaznacz;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.selectAllToolStripMenuItem.Text = "Zaznacz wszystko";
            // 
            // mnuNarzedzia
            // 
            this.mnuNarzedzia.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNarzParam,
            this.mnuNarzTabela,
            this.toolStripMenuItem1,
            this.mnuNarzAktualizuj});
            this.mnuNarzedzia.Name = "mnuNarzedzia";
            this.mnuNarzedzia.Size = new System.Drawing.Size(76, 20);
            this.mnuNarzedzia.Text = "Narzędzia";
            // 
            // mnuNarzParam
            // 
            this.mnuNarzParam.Image = global::Alnenia.Properties.Resources.parametry;
            this.mnuNarzParam.Name = "mnuNarzParam";
            this.mnuNarzParam.Size = new System.Drawing.Size(221, 22);
            this.mnuNarzParam.Text = "Parametry programu";
            this.mnuNarzParam.Click += new System.EventHandler(this.mnuNarzParam_Click);
            // 
            // mnuNarzTabela
            // 
            this.mnuNarzTabela.Image = global::Alnenia.Properties.Resources.wlasciwosci;
            this.mnuNarzTabela.Name = "mnuNarzTabela";
            this.mnuNarzTabela.Size = new System.Drawing.Size(221, 22);
            this.mnuNarzTabela.Text = "Parametry tabeli zadań";
            this.mnuNarzTabela.Click += new System.EventHandler(this.mnuNarzTabela_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(218, 6);
            // 
            // mnuNarzAktualizuj
            // 
            this.mnuNarzAktualizuj.Image = global::Alnenia.Properties.Resources.aktualizuj;
            this.mnuNarzAktualizuj.Name = "mnuNarzAktualizuj";
            this.mnuNarzAktualizuj.Size = new System.Drawing.Size(221, 22);
            this.mnuNarzAktualizuj.Text = "Aktualizuj program";
            this.mnuNarzAktualizuj.Click += new System.EventHandler(this.mnuNarzAktualizuj_Click);
            // 
            // mnuPomoc
            // 
            this.mnuPomoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPomocSpis,
            this.mnuPomocPodrecznik,
            this.mnuPomocPytania,
            this.mnuPomocStrona,
            this.toolStripMenuItem3,
            this.mnuPomocProgram});
            this.mnuPomoc.Name = "mnuPomoc";
            this.mnuPomoc.Size = new System.Drawing.Size(58, 20);
            this.mnuPomoc.Text = "Pomoc";
            // 
            // mnuPomocSpis
            // 
            this.mnuPomocSpis.Image = global::Alnenia.Properties.Resources.pomoc;
            this.mnuPomocSpis.Name = "mnuPomocSpis";
            this.mnuPomocSpis.Size = new System.Drawing.Size(320, 22);
            this.mnuPomocSpis.Text = "Spis treści";
            this.mnuPomocSpis.Click += new System.EventHandler(this.mnuPomocSpis_Click);
            // 
            // mnuPomocPodrecznik
            // 
            this.mnuPomocPodrecznik.Image = global::Alnenia.Properties.Resources.slownik;
            this.mnuPomocPodrecznik.Name = "mnuPomocPodrecznik";
            this.mnuPomocPodrecznik.Size = new System.Drawing.Size(320, 22);
            this.mnuPomocPodrecznik.Text = "Podręcznik użytkownika (pdf)";
            this.mnuPomocPodrecznik.Click += new System.EventHandler(this.mnuPomocPodrecznik_Click);
            // 
            // mnuPomocPytania
            // 
            this.mnuPomocPytania.Image = global::Alnenia.Properties.Resources.pytanie;
            this.mnuPomocPytania.Name = "mnuPomocPytania";
            this.mnuPomocPytania.Size = new System.Drawing.Size(320, 22);
            this.mnuPomocPytania.Text = "Pytania, propozycje usprawnień (e-mail)";
            this.mnuPomocPytania.Click += new System.EventHandler(this.mnuPomocPytania_Click);
            // 
            // mnuPomocStrona
            // 
            this.mnuPomocStrona.Image = global::Alnenia.Properties.Resources.website;
            this.mnuPomocStrona.Name = "mnuPomocStrona";
            this.mnuPomocStrona.Size = new System.Drawing.Size(320, 22);
            this.mnuPomocStrona.Text = "Strona internetowa programu";
            this.mnuPomocStrona.Click += new System.EventHandler(this.mnuPomocStrona_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(317, 6);
            // 
            // mnuPomocProgram
            // 
            this.mnuPomocProgram.Image = global::Alnenia.Properties.Resources.oprogramie;
            this.mnuPomocProgram.Name = "mnuPomocProgram";
            this.mnuPomocProgram.Size = new System.Drawing.Size(320, 22);
            this.mnuPomocProgram.Text = "O programie";
            this.mnuPomocProgram.Click += new System.EventHandler(this.mnuPomocProgram_Click);
            // 
            // statusLinia
            // 
            this.statusLinia.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statText});
            this.statusLinia.Location = new System.Drawing.Point(0, 505);
            this.statusLinia.Name = "statusLinia";
            this.statusLinia.Size = new System.Drawing.Size(831, 22);
            this.statusLinia.TabIndex = 1;
            this.statusLinia.Text = "Status";
            // 
            // statText
            // 
            this.statText.Name = "statText";
            this.statText.Size = new System.Drawing.Size(0, 17);
            // 
            // panTree
            // 
            this.panTree.Controls.Add(this.treeMenu);
            this.panTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.panTree.Location = new System.Drawing.Point(0, 24);
            this.panTree.Name = "panTree";
            this.panTree.Size = new System.Drawing.Size(172, 481);
            this.panTree.TabIndex = 2;
            // 
            // treeMenu
            // 
            this.treeMenu.AllowDrop = true;
            this.treeMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMenu.HideSelection = false;
            this.treeMenu.Location = new System.Drawing.Point(0, 0);
            this.treeMenu.Name = "treeMenu";
            this.treeMenu.PathSeparator = " / ";
            this.treeMenu.Size = new System.Drawing.Size(172, 481);
            this.treeMenu.TabIndex = 4;
            this.treeMenu.DragLeave += new System.EventHandler(this.treeMenu_DragLeave);
            this.treeMenu.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeMenu_AfterLabelEdit);
            this.treeMenu.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragDrop);
            this.treeMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMenu_AfterSelect);
            this.treeMenu.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeMenu_MouseDown);
            this.treeMenu.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragEnter);
            this.treeMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMenu_NodeMouseClick);
            this.treeMenu.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeMenu_BeforeSelect);
            this.treeMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeMenu_KeyDown);
            this.treeMenu.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeMenu_ItemDrag);
            this.treeMenu.DragOver += new System.Windows.Forms.DragEventHandler(this.treeMenu_DragOver);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(172, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 481);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // splitKar
            // 
            this.splitKar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitKar.Location = new System.Drawing.Point(175, 24);
            this.splitKar.Name = "splitKar";
            // 
            // splitKar.Panel1
            // 
            this.splitKar.Panel1.Controls.Add(this.gridZadania);
            this.splitKar.Panel1.Controls.Add(this.toolPlaner);
            // 
            // splitKar.Panel2
            // 
            this.splitKar.Panel2.Controls.Add(this.splitZadanie);
            this.splitKar.Panel2.Controls.Add(this.panZadTop);
            this.splitKar.Panel2.Controls.Add(this.toolDokument);
            this.splitKar.Size = new System.Drawing.Size(656, 481);
            this.splitKar.SplitterDistance = 375;
            this.splitKar.TabIndex = 4;
            this.splitKar.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitKar_SplitterMoved);
            // 
            // gridZadania
            // 
            this.gridZadania.AllowUserToAddRows = false;
            this.gridZadania.AllowUserToDeleteRows = false;
            this.gridZadania.AllowUserToOrderColumns = true;
            this.gridZadania.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridZadania.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridZadania.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridZadania.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridZadania.Location = new System.Drawing.Point(0, 25);
            this.gridZadania.Name = "gridZadania";
            this.gridZadania.ReadOnly = true;
            this.gridZadania.RowHeadersVisible = false;
            this.gridZadania.RowHeadersWidth = 25;
            this.gridZadania.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridZadania.Size = new System.Drawing.Size(375, 456);
            this.gridZadania.TabIndex = 2;
            this.gridZadania.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridZadania_MouseDown);
            this.gridZadania.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridZadania_RowEnter);
            this.gridZadania.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridZadania_CellDoubleClick);
            this.gridZadania.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridZadania_MouseMove);
            this.gridZadania.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridZadania_ColumnHeaderMouseClick);
            this.gridZadania.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridZadania_MouseClick);
            this.gridZadania.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.gridZadania_RowPrePaint);
            this.gridZadania.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridZadania_CellMouseDown);
            this.gridZadania.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridZadania_MouseUp);
            this.gridZadania.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridZadania_KeyDown);
            // 
            // toolPlaner
            // 
            this.toolPlaner.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolPlaner.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolKarDodaj,
            this.toolLabZadanie,
            this.toolFiltr,
            this.butFiltr});
            this.toolPlaner.Location = new System.Drawing.Point(0, 0);
            this.toolPlaner.Name = "toolPlaner";
            this.toolPlaner.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolPlaner.Size = new System.Drawing.Size(375, 25);
            this.toolPlaner.TabIndex = 1;
            this.toolPlaner.Text = "toolStrip2";
            // 
            // toolKarDodaj
            // 
            this.toolKarDodaj.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolKarDodaj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolKarDodaj.Image = global::Alnenia.Properties.Resources.dodaj;
            this.toolKarDodaj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolKarDodaj.Name = "toolKarDodaj";
            this.toolKarDodaj.Size = new System.Drawing.Size(23, 22);
            this.toolKarDodaj.Text = "Dodaj";
            this.toolKarDodaj.Click += new System.EventHandler(this.toolKarDodaj_Click);
            // 
            // toolLabZadanie
            // 
            this.toolLabZadanie.Name = "toolLabZadanie";
            this.toolLabZadanie.Size = new System.Drawing.Size(58, 22);
            this.toolLabZadanie.Text = "Zadanie:";
            // 
            // toolFiltr
            // 
            this.toolFiltr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toolFiltr.Name = "toolFiltr";
            this.toolFiltr.Size = new System.Drawing.Size(180, 25);
            // Mono sizes the box by its text, so an empty one is 1 pixel wide.
            this.toolFiltr.TextBox.MinimumSize = new System.Drawing.Size(180, 0);
            this.toolFiltr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolFiltr_KeyDown);
            // 
            // butFiltr
            // 
            this.butFiltr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butFiltr.Name = "butFiltr";
            this.butFiltr.Size = new System.Drawing.Size(45, 22);
            this.butFiltr.Text = "Filtruj";
            this.butFiltr.Click += new System.EventHandler(this.butFiltr_Click);
            // 
            // splitZadanie
            // 
            this.splitZadanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitZadanie.Location = new System.Drawing.Point(0, 138);
            this.splitZadanie.Name = "splitZadanie";
            this.splitZadanie.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitZadanie.Panel1
            // 
            this.splitZadanie.Panel1.Controls.Add(this.txtZadZadanie);
            this.splitZadanie.Panel1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            // 
            // splitZadanie.Panel2
            // 
            this.splitZadanie.Panel2.Controls.Add(this.tblUwagi);
            this.splitZadanie.Panel2.Controls.Add(this.panZadZapisz);
            this.splitZadanie.Panel2.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.splitZadanie.Size = new System.Drawing.Size(277, 343);
            this.splitZadanie.SplitterDistance = 103;
            this.splitZadanie.TabIndex = 17;
            // 
            // txtZadZadanie
            // 
            this.txtZadZadanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtZadZadanie.Location = new System.Drawing.Point(10, 0);
            this.txtZadZadanie.Multiline = true;
            this.txtZadZadanie.Name = "txtZadZadanie";
            this.txtZadZadanie.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtZadZadanie.Size = new System.Drawing.Size(257, 103);
            this.txtZadZadanie.TabIndex = 0;
            this.txtZadZadanie.TextChanged += new System.EventHandler(this.txtZadZadanie_TextChanged);
            // 
            // tblUwagi
            // 
            this.tblUwagi.Controls.Add(this.tabUwagi);
            this.tblUwagi.Controls.Add(this.tabPliki);
            this.tblUwagi.Controls.Add(this.tabPowtorz);
            this.tblUwagi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblUwagi.Location = new System.Drawing.Point(10, 36);
            this.tblUwagi.Name = "tblUwagi";
            this.tblUwagi.SelectedIndex = 0;
            this.tblUwagi.Size = new System.Drawing.Size(257, 190);
            this.tblUwagi.TabIndex = 27;
            // 
            // tabUwagi
            // 
            this.tabUwagi.Controls.Add(this.txtZadUwagi);
            this.tabUwagi.Location = new System.Drawing.Point(4, 22);
            this.tabUwagi.Name = "tabUwagi";
            this.tabUwagi.Padding = new System.Windows.Forms.Padding(3);
            this.tabUwagi.Size = new System.Drawing.Size(249, 164);
            this.tabUwagi.TabIndex = 0;
            this.tabUwagi.Text = "Uwagi";
            this.tabUwagi.UseVisualStyleBackColor = true;
            // 
            // txtZadUwagi
            // 
            this.txtZadUwagi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtZadUwagi.Location = new System.Drawing.Point(3, 3);
            this.txtZadUwagi.Multiline = true;
            this.txtZadUwagi.Name = "txtZadUwagi";
            this.txtZadUwagi.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtZadUwagi.Size = new System.Drawing.Size(243, 158);
            this.txtZadUwagi.TabIndex = 26;
            this.txtZadUwagi.TextChanged += new System.EventHandler(this.txtZadUwagi_TextChanged);
            // 
            // tabPliki
            // 
            this.tabPliki.Controls.Add(this.lstPliki);
            this.tabPliki.Location = new System.Drawing.Point(4, 22);
            this.tabPliki.Name = "tabPliki";
            this.tabPliki.Padding = new System.Windows.Forms.Padding(3);
            this.tabPliki.Size = new System.Drawing.Size(249, 164);
            this.tabPliki.TabIndex = 2;
            this.tabPliki.Text = "Pliki";
            this.tabPliki.UseVisualStyleBackColor = true;
            // 
            // lstPliki
            // 
            this.lstPliki.AllowDrop = true;
            this.lstPliki.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colnazplik,
            this.colrozmiar,
            this.coldata,
            this.colplikid,
            this.colsciezka});
            this.lstPliki.ContextMenuStrip = this.menuPlik;
            this.lstPliki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPliki.FullRowSelect = true;
            this.lstPliki.HideSelection = false;
            this.lstPliki.LabelEdit = true;
            this.lstPliki.Location = new System.Drawing.Point(3, 3);
            this.lstPliki.Name = "lstPliki";
            this.lstPliki.ShowItemToolTips = true;
            this.lstPliki.Size = new System.Drawing.Size(243, 158);
            this.lstPliki.TabIndex = 3;
            this.lstPliki.UseCompatibleStateImageBehavior = false;
            this.lstPliki.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstPliki_AfterLabelEdit);
            this.lstPliki.DoubleClick += new System.EventHandler(this.lstPliki_DoubleClick);
            this.lstPliki.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstPliki_MouseUp);
            this.lstPliki.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPliki_DragDrop);
            this.lstPliki.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstPliki_KeyDown);
            this.lstPliki.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstPliki_ItemDrag);
            this.lstPliki.DragOver += new System.Windows.Forms.DragEventHandler(this.lstPliki_DragOver);
            // 
            // colnazplik
            // 
            this.colnazplik.Text = "Nazwa pliku";
            this.colnazplik.Width = 165;
            // 
            // colrozmiar
            // 
            this.colrozmiar.Text = "Rozmiar";
            this.colrozmiar.Width = 67;
            // 
            // coldata
            // 
            this.coldata.Text = "Data dodania";
            this.coldata.Width = 70;
            // 
            // colplikid
            // 
            this.colplikid.Text = "ID";
            this.colplikid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colplikid.Width = 30;
            // 
            // colsciezka
            // 
            this.colsciezka.Text = "Plik";
            this.colsciezka.Width = 50;
            // 
            // menuPlik
            // 
            this.menuPlik.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlikiOtworz,
            this.menuPlikiOtworzZ,
            this.menuZrodloSep1,
            this.menuPlikiDodajPlik,
            this.menuZrodloSep5,
            this.menuPlikiKopiuj,
            this.menuPlikiWklej,
            this.menuZrodloSep4,
            this.menuPlikiZapisz,
            this.menuPlikiWyslij,
            this.menuZrodloSep2,
            this.menuPlikiNazwa,
            this.menuPlikiUsun,
            this.menuZrodloSep3,
            this.menuPlikiOdswiez,
            this.menuZrodloSep6,
            this.menuPlikiWidok});
            this.menuPlik.Name = "menuZrodlo";
            this.menuPlik.Size = new System.Drawing.Size(209, 282);
            this.menuPlik.Opening += new System.ComponentModel.CancelEventHandler(this.menuPlik_Opening);
            // 
            // menuPlikiOtworz
            // 
            this.menuPlikiOtworz.Image = global::Alnenia.Properties.Resources.otworz;
            this.menuPlikiOtworz.Name = "menuPlikiOtworz";
            this.menuPlikiOtworz.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiOtworz.Text = "Otwórz...";
            this.menuPlikiOtworz.Click += new System.EventHandler(this.menuPlikiOtworz_Click);
            // 
            // menuPlikiOtworzZ
            // 
            this.menuPlikiOtworzZ.Name = "menuPlikiOtworzZ";
            this.menuPlikiOtworzZ.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiOtworzZ.Text = "Otwórz za pomocą...";
            this.menuPlikiOtworzZ.Click += new System.EventHandler(this.menuPlikiOtworzZ_Click);
            // 
            // menuZrodloSep1
            // 
            this.menuZrodloSep1.Name = "menuZrodloSep1";
            this.menuZrodloSep1.Size = new System.Drawing.Size(205, 6);
            // 
            // menuPlikiDodajPlik
            // 
            this.menuPlikiDodajPlik.Image = global::Alnenia.Properties.Resources.dodaj;
            this.menuPlikiDodajPlik.Name = "menuPlikiDodajPlik";
            this.menuPlikiDodajPlik.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiDodajPlik.Text = "Dodaj plik...";
            this.menuPlikiDodajPlik.Click += new System.EventHandler(this.menuPlikiDodajPlik_Click);
            // 
            // menuZrodloSep5
            // 
            this.menuZrodloSep5.Name = "menuZrodloSep5";
            this.menuZrodloSep5.Size = new System.Drawing.Size(205, 6);
            // 
            // menuPlikiKopiuj
            // 
            this.menuPlikiKopiuj.Image = global::Alnenia.Properties.Resources.kopiuj;
            this.menuPlikiKopiuj.Name = "menuPlikiKopiuj";
            this.menuPlikiKopiuj.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiKopiuj.Text = "Kopiuj";
            this.menuPlikiKopiuj.Click += new System.EventHandler(this.menuPlikiKopiuj_Click);
            // 
            // menuPlikiWklej
            // 
            this.menuPlikiWklej.Image = global::Alnenia.Properties.Resources.wklej;
            this.menuPlikiWklej.Name = "menuPlikiWklej";
            this.menuPlikiWklej.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiWklej.Text = "Wklej";
            this.menuPlikiWklej.Click += new System.EventHandler(this.menuPlikiWklej_Click);
            // 
            // menuZrodloSep4
            // 
            this.menuZrodloSep4.Name = "menuZrodloSep4";
            this.menuZrodloSep4.Size = new System.Drawing.Size(205, 6);
            // 
            // menuPlikiZapisz
            // 
            this.menuPlikiZapisz.Image = global::Alnenia.Properties.Resources.zapisz;
            this.menuPlikiZapisz.Name = "menuPlikiZapisz";
            this.menuPlikiZapisz.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiZapisz.Text = "Zapisz jako...";
            this.menuPlikiZapisz.Click += new System.EventHandler(this.menuPlikiZapisz_Click);
            // 
            // menuPlikiWyslij
            // 
            this.menuPlikiWyslij.Image = global::Alnenia.Properties.Resources.wyslij;
            this.menuPlikiWyslij.Name = "menuPlikiWyslij";
            this.menuPlikiWyslij.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiWyslij.Text = "Wyślij do...";
            this.menuPlikiWyslij.Click += new System.EventHandler(this.menuPlikiWyslij_Click);
            // 
            // menuZrodloSep2
            // 
            this.menuZrodloSep2.Name = "menuZrodloSep2";
            this.menuZrodloSep2.Size = new System.Drawing.Size(205, 6);
            // 
            // menuPlikiNazwa
            // 
            this.menuPlikiNazwa.Image = global::Alnenia.Properties.Resources.edytuj;
            this.menuPlikiNazwa.Name = "menuPlikiNazwa";
            this.menuPlikiNazwa.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiNazwa.Text = "Zmień nazwę";
            this.menuPlikiNazwa.Click += new System.EventHandler(this.menuPlikiNazwa_Click);
            // 
            // menuPlikiUsun
            // 
            this.menuPlikiUsun.Image = global::Alnenia.Properties.Resources.usun;
            this.menuPlikiUsun.Name = "menuPlikiUsun";
            this.menuPlikiUsun.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiUsun.Text = "Usuń";
            this.menuPlikiUsun.Click += new System.EventHandler(this.menuPlikiUsun_Click);
            // 
            // menuZrodloSep3
            // 
            this.menuZrodloSep3.Name = "menuZrodloSep3";
            this.menuZrodloSep3.Size = new System.Drawing.Size(205, 6);
            // 
            // menuPlikiOdswiez
            // 
            this.menuPlikiOdswiez.Image = global::Alnenia.Properties.Resources.odswiez;
            this.menuPlikiOdswiez.Name = "menuPlikiOdswiez";
            this.menuPlikiOdswiez.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiOdswiez.Text = "Odśwież";
            this.menuPlikiOdswiez.Click += new System.EventHandler(this.menuPlikiOdswiez_Click);
            // 
            // menuZrodloSep6
            // 
            this.menuZrodloSep6.Name = "menuZrodloSep6";
            this.menuZrodloSep6.Size = new System.Drawing.Size(205, 6);
            // 
            // menuPlikiWidok
            // 
            this.menuPlikiWidok.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlikiWidokDuze,
            this.menuPlikiWidokMale,
            this.menuPlikiWidokLista,
            this.menuPlikiWidokSzczegoly});
            this.menuPlikiWidok.Image = global::Alnenia.Properties.Resources.widok;
            this.menuPlikiWidok.Name = "menuPlikiWidok";
            this.menuPlikiWidok.Size = new System.Drawing.Size(208, 22);
            this.menuPlikiWidok.Text = "Widok";
            // 
            // menuPlikiWidokDuze
            // 
            this.menuPlikiWidokDuze.Name = "menuPlikiWidokDuze";
            this.menuPlikiWidokDuze.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokDuze.Text = "Duże ikony";
            this.menuPlikiWidokDuze.Click += new System.EventHandler(this.menuPlikiWidokDuze_Click);
            // 
            // menuPlikiWidokMale
            // 
            this.menuPlikiWidokMale.Name = "menuPlikiWidokMale";
            this.menuPlikiWidokMale.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokMale.Text = "Małe ikony";
            this.menuPlikiWidokMale.Click += new System.EventHandler(this.menuPlikiWidokMale_Click);
            // 
            // menuPlikiWidokLista
            // 
            this.menuPlikiWidokLista.Name = "menuPlikiWidokLista";
            this.menuPlikiWidokLista.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokLista.Text = "Lista";
            this.menuPlikiWidokLista.Click += new System.EventHandler(this.menuPlikiWidokLista_Click);
            // 
            // menuPlikiWidokSzczegoly
            // 
            this.menuPlikiWidokSzczegoly.Name = "menuPlikiWidokSzczegoly";
            this.menuPlikiWidokSzczegoly.Size = new System.Drawing.Size(150, 22);
            this.menuPlikiWidokSzczegoly.Text = "Szczegóły";
            this.menuPlikiWidokSzczegoly.Click += new System.EventHandler(this.menuPlikiWidokSzczegoly_Click);
            // 
            // tabPowtorz
            // 
            this.tabPowtorz.Controls.Add(this.txtZadDodnia);
            this.tabPowtorz.Controls.Add(this.label3);
            this.tabPowtorz.Controls.Add(this.cmbZadPowtorz);
            this.tabPowtorz.Controls.Add(this.label2);
            this.tabPowtorz.Location = new System.Drawing.Point(4, 22);
            this.tabPowtorz.Name = "tabPowtorz";
            this.tabPowtorz.Padding = new System.Windows.Forms.Padding(3);
            this.tabPowtorz.Size = new System.Drawing.Size(249, 164);
            this.tabPowtorz.TabIndex = 3;
            this.tabPowtorz.Text = "Powtórz";
            this.tabPowtorz.UseVisualStyleBackColor = true;
            // 
            // txtZadDodnia
            // 
            this.txtZadDodnia.Location = new System.Drawing.Point(19, 97);
            this.txtZadDodnia.Name = "txtZadDodnia";
            this.txtZadDodnia.Size = new System.Drawing.Size(200, 20);
            this.txtZadDodnia.TabIndex = 3;
            this.txtZadDodnia.ValueChanged += new System.EventHandler(this.txtZadDodnia_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Powtarzaj do dnia";
            // 
            // cmbZadPowtorz
            // 
            this.cmbZadPowtorz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZadPowtorz.FormattingEnabled = true;
            this.cmbZadPowtorz.Items.AddRange(new object[] {
            "(brak)",
            "poniedziałek",
            "wtorek",
            "środa",
            "czwartek",
            "piątek",
            "sobota",
            "niedziela",
            "1 dzień miesiąca",
            "2 dzień miesiąca",
            "3 dzień miesiąca",
            "4 dzień miesiąca",
            "5 dzień miesiąca",
            "6 dzień miesiąca",
            "7 dzień miesiąca",
            "8 dzień miesiąca",
            "9 dzień miesiąca",
            "10 dzień miesiąca",
            "11 dzień miesiąca",
            "12 dzień miesiąca",
            "13 dzień miesiąca",
            "14 dzień miesiąca",
            "15 dzień miesiąca",
            "16 dzień miesiąca",
            "17 dzień miesiąca",
            "18 dzień miesiąca",
            "19 dzień miesiąca",
            "20 dzień miesiąca",
            "21 dzień miesiąca",
            "22 dzień miesiąca",
            "23 dzień miesiąca",
            "24 dzień miesiąca",
            "25 dzień miesiąca",
            "26 dzień miesiąca",
            "27 dzień miesiąca",
            "28 dzień miesiąca",
            "29 dzień miesiąca",
            "30 dzień miesiąca",
            "31 dzień miesiąca (ostatni)"});
            this.cmbZadPowtorz.Location = new System.Drawing.Point(19, 36);
            this.cmbZadPowtorz.Name = "cmbZadPowtorz";
            this.cmbZadPowtorz.Size = new System.Drawing.Size(200, 21);
            this.cmbZadPowtorz.TabIndex = 1;
            this.cmbZadPowtorz.SelectedIndexChanged += new System.EventHandler(this.cmbZadPowtorz_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Powtórz wpis w każdy";
            // 
            // panZadZapisz
            // 
            this.panZadZapisz.Controls.Add(this.butAnuluj);
            this.panZadZapisz.Controls.Add(this.butZadZapisz);
            this.panZadZapisz.Dock = System.Windows.Forms.DockStyle.Top;
            this.panZadZapisz.Location = new System.Drawing.Point(10, 0);
            this.panZadZapisz.Name = "panZadZapisz";
            this.panZadZapisz.Size = new System.Drawing.Size(257, 36);
            this.panZadZapisz.TabIndex = 25;
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new System.Drawing.Point(81, 3);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 27;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // butZadZapisz
            // 
            this.butZadZapisz.Location = new System.Drawing.Point(0, 3);
            this.butZadZapisz.Name = "butZadZapisz";
            this.butZadZapisz.Size = new System.Drawing.Size(75, 23);
            this.butZadZapisz.TabIndex = 26;
            this.butZadZapisz.Text = "Zapisz";
            this.butZadZapisz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butZadZapisz.UseVisualStyleBackColor = true;
            this.butZadZapisz.Click += new System.EventHandler(this.butZadZapisz_Click);
            // 
            // panZadTop
            // 
            this.panZadTop.Controls.Add(this.txtZadGodz);
            this.panZadTop.Controls.Add(this.labZadGodz);
            this.panZadTop.Controls.Add(this.txtZadTermin);
            this.panZadTop.Controls.Add(this.label1);
            this.panZadTop.Controls.Add(this.cmbZadTemat);
            this.panZadTop.Controls.Add(this.cmbZadStatus);
            this.panZadTop.Controls.Add(this.labZadTemat);
            this.panZadTop.Controls.Add(this.labZadStatus);
            this.panZadTop.Controls.Add(this.labZadTermin);
            this.panZadTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panZadTop.Location = new System.Drawing.Point(0, 25);
            this.panZadTop.Name = "panZadTop";
            this.panZadTop.Size = new System.Drawing.Size(277, 113);
            this.panZadTop.TabIndex = 2;
            // 
            // txtZadGodz
            // 
            this.txtZadGodz.Location = new System.Drawing.Point(224, 68);
            this.txtZadGodz.Name = "txtZadGodz";
            this.txtZadGodz.Size = new System.Drawing.Size(43, 20);
            this.txtZadGodz.TabIndex = 17;
            this.txtZadGodz.TextChanged += new System.EventHandler(this.txtZadGodz_TextChanged);
            this.txtZadGodz.Validating += new System.ComponentModel.CancelEventHandler(this.txtZadGodz_Validating);
            // 
            // labZadGodz
            // 
            this.labZadGodz.AutoSize = true;
            this.labZadGodz.Location = new System.Drawing.Point(221, 51);
            this.labZadGodz.Name = "labZadGodz";
            this.labZadGodz.Size = new System.Drawing.Size(46, 13);
            this.labZadGodz.TabIndex = 16;
            this.labZadGodz.Text = "Godzina";
            // 
            // txtZadTermin
            // 
            this.txtZadTermin.CustomFormat = " ";
            this.txtZadTermin.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.txtZadTermin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtZadTermin.Location = new System.Drawing.Point(121, 68);
            this.txtZadTermin.Name = "txtZadTermin";
            this.txtZadTermin.Size = new System.Drawing.Size(97, 20);
            this.txtZadTermin.TabIndex = 15;
            this.txtZadTermin.Value = ((System.DateTime)(resources.GetObject("txtZadTermin.Value")));
            this.txtZadTermin.ValueChanged += new System.EventHandler(this.txtZadTermin_ValueChanged);
            this.txtZadTermin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtZadTermin_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Zadanie, notatka";
            // 
            // cmbZadTemat
            // 
            this.cmbZadTemat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZadTemat.FormattingEnabled = true;
            this.cmbZadTemat.Location = new System.Drawing.Point(9, 23);
            this.cmbZadTemat.MaxDropDownItems = 12;
            this.cmbZadTemat.Name = "cmbZadTemat";
            this.cmbZadTemat.Size = new System.Drawing.Size(247, 21);
            this.cmbZadTemat.TabIndex = 11;
            this.cmbZadTemat.SelectedIndexChanged += new System.EventHandler(this.cmbZadTemat_SelectedIndexChanged);
            // 
            // cmbZadStatus
            // 
            this.cmbZadStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZadStatus.FormattingEnabled = true;
            this.cmbZadStatus.Items.AddRange(new object[] {
            "Planowane",
            "W realizacji",
            "Zrealizowane",
            "Anulowane"});
            this.cmbZadStatus.Location = new System.Drawing.Point(9, 67);
            this.cmbZadStatus.MaxDropDownItems = 12;
            this.cmbZadStatus.Name = "cmbZadStatus";
            this.cmbZadStatus.Size = new System.Drawing.Size(106, 21);
            this.cmbZadStatus.TabIndex = 13;
            this.cmbZadStatus.SelectedIndexChanged += new System.EventHandler(this.cmbZadStatus_SelectedIndexChanged);
            // 
            // labZadTemat
            // 
            this.labZadTemat.AutoSize = true;
            this.labZadTemat.Location = new System.Drawing.Point(6, 7);
            this.labZadTemat.Name = "labZadTemat";
            this.labZadTemat.Size = new System.Drawing.Size(37, 13);
            this.labZadTemat.TabIndex = 10;
            this.labZadTemat.Text = "Temat";
            // 
            // labZadStatus
            // 
            this.labZadStatus.AutoSize = true;
            this.labZadStatus.Location = new System.Drawing.Point(6, 51);
            this.labZadStatus.Name = "labZadStatus";
            this.labZadStatus.Size = new System.Drawing.Size(37, 13);
            this.labZadStatus.TabIndex = 12;
            this.labZadStatus.Text = "Status";
            // 
            // labZadTermin
            // 
            this.labZadTermin.AutoSize = true;
            this.labZadTermin.Location = new System.Drawing.Point(118, 51);
            this.labZadTermin.Name = "labZadTermin";
            this.labZadTermin.Size = new System.Drawing.Size(39, 13);
            this.labZadTermin.TabIndex = 14;
            this.labZadTermin.Text = "Termin";
            // 
            // toolDokument
            // 
            this.toolDokument.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolDokument.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDokZamknij,
            this.toolDokLabel});
            this.toolDokument.Location = new System.Drawing.Point(0, 0);
            this.toolDokument.Name = "toolDokument";
            this.toolDokument.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolDokument.Size = new System.Drawing.Size(277, 25);
            this.toolDokument.TabIndex = 18;
            this.toolDokument.Text = "toolDokument";
            // 
            // toolDokZamknij
            // 
            this.toolDokZamknij.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolDokZamknij.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolDokZamknij.Image = global::Alnenia.Properties.Resources.zamknij;
            this.toolDokZamknij.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDokZamknij.Name = "toolDokZamknij";
            this.toolDokZamknij.Size = new System.Drawing.Size(23, 22);
            this.toolDokZamknij.Text = "Zamknij";
            this.toolDokZamknij.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toolDokZamknij.Click += new System.EventHandler(this.toolDokZamknij_Click);
            // 
            // toolDokLabel
            // 
            this.toolDokLabel.Name = "toolDokLabel";
            this.toolDokLabel.Size = new System.Drawing.Size(53, 22);
            this.toolDokLabel.Text = "Zadanie";
            // 
            // mnuZadania
            // 
            this.mnuZadania.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuZadDodaj,
            this.mnuZadEdycja,
            this.mnuZadUsun,
            this.toolStripMenuItem4,
            this.mnuZadStatus,
            this.toolStripMenuItem5,
            this.mnuZadKopiuj,
            this.mnuZadWklej,
            this.toolStripMenuItem9,
            this.mnuZadOdswiez,
            this.toolStripMenuItem12,
            this.mnuZadWlas});
            this.mnuZadania.Name = "mnuZadania";
            this.mnuZadania.Size = new System.Drawing.Size(171, 226);
            this.mnuZadania.Opening += new System.ComponentModel.CancelEventHandler(this.mnuZadania_Opening);
            // 
            // mnuZadDodaj
            // 
            this.mnuZadDodaj.Image = global::Alnenia.Properties.Resources.dodaj;
            this.mnuZadDodaj.Name = "mnuZadDodaj";
            this.mnuZadDodaj.Size = new System.Drawing.Size(170, 22);
            this.mnuZadDodaj.Text = "Dodaj zadanie";
            this.mnuZadDodaj.Click += new System.EventHandler(this.mnuZadDodaj_Click);
            // 
            // mnuZadEdycja
            // 
            this.mnuZadEdycja.Image = global::Alnenia.Properties.Resources.edytuj;
            this.mnuZadEdycja.Name = "mnuZadEdycja";
            this.mnuZadEdycja.Size = new System.Drawing.Size(170, 22);
            this.mnuZadEdycja.Text = "Edytuj";
            this.mnuZadEdycja.Click += new System.EventHandler(this.mnuZadEdycja_Click);
            // 
            // mnuZadUsun
            // 
            this.mnuZadUsun.Image = global::Alnenia.Properties.Resources.usun;
            this.mnuZadUsun.Name = "mnuZadUsun";
            this.mnuZadUsun.Size = new System.Drawing.Size(170, 22);
            this.mnuZadUsun.Text = "Usuń";
            this.mnuZadUsun.Click += new System.EventHandler(this.mnuZadUsun_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(167, 6);
            // 
            // mnuZadStatus
            // 
            this.mnuZadStatus.Image = global::Alnenia.Properties.Resources.status;
            this.mnuZadStatus.Name = "mnuZadStatus";
            this.mnuZadStatus.Size = new System.Drawing.Size(170, 22);
            this.mnuZadStatus.Text = "Status";
            this.mnuZadStatus.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuZadStatus_DropDownItemClicked);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(167, 6);
            // 
            // mnuZadKopiuj
            // 
            this.mnuZadKopiuj.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuZadKopiuj2,
            this.mnuZadKopiujWszystko});
            this.mnuZadKopiuj.Image = global::Alnenia.Properties.Resources.kopiuj;
            this.mnuZadKopiuj.Name = "mnuZadKopiuj";
            this.mnuZadKopiuj.Size = new System.Drawing.Size(170, 22);
            this.mnuZadKopiuj.Text = "Kopiuj";
            this.mnuZadKopiuj.Click += new System.EventHandler(this.mnuZadKopiuj_Click);
            // 
            // mnuZadKopiuj2
            // 
            this.mnuZadKopiuj2.Name = "mnuZadKopiuj2";
            this.mnuZadKopiuj2.Size = new System.Drawing.Size(152, 22);
            this.mnuZadKopiuj2.Text = "Zadanie";
            this.mnuZadKopiuj2.Click += new System.EventHandler(this.mnuZadKopiuj2_Click);
            // 
            // mnuZadKopiujWszystko
            // 
            this.mnuZadKopiujWszystko.Name = "mnuZadKopiujWszystko";
            this.mnuZadKopiujWszystko.Size = new System.Drawing.Size(152, 22);
            this.mnuZadKopiujWszystko.Text = "Wszystko";
            this.mnuZadKopiujWszystko.Click += new System.EventHandler(this.mnuZadKopiujWszystko_Click);
            // 
            // mnuZadWklej
            // 
            this.mnuZadWklej.Image = global::Alnenia.Properties.Resources.wklej;
            this.mnuZadWklej.Name = "mnuZadWklej";
            this.mnuZadWklej.Size = new System.Drawing.Size(170, 22);
            this.mnuZadWklej.Text = "Wklej";
            this.mnuZadWklej.Click += new System.EventHandler(this.mnuZadWklej_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(167, 6);
            // 
            // mnuZadOdswiez
            // 
            this.mnuZadOdswiez.Image = global::Alnenia.Properties.Resources.odswiez;
            this.mnuZadOdswiez.Name = "mnuZadOdswiez";
            this.mnuZadOdswiez.Size = new System.Drawing.Size(170, 22);
            this.mnuZadOdswiez.Text = "Odswież";
            this.mnuZadOdswiez.Click += new System.EventHandler(this.mnuZadOdswiez_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(167, 6);
            // 
            // mnuZadWlas
            // 
            this.mnuZadWlas.Image = global::Alnenia.Properties.Resources.wlasciwosci;
            this.mnuZadWlas.Name = "mnuZadWlas";
            this.mnuZadWlas.Size = new System.Drawing.Size(170, 22);
            this.mnuZadWlas.Text = "Właściwości";
            this.mnuZadWlas.Click += new System.EventHandler(this.mnuZadWlas_Click);
            // 
            // mnuTree
            // 
            this.mnuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTreeZadanie,
            this.mnuTreeSep1,
            this.mnuTreeDodaj,
            this.mnuTreeEdytuj,
            this.mnuTreeUsun,
            this.mnuTreeSep2,
            this.mnuTreeGora,
            this.mnuTreeDol,
            this.mnuTreeAlfabet,
            this.mnuTreeSep3,
            this.mnuTreeWlas});
            this.mnuTree.Name = "cmnZadania";
            this.mnuTree.Size = new System.Drawing.Size(203, 198);
            this.mnuTree.Opening += new System.ComponentModel.CancelEventHandler(this.mnuTree_Opening);
            this.mnuTree.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.mnuTree_Closing);
            // 
            // mnuTreeZadanie
            // 
            this.mnuTreeZadanie.Image = global::Alnenia.Properties.Resources.dodaj;
            this.mnuTreeZadanie.Name = "mnuTreeZadanie";
            this.mnuTreeZadanie.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeZadanie.Text = "Dodaj zadanie";
            this.mnuTreeZadanie.Click += new System.EventHandler(this.mnuTreeZadanie_Click);
            // 
            // mnuTreeSep1
            // 
            this.mnuTreeSep1.Name = "mnuTreeSep1";
            this.mnuTreeSep1.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuTreeDodaj
            // 
            this.mnuTreeDodaj.Image = global::Alnenia.Properties.Resources.nodeadd;
            this.mnuTreeDodaj.Name = "mnuTreeDodaj";
            this.mnuTreeDodaj.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeDodaj.Text = "Nowy";
            this.mnuTreeDodaj.Click += new System.EventHandler(this.mnuTreeDodaj_Click);
            // 
            // mnuTreeEdytuj
            // 
            this.mnuTreeEdytuj.Image = global::Alnenia.Properties.Resources.edytuj;
            this.mnuTreeEdytuj.Name = "mnuTreeEdytuj";
            this.mnuTreeEdytuj.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeEdytuj.Text = "Zmień nazwę";
            this.mnuTreeEdytuj.Click += new System.EventHandler(this.mnuTreeEdytuj_Click);
            // 
            // mnuTreeUsun
            // 
            this.mnuTreeUsun.Image = global::Alnenia.Properties.Resources.usun;
            this.mnuTreeUsun.Name = "mnuTreeUsun";
            this.mnuTreeUsun.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeUsun.Text = "Usuń";
            this.mnuTreeUsun.Click += new System.EventHandler(this.mnuTreeUsun_Click);
            // 
            // mnuTreeSep2
            // 
            this.mnuTreeSep2.Name = "mnuTreeSep2";
            this.mnuTreeSep2.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuTreeGora
            // 
            this.mnuTreeGora.Image = global::Alnenia.Properties.Resources.gora;
            this.mnuTreeGora.Name = "mnuTreeGora";
            this.mnuTreeGora.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeGora.Text = "Przesuń wyżej";
            this.mnuTreeGora.Click += new System.EventHandler(this.mnuTreeGora_Click);
            // 
            // mnuTreeDol
            // 
            this.mnuTreeDol.Image = global::Alnenia.Properties.Resources.dol;
            this.mnuTreeDol.Name = "mnuTreeDol";
            this.mnuTreeDol.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeDol.Text = "Przesuń niżej";
            this.mnuTreeDol.Click += new System.EventHandler(this.mnuTreeDol_Click);
            // 
            // mnuTreeAlfabet
            // 
            this.mnuTreeAlfabet.Image = global::Alnenia.Properties.Resources.sort_az;
            this.mnuTreeAlfabet.Name = "mnuTreeAlfabet";
            this.mnuTreeAlfabet.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeAlfabet.Text = "Sortuj alfabetycznie";
            this.mnuTreeAlfabet.Click += new System.EventHandler(this.mnuTreeAlfabet_Click);
            // 
            // mnuTreeSep3
            // 
            this.mnuTreeSep3.Name = "mnuTreeSep3";
            this.mnuTreeSep3.Size = new System.Drawing.Size(199, 6);
            // 
            // mnuTreeWlas
            // 
            this.mnuTreeWlas.Image = global::Alnenia.Properties.Resources.wlasciwosci;
            this.mnuTreeWlas.Name = "mnuTreeWlas";
            this.mnuTreeWlas.Size = new System.Drawing.Size(202, 22);
            this.mnuTreeWlas.Text = "Właściwości";
            this.mnuTreeWlas.Click += new System.EventHandler(this.mnuTreeWlas_Click);
            // 
            // mnuStatus
            // 
            this.mnuStatus.Name = "mnuStatus";
            this.mnuStatus.Size = new System.Drawing.Size(61, 4);
            this.mnuStatus.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuStatus_ItemClicked);
            // 
            // mnuTemat
            // 
            this.mnuTemat.Name = "mnuTemat";
            this.mnuTemat.Size = new System.Drawing.Size(61, 4);
            this.mnuTemat.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuTemat_ItemClicked);
            // 
            // iconTray
            // 
            this.iconTray.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.iconTray.BalloonTipText = "Alnenia Planer w zasobniku";
            this.iconTray.ContextMenuStrip = this.mnuTray;
            this.iconTray.Icon = ((System.Drawing.Icon)(resources.GetObject("iconTray.Icon")));
            this.iconTray.Text = "Alnenia Planer";
            this.iconTray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.iconTray_MouseClick);
            // 
            // mnuTray
            // 
            this.mnuTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTrayOtworz,
            this.toolStripMenuItem6,
            this.mnuTrayZamknij});
            this.mnuTray.Name = "mnuTray";
            this.mnuTray.ShowImageMargin = false;
            this.mnuTray.Size = new System.Drawing.Size(117, 54);
            // 
            // mnuTrayOtworz
            // 
            this.mnuTrayOtworz.Name = "mnuTrayOtworz";
            this.mnuTrayOtworz.Size = new System.Drawing.Size(116, 22);
            this.mnuTrayOtworz.Text = "Przywróć";
            this.mnuTrayOtworz.Click += new System.EventHandler(this.mnuTrayOtworz_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(113, 6);
            // 
            // mnuTrayZamknij
            // 
            this.mnuTrayZamknij.Name = "mnuTrayZamknij";
            this.mnuTrayZamknij.Size = new System.Drawing.Size(116, 22);
            this.mnuTrayZamknij.Text = "Zamknij";
            this.mnuTrayZamknij.Click += new System.EventHandler(this.mnuTrayZamknij_Click);
            // 
            // mnuTree2
            // 
            this.mnuTree2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTree2Wyglad,
            this.toolStripMenuItem8,
            this.mnuTree2BlokDrop,
            this.toolStripMenuItem7,
            this.mnuTree2Odswiez});
            this.mnuTree2.Name = "mnuTree2";
            this.mnuTree2.Size = new System.Drawing.Size(235, 82);
            // 
            // mnuTree2Wyglad
            // 
            this.mnuTree2Wyglad.Image = global::Alnenia.Properties.Resources.zapisz;
            this.mnuTree2Wyglad.Name = "mnuTree2Wyglad";
            this.mnuTree2Wyglad.Size = new System.Drawing.Size(234, 22);
            this.mnuTree2Wyglad.Text = "Zapisz wygląd menu";
            this.mnuTree2Wyglad.Click += new System.EventHandler(this.mnuTree2Wyglad_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(231, 6);
            // 
            // mnuTree2BlokDrop
            // 
            this.mnuTree2BlokDrop.Name = "mnuTree2BlokDrop";
            this.mnuTree2BlokDrop.Size = new System.Drawing.Size(234, 22);
            this.mnuTree2BlokDrop.Text = "Blokuj Przeciągnij i Upuść";
            this.mnuTree2BlokDrop.Click += new System.EventHandler(this.mnuTree2BlokDrop_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(231, 6);
            // 
            // mnuTree2Odswiez
            // 
            this.mnuTree2Odswiez.Image = global::Alnenia.Properties.Resources.odswiez;
            this.mnuTree2Odswiez.Name = "mnuTree2Odswiez";
            this.mnuTree2Odswiez.Size = new System.Drawing.Size(234, 22);
            this.mnuTree2Odswiez.Text = "Odśwież";
            this.mnuTree2Odswiez.Click += new System.EventHandler(this.mnuTree2Odswiez_Click);
            // 
            // mnuHeader
            // 
            this.mnuHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHeadUkryj,
            this.mnuHeadWszystkie,
            this.toolStripMenuItem10,
            this.mnuHeadMenu});
            this.mnuHeader.Name = "mnuColHeader";
            this.mnuHeader.Size = new System.Drawing.Size(232, 76);
            // 
            // mnuHeadUkryj
            // 
            this.mnuHeadUkryj.Name = "mnuHeadUkryj";
            this.mnuHeadUkryj.Size = new System.Drawing.Size(231, 22);
            this.mnuHeadUkryj.Text = "Ukryj kolumnę";
            this.mnuHeadUkryj.Click += new System.EventHandler(this.mnuHeadUkryj_Click);
            // 
            // mnuHeadWszystkie
            // 
            this.mnuHeadWszystkie.Name = "mnuHeadWszystkie";
            this.mnuHeadWszystkie.Size = new System.Drawing.Size(231, 22);
            this.mnuHeadWszystkie.Text = "Pokaż wszystie kolumny";
            this.mnuHeadWszystkie.Click += new System.EventHandler(this.mnuHeadWszystkie_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(228, 6);
            // 
            // mnuHeadMenu
            // 
            this.mnuHeadMenu.Name = "mnuHeadMenu";
            this.mnuHeadMenu.Size = new System.Drawing.Size(231, 22);
            this.mnuHeadMenu.Text = "Wyświetlaj menu zmiany";
            this.mnuHeadMenu.Click += new System.EventHandler(this.mnuHeadMenu_Click);
            // 
            // karPLANER
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 527);
            this.Controls.Add(this.splitKar);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panTree);
            this.Controls.Add(this.mnuPlaner);
            this.Controls.Add(this.statusLinia);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuPlaner;
            this.Name = "karPLANER";
            this.Text = "Alnenia Planer";
            this.Load += new System.EventHandler(this.karPLANER_Load);
            this.Shown += new System.EventHandler(this.karPLANER_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.karPLANER_FormClosing);
            this.Resize += new System.EventHandler(this.karPLANER_Resize);
            this.mnuPlaner.ResumeLayout(false);
            this.mnuPlaner.PerformLayout();
            this.statusLinia.ResumeLayout(false);
            this.statusLinia.PerformLayout();
            this.panTree.ResumeLayout(false);
            this.splitKar.Panel1.ResumeLayout(false);
            this.splitKar.Panel1.PerformLayout();
            this.splitKar.Panel2.ResumeLayout(false);
            this.splitKar.Panel2.PerformLayout();
            this.splitKar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridZadania)).EndInit();
            this.toolPlaner.ResumeLayout(false);
            this.toolPlaner.PerformLayout();
            this.splitZadanie.Panel1.ResumeLayout(false);
            this.splitZadanie.Panel1.PerformLayout();
            this.splitZadanie.Panel2.ResumeLayout(false);
            this.splitZadanie.ResumeLayout(false);
            this.tblUwagi.ResumeLayout(false);
            this.tabUwagi.ResumeLayout(false);
            this.tabUwagi.PerformLayout();
            this.tabPliki.ResumeLayout(false);
            this.menuPlik.ResumeLayout(false);
            this.tabPowtorz.ResumeLayout(false);
            this.tabPowtorz.PerformLayout();
            this.panZadZapisz.ResumeLayout(false);
            this.panZadTop.ResumeLayout(false);
            this.panZadTop.PerformLayout();
            this.toolDokument.ResumeLayout(false);
            this.toolDokument.PerformLayout();
            this.mnuZadania.ResumeLayout(false);
            this.mnuTree.ResumeLayout(false);
            this.mnuTray.ResumeLayout(false);
            this.mnuTree2.ResumeLayout(false);
            this.mnuHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
