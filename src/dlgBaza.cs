/*
 * A dialog that lists database connections saved in the registry under Bazy, shows the selected
 * one in the edit fields, and saves, deletes or creates databases from them. Zapisz writes the
 * fields through FunReg; the create and connect buttons both call it first, and a successful
 * connect puts the name and password into ParBaza and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// Połączenia z bazami danych zapisane w rejestrze: wybór, definicja, utworzenie bazy i połączenie.
    /// </summary>
    public class dlgBaza : Form
    {
        private ListBox lstPolaczenia;
        private TextBox txtNazwa;
        private ComboBox cmbRodzaj;
        private TextBox txtLokalizacja;
        private Button butFolder;
        private TextBox txtBaza;
        private TextBox txtLogin;
        private TextBox txtHaslo;
        private ProgressBar pbar;
        private Button butUtworz;
        private Button butUsun;
        private Button butOK;
        private Button butAnuluj;

        public dlgBaza()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the label to Controls at once, so labels enter the form before the AddRange of the
        /// other controls.
        /// </summary>
        private Label Etykieta(string par_tekst, int par_x, int par_y)
        {
            Label lab = new Label();
            lab.AutoSize = true;
            lab.Location = new System.Drawing.Point(par_x, par_y);
            lab.Text = par_tekst;
            Controls.Add(lab);
            return lab;
        }

        private void InitializeComponent()
        {
            this.lstPolaczenia = new ListBox();
            this.txtNazwa = new TextBox();
            this.cmbRodzaj = new ComboBox();
            this.txtLokalizacja = new TextBox();
            this.butFolder = new Button();
            this.txtBaza = new TextBox();
            this.txtLogin = new TextBox();
            this.txtHaslo = new TextBox();
            this.pbar = new ProgressBar();
            this.butUtworz = new Button();
            this.butUsun = new Button();
            this.butOK = new Button();
            this.butAnuluj = new Button();
            this.SuspendLayout();
            Etykieta("Połączenia", 12, 9);
            this.lstPolaczenia.Location = new System.Drawing.Point(12, 28);
            this.lstPolaczenia.Size = new System.Drawing.Size(160, 264);
            this.lstPolaczenia.SelectedIndexChanged += new EventHandler(this.lstPolaczenia_SelectedIndexChanged);
            Etykieta("Nazwa połączenia", 188, 9);
            this.txtNazwa.Location = new System.Drawing.Point(191, 28);
            this.txtNazwa.Size = new System.Drawing.Size(300, 20);
            Etykieta("Rodzaj bazy", 188, 55);
            this.cmbRodzaj.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRodzaj.Items.AddRange(new object[] { "sdf - plik bazy danych", "svr - baza na serwerze SQL" });
            this.cmbRodzaj.Location = new System.Drawing.Point(191, 74);
            this.cmbRodzaj.Size = new System.Drawing.Size(300, 21);
            Etykieta("Folder pliku bazy (sdf) lub serwer SQL (svr)", 188, 101);
            this.txtLokalizacja.Location = new System.Drawing.Point(191, 120);
            this.txtLokalizacja.Size = new System.Drawing.Size(266, 20);
            this.butFolder.Location = new System.Drawing.Point(463, 118);
            this.butFolder.Size = new System.Drawing.Size(28, 23);
            this.butFolder.Text = "...";
            this.butFolder.Click += new EventHandler(this.butFolder_Click);
            Etykieta("Nazwa bazy danych (pliku bazy)", 188, 147);
            this.txtBaza.Location = new System.Drawing.Point(191, 166);
            this.txtBaza.Size = new System.Drawing.Size(300, 20);
            Etykieta("Login", 188, 193);
            this.txtLogin.Location = new System.Drawing.Point(191, 212);
            this.txtLogin.Size = new System.Drawing.Size(145, 20);
            Etykieta("Hasło", 343, 193);
            this.txtHaslo.Location = new System.Drawing.Point(346, 212);
            this.txtHaslo.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(145, 20);
            this.pbar.Location = new System.Drawing.Point(191, 246);
            this.pbar.Size = new System.Drawing.Size(300, 16);
            this.butUtworz.Location = new System.Drawing.Point(191, 269);
            this.butUtworz.Size = new System.Drawing.Size(145, 23);
            this.butUtworz.Text = "Utwórz nową bazę";
            this.butUtworz.Click += new EventHandler(this.butUtworz_Click);
            this.butUsun.Location = new System.Drawing.Point(346, 269);
            this.butUsun.Size = new System.Drawing.Size(145, 23);
            this.butUsun.Text = "Usuń połączenie";
            this.butUsun.Click += new EventHandler(this.butUsun_Click);
            this.butOK.Location = new System.Drawing.Point(335, 310);
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "Połącz";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butAnuluj.DialogResult = DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(416, 310);
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.Text = "Anuluj";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(506, 345);
            this.Controls.AddRange(new Control[] { this.lstPolaczenia, this.txtNazwa, this.cmbRodzaj, this.txtLokalizacja, this.butFolder, this.txtBaza,
                                                   this.txtLogin, this.txtHaslo, this.pbar, this.butUtworz, this.butUsun, this.butOK, this.butAnuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgBaza";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Baza danych";
            this.Load += new EventHandler(this.dlgBaza_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private string Rodzaj
        {
            // Any index other than 1, including -1 for no selection, maps to sdf.
            get { return cmbRodzaj.SelectedIndex == 1 ? "svr" : "sdf"; }
        }

        private void dlgBaza_Load(object sender, EventArgs e)
        {
            // Setting the list selection raises SelectedIndexChanged, which fills the fields from
            // the registry; a name that is not in the list leaves them empty.
            cmbRodzaj.SelectedIndex = 0;
            OdswiezListe();
            lstPolaczenia.SelectedItem = ParBaza.BazaPolaczenie;
        }

        private void OdswiezListe()
        {
            string[] nazwy;
            FunReg.ProgKeyEnum("Bazy", out nazwy);
            lstPolaczenia.Items.Clear();
            // ProgKeyEnum gives null rather than an empty array when no connections exist;
            // clearing the list also drops its selection.
            if (nazwy != null) lstPolaczenia.Items.AddRange(nazwy);
        }

        private void lstPolaczenia_SelectedIndexChanged(object sender, EventArgs e)
        {
            string rodzaj = "", loka = "", baza = "", login = "", haslo = "";
            // Fields are filled only when the connection key holds a Rodzaj value; otherwise they
            // keep what was typed.
            if (lstPolaczenia.SelectedItem != null &&
                FunReg.BaseKeyReadLogin(lstPolaczenia.SelectedItem.ToString(), ref rodzaj, ref loka, ref baza, ref login, ref haslo))
            {
                txtNazwa.Text = lstPolaczenia.SelectedItem.ToString();
                cmbRodzaj.SelectedIndex = rodzaj == "svr" ? 1 : 0;
                txtLokalizacja.Text = loka;
                txtBaza.Text = baza;
                txtLogin.Text = login;
                txtHaslo.Text = haslo;
            }
        }

        // zapis połączenia w rejestrze pod kluczem, który odczytuje FunReg.BaseKeyReadLogin
        private bool Zapisz()
        {
            // Name, location and database are required and stored trimmed, so "  Biuro " is saved
            // under Bazy\Biuro; login and password may be empty, and saving under an existing name
            // overwrites its values.
            if (txtNazwa.Text.Trim().Length == 0 || txtLokalizacja.Text.Trim().Length == 0 || txtBaza.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Podaj nazwę połączenia, folder lub serwer oraz nazwę bazy danych.", "Brak wymaganych danych",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            string klucz = "Bazy\\" + txtNazwa.Text.Trim();
            FunReg.ProgSubKeySave(klucz, "Rodzaj", Rodzaj);
            FunReg.ProgSubKeySave(klucz, "Lokalizacja", txtLokalizacja.Text.Trim());
            FunReg.ProgSubKeySave(klucz, "Baza", txtBaza.Text.Trim());
            FunReg.ProgSubKeySave(klucz, "Login", txtLogin.Text);
            FunReg.ProgSubKeySave(klucz, "Haslo", txtHaslo.Text);
            OdswiezListe();
            return true;
        }

        private void butFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = txtLokalizacja.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK) txtLokalizacja.Text = dlg.SelectedPath;
            }
        }

        private void butUtworz_Click(object sender, EventArgs e)
        {
            if (!Zapisz()) return;
            string opis;
            // DaneStart runs only if BazaUtworz succeeds, so opis describes whichever call failed;
            // an empty opis shows no message.
            if (FunBaza.BazaUtworz(Rodzaj, txtLokalizacja.Text.Trim(), txtBaza.Text.Trim(), txtLogin.Text, txtHaslo.Text, pbar, out opis) &&
                FunBaza.DaneStart(Rodzaj, txtLokalizacja.Text.Trim(), txtBaza.Text.Trim(), txtLogin.Text, txtHaslo.Text, pbar, out opis))
            {
                MessageBox.Show(this, "Baza danych: " + txtBaza.Text.Trim() + " została utworzona.", "Baza danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (opis.Length > 0)
            {
                MessageBox.Show(this, opis, "Błąd tworzenia bazy danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void butUsun_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selected connection.
            if (lstPolaczenia.SelectedItem == null) return;
            string nazwa = lstPolaczenia.SelectedItem.ToString();
            if (MessageBox.Show(this, "Usunąć połączenie: " + nazwa + "? Baza danych pozostanie bez zmian.", "Połączenia",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                FunReg.ProgSubKeyDelete("Bazy\\" + nazwa);
                OdswiezListe();
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (!Zapisz()) return;
            // The trimmed name matches the registry key Zapisz has just written.
            ParBaza.BazaPolaczenie = txtNazwa.Text.Trim();
            ParBaza.BazaHaslo = txtHaslo.Text;
            // Setting DialogResult closes the modal dialog; the cancel button closes it through
            // its own DialogResult.
            DialogResult = DialogResult.OK;
        }
    }
}
