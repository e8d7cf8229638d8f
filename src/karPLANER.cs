/*
 * Declares karPLANER, a Form whose fields hold its menus, tool strips, tree view, data grids, file
 * list view, tray icon and a handful of state values: flags, tree nodes, coordinates, a row
 * selection and an OleDb data adapter. The only logic is Dispose, which frees the components
 * container and then hands off to Form's own cleanup, which runs last. None of the fields has an
 * initializer, so every reference starts null, every bool false and every int zero until assigned.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.ComponentModel;
using System.Media;
using System.Net.Sockets;
using System.Data.SqlServerCe;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Drawing.Drawing2D;

using PdfSharp.Pdf.IO;
using PdfSharp.Drawing.Layout;

namespace Alnenia
    {
    public partial class karPLANER : Form
        {
        /// <summary>
        /// Container that components can be registered with so one Dispose call frees them all; it
        /// may be null, which is why Dispose tests it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip mnuPlaner;
        private ToolStripMenuItem mnuBaza;
        private ToolStripMenuItem mnuNarzedzia;
        private ToolStripMenuItem mnuPomoc;
        private StatusStrip statusLinia;
        private Panel panTree;
        private TreeView treeMenu;
        private Splitter splitter1;
        private SplitContainer splitKar;
        private ToolStrip toolPlaner;
        private ToolStripButton toolKarDodaj;
        private SplitContainer splitZadanie;
        private Panel panZadTop;
        private Label label1;
        private ComboBox cmbZadTemat;
        private Label labZadTemat;
        private TextBox txtZadZadanie;
        private TextBox txtZadUwagi;
        private Panel panZadZapisz;
        private ComboBox cmbZadStatus;
        private Label labZadStatus;
        private Label labZadTermin;
        private Button butZadZapisz;
        private ToolStripTextBox toolFiltr;
        private ToolStripButton butFiltr;
        private ToolStripLabel toolLabZadanie;
        private DataGridView gridZadania;
        private ToolStripMenuItem mnuNarzParam;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuBazaOtworz;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuBazaZamknij;
        private ToolStripMenuItem mnuPomocSpis;
        private ToolStripMenuItem mnuPomocPytania;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuPomocProgram;
        private ToolStripMenuItem mnuPomocPodrecznik;
        private ToolStripMenuItem mnuPomocStrona;
        private ToolStripMenuItem mnuNarzAktualizuj;
        private ContextMenuStrip mnuTree;
        private ToolStripMenuItem mnuTreeDodaj;
        private ToolStripMenuItem mnuTreeUsun;
        private ToolStripMenuItem mnuTreeEdytuj;
        private ToolStripStatusLabel statText;
        private ContextMenuStrip mnuZadania;
        private ToolStripMenuItem mnuZadDodaj;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuZadStatus;
        private ToolStripMenuItem mnuZadUsun;
        private Button butAnuluj;
        private ToolStripMenuItem mnuZadEdycja;
        private DatePicker txtZadTermin;
        private ToolStripSeparator mnuTreeSep1;
        private ToolStripMenuItem mnuTreeGora;
        private ContextMenuStrip mnuStatus;
        private ContextMenuStrip mnuTemat;
        private NotifyIcon iconTray;
        private ContextMenuStrip mnuTree2;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem mnuTree2Wyglad;
        private ToolStrip toolDokument;
        private ToolStripButton toolDokZamknij;
        private ToolStripLabel toolDokLabel;
        /// <summary>
        /// With no initializer this flag starts false, and as a field it keeps its value between
        /// event handlers of the same window.
        /// </summary>
        private bool blok_odswiez;
        private ToolStripMenuItem mnuTree2BlokDrop;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuZadOdswiez;
        private ToolStripMenuItem mnuTreeDol;
        private ToolStripMenuItem mnuTreeAlfabet;
        /// <summary>
        /// A data adapter moves rows between the database and a DataSet or DataTable through Fill
        /// and Update; Update throws if it meets added, changed or deleted rows whose matching
        /// insert, update or delete command is not set.
        /// </summary>
        private System.Data.OleDb.OleDbDataAdapter adapter;
        private ToolStripMenuItem mnuZadKopiuj;
        private ToolStripMenuItem mnuZadWklej;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem mnuTree2Odswiez;
        private ToolStripMenuItem mnuHeadWszystkie;
        private ContextMenuStrip mnuHeader;
        private ToolStripMenuItem mnuHeadUkryj;
        private ToolStripMenuItem mnuHeadMenu;
        /// <summary>
        /// Starts false like every bool field here, and keeps its value for the life of the window.
        /// </summary>
        private bool wymus_zamknij;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripSeparator mnuTreeSep2;
        private ToolStripMenuItem mnuTreeWlas;
        private ToolStripMenuItem mnuTrayOtworz;
        private ToolStripMenuItem mnuTrayZamknij;
        private ToolStripSeparator toolStripMenuItem6;
        private ContextMenuStrip mnuTray;
        private TabControl tblUwagi;
        private TabPage tabUwagi;
        private TabPage tabPliki;
        private TextBox txtZadGodz;
        private Label labZadGodz;
        private ToolStripMenuItem zapiszJakoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem mnuZadWlas;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem mnuNarzTabela;
        private ToolStripMenuItem mnuEdycja;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem mnuTreeZadanie;
        private ToolStripSeparator mnuTreeSep3;
        private ContextMenuStrip menuPlik;
        private ToolStripMenuItem menuPlikiOtworz;
        private ToolStripMenuItem menuPlikiOtworzZ;
        private ToolStripSeparator menuZrodloSep1;
        private ToolStripMenuItem menuPlikiDodajPlik;
        private ToolStripSeparator menuZrodloSep5;
        private ToolStripMenuItem menuPlikiZapisz;
        private ToolStripMenuItem menuPlikiWyslij;
        private ToolStripSeparator menuZrodloSep2;
        private ToolStripMenuItem menuPlikiNazwa;
        private ToolStripMenuItem menuPlikiUsun;
        private ToolStripSeparator menuZrodloSep3;
        private ToolStripMenuItem menuPlikiOdswiez;
        private ToolStripSeparator menuZrodloSep6;
        private ToolStripMenuItem menuPlikiWidok;
        private ToolStripMenuItem menuPlikiWidokDuze;
        private ToolStripMenuItem menuPlikiWidokMale;
        private ToolStripMenuItem menuPlikiWidokLista;
        private ToolStripMenuItem menuPlikiWidokSzczegoly;
        private ListView lstPliki;
        private ColumnHeader colnazplik;
        private ColumnHeader colrozmiar;
        private ColumnHeader coldata;
        private ColumnHeader colplikid;
        private ColumnHeader colsciezka;
        /// <summary>
        /// Null until assigned, so any code that reads it must allow for null before enumerating
        /// it.
        /// </summary>
        private DataGridViewSelectedRowCollection selected_rows;
        private ToolStripMenuItem menuPlikiKopiuj;
        private ToolStripMenuItem menuPlikiWklej;
        private ToolStripSeparator menuZrodloSep4;
        /// <summary>
        /// Starts false until set; its value persists across calls because it is instance state.
        /// </summary>
        private bool mod_pliki;
        private ToolStripMenuItem mnuZadKopiuj2;
        private TabPage tabPowtorz;
        private Label label3;
        private ComboBox cmbZadPowtorz;
        private Label label2;
        private DateTimePicker txtZadDodnia;
        /// <summary>
        /// These TreeNode fields all start null, so a handler that reads one before it is set must
        /// test for null; a node held here stays referenced even after it is removed from treeMenu,
        /// until the field is overwritten.
        /// </summary>
        private TreeNode right_node;
        private TreeNode back_node;
        private TreeNode sel2_node;
        private TreeNode drag_node;
        /// <summary>
        /// Rectangle is a value type, so this field is never null; it starts as Rectangle.Empty.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Both coordinates start at 0 until assigned.
        /// </summary>
        private int lastX;
        private int lastY;
        private TreeNode node_start;
        private TreeNode node_start2;
        private ToolStripMenuItem mnuZadKopiujWszystko;
        /// <summary>
        /// Null until assigned, so code using it must check for null first.
        /// </summary>
        private DataGridView copy_grid;

        /// <summary>
        /// Disposing is true when reached through the public Dispose() and false when reached from
        /// a finalizer, where other managed objects may already be finalized and must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            // Both tests are needed: skipping the disposing test would touch managed objects
            // during finalization, and skipping the null test would throw when no container was
            // created.
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            // Called in every case and after the container, so Form still releases its window
            // handle and, when disposing, its child controls, even if components is null or
            // disposing is false.
            base.Dispose(disposing);
            }
        }
    }
