/*
 * Asks for the login and password of the current database connection, with the connection named in
 * the title and the stored login filled in. OK stores both in ParBaza, rebuilds ParBaza.BazaConStr
 * and closes the dialog with OK only if FunBaza.TestujPolaczenie returns true; otherwise the
 * dialog stays open. Anuluj closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// Login i hasło bieżącego połączenia; OK tylko wtedy, gdy baza danych się otwiera.
    /// </summary>
    public class dlgLogin : Form
    {
        private TextBox txtLogin;
        private TextBox txtHaslo;
        private Button butOK;
        private Button butAnuluj;

        public dlgLogin()
        {
            InitializeComponent();
            Text = "Logowanie do bazy: " + ParBaza.BazaPolaczenie;
            txtLogin.Text = ParBaza.BazaLogin;
        }

        private void InitializeComponent()
        {
            Label labLogin = new Label();
            Label labHaslo = new Label();
            this.txtLogin = new TextBox();
            this.txtHaslo = new TextBox();
            this.butOK = new Button();
            this.butAnuluj = new Button();
            this.SuspendLayout();
            labLogin.AutoSize = true;
            labLogin.Location = new System.Drawing.Point(12, 15);
            labLogin.Text = "Login";
            this.txtLogin.Location = new System.Drawing.Point(80, 12);
            this.txtLogin.Size = new System.Drawing.Size(200, 20);
            labHaslo.AutoSize = true;
            labHaslo.Location = new System.Drawing.Point(12, 45);
            labHaslo.Text = "Hasło";
            this.txtHaslo.Location = new System.Drawing.Point(80, 42);
            this.txtHaslo.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(200, 20);
            this.butOK.Location = new System.Drawing.Point(124, 78);
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butAnuluj.DialogResult = DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(205, 78);
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.Text = "Anuluj";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(294, 113);
            this.Controls.AddRange(new Control[] { labLogin, this.txtLogin, labHaslo, this.txtHaslo, this.butOK, this.butAnuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // The typed values are written to ParBaza before the test, so they stay there even
            // when the test fails.
            ParBaza.BazaLogin = txtLogin.Text;
            ParBaza.BazaHaslo = txtHaslo.Text;
            ParBaza.BazaConStr = FunBaza.UtworzParConStr(ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo);
            if (FunBaza.TestujPolaczenie(this, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, ParBaza.BazaLogin, ParBaza.BazaHaslo, false))
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
