/*
 * Lets the user edit how the task table looks: the background colour of each topic's rows, the
 * text colour and font style of each status's rows, the sort criteria, and which columns and menus
 * are shown. The constructor copies the items of two combo boxes into two grids. It reads each
 * item's stored colour, and for statuses its style letters, from the database into hidden columns.
 * Load selects and scrolls to the starting rows and fills the other controls from ParBaza. Colour
 * pickers and style buttons change only grid cells and row styles. Nothing is written until
 * Zastosuj or OK, which save everything, reread the parameters and ask the owning karPLANER to
 * refresh its view.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alnenia.Properties;
using System.Data.OleDb;

namespace Alnenia
{
	public class dlgWlasZadan : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox cbStroke;
		private System.Windows.Forms.CheckBox cbUnderline;
		private System.Windows.Forms.CheckBox cbItalic;
		private System.Windows.Forms.CheckBox cbBold;
		private System.Windows.Forms.DataGridView gridTemat;
		private System.Windows.Forms.CheckBox cbNieUstawiajStatus;
		private System.Windows.Forms.CheckBox cbNieUstawiajTemat;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.DataGridView gridStatus;
		private System.Windows.Forms.TabControl tblWlas;
		private System.Windows.Forms.TabPage tabTemat;
		private System.Windows.Forms.TabPage tabStatus;
		private System.Windows.Forms.TabPage tabSort;
		private System.Windows.Forms.Button butZastosuj;
		private System.Windows.Forms.Button butAnuluj;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTemId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTemKolor;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTemRgb;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatId;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatNazwa;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatKolor;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatRgb;
		private System.Windows.Forms.DataGridViewTextBoxColumn colStatStyl;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.TabPage tabKolumn;
		private System.Windows.Forms.CheckBox cbWidokKolumnaUwagi;
		private System.Windows.Forms.CheckBox cbWidokKolumnaStatus;
		private System.Windows.Forms.CheckBox cbWidokKolumnaTemat;
		private System.Windows.Forms.CheckBox cbWidokKolumnaDniDo;
		private System.Windows.Forms.CheckBox cbWidokKolumnaTermin;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox cbAutoWys;
		private System.Windows.Forms.CheckBox cbAutoSzer;
		private System.Windows.Forms.NumericUpDown numSortDni;
		private System.Windows.Forms.CheckBox cbAutoSort;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cmbSort4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cmbSort1;
		private System.Windows.Forms.ComboBox cmbSort2;
		private System.Windows.Forms.ComboBox cmbSort3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.CheckBox cbWidokKolumnaPliki;
		private System.Windows.Forms.CheckBox cbWidokZadaniaUwagi;
		private System.Windows.Forms.CheckBox cbTematMenu;
		private System.Windows.Forms.CheckBox cbStatusMenu;
		private System.Windows.Forms.CheckBox cbTematNazwa;
		private System.Windows.Forms.CheckBox cbStatusNazwa;
		/// <summary>
		/// The code reads SelectedText as the colour name stored in zad_kolor, and SelectedValue as
		/// a Color whose ToArgb value goes to zad_rgb.
		/// </summary>
		private ColorPicker colorTemat;
		private ColorPicker colorStatus;
		/// <summary>
		/// Ids of the topic and status whose rows are selected when the dialog opens. PopulateGrid
		/// compares them with the combo item values, and Load compares their text with the id
		/// cells.
		/// </summary>
		private int start_temat;
		private int start_status;
		/// <summary>
		/// These hold the selection captured by the last mouse commit on each colour picker. A
		/// later commit made while the grid has no CurrentCell applies the colour to these rows.
		/// Each holds the grid's own SelectedRows object, not a snapshot.
		/// </summary>
		private DataGridViewSelectedRowCollection tem_selected;
		private DataGridViewSelectedRowCollection stat_selected;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds four tabs on one TabControl: topic colours, status colours and styles, sorting,
		/// and column view. The hidden grid columns colTemId, colTemKolor, colTemRgb, colStatId,
		/// colStatKolor, colStatRgb and colStatStyl are addressed by name throughout the class, so
		/// renaming one breaks those lookups. The name column of the topic grid is named
		/// dataGridViewTextBoxColumn1 and is never read by name. Anuluj closes through its Cancel
		/// DialogResult, while OK and Zastosuj run their own handlers. numSortDni is limited to
		/// 0..9999.
		/// </summary>
		private void InitializeComponent()
		{
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.cbStroke = new System.Windows.Forms.CheckBox();
			this.cbUnderline = new System.Windows.Forms.CheckBox();
			this.cbItalic = new System.Windows.Forms.CheckBox();
			this.cbBold = new System.Windows.Forms.CheckBox();
			this.gridTemat = new System.Windows.Forms.DataGridView();
			this.colTemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTemKolor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTemRgb = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cbNieUstawiajStatus = new System.Windows.Forms.CheckBox();
			this.cbNieUstawiajTemat = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.gridStatus = new System.Windows.Forms.DataGridView();
			this.colStatId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatKolor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatRgb = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colStatStyl = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tblWlas = new System.Windows.Forms.TabControl();
			this.tabTemat = new System.Windows.Forms.TabPage();
			this.colorTemat = new Alnenia.ColorPicker();
			this.tabStatus = new System.Windows.Forms.TabPage();
			this.colorStatus = new Alnenia.ColorPicker();
			this.tabSort = new System.Windows.Forms.TabPage();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbAutoWys = new System.Windows.Forms.CheckBox();
			this.cbAutoSzer = new System.Windows.Forms.CheckBox();
			this.numSortDni = new System.Windows.Forms.NumericUpDown();
			this.cbAutoSort = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbSort4 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbSort1 = new System.Windows.Forms.ComboBox();
			this.cmbSort2 = new System.Windows.Forms.ComboBox();
			this.cmbSort3 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tabKolumn = new System.Windows.Forms.TabPage();
			this.cbWidokKolumnaPliki = new System.Windows.Forms.CheckBox();
			this.cbWidokZadaniaUwagi = new System.Windows.Forms.CheckBox();
			this.cbWidokKolumnaUwagi = new System.Windows.Forms.CheckBox();
			this.cbTematMenu = new System.Windows.Forms.CheckBox();
			this.cbWidokKolumnaStatus = new System.Windows.Forms.CheckBox();
			this.cbWidokKolumnaTemat = new System.Windows.Forms.CheckBox();
			this.cbStatusMenu = new System.Windows.Forms.CheckBox();
			this.cbWidokKolumnaDniDo = new System.Windows.Forms.CheckBox();
			this.cbWidokKolumnaTermin = new System.Windows.Forms.CheckBox();
			this.cbTematNazwa = new System.Windows.Forms.CheckBox();
			this.cbStatusNazwa = new System.Windows.Forms.CheckBox();
			this.butZastosuj = new System.Windows.Forms.Button();
			this.butAnuluj = new System.Windows.Forms.Button();
			this.butOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridTemat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStatus)).BeginInit();
			this.tblWlas.SuspendLayout();
			this.tabTemat.SuspendLayout();
			this.tabStatus.SuspendLayout();
			this.tabSort.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSortDni)).BeginInit();
			this.tabKolumn.SuspendLayout();
			this.SuspendLayout();
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point( 416, 13 );
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size( 125, 13 );
			this.label14.TabIndex = 21;
			this.label14.Text = "Kolor tła wiersza zadania";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point( 416, 13 );
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size( 126, 13 );
			this.label15.TabIndex = 25;
			this.label15.Text = "Kolor i styl tekstu zadania";
			// 
			// cbStroke
			// 
			this.cbStroke.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbStroke.AutoSize = true;
			this.cbStroke.FlatAppearance.BorderSize = 0;
			this.cbStroke.Image = global::Alnenia.Properties.Resources.strikethrough;
			this.cbStroke.Location = new System.Drawing.Point( 490, 56 );
			this.cbStroke.Name = "cbStroke";
			this.cbStroke.Size = new System.Drawing.Size( 22, 22 );
			this.cbStroke.TabIndex = 30;
			this.cbStroke.UseVisualStyleBackColor = true;
			this.cbStroke.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbStroke_MouseClick);
			// 
			// cbUnderline
			// 
			this.cbUnderline.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbUnderline.AutoSize = true;
			this.cbUnderline.FlatAppearance.BorderSize = 0;
			this.cbUnderline.Image = global::Alnenia.Properties.Resources.underline;
			this.cbUnderline.Location = new System.Drawing.Point( 466, 56 );
			this.cbUnderline.Name = "cbUnderline";
			this.cbUnderline.Size = new System.Drawing.Size( 22, 22 );
			this.cbUnderline.TabIndex = 29;
			this.cbUnderline.UseVisualStyleBackColor = true;
			this.cbUnderline.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbUnderline_MouseClick);
			// 
			// cbItalic
			// 
			this.cbItalic.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbItalic.AutoSize = true;
			this.cbItalic.FlatAppearance.BorderSize = 0;
			this.cbItalic.Image = global::Alnenia.Properties.Resources.italic;
			this.cbItalic.Location = new System.Drawing.Point( 443, 56 );
			this.cbItalic.Name = "cbItalic";
			this.cbItalic.Size = new System.Drawing.Size( 22, 22 );
			this.cbItalic.TabIndex = 28;
			this.cbItalic.UseVisualStyleBackColor = true;
			this.cbItalic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbItalic_MouseClick);
			// 
			// cbBold
			// 
			this.cbBold.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbBold.AutoSize = true;
			this.cbBold.FlatAppearance.BorderSize = 0;
			this.cbBold.Image = global::Alnenia.Properties.Resources.bold;
			this.cbBold.Location = new System.Drawing.Point( 419, 56 );
			this.cbBold.Name = "cbBold";
			this.cbBold.Size = new System.Drawing.Size( 22, 22 );
			this.cbBold.TabIndex = 27;
			this.cbBold.UseVisualStyleBackColor = true;
			this.cbBold.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cbBold_MouseClick);
			// 
			// gridTemat
			// 
			this.gridTemat.AllowUserToAddRows = false;
			this.gridTemat.AllowUserToDeleteRows = false;
			this.gridTemat.AllowUserToResizeColumns = false;
			this.gridTemat.AllowUserToResizeRows = false;
			this.gridTemat.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.gridTemat.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridTemat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridTemat.ColumnHeadersVisible = false;
			this.gridTemat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTemId,
            this.dataGridViewTextBoxColumn1,
            this.colTemKolor,
            this.colTemRgb});
			this.gridTemat.Location = new System.Drawing.Point( 20, 29 );
			this.gridTemat.Name = "gridTemat";
			this.gridTemat.ReadOnly = true;
			this.gridTemat.RowHeadersVisible = false;
			this.gridTemat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridTemat.Size = new System.Drawing.Size( 386, 199 );
			this.gridTemat.TabIndex = 33;
			this.gridTemat.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTemat_RowEnter);
			// 
			// colTemId
			// 
			this.colTemId.HeaderText = "Id";
			this.colTemId.Name = "colTemId";
			this.colTemId.ReadOnly = true;
			this.colTemId.Visible = false;
			this.colTemId.Width = 50;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn1.DataPropertyName = "colTemNazwa";
			this.dataGridViewTextBoxColumn1.HeaderText = "Temat";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			// 
			// colTemKolor
			// 
			this.colTemKolor.HeaderText = "Kolor";
			this.colTemKolor.Name = "colTemKolor";
			this.colTemKolor.ReadOnly = true;
			this.colTemKolor.Visible = false;
			this.colTemKolor.Width = 50;
			// 
			// colTemRgb
			// 
			this.colTemRgb.HeaderText = "Rgb";
			this.colTemRgb.Name = "colTemRgb";
			this.colTemRgb.ReadOnly = true;
			this.colTemRgb.Visible = false;
			this.colTemRgb.Width = 50;
			// 
			// cbNieUstawiajStatus
			// 
			this.cbNieUstawiajStatus.AutoSize = true;
			this.cbNieUstawiajStatus.Location = new System.Drawing.Point( 20, 243 );
			this.cbNieUstawiajStatus.Name = "cbNieUstawiajStatus";
			this.cbNieUstawiajStatus.Size = new System.Drawing.Size( 219, 17 );
			this.cbNieUstawiajStatus.TabIndex = 38;
			this.cbNieUstawiajStatus.Text = "Nie ustawiaj - stosuj ustawienia domyślne";
			this.cbNieUstawiajStatus.UseVisualStyleBackColor = true;
			// 
			// cbNieUstawiajTemat
			// 
			this.cbNieUstawiajTemat.AutoSize = true;
			this.cbNieUstawiajTemat.Location = new System.Drawing.Point( 20, 243 );
			this.cbNieUstawiajTemat.Name = "cbNieUstawiajTemat";
			this.cbNieUstawiajTemat.Size = new System.Drawing.Size( 219, 17 );
			this.cbNieUstawiajTemat.TabIndex = 41;
			this.cbNieUstawiajTemat.Text = "Nie ustawiaj - stosuj ustawienia domyślne";
			this.cbNieUstawiajTemat.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point( 17, 13 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 42, 13 );
			this.label7.TabIndex = 31;
			this.label7.Text = "Statusy";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point( 17, 13 );
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size( 42, 13 );
			this.label13.TabIndex = 20;
			this.label13.Text = "Tematy";
			// 
			// gridStatus
			// 
			this.gridStatus.AllowUserToAddRows = false;
			this.gridStatus.AllowUserToDeleteRows = false;
			this.gridStatus.AllowUserToResizeColumns = false;
			this.gridStatus.AllowUserToResizeRows = false;
			this.gridStatus.BackgroundColor = System.Drawing.Color.WhiteSmoke;
			this.gridStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridStatus.ColumnHeadersVisible = false;
			this.gridStatus.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatId,
            this.colStatNazwa,
            this.colStatKolor,
            this.colStatRgb,
            this.colStatStyl});
			this.gridStatus.Location = new System.Drawing.Point( 20, 29 );
			this.gridStatus.Name = "gridStatus";
			this.gridStatus.ReadOnly = true;
			this.gridStatus.RowHeadersVisible = false;
			this.gridStatus.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridStatus.Size = new System.Drawing.Size( 386, 199 );
			this.gridStatus.TabIndex = 42;
			this.gridStatus.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridStatus_RowEnter);
			// 
			// colStatId
			// 
			this.colStatId.HeaderText = "Id";
			this.colStatId.Name = "colStatId";
			this.colStatId.ReadOnly = true;
			this.colStatId.Visible = false;
			this.colStatId.Width = 50;
			// 
			// colStatNazwa
			// 
			this.colStatNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colStatNazwa.HeaderText = "Status";
			this.colStatNazwa.Name = "colStatNazwa";
			this.colStatNazwa.ReadOnly = true;
			// 
			// colStatKolor
			// 
			this.colStatKolor.HeaderText = "Kolor";
			this.colStatKolor.Name = "colStatKolor";
			this.colStatKolor.ReadOnly = true;
			this.colStatKolor.Visible = false;
			this.colStatKolor.Width = 50;
			// 
			// colStatRgb
			// 
			this.colStatRgb.HeaderText = "Rgb";
			this.colStatRgb.Name = "colStatRgb";
			this.colStatRgb.ReadOnly = true;
			this.colStatRgb.Visible = false;
			this.colStatRgb.Width = 50;
			// 
			// colStatStyl
			// 
			this.colStatStyl.HeaderText = "Styl";
			this.colStatStyl.Name = "colStatStyl";
			this.colStatStyl.ReadOnly = true;
			this.colStatStyl.Visible = false;
			this.colStatStyl.Width = 40;
			// 
			// tblWlas
			// 
			this.tblWlas.Controls.Add( this.tabTemat );
			this.tblWlas.Controls.Add( this.tabStatus );
			this.tblWlas.Controls.Add( this.tabSort );
			this.tblWlas.Controls.Add( this.tabKolumn );
			this.tblWlas.Location = new System.Drawing.Point( 17, 17 );
			this.tblWlas.Name = "tblWlas";
			this.tblWlas.SelectedIndex = 0;
			this.tblWlas.Size = new System.Drawing.Size( 577, 298 );
			this.tblWlas.TabIndex = 43;
			// 
			// tabTemat
			// 
			this.tabTemat.Controls.Add( this.gridTemat );
			this.tabTemat.Controls.Add( this.label13 );
			this.tabTemat.Controls.Add( this.cbNieUstawiajTemat );
			this.tabTemat.Controls.Add( this.colorTemat );
			this.tabTemat.Controls.Add( this.label14 );
			this.tabTemat.Location = new System.Drawing.Point( 4, 22 );
			this.tabTemat.Name = "tabTemat";
			this.tabTemat.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabTemat.Size = new System.Drawing.Size( 569, 272 );
			this.tabTemat.TabIndex = 0;
			this.tabTemat.Text = "Kolory tla wierszy";
			this.tabTemat.UseVisualStyleBackColor = true;
			// 
			// colorTemat
			// 
			this.colorTemat.DefaultColor = System.Drawing.SystemColors.Window;
			this.colorTemat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.colorTemat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorTemat.FormattingEnabled = true;
			this.colorTemat.Location = new System.Drawing.Point( 419, 29 );
			this.colorTemat.MaxDropDownItems = 16;
			this.colorTemat.Name = "colorTemat";
			this.colorTemat.SelectedValue = System.Drawing.SystemColors.Window;
			this.colorTemat.Size = new System.Drawing.Size( 133, 21 );
			this.colorTemat.TabIndex = 22;
			this.colorTemat.SelectionChangeCommitted += new System.EventHandler(this.colorTemat_SelectionChangeCommitted);
			// 
			// tabStatus
			// 
			this.tabStatus.Controls.Add( this.gridStatus );
			this.tabStatus.Controls.Add( this.cbNieUstawiajStatus );
			this.tabStatus.Controls.Add( this.label7 );
			this.tabStatus.Controls.Add( this.cbBold );
			this.tabStatus.Controls.Add( this.cbItalic );
			this.tabStatus.Controls.Add( this.label15 );
			this.tabStatus.Controls.Add( this.cbUnderline );
			this.tabStatus.Controls.Add( this.cbStroke );
			this.tabStatus.Controls.Add( this.colorStatus );
			this.tabStatus.Location = new System.Drawing.Point( 4, 22 );
			this.tabStatus.Name = "tabStatus";
			this.tabStatus.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabStatus.Size = new System.Drawing.Size( 569, 272 );
			this.tabStatus.TabIndex = 1;
			this.tabStatus.Text = "Kolory liter wierszy";
			this.tabStatus.UseVisualStyleBackColor = true;
			// 
			// colorStatus
			// 
			this.colorStatus.DefaultColor = System.Drawing.SystemColors.WindowText;
			this.colorStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.colorStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorStatus.FormattingEnabled = true;
			this.colorStatus.Location = new System.Drawing.Point( 419, 29 );
			this.colorStatus.MaxDropDownItems = 16;
			this.colorStatus.Name = "colorStatus";
			this.colorStatus.SelectedValue = System.Drawing.Color.White;
			this.colorStatus.Size = new System.Drawing.Size( 133, 21 );
			this.colorStatus.TabIndex = 26;
			this.colorStatus.SelectionChangeCommitted += new System.EventHandler(this.colorStatus_SelectionChangeCommitted);
			// 
			// tabSort
			// 
			this.tabSort.Controls.Add( this.checkBox7 );
			this.tabSort.Controls.Add( this.label9 );
			this.tabSort.Controls.Add( this.cbAutoWys );
			this.tabSort.Controls.Add( this.cbAutoSzer );
			this.tabSort.Controls.Add( this.numSortDni );
			this.tabSort.Controls.Add( this.cbAutoSort );
			this.tabSort.Controls.Add( this.label8 );
			this.tabSort.Controls.Add( this.cmbSort4 );
			this.tabSort.Controls.Add( this.label6 );
			this.tabSort.Controls.Add( this.cmbSort1 );
			this.tabSort.Controls.Add( this.cmbSort2 );
			this.tabSort.Controls.Add( this.cmbSort3 );
			this.tabSort.Controls.Add( this.label4 );
			this.tabSort.Controls.Add( this.label1 );
			this.tabSort.Controls.Add( this.label5 );
			this.tabSort.Location = new System.Drawing.Point( 4, 22 );
			this.tabSort.Name = "tabSort";
			this.tabSort.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabSort.Size = new System.Drawing.Size( 569, 272 );
			this.tabSort.TabIndex = 2;
			this.tabSort.Text = "Sortowanie";
			this.tabSort.UseVisualStyleBackColor = true;
			// 
			// checkBox7
			// 
			this.checkBox7.AutoSize = true;
			this.checkBox7.Location = new System.Drawing.Point( 33, 243 );
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size( 219, 17 );
			this.checkBox7.TabIndex = 46;
			this.checkBox7.Text = "Nie ustawiaj - stosuj ustawienia domyślne";
			this.checkBox7.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point( 340, 208 );
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size( 21, 13 );
			this.label9.TabIndex = 42;
			this.label9.Text = "dni";
			// 
			// cbAutoWys
			// 
			this.cbAutoWys.AutoSize = true;
			this.cbAutoWys.Location = new System.Drawing.Point( 33, 40 );
			this.cbAutoWys.Name = "cbAutoWys";
			this.cbAutoWys.Size = new System.Drawing.Size( 224, 17 );
			this.cbAutoWys.TabIndex = 45;
			this.cbAutoWys.Text = "Automatycznie dostosuj wysokośc wierszy";
			this.cbAutoWys.UseVisualStyleBackColor = true;
			// 
			// cbAutoSzer
			// 
			this.cbAutoSzer.AutoSize = true;
			this.cbAutoSzer.Location = new System.Drawing.Point( 33, 17 );
			this.cbAutoSzer.Name = "cbAutoSzer";
			this.cbAutoSzer.Size = new System.Drawing.Size( 225, 17 );
			this.cbAutoSzer.TabIndex = 44;
			this.cbAutoSzer.Text = "Automatycznie dostosuj szerokość kolumn";
			this.cbAutoSzer.UseVisualStyleBackColor = true;
			// 
			// numSortDni
			// 
			this.numSortDni.Location = new System.Drawing.Point( 287, 206 );
			this.numSortDni.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numSortDni.Name = "numSortDni";
			this.numSortDni.Size = new System.Drawing.Size( 51, 20 );
			this.numSortDni.TabIndex = 41;
			// 
			// cbAutoSort
			// 
			this.cbAutoSort.AutoSize = true;
			this.cbAutoSort.Location = new System.Drawing.Point( 33, 65 );
			this.cbAutoSort.Name = "cbAutoSort";
			this.cbAutoSort.Size = new System.Drawing.Size( 263, 17 );
			this.cbAutoSort.TabIndex = 43;
			this.cbAutoSort.Text = "Automatycznie sortuj stosując następujące kryteria";
			this.cbAutoSort.UseVisualStyleBackColor = true;
			this.cbAutoSort.CheckedChanged += new System.EventHandler(this.cbAutoSort_CheckedChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point( 73, 208 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 209, 13 );
			this.label8.TabIndex = 40;
			this.label8.Text = "Granica podziału zadań terminowych, nn =";
			// 
			// cmbSort4
			// 
			this.cmbSort4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSort4.FormattingEnabled = true;
			this.cmbSort4.Location = new System.Drawing.Point( 75, 174 );
			this.cmbSort4.Name = "cmbSort4";
			this.cmbSort4.Size = new System.Drawing.Size( 263, 21 );
			this.cmbSort4.TabIndex = 39;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point( 53, 175 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 16, 13 );
			this.label6.TabIndex = 38;
			this.label6.Text = "4.";
			// 
			// cmbSort1
			// 
			this.cmbSort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSort1.FormattingEnabled = true;
			this.cmbSort1.Location = new System.Drawing.Point( 75, 91 );
			this.cmbSort1.Name = "cmbSort1";
			this.cmbSort1.Size = new System.Drawing.Size( 263, 21 );
			this.cmbSort1.TabIndex = 33;
			// 
			// cmbSort2
			// 
			this.cmbSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSort2.FormattingEnabled = true;
			this.cmbSort2.Location = new System.Drawing.Point( 75, 118 );
			this.cmbSort2.Name = "cmbSort2";
			this.cmbSort2.Size = new System.Drawing.Size( 263, 21 );
			this.cmbSort2.TabIndex = 35;
			// 
			// cmbSort3
			// 
			this.cmbSort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSort3.FormattingEnabled = true;
			this.cmbSort3.Location = new System.Drawing.Point( 75, 145 );
			this.cmbSort3.Name = "cmbSort3";
			this.cmbSort3.Size = new System.Drawing.Size( 263, 21 );
			this.cmbSort3.TabIndex = 37;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point( 53, 121 );
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size( 16, 13 );
			this.label4.TabIndex = 34;
			this.label4.Text = "2.";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 53, 94 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 16, 13 );
			this.label1.TabIndex = 32;
			this.label1.Text = "1.";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point( 53, 148 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 16, 13 );
			this.label5.TabIndex = 36;
			this.label5.Text = "3.";
			// 
			// tabKolumn
			// 
			this.tabKolumn.Controls.Add( this.cbWidokKolumnaPliki );
			this.tabKolumn.Controls.Add( this.cbWidokZadaniaUwagi );
			this.tabKolumn.Controls.Add( this.cbWidokKolumnaUwagi );
			this.tabKolumn.Controls.Add( this.cbTematMenu );
			this.tabKolumn.Controls.Add( this.cbWidokKolumnaStatus );
			this.tabKolumn.Controls.Add( this.cbWidokKolumnaTemat );
			this.tabKolumn.Controls.Add( this.cbStatusMenu );
			this.tabKolumn.Controls.Add( this.cbWidokKolumnaDniDo );
			this.tabKolumn.Controls.Add( this.cbWidokKolumnaTermin );
			this.tabKolumn.Controls.Add( this.cbTematNazwa );
			this.tabKolumn.Controls.Add( this.cbStatusNazwa );
			this.tabKolumn.Location = new System.Drawing.Point( 4, 22 );
			this.tabKolumn.Name = "tabKolumn";
			this.tabKolumn.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabKolumn.Size = new System.Drawing.Size( 569, 272 );
			this.tabKolumn.TabIndex = 3;
			this.tabKolumn.Text = "Widok kolumn";
			this.tabKolumn.UseVisualStyleBackColor = true;
			// 
			// cbWidokKolumnaPliki
			// 
			this.cbWidokKolumnaPliki.AutoSize = true;
			this.cbWidokKolumnaPliki.Location = new System.Drawing.Point( 35, 228 );
			this.cbWidokKolumnaPliki.Name = "cbWidokKolumnaPliki";
			this.cbWidokKolumnaPliki.Size = new System.Drawing.Size( 45, 17 );
			this.cbWidokKolumnaPliki.TabIndex = 33;
			this.cbWidokKolumnaPliki.Text = "Pliki";
			this.cbWidokKolumnaPliki.UseVisualStyleBackColor = true;
			// 
			// cbWidokZadaniaUwagi
			// 
			this.cbWidokZadaniaUwagi.AutoSize = true;
			this.cbWidokZadaniaUwagi.Location = new System.Drawing.Point( 94, 205 );
			this.cbWidokZadaniaUwagi.Name = "cbWidokZadaniaUwagi";
			this.cbWidokZadaniaUwagi.Size = new System.Drawing.Size( 219, 17 );
			this.cbWidokZadaniaUwagi.TabIndex = 38;
			this.cbWidokZadaniaUwagi.Text = "Pokaż uwagi w kolumnie Nazwa zadania";
			this.cbWidokZadaniaUwagi.UseVisualStyleBackColor = true;
			// 
			// cbWidokKolumnaUwagi
			// 
			this.cbWidokKolumnaUwagi.AutoSize = true;
			this.cbWidokKolumnaUwagi.Location = new System.Drawing.Point( 35, 205 );
			this.cbWidokKolumnaUwagi.Name = "cbWidokKolumnaUwagi";
			this.cbWidokKolumnaUwagi.Size = new System.Drawing.Size( 56, 17 );
			this.cbWidokKolumnaUwagi.TabIndex = 12;
			this.cbWidokKolumnaUwagi.Text = "Uwagi";
			this.cbWidokKolumnaUwagi.UseVisualStyleBackColor = true;
			// 
			// cbTematMenu
			// 
			this.cbTematMenu.AutoSize = true;
			this.cbTematMenu.Location = new System.Drawing.Point( 55, 38 );
			this.cbTematMenu.Name = "cbTematMenu";
			this.cbTematMenu.Size = new System.Drawing.Size( 246, 17 );
			this.cbTematMenu.TabIndex = 36;
			this.cbTematMenu.Text = "W kolumnie Temat pokaż menu zmiany tematu";
			this.cbTematMenu.UseVisualStyleBackColor = true;
			// 
			// cbWidokKolumnaStatus
			// 
			this.cbWidokKolumnaStatus.AutoSize = true;
			this.cbWidokKolumnaStatus.Location = new System.Drawing.Point( 33, 87 );
			this.cbWidokKolumnaStatus.Name = "cbWidokKolumnaStatus";
			this.cbWidokKolumnaStatus.Size = new System.Drawing.Size( 56, 17 );
			this.cbWidokKolumnaStatus.TabIndex = 6;
			this.cbWidokKolumnaStatus.Text = "Status";
			this.cbWidokKolumnaStatus.UseVisualStyleBackColor = true;
			// 
			// cbWidokKolumnaTemat
			// 
			this.cbWidokKolumnaTemat.AutoSize = true;
			this.cbWidokKolumnaTemat.Location = new System.Drawing.Point( 33, 15 );
			this.cbWidokKolumnaTemat.Name = "cbWidokKolumnaTemat";
			this.cbWidokKolumnaTemat.Size = new System.Drawing.Size( 56, 17 );
			this.cbWidokKolumnaTemat.TabIndex = 7;
			this.cbWidokKolumnaTemat.Text = "Temat";
			this.cbWidokKolumnaTemat.UseVisualStyleBackColor = true;
			// 
			// cbStatusMenu
			// 
			this.cbStatusMenu.AutoSize = true;
			this.cbStatusMenu.Location = new System.Drawing.Point( 55, 110 );
			this.cbStatusMenu.Name = "cbStatusMenu";
			this.cbStatusMenu.Size = new System.Drawing.Size( 248, 17 );
			this.cbStatusMenu.TabIndex = 37;
			this.cbStatusMenu.Text = "W kolumnie Status pokaż menu zmiany statusu";
			this.cbStatusMenu.UseVisualStyleBackColor = true;
			// 
			// cbWidokKolumnaDniDo
			// 
			this.cbWidokKolumnaDniDo.AutoSize = true;
			this.cbWidokKolumnaDniDo.Location = new System.Drawing.Point( 34, 179 );
			this.cbWidokKolumnaDniDo.Name = "cbWidokKolumnaDniDo";
			this.cbWidokKolumnaDniDo.Size = new System.Drawing.Size( 57, 17 );
			this.cbWidokKolumnaDniDo.TabIndex = 11;
			this.cbWidokKolumnaDniDo.Text = "Dni do";
			this.cbWidokKolumnaDniDo.UseVisualStyleBackColor = true;
			// 
			// cbWidokKolumnaTermin
			// 
			this.cbWidokKolumnaTermin.AutoSize = true;
			this.cbWidokKolumnaTermin.Location = new System.Drawing.Point( 33, 156 );
			this.cbWidokKolumnaTermin.Name = "cbWidokKolumnaTermin";
			this.cbWidokKolumnaTermin.Size = new System.Drawing.Size( 58, 17 );
			this.cbWidokKolumnaTermin.TabIndex = 10;
			this.cbWidokKolumnaTermin.Text = "Termin";
			this.cbWidokKolumnaTermin.UseVisualStyleBackColor = true;
			// 
			// cbTematNazwa
			// 
			this.cbTematNazwa.AutoSize = true;
			this.cbTematNazwa.Location = new System.Drawing.Point( 74, 61 );
			this.cbTematNazwa.Name = "cbTematNazwa";
			this.cbTematNazwa.Size = new System.Drawing.Size( 250, 17 );
			this.cbTematNazwa.TabIndex = 34;
			this.cbTematNazwa.Text = "Pokaż krótkie menu (nazwa tematu bez ścieżki)";
			this.cbTematNazwa.UseVisualStyleBackColor = true;
			// 
			// cbStatusNazwa
			// 
			this.cbStatusNazwa.AutoSize = true;
			this.cbStatusNazwa.Location = new System.Drawing.Point( 74, 134 );
			this.cbStatusNazwa.Name = "cbStatusNazwa";
			this.cbStatusNazwa.Size = new System.Drawing.Size( 252, 17 );
			this.cbStatusNazwa.TabIndex = 33;
			this.cbStatusNazwa.Text = "Pokaż krótkie menu (nazwa statusu bez ścieżki)";
			this.cbStatusNazwa.UseVisualStyleBackColor = true;
			// 
			// butZastosuj
			// 
			this.butZastosuj.Location = new System.Drawing.Point( 352, 324 );
			this.butZastosuj.Name = "butZastosuj";
			this.butZastosuj.Size = new System.Drawing.Size( 75, 23 );
			this.butZastosuj.TabIndex = 46;
			this.butZastosuj.Text = "Zastosuj";
			this.butZastosuj.UseVisualStyleBackColor = true;
			this.butZastosuj.Click += new System.EventHandler(this.butZastosuj_Click);
			// 
			// butAnuluj
			// 
			this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butAnuluj.Location = new System.Drawing.Point( 514, 324 );
			this.butAnuluj.Name = "butAnuluj";
			this.butAnuluj.Size = new System.Drawing.Size( 75, 23 );
			this.butAnuluj.TabIndex = 45;
			this.butAnuluj.Text = "Anuluj";
			this.butAnuluj.UseVisualStyleBackColor = true;
			// 
			// butOk
			// 
			this.butOk.Location = new System.Drawing.Point( 433, 324 );
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size( 75, 23 );
			this.butOk.TabIndex = 44;
			this.butOk.Text = "OK";
			this.butOk.UseVisualStyleBackColor = true;
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// dlgWlasZadan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 610, 361 );
			this.Controls.Add( this.butZastosuj );
			this.Controls.Add( this.butAnuluj );
			this.Controls.Add( this.butOk );
			this.Controls.Add( this.tblWlas );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgWlasZadan";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Właściwości tabeli zadań";
			this.Load += new System.EventHandler(this.dlgWlasZadan_Load);
			this.Shown += new System.EventHandler(this.dlgWlasZadan_Shown);
			((System.ComponentModel.ISupportInitialize)(this.gridTemat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridStatus)).EndInit();
			this.tblWlas.ResumeLayout(false);
			this.tabTemat.ResumeLayout(false);
			this.tabTemat.PerformLayout();
			this.tabStatus.ResumeLayout(false);
			this.tabStatus.PerformLayout();
			this.tabSort.ResumeLayout(false);
			this.tabSort.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numSortDni)).EndInit();
			this.tabKolumn.ResumeLayout(false);
			this.tabKolumn.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		public dlgWlasZadan(ComboBox cmb_temat, ComboBox cmb_status, int temat_id, int status_id)
		{
			this.InitializeComponent();

			// Both ids must be stored before PopulateGrid runs, because it marks the starting rows
			// by comparing against them.
			start_temat = temat_id;
			start_status = status_id;

			// Every item in both combos must be a CmbItmNumVal, or the typed foreach in
			// PopulateGrid throws an invalid cast.
			PopulateGrid(cmb_temat, cmb_status);
		}

        private void PopulateGrid(ComboBox cmb_temat, ComboBox cmb_status)
        {
            foreach (CmbItmNumVal Itm in cmb_temat.Items)
            {
                // Rows.Add with two strings fills the first two columns, the id and the visible
                // name, and returns the new row index. The hidden colour cells are set separately
                // below.
                int r = gridTemat.Rows.Add(new string[] { Itm.Value.ToString(), Itm.Display });

                string rgb, kstr;
                // Both start empty, so the hidden cells always receive a string. This is why later
                // code can call Value.ToString on them without a null check.
                rgb = ""; kstr = "";
                // Each topic is read with its own query, which makes one database round trip per
                // row.
                string sql = "SELECT zad_kolor, zad_rgb FROM pla_tematy WHERE tem_id = " + Itm.Value.ToString();
                // When the reader is null or returns no row, kstr and rgb stay empty, and the row
                // keeps the default background.
                OleDbDataReader sel = FunBaza.ExecuteReader(sql);
                if (sel != null)
                {
                    if (sel.Read())
                    {
                        // A database NULL reads as DBNull, whose ToString is an empty string. A
                        // NULL RGB saved by ZapiszTematKolor therefore comes back as "".
                        kstr = sel["zad_kolor"].ToString();				//kod koloru
                        rgb = sel["zad_rgb"].ToString();				//kod RGB
                    }
                    sel.Close();
                }
                
                // The hidden cells keep the loaded values as text. ZapiszTematKolor writes them
                // back unchanged unless a picker commit replaced them.
                gridTemat.Rows[r].Cells["colTemKolor"].Value = kstr;
                gridTemat.Rows[r].Cells["colTemRgb"].Value = rgb;
                // An empty colour name leaves the row on the grid's default background.
                if (kstr.Length > 0)
                {
                    System.Drawing.Color kRGBColor;
                    // The stored RGB is a signed ARGB integer as written by ToArgb; for example
                    // -65536 is opaque red. The check is on the name, not the RGB, so a row with a
                    // name but an empty RGB fails here.
                    kRGBColor = System.Drawing.Color.FromArgb(Convert.ToInt32(rgb));
                    gridTemat.Rows[r].DefaultCellStyle.BackColor = kRGBColor;
                }

                // Setting Selected here happens before the form is shown; the Load handler sets
                // the selection again and scrolls to it.
                if (start_temat == Itm.Value)
                    gridTemat.Rows[r].Selected = true;
            }

            // Mirrors the topic loop, but the colour sets ForeColor, because status colours apply
            // to the text, and a third field holds the style letters.
            foreach (CmbItmNumVal Itm in cmb_status.Items)
            {
                int r = gridStatus.Rows.Add(new string[] { Itm.Value.ToString(), Itm.Display });
                
                string rgb, kstr, lit_styl;
                rgb = ""; kstr = ""; lit_styl = "";
                // The id comes from the combo item value, so the query text is built from a
                // number.
                string sql = "SELECT zad_kolor, zad_rgb, zad_styl FROM pla_statusy WHERE stat_id = " + Itm.Value.ToString();
                OleDbDataReader sel = FunBaza.ExecuteReader(sql);
                if (sel != null)
                {
                    if (sel.Read())
                    {
                        kstr = sel["zad_kolor"].ToString();				//kod koloru
                        rgb = sel["zad_rgb"].ToString();				//kod RGB
                        // The style field is a set of letters in any order: B, I, U, S.
                        lit_styl = sel["zad_styl"].ToString();			//styl kolorowania liter B-Bold, I-Italic, U-Underline, S-Strikeout
                    }
                    sel.Close();
                }
                
                gridStatus.Rows[r].Cells["colStatKolor"].Value = kstr;
                gridStatus.Rows[r].Cells["colStatRgb"].Value = rgb;
                // As for topics, an empty name means no text colour, and a name with an empty RGB
                // makes Convert.ToInt32 throw.
                if (kstr.Length > 0)
                {
                    System.Drawing.Color kRGBColor;
                    kRGBColor = System.Drawing.Color.FromArgb(Convert.ToInt32(rgb));
                    gridStatus.Rows[r].DefaultCellStyle.ForeColor = kRGBColor;
                }

                if (start_status == Itm.Value)
                    gridStatus.Rows[r].Selected = true;

                // The style cell must be filled before UstawStylWiersza is called, because that
                // method reads this cell.
                gridStatus.Rows[r].Cells["colStatStyl"].Value = lit_styl;
                // For example, lit_styl "IU" gives the row an italic, underlined font on top of
                // the grid's default style.
                UstawStylWiersza(gridStatus.Rows[r], lit_styl);
            }


        }

        /// <summary>
        /// Builds the row font from the grid default and adds each style letter found in lit_styl,
        /// e.g. "BS" gives Bold|Strikeout. Styles are only added, never removed. The colStatStyl
        /// cell must not be null.
        /// </summary>
        private void UstawStylWiersza(DataGridViewRow wiersz, string lit_styl)
        {
            // The base is always the grid default rather than the row's current font, so the
            // result is the default style plus exactly the letters passed in.
            System.Drawing.Font wfont = gridStatus.DefaultCellStyle.Font;
            System.Drawing.FontStyle wfstyl = gridStatus.DefaultCellStyle.Font.Style;

            // The checks are case-sensitive, so a lowercase letter such as "b" adds no style.
            if (lit_styl.IndexOf("B") >= 0)	//Bold
                wfstyl |= System.Drawing.FontStyle.Bold;

            if (lit_styl.IndexOf("I") >= 0)	//Italic
                wfstyl |= System.Drawing.FontStyle.Italic;

            if (lit_styl.IndexOf("U") >= 0)	//Underline
                wfstyl |= System.Drawing.FontStyle.Underline;

            if (lit_styl.IndexOf("S") >= 0)	//Strikeout
                wfstyl |= System.Drawing.FontStyle.Strikeout;

            // A new Font is required because FontStyle on an existing Font cannot be changed.
            wiersz.DefaultCellStyle.Font = new System.Drawing.Font(wfont, wfstyl);
        }

        /// <summary>
        /// Runs once, before the dialog first appears. It first fixes the selection and scroll
        /// position of both grids, then copies the saved settings into the sort and view controls.
        /// </summary>
        private void dlgWlasZadan_Load(object sender, EventArgs e)
        {
            //Scrol grid do zaznaczonego wiersza
            foreach (DataGridViewRow Row in gridTemat.Rows) 
            {
                // Rows are matched by comparing the id cell text with the id given to the
                // constructor. Every other row is cleared, so only the starting row stays
                // selected.
                if (Row.Cells["colTemId"].Value.ToString() == start_temat.ToString())
                {
                    Row.Selected = true;
                    // Displayed is false for a row outside the visible area. Setting
                    // FirstDisplayedScrollingRowIndex then scrolls so that the row is the first
                    // one shown.
                    if (!Row.Displayed)
                        gridTemat.FirstDisplayedScrollingRowIndex = Row.Index;
                }
                else Row.Selected = false;
            }

            // Showing the status tab makes that grid lay out its rows, so Displayed and the scroll
            // position are correct. The topic tab is selected again afterwards.
            tblWlas.SelectedTab = tabStatus; 	//Wymuszony refresh grida

            //Scrol grid do zaznaczonego wiersza
            foreach (DataGridViewRow Row in gridStatus.Rows) 
            {
                // Same matching as for topics. A start id with no matching row leaves every status
                // row unselected.
                if (Row.Cells["colStatId"].Value.ToString() == start_status.ToString())
                {
                    Row.Selected = true;
                    if (!Row.Displayed)
                        gridStatus.FirstDisplayedScrollingRowIndex = Row.Index;
                }
                else Row.Selected = false;
            }

            // Switching back makes the topic tab the one shown first, whichever tab was current
            // before.
            tblWlas.SelectedTab = tabTemat; 	//Wymuszony refresh grida

            //Sortowanie
            cbAutoSzer.Checked = ParBaza.WidokAutoSzer;
            // These flags are read straight from ParBaza, so they show the values as of the last
            // ParBaza.OdczytParam call.
            cbAutoWys.Checked = ParBaza.WidokAutoWys;
            // Setting Checked here raises CheckedChanged, which turns the sort controls on or off
            // to match.
            cbAutoSort.Checked = ParBaza.WidokAutoSort;
            // Each combo must have its item list before ComboBoxSetValue can pick the saved
            // criterion from it.
            PopulateCmbOrder(cmbSort1);
            PopulateCmbOrder(cmbSort2);
            PopulateCmbOrder(cmbSort3);
            PopulateCmbOrder(cmbSort4);
            // The saved values are ORDER BY fragments such as "zapis DESC", matched against the
            // Value of the items built by PopulateCmbOrder.
            FunBaza.ComboBoxSetValue(cmbSort1, ParBaza.WidokZadaniaSort1);
            FunBaza.ComboBoxSetValue(cmbSort2, ParBaza.WidokZadaniaSort2);
            FunBaza.ComboBoxSetValue(cmbSort3, ParBaza.WidokZadaniaSort3);
            FunBaza.ComboBoxSetValue(cmbSort4, ParBaza.WidokZadaniaSort4);
            // The saved day count must be within 0..9999, the range of numSortDni, or setting
            // Value throws.
            numSortDni.Value = ParBaza.WidokZadaniaSortDni;

            //Widok kolumn
            cbWidokKolumnaStatus.Checked = ParBaza.WidokKolumnaStatus;
            // Each view checkbox maps to one ParBaza flag, and ZapiszWidok saves each one back
            // under its own parameter name.
            cbWidokKolumnaTemat.Checked = ParBaza.WidokKolumnaTemat;
            cbWidokKolumnaTermin.Checked = ParBaza.WidokKolumnaTermin;
            cbWidokKolumnaDniDo.Checked = ParBaza.WidokKolumnaDniDo;
            cbWidokKolumnaUwagi.Checked = ParBaza.WidokKolumnaUwagi;
            cbWidokKolumnaPliki.Checked = ParBaza.WidokKolumnaPliki;
            cbWidokZadaniaUwagi.Checked = ParBaza.WidokZadaniaUwagi;
            cbStatusMenu.Checked = ParBaza.WidokStatusMenu;
            cbTematMenu.Checked = ParBaza.WidokTematMenu;
            cbStatusNazwa.Checked = ParBaza.WidokStatusNazwa;
            cbTematNazwa.Checked = ParBaza.WidokTematNazwa;
        }

        private void PopulateCmbOrder(ComboBox cmb)
        {
            // A new list is built on every call. Sharing one list as DataSource between the four
            // combos would bind them to the same position, so choosing a criterion in one would
            // change the others.
            ArrayList list = new ArrayList();
            // Each item's value is an ORDER BY fragment that is saved and used as is. "(brak)"
            // saves an empty string, meaning no criterion.
            list.Add(new CmbItmStrVal("(brak)", "", ""));
            // This criterion sorts on znacz_sort and then dni_do; the nn-day limit comes from
            // numSortDni.
            list.Add(new CmbItmStrVal("Zadania terminowe, dni do terminu < nn dni", "znacz_sort, dni_do", ""));
            // Items whose value is a bare column name sort ascending by default. Only this and the
            // next item give a direction: rising here and falling with DESC on the next.
            list.Add(new CmbItmStrVal("Zadania wg daty wprowadzenia rosnąco", "zapis", ""));
            list.Add(new CmbItmStrVal("Zadania wg daty wprowadzenia malejąco", "zapis DESC", ""));
            // The s__, t__ and z. prefixes must match the names used in the task query that
            // receives these fragments; the value is saved as text and not checked here.
            list.Add(new CmbItmStrVal("Zadania wg nazw statusów", "s__nazwa", ""));
            list.Add(new CmbItmStrVal("Zadania wg kolejności statusów", "s__kolejnosc", ""));
            list.Add(new CmbItmStrVal("Zadania wg nazw tematów", "t__nazwa", ""));
            list.Add(new CmbItmStrVal("Zadania wg kolejności tematów", "t__kolejnosc", ""));
            list.Add(new CmbItmStrVal("Zadania wg nazw zadań", "z.nazwa", ""));

            // DisplayMember and ValueMember name the Display and Value properties of CmbItmStrVal.
            // SelectedValue therefore returns the fragment string that ZapiszSortowanie saves.
            cmb.DataSource = list;
            cmb.DisplayMember = "Display";
            cmb.ValueMember = "Value";
        }

        private void cmbTemat_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridZadanOdswiez();
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridZadanOdswiez();
        }

        private void GridZadanOdswiez()
        {
        }

        private void gridTemat_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The picker shows the entered row's colour; SelectedRows still holds the row being
            // left. It is cleared when the RGB values of several selected rows differ, so a mixed
            // selection shows no colour.
            if (e.RowIndex >= 0)
            {
                string s_kolor = "";
                // A null cell gives an empty name instead of throwing.
                if (gridTemat.Rows[e.RowIndex].Cells["colTemKolor"].Value != null)
                    s_kolor = gridTemat.Rows[e.RowIndex].Cells["colTemKolor"].Value.ToString();
                colorTemat.SelectedText = s_kolor;
            }

            if (gridTemat.SelectedRows.Count > 1)
            {
                // Compares the first selected row's RGB text with every selected row. For example,
                // "-65536" against "-16776961" differs, so the picker is cleared. Matching values
                // leave the picker showing the entered row's colour.
                string rgb = gridTemat.SelectedRows[0].Cells["colTemRgb"].Value.ToString();
                foreach (DataGridViewRow r in gridTemat.SelectedRows)
                {
                    if (rgb != r.Cells["colTemRgb"].Value.ToString())
                    {
                        colorTemat.SelectedIndex = -1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A null CurrentCell marks a commit made after an earlier mouse commit cleared it, so the
        /// rows come from tem_selected rather than SelectedRows. tem_selected is only assigned in
        /// the mouse branch, so before a mouse commit on this grid this branch changes nothing.
        /// </summary>
        private void colorTemat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (gridTemat.CurrentCell == null)  //Klawish enter zatwierdzona zmiana
            {
                // The loop runs over all grid rows and tests each one for membership in
                // tem_selected, rather than iterating tem_selected itself.
                foreach (DataGridViewRow r in gridTemat.Rows)
                    if (tem_selected != null && tem_selected.Contains(r))
                    {
                        r.Cells["colTemKolor"].Value = colorTemat.SelectedText;
                        // ToArgb gives the signed integer form that PopulateGrid parses back with
                        // Convert.ToInt32. For example, Color.Blue is stored as "-16776961".
                        r.Cells["colTemRgb"].Value = colorTemat.SelectedValue.ToArgb().ToString();
                        r.DefaultCellStyle.BackColor = colorTemat.SelectedValue;	//zaznaczany wiersz tylko
                    }
            }
            else                                //kliknięcie myszy zatwierdzona zmiana
            {
                // A mouse commit applies the picked name, ARGB text and background to every row
                // selected at that moment. One pick can therefore recolour several topics at once.
                foreach (DataGridViewRow r in gridTemat.SelectedRows)
                {
                    r.Cells["colTemKolor"].Value = colorTemat.SelectedText;
                    r.Cells["colTemRgb"].Value = colorTemat.SelectedValue.ToArgb().ToString();
                    r.DefaultCellStyle.BackColor = colorTemat.SelectedValue;	//zaznaczany wiersz tylko

                }
                // The stored collection is the grid's live SelectedRows object, so it follows any
                // later change of selection in the grid.
                tem_selected = gridTemat.SelectedRows;		//zapamiętaj przy grid na "Escape"
                // Clearing CurrentCell is what sends the next commit into the stored-selection
                // branch. Clicking a checkbox afterwards then no longer moves the grid selection
                // onto other rows.
                gridTemat.CurrentCell = null;				//grid już nie jest jako focused - zmiana na checkbox itp nie zmienia wierszy gridu
            }
        }

        private void gridStatus_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // As on the topic grid, a null colour cell gives an empty name.
                string s_kolor = "";
                if (gridStatus.Rows[e.RowIndex].Cells["colStatKolor"].Value != null)
                    s_kolor = gridStatus.Rows[e.RowIndex].Cells["colStatKolor"].Value.ToString();
                colorStatus.SelectedText = s_kolor;

                // The style buttons reflect only the entered row. A null style cell throws here.
                string styl = gridStatus.Rows[e.RowIndex].Cells["colStatStyl"].Value.ToString();
                // For example, a style cell holding "BS" checks Bold and Strikethrough and
                // unchecks Italic and Underline.
                cbBold.Checked = styl.IndexOf("B") >= 0; 
                cbItalic.Checked = styl.IndexOf("I") >= 0; 
                cbUnderline.Checked = styl.IndexOf("U") >= 0; 
                cbStroke.Checked = styl.IndexOf("S") >= 0;
            }

            // The mixed-selection test compares only the RGB text. Differing style letters among
            // the selected rows do not clear the style buttons.
            if (gridStatus.SelectedRows.Count > 1)
            {
                string rgb = gridStatus.SelectedRows[0].Cells["colStatRgb"].Value.ToString();
                foreach (DataGridViewRow r in gridStatus.SelectedRows)
                {
                    if (rgb != r.Cells["colStatRgb"].Value.ToString())
                    {
                        colorStatus.SelectedIndex = -1;
                        break;
                    }
                }
            }
        }

        private void colorStatus_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // As on the topic grid, this branch reads stat_selected, which a mouse commit on this
            // grid stores.
            if (gridStatus.CurrentCell == null)  //Klawish enter zatwierdzona zmiana
            {
                // Same membership test as on the topic grid, but the colour goes to ForeColor
                // because status colours apply to the text.
                foreach (DataGridViewRow r in gridStatus.Rows)
                    if (stat_selected != null && stat_selected.Contains(r))
                    {
                        r.Cells["colStatKolor"].Value = colorStatus.SelectedText;
                        r.Cells["colStatRgb"].Value = colorStatus.SelectedValue.ToArgb().ToString();
                        r.DefaultCellStyle.ForeColor = colorStatus.SelectedValue;	//zaznaczany wiersz tylko
                    }
            }
            else                                //kliknięcie myszy zatwierdzona zmiana
            {
                // The style letters are left unchanged; only the name, ARGB text and text colour
                // of the selected rows are replaced.
                foreach (DataGridViewRow r in gridStatus.SelectedRows)
                {
                    r.Cells["colStatKolor"].Value = colorStatus.SelectedText;
                    r.Cells["colStatRgb"].Value = colorStatus.SelectedValue.ToArgb().ToString();
                    r.DefaultCellStyle.ForeColor = colorStatus.SelectedValue;	//zaznaczany wiersz tylko

                }
                stat_selected = gridStatus.SelectedRows;		//zapamiętaj przy grid na "Escape"
                gridStatus.CurrentCell = null;				//grid już nie jest jako focused - zmiana na checkbox itp nie zmienia wierszy gridu
                // Mono also clears the row selection with CurrentCell, so the style buttons would
                // find no rows; the rows just coloured are selected again.
                foreach (DataGridViewRow r in stat_selected)
                    r.Selected = true;
            }
        }

        /// <summary>
        /// Resets the wait cursor, which may still be showing from the time the grids were filled.
        /// </summary>
        private void dlgWlasZadan_Shown(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void butZastosuj_Click(object sender, EventArgs e)
        {
            // The dialog stays open after Zastosuj, so the user can keep editing and apply again.
            Cursor.Current = Cursors.WaitCursor; // Display a waiting cursor
            // The four saves run in a fixed order: topic colours, status colours, sort settings,
            // view settings. Each topic and status update is a separate statement, so a failure
            // part way leaves the earlier rows written.
            ZapiszTematKolor();
            ZapiszStatusKolor();
            ZapiszSortowanie();
            ZapiszWidok();
            // The settings are reread only after all four save steps, so the refreshed view sees
            // every new value together.
            ParBaza.OdczytParam();
            // Owner must be set to a karPLANER when the dialog is shown; otherwise the cast fails
            // after all settings have already been saved.
            karPLANER karp = (karPLANER)Owner;
            // Refreshes the owner's view from the settings that were just reread.
            karp.OdswiezWidok();
            Cursor.Current = Cursors.Default;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Same save sequence as Zastosuj, after which the dialog is closed.
            Cursor.Current = Cursors.WaitCursor; // Display a waiting cursor
            ZapiszTematKolor();
            ZapiszStatusKolor();
            ZapiszSortowanie();
            ZapiszWidok();
            // The dialog is closed before the settings are reread and the owner refreshes its
            // view. Owner must be a karPLANER, or the cast throws.
            Close();
            ParBaza.OdczytParam();
            karPLANER karp = (karPLANER)Owner;
            karp.OdswiezWidok();
            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Writes the colour of every topic row back to pla_tematy, one UPDATE per row, including
        /// rows whose colour did not change.
        /// </summary>
        private void ZapiszTematKolor()
        {
            string tem_id;
            string kstr, krgb;
            string sql;

            foreach (DataGridViewRow r in gridTemat.Rows)
            {
                // These cells were filled with strings by PopulateGrid or a picker commit, so
                // ToString does not meet a null value here.
                tem_id = r.Cells["colTemId"].Value.ToString();
                kstr = r.Cells["colTemKolor"].Value.ToString();
                krgb = r.Cells["colTemRgb"].Value.ToString();

                // "(domyślny)" means no colour chosen. It is stored as an empty name and a NULL
                // RGB, so loading gives no background colour for that row.
                if (kstr == "(domyślny)")
                {
                    kstr = "";
                    krgb = "";
                }

                // The colour name is put in by text replacement with quotes doubled. The RGB value
                // and the id are inserted without quoting, so they must stay numeric strings.
                sql = "UPDATE pla_tematy SET zad_kolor = '@zad_kolor', zad_rgb = @zad_rgb WHERE tem_id = " + tem_id;
                // For example, id 7, name "a'b" and RGB "-65536" give UPDATE pla_tematy SET
                // zad_kolor = 'a''b', zad_rgb = -65536 WHERE tem_id = 7.
                sql = sql.Replace("@zad_kolor", kstr.Replace("'", "''"));
                // An empty RGB becomes SQL null rather than an empty literal.
                sql = sql.Replace("@zad_rgb", krgb.Length > 0 ? krgb : "null");
                // When one update fails, the remaining rows are skipped. Rows already written stay
                // written.
                if (!FunBaza.ExecuteNonQuery(sql))
                    break;
            }
        }
        /// <summary>
        /// Writes colour and style for every status row back to pla_statusy, one UPDATE per row.
        /// </summary>
        private void ZapiszStatusKolor()
        {
            string stat_id;
            string kstr, krgb, lit_styl;
            string sql;

            foreach (DataGridViewRow r in gridStatus.Rows)
            {
                stat_id = r.Cells["colStatId"].Value.ToString();
                kstr = r.Cells["colStatKolor"].Value.ToString();
                krgb = r.Cells["colStatRgb"].Value.ToString();
                // The style text is whatever UstawStyl last left in the cell. A letter turned off
                // is removed, so an empty string is saved when all four are off.
                lit_styl = r.Cells["colStatStyl"].Value.ToString();

                // Same default-colour handling as for topics. The style letters are kept even when
                // the colour is reset to the default.
                if (kstr == "(domyślny)")
                {
                    kstr = "";
                    krgb = "";
                }

                // Same scheme as the topic update, plus the style letters as a quoted string such
                // as "BU".
                sql = "UPDATE pla_statusy SET zad_kolor = '@zad_kolor', zad_rgb = @zad_rgb, zad_styl = '@zad_styl' WHERE stat_id = " + stat_id;
                sql = sql.Replace("@zad_kolor", kstr.Replace("'", "''"));
                sql = sql.Replace("@zad_rgb", krgb.Length > 0 ? krgb : "null");
                sql = sql.Replace("@zad_styl", lit_styl.Replace("'", "''"));
                // As for topics, the first failed update stops the loop and the rows after it keep
                // their old values.
                if (!FunBaza.ExecuteNonQuery(sql))
                    break;
            }
        }

        /// <summary>
        /// Saves the sort tab into the Sortowanie group. The combos and the day count are saved
        /// even when auto-sort is off and they are disabled.
        /// </summary>
        private void ZapiszSortowanie()
        {
            // Flags are stored as "1" or "0" via Convert.ToInt16 of the bool.
            FunBaza.ParametrRejZapisz("User sortowanie", "Sortowanie", "Sortuj stosującąc kryteria użytkownika", Convert.ToInt16(cbAutoSort.Checked).ToString());
            FunBaza.ParametrRejZapisz("Auto wysokość", "Sortowanie", "Automatycznie dostosuj wysokość kolumn", Convert.ToInt16(cbAutoWys.Checked).ToString());
            FunBaza.ParametrRejZapisz("Auto szerokość", "Sortowanie", "Automatycznie dostosuj szerokość kolumn", Convert.ToInt16(cbAutoSzer.Checked).ToString());
            // If a combo has no selection, SelectedValue is null and this throws. The earlier
            // steps have already saved by then.
            FunBaza.ParametrRejZapisz("User sort 1", "Sortowanie", "Kryterium sortowania użytkownika 1", cmbSort1.SelectedValue.ToString());
            FunBaza.ParametrRejZapisz("User sort 2", "Sortowanie", "Kryterium sortowania użytkownika 2", cmbSort2.SelectedValue.ToString());
            FunBaza.ParametrRejZapisz("User sort 3", "Sortowanie", "Kryterium sortowania użytkownika 3", cmbSort3.SelectedValue.ToString());
            FunBaza.ParametrRejZapisz("User sort 4", "Sortowanie", "Kryterium sortowania użytkownika 4", cmbSort4.SelectedValue.ToString());
            // Value is a decimal with no decimal places set in the designer, so it is saved as
            // whole-number text such as "14".
            FunBaza.ParametrRejZapisz("User sort dni", "Sortowanie", "Kryterium sortowania użytkownika dni", numSortDni.Value.ToString());
        }

        /// <summary>
        /// Saves the eleven view checkboxes into the Widok group, each as "1" or "0".
        /// </summary>
        private void ZapiszWidok()
        {
            FunBaza.ParametrRejZapisz("Menu Status", "Widok", "Widok menu Status", Convert.ToInt16(cbStatusMenu.Checked).ToString());
            FunBaza.ParametrRejZapisz("Menu Temat", "Widok", "Widok menu Temat", Convert.ToInt16(cbTematMenu.Checked).ToString());
            FunBaza.ParametrRejZapisz("Krótkie Status", "Widok", "Widok krótkiego menu Status", Convert.ToInt16(cbStatusNazwa.Checked).ToString());
            FunBaza.ParametrRejZapisz("Krótki Temat", "Widok", "Widok krótkiego menu Temat", Convert.ToInt16(cbTematNazwa.Checked).ToString());
            FunBaza.ParametrRejZapisz("Kolumna Status", "Widok", "Widok kolumny Status", Convert.ToInt16(cbWidokKolumnaStatus.Checked).ToString());
            FunBaza.ParametrRejZapisz("Kolumna Temat", "Widok", "Widok kolumny Temat", Convert.ToInt16(cbWidokKolumnaTemat.Checked).ToString());
            FunBaza.ParametrRejZapisz("Kolumna Termin", "Widok", "Widok kolumny Termin", Convert.ToInt16(cbWidokKolumnaTermin.Checked).ToString());
            FunBaza.ParametrRejZapisz("Kolumna DniDo", "Widok", "Widok kolumny DniDo", Convert.ToInt16(cbWidokKolumnaDniDo.Checked).ToString());
            FunBaza.ParametrRejZapisz("Kolumna Uwagi", "Widok", "Widok kolumny Uwagi", Convert.ToInt16(cbWidokKolumnaUwagi.Checked).ToString());
            FunBaza.ParametrRejZapisz("Kolumna Pliki", "Widok", "Widok kolumny Pliki", Convert.ToInt16(cbWidokKolumnaPliki.Checked).ToString());
            FunBaza.ParametrRejZapisz("Zadania + Uwagi", "Widok", "Widok uwag w kolumnie Zadania", Convert.ToInt16(cbWidokZadaniaUwagi.Checked).ToString());
        }

        /// <summary>
        /// MouseClick runs after the toggle, so Checked already holds the new state. Toggling with
        /// the keyboard does not raise MouseClick and leaves the rows unchanged.
        /// </summary>
        private void cbBold_MouseClick(object sender, MouseEventArgs e)
        {
            // Each style button passes its state, the matching FontStyle flag and the one letter
            // stored for it in colStatStyl.
            UstawStyl(cbBold.Checked, System.Drawing.FontStyle.Bold, "B");
        }

        private void cbItalic_MouseClick(object sender, MouseEventArgs e)
        {
            UstawStyl(cbItalic.Checked, System.Drawing.FontStyle.Italic, "I");
        }

        private void cbUnderline_MouseClick(object sender, MouseEventArgs e)
        {
            UstawStyl(cbUnderline.Checked, System.Drawing.FontStyle.Underline, "U");
        }

        private void cbStroke_MouseClick(object sender, MouseEventArgs e)
        {
            UstawStyl(cbStroke.Checked, System.Drawing.FontStyle.Strikeout, "S");
        }

        /// <summary>
        /// Turns one style on or off for every selected status row. The font change and the letter
        /// string are kept in step: a letter is added once and removed completely.
        /// </summary>
        private void UstawStyl(bool wlaczony, System.Drawing.FontStyle styl, string lit_styl)
        {
            System.Drawing.Font wfont;
            System.Drawing.FontStyle wfstyl;
            string s_styl;

            // Only the selected status rows change. With nothing selected, the click changes the
            // button state and no row.
            foreach (DataGridViewRow r in gridStatus.SelectedRows)
            {
                wfont = gridStatus.DefaultCellStyle.Font;
                wfstyl = gridStatus.DefaultCellStyle.Font.Style;

                // The row's own font, when set, is used as the base, so the styles already on that
                // row are kept.
                if (r.DefaultCellStyle.Font != null)
                {
                    // When a row already has its own font, such as one set by UstawStylWiersza in
                    // PopulateGrid, styles are added to or removed from that font, not the grid
                    // default.
                    wfont = r.DefaultCellStyle.Font;
                    wfstyl = r.DefaultCellStyle.Font.Style;
                }

                // The style cell was filled with a string by PopulateGrid, so ToString does not
                // meet a null value here.
                s_styl = r.Cells["colStatStyl"].Value.ToString();

                if (wlaczony)
                {
                    // For example, a row with "BU" gets "BUI" when italic is turned on, and its
                    // font gains Italic alongside Bold and Underline.
                    wfstyl |= styl;
                    // The letter is appended only when it is absent, so repeated clicks do not
                    // duplicate it.
                    s_styl += s_styl.IndexOf(lit_styl) < 0 ? lit_styl : "";
                }
                else
                {
                    // Clears only this flag. For example, Bold|Underline with Underline turned off
                    // becomes Bold, and "BU" becomes "B".
                    wfstyl &= ~styl;
                    s_styl = s_styl.Replace(lit_styl,"");
                }

                // Font and style text are written together, so the saved letters match what the
                // row shows.
                r.DefaultCellStyle.Font = new System.Drawing.Font(wfont, wfstyl);
                r.Cells["colStatStyl"].Value = s_styl;
            }
        }

        /// <summary>
        /// The sort criteria and the day limit can only be edited while auto-sort is on.
        /// </summary>
        private void cbAutoSort_CheckedChanged(object sender, EventArgs e)
        {
            // The four criteria and the day limit are all switched together from the one checkbox.
            cmbSort1.Enabled = cbAutoSort.Checked;
            cmbSort2.Enabled = cbAutoSort.Checked;
            cmbSort3.Enabled = cbAutoSort.Checked;
            cmbSort4.Enabled = cbAutoSort.Checked;
            numSortDni.Enabled = cbAutoSort.Checked;

        }


	}
}
