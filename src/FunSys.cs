/*
 * Static helpers for a WinForms program, in three groups. The first saves and restores a
 * TreeView's expansion, width, start and filter node, and per-node colours and font styles, in
 * program registry subkeys through FunReg; each save method has a read counterpart that must use
 * the same key layout. The second manages an attachment ListView whose columns ListaDodajItem
 * fills and ListaPlikiTmp reads by position. ListaPlikiTmp extracts stored files through FunBaza
 * into ParProg.FolderTemp before they are saved, converted to PDF with PdfSharp, or attached to a
 * MAPI mail. The rest builds SQL date literals, formats sizes, opens files and addresses, and
 * shows errors through frmError.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Runtime.InteropServices;
using System.Collections; // Hashtable
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;

namespace Alnenia
{
    /// <summary>
    /// All members are static and the class keeps no fields of its own, so calls can be made in any
    /// order.
    /// </summary>
    class FunSys
    {
        // * funkcje ogólnego przeznaczenia *

        #region Deklaracje

        public const uint SW_NORMAL = 1;
        [DllImport("User32")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("User32")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern short GetKeyState(int nVirtKey);

        /// <summary>
        /// SetLastError lets the parameterless Win32Exception thrown in OtworzZaPomoca pick up the
        /// error code of a failed call.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);

        /// <summary>
        /// Copies the INI value, or lpDefault when the key is absent, into lpReturnedString, which
        /// must have room for nSize characters. Returns the count of characters copied.
        /// </summary>
        [DllImport("kernel32")]//returns 0 terminated string
        public static extern uint GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           StringBuilder lpReturnedString,
           uint nSize,
           string lpFileName);

        /// <summary>
        /// Only values 2 and 7 are explicit, and the rest follow on by one: NETWORK is 3, BATCH 4,
        /// SERVICE 5, NETWORK_CLEARTEXT 8 and NEW_CREDENTIALS 9.
        /// </summary>
        public enum LogonType : int
        {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK,
            LOGON32_LOGON_BATCH,
            LOGON32_LOGON_SERVICE,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT,
            LOGON32_LOGON_NEW_CREDENTIALS
        }

        /// <summary>
        /// Passed by ref to ShellExecuteEx, so the field order must keep to the native structure's
        /// layout. Size must be set to Marshal.SizeOf of the struct before each call.
        /// </summary>
        public struct ShellExecuteInfo
        {
            public int Size;
            public uint Mask;
            public IntPtr hwnd;
            public string Verb;
            public string File;
            public string Parameters;
            public string Directory;
            public uint Show;
            public IntPtr InstApp;
            public IntPtr IDList;
            public string Class;
            public IntPtr hkeyClass;
            public uint HotKey;
            public IntPtr Icon;
            public IntPtr Monitor;
        };

        #endregion

        #region TreeViewRegistry

        /// <summary>
        /// Appends one entry per node in depth-first pre-order: the node's FullPath with "1" added
        /// when it is expanded and "0" when not, so an expanded node "A\B" gives "A\B1". The list
        /// must already exist, since it is only appended to. The method always returns true.
        /// </summary>
        public static bool TreeViewToList(TreeView par_tree, ref List<string> lista)
        {
            foreach (TreeNode tn in par_tree.Nodes)
            {
                lista.Add(tn.FullPath + (tn.IsExpanded ?"1" : "0"));
                TreeViewNodeToList(tn, ref lista);
            }

            return true;
        }
        /// <summary>
        /// Recursive step of TreeViewToList. It visits children before moving on to the next
        /// sibling, which keeps parents ahead of their descendants in the list.
        /// </summary>
        private static void TreeViewNodeToList(TreeNode par_node, ref List<string> lista)
        {
            foreach (TreeNode tn in par_node.Nodes)
            {
                lista.Add(tn.FullPath + (tn.IsExpanded ? "1" : "0"));
                TreeViewNodeToList(tn, ref lista);
            }
        }
        /// <summary>
        /// Always writes Ustaw, Szerokosc, Start and Filtr under par_nazwa, and writes per-node
        /// expansion flags only when par_ustaw is "1". On reading, the width comes from
        /// ParProg.TreeMenuSzerokosc, not from the stored Szerokosc value. Always returns true.
        /// </summary>
        public static bool TreeViewWygladZapisz(string par_nazwa, TreeView par_tree, string par_ustaw, int par_szerokosc, string par_startmenu, string par_filtrmenu)
        {
            // An empty setting is stored as "0", so the reader, which tests only for "1", treats
            // it as off.
            if (par_ustaw.Length == 0) par_ustaw = "0";
            FunReg.ProgSubKeySave(par_nazwa, "Ustaw", par_ustaw);

            FunReg.ProgSubKeySave(par_nazwa, "Szerokosc", par_szerokosc.ToString());
            FunReg.ProgSubKeySave(par_nazwa, "Start", par_startmenu);
            FunReg.ProgSubKeySave(par_nazwa, "Filtr", par_filtrmenu);

            // When the setting is not "1", Rozwin values saved earlier are left in place; the
            // reader ignores them because it checks Ustaw first.
            if (par_ustaw == "1")
            {
                foreach (TreeNode tn in par_tree.Nodes)
                {
                    // Every node is keyed by FullPath, and TreeViewWygladOdczyt reads them the same
                    // way.
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.FullPath, "Rozwin", tn.IsExpanded ? "1" : "0");
                    TreeViewWygladNodeZapisz(par_nazwa, tn);
                }
            }
            return true;
        }
        /// <summary>
        /// Recursive step that writes one Rozwin value per descendant, under a subkey named by the
        /// node's FullPath.
        /// </summary>
        private static void TreeViewWygladNodeZapisz(string par_nazwa, TreeNode par_node)
        {
            foreach (TreeNode tn in par_node.Nodes)
            {
                FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.FullPath, "Rozwin", tn.IsExpanded ? "1" : "0");
                TreeViewWygladNodeZapisz(par_nazwa, tn);
            }
        }
        /// <summary>
        /// Walks every node once. When Ustaw is "1", each node is expanded or collapsed from its
        /// stored Rozwin, and a missing value collapses the node because it does not equal "1". A
        /// node whose Tag text equals Start becomes SelectedNode, and one whose Tag text equals
        /// Filtr gets the Control back colour and is returned. Always returns true.
        /// </summary>
        public static bool TreeViewWygladOdczyt(string par_nazwa, TreeView par_tree, out TreeNode sel2_node)
        {
            // Stays null when no node's Tag matches the stored filter. When several match, the
            // last one visited wins, because the recursion overwrites it by ref.
            sel2_node = null;

            string par = "";

            string par_startowe = FunReg.ProgSubKeyRead(par_nazwa, "Start", "");
            string par_filtr = FunReg.ProgSubKeyRead(par_nazwa, "Filtr", "");
            
            // The start and filter nodes are applied at every start; the width and the expansion
            // only when the menu look was saved.
            string par_ustaw = FunReg.ProgSubKeyRead(par_nazwa, "Ustaw", "0");

            if (par_ustaw == "1")
                par_tree.Width = ParProg.TreeMenuSzerokosc;

            foreach (TreeNode tn in par_tree.Nodes)
            {
                // Every node is keyed by FullPath. This matches the save side, so both must
                // change together.
                if (par_ustaw == "1")
                {
                    par = FunReg.ProgSubKeyRead(par_nazwa + "\\" + tn.FullPath, "Rozwin", "");
                    if (par == "1") tn.Expand();
                    else tn.Collapse();
                }
                // Top-level nodes without a Tag still have their expansion restored, but they take
                // no part in start or filter matching.
                if (tn.Tag != null)
                {
                    if (tn.Tag.ToString() == par_startowe) par_tree.SelectedNode = tn;
                    if (tn.Tag.ToString() == par_filtr)
                    {
                        tn.BackColor = SystemColors.Control;
                        sel2_node = tn;
                    }
                }
                TreeViewWygladNodeOdczyt(par_nazwa, tn, par_startowe, par_filtr, par_ustaw, par_tree, ref sel2_node);
            }
            return true;
        }
        /// <summary>
        /// Recursive counterpart for descendants. sel2_node is passed by ref so that a match at any
        /// depth reaches the caller.
        /// </summary>
        private static void TreeViewWygladNodeOdczyt(string par_nazwa, TreeNode par_node, string par_startowe, string par_filtr, string par_ustaw, TreeView par_tree, ref TreeNode sel2_node)
        {
            string par = "";

            foreach (TreeNode tn in par_node.Nodes)
            {
                if (par_ustaw == "1")
                {
                    par = FunReg.ProgSubKeyRead(par_nazwa + "\\" + tn.FullPath, "Rozwin", "");
                    if (par == "1") tn.Expand();
                    else tn.Collapse();
                }
                // Descendant nodes must carry a Tag, since ToString is called on it here with no
                // null test.
                if (tn.Tag.ToString() == par_startowe) par_tree.SelectedNode = tn;
                if (tn.Tag.ToString() == par_filtr)
                {
                    tn.BackColor = SystemColors.Control;
                    sel2_node = tn;
                }

                TreeViewWygladNodeOdczyt(par_nazwa, tn, par_startowe, par_filtr, par_ustaw, par_tree, ref sel2_node);
            }
        }
        /// <summary>
        /// Writes under par_nazwa plus "\_style", keyed by each node's Tag text rather than its
        /// FullPath, so nodes sharing a Tag share one subkey and the last one written wins. Per
        /// node it stores Kolor (the colour name), Rgb (the ARGB value as a decimal string) and
        /// Styl (style letters). Always returns true.
        /// </summary>
        public static bool TreeViewStylZapisz(string par_nazwa, TreeView par_tree, string par_ustaw)
        {
            par_nazwa = par_nazwa + "\\_style";
            if (par_ustaw.Length == 0) par_ustaw = "0";
            FunReg.ProgSubKeySave(par_nazwa, "Ustaw", par_ustaw);

            if (par_ustaw == "1")
            {
                foreach (TreeNode tn in par_tree.Nodes)
                {
                    Font fnt;
                    // A temporary Font copy is made from the node's own font, or from the tree's
                    // font when the node has none, only to read the style flags; it is disposed
                    // straight after.
                    if (tn.NodeFont != null) fnt = new Font(tn.NodeFont, tn.NodeFont.Style);
                    else fnt = new Font(tn.TreeView.Font, tn.TreeView.Font.Style);
                    // Letters are appended in the fixed order B, I, U, S, so a bold and underlined
                    // font is stored as "BU". The readers look for each letter on its own, so the
                    // order does not matter to them.
                    string styl = fnt.Bold ? "B" : "";
                    styl += fnt.Italic ? "I" : "";
                    styl += fnt.Underline ? "U" : "";
                    styl += fnt.Strikeout ? "S" : "";
                    fnt.Dispose();
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.Tag.ToString(), "Kolor", tn.ForeColor.Name);
                    // ToArgb yields a signed int, for example -16777216 for opaque black. The
                    // readers parse it back with Convert.ToInt32 and skip the values "0" and "".
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.Tag.ToString(), "Rgb", tn.ForeColor.ToArgb().ToString());
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.Tag.ToString(), "Styl", styl);

                    TreeViewStylNodeZapisz(par_nazwa, tn);
                }
            }
            return true;
        }
        /// <summary>
        /// Recursive step that writes the same three values for every descendant, keyed by Tag
        /// text.
        /// </summary>
        private static void TreeViewStylNodeZapisz(string par_nazwa, TreeNode par_node)
        {
            foreach (TreeNode tn in par_node.Nodes)
            {
                Font fnt;
                if (tn.NodeFont != null) fnt = new Font(tn.NodeFont, tn.NodeFont.Style);
                else fnt = new Font(tn.TreeView.Font, tn.TreeView.Font.Style);
                string styl = fnt.Bold ? "B" : "";
                styl += fnt.Italic ? "I" : "";
                styl += fnt.Underline ? "U" : "";
                styl += fnt.Strikeout ? "S" : "";
                fnt.Dispose();
                FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.Tag.ToString(), "Kolor", tn.ForeColor.Name);
                FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.Tag.ToString(), "Rgb", tn.ForeColor.ToArgb().ToString());
                FunReg.ProgSubKeySave(par_nazwa + "\\" + tn.Tag.ToString(), "Styl", styl);

                TreeViewStylNodeZapisz(par_nazwa, tn);
            }
        }
        /// <summary>
        /// Runs only when the "Ustaw temat" or "Ustaw status" flag is "1"; otherwise the tree is
        /// left untouched. Top-level nodes are sorted by the first two characters of their Tag.
        /// "tm" nodes get stored styling when the temat flag is on, and "st" nodes when the status
        /// flag is on. Every other top-level node is reset. Descendants are always styled by
        /// TreeViewStylNodeOdczyt, whatever their category.
        /// </summary>
        public static bool TreeViewStylOdczyt(string par_nazwa, TreeView par_tree)
        {
            par_nazwa = par_nazwa + "\\_style";
            string par = "";

            string par_ustaw = FunReg.ProgSubKeyRead(par_nazwa, "Ustaw temat", "0");
            string par_ust_status = FunReg.ProgSubKeyRead(par_nazwa, "Ustaw status", "0");
            if (par_ustaw == "1" | par_ust_status == "1")
            {
                // BeginUpdate and EndUpdate stop the tree from repainting after each node change.
                // EndUpdate is reached only if no node throws along the way.
                par_tree.BeginUpdate();
                foreach (TreeNode tn in par_tree.Nodes)
                {
                    // Substring(0, 2) needs every top-level Tag to have at least two characters.
                    // For example, with the temat flag "1" and the status flag "0", a node tagged
                    // "tm12" is styled and "st5" is reset.
                    if ((tn.Tag.ToString().Substring(0, 2) == "tm" & par_ustaw == "1") || (tn.Tag.ToString().Substring(0, 2) == "st" & par_ust_status == "1"))
                    {
                        par = FunReg.ProgSubKeyRead(par_nazwa + "\\" + tn.Tag.ToString(), "Rgb", "");
                        // An empty or "0" Rgb leaves the node's current ForeColor unchanged here,
                        // whereas the child routine resets it.
                        if (par.Length > 0 & par != "0")
                        {
                            Color col = Color.FromArgb(Convert.ToInt32(par));
                            tn.ForeColor = col;
                        }
                        par = FunReg.ProgSubKeyRead(par_nazwa + "\\" + tn.Tag.ToString(), "Styl", "");
                        // Each letter found ORs one flag onto the current style: the node's
                        // NodeFont when it has one, otherwise the tree font. Because each step
                        // sees the NodeFont the step before it set, "BI" ends as Bold|Italic. The
                        // new Font always takes its family and size from the tree's font.
                        if (par.IndexOf("B") >= 0)
                        {
                            FontStyle ft2 = par_tree.Font.Style;
                            if (tn.NodeFont != null)
                            {
                                ft2 = tn.NodeFont.Style;
                            }
                            ft2 |= FontStyle.Bold;
                            tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                        }
                        if (par.IndexOf("I") >= 0)
                        {
                            FontStyle ft2 = par_tree.Font.Style;
                            if (tn.NodeFont != null)
                            {
                                ft2 = tn.NodeFont.Style;
                            }
                            ft2 |= FontStyle.Italic;
                            tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                        }
                        if (par.IndexOf("U") >= 0)
                        {
                            FontStyle ft2 = par_tree.Font.Style;
                            if (tn.NodeFont != null)
                            {
                                ft2 = tn.NodeFont.Style;
                            }
                            ft2 |= FontStyle.Underline;
                            tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                        }
                        if (par.IndexOf("S") >= 0)
                        {
                            FontStyle ft2 = par_tree.Font.Style;
                            if (tn.NodeFont != null)
                            {
                                ft2 = tn.NodeFont.Style;
                            }
                            ft2 |= FontStyle.Strikeout;
                            tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                        }
                    }
                    else
                    {
                        // Nodes outside an enabled category return to the system window colours.
                        // An existing NodeFont keeps its style flags but takes the tree font's
                        // family and size.
                        tn.ForeColor = SystemColors.WindowText;
                        tn.BackColor = SystemColors.Window;
                        if (tn.NodeFont != null) tn.NodeFont = new Font(tn.TreeView.Font, tn.NodeFont.Style);
                    }
                    TreeViewStylNodeOdczyt(par_nazwa, tn, par_tree);
                }
                par_tree.EndUpdate();
                return true;
            }
            return true;
        }
        /// <summary>
        /// Unlike the top-level pass, there is no category test here, and a missing or "0" Rgb
        /// resets both colours to the window defaults. Style letters only add flags: when the node
        /// already has a NodeFont, the flags build on it and keep its family and size; otherwise
        /// they build on the tree font. A node with no stored Styl keeps whatever NodeFont it had.
        /// </summary>
        private static void TreeViewStylNodeOdczyt(string par_nazwa, TreeNode par_node, TreeView par_tree)
        {
            string par = "";

            foreach (TreeNode tn in par_node.Nodes)
            {
                par = FunReg.ProgSubKeyRead(par_nazwa + "\\" + tn.Tag.ToString(), "Rgb", "");
                if (par.Length > 0 & par != "0")
                {
                    Color col = Color.FromArgb(Convert.ToInt32(par));
                    tn.ForeColor = col;
                }
                else
                {
                    tn.ForeColor = SystemColors.WindowText;
                    tn.BackColor = SystemColors.Window;
                }
                par = FunReg.ProgSubKeyRead(par_nazwa + "\\" + tn.Tag.ToString(), "Styl", "");
                if (par.IndexOf("B") >= 0)
                {
                    FontStyle ft2 = par_tree.Font.Style;
                    if (tn.NodeFont != null)
                    {
                        ft2 = tn.NodeFont.Style;
                        ft2 |= FontStyle.Bold;
                        tn.NodeFont = new Font(tn.NodeFont, ft2);
                    }
                    else
                    {
                        ft2 = tn.TreeView.Font.Style;
                        ft2 |= FontStyle.Bold;
                        tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                    }
                }
                if (par.IndexOf("I") >= 0)
                {
                    FontStyle ft2 = par_tree.Font.Style;
                    if (tn.NodeFont != null)
                    {
                        ft2 = tn.NodeFont.Style;
                        ft2 |= FontStyle.Italic;
                        tn.NodeFont = new Font(tn.NodeFont, ft2);
                    }
                    else
                    {
                        ft2 = tn.TreeView.Font.Style;
                        ft2 |= FontStyle.Italic;
                        tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                    }
                }
                if (par.IndexOf("U") >= 0)
                {
                    FontStyle ft2 = par_tree.Font.Style;
                    if (tn.NodeFont != null)
                    {
                        ft2 = tn.NodeFont.Style;
                        ft2 |= FontStyle.Underline;
                        tn.NodeFont = new Font(tn.NodeFont, ft2);
                    }
                    else
                    {
                        ft2 = tn.TreeView.Font.Style;
                        ft2 |= FontStyle.Underline;
                        tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                    }
                }
                if (par.IndexOf("S") >= 0)
                {
                    FontStyle ft2 = par_tree.Font.Style;
                    if (tn.NodeFont != null)
                    {
                        ft2 = tn.NodeFont.Style;
                        ft2 |= FontStyle.Strikeout;
                        tn.NodeFont = new Font(tn.NodeFont, ft2);
                    }
                    else
                    {
                        ft2 = tn.TreeView.Font.Style;
                        ft2 |= FontStyle.Strikeout;
                        tn.NodeFont = new Font(tn.TreeView.Font, ft2);
                    }
                }

                TreeViewStylNodeOdczyt(par_nazwa, tn, par_tree);
            }
        }
        /// <summary>
        /// Reads every subkey name under par_nazwa plus "\_style" through FunReg.ProgKeyEnum and
        /// fills four parallel lists, where one index holds one tag's Kolor, Rgb and Styl. A value
        /// that is not stored comes back as "". When the enumeration gives null, all four lists are
        /// returned empty rather than null.
        /// </summary>
        public static void TreeViewStylListaOdczyt(string par_nazwa, out List<string> tag_list, out List<string> rgb_list, out List<string> naz_list, out List<string> styl_list)
        {
            tag_list = new List<string>();
            naz_list = new List<string>();
            rgb_list = new List<string>();
            styl_list = new List<string>();
            
            par_nazwa += "\\_style";
            string[] nazwy;
            FunReg.ProgKeyEnum(par_nazwa, out nazwy);
            if (nazwy != null)
            {
                foreach (string nz in nazwy)
                {
                    tag_list.Add(nz);
                    naz_list.Add(FunReg.ProgSubKeyRead(par_nazwa + "\\" + nz, "Kolor", ""));
                    rgb_list.Add(FunReg.ProgSubKeyRead(par_nazwa + "\\" + nz, "Rgb", ""));
                    styl_list.Add(FunReg.ProgSubKeyRead(par_nazwa + "\\" + nz, "Styl", ""));
                }
            }
        }
        /// <summary>
        /// Writes the two flags as "1" or "0", then one entry per tag. The other three lists are
        /// indexed by tag_list's positions, so each must have at least tag_list.Count items. An
        /// entry named "(domyślny)" with an empty style has its subkey deleted, so the readers
        /// treat that tag as unstyled; any other entry gets all three values written.
        /// </summary>
        public static void TreeViewStylListaZapisz(string par_nazwa, List<string> tag_list, List<string> rgb_list, List<string> naz_list, List<string> styl_list, bool ustaw_temat, bool ustaw_status)
        {
            par_nazwa = par_nazwa + "\\_style";
            string par = "0"; if (ustaw_temat) par = "1";
            FunReg.ProgSubKeySave(par_nazwa, "Ustaw temat", par);
            par = "0"; if (ustaw_status) par = "1";
            FunReg.ProgSubKeySave(par_nazwa, "Ustaw status", par);

            for (int i = 0; i < tag_list.Count; i++)
            {
                if (naz_list[i] == "(domyślny)" & styl_list[i] == "")
                {
                    FunReg.ProgSubKeyDelete(par_nazwa + "\\" + tag_list[i]);
                }
                else
                {
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tag_list[i], "Kolor", naz_list[i]);
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tag_list[i], "Rgb", rgb_list[i]);
                    FunReg.ProgSubKeySave(par_nazwa + "\\" + tag_list[i], "Styl", styl_list[i]);
                }
            }
        }
        #endregion

        #region Error handling

        /// <summary>
        /// Resets the wait cursor first so the dialog is not shown under it. The dialog is modal
        /// and owned by the first open form when one exists. The using block disposes it once it
        /// closes, and the call blocks until then.
        /// </summary>
        public static void ErrorHandler(Exception blad, string opis, string szczegoly)
        {
            Cursor.Current = Cursors.Default;
            using (Form frm = new frmError(blad, opis, szczegoly))
            {
                if (Application.OpenForms.Count > 0)
                    frm.ShowDialog(Application.OpenForms[0]);
                else
                    frm.ShowDialog();
            }
        }
        #endregion

        #region Pliki

        /// <summary>
        /// Returns one path per selected item, reading columns 2 to 4 in the layout set by
        /// ListaDodajItem. Items whose column-3 id is above zero are loaded from table tablica
        /// through FunBaza and written to ParProg.FolderTemp, with a cleaned name joined to the
        /// folder by plain concatenation. Items with an id of zero or below, such as the negative
        /// ids from ListaDodajPlik, keep their own path. With no selection, the array is empty.
        /// </summary>
        public static string[] ListaPlikiTmp(ListView lista, string tablica)
        {
            string[] file_path = new string[lista.SelectedItems.Count];
            for (int i = 0; i < lista.SelectedItems.Count; i++)
            {
                file_path[i] = lista.SelectedItems[i].SubItems[4].Text;
                string par = lista.SelectedItems[i].SubItems[3].Text;
                // Column 3 must hold an integer text: this conversion sits outside the try, so a
                // bad value throws to the caller.
                long zroid = Convert.ToInt64(par);
                if (zroid > 0)
                {
                    Stream memstr = null;
                    try
                    {
                        memstr = FunBaza.PlikFromDatabase(zroid, tablica);
                        par = lista.SelectedItems[i].SubItems[2].Text;
                        file_path[i] = FunSys.PlikNazwaValid(file_path[i]);
                        file_path[i] = ParProg.FolderTemp + file_path[i];
                        FunBaza.StreamToFile(file_path[i], memstr);
                    }
                    catch (Exception ex)
                    {
                        // A failure is reported and the loop goes on, so this entry keeps
                        // whichever path it had reached, and the remaining items are still
                        // processed.
                        FunSys.ErrorHandler(ex, "Błąd zapisu pliku tymczasowego", file_path[i]);
                        if (memstr != null && memstr.Length > 0) memstr.Close();
                    }
                }
            }
            return file_path;

        }
        /// <summary>
        /// Lets the user pick several files and appends one item per file, each selected and
        /// scrolled into view. Each item gets tag "N", its name without extension, its full path,
        /// its size text, today's date and a negative id. The currently first selected item is
        /// deselected beforehand so the new items stand out.
        /// </summary>
        public static void ListaDodajPlik(ListView lista, ImageList lista16, ImageList lista32)
        {
            OpenFileDialog opf1 = new OpenFileDialog();
            opf1.Title = "Dodaj plik załącznika";
            string flt = "Wszystkie pliki (*.*)|*.*|Pliki JPG (*.jpg)|*.jpg|Pliki JPEG (*.jpeg)|*.jpeg|Pliki PNG (*.png)|*.png|Pliki GIF (*.gif)|*.gif|Pliki BMP (*.bmp)|*.bmp";
            flt = flt + "|Pliki MS Word (*.doc)|*.doc|Pliki Ms Word (*.docx)|*.docx|Pliki Excel (*.xls)|*.xls|Pliki Excel (*.xlsx)|*.xlsx|Pliki PDF (*.pdf)|*.pdf|Pliki txt (*.txt)|*.txt";
            opf1.Filter = flt;
            opf1.Multiselect = true;
            if (opf1.ShowDialog() == DialogResult.OK)
            {
                if(lista.SelectedItems.Count > 0) lista.SelectedItems[0].Selected = false;

                int i;
                string rozmiar;

                foreach (string name in opf1.FileNames)
                {
                    // The count grows with each added item, so ids are unique negatives: adding
                    // two files to a list of 3 items gives ids -4 and -5. Negative ids make
                    // ListaPlikiTmp use the file's own path instead of the database.
                    i = lista.Items.Count + 1;
                    IkonyDodaj(name, lista16, lista32);
                    rozmiar = PlikRozmiarToStr(name);
                    ListViewItem lvi = FunSys.ListaDodajItem(-i, "N", Path.GetFileNameWithoutExtension(name), name, rozmiar, DateTime.Now,
                        lista16, lista32);
                    lvi.Selected = true;
                    lista.Items.Add(lvi);
                    lvi.EnsureVisible();
                }
            }
            opf1.Dispose();            
        }
        /// <summary>
        /// Builds the item in the column order the other list methods rely on: 0 name, 1 size text,
        /// 2 short date, 3 id, 4 full path. The icon is looked up by the lower-cased extension, so
        /// "Report.PDF" uses the ".pdf" image, which is added on first use.
        /// </summary>
        public static ListViewItem ListaDodajItem(long par_zroid, string par_tag, string par_nazwa, string par_plik, string par_rozmiar, DateTime par_data, ImageList lista16, ImageList lista32)
        {
            ListViewItem lvi1 = new ListViewItem();
            lvi1.Text = par_nazwa;
            lvi1.Tag = par_tag;
            lvi1.SubItems.Add(par_rozmiar);
            lvi1.SubItems.Add(par_data.ToShortDateString());
            lvi1.SubItems.Add(par_zroid.ToString());
            lvi1.SubItems.Add(par_plik);
            string ext2 = Path.GetExtension(par_plik);
            ext2 = ext2.ToLower();
            int i = FunSys.IkonyIndeks(lista16, lista32, ext2);
            
            lvi1.ImageIndex = i;
            return lvi1;
        }
        /// <summary>
        /// Returns the file length in bytes, or 0 when FileInfo throws for any reason, such as a
        /// missing file or a bad path.
        /// </summary>
        public static Int64 PlikRozmiar(string par_nazwaplik)
        {
            Int64 rozmiar = 0;
            try
            {
                FileInfo fi = new FileInfo(par_nazwaplik);
                rozmiar = fi.Length;
            }
            catch { }
            return rozmiar;
        }
        /// <summary>
        /// The bands use strict "greater than" tests: 1024 gives "1024 B", 1536 gives "1.5 kB" and
        /// 2097152 gives "2 MB". Values are rounded to two decimals and printed with the current
        /// culture's decimal separator.
        /// </summary>
        public static string PlikRozmiarToStr(Int64 par_rozmiar)
        {
            string result = "";
            if (par_rozmiar > (1024 * 1024 * 1024))
            {
                Double siz = Math.Round(par_rozmiar / (1024.0F * 1024.0F * 1024.0F), 2);
                result = siz.ToString() + " GB";
            }
            else if (par_rozmiar > (1024 * 1024))
            {
                Double siz = Math.Round(par_rozmiar / (1024.0F * 1024.0F), 2);
                result = siz.ToString() + " MB";
            }
            else if (par_rozmiar > 1024)
            {
                result = Math.Round(par_rozmiar / 1024.0F, 2).ToString() + " kB";
            }
            else
            {
                result = par_rozmiar.ToString() + " B";
            }

            return result;
        }
        /// <summary>
        /// Same bands as the numeric overload, applied to the file's length. Any error reading the
        /// file returns an empty string instead of a size.
        /// </summary>
        public static string PlikRozmiarToStr(string par_nazwaplik)
        {
            string result = "";
            try
            {
                FileInfo fi = new FileInfo(par_nazwaplik);
                long rozmiar = fi.Length;
                if (rozmiar > (1024 * 1024 * 1024))
                {
                    Double siz = Math.Round(rozmiar / (1024.0F * 1024.0F * 1024.0F), 2);
                    result = siz.ToString() + " GB";
                }
                else if (rozmiar > (1024 * 1024))
                {
                    Double siz = Math.Round(rozmiar / (1024.0F * 1024.0F), 2);
                    result = siz.ToString() + " MB";
                }
                else if (rozmiar > 1024)
                {
                    result = Math.Round(rozmiar / 1024.0F, 2).ToString() + " kB";
                }
                else
                {
                    result = rozmiar.ToString() + " B";
                }
            }
            catch { }
            return result;
        }

        /// <summary>
        /// With UseShellExecute the file opens in whatever program is registered for its type. The
        /// process object is disposed straight after starting, without waiting for it. A start
        /// failure is shown as a message box.
        /// </summary>
        public static void PlikOtworz(string par_plik)
        {
            System.Diagnostics.Process prc1 = new System.Diagnostics.Process();
            prc1.StartInfo.FileName = par_plik;
            prc1.StartInfo.UseShellExecute = true;
            prc1.StartInfo.RedirectStandardOutput = false;
            try
            {
                prc1.Start();
                prc1.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The "openas" verb asks the shell to show its Open With dialog for the file. On failure a
        /// Win32Exception carrying the last error is thrown, so callers must catch it.
        /// </summary>
        public static void OtworzZaPomoca(string par_plik)
        {
            ShellExecuteInfo info = new ShellExecuteInfo();
            info.Size = Marshal.SizeOf(info);
            info.Verb = "openas";
            info.File = par_plik;
            info.Show = FunSys.SW_NORMAL;

            if (!ShellExecuteEx(ref info))
                throw new System.ComponentModel.Win32Exception();
        }

        /// <summary>
        /// The first call, on an empty list, fixes the size and colour depth of both image lists
        /// before any image is stored. Icons are fetched for a made-up name, "a" plus par_roz, so
        /// for ".pdf" the name "a.pdf" is used. The call with false fills the 16-pixel list and the
        /// one with true fills the 32-pixel list. Both use the same key, so the two lists stay
        /// index-aligned, and the return value is the new image's index.
        /// </summary>
        public static int IkonyDodaj(string par_roz, ImageList lista16, ImageList lista32)
        {
            if (lista16.Images.Count == 0)
            {
                lista16.ImageSize = new Size(16, 16);
                lista32.ImageSize = new Size(32, 32);
                lista16.ColorDepth = ColorDepth.Depth32Bit;
                lista32.ColorDepth = ColorDepth.Depth32Bit;
            }

            Icon ico1 = FileIconLoader.GetFileIcon("a" + par_roz, false);
            lista16.Images.Add(par_roz, ico1);

            ico1 = FileIconLoader.GetFileIcon("a" + par_roz, true);

            lista32.Images.Add(par_roz, ico1);
            ico1.Dispose();
            return lista16.Images.Count - 1;
        }
        /// <summary>
        /// A linear search over the keys of the 16-pixel list, where a key's position is its image
        /// index. The comparison is case-sensitive, so callers pass lower-cased extensions. A key
        /// not found is added, and the new index is returned.
        /// </summary>
        public static int IkonyIndeks(ImageList lista16, ImageList lista32, string par_roz)
        {
            int p = -1;
            int i = 0;
            foreach (string ext in lista16.Images.Keys)
            {
                if (ext == par_roz)
                {
                    p = i;
                    break;
                }
                i += 1;
            }
            if (p < 0)
            {
                p = IkonyDodaj(par_roz, lista16, lista32);
            }
            return p;
        }

        /// <summary>
        /// Only the first selected item is offered, after ListaPlikiTmp has extracted it, so at
        /// least one item must be selected. The save filter is limited to that file's extension.
        /// For jpg, jpeg, tif, tiff, gif, bmp and png a PDF choice is added; for "scan.TIF" the
        /// filter becomes "Plik (*.tif)|*.tif|Plik (*.pdf)|*.pdf".
        /// </summary>
        public static void ListaPlikiZapisz(ListView lista, string tablica)
        {
            string[] plik = FunSys.ListaPlikiTmp(lista, tablica);
            string file_path = plik[0];
            if (File.Exists(file_path))
            {
                SaveFileDialog ofd = new SaveFileDialog();
                ofd.Title = "Zapisz plik jako...";
                string file_path2 = Path.GetFileName(file_path);
                ofd.FileName = Path.GetFileNameWithoutExtension(file_path2);
                string file_ext = Path.GetExtension(file_path2);
                file_ext = file_ext.ToLower();
                ofd.Filter = "Plik (*" + file_ext + ")|*" + file_ext;
                if(file_ext == ".jpg" | file_ext == ".jpeg" | file_ext == ".tif" | file_ext == ".tiff" | file_ext == ".gif" | file_ext == ".bmp" | file_ext == ".png")
                {
                    ofd.Filter += "|Plik (*.pdf)|*.pdf";
                }
                
                if (ofd.ShowDialog() == DialogResult.OK && ofd.FileName.Length > 0)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        file_path2 = ofd.FileName;

                        // FilterIndex counts from 1, and a second entry exists only for image
                        // types, so 2 means the user chose PDF. The chosen name is then given a
                        // .pdf extension before conversion; otherwise the file is copied over any
                        // existing target.
                        if (ofd.FilterIndex == 2)
                        {
                            file_path2 = Path.ChangeExtension(file_path2, ".pdf");
                            PlikGrafToPdf(file_path, file_path2);
                        }
                        else
                        {
                            File.Copy(file_path, file_path2, true);
                        }
                        Cursor.Current = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        FunSys.ErrorHandler(ex, "Błąd kopiowania pliku", "");
                    }
                }
                ofd.Dispose();
            }
        }
        /// <summary>
        /// Creates a one-page PDF and draws the image at the page origin, using its pixel width and
        /// height as drawing units, so a 600×400 image is drawn 600×400 units large. An existing
        /// target is deleted before saving. Any failure is reported through ErrorHandler and
        /// returns false instead of throwing.
        /// </summary>
        public static bool PlikGrafToPdf(string plik_graf, string plik_pdf)
        {
            try
            {
                PdfDocument pdfDoc = new PdfDocument();
                PdfPage page = pdfDoc.Pages.Add(new PdfPage());
                XGraphics graph = XGraphics.FromPdfPage(page);
                
                XImage img;
                string file_ext = Path.GetExtension(plik_graf).ToLower();
                if (file_ext == ".jpg" | file_ext == ".jpeg")
                {
                    img = XImage.FromFile(plik_graf);
                }
                else if (file_ext == ".tif" | file_ext == ".tiff" | file_ext == ".gif")
                {
                    // TIFF and GIF are loaded through GDI+ and handed to PdfSharp as PNG through a
                    // stream. Other formats go straight to XImage.FromFile.
                    PictureBox pb1 = new PictureBox();
                    pb1.Image = Image.FromFile(plik_graf);
                    MemoryStream ms = new MemoryStream();
                    pb1.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    pb1.Image.Dispose();
                    pb1.Dispose();
                    img = XImage.FromStream(ms);
                }
                else
                {
                    img = XImage.FromFile(plik_graf);
                }

                graph.DrawImage(img, 0, 0, img.PixelWidth, img.PixelHeight);
                if (File.Exists(plik_pdf)) File.Delete(plik_pdf);
                pdfDoc.Save(plik_pdf);
                pdfDoc.Close();
                return true;
            }
            catch (Exception ex)
            {
                FunSys.ErrorHandler(ex, "Błąd konwersji pliku graficznego do formatu pdf.", plik_graf);
                return false;
            }
        }
        /// <summary>
        /// Extracts the selected files, checks that the first one exists, and opens a mail with
        /// every file attached and no recipient. The body lists the file names separated by commas;
        /// for a.pdf and b.jpg it is "a.pdf, b.jpg", with subject "Wysyłam pliki: a.pdf, b.jpg". A
        /// single file uses the singular subject.
        /// </summary>
        public static void ListaPlikiWyslij(Form parent, ListView lista, string tablica)
        {
            string[] plik = FunSys.ListaPlikiTmp(lista, tablica);
            if (!File.Exists(plik[0]))
            {
                MessageBox.Show(parent, "Brak pliku lub dostępu do pliku: "
                    + plik[0] + ". Sprawdź czy plik w podanej lokalizacji istnieje i czy masz wymagane uprawnienia dostępu.",
                    "Brak pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string par = "";
            string subj = "";
            if (plik.Length == 1)
            {
                par = Path.GetFileName(plik[0]);
                subj = "Wysyłam plik: " + par;
            }
            else if (plik.Length > 1)
            {
                for (int i = 0; i < plik.Length; i++)
                {
                    par += Path.GetFileName(plik[i]);
                    if (i < (plik.Length - 1)) par += ", ";
                }
                subj = "Wysyłam pliki: " + par;
            }
            EMailOtworzNowy("", subj, par, plik);
        }

        /// <summary>
        /// "/" is first turned into "-" so it is kept as a separator, since it is also an invalid
        /// character and the loop would otherwise drop it. Every other invalid file-name or path
        /// character, the backslash included, is then removed, so "Umowa A/B?.pdf" becomes "Umowa
        /// A-B.pdf". The result must therefore be a bare file name, and an empty result becomes
        /// "(bez nazwy)".
        /// </summary>
        public static string PlikNazwaValid(string par_nazwaplik)
        {
            string reservedCharacters = new string(Path.GetInvalidFileNameChars()) +
                new string(Path.GetInvalidPathChars());

            par_nazwaplik = par_nazwaplik.Replace("/", "-");
            foreach (char c in reservedCharacters)
            {
                par_nazwaplik = par_nazwaplik.Replace(c.ToString(), "");
            }
            if (par_nazwaplik.Length == 0) par_nazwaplik = "(bez nazwy)";
            return par_nazwaplik;
        }

        #endregion

        #region Inne procedury ogólne
        //      *** www ***
        public static void WwwOtworz(string par_adres)
        {
            // The address goes straight to Process.Start. A Win32Exception is shown only when its
            // ErrorCode equals the tested constant, and any other Win32 error is silently ignored.
            // Every other exception is shown as a message box.
            try
            {
                System.Diagnostics.Process.Start(par_adres);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }
        //      *** e-mail ***
        public static void EMailOtworzNowy(string par_adresat, string par_temat, string par_tresc, string[] par_zalacznik)
        {
            // Every non-empty path is added as an attachment, and a recipient is added only when
            // one is given; then SendMailPopup is called with the subject and body. Any exception
            // goes to ErrorHandler, with the body as its details.
            try
            {
                MAPI mapi = new MAPI();
                for (int i=0; i < par_zalacznik.Length; i++)
                {
                    if (par_zalacznik[i].Length > 0) mapi.AddAttachment(par_zalacznik[i]);
                }
                if (par_adresat.Length > 0) mapi.AddRecipientTo(par_adresat);
                mapi.SendMailPopup(par_temat, par_tresc);
            }
            catch (Exception blad)
            {
                FunSys.ErrorHandler(blad, "Błąd wysyłania poczty", par_tresc);
            }
        }

        //      *** bazy danych ***

        public static String PodstawNullDate(object obj_str, String null_value)
        {
            // Returns the date in sortable "s" form, yyyy-MM-ddTHH:mm:ss, wrapped in single quotes
            // for embedding in SQL text. A null or unparseable value returns null_value exactly as
            // given, without quotes.
            if (obj_str == null) return null_value;

            DateTime dt1;
            if (DateTime.TryParse(obj_str.ToString(), out dt1))
            {
                return "'" + dt1.ToString("s") + "'";
            }
            else return null_value;
        }
        public static String PodstawNullDateTime(object obj_str, String str_czas, String null_value)
        {
            // Takes the date part from obj_str and the time of day from str_czas: "14:30" gives
            // that date at 14:30:00. An empty or unparseable str_czas gives midnight, and
            // milliseconds are always dropped. Output follows the same quoting and fallback rules
            // as PodstawNullDate.
            if (obj_str == null) return null_value;

            DateTime dt1;
            if (DateTime.TryParse(obj_str.ToString(), out dt1))
            {
                TimeSpan ts1 = new TimeSpan(0, 0, 0);
                DateTime dt2;
                if (str_czas.Length > 0 && DateTime.TryParse(str_czas, out dt2))
                {
                    ts1 = new TimeSpan(dt2.Hour, dt2.Minute, dt2.Second);
                }
                dt1 = dt1.Date + ts1;
                return "'" + dt1.ToString("s") + "'";
            }
            else return null_value;
        }

        #endregion

        /// <summary>
        /// Apostrophes become backticks so the text cannot close a quoted SQL literal. This changes
        /// the stored text itself: "O'Neil" is saved as "O`Neil".
        /// </summary>
        public static string SqlText(string par_text)
        {
            return par_text.Replace("'", "`");
        }

        /// <summary>
        /// Appends a copy of every node of treeview1 to treeview2, keeping the nodes already in
        /// treeview2. Only Text and the Tag reference are carried over, so images, colours, fonts
        /// and expansion state are not.
        /// </summary>
        public static void TreeViewCopy(TreeView treeview1, TreeView treeview2)
        {
            TreeNode tn2;
            // Iterate treeview1 and copy to treeview2
            foreach (TreeNode tn3 in treeview1.Nodes)
            {
                tn2 = new TreeNode(tn3.Text);
                tn2.Tag = tn3.Tag;
                TreeCopyChilds(tn3, tn2);
                treeview2.Nodes.Add(tn2);
            }
            return;
        }
        /// <summary>
        /// Builds each copied subtree fully before attaching it to its parent, recursing to any
        /// depth in the same pre-order as the source.
        /// </summary>
        private static void TreeCopyChilds(TreeNode par_tn1, TreeNode par_tn2)
        {
            TreeNode tn2;
            foreach (TreeNode tn in par_tn1.Nodes)
            {
                tn2 = new TreeNode(tn.Text);
                tn2.Tag = tn.Tag;
                TreeCopyChilds(tn, tn2);
                par_tn2.Nodes.Add(tn2);
            }
            return;
        }
    }
}
