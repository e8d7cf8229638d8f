/*
 * Shows the product name and version from Application, and ParProg.StronaProgram as a link that
 * opens that page through FunSys.WwwOtworz. OK is both the accept and the cancel button, so Enter
 * and Esc close the form.
 */
using System;
using System.Windows.Forms;

namespace Alnenia
{
    /// <summary>
    /// O programie: nazwa, wersja i strona internetowa programu.
    /// </summary>
    public class frmAbout : Form
    {
        private Label labNazwa;
        private Label labWersja;
        private LinkLabel linkStrona;
        private Button butOK;

        public frmAbout()
        {
            InitializeComponent();
            labNazwa.Text = Application.ProductName;
            labWersja.Text = "Wersja " + Application.ProductVersion;
            linkStrona.Text = ParProg.StronaProgram;
        }

        private void InitializeComponent()
        {
            this.labNazwa = new Label();
            this.labWersja = new Label();
            this.linkStrona = new LinkLabel();
            this.butOK = new Button();
            this.SuspendLayout();
            this.labNazwa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labNazwa.Location = new System.Drawing.Point(20, 20);
            this.labNazwa.Size = new System.Drawing.Size(300, 28);
            this.labWersja.Location = new System.Drawing.Point(20, 56);
            this.labWersja.Size = new System.Drawing.Size(300, 20);
            this.linkStrona.Location = new System.Drawing.Point(20, 80);
            this.linkStrona.Size = new System.Drawing.Size(300, 20);
            this.linkStrona.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkStrona_LinkClicked);
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(245, 112);
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "OK";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butOK;
            this.ClientSize = new System.Drawing.Size(340, 150);
            this.Controls.Add(this.labNazwa);
            this.Controls.Add(this.labWersja);
            this.Controls.Add(this.linkStrona);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "O programie";
            this.ResumeLayout(false);
        }

        private void linkStrona_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FunSys.WwwOtworz(ParProg.StronaProgram);
        }
    }
}
