/*
 * Builds and queries the "Tematy" and "Statusy" branches of a WinForms TreeView. Two loaders read
 * the pla_tematy and pla_statusy tables into child nodes of a given root node, recursing on par_id
 * over one shared open connection. Each node's Tag is a two-letter prefix ("tm" or "st") followed
 * by the record id. The remaining helpers read back that Tag convention: they flatten a branch
 * into a ComboBox and context menu, collect subtree ids, and select or highlight nodes by id.
 * Every helper that strips the first two Tag characters expects tags of this shape.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
namespace Alnenia
{
    class FunProg
    {
        /// <summary>
        /// Rebuilds the children of par_node from pla_tematy. Only rows with par_id = 0 are read
        /// here, and each one recurses into TreeMenuTematySub. par_selected is a full tag such as
        /// "tm12", and the matching node becomes the selection. lista holds FullPath + "0" markers
        /// for nodes to collapse; if lista is non-empty, every other node is expanded, and if it is
        /// empty the expand state is left alone. The connection is opened before the try block, so
        /// a failure to open reaches the caller instead of FunSys.ErrorHandler.
        /// </summary>
        public static void TreeMenuTematy(TreeView view, TreeNode par_node, string par_selected, List<string> lista)
        {
            var txtsql = "";
            var conTematy = new OleDbConnection(ParBaza.BazaConStr);
            conTematy.Open();
            try
            {
                view.BeginUpdate();
                TreeNode node_selected = null;
                // zapamiętanie koloru i stylu nazwy w menu Tematy
                var rgb = FunBaza.ParametrOdczyt(par_node.Tag.ToString() + "_rgb", "");
                if (rgb.Length > 0)
                {
                    // The colour is stored as the decimal string of a 32-bit ARGB integer. A value
                    // that is not a number makes Convert.ToInt32 throw, and the catch block
                    // handles it.
                    var c = Color.FromArgb(Convert.ToInt32(rgb));
                    par_node.ForeColor = c;
                }
                var styl = FunBaza.ParametrOdczyt(par_node.Tag.ToString() + "_styl", "");
                if (styl.Length > 0)
                {
                    // Style letters add to the tree's base font style. For example, "BU" gives
                    // Bold | Underline on top of whatever the tree font already has.
                    var fs = par_node.TreeView.Font.Style;
                    if (styl.IndexOf("B") >= 0)
                        fs |= FontStyle.Bold;
                    if (styl.IndexOf("I") >= 0)
                        fs |= FontStyle.Italic;
                    if (styl.IndexOf("U") >= 0)
                        fs |= FontStyle.Underline;
                    if (styl.IndexOf("S") >= 0)
                        fs |= FontStyle.Strikeout;
                    par_node.NodeFont = new Font(par_node.TreeView.Font, fs);
                }
                // Clearing first makes a repeated call replace the branch instead of appending
                // duplicate nodes.
                par_node.Nodes.Clear();
                var dostep = "";
                // The constant 'tm' column supplies the Tag prefix that the other helpers strip
                // with Substring(2).
                txtsql = "SELECT 'tm' AS rodzaj, tem_id, nazwa, par_id, nod_rgb, nod_styl FROM pla_tematy WHERE par_id = 0 ORDER BY kolejnosc, nazwa";
                var comTematy = new OleDbCommand(txtsql, conTematy);
                OleDbDataReader myreader = comTematy.ExecuteReader();
                while (myreader.Read())
                {
                    var node = par_node.Nodes.Add(myreader["nazwa"].ToString());
                    node.Tag = myreader["rodzaj"].ToString() + myreader["tem_id"].ToString(); // żeby określić czy tm lub sr a za chwilę id
                    var mrgb = myreader["nod_rgb"].ToString();
                    if (mrgb.Length > 0)
                    {
                        var cr = Color.FromArgb(Convert.ToInt32(mrgb));
                        node.ForeColor = cr;
                    }
                    var mstyl = myreader["nod_styl"].ToString();
                    if (mstyl.Length > 0)
                    {
                        var fs = node.TreeView.Font.Style;
                        if (mstyl.IndexOf("B") >= 0)
                            fs |= FontStyle.Bold;
                        if (mstyl.IndexOf("I") >= 0)
                            fs |= FontStyle.Italic;
                        if (mstyl.IndexOf("U") >= 0)
                            fs |= FontStyle.Underline;
                        if (mstyl.IndexOf("S") >= 0)
                            fs |= FontStyle.Strikeout;
                        node.NodeFont = new Font(node.TreeView.Font, fs);
                    }
                    if (node.Tag.ToString() == par_selected)
                        node_selected = node;
                    // The same connection is passed down while this reader is still open, so the
                    // nested readers share it. node_selected is passed by ref so that a match
                    // found at any depth is reported back here.
                    TreeMenuTematySub(node, myreader["tem_id"].ToString(), conTematy, par_selected, ref node_selected, dostep, lista);
                    // A marker found at index 0 of lista does not count, because IndexOf must be
                    // above zero. This decision also runs inside the Sub call for the same node,
                    // with the same result.
                    if (lista.IndexOf(node.FullPath + "0") > 0)
                        node.Collapse();
                    else if (lista.Count > 0)
                        node.Expand();
                    
                }
                if (node_selected != null)
                    view.SelectedNode = node_selected;
                myreader.Close();
                conTematy.Close();
                // This runs after the child selection, so if par_selected names the root itself,
                // the root wins.
                if (par_node.Tag.ToString() == par_selected )
                    view.SelectedNode = par_node;
                view.EndUpdate();
            }
            catch (Exception e)
            {
                // EndUpdate must also run on failure, or the view stays frozen; closing the
                // connection also closes its open readers.
                view.EndUpdate();
                conTematy.Close();
                FunSys.ErrorHandler(e,"Błąd odczytu menu Tematy", txtsql);
            }
        }

        /// <summary>
        /// Adds the children of the record par_id under par_node depth-first, ordered by kolejnosc
        /// and then nazwa. The recursion ends at records that have no children. Once all of
        /// par_node's children are built, it decides whether par_node is collapsed or expanded.
        /// </summary>
        private static void TreeMenuTematySub(TreeNode par_node
                                            , string par_id
                                            , OleDbConnection par_con
                                            , string par_idselected
                                            , ref TreeNode node_selected
                                            , string par_dostep
                                            , List<string> lista)
        {
            var txtsql = "SELECT * FROM pla_tematy WHERE par_id = ? ORDER BY kolejnosc, nazwa";
            var comTematy = new OleDbCommand(txtsql, par_con);
            // par_id comes from the parent's tem_id text, so it must parse as an integer. The
            // positional "?" placeholder takes its value from this parameter.
            comTematy.Parameters.AddWithValue("@par_id", Convert.ToInt32(par_id));
            OleDbDataReader myreader = comTematy.ExecuteReader();
            while (myreader.Read())
            {
                var node = par_node.Nodes.Add(myreader["nazwa"].ToString());
                // The prefix is fixed to "tm" here, whereas the top level takes it from the rodzaj
                // column. Both give the same tag form.
                node.Tag = "tm" + myreader["tem_id"].ToString(); // żeby określić czy tm lub sr a za chwilę id
                var mrgb = myreader["nod_rgb"].ToString();
                if (mrgb.Length > 0)
                {
                    var cr = Color.FromArgb(Convert.ToInt32(mrgb));
                    node.ForeColor = cr;
                }
                var mstyl = myreader["nod_styl"].ToString();
                if (mstyl.Length > 0)
                {
                    var fs = node.TreeView.Font.Style;
                    if (mstyl.IndexOf("B") >= 0)
                        fs |= FontStyle.Bold;
                    if (mstyl.IndexOf("I") >= 0)
                        fs |= FontStyle.Italic;
                    if (mstyl.IndexOf("U") >= 0)
                        fs |= FontStyle.Underline;
                    if (mstyl.IndexOf("S") >= 0)
                        fs |= FontStyle.Strikeout;
                    node.NodeFont = new Font(node.TreeView.Font, fs);
                }
                if (node.Tag.ToString() == par_idselected)
                    node_selected = node;
                TreeMenuTematySub(node, myreader["tem_id"].ToString(), par_con, par_idselected, ref node_selected, par_dostep, lista);
            }
            if (lista.IndexOf(par_node.FullPath + "0") > 0)
                par_node.Collapse();
            else if (lista.Count > 0)
                par_node.Expand();
            myreader.Close();
        }

        /// <summary>
        /// Mirrors TreeMenuTematy for pla_statusy. Tags are "st" plus stat_id, and the messages and
        /// parameter keys come from the status root node.
        /// </summary>
        public static void TreeMenuStatusy(TreeView view, TreeNode par_node, string par_selected, List<string> lista)
        {
            var txtsql = "";
            var conStatus = new OleDbConnection(ParBaza.BazaConStr);
            conStatus.Open();
            try
            {
                view.BeginUpdate();
                TreeNode node_selected = null;
                // zapamiętanie koloru i stylu nazwy w menu Statusy
                var rgb = FunBaza.ParametrOdczyt(par_node.Tag.ToString() + "_rgb", "");
                if (rgb.Length > 0)
                {
                    var c = Color.FromArgb(Convert.ToInt32(rgb));
                    par_node.ForeColor = c;
                }
                var styl = FunBaza.ParametrOdczyt(par_node.Tag.ToString() + "_styl", "");
                if (styl.Length > 0)
                {
                    var fs = par_node.TreeView.Font.Style;
                    if (styl.IndexOf("B") >= 0)
                        fs |= FontStyle.Bold;
                    if (styl.IndexOf("I") >= 0)
                        fs |= FontStyle.Italic;
                    if (styl.IndexOf("U") >= 0)
                        fs |= FontStyle.Underline;
                    if (styl.IndexOf("S") >= 0)
                        fs |= FontStyle.Strikeout;
                    par_node.NodeFont = new Font(par_node.TreeView.Font, fs);
                }
                //----------- węzły statusy
                par_node.Nodes.Clear();
                var dostep = "";
                txtsql = "SELECT 'st' AS rodzaj, stat_id, nazwa, par_id, nod_rgb, nod_styl FROM pla_statusy WHERE par_id = 0 ORDER BY kolejnosc, nazwa";
                var comStatus = new OleDbCommand(txtsql, conStatus);
                OleDbDataReader myreader = comStatus.ExecuteReader();
                while (myreader.Read())
                {
                    var node = par_node.Nodes.Add(myreader["nazwa"].ToString());
                    node.Tag = myreader["rodzaj"].ToString() + myreader["stat_id"].ToString(); // żeby określić czy tm lub sr a za chwilę id
                    var mrgb = myreader["nod_rgb"].ToString();
                    if (mrgb.Length > 0)
                    {
                        var cr = Color.FromArgb(Convert.ToInt32(mrgb));
                        node.ForeColor = cr;
                    }
                    var mstyl = myreader["nod_styl"].ToString();
                    if (mstyl.Length > 0)
                    {
                        var fs = node.TreeView.Font.Style;
                        if (mstyl.IndexOf("B") >= 0)
                            fs |= FontStyle.Bold;
                        if (mstyl.IndexOf("I") >= 0)
                            fs |= FontStyle.Italic;
                        if (mstyl.IndexOf("U") >= 0)
                            fs |= FontStyle.Underline;
                        if (mstyl.IndexOf("S") >= 0)
                            fs |= FontStyle.Strikeout;
                        node.NodeFont = new Font(node.TreeView.Font, fs);
                    }
                    if (node.Tag.ToString() == par_selected)
                        node_selected = node;
                    // The connection is shared with the recursive reader, as in the Tematy loader.
                    // node_selected is collected by ref from every depth.
                    TreeMenuStatusySub(node, myreader["stat_id"].ToString(), conStatus, par_selected, ref node_selected, dostep, lista);
                    if (lista.IndexOf(node.FullPath + "0") > 0)
                        node.Collapse();
                    else if (lista.Count > 0)
                        node.Expand();
                }
                // Selecting after the loop means the last matching node is chosen if several tags
                // equal par_selected.
                if (node_selected != null)
                    view.SelectedNode = node_selected;
                myreader.Close();
                conStatus.Close();
                if (par_node.Tag.ToString() == par_selected)
                    view.SelectedNode = par_node;
                view.EndUpdate();
            }
            catch (Exception e)
            {
                view.EndUpdate();
                conStatus.Close();
                FunSys.ErrorHandler(e, "Błąd odczytu menu Statusy", txtsql);
            }
        }

        /// <summary>
        /// Recursive child loader for pla_statusy, with the same structure and collapse logic as
        /// TreeMenuTematySub.
        /// </summary>
        private static void TreeMenuStatusySub(TreeNode par_node
                                            , string par_id
                                            , OleDbConnection par_con
                                            , string par_idselected
                                            , ref TreeNode node_selected
                                            , string par_dostep
                                            , List<string> lista)
        {
            var txtsql = "SELECT * FROM pla_statusy WHERE par_id = ? ORDER BY kolejnosc, nazwa";
            var comStatus = new OleDbCommand(txtsql, par_con);
            comStatus.Parameters.AddWithValue("@par_id", Convert.ToInt32(par_id));
            OleDbDataReader myreader = comStatus.ExecuteReader();
            while (myreader.Read())
            {
                var node = par_node.Nodes.Add(myreader["nazwa"].ToString());
                node.Tag = "st" + myreader["stat_id"].ToString(); // żeby określić czy tm lub sr a za chwilę id
                var mrgb = myreader["nod_rgb"].ToString();
                if (mrgb.Length > 0)
                {
                    var cr = Color.FromArgb(Convert.ToInt32(mrgb));
                    node.ForeColor = cr;
                }
                var mstyl = myreader["nod_styl"].ToString();
                if (mstyl.Length > 0)
                {
                    var fs = node.TreeView.Font.Style;
                    if (mstyl.IndexOf("B") >= 0)
                        fs |= FontStyle.Bold;
                    if (mstyl.IndexOf("I") >= 0)
                        fs |= FontStyle.Italic;
                    if (mstyl.IndexOf("U") >= 0)
                        fs |= FontStyle.Underline;
                    if (mstyl.IndexOf("S") >= 0)
                        fs |= FontStyle.Strikeout;
                    node.NodeFont = new Font(node.TreeView.Font, fs);
                }
                if (node.Tag.ToString() == par_idselected)
                    node_selected = node;
                TreeMenuStatusySub(node, myreader["stat_id"].ToString(), par_con, par_idselected, ref node_selected, par_dostep, lista);
            }
            if (lista.IndexOf(par_node.FullPath + "0") > 0)
                par_node.Collapse();
            else if (lista.Count > 0)
                par_node.Expand();
            myreader.Close();
        }

        /// <summary>
        /// Flattens the top-level branch whose text equals galaz into combo items, in depth-first
        /// preorder. The same items go into mnu when it is given. Each item's value is the numeric
        /// part of the node tag; the optional root item has value 0. If galaz is not found, the
        /// combo ends up bound to an empty list.
        /// </summary>
        public static void TreeMenuToCombo(TreeView tree, ComboBox cmb, ContextMenuStrip mnu, string galaz, bool full_path, bool usun_root, bool ukryj_node)
        {
            Boolean flaga_node;
            int id;
            // The data source must be detached before Items.Clear, because a bound ComboBox does
            // not allow its Items to be changed directly.
            cmb.DataSource = null;
            cmb.Items.Clear();
            if (mnu != null)
                mnu.Items.Clear();
            var cmbItems = new ArrayList();
            TreeNode mainNode = null;
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.Text == galaz)
                {
                    mainNode = node;
                    break;
                }
            }
            if (mainNode != null)
            {
                if (!usun_root)
                {
                    var currentNode = mainNode.FullPath;
                    if (!full_path)
                        currentNode = mainNode.Text;
                    CmbItmNumVal cmbItem = new CmbItmNumVal(currentNode, 0, "");
                    cmbItems.Add(cmbItem);
                }
                // The hidden-id list depends on the branch text: "Statusy" reads pla_statusy, and
                // any other text reads pla_tematy. When ukryj_node is false, the list is emptied
                // so that nothing is filtered.
                var lista_ukryty = TreeMenuListaUkrytych(mainNode.Text);
                if (!ukryj_node)
                    lista_ukryty.Clear();
                foreach (TreeNode node in mainNode.Nodes)
                {
                    id = 0;
                    // A tag like "tm12" yields id 12. Tags whose remainder is not an integer are
                    // skipped but still recursed into.
                    flaga_node = int.TryParse(node.Tag.ToString().Substring(2), out id);
                    if (flaga_node && lista_ukryty.IndexOf(id) < 0)
                    {
                        var currentNode = node.FullPath;
                        if (usun_root)
                            currentNode = currentNode.Replace(galaz + " / ", "");
                        if (!full_path)
                            currentNode = node.Text;
                        var cmbItem = new CmbItmNumVal(currentNode, id, "");
                        cmbItems.Add(cmbItem);
                    }
                    // Recursion runs even for hidden or skipped nodes, so their descendants can
                    // still appear in the list.
                    TreeMenuToComboSub(cmbItems, galaz, node, lista_ukryty, full_path, usun_root);
                }
            }
            cmb.DataSource = cmbItems;
            if (cmbItems.Count > 0)
            {
                // A fresh BindingContext gives this combo its own currency manager. Its selection
                // therefore does not follow other controls bound to the same list.
                cmb.BindingContext = new BindingContext();
                cmb.DisplayMember = "Display";
                cmb.ValueMember = "Value";
                if (mnu != null)
                {
                    for (var i = 0; i < cmbItems.Count; i++)
                    {
                        var cmbItem = (CmbItmNumVal)cmbItems[i];
                        // Each menu entry carries the same value as its combo item in Tag, so a
                        // click handler can read the id without looking at the combo.
                        ToolStripItem menuitem = new ToolStripMenuItem { Text = cmbItem.Display, Tag = cmbItem.Value };
                        mnu.Items.Add(menuitem);
                    }
                }
            }
        }

        // Rekurencyjna obsługa węzła z drzewka
        private static void TreeMenuToComboSub(ArrayList lista, string galaz, TreeNode mainNode, List<int> lista_ukryty, bool sciezka, bool usun_root)
        {
            int id;
            bool flaga_node;
            CmbItmNumVal cmbItem;
            string currentNode;
            foreach (TreeNode node in mainNode.Nodes)
            {
                id = 0;
                flaga_node = int.TryParse(node.Tag.ToString().Substring(2), out id);
                if (flaga_node && lista_ukryty.IndexOf(id) < 0)
                {
                    currentNode = node.FullPath;
                    if (usun_root)
                        currentNode = currentNode.Replace(galaz + " / ", "");
                    if (!sciezka)
                        currentNode = node.Text;
                    cmbItem = new CmbItmNumVal(currentNode, id, "");
                    lista.Add(cmbItem);
                }
                TreeMenuToComboSub(lista, galaz, node, lista_ukryty, sciezka, usun_root);
            }
        }

        /// <summary>
        /// Returns the ids flagged nod_ukryty = 1 in either table. The unboxing cast requires the
        /// id column to come back as Int32.
        /// </summary>
        private static List<int> TreeMenuListaUkrytych(string opcja)
        {
            var lista = new List<int>();
            var sql = "SELECT tem_id FROM pla_tematy WHERE nod_ukryty = 1";
            if (opcja == "Statusy")
                sql = "SELECT stat_id FROM pla_statusy WHERE nod_ukryty = 1";
            OleDbDataReader myreader = FunBaza.ExecuteReader(sql);
            while (myreader.Read())
            {
                // A row is added for each flagged record, with no de-duplication. The list is only
                // used for membership tests.
                lista.Add((int)myreader[0]);
            }
            myreader.Close();
            return lista;
        }

        // przekazuje id menu oraz id wszystkich jego podmenu 1,2,3,4 ...
        public static string TreeSubNodesId(TreeNode par_node)
        {
            var lista = "";
            string node_txt = par_node.Tag.ToString().Substring(2); // pomijamy tm lub sr lub id
            lista = lista + node_txt + ",";
            foreach (TreeNode sel_node in par_node.Nodes)
            {
                node_txt = sel_node.Tag.ToString().Substring(2); // pomijamy tm lub sr lub id
                lista = lista + node_txt + ",";
                lista += TreeSubNodesIdSub(sel_node);
            }
            // The string always has at least the node's own id and a comma here, so this just
            // removes the trailing comma.
            if (lista.Length > 0)
                lista = lista.Substring(0, lista.Length - 1);
            return lista;
        }

        /// <summary>
        /// Returns descendant ids in preorder, each followed by a comma. The caller removes the
        /// final comma.
        /// </summary>
        private static string TreeSubNodesIdSub(TreeNode par_node)
        {
            var lista = "";
            string node_txt;
            foreach (TreeNode sel_node in par_node.Nodes)
            {
                node_txt = sel_node.Tag.ToString().Substring(2); // pomijamy tm lub sr lub id
                lista = lista + node_txt + ",";
                lista += TreeSubNodesIdSub(sel_node);
            }
            return lista;
        }

        /// <summary>
        /// Selects the node whose id equals tem_id anywhere under the "Tematy" root. Only the
        /// numeric part of the tag is compared.
        /// </summary>
        public static void TreeMenuUstawTemat(TreeView tree, int tem_id)
        {
            string tag2;
            TreeNode temat = null;
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.Text == "Tematy")
                {
                    temat = node;
                    break;
                }
            }
            if (temat != null)
            {
                foreach (TreeNode node in temat.Nodes)
                {
                    tag2 = node.Tag.ToString().Substring(2);
                    if (tag2 == tem_id.ToString())
                    {
                        // This break ends the scan only for a direct child. A match found inside a
                        // recursive call does not stop the remaining siblings from being scanned.
                        tree.SelectedNode = node;
                        break;
                    }
                    TreeMenuUstawTematSub(tree, node, tem_id);
                }
            }
        }

        /// <summary>
        /// Depth-first search below mainNode. break leaves only the current level, so on duplicate
        /// ids the last match in preorder keeps the selection.
        /// </summary>
        private static void TreeMenuUstawTematSub(TreeView tree, TreeNode mainNode, int tem_id)
        {
            string tag2;
            foreach (TreeNode node in mainNode.Nodes)
            {
                tag2 = node.Tag.ToString().Substring(2);
                if (tag2 == tem_id.ToString())
                {
                    tree.SelectedNode = node;
                    break;
                }
                TreeMenuUstawTematSub(tree, node, tem_id);
            }
        }

        /// <summary>
        /// Walks the galaz branch in one pass with two independent roles. It selects the node
        /// matching selected_id, and it gives the node matching selected2_id the Control background
        /// while resetting every other node to Window. The highlighted node is returned through
        /// sel2_node, or null if none matched.
        /// </summary>
        public static void TreeMenuUstaw(TreeView tree, string galaz, string selected_id, string selected2_id, out TreeNode sel2_node)
        {
            string tag2;
            TreeNode mainNode = null;
            sel2_node = null;
            foreach (TreeNode node in tree.Nodes)
            {
                if (node.Text == galaz)
                {
                    mainNode = node;
                    break;
                }
            }
            if (mainNode != null)
            {
                foreach (TreeNode node in mainNode.Nodes)
                {
                    tag2 = node.Tag.ToString().Substring(2);
                    if (selected_id.Length > 0 && tag2 == selected_id)
                        tree.SelectedNode = node;
                    // An empty selected2_id leaves all background colours unchanged, so an earlier
                    // highlight remains.
                    if (selected2_id.Length > 0)
                    {
                        if (tag2 == selected2_id)
                        {
                            node.BackColor = SystemColors.Control;
                            sel2_node = node;
                        }
                        else
                            node.BackColor = SystemColors.Window;
                    }
                    TreeMenuUstawSub(tree, node, selected_id, selected2_id, ref sel2_node);
                }
            }
        }

        /// <summary>
        /// Recursive part of TreeMenuUstaw with the same selection and highlight rules, applied at
        /// every depth.
        /// </summary>
        private static void TreeMenuUstawSub(TreeView tree, TreeNode mainNode, string selected_id, string selected2_id, ref TreeNode sel2_node)
        {
            string tag2;
            foreach (TreeNode node in mainNode.Nodes)
            {
                tag2 = node.Tag.ToString().Substring(2);
                if (selected_id.Length > 0 && tag2 == selected_id)
                    tree.SelectedNode = node;
                if (selected2_id.Length > 0)
                {
                    if (tag2 == selected2_id)
                    {
                        node.BackColor = SystemColors.Control;
                        sel2_node = node;
                    }
                    else
                        node.BackColor = SystemColors.Window;
                }
                TreeMenuUstawSub(tree, node, selected_id, selected2_id, ref sel2_node);
            }
        }

        // ustawia koniecze podświetlenie wybranego node w "Tematy lub Statusy"
        public static void TreeMenuUstawSel2Node(TreeView tree, ref TreeNode sel2)
        {
            // A null sel2 is the one case where backgrounds are left untouched.
            if (sel2 == null)
                return;
            foreach (TreeNode node in tree.Nodes)
            {
                // Full tags are compared here, including the prefix, so "tm5" and "st5" do not
                // match. The search covers every branch, including the top-level nodes.
                if (node.Tag.ToString() == sel2.Tag.ToString())
                {
                    node.BackColor = SystemColors.Control;
                    // sel2 is rebound to the node now in the tree. After a branch is rebuilt, a
                    // reference to the old node object becomes one to its replacement with the
                    // same tag.
                    sel2 = node;
                }
                else
                    node.BackColor = SystemColors.Window;
                TreeMenuUstawSel2NodeSub(node, ref sel2);
            }
        }

        /// <summary>
        /// Recursive half of TreeMenuUstawSel2Node. It highlights the node whose tag equals sel2's
        /// tag and resets all other nodes below par_node to Window. sel2 must not be null here; the
        /// public method checks this.
        /// </summary>
        public static void TreeMenuUstawSel2NodeSub(TreeNode par_node, ref TreeNode sel2)
        {
            foreach (TreeNode node in par_node.Nodes)
            {
                if (node.Tag.ToString() == sel2.Tag.ToString())
                {
                    node.BackColor = SystemColors.Control;
                    sel2 = node;
                }
                else
                    node.BackColor = SystemColors.Window;
                TreeMenuUstawSel2NodeSub(node, ref sel2);
            }
        }
    }
}
