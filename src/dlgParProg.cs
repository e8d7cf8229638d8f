/*
 * Edits the program's startup, window and update settings. On Load it fills the controls from
 * ParProg and from values read through FunReg. Zapisz, called by both OK and Apply, writes every
 * setting back, resizes the owner window, updates the Windows Run entry and finally reloads
 * ParProg. PopulateCombo must be called before saving, because Zapisz casts the topic and status
 * selections to CmbItmNumVal. After saving, and from the update button, the dialog drives the
 * owner form, which it casts to karPLANER.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Alnenia
{
	public class dlgParProg : Form
	{
		private IContainer components;
		private TabControl tblParametry;
		private TabPage tabPoczatkowe;
		private Button butAnuluj;
		private Button butOk;
		private GroupBox groupBox2;
		private CheckBox cbMenuOstatnie;
		private ComboBox cmbStatus;
		private Label label3;
		private Label label2;
		private ComboBox cmbTemat;
		private CheckBox cbOknoPolozenie;
		private ComboBox cmbOknoProgramu;
		private Label label11;
		private Button butZastosuj;
		private Label label12;
		private Button butSprawdz;
		private CheckBox cbAuto;
		private TextBox txtDataAkt;
		private Label labelDataakt;
		private ComboBox cmbDni;
		private TabPage tabAplikacja;
		private CheckBox cbOknoZamTray;
		private CheckBox cbOknoMinTray;
		private CheckBox cbStatusLinia;
		private CheckBox cbAutoStart;
		private string start_tag;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tblParametry = new TabControl();
			this.tabPoczatkowe = new TabPage();
			this.cbOknoPolozenie = new CheckBox();
			this.cmbOknoProgramu = new ComboBox();
			this.label11 = new Label();
			this.groupBox2 = new GroupBox();
			this.cbMenuOstatnie = new CheckBox();
			this.cmbStatus = new ComboBox();
			this.label3 = new Label();
			this.label2 = new Label();
			this.cmbTemat = new ComboBox();
			this.tabAplikacja = new TabPage();
			this.cbAutoStart = new CheckBox();
			this.label12 = new Label();
			this.cbStatusLinia = new CheckBox();
			this.cbOknoZamTray = new CheckBox();
			this.cbOknoMinTray = new CheckBox();
			this.cbAuto = new CheckBox();
			this.txtDataAkt = new TextBox();
			this.labelDataakt = new Label();
			this.cmbDni = new ComboBox();
			this.butSprawdz = new Button();
			this.butAnuluj = new Button();
			this.butOk = new Button();
			this.butZastosuj = new Button();
			this.tblParametry.SuspendLayout();
			this.tabPoczatkowe.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabAplikacja.SuspendLayout();
			this.SuspendLayout();
			this.tblParametry.Controls.Add(this.tabPoczatkowe);
			this.tblParametry.Controls.Add(this.tabAplikacja);
			this.tblParametry.Location = new Point(16, 20);
			this.tblParametry.Name = "tblParametry";
			this.tblParametry.SelectedIndex = 0;
			this.tblParametry.Size = new Size(450, 368);
			this.tblParametry.TabIndex = 0;
			this.tabPoczatkowe.Controls.Add(this.cbOknoPolozenie);
			this.tabPoczatkowe.Controls.Add(this.cmbOknoProgramu);
			this.tabPoczatkowe.Controls.Add(this.label11);
			this.tabPoczatkowe.Controls.Add(this.groupBox2);
			this.tabPoczatkowe.Location = new Point(4, 22);
			this.tabPoczatkowe.Name = "tabPoczatkowe";
			this.tabPoczatkowe.Padding = new Padding(3);
			this.tabPoczatkowe.Size = new Size(442, 342);
			this.tabPoczatkowe.TabIndex = 1;
			this.tabPoczatkowe.Text = "Początkowe";
			this.tabPoczatkowe.UseVisualStyleBackColor = true;
			this.cbOknoPolozenie.AutoSize = true;
			this.cbOknoPolozenie.Location = new Point(213, 75);
			this.cbOknoPolozenie.Name = "cbOknoPolozenie";
			this.cbOknoPolozenie.Size = new Size(199, 17);
			this.cbOknoPolozenie.TabIndex = 43;
			this.cbOknoPolozenie.Text = "Zapamiętaj aktualne położenie okna";
			this.cbOknoPolozenie.UseVisualStyleBackColor = true;
			this.cmbOknoProgramu.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbOknoProgramu.FormattingEnabled = true;
			this.cmbOknoProgramu.Items.AddRange(new object[]{
				"maksymalny",
				"720x480px",
				"800x600px",
				"1024x768px",
				"1366x768px",
				"1280x1024px",
				"1400x1050px",
				"1600x1024px",
				"aktualny rozmar okna"});
			this.cmbOknoProgramu.Location = new Point(213, 37);
			this.cmbOknoProgramu.Name = "cmbOknoProgramu";
			this.cmbOknoProgramu.Size = new Size(192, 21);
			this.cmbOknoProgramu.TabIndex = 42;
			this.label11.AutoSize = true;
			this.label11.Location = new Point(29, 40);
			this.label11.Name = "label11";
			this.label11.Size = new Size(178, 13);
			this.label11.TabIndex = 41;
			this.label11.Text = "Początkowy rozmiar okna programu:";
			this.groupBox2.Controls.Add(this.cbMenuOstatnie);
			this.groupBox2.Controls.Add(this.cmbStatus);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.cmbTemat);
			this.groupBox2.Location = new Point(21, 132);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(401, 132);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Po uruchomieniu programu ustaw";
			this.cbMenuOstatnie.AutoSize = true;
			this.cbMenuOstatnie.Location = new Point(22, 100);
			this.cbMenuOstatnie.Name = "cbMenuOstatnie";
			this.cbMenuOstatnie.Size = new Size(365, 17);
			this.cbMenuOstatnie.TabIndex = 4;
			this.cbMenuOstatnie.Text = "Zapamiętaj i stosuj ostatnie ustawienia zapisane przy wyjściu z programu";
			this.cbMenuOstatnie.UseVisualStyleBackColor = true;
			this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbStatus.FormattingEnabled = true;
			this.cmbStatus.Location = new Point(66, 61);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new Size(318, 21);
			this.cmbStatus.TabIndex = 3;
			this.label3.AutoSize = true;
			this.label3.Location = new Point(19, 64);
			this.label3.Name = "label3";
			this.label3.Size = new Size(40, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Status:";
			this.label2.AutoSize = true;
			this.label2.Location = new Point(19, 33);
			this.label2.Name = "label2";
			this.label2.Size = new Size(40, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Temat:";
			this.cmbTemat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbTemat.FormattingEnabled = true;
			this.cmbTemat.Location = new Point(66, 30);
			this.cmbTemat.Name = "cmbTemat";
			this.cmbTemat.Size = new Size(318, 21);
			this.cmbTemat.TabIndex = 0;
			this.tabAplikacja.Controls.Add(this.cbAutoStart);
			this.tabAplikacja.Controls.Add(this.label12);
			this.tabAplikacja.Controls.Add(this.cbStatusLinia);
			this.tabAplikacja.Controls.Add(this.cbOknoZamTray);
			this.tabAplikacja.Controls.Add(this.cbOknoMinTray);
			this.tabAplikacja.Controls.Add(this.cbAuto);
			this.tabAplikacja.Controls.Add(this.txtDataAkt);
			this.tabAplikacja.Controls.Add(this.labelDataakt);
			this.tabAplikacja.Controls.Add(this.cmbDni);
			this.tabAplikacja.Controls.Add(this.butSprawdz);
			this.tabAplikacja.Location = new Point(4, 22);
			this.tabAplikacja.Name = "tabAplikacja";
			this.tabAplikacja.Padding = new Padding(3);
			this.tabAplikacja.Size = new Size(442, 342);
			this.tabAplikacja.TabIndex = 6;
			this.tabAplikacja.Text = "Aplikacja";
			this.tabAplikacja.UseVisualStyleBackColor = true;
			this.cbAutoStart.AutoSize = true;
			this.cbAutoStart.Location = new Point(33, 27);
			this.cbAutoStart.Name = "cbAutoStart";
			this.cbAutoStart.Size = new Size(213, 17);
			this.cbAutoStart.TabIndex = 52;
			this.cbAutoStart.Text = "Uruchom przy starcie systemu Windows";
			this.cbAutoStart.UseVisualStyleBackColor = true;
			this.label12.AutoSize = true;
			this.label12.Location = new Point(323, 168);
			this.label12.Name = "label12";
			this.label12.Size = new Size(21, 13);
			this.label12.TabIndex = 48;
			this.label12.Text = "dni";
			this.cbStatusLinia.AutoSize = true;
			this.cbStatusLinia.Location = new Point(33, 108);
			this.cbStatusLinia.Name = "cbStatusLinia";
			this.cbStatusLinia.Size = new Size(114, 17);
			this.cbStatusLinia.TabIndex = 6;
			this.cbStatusLinia.Text = "Pokaż linię statusu";
			this.cbStatusLinia.UseVisualStyleBackColor = true;
			this.cbOknoZamTray.AutoSize = true;
			this.cbOknoZamTray.Location = new Point(33, 73);
			this.cbOknoZamTray.Name = "cbOknoZamTray";
			this.cbOknoZamTray.Size = new Size(278, 17);
			this.cbOknoZamTray.TabIndex = 1;
			this.cbOknoZamTray.Text = "Nie zamykaj przyciskiem [x] - minimalizuj do zasobnika";
			this.cbOknoZamTray.UseVisualStyleBackColor = true;
			this.cbOknoMinTray.AutoSize = true;
			this.cbOknoMinTray.Location = new Point(33, 50);
			this.cbOknoMinTray.Name = "cbOknoMinTray";
			this.cbOknoMinTray.Size = new Size(142, 17);
			this.cbOknoMinTray.TabIndex = 0;
			this.cbOknoMinTray.Text = "Minimalizuj do zasobnika";
			this.cbOknoMinTray.UseVisualStyleBackColor = true;
			this.cbAuto.AutoSize = true;
			this.cbAuto.Location = new Point(33, 167);
			this.cbAuto.Name = "cbAuto";
			this.cbAuto.Size = new Size(232, 17);
			this.cbAuto.TabIndex = 46;
			this.cbAuto.Text = "Sprawdzaj czy są dostępne aktualizacje co:";
			this.cbAuto.UseVisualStyleBackColor = true;
			this.cbAuto.CheckedChanged += new System.EventHandler(this.cbAuto_CheckedChanged);
			this.txtDataAkt.Location = new Point(165, 199);
			this.txtDataAkt.Name = "txtDataAkt";
			this.txtDataAkt.ReadOnly = true;
			this.txtDataAkt.Size = new Size(100, 20);
			this.txtDataAkt.TabIndex = 50;
			this.labelDataakt.AutoSize = true;
			this.labelDataakt.Location = new Point(30, 202);
			this.labelDataakt.Name = "labelDataakt";
			this.labelDataakt.Size = new Size(130, 13);
			this.labelDataakt.TabIndex = 49;
			this.labelDataakt.Text = "Data ostatniej aktualizacji:";
			this.cmbDni.FormattingEnabled = true;
			this.cmbDni.Items.AddRange(new object[]{
				"7",
				"14",
				"30",
				"60"});
			this.cmbDni.Location = new Point(271, 165);
			this.cmbDni.Name = "cmbDni";
			this.cmbDni.Size = new Size(46, 21);
			this.cmbDni.TabIndex = 47;
			this.butSprawdz.Location = new Point(271, 197);
			this.butSprawdz.Name = "butSprawdz";
			this.butSprawdz.Size = new Size(100, 23);
			this.butSprawdz.TabIndex = 51;
			this.butSprawdz.Text = "Aktualizuj teraz";
			this.butSprawdz.UseVisualStyleBackColor = true;
			this.butSprawdz.Click += new System.EventHandler(this.butSprawdz_Click);
			this.butAnuluj.DialogResult = DialogResult.Cancel;
			this.butAnuluj.Location = new Point(391, 400);
			this.butAnuluj.Name = "butAnuluj";
			this.butAnuluj.Size = new Size(75, 23);
			this.butAnuluj.TabIndex = 29;
			this.butAnuluj.Text = "Anuluj";
			this.butAnuluj.UseVisualStyleBackColor = true;
			this.butOk.Location = new Point(310, 400);
			this.butOk.Name = "butOk";
			this.butOk.Size = new Size(75, 23);
			this.butOk.TabIndex = 28;
			this.butOk.Text = "OK";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			this.butZastosuj.Location = new Point(229, 400);
			this.butZastosuj.Name = "butZastosuj";
			this.butZastosuj.Size = new Size(75, 23);
			this.butZastosuj.TabIndex = 30;
			this.butZastosuj.Text = "Zastosuj";
			this.butZastosuj.UseVisualStyleBackColor = true;
			this.butZastosuj.Click += new System.EventHandler(this.butZastosuj_Click);
			base.AcceptButton = this.butOk;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.butAnuluj;
			base.ClientSize = new Size(483, 435);
			base.Controls.Add(this.butZastosuj);
			base.Controls.Add(this.butAnuluj);
			base.Controls.Add(this.butOk);
			base.Controls.Add(this.tblParametry);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "dlgParProg";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Parametry programu";
			base.Load += new System.EventHandler(this.dlgParProg_Load);
			base.Shown += new System.EventHandler(this.dlgParProg_Shown);
			this.tblParametry.ResumeLayout(false);
			this.tabPoczatkowe.ResumeLayout(false);
			this.tabPoczatkowe.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabAplikacja.ResumeLayout(false);
			this.tabAplikacja.PerformLayout();
			this.ResumeLayout(false);
		}

		public dlgParProg(string par_tag)
		{
			InitializeComponent();
			start_tag = par_tag;
		}

		/// <summary>
		/// Copies saved values into the controls. The interval box is disabled unless the stored
		/// auto-update flag is exactly "1", so it starts out matching cbAuto.
		/// </summary>
		private void dlgParProg_Load(object sender, EventArgs e)
		{
			cmbOknoProgramu.Text = ParProg.OknoProgramu;
			// Saved coordinates of 0,0 mean no stored position, so the box is ticked if either
			// coordinate is positive; for example X=0, Y=120 ticks it.
			if ((ParProg.OknoStartX > 0) | (ParProg.OknoStartY > 0)) {
				cbOknoPolozenie.Checked = true;
			}
			string tmp = FunReg.ProgKeyRead("Aktualizacja auto", "");
			if (tmp == "1") {
				cbAuto.Checked = true;
			}
			else {
				cmbDni.Enabled = false;
			}
			cmbDni.Text = FunReg.ProgKeyRead("Aktualizacja co dni", "");
			txtDataAkt.Text = ParProg.AktualizacjaData.ToShortDateString() + " " + ParProg.AktualizacjaData.ToShortTimeString();
			tmp = ReadStartup();
			// Ticked only when the Run value for this product equals the current executable path
			// exactly; an entry pointing at another copy leaves it clear.
			if (tmp == Application.ExecutablePath) cbAutoStart.Checked = true;

			cbOknoMinTray.Checked = ParProg.OknoMinTray;
			cbOknoZamTray.Checked = ParProg.OknoZamTray;
			cbStatusLinia.Checked = ParProg.WidokStatusLinia;
		}

		private void dlgParProg_Shown(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Builds sort options whose Value is a field list string; the "(brak)" entry has an empty
		/// value.
		/// </summary>
		private void PopulateCmbOrder(ComboBox cmb)
		{
			ArrayList list = new ArrayList();
			list.Add(new CmbItmStrVal("(brak)", "", ""));
			list.Add(new CmbItmStrVal("Zadania terminowe, dni do terminu < nn dni", "znacz_sort, dni_do", ""));
			list.Add(new CmbItmStrVal("Zadania wg nazw statusów", "s__nazwa", ""));
			list.Add(new CmbItmStrVal("Zadania wg kolejności statusów", "s__kolejnosc", ""));
			list.Add(new CmbItmStrVal("Zadania wg nazw tematów", "t__nazwa", ""));
			list.Add(new CmbItmStrVal("Zadania wg kolejności tematów", "t__kolejnosc", ""));
			list.Add(new CmbItmStrVal("Zadania wg nazw zadań", "z.nazwa", ""));
			cmb.DataSource = list;
			cmb.DisplayMember = "Display";
			cmb.ValueMember = "Value";
		}

		/// <summary>
		/// Shows the main form's topic and status lists. Each combo gets its own BindingContext so
		/// that changing the selection here does not move the current item of the combos it shares
		/// a data source with.
		/// </summary>
		public void PopulateCombo(ComboBox cmb_temat, ComboBox cmb_status)
		{
			cmbTemat.DataSource = cmb_temat.DataSource;
			cmbTemat.BindingContext = new BindingContext();
			cmbTemat.DisplayMember = "Display";
			cmbTemat.ValueMember = "Value";
			cmbStatus.DataSource = cmb_status.DataSource;
			cmbStatus.BindingContext = new BindingContext();
			cmbStatus.DisplayMember = "Display";
			cmbStatus.ValueMember = "Value";
			string keyname = "Menu użytkownika";
			string start = FunReg.ProgSubKeyRead(keyname, "Start", "");
			string filtr = FunReg.ProgSubKeyRead(keyname, "Filtr", "");
			string ostatnie = FunReg.ProgSubKeyRead(keyname, "Ustaw ostatnie", "");
			if (ostatnie == "1")
			{
				cbMenuOstatnie.Checked = true;
			}
			else
			{
				cbMenuOstatnie.Checked = false;
			}
			// "Start" is stored as "tm" plus a topic value and "Filtr" as "st" plus a status
			// value; the two-letter prefix is checked and stripped, so "tm12" selects the item
			// whose value is "12".
			if (start.Length > 0 && start.Substring(0, 2) == "tm")
			{
				FunBaza.ComboBoxSetValue(cmbTemat, start.Substring(2));
			}
			if (filtr.Length > 0 && filtr.Substring(0, 2) == "st")
			{
				FunBaza.ComboBoxSetValue(cmbStatus, filtr.Substring(2));
			}
		}

		private void butOk_Click(object sender, EventArgs e)
		{
			Zapisz();
			karPLANER owner = (karPLANER)Owner;
			owner.OdswiezWidok();
			Close();
		}

		private void butZastosuj_Click(object sender, EventArgs e)
		{
			Zapisz();
			karPLANER owner = (karPLANER)Owner;
			owner.OdswiezWidok();
		}

		/// <summary>
		/// Booleans are stored as "1" or "0" through Convert.ToInt16. A negative topic or status
		/// value, or no status selected, saves an empty string; topic 5 saves "tm5".
		/// ParProg.OdczytUser runs last so it rereads the values written just before it.
		/// </summary>
		private void Zapisz()
		{
			FunReg.ProgKeySave("Aktualizacja auto", Convert.ToInt16(cbAuto.Checked).ToString());
			FunReg.ProgKeySave("Aktualizacja co dni", cmbDni.Text);
			UstawOkno();
			string keyname = "Menu użytkownika";
			string start = "";
			CmbItmNumVal selectedItem = (CmbItmNumVal)cmbTemat.SelectedItem;
			if (selectedItem.Value >= 0)
			{
				start = "tm" + selectedItem.Value.ToString();
			}
			FunReg.ProgSubKeySave(keyname, "Start", start);
			string filtr = "";
			selectedItem = (CmbItmNumVal)cmbStatus.SelectedItem;
			if (selectedItem != null && selectedItem.Value >= 0)
			{
				filtr = "st" + selectedItem.Value.ToString();
			}
			FunReg.ProgSubKeySave(keyname, "Filtr", filtr);
			FunReg.ProgSubKeySave(keyname, "Ustaw ostatnie", Convert.ToInt16(cbMenuOstatnie.Checked).ToString());
			FunReg.ProgKeySave("Okno min zasobnik", Convert.ToInt16(cbOknoMinTray.Checked).ToString());
			FunReg.ProgKeySave("Okno zam zasobnik", Convert.ToInt16(cbOknoZamTray.Checked).ToString());
			FunReg.ProgSubKeySave("Widok", "Linia statusu", Convert.ToInt16(cbStatusLinia.Checked).ToString());
			RegisterInStartup(cbAutoStart.Checked);
			ParProg.OdczytUser();
		}

		/// <summary>
		/// Adds or removes a value named after the product under the current user's Run key. Any
		/// exception, for example from deleting a value that does not exist, is caught and ignored.
		/// </summary>
		private void RegisterInStartup(bool isChecked)
        {
			using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true))
            {
                try
                {
                    if (isChecked)
                        registryKey.SetValue(Application.ProductName, Application.ExecutablePath);
                    else
                        registryKey.DeleteValue(Application.ProductName);
                }
                catch { }
            }
        }

		/// <summary>
		/// Returns an empty string when no Run value exists for the product.
		/// </summary>
		private string ReadStartup()
        {
			using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run"))
                return registryKey.GetValue(Application.ProductName, "").ToString();
        }

		/// <summary>
		/// Applies the chosen size to the owner, falling back to an open form named "mdiMenu". If
		/// neither is found it returns before saving anything.
		/// </summary>
		private void UstawOkno()
		{
			Form owner = Owner;
			if (owner == null)
            {
				foreach (Form Forma in Application.OpenForms)
				{
					if (Forma.Name == "mdiMenu")
					{
						owner = Forma;
					}
				}
				if (owner == null)
				{
					return;
				}
			}
			// Options are matched by substring in this order. "aktualny rozmar okna" matches none
			// of them, so the window's current state and size are kept.
			if (cmbOknoProgramu.Text.IndexOf("maksymalny") >= 0)
			{
				owner.WindowState = FormWindowState.Maximized;
			}
			else if (cmbOknoProgramu.Text.IndexOf("720x480") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(720, 480);
			}
			else if (cmbOknoProgramu.Text.IndexOf("800x600") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(800, 600);
			}
			else if (cmbOknoProgramu.Text.IndexOf("1024x768") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(1024, 768);
			}
			else if (cmbOknoProgramu.Text.IndexOf("1366x768") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(1366, 768);
			}
			else if (cmbOknoProgramu.Text.IndexOf("1280x1024") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(1280, 1024);
			}
			else if (cmbOknoProgramu.Text.IndexOf("1400x1050") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(1400, 1050);
			}
			else if (cmbOknoProgramu.Text.IndexOf("1600x1024") >= 0)
			{
				owner.WindowState = FormWindowState.Normal;
				owner.Size = new Size(1600, 1024);
			}
			string x = "0";
			string y = "0";
			string szerokosc = "0";
			string wysokosc = "0";
			// If the box is unchecked, 0,0 is saved, which Load later reads as no stored position.
			if (cbOknoPolozenie.Checked)
			{
				x = owner.Location.X.ToString();
				y = owner.Location.Y.ToString();
			}
			// Width and height are split at the first "x": for "1024x768px", ind_x is 4, so the
			// width is "1024" and the height is "768". "maksymalny" and "aktualny rozmar okna"
			// contain no "x", so both save 0 and 0.
			int ind_x = cmbOknoProgramu.Text.IndexOf("x");
			if (ind_x > 0)
			{
				szerokosc = cmbOknoProgramu.Text.Substring(0, ind_x);
				wysokosc = cmbOknoProgramu.Text.Substring(ind_x + 1).Replace("px", "");
			}
			FunReg.ProgKeySave("Okno start X", x);
			FunReg.ProgKeySave("Okno start Y", y);
			FunReg.ProgKeySave("Okno start szerkosc", szerokosc);
			FunReg.ProgKeySave("Okno start wysokosc", wysokosc);
			FunReg.ProgKeySave("Okno programu", cmbOknoProgramu.Text);
		}

		// The interval can be chosen only while automatic checks are on.
		private void cbAuto_CheckedChanged(object sender, EventArgs e)
		{
			cmbDni.Enabled = cbAuto.Checked;
		}

		/// <summary>
		/// Starts the owner's update at once, regardless of the auto-update settings on this page.
		/// </summary>
		private void butSprawdz_Click(object sender, EventArgs e)
		{
			karPLANER owner = (karPLANER)Owner;
			owner.Aktualizacja();
		}
	}
}
