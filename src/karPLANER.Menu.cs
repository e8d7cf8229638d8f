/*
 * Drives the planner form's right-click menus, tray hiding, drag and drop between the task grid
 * and the topic/status tree, sibling reordering, copy and paste of task rows, and closing. A right
 * click in the grid opens the status menu, the topic menu or the general task menu, depending on
 * the clicked column and two view flags. Status and topic changes run one UPDATE per selected row,
 * stop at the first failure and then reload the tasks. Drag state is shared through fields:
 * gridZadania_MouseDown records selected_rows, dragBoxFromMouseDown, lastX/lastY, node_start and
 * node_start2. MouseMove starts the row drag, and the tree's DragEnter, DragOver, DragDrop and
 * DragLeave handlers share drag_node and blok_odswiez. Tree node Tags are a two-letter prefix
 * ("tm" or "st") followed by a numeric id, and the code splits them at index 2.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Reflection;               //  Assembly
using System.Diagnostics;              // Process
using System.Text.RegularExpressions;  // Regex
using System.Security.Cryptography;    // SHA1
using System.Globalization;            // NumberStyles
using System.ComponentModel;           // BackgroundWorker
using PdfSharp.Pdf;                    // PdfDocument
using PdfSharp.Pdf.IO;                 // PdfReader

namespace Alnenia
{
    public partial class karPLANER : Form
    {
        //  ============  OBSLUGA ZDEFINIOWANYCH ZADAŃ - PRAWY KLAWISZ  ============
        private void gridZadania_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Only right clicks are handled here. Left-button presses on cells are left to the
            // grid and to gridZadania_MouseDown.
            if (e.Button == MouseButtons.Right)
            {
                // RowIndex is -1 for the column header row, so right clicks on headers pass
                // through without opening any menu from this handler.
                if (e.RowIndex >= 0)  /// na wierszu
                {
                    mnuZadEdycja.Enabled = true;
                    mnuZadStatus.Enabled = true;
                    mnuZadUsun.Enabled = true;

                    // Mono moves the selection to the clicked row before this event and again
                    // after it; a selection of several rows kept at MouseDown that holds that row
                    // is put back both times.
                    if (selected_rows != null && selected_rows.Count > 1 && selected_rows.Contains(gridZadania.Rows[e.RowIndex]))
                    {
                        // The field is copied into a local so the queued delegate restores the
                        // rows captured now. Without the copy, it would use whatever selected_rows
                        // holds by then, since MouseUp and MouseDown reassign it.
                        DataGridViewSelectedRowCollection kept_rows = selected_rows;
                        MethodInvoker restore = delegate
                        {
                            foreach (DataGridViewRow row1 in kept_rows)
                                row1.Selected = true;
                        };
                        // The direct call undoes the move made before this event. The BeginInvoke
                        // copy runs after the messages now being handled, which undoes the later
                        // move.
                        restore();
                        BeginInvoke(restore);
                    }

                    // jeżeli przez prawy kursor wybrany został jeden wiersz to zacznij od niego zaznaczenie                
                    if (gridZadania.SelectedRows.Count < 2)
                    {
                        // With fewer than two rows selected, the right click replaces the
                        // selection with the clicked row. For example, if row 3 is selected and
                        // row 7 is right-clicked, only row 7 stays selected, so the next menu
                        // command acts on the row under the cursor.
                        foreach (DataGridViewRow row1 in gridZadania.SelectedRows)
                            row1.Selected = false;

                        gridZadania.Rows[e.RowIndex].Selected = true;

                        // CurrentCell is only assigned when the clicked cell is visible, because
                        // WinForms throws when CurrentCell is set to a cell in a hidden column.
                        if (gridZadania[e.ColumnIndex, e.RowIndex].Visible)
                            gridZadania.CurrentCell = gridZadania[e.ColumnIndex, e.RowIndex];
                    }

                    // e.X and e.Y are relative to the clicked cell, so the cell's display
                    // rectangle shifts them into grid client coordinates for the menu. For
                    // example, a cell at left 200, top 40 clicked at (15, 5) places the menu at
                    // (215, 45).
                    System.Drawing.Rectangle r = gridZadania.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);

                    // The status menu opens only when ParBaza.WidokStatusMenu is on and the click
                    // is in column "s__nazwa". Otherwise the topic test runs, and failing that the
                    // general task menu opens.
                    if (ParBaza.WidokStatusMenu && gridZadania.Columns[e.ColumnIndex].Name == "s__nazwa")
                    {
                        bool jednakowy_status = false;

                        // Each selected row's stat_id is compared with the previous one. The flag
                        // ends true only if every row matches, and it is set false and the loop
                        // left at the first difference. For ids 4, 4, 4 it ends true; for 4, 4, 7
                        // it ends false at the third row. With a single row the loop is skipped
                        // and the flag stays false, which is why the next test also accepts Count
                        // == 1.
                        if (gridZadania.SelectedRows.Count > 1)
                        {
                            string stat = "";
                            foreach (DataGridViewRow row in gridZadania.SelectedRows)
                            {
                                if (stat.Length > 0)
                                {
                                    if (stat == row.Cells["stat_id"].Value.ToString())
                                        jednakowy_status = true;
                                    else
                                    {
                                        jednakowy_status = false;
                                        break;
                                    }
                                }
                                stat = row.Cells["stat_id"].Value.ToString();
                            }
                        }

                        if (gridZadania.SelectedRows.Count == 1 || jednakowy_status)
                        {
                            String statId = gridZadania.Rows[e.RowIndex].Cells["stat_id"].Value.ToString();
                            // Each item is cast to ToolStripMenuItem and its Tag is read, so
                            // mnuStatus must hold only menu items carrying a Tag. The item whose
                            // Tag text equals the clicked row's stat_id is checked and all others
                            // are unchecked.
                            foreach (ToolStripItem item in mnuStatus.Items)
                            {
                                if (((ToolStripMenuItem)item).Tag.ToString() == statId)
                                    ((ToolStripMenuItem)item).Checked = true;
                                else
                                    ((ToolStripMenuItem)item).Checked = false;
                            }
                        }
                        else  /// każdy rekord ma inny status - wyłącz wszystkie zaznaczenia w menu statusów
                        {
                            // With mixed statuses no item is checked, so the menu does not suggest
                            // a status that only some rows have.
                            foreach (ToolStripItem item in mnuStatus.Items)
                            {
                                ((ToolStripMenuItem)item).Checked = false;
                            }
                        }

                        // The menu opens at the click point inside the grid, computed from the
                        // cell rectangle above.
                        mnuStatus.Show(gridZadania, r.Left + e.X, r.Top + e.Y);
                    }
                    else  if (ParBaza.WidokTematMenu && gridZadania.Columns[e.ColumnIndex].Name == "t__nazwa")
                    {
                        bool jednakowy = false;

                        // Same comparison as for statuses, but on tem_id. The flag is true only
                        // when all selected rows share one topic id.
                        if (gridZadania.SelectedRows.Count > 1)
                        {
                            string komorka = "";
                            foreach (DataGridViewRow row in gridZadania.SelectedRows)
                            {
                                if (komorka.Length > 0)
                                {
                                    if (komorka == row.Cells["tem_id"].Value.ToString())
                                        jednakowy = true;
                                    else
                                    {
                                        jednakowy = false;
                                        break;
                                    }
                                }
                                komorka = row.Cells["tem_id"].Value.ToString();
                            }
                        }

                        if (gridZadania.SelectedRows.Count == 1 || jednakowy)
                        {
                            String temId = gridZadania.Rows[e.RowIndex].Cells["tem_id"].Value.ToString();
                            // The loop variable is typed ToolStripMenuItem, so every item in
                            // mnuTemat is cast implicitly and must carry a Tag.
                            foreach (ToolStripMenuItem item in mnuTemat.Items)
                            {
                                if (item.Tag.ToString() == temId)
                                    item.Checked = true;
                                else
                                    item.Checked = false;
                            }
                        }
                        else  /// każdy rekord ma inny temat - wyłącz wszystkie zaznaczenia w menu tematów
                        {
                            foreach (ToolStripItem item in mnuTemat.Items)
                            {
                                ((ToolStripMenuItem)item).Checked = false;
                            }
                        }
                        // The topic menu opens at the same grid position rule as the status menu.
                        mnuTemat.Show(gridZadania, r.Left + e.X, r.Top + e.Y);
                    }                        
                    else  /// normalne zdefiniowane zadania
                        // okno podręczne nad wierszem
                        mnuZadania.Show(gridZadania, r.Left + e.X, r.Top + e.Y);

                }
            }

        }

        /// <summary>
        /// The status submenu of the row menu forwards to the standalone status menu handler, so
        /// both apply the clicked item's Tag as the new status.
        /// </summary>
        private void mnuZadStatus_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // wykonaj komende bezposrednio z poziomu meni wieszu
            mnuStatus_ItemClicked(sender, e);
        }

        /// <summary>
        /// The clicked item's Tag holds the status id as text. Items without a Tag, such as a
        /// separator, are ignored.
        /// </summary>
        private void mnuStatus_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            // wykonaj komende z poziomu menu wieszu i górnego toolstripu
            if (e.ClickedItem.Tag != null)
            {
                string statId = e.ClickedItem.Tag.ToString();

                // zadId ends as the id of the last row updated, or of the row whose update failed,
                // and that value is handed to OdswiezZadania after the loop.
                long zadId = 0;

                if (gridZadania.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow row in gridZadania.SelectedRows)
                    {
                        zadId = (long)row.Cells["zad_id"].Value;

                        // The loop stops at the first failed update. Rows updated before it keep
                        // their new status, later rows are left unchanged, and the task list is
                        // reloaded either way.
                        if (!StatusZmien(zadId, statId))
                            break;

                    }

                    OdswiezZadania(zadId);
                }
            }


        }

        private bool StatusZmien(long par_zadid, string par_statid)
        {
            // An empty status id returns false without touching the database, which also stops the
            // caller's loop.
            if (par_statid.Length == 0)
                return false;

            // The id is placed unquoted into the SQL text, so it must be numeric text. For
            // example, par_statid "3" and task 15 give "UPDATE pla_zadania SET stat_id = 3 WHERE
            // zad_id = 15".
            string sqlcmd = "UPDATE pla_zadania SET stat_id = " + par_statid + " WHERE zad_id = " + par_zadid.ToString();
            // The bool from FunBaza.ExecuteNonQuery is passed back, and callers treat false as the
            // signal to stop.
            return FunBaza.ExecuteNonQuery(sqlcmd);

        }

        private void gridZadania_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest reports None when the point is on no cell, header or row, such as the
                // empty area below the last row.
                DataGridView.HitTestInfo hitTestInfo = gridZadania.HitTest(e.X, e.Y);
                // A right click below the rows shows the same menu with the row-only commands
                // disabled. CellMouseDown enables them again on a row; a header has its own menu.
                if (hitTestInfo.Type == DataGridViewHitTestType.None)
                {
                    mnuZadEdycja.Enabled = false;
                    mnuZadStatus.Enabled = false;
                    mnuZadUsun.Enabled = false;

                    // Here e.X and e.Y are already grid client coordinates, so no cell offset is
                    // added.
                    mnuZadania.Show(gridZadania, e.X, e.Y);
                }
            }
        }
        //  ============  obsługa minimalizacji i zdarzenia tray ================
        private void karPLANER_Resize(object sender, EventArgs e)
        {
            // Nothing happens on resize unless the minimize-to-tray option is on.
            if (ParProg.OknoMinTray)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    // The tree's state is saved into tray_lista before hiding, and each restore
                    // path rebuilds the tree from it with TreeMenuPopulate.
                    FunSys.TreeViewToList(treeMenu, ref tray_lista);

                    // Hide takes the window off the taskbar; setting ShowInTaskbar makes Mono
                    // rebuild the window.
                    iconTray.Visible = true;
                    this.Hide();

                }
                else
                {
                    // iconTray.Visible marks that the window was sent to the tray. Ordinary
                    // resizes of a visible window therefore skip the restore.
                    if (iconTray.Visible)
                    {
                        iconTray.Visible = false;
                        // The window is shown and set to Normal before the tree is rebuilt from
                        // tray_lista. The filter node sel2_node is then marked again by
                        // TreeMenuUstawSel2Node.
                        Show();
                        WindowState = FormWindowState.Normal;
                        TreeMenuPopulate(tray_lista);
                        FunProg.TreeMenuUstawSel2Node(treeMenu, ref sel2_node);
                    }
                }


            }
        }

        private void mnuTrayOtworz_Click(object sender, EventArgs e)
        {
            // This is the same restore sequence as in karPLANER_Resize and iconTray_MouseClick, so
            // the three copies must be changed together.
            iconTray.Visible = false;
            Show();
            WindowState = FormWindowState.Normal;
            TreeMenuPopulate(tray_lista);
            FunProg.TreeMenuUstawSel2Node(treeMenu, ref sel2_node);
        }

        private void iconTray_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click restores the window; other buttons do nothing in this handler.
            if (e.Button == MouseButtons.Left)
            {
                iconTray.Visible = false;
                Show();
                WindowState = FormWindowState.Normal;
                TreeMenuPopulate(tray_lista);
                FunProg.TreeMenuUstawSel2Node(treeMenu, ref sel2_node);
            }
        }

        private void mnuTrayZamknij_Click(object sender, EventArgs e)
        {
            // wymus_zamknij makes karPLANER_FormClosing skip the close-to-tray branch, so the form
            // really closes.
            wymus_zamknij = true;
            Close();
        }

        private void mnuTemat_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // wykonaj komende z poziomu menu wieszu i górnego toolstripu
            if (e.ClickedItem.Tag != null)
            {
                // This handler is the topic counterpart of mnuStatus_ItemClicked. It writes tem_id
                // for each selected row, stops at the first failure and reloads the tasks with the
                // last id reached.
                string temId = e.ClickedItem.Tag.ToString();

                long zadId = 0;

                if (gridZadania.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow row in gridZadania.SelectedRows)
                    {
                        zadId = (long)row.Cells["zad_id"].Value;

                        if (!TematZmien(zadId, temId))
                            break;
                    }
                    OdswiezZadania(zadId);
                    
                }                
            }  
         }

        /// <summary>
        /// An empty topic id returns false without an update, which also stops the caller's loop.
        /// </summary>
        private bool TematZmien(long par_zadid, string par_temid)
        {
            if (par_temid.Length == 0)
                return false;

            // The topic id is inserted unquoted, so it must be numeric text. For example, "8" and
            // task 21 give "UPDATE pla_tematy ..." style text "UPDATE pla_zadania SET tem_id = 8
            // WHERE zad_id = 21".
            string sqlcmd = "UPDATE pla_zadania SET tem_id = " + par_temid + " WHERE zad_id = " + par_zadid.ToString();
            return FunBaza.ExecuteNonQuery(sqlcmd);
        }

        // ========== PRAWY KLAWISZ W MENU DRZEWA I SACKOWANIE W MENU =========

        private void treeMenu_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // GetNodeAt returns null on empty tree space, and mnuTree2 opens only there. Right
                // clicks on a node are not handled by this method.
                TreeNode thenode = treeMenu.GetNodeAt(e.X, e.Y);

                if (thenode == null)
                {
                    // Cursor.Position is in screen coordinates, which matches the Show(Point)
                    // overload used here.
                    mnuTree2.Show(Cursor.Position);
                }
            }
        }

        private void mnuTree2Wyglad_Click(object sender, EventArgs e)
        {
            // "Menu użytkownika" is the same registry key name used by WpiszKolejnosc and
            // karPLANER_FormClosing.
            string KeyName = "Menu użytkownika";

            DialogResult result = MessageBox.Show(this, "Zapamiętany zostanie wygląd menu użytkownika. Zapisana zostanie szerokość menu, atrybuty rozwinięcia/zwinięcia elementów oraz element startowy i element filtrujący." +
                "\n[Tak] - zapamiętać wygląd menu" +
                "\n[Nie] - przywrócić ustawienia standardowe" +
                "\n[Anuluj] - rezygnacja z operacji",
                "Wygląd menu użytkownika", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            // Yes saves the tree width and then the layout with flag "1", the panel width, the
            // selected node's Tag and the filter node's Tag. No writes flag "0" with zero width
            // and empty tags. Cancel writes nothing.
            if (result == DialogResult.Yes)
            {
                FunReg.ProgSubKeySave(KeyName, "Szerokosc", treeMenu.Width.ToString());

                string ostatni_node = "";
                // The tags fall back to empty strings when no node is selected or no filter node
                // is set.
                if (treeMenu.SelectedNode != null)
                    ostatni_node = treeMenu.SelectedNode.Tag.ToString();

                string filtr_node = "";
                if (sel2_node != null)
                    filtr_node = sel2_node.Tag.ToString();

                FunSys.TreeViewWygladZapisz(KeyName, treeMenu, "1", panTree.Width, ostatni_node, filtr_node);
            }
            else if (result == DialogResult.No)
            {
                FunSys.TreeViewWygladZapisz(KeyName, treeMenu, "0", 0, "", "");
            }
        }

        private void mnuTree2BlokDrop_Click(object sender, EventArgs e)
        {
            // AllowDrop is kept as the inverse of the menu check. treeMenu_ItemDrag reads
            // AllowDrop, so blocking drops also stops drags that start from the tree.
            mnuTree2BlokDrop.Checked = !mnuTree2BlokDrop.Checked;
            treeMenu.AllowDrop = !mnuTree2BlokDrop.Checked;
        }

        private void treeMenu_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!treeMenu.AllowDrop)
                return;

            // Get the Item being dragged as a TreeNode.
            TreeNode node = (TreeNode)e.Item;
            // Only nodes with a Tag can be dragged, because the drop handlers split the Tag text.
            if (node != null && node.Tag != null)  /// przeciągnięcie nie-pusty node
            {
                // blok_odswiez stays true for the drag and is cleared by treeMenu_DragLeave or
                // treeMenu_DragDrop.
                blok_odswiez = true;
                treeMenu.SelectedNode = node;
                drag_node = node;
                drag_node.BackColor = SystemColors.ControlLight;

                // Set the value of the 'drag_node' variable so that the node can be accessed in other methods
                // Initiate a DragDrop, so that it is actually 'Dragged'
                treeMenu.DoDragDrop(e.Item, DragDropEffects.Move);
                // DoDragDrop returns only after the drop or cancel, so these resets run after the
                // whole tree drag. A later treeMenu_DragLeave then cannot restore nodes saved by
                // an earlier grid press.
                node_start = null;
                node_start2 = null;
            }
        }

        private void treeMenu_DragLeave(object sender, EventArgs e)
        {
            // This removes the highlight set in treeMenu_ItemDrag or treeMenu_DragEnter.
            if (drag_node != null)
                drag_node.BackColor = SystemColors.Window;

            blok_odswiez = false;

            // node_start and node_start2 are the tree selection and the filter node saved at the
            // grid press. When a row drag leaves the tree, treeMenu_DragOver's hover selection is
            // undone by restoring them.
            if (node_start != null)
            {
                if (node_start2 != null)
                {
                    sel2_node = node_start2;
                    node_start2.BackColor = SystemColors.Control;
                }

                treeMenu.SelectedNode = node_start;
            }
        }


        // Required For DragDrop on TreeView to work, defines exactly what type of drag action it is (MOVE)
        private void treeMenu_DragEnter(object sender, DragEventArgs e)
        {
            // Re-entering the tree puts back the highlight that treeMenu_DragLeave removed.
            if (drag_node != null)
                drag_node.BackColor = SystemColors.ControlLight;

            blok_odswiez = true;
            // Move is accepted on entry; treeMenu_DragOver then narrows the effect for each node
            // under the pointer.
            e.Effect = DragDropEffects.Move;
        }

        // Required for DragDrop on TreeView to work, gets the node to where the item/node is being dropped
        private void treeMenu_DragOver(object sender, DragEventArgs e)
        {
            // The effect starts at None, so hovering over no node or dragging data of an unknown
            // type refuses the drop.
            e.Effect = DragDropEffects.None;

            /// kopiowanie branch-a do innego brancha
            if (e.Data.GetData(typeof(TreeNode)) != null)
            {
                //get the node being dragge, its the treeview node being dragged
                TreeNode droppedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));

                //Retreive the client coordinates of the drop location.
                Point targetPoint = new Point(e.X, e.Y);

                //Convert the target point into client coordinates of the tree view.
                targetPoint = treeMenu.PointToClient(targetPoint);

                //Select the node at the current location and assign to TreeNode(Recipient node)
                TreeNode targetNode = treeMenu.GetNodeAt(targetPoint);

                if (targetNode != null)
                {
                    // A node drop is accepted only if the target has the same two-letter prefix
                    // (topic onto topic, status onto status), is not the node itself, and is not
                    // its current parent. For example, "tm12" under "tm3" is accepted onto "tm8"
                    // but refused onto "tm3" and onto "st5".
                    if (targetNode.Tag.ToString().Substring(0, 2) == droppedNode.Tag.ToString().Substring(0, 2) &&
                        targetNode.Tag.ToString() != droppedNode.Tag.ToString() &&
                        targetNode.Tag.ToString() != droppedNode.Parent.Tag.ToString() // nie kopiuj na swojego ojca (już jest dzieckiem) bo straci dzieci
                        )
                    {
                        e.Effect = DragDropEffects.Move;
                        // Selecting the node under the pointer gives feedback during the drag. For
                        // row drags, treeMenu_DragLeave puts back the earlier selection.
                        treeMenu.SelectedNode = targetNode;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }

                }
            }

            /// kopiowanie zbioru wierszy zadań do aktualnego brancha
            if (e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) != null)
            {
                //Retreive the client coordinates of the drop location.
                Point targetPoint = new Point(e.X, e.Y);

                //Convert the target point into client coordinates of the tree view.
                targetPoint = treeMenu.PointToClient(targetPoint);

                //Select the node at the current location and assign to TreeNode(Recipient node)
                TreeNode targetNode = treeMenu.GetNodeAt(targetPoint);

                if (targetNode != null)
                {
                    // Root nodes (Level 0) do not take dropped rows: a task needs a topic and a
                    // status.
                    if (targetNode.Level > 0)
                    {
                        treeMenu.SelectedNode = targetNode;
                        // Any node below the roots accepts the rows, whether it is a topic or a
                        // status.
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                        e.Effect = DragDropEffects.None;
                }
            }
        }

        // Required for DragDrop on TreeView to work, 'Completes' the drag and drop operation
        // Main DragDrop event (only registers one event)
        private void treeMenu_DragDrop(object sender, DragEventArgs e)
        {
            // Refused targets carry the None effect from treeMenu_DragOver, so they skip both
            // branches and only the cleanup at the end runs.
            if (e.Effect == DragDropEffects.Move)
            {
                // kopiuje zdefiniowane nody (temat - temat lub status - status)

                if (e.Data.GetData(typeof(TreeNode)) != null)
                {
                    //get the node being dragge, its the treeview node being dragged
                    TreeNode dropped_node = (TreeNode)e.Data.GetData(typeof(TreeNode));

                    //Retreive the client coordinates of the drop location.
                    Point targetPoint = new Point(e.X, e.Y);

                    //Convert the target point into client coordinates of the tree view.
                    targetPoint = treeMenu.PointToClient(targetPoint);

                    //Select the node at the current location
                    TreeNode parent_node = treeMenu.GetNodeAt(targetPoint);

                    if (parent_node != null)
                    {
                        // The Tag is split at index 2. For example, dropping "tm12" onto "tm8"
                        // gives par1 "tm", id1 "12" and id2 "8", which builds "UPDATE pla_tematy
                        // SET par_id = 8 WHERE tem_id = 12".
                        string par1 = dropped_node.Tag.ToString().Substring(0, 2);
                        string id1 = dropped_node.Tag.ToString().Substring(2);
                        string id2 = parent_node.Tag.ToString().Substring(2);

                        if (par1 == "tm")  /// temat
                        {
                            string sqlcmd = "UPDATE pla_tematy SET par_id = " + id2 + " WHERE tem_id = " + id1;
                            // The result of the update is not checked here; the subtree is
                            // reloaded through OdswiezTematy with the dropped node and its tag
                            // key.
                            FunBaza.ExecuteNonQuery(sqlcmd);
                            blok_odswiez = false;
                            OdswiezTematy(dropped_node, "tm" + id1);
                        }

                        if (par1 == "st")  /// status
                        {
                            string sqlcmd = "UPDATE pla_statusy SET par_id = " + id2 + " WHERE stat_id = " + id1;
                            FunBaza.ExecuteNonQuery(sqlcmd);
                            blok_odswiez = false;
                            // The status move mirrors the topic move, using pla_statusy, stat_id
                            // and OdswiezStatusy.
                            OdswiezStatusy(dropped_node, "st" + id1);
                        }

                    }

                }

                // kopiuje zaznaczone wiersze z zadaniami do wskazanego brancha (temat - temat lub status - status)
                if (e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) != null)
                {
                    DataGridViewSelectedRowCollection dropped_rows = (DataGridViewSelectedRowCollection)e.Data.GetData(typeof(DataGridViewSelectedRowCollection));

                    if (dropped_rows != null)
                    {
                        //Retreive the client coordinates of the drop location.
                        Point targetPoint = new Point(e.X, e.Y);

                        //Convert the target point into client coordinates of the tree view.
                        targetPoint = treeMenu.PointToClient(targetPoint);

                        //Select the node at the current location
                        TreeNode parent_node = treeMenu.GetNodeAt(targetPoint);

                        if (parent_node != null)
                        {
                            // The target's prefix picks the column to update: "tm" writes tem_id
                            // and any other prefix writes stat_id. treeMenu_DragOver has already
                            // kept root nodes from being targets.
                            string par1 = parent_node.Tag.ToString().Substring(0, 2);
                            string id1 = parent_node.Tag.ToString().Substring(2);

                            foreach (DataGridViewRow row in dropped_rows)
                            {
                                // For example, target "st4" and task 21 give "UPDATE pla_zadania
                                // SET stat_id = 4 WHERE zad_id = 21".
                                string id0 = row.Cells["zad_id"].Value.ToString();

                                string sqlcmd;

                                if (par1 == "tm")
                                    sqlcmd = "UPDATE pla_zadania SET tem_id = " + id1 + " WHERE zad_id = " + id0;
                                else
                                    sqlcmd = "UPDATE pla_zadania SET stat_id = " + id1 + " WHERE zad_id = " + id0;

                                // przerwij jak cos pójdzie nie tak
                                if (!FunBaza.ExecuteNonQuery(sqlcmd))
                                    break;

                            }

                            /// odśwież node-y
                            blok_odswiez = false;

                            // drag_node is the tree node that was selected when the row drag began
                            // (set in gridZadania_MouseMove). The tree goes back to it instead of
                            // staying on the drop target before the tasks are reloaded.
                            if (drag_node != null)
                                treeMenu.SelectedNode = drag_node;

                            /// odswież wiersze
                            OdswiezZadania(0);
                        }

                    }
                }
            }

            // This cleanup runs for accepted and refused drops alike and ends the drag state
            // shared with the other tree handlers.
            if (drag_node != null)
                drag_node.BackColor = SystemColors.Window;

            // Reset the value of the drag_node to 'null' 
            drag_node = null;
            blok_odswiez = false;
        }


        //  ========== przeciąganie grida zadań na menu tree  ==========

        private void gridZadania_MouseDown(object sender, MouseEventArgs e)
        {
            //get the index of the item the mouse is below
            int rowIndex = gridZadania.HitTest(e.X, e.Y).RowIndex;
            // RowIndex is -1 for headers and empty space, which leaves the drag box empty so
            // gridZadania_MouseMove never starts a drag.
            if (rowIndex != -1)
            {
                //remember the point where the mouse down occurred. 
                selected_rows = gridZadania.SelectedRows;

                // The DragSize indicates the size that the mouse can move before a drag event should be started.                
                Size dragSize = SystemInformation.DragSize;

                // Creates a rectangle that represents the area that the mouse can move within without starting a drag.
                dragBoxFromMouseDown = new Rectangle(
                          new Point(e.X - (dragSize.Width / 2),
                                         e.Y - (dragSize.Height / 2)), dragSize);

                // lastX and lastY are set only here, so gridZadania_MouseMove measures total
                // movement from the press point rather than per-move steps.
                lastX = e.X;
                lastY = e.Y;

                // The tree selection and the filter node are saved so treeMenu_DragLeave can
                // restore them if the rows leave the tree.
                node_start = treeMenu.SelectedNode;
                node_start2 = sel2_node;
            }
            else
            {
                //a mouse move cannot occur without a down first.
                //this is important as we may be dragging something that is not a listbox item.
                dragBoxFromMouseDown = Rectangle.Empty;
            }

        }

        private void gridZadania_MouseUp(object sender, MouseEventArgs e)
        {
            // potrzebne do poprawnego przeciagania więcej niż jednego wiersza
            selected_rows = gridZadania.SelectedRows;
        }

        private void gridZadania_MouseMove(object sender, MouseEventArgs e)
        {
            //should the drag really occur?
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                //calculate the distance traveled
                int deltaX = e.X - lastX;
                // Only left-button movement can start a drag here.
                int deltaY = e.Y - lastY;

                // checks for mouse move more over X-axis than Y-axis
                if (Math.Abs(deltaX) > Math.Abs(deltaY))
                {

                    // A drag starts only when horizontal movement is larger than vertical and the
                    // pointer has left the drag box. For example, a press at (100, 50) and a move
                    // to (120, 55) give dx 20 > dy 5, which qualifies; a move to (102, 80) does
                    // not, and that movement is left to the grid.
                    if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                    {
                        // Rows saved in selected_rows are selected again, so the dragged
                        // collection matches the selection that existed at press.
                        foreach (DataGridViewRow row in gridZadania.Rows)
                        {
                            if (selected_rows.Contains(row))
                                row.Selected = true;
                        }
                        // Update repaints the grid now, so the restored selection shows before
                        // DoDragDrop takes over.
                        gridZadania.Update();

                        // drag_node records the current tree node, and treeMenu_DragDrop selects
                        // it again after rows are dropped.
                        drag_node = treeMenu.SelectedNode;

                        //begin the drag
                        gridZadania.DoDragDrop(gridZadania.SelectedRows, DragDropEffects.Move);

                    }
                }
            }
        }
        //  ============  sortowanie kliknięciem na nagłowek, ręczne filtrowanie      ================

        private void butFiltr_Click(object sender, EventArgs e)
        {
            // 0 is passed as the task id for the reload after filtering.
            OdswiezZadania(0);
        }

        private void toolFiltr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                OdswiezZadania(0);
        }
        //  ============  PROGRAM  ================

        private void mnuNarzParam_Click(object sender, EventArgs e)
        {
            using (dlgParProg dlg = new dlgParProg(""))
            {
                // The dialog's topic and status lists are filled from the tree before it is shown.
                UstawParDialog(dlg);
                dlg.ShowDialog(this);
            }
        }
        //  ============  LEFT MENU TREEVIEW (right) ================
        private void mnuTreeWlas_Click(object sender, EventArgs e)
        {
            if (right_node != null)
            {
                // The dialog is placed at an offset of 140 by 100 from the form's top-left corner.
                using (dlgWlasTree dlg = new dlgWlasTree(right_node, Left + 140, Top + 100))
                {
                    dlg.ShowDialog(this);
                }
            }
        }
        private void UstawParDialog(dlgParProg dlg)
        {
            // Temporary combo boxes are filled from the tree's "Tematy" and "Statusy" branches and
            // handed to the dialog through PopulateCombo.
            ComboBox cmbTem = new ComboBox();
            FunProg.TreeMenuToCombo(treeMenu, cmbTem, null, "Tematy", true, false, false);

            ComboBox cmbStat = new ComboBox();
            FunProg.TreeMenuToCombo(treeMenu, cmbStat, null, "Statusy", true, false, false);

            dlg.PopulateCombo(cmbTem, cmbStat);
        }

        private void mnuTreeGora_Click(object sender, EventArgs e)
        {
            if (right_node != null)
            {
                // The node is moved one place up among its siblings, or among the tree's root
                // nodes if it has no parent. A node already first is left where it is.
                TreeNode nodeMove = right_node;
                TreeNode nodePadre = nodeMove.Parent;
                TreeView treeSel = nodeMove.TreeView;
                // BeginUpdate and EndUpdate wrap the remove and insert so the tree is not redrawn
                // between them.
                treeSel.BeginUpdate();

                if (nodePadre != null)
                {
                    int pos = nodePadre.Nodes.IndexOf(nodeMove);
                    if (pos > 0)
                    {
                        nodePadre.Nodes.RemoveAt(pos);
                        // Removing the node and inserting it one index earlier swaps it with its
                        // previous sibling. For example, a node at index 2 ends at index 1.
                        nodePadre.Nodes.Insert(pos - 1, nodeMove);
                    }
                }
                else
                {
                    if (nodeMove.TreeView.Nodes.Contains(nodeMove))
                    {
                        int pos = treeSel.Nodes.IndexOf(nodeMove);
                        if (pos > 0)
                        {
                            treeSel.Nodes.RemoveAt(pos);
                            treeSel.Nodes.Insert(pos - 1, nodeMove);
                        }
                    }
                }

                treeSel.EndUpdate();
                // The moved node is selected again after the remove and insert, and WpiszKolejnosc
                // then stores the new sibling order.
                nodeMove.TreeView.SelectedNode = nodeMove;
                WpiszKolejnosc(nodeMove);
            }

        }

        private void mnuTreeDol_Click(object sender, EventArgs e)
        {

            if (right_node != null)
            {
                TreeNode nodeMove = right_node;
                TreeNode nodePadre = nodeMove.Parent;
                TreeView treeSel = nodeMove.TreeView;
                treeSel.BeginUpdate();

                if (nodePadre != null)
                {
                    int pos = nodePadre.Nodes.IndexOf(nodeMove);
                    // A node already last is left unchanged. For example, with 3 children a node
                    // at index 1 moves to 2, while a node at index 2 stays.
                    if (pos < nodePadre.Nodes.Count - 1)
                    {
                        nodePadre.Nodes.RemoveAt(pos);
                        nodePadre.Nodes.Insert(pos + 1, nodeMove);
                    }
                }
                else if (treeSel != null && treeSel.Nodes.Contains(nodeMove))
                {
                    int pos = treeSel.Nodes.IndexOf(nodeMove);
                    if (pos < treeSel.Nodes.Count - 1)
                    {
                        treeSel.Nodes.RemoveAt(pos);
                        treeSel.Nodes.Insert(pos + 1, nodeMove);
                    }
                }

                treeSel.EndUpdate();
                nodeMove.TreeView.SelectedNode = nodeMove;
                WpiszKolejnosc(nodeMove);
            }
        }

        private void mnuTreeAlfabet_Click(object sender, EventArgs e)
        {
            if (right_node != null)
            {
                // UsunKolejnosc clears the stored order of right_node's children and reloads that
                // branch.
                UsunKolejnosc(right_node);
            }
        }

        private void WpiszKolejnosc(TreeNode par_node)
        {

            // A root node has no siblings stored in the database. Instead, the first root node's
            // text is saved to the registry as "Start menu".
            TreeNode parent = par_node.Parent;
            if (parent == null)
            {
                FunReg.ProgSubKeySave("Menu użytkownika", "Start menu", treeMenu.Nodes[0].Text);
                return;
            }

            TreeNode first = parent.FirstNode;
            int lp = 1;
            // Siblings are numbered 1, 2, 3 in their current tree order. For example, children
            // "tm5" and "tm9" give tem_id 5 kolejnosc 1 and tem_id 9 kolejnosc 2.
            for (TreeNode node = first; node != null; node = node.NextNode)
            {

                string prefix = node.Tag.ToString().Substring(0, 2);
                string id = node.Tag.ToString().Substring(2);
                string sqlcmd = "UPDATE pla_tematy SET kolejnosc = " + lp.ToString() + " WHERE tem_id = " + id;
                // Each node's own prefix picks the table: "st" writes pla_statusy, and any other
                // prefix writes pla_tematy.
                if (prefix == "st")
                    sqlcmd = "UPDATE pla_statusy SET kolejnosc = " + lp.ToString() + " WHERE stat_id = " + id;
                // The first failed write stops the numbering, and the rows already written keep
                // their new values.
                if (!FunBaza.ExecuteNonQuery(sqlcmd))
                    break;

                lp++;
            }
        }

        private void UsunKolejnosc(TreeNode node)
        {
            string prefix = node.Tag.ToString().Substring(0, 2);
            string id = node.Tag.ToString().Substring(2);

            // Every child whose par_id is this node's id gets kolejnosc 0, then the branch is
            // reloaded. Prefixes other than "tm" and "st" change nothing.
            if (prefix == "tm")
            {
                string sqlcmd = "UPDATE pla_tematy SET kolejnosc = 0 WHERE par_id = " + id;
                FunBaza.ExecuteNonQuery(sqlcmd);
                OdswiezTematy(node, "tm" + id);
            }

            if (prefix == "st")
            {
                string sqlcmd = "UPDATE pla_statusy SET kolejnosc = 0 WHERE par_id = " + id;
                FunBaza.ExecuteNonQuery(sqlcmd);
                OdswiezStatusy(node, "st" + id);
            }
        }
        //  ============  KOPIOWANIE, WKLEJANIE, OSTATNIE POLE PUSTE          ================
        private void mnuZadKopiuj2_Click(object sender, EventArgs e)
        {
            // The second menu entry runs the same copy handler.
            mnuZadKopiuj_Click(sender, e);
        }

        private void mnuZadKopiuj_Click(object sender, EventArgs e)
        {

            // A new hidden grid replaces the previous copy_grid. AllowUserToAddRows is false, so
            // it has no placeholder row and Rows.Count equals the number of copied rows.
            copy_grid = new DataGridView();
            copy_grid.AllowUserToAddRows = false;

            for (int cellIdx = 0; cellIdx < gridZadania.Columns.Count; cellIdx++)
            {
                // Columns are rebuilt from the source cell templates with the same names, so paste
                // can read cells by name such as "zad_id", "nazwa" and "pliki".
                DataGridViewColumn copyColumn = new DataGridViewColumn(gridZadania.Columns[cellIdx].CellTemplate);
                copyColumn.Name = gridZadania.Columns[cellIdx].Name;
                copy_grid.Columns.Add(copyColumn);
            }

            copy_grid.Rows.Clear();
            foreach (DataGridViewRow row in gridZadania.SelectedRows)
            {
                // Each selected row is cloned and its cell values are copied into the clone, so
                // later changes to gridZadania do not alter the copy.
                copy_grid.Rows.Add(CloneWithValues(row));
            }

            // The clipboard is set only when rows were copied. copy_grid is replaced even when
            // empty, and paste reads the rows from copy_grid, using the clipboard only to check
            // that grid data is present.
            if (copy_grid.Rows.Count > 0)
                Clipboard.SetDataObject(copy_grid);

        }
        private DataGridViewRow CloneWithValues(DataGridViewRow row)
        {
            DataGridViewRow clonedRow = (DataGridViewRow)row.Clone();
            for (Int32 idx = 0; idx < row.Cells.Count; idx++)
            {
                clonedRow.Cells[idx].Value = row.Cells[idx].Value;
            }
            return clonedRow;
        }

        private void mnuZadWklej_Click(object sender, EventArgs e)
        {

            // Paste needs a selected row, because the new tasks take that row's topic and status.
            if (gridZadania.SelectedRows.Count == 0)
                return;

            IDataObject d = Clipboard.GetDataObject();
            if (d.GetDataPresent(typeof(DataGridView)))
            {
                if (copy_grid != null)
                {
                    string sqlcmd = "";
                    try
                    {
                        /// new list czy zostały wkolejone nowe wiersze - przydatne 
                        List<long> wklejone = new List<long>();

                        // The topic and status of SelectedRows[0] are given to every pasted task,
                        // whatever topic and status the copied rows had.
                        string tem_id = gridZadania.SelectedRows[0].Cells["tem_id"].Value.ToString();
                        string stat_id = gridZadania.SelectedRows[0].Cells["stat_id"].Value.ToString();
                        foreach (DataGridViewRow rowImp in copy_grid.Rows)
                        {
                            string zad_id_zrodlo = rowImp.Cells["zad_id"].Value.ToString();

                            /// tematy
                            sqlcmd = "INSERT INTO pla_zadania (zad_id, tem_id, stat_id, nazwa, termin, uwagi, pliki) "
                             + "VALUES (@nowe_id, @tem_id, @stat_id, '@nazwa', @termin, '@uwagi', @pliki) ";

                            sqlcmd = sqlcmd.Replace("@tem_id", tem_id);
                            sqlcmd = sqlcmd.Replace("@stat_id", stat_id);

                            // Single quotes are doubled for the SQL literal. For example, O'Brien
                            // becomes 'O''Brien'.
                            sqlcmd = sqlcmd.Replace("@nazwa", rowImp.Cells["nazwa"].Value.ToString().Replace("'", "''"));
                            sqlcmd = sqlcmd.Replace("@uwagi", rowImp.Cells["uwagi"].Value.ToString().Replace("'", "''"));
                            // An empty pliki value becomes the literal null; otherwise the value
                            // is inserted unquoted.
                            sqlcmd = sqlcmd.Replace("@pliki", rowImp.Cells["pliki"].Value.ToString() == "" ? "null" : rowImp.Cells["pliki"].Value.ToString());

                            DateTime? termin = null;
                            // Empty termin text is treated as no date; otherwise the cell value is
                            // cast to DateTime, and PodstawNullDate receives "null" as the text to
                            // use for a missing date.
                            if (rowImp.Cells["termin"].Value.ToString().Length > 0)
                                termin = (DateTime)rowImp.Cells["termin"].Value;
                            sqlcmd = sqlcmd.Replace("@termin", FunSys.PodstawNullDate(termin, "null"));

                            long nowe_id = FunBaza.ExecuteInsertAutoId(sqlcmd, "SELECT max(zad_id) FROM pla_zadania");

                            // A non-positive id stops pasting the remaining rows. Tasks already
                            // inserted stay in the database and are still reloaded and selected
                            // below.
                            if (nowe_id <= 0)
                                break;

                            wklejone.Add(nowe_id);

                            /// pliki
                            sqlcmd = "SELECT plik_id, nazwa, typ, rozmiar FROM pla_pliki WHERE zad_id = " + zad_id_zrodlo;
                            // The source task's files are read by its old id. The reader can be
                            // null, in which case file copying is skipped for that task.
                            OleDbDataReader reader = FunBaza.ExecuteReader(sqlcmd);

                            // zdarza się że nie znajduje nic - sprawdź czy reader jest NULL
                            if (reader != null)
                            {
                                int lp = 1;
                                while (reader.Read())
                                {
                                    long plik_id = (long)reader["plik_id"];

                                    string plik = reader["nazwa"].ToString();
                                    string typ = reader["typ"].ToString();
                                    long rozmiar = (long)reader["rozmiar"];

                                    // Each file is written from the database into
                                    // ParProg.FolderTemp as name plus type. A new pla_pliki row is
                                    // inserted for the new task with lp counted from 1, and its
                                    // blob is then loaded from that temp file.
                                    Stream img_plik = FunBaza.PlikFromDatabase(plik_id, "pla_pliki");
                                    string fullname = ParProg.FolderTemp + plik + typ;
                                    FunBaza.StreamToFile(fullname, img_plik);

                                    sqlcmd = "INSERT INTO pla_pliki (plik_id, zad_id, lp, nazwa, typ, rozmiar, data) "
                                         + " VALUES (@nowe_id, @zad_id, @lp, '@nazwa', '@typ', @rozmiar, GETDATE()) ";

                                    sqlcmd = sqlcmd.Replace("@zad_id", nowe_id.ToString());
                                    sqlcmd = sqlcmd.Replace("@rozmiar", rozmiar.ToString());
                                    sqlcmd = sqlcmd.Replace("@lp", lp.ToString());

                                    sqlcmd = sqlcmd.Replace("@nazwa", plik.Replace("'", "''"));
                                    sqlcmd = sqlcmd.Replace("@typ", typ.Replace("'", "''"));

                                    long nowe_plik_id = FunBaza.ExecuteInsertAutoIdLong(sqlcmd
                                                        , "SELECT max(plik_id) FROM pla_pliki");

                                    // The file content goes in as a second step: this UPDATE
                                    // carries @img, which PlikToDatabase fills from fullname.
                                    sqlcmd = "UPDATE pla_pliki SET plik = @img WHERE plik_id = " + nowe_plik_id.ToString();
                                    FunBaza.PlikToDatabase(sqlcmd, fullname);

                                    lp++;
                                }
                                reader.Close();
                            }
                        }

                        // After the reload, only the rows whose ids were recorded in wklejone are
                        // selected, so the user sees what was pasted.
                        OdswiezZadania(0);

                        gridZadania.ClearSelection();

                        foreach (DataGridViewRow rowTarget in gridZadania.Rows)
                        {
                            long zad_id = (long)rowTarget.Cells["zad_id"].Value;
                            if (wklejone.IndexOf(zad_id) >= 0)
                                rowTarget.Selected = true;
                        }
                    }
                    catch (Exception ex)  ///  obsługa błędów bazy
                    {
                        // Any exception ends the paste and is reported with the SQL text built
                        // last.
                        FunSys.ErrorHandler(ex, "Błąd wklejania wierszy", sqlcmd);
                    }
                }
            }
        }
        //  ============   OSTATNIE DODATKOWE FUNKCJE     ================
        private void mnuTree2Odswiez_Click(object sender, EventArgs e)
        {
            OdswiezTree();
        }

        private void karPLANER_FormClosing(object sender, FormClosingEventArgs e)
        {
            // obsluga szybkiego zamkniecia Ctrl + F4
            short status_left = FunSys.GetKeyState((int)Keys.LControlKey);
            short status_right = FunSys.GetKeyState((int)Keys.RControlKey);

            // A result with bit 0x8000 set for either Ctrl key forces a real close instead of
            // hiding to the tray.
            if (Convert.ToBoolean(status_left & 0x8000) || Convert.ToBoolean(status_right & 0x8000))
            {
                wymus_zamknij = true;
            }

            // zamknij do tray-a zamiast faktycznego zamkniecia okna
            if (ParProg.OknoZamTray & !wymus_zamknij)
            {

                iconTray.Visible = true;
                this.Hide();
                e.Cancel = true;
            }
            else
            {
                /// zapisz aktualny node i filter node
                if (ParProg.TreeMenuUstawOstatnie)
                {
                    string keyname = "Menu użytkownika";
                    if (treeMenu.SelectedNode != null)
                        FunReg.ProgSubKeySave(keyname, "Start", treeMenu.SelectedNode.Tag.ToString());

                    if (sel2_node == null)
                        FunReg.ProgSubKeySave(keyname, "Filtr", "");
                    else
                        FunReg.ProgSubKeySave(keyname, "Filtr", sel2_node.Tag.ToString());
                }

                // zamknij
                iconTray.Dispose();
            }
        }

        /// inne potrzebne najczęściej publiczne funkcje
        /// ========================================================

        public void OdswiezWidok()
        {
            // Columns and the combo are refreshed before the tasks are reloaded with id 0.
            OdswiezKolumny();
            OdswiezDokCombo();
            OdswiezZadania(0);
        }
        // ============  PRAWY KLAWISZ - RZĄDKI ================

        private void mnuZadOdswiez_Click(object sender, EventArgs e)
        {
            OdswiezZadania(0);
        }

        private void mnuBazaZamknij_Click(object sender, EventArgs e)
        {
            wymus_zamknij = true;
            Close();
        }

        private void txtZadTermin_ValueChanged(object sender, EventArgs e)
        {
            DateTime termin;
            // Text from txtZadTermin.Value that does not parse as a date counts as no date. That
            // clears and locks txtZadGodz and disables cmbZadPowtorz and txtZadDodnia; a valid
            // date unlocks them.
            if (!DateTime.TryParse(txtZadTermin.Value.ToString(), out termin))
            {
                txtZadGodz.Clear();
                txtZadGodz.ReadOnly = true;
                cmbZadPowtorz.Enabled = false;
                txtZadDodnia.Enabled = false;
            }
            else
            {
                txtZadGodz.ReadOnly = false;
                cmbZadPowtorz.Enabled = true;
                txtZadDodnia.Enabled = true;
            }

            // The save button is enabled on any change, with or without a date.
            butZadZapisz.Enabled = true;

        }

        private void txtZadTermin_MouseDown(object sender, MouseEventArgs e)
        {
            DateTime termin;
            if (!DateTime.TryParse(txtZadTermin.Value.ToString(), out termin))
            {
                // When no date parses, a press sends Alt+Down ("%{DOWN}" in SendKeys syntax) to
                // the focused control.
                SendKeys.Send("%{DOWN}");
                
            }

        }
    }
}
