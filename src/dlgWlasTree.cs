/*
 * Edits how one node of a planner menu tree is shown: its caption colour, its text style, whether
 * it is hidden and which of its child nodes is its default. The node's Tag holds a two-letter
 * prefix followed by a numeric id. Id "0" keeps its settings as named parameters through FunBaza;
 * any other id reads and writes a row of pla_tematy, or of pla_statusy when the prefix is "st".
 * Load fills the controls from storage, the checkbox and colour handlers preview the choice on the
 * name box, and OK runs Zapisz before asking the owning karPLANER form to rebuild its tree.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Alnenia;

namespace Alnenia
{
/// <summary>
/// Must be shown with a karPLANER as Owner, because butOK_Click casts Owner to that type.
/// </summary>
public class dlgWlasTree : System.Windows.Forms.Form
{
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
			this.labNazwa = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.butOK = new System.Windows.Forms.Button();
			this.butAnuluj = new System.Windows.Forms.Button();
			this.txtNazwa = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbNodeStroke = new System.Windows.Forms.CheckBox();
			this.cbNodeUnderline = new System.Windows.Forms.CheckBox();
			this.cbNodeBold = new System.Windows.Forms.CheckBox();
			this.cbNodeItalic = new System.Windows.Forms.CheckBox();
			this.cbUkryty = new System.Windows.Forms.CheckBox();
			this.cmbAlias = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.colorNode = new Alnenia.ColorPicker();
			this.SuspendLayout();
			// 
			// labNazwa
			// 
			this.labNazwa.AutoSize = true;
			this.labNazwa.Location = new System.Drawing.Point(20, 24);
			this.labNazwa.Name = "labNazwa";
			this.labNazwa.Size = new System.Drawing.Size(40, 13);
			this.labNazwa.TabIndex = 1;
			this.labNazwa.Text = "Nazwa";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(20, 80);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(127, 13);
			this.label17.TabIndex = 3;
			this.label17.Text = "Kolor tekstu pozycji menu";
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(115, 225);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 11;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butAnuluj
			// 
			this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butAnuluj.Location = new System.Drawing.Point(196, 225);
			this.butAnuluj.Name = "butAnuluj";
			this.butAnuluj.Size = new System.Drawing.Size(75, 23);
			this.butAnuluj.TabIndex = 12;
			this.butAnuluj.Text = "Anuluj";
			this.butAnuluj.UseVisualStyleBackColor = true;
			this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
			// 
			// txtNazwa
			// 
			this.txtNazwa.Location = new System.Drawing.Point(23, 40);
			this.txtNazwa.Name = "txtNazwa";
			this.txtNazwa.Size = new System.Drawing.Size(248, 20);
			this.txtNazwa.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(175, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Styl tekstu";
			// 
			// cbNodeStroke
			// 
			this.cbNodeStroke.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbNodeStroke.AutoSize = true;
			this.cbNodeStroke.FlatAppearance.BorderSize = 0;
			this.cbNodeStroke.Image = global::Alnenia.Properties.Resources.strikethrough;
			this.cbNodeStroke.Location = new System.Drawing.Point(249, 96);
			this.cbNodeStroke.Name = "cbNodeStroke";
			this.cbNodeStroke.Size = new System.Drawing.Size(22, 22);
			this.cbNodeStroke.TabIndex = 9;
			this.cbNodeStroke.UseVisualStyleBackColor = true;
			this.cbNodeStroke.CheckedChanged += new System.EventHandler(this.cbNodeStroke_CheckedChanged);
			// 
			// cbNodeUnderline
			// 
			this.cbNodeUnderline.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbNodeUnderline.AutoSize = true;
			this.cbNodeUnderline.FlatAppearance.BorderSize = 0;
			this.cbNodeUnderline.Image = global::Alnenia.Properties.Resources.underline;
			this.cbNodeUnderline.Location = new System.Drawing.Point(225, 96);
			this.cbNodeUnderline.Name = "cbNodeUnderline";
			this.cbNodeUnderline.Size = new System.Drawing.Size(22, 22);
			this.cbNodeUnderline.TabIndex = 8;
			this.cbNodeUnderline.UseVisualStyleBackColor = true;
			this.cbNodeUnderline.CheckedChanged += new System.EventHandler(this.cbNodeUnderline_CheckedChanged);
			// 
			// cbNodeBold
			// 
			this.cbNodeBold.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbNodeBold.AutoSize = true;
			this.cbNodeBold.FlatAppearance.BorderSize = 0;
			this.cbNodeBold.Image = global::Alnenia.Properties.Resources.bold;
			this.cbNodeBold.Location = new System.Drawing.Point(178, 96);
			this.cbNodeBold.Name = "cbNodeBold";
			this.cbNodeBold.Size = new System.Drawing.Size(22, 22);
			this.cbNodeBold.TabIndex = 6;
			this.cbNodeBold.UseVisualStyleBackColor = true;
			this.cbNodeBold.CheckedChanged += new System.EventHandler(this.cbNodeBold_CheckedChanged);
			// 
			// cbNodeItalic
			// 
			this.cbNodeItalic.Appearance = System.Windows.Forms.Appearance.Button;
			this.cbNodeItalic.AutoSize = true;
			this.cbNodeItalic.FlatAppearance.BorderSize = 0;
			this.cbNodeItalic.Image = global::Alnenia.Properties.Resources.italic;
			this.cbNodeItalic.Location = new System.Drawing.Point(202, 96);
			this.cbNodeItalic.Name = "cbNodeItalic";
			this.cbNodeItalic.Size = new System.Drawing.Size(22, 22);
			this.cbNodeItalic.TabIndex = 7;
			this.cbNodeItalic.UseVisualStyleBackColor = true;
			this.cbNodeItalic.CheckedChanged += new System.EventHandler(this.cbNodeItalic_CheckedChanged);
			// 
			// cbUkryty
			// 
			this.cbUkryty.AutoSize = true;
			this.cbUkryty.Location = new System.Drawing.Point(23, 146);
			this.cbUkryty.Name = "cbUkryty";
			this.cbUkryty.Size = new System.Drawing.Size(215, 17);
			this.cbUkryty.TabIndex = 13;
			this.cbUkryty.Text = "Ukryj pozycję w listach wyboru i w menu";
			this.cbUkryty.UseVisualStyleBackColor = true;
			this.cbUkryty.CheckedChanged += new System.EventHandler(this.cbUkryty_CheckedChanged);
			// 
			// cmbAlias
			// 
			this.cmbAlias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlias.FormattingEnabled = true;
			this.cmbAlias.Location = new System.Drawing.Point(115, 169);
			this.cmbAlias.Name = "cmbAlias";
			this.cmbAlias.Size = new System.Drawing.Size(156, 21);
			this.cmbAlias.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 172);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 13);
			this.label2.TabIndex = 15;
			this.label2.Text = "Pozycja domyślna";
			// 
			// colorNode
			// 
			this.colorNode.DefaultColor = System.Drawing.SystemColors.WindowText;
			this.colorNode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.colorNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.colorNode.FormattingEnabled = true;
			this.colorNode.Location = new System.Drawing.Point(23, 96);
			this.colorNode.MaxDropDownItems = 16;
			this.colorNode.Name = "colorNode";
			this.colorNode.SelectedValue = System.Drawing.SystemColors.WindowText;
			this.colorNode.Size = new System.Drawing.Size(126, 21);
			this.colorNode.TabIndex = 4;
			this.colorNode.SelectedIndexChanged += new System.EventHandler(this.colorNode_SelectedIndexChanged);
			// 
			// dlgWlasTree
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.butAnuluj;
			this.ClientSize = new System.Drawing.Size(295, 270);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbAlias);
			this.Controls.Add(this.cbUkryty);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtNazwa);
			this.Controls.Add(this.butAnuluj);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.labNazwa);
			this.Controls.Add(this.cbNodeStroke);
			this.Controls.Add(this.cbNodeUnderline);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.cbNodeBold);
			this.Controls.Add(this.cbNodeItalic);
			this.Controls.Add(this.colorNode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgWlasTree";
			this.ShowInTaskbar = false;
			this.Text = "Właściwości pozycji menu";
			this.Load += new System.EventHandler(this.dlgWlasTree_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

    }

    private System.ComponentModel.IContainer components=null;
    private System.Windows.Forms.Label labNazwa;
    private System.Windows.Forms.CheckBox cbNodeStroke;
    private System.Windows.Forms.CheckBox cbNodeUnderline;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.CheckBox cbNodeBold;
    private System.Windows.Forms.CheckBox cbNodeItalic;
    private ColorPicker colorNode;
    private System.Windows.Forms.Button butOK;
    private System.Windows.Forms.Button butAnuluj;
    private System.Windows.Forms.TextBox txtNazwa;
    private System.Windows.Forms.Label label1;
    private CheckBox cbUkryty;
    private ComboBox cmbAlias;
    private Label label2;
    /// <summary>
    /// Node being edited; its Tag string must have at least two characters, the prefix first and
    /// then the id used as the storage key.
    /// </summary>
    private TreeNode start_node;
    /// <summary>
    /// Screen position applied to the form in Load.
    /// </summary>
    private int start_x;
    private int start_y;

    /// <summary>
    /// Only stores the arguments; nothing is read until Load, so the node's Tag and children must
    /// be in place when the form is shown.
    /// </summary>
    public dlgWlasTree(TreeNode par_node, int pol_x, int pol_y)
    {
        InitializeComponent();

        start_node = par_node;
        start_x = pol_x;
        start_y = pol_y;
    }

    private void dlgWlasTree_Load(object sender, EventArgs e)
    {
        // Alias choices: a "(brak)" entry with value 0, then one entry for each direct child of
        // the edited node, valued by the number after the child's two-letter Tag prefix, so Tag
        // "tm12" gives 12; a child Tag that is not numeric after the prefix throws here.
        ArrayList alistanazwa = new ArrayList();
        alistanazwa.Add(new CmbItmNumVal("(brak)", 0, ""));
        foreach (TreeNode nod in start_node.Nodes)
        {
            CmbItmNumVal pozycja = new CmbItmNumVal(nod.Text, Convert.ToInt64(nod.Tag.ToString().Substring(2)), "");
            alistanazwa.Add(pozycja);
        }
        cmbAlias.DataSource = alistanazwa;
        cmbAlias.DisplayMember = "Display";
        cmbAlias.ValueMember = "Value";
        // The alias combo stays disabled until the hidden box is checked; setting cbUkryty.Checked
        // later raises cbUkryty_CheckedChanged, which enables it.
        cmbAlias.Enabled = false;
        // Selects "(brak)" first so the combo has a defined value when storage holds no alias.
        Alnenia.FunBaza.ComboBoxSetValue(cmbAlias, "0");

        this.Left = start_x;
        this.Top = start_y;
        txtNazwa.Text = start_node.Text;
        string par_kolor = "";
        string par_styl = "";

        // Id 0 marks a node without a table row; its settings are parameters keyed by the full Tag
        // plus a suffix, such as "tm0_kolor". The hidden flag is not read for such nodes.
        if (start_node.Tag.ToString().Substring(2) == "0")
        {
            par_kolor = Alnenia.FunBaza.ParametrOdczyt(start_node.Tag.ToString() + "_kolor", "");
            par_styl = Alnenia.FunBaza.ParametrOdczyt(start_node.Tag.ToString() + "_styl", "");
            string par_alias = Alnenia.FunBaza.ParametrOdczyt(start_node.Tag.ToString() + "_alias", "");
            if (par_alias.Length > 0)
            {
                Alnenia.FunBaza.ComboBoxSetValue(cmbAlias, par_alias);
            }
        }
        else
        {
            // The id after the prefix is appended straight into the SQL text.
            string polecenie = "SELECT nod_kolor, nod_styl, nod_ukryty, nod_alias FROM pla_tematy WHERE tem_id = " + start_node.Tag.ToString().Substring(2);
            if (start_node.Tag.ToString().Substring(0, 2) == "st")
            {
                polecenie = "SELECT nod_kolor, nod_styl, nod_ukryty, nod_alias FROM pla_statusy WHERE stat_id = " + start_node.Tag.ToString().Substring(2);
            }

            OleDbDataReader dr = Alnenia.FunBaza.ExecuteReader(polecenie);
            // A null reader or a missing row leaves colour and style empty, so those controls keep
            // their designer defaults.
            if (dr != null)
            {
                if (dr.Read())
                {
                    par_kolor = dr["nod_kolor"].ToString();
                    par_styl = dr["nod_styl"].ToString();
                    // A NULL nod_ukryty leaves the hidden box unchecked.
                    if (!dr.IsDBNull(dr.GetOrdinal("nod_ukryty")))
                    {
                        cbUkryty.Checked = Convert.ToBoolean(dr["nod_ukryty"]);
                    }
                    if (dr["nod_alias"].ToString().Length > 0)
                    {
                        Alnenia.FunBaza.ComboBoxSetValue(cmbAlias, dr["nod_alias"].ToString());
                    }
                }
                dr.Close();
            }
        }

        // The two top-level groups are always hidden and cannot be unhidden here; this overrides
        // what storage said, and the Checked change enables the alias combo.
        if (start_node.Text == "Tematy" | start_node.Text == "Statusy")
        {
            cbUkryty.Checked = true;
            cbUkryty.Enabled = false;
        }

        if (par_kolor.Length > 0)
        {
            // Colour is restored by its stored name, the same SelectedText that Zapisz writes.
            colorNode.SelectedText = par_kolor;
        }

        if (par_styl.Length > 0)
        {
            // Style is a string with one letter per flag: "BU" checks Bold and Underline and
            // leaves Italic and Strikeout unchecked. Each assignment that changes a box fires its
            // handler, which updates the preview font.
            cbNodeBold.Checked = par_styl.IndexOf("B") >= 0;
            cbNodeItalic.Checked = par_styl.IndexOf("I") >= 0;
            cbNodeUnderline.Checked = par_styl.IndexOf("U") >= 0;
            cbNodeStroke.Checked = par_styl.IndexOf("S") >= 0;
        }
    }

    private void colorNode_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Previews the chosen colour on the name box; SelectedValue is a Color here.
        txtNazwa.ForeColor = colorNode.SelectedValue;
    }

    /// <summary>
    /// Toggles only the Bold flag and keeps the others, so Bold|Italic with this box cleared
    /// becomes Italic. A new Font is built because a Font's style cannot be changed in place.
    /// </summary>
    private void cbNodeBold_CheckedChanged(object sender, EventArgs e)
    {
        FontStyle fs = txtNazwa.Font.Style;
        if (cbNodeBold.Checked)
        {
            fs = fs | FontStyle.Bold;
        }
        else
        {
            fs = fs & (~FontStyle.Bold);
        }

        txtNazwa.Font = new Font(txtNazwa.Font, fs);
    }

    /// <summary>
    /// Same pattern as the Bold handler, for the Italic flag.
    /// </summary>
    private void cbNodeItalic_CheckedChanged(object sender, EventArgs e)
    {
        FontStyle fs = txtNazwa.Font.Style;
        if (cbNodeItalic.Checked)
        {
            fs = fs | FontStyle.Italic;
        }
        else
        {
            fs = fs & (~FontStyle.Italic);
        }

        txtNazwa.Font = new Font(txtNazwa.Font, fs);
    }

    /// <summary>
    /// Same pattern, for the Underline flag.
    /// </summary>
    private void cbNodeUnderline_CheckedChanged(object sender, EventArgs e)
    {
        FontStyle fs = txtNazwa.Font.Style;
        if (cbNodeUnderline.Checked)
        {
            fs = fs | FontStyle.Underline;
        }
        else
        {
            fs = fs & (~FontStyle.Underline);
        }

        txtNazwa.Font = new Font(txtNazwa.Font, fs);
    }

    /// <summary>
    /// Same pattern, for the Strikeout flag.
    /// </summary>
    private void cbNodeStroke_CheckedChanged(object sender, EventArgs e)
    {
        FontStyle fs = txtNazwa.Font.Style;
        if (cbNodeStroke.Checked)
        {
            fs = fs | FontStyle.Strikeout;
        }
        else
        {
            fs = fs & (~FontStyle.Strikeout);
        }

        txtNazwa.Font = new Font(txtNazwa.Font, fs);
    }

    private void butOK_Click(object sender, EventArgs e)
    {
        // The dialog closes only when saving succeeded, so a refused hide leaves it open for
        // correction; the owner's tree is refreshed in both cases.
        bool rezultat = this.Zapisz();
        if (rezultat)
        {
            this.Close();
        }
        Alnenia.karPLANER karpla = (Alnenia.karPLANER)this.Owner;
        karpla.OdswiezTree();
    }

    private bool Zapisz()
    {
        // Letters are added in the fixed order B, I, U, S, the same letters Load searches for.
        string par_styl="";
        if (cbNodeBold.Checked)       { par_styl += "B"; }
        if (cbNodeItalic.Checked)     { par_styl += "I"; }
        if (cbNodeUnderline.Checked)  { par_styl += "U"; }
        if (cbNodeStroke.Checked)     { par_styl += "S"; }

        string wartosc_id = start_node.Tag.ToString().Substring(2);

        // The "(domyślny)" entry stores nothing: the name is empty and rgb is written as SQL null.
        // Otherwise rgb is the ARGB integer, so opaque pure red (255,255,0,0) gives -65536.
        string par_kolor = colorNode.SelectedText;
        string par_rgb = colorNode.SelectedValue.ToArgb().ToString();
        if (par_kolor == "(domyślny)")
        {
            par_kolor = "";
            par_rgb = "";
        }

        // Id 0 nodes save four parameters under the Treemenu group, including the alias, which for
        // them is not tied to the hidden box.
        if (wartosc_id == "0")
        {
            Alnenia.FunBaza.ParametrRejZapisz(start_node.Tag.ToString() +"_kolor","Treemenu","Kolor elementu menu", par_kolor);
            Alnenia.FunBaza.ParametrRejZapisz(start_node.Tag.ToString() + "_rgb", "Treemenu", "Rgb koloru elementu menu", par_rgb);
            Alnenia.FunBaza.ParametrRejZapisz(start_node.Tag.ToString() + "_styl", "Treemenu", "Styl elementu menu", par_styl);
            Alnenia.FunBaza.ParametrRejZapisz(start_node.Tag.ToString() + "_alias", "Treemenu", "Domyślny element menu", cmbAlias.SelectedValue.ToString());
        }
        else
        {
            // The placeholders are replaced as plain text below; colour and style sit inside
            // quotes, while rgb and the two flags do not.
            string polecenie = "UPDATE pla_tematy SET nod_kolor = '@nod_kolor', nod_rgb = @nod_rgb, nod_styl = '@nod_styl', nod_ukryty = @nod_ukryty, nod_alias = @nod_alias WHERE tem_id = " + wartosc_id;


            if (start_node.Tag.ToString().Substring(0, 2) == "st")
            {
                polecenie = "UPDATE pla_statusy SET nod_kolor = '@nod_kolor', nod_rgb = @nod_rgb, nod_styl = '@nod_styl', nod_ukryty = @nod_ukryty, nod_alias = @nod_alias WHERE stat_id = " + wartosc_id;
            }

            polecenie = polecenie.Replace("@nod_kolor", par_kolor);
            polecenie = polecenie.Replace("@nod_rgb", par_rgb.Length > 0 ? par_rgb : "null");
            polecenie = polecenie.Replace("@nod_styl", par_styl);
            // This update always writes hidden 0 and alias 0; the block below sets them again only
            // when the box is checked, so unchecking resets both.
            polecenie = polecenie.Replace("@nod_ukryty", "0");
            polecenie = polecenie.Replace("@nod_alias", "0");
            bool rezultat = Alnenia.FunBaza.ExecuteNonQuery(polecenie);
            if (!rezultat)
            {
                return false;
            }

            // Hiding is refused while any pla_zadania row references this id. The first UPDATE has
            // already run by then, so colour and style stay saved even when false is returned.
            if (cbUkryty.Checked)
            {
                if (start_node.Tag.ToString().Substring(0, 2) == "tm")
                {
                    polecenie = @"SELECT * FROM pla_zadania WHERE tem_id = " + wartosc_id;
                    bool exists = Alnenia.FunBaza.Exists(polecenie);
                    if (exists)
                    {
                        MessageBox.Show(this, "Nie można ukryć tematu, ponieważ istnieją zadania przypisane do tego tematu. Przypisz zadania do innych tematów i spróbuj ponownie.", "Błąd ukrywania tematu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The alias falls back to 0 when the combo has no selection.
                    string par_alias = "0";
                    if (cmbAlias.SelectedValue != null)
                    {
                        par_alias = cmbAlias.SelectedValue.ToString();
                    }
                    
                    polecenie = "UPDATE pla_tematy SET nod_ukryty = 1, nod_alias = " + par_alias + " WHERE tem_id = " + wartosc_id;
                    rezultat = Alnenia.FunBaza.ExecuteNonQuery(polecenie);
                    if (!rezultat)
                    {
                        return false;
                    }
                }
                else
                {
                    polecenie = @"SELECT * FROM pla_zadania WHERE stat_id = " + wartosc_id;
                    bool exists = Alnenia.FunBaza.Exists(polecenie);
                    if (exists)
                    {
                        MessageBox.Show(this, "Nie można ukryć statusu, ponieważ istnieją zadania przypisane do tego statusu. Przypisz zadania do innych statusów i spróbuj ponownie.", "Błąd ukrywania tematu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    string par_alias = "0";
                    if (cmbAlias.SelectedValue != null)
                    {
                        par_alias = cmbAlias.SelectedValue.ToString();
                    }

                    polecenie = "UPDATE pla_statusy SET nod_ukryty = 1, nod_alias = " + par_alias + " WHERE stat_id = " + wartosc_id;
                    rezultat = Alnenia.FunBaza.ExecuteNonQuery(polecenie);
                    if (!rezultat)
                    {
                        return false;
                    }
                }
            }


        }

        return true;
    }

  private void butAnuluj_Click(object sender, EventArgs e)
  {
      // The button's DialogResult already sets Cancel; setting it here and closing leads to the
      // same result.
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Close();
  }

  private void cbUkryty_CheckedChanged(object sender, EventArgs e)
  {
      // The alias applies only to hidden nodes; unchecking resets it to the first entry, "(brak)".
      cmbAlias.Enabled = cbUkryty.Checked;
      if (!cmbAlias.Enabled)
      {
          cmbAlias.SelectedIndex = 0;
      }
  }
}


}
