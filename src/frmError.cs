/*
 * Shows an exception to the user: a readable Polish description for some recognised errors, the
 * exception's message and source, and a collapsible details area with extra text and the stack
 * trace. Load builds both text boxes once. The buttons then close the dialog, toggle the details
 * height, end the whole process, or open a new e-mail carrying both texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alnenia;



namespace Alnenia
{
    public class frmError : Form
    {
        /// <summary>
        /// Set once in the constructor and read by Load, which may replace ex_opis.
        /// </summary>
        private Exception ex_blad;
        private string ex_opis;
        private string ex_szczegoly;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butSzczegoly;
        private System.Windows.Forms.Label labopis;
        private System.Windows.Forms.TextBox txtopis;
        private System.Windows.Forms.Label labszczeg;
        private System.Windows.Forms.TextBox txtszczeg;
        private System.Windows.Forms.Button butWyslij;
        private System.Windows.Forms.Button butprzerwij;

        public frmError(Exception par_blad, string par_opis, string par_szczegoly)
        {
            InitializeComponent();

            ex_blad = par_blad;
            ex_opis = par_opis;
            ex_szczegoly = par_szczegoly;
        }

        private void frmError_Load(object sender, EventArgs e)
        {
            // Any failure while building the texts is swallowed so that the dialog still appears,
            // possibly with partial content.
            try
            {
                // Recognised database messages replace the caller's description; if both match,
                // the second one wins.
                if (ex_blad.ToString().IndexOf("A duplicate value cannot be inserted") >= 0)
                {
                    ex_opis = "Próba zapisania rekordu zawierającego zdublowane dane, np. zapisanie dokumentu z takim samym numerem rejestru lub dokumentu.";
                }
                if (ex_blad.ToString().IndexOf("The primary key value cannot be deleted because references") >= 0)
                {
                    ex_opis = "Próba usunięcia rekordu zawierającego dane występujące w innych tablicach. Usunięcie rekordu będzie możliwe tylko wtedy, gdy dane pochodzące z tego rekordu nie będą występować w innych tablicach bazy.";
                }

                // Source is compared as a string, so an exception without a Source (one never
                // thrown) is shown too.
                if (ex_blad.Source == "Interop.WIA")
                {
                    // IndexOf > 0 matches the code only after the first character of the message.
                    // A match replaces the description before the hint list is appended.
                    if (ex_blad.Message.IndexOf("0x80210015") > 0)
                    {
                        ex_opis = "\r\nBłąd dostępu do urządzenia (Skanera, aparatu, kamery itp)\r\n";
                    }

                    ex_opis += "\r\n\r\nPrzyczyną wystąpienia błędu mogą być następujące czynniki:\r\n";
                    ex_opis += "\r\n";
                    ex_opis += "1. Nie podłączenia żadnego urządzenia zgodnego z technolągią WIA\r\n";
                    ex_opis += "2. Jedno z podłączonych urządzeń jest niezgodne z technolągią WIA\r\n";
                    ex_opis += "3. System operacyjny jest starszy od Windows XP SP1";
                    ex_opis += "\r\n";
                }

                // Height 150 hides the details box, which starts at y 140; butSzczegoly_Click
                // expands the form to 300.
                this.Height = 150;
                if (ex_opis.Length > 0)
                {
                    // An empty description adds no blank line before the message.
                    txtopis.Text = ex_opis + "\r\n";
                }

                txtopis.Text = txtopis.Text + ex_blad.Message + "\r\n";
                txtopis.Text = txtopis.Text + ex_blad.Source;
                txtszczeg.Text = ex_szczegoly;

                if (ex_blad.StackTrace != null)
                {
                    txtszczeg.Text = txtszczeg.Text + "\r\n-----\r\n" + ex_blad.StackTrace;
                }
            }
            catch { }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void butSzczegoly_Click(object sender, EventArgs e)
        {
            // 160 lies between the collapsed height of 150 and the expanded height of 300, so it
            // tells which state the form is in.
            if (this.Height < 160)
            {
                this.Height = 300;
                butSzczegoly.Text = "< Szczegóły";
            }
            else
            {
                this.Height = 150;
                butSzczegoly.Text = "Szczegóły >";
            }
        }

        private void butprzerwij_Click(object sender, EventArgs e)
        {
            // Ends the process at once with exit code -1, without closing the other forms
            // normally.
            Environment.Exit(-1);
        }

        private void butWyslij_Click(object sender, EventArgs e)
        {
            // The subject carries the product name and version; the body joins the description
            // with the details, which the user may have edited.
            string program = Application.ProductName + " " + Application.ProductVersion;

            FunSys.EMailOtworzNowy("support@vendor.example", "Błąd programu " + program, this.txtopis.Text + "\r\n" + this.txtszczeg.Text,new string[] { });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.butOK = new System.Windows.Forms.Button();
			this.butSzczegoly = new System.Windows.Forms.Button();
			this.labopis = new System.Windows.Forms.Label();
			this.txtopis = new System.Windows.Forms.TextBox();
			this.labszczeg = new System.Windows.Forms.Label();
			this.txtszczeg = new System.Windows.Forms.TextBox();
			this.butWyslij = new System.Windows.Forms.Button();
			this.butprzerwij = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(397, 26);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 0;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butSzczegoly
			// 
			this.butSzczegoly.Location = new System.Drawing.Point(397, 78);
			this.butSzczegoly.Name = "butSzczegoly";
			this.butSzczegoly.Size = new System.Drawing.Size(75, 23);
			this.butSzczegoly.TabIndex = 1;
			this.butSzczegoly.Text = "Szczegóły >";
			this.butSzczegoly.UseVisualStyleBackColor = true;
			this.butSzczegoly.Click += new System.EventHandler(this.butSzczegoly_Click);
			// 
			// labopis
			// 
			this.labopis.AutoSize = true;
			this.labopis.Location = new System.Drawing.Point(18, 10);
			this.labopis.Name = "labopis";
			this.labopis.Size = new System.Drawing.Size(121, 13);
			this.labopis.TabIndex = 2;
			this.labopis.Text = "Wystąpił błąd programu";
			// 
			// txtopis
			// 
			this.txtopis.BackColor = System.Drawing.SystemColors.Window;
			this.txtopis.Location = new System.Drawing.Point(21, 26);
			this.txtopis.Multiline = true;
			this.txtopis.Name = "txtopis";
			this.txtopis.ReadOnly = true;
			this.txtopis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtopis.Size = new System.Drawing.Size(360, 75);
			this.txtopis.TabIndex = 3;
			// 
			// labszczeg
			// 
			this.labszczeg.AutoSize = true;
			this.labszczeg.Location = new System.Drawing.Point(18, 124);
			this.labszczeg.Name = "labszczeg";
			this.labszczeg.Size = new System.Drawing.Size(324, 13);
			this.labszczeg.TabIndex = 4;
			this.labszczeg.Text = "Szczegóły błędu (dopisz okoliczności wystąpienia błędu i wyślij go)";
			// 
			// txtszczeg
			// 
			this.txtszczeg.Location = new System.Drawing.Point(21, 140);
			this.txtszczeg.Multiline = true;
			this.txtszczeg.Name = "txtszczeg";
			this.txtszczeg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtszczeg.Size = new System.Drawing.Size(360, 109);
			this.txtszczeg.TabIndex = 5;
			// 
			// butWyslij
			// 
			this.butWyslij.Location = new System.Drawing.Point(397, 226);
			this.butWyslij.Name = "butWyslij";
			this.butWyslij.Size = new System.Drawing.Size(75, 23);
			this.butWyslij.TabIndex = 6;
			this.butWyslij.Text = "Wyślij";
			this.butWyslij.UseVisualStyleBackColor = true;
			this.butWyslij.Click += new System.EventHandler(this.butWyslij_Click);
			// 
			// butprzerwij
			// 
			this.butprzerwij.Location = new System.Drawing.Point(397, 138);
			this.butprzerwij.Name = "butprzerwij";
			this.butprzerwij.Size = new System.Drawing.Size(75, 23);
			this.butprzerwij.TabIndex = 7;
			this.butprzerwij.Text = "Przerwij";
			this.butprzerwij.UseVisualStyleBackColor = true;
			this.butprzerwij.Click += new System.EventHandler(this.butprzerwij_Click);
			// 
			// frmError
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 271);
			this.Controls.Add(this.butprzerwij);
			this.Controls.Add(this.butWyslij);
			this.Controls.Add(this.txtszczeg);
			this.Controls.Add(this.labszczeg);
			this.Controls.Add(this.txtopis);
			this.Controls.Add(this.labopis);
			this.Controls.Add(this.butSzczegoly);
			this.Controls.Add(this.butOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmError";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Błąd programu";
			this.Load += new System.EventHandler(this.frmError_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
