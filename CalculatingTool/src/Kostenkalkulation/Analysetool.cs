/*
 * Provides a cost-analysis window in which the user picks a module, then one of its services, and
 * sees that service's life-cycle duration and total cost in a chosen currency. Picking a module
 * fills the service list from the module occurrence's children that also appear in the "Leistung"
 * context. Picking a service loads its interest factor, resource table, role table and duration
 * through helper objects, and marks every tab as stale. The per-tab combo handlers then pass the
 * service ID and the two cached tables to one helper per tab, which fills that tab's grids. The
 * tab handlers and the currency choice call addCosts to redraw the current view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Language;
using BaseUI.GUI;
using CalculatingTool.Kostenkalkulation.Settings;

namespace CalculatingTool.Kostenkalkulation
{
    /// <summary>
    /// Summary description for Analysetool.
    /// </summary>
    public partial class Analysetool : Session.PlugIns.PlugInFriendlyForm
    {
        private Button btOk;
        private System.ComponentModel.IContainer components;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private PrintDialog printDialog1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripMenuItem beendenToolStripMenuItem;
        private ToolStripMenuItem ansichtToolStripMenuItem;
        private ToolStripMenuItem lebenszyklusAnzeigenToolStripMenuItem;
        private ComboBox comboBoxModul;
        private ComboBox comboBoxLeistung;
        private Label label5;
        private Label label14;
        private Label labelLeistung;
        private Label label8;
        private GroupBox groupBox7;
        private GroupBox groupBox8;
        private TabControl tabControl1;
        private TabPage Allgemein;
        private GroupBox groupBox5;
        private DataGridView dataGridView_altLeistungen;
        private GroupBox groupBox4;
        private DataGridView dataGridView_enthLeistung;
        private GroupBox groupBox1;
        private Label label6;
        private DateTimePicker dtp_Anfangszeitpunkt;
        private DateTimePicker dtp_Endzeitpunkt;
        private Label label7;
        private TabPage Lebenszyklusphasen;
        private GroupBox groupBox11;
        private GroupBox groupBox10;
        private GroupBox groupBox9;
        private DataGridView dataGridView_Lebenszyklus_Ressourcen;
        private DataGridView dataGridView_Lebenszyklus_Organisationseinheiten;
        private DataGridView dataGridView_Lebenszyklus_Aktivitäten;
        private TabPage Organisationseinheiten;
        private GroupBox groupBoxOrganisationseinheiten;
        private DataGridView dataGridViewOrganisationseinheiten;
        private Label label23;
        private ComboBox comboBoxOrganisationseinheiten;
        private TabPage Kostenstellen;
        private ComboBox comboBoxKostenstelle;
        private GroupBox groupBoxKostenstelle;
        private GroupBox groupBox13;
        private GroupBox groupBox14;
        private GroupBox groupBox15;
        private GroupBox groupBox16;
        private TextBox tb_Nachnutzung;
        private TextBox tb_Nutzung;
        private TextBox tb_Kauf;
        private TextBox tb_Fertigung;
        private TextBox tb_Entwurf;
        private CheckBox cb_Nutzung;
        private CheckBox cb_Kauf;
        private CheckBox cb_Fertigung;
        private CheckBox cb_Entwurf;
        private CheckBox cb_Nachnutzung;
        private TextBox tb_Gesamtkosten;
        private GroupBox groupBox18;
        private GroupBox groupBox17;
        private GroupBox Intervalle;
        private DataGridView dataGridView_Lebenszyklus_Intervalle;
        private TabPage Aktivitaeten;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private ComboBox comboBoxAktivitaeten;
        private TabPage Ressource;
        private GroupBox groupBoxAktivitaten;
        private GroupBox groupBoxRessource;
        private DataGridView dataGridViewRessource;
        private GroupBox groupBox12;
        private GroupBox groupBox6;
        private ComboBox comboBoxRessourcen;
        private Button bt_Stufe;
        private TextBox TextBoxLebenszyklusdauer;
        private TextBox TextBoxGesamtkosten;

        /// <summary>
        /// Model that every helper object is built on; its Language supplies the contexts.
        /// </summary>
        private RemoteObjects.ObjectTree.Model.IModel _model;

        private RemoteObjects.ObjectTree.Language.ILanguage _language;

        /// <summary>
        /// Context used to query contextual occurrences; the module handler calls
        /// sucheKontext("Leistung") before each such query.
        /// </summary>
        private RemoteObjects.ObjectTree.Language.IContext _context;
        /// <summary>
        /// Stays null until OnInitUI takes the language's context enumerator.
        /// </summary>
        private System.Collections.Generic.IEnumerator<RemoteObjects.ObjectTree.Language.IContext> _contexts;

        /// <summary>
        /// Set to false in the model constructor and not changed in the handlers shown.
        /// </summary>
        private bool _extended;
        /// <summary>
        /// Becomes true only once a service has been selected and its data loaded; a module change
        /// resets it to false.
        /// </summary>
        private bool _exec;

        /// <summary>
        /// Occurrence ID of the selected service, or -1 while none is selected; the currency
        /// handler uses -1 to skip refreshing the total.
        /// </summary>
        private int _leistungID;
        private BaseClasses.Lebenszyklusphase _lzp;
        private BaseClasses.Ressourcen _res;
        private BaseClasses.Stelle _stelle;

        /// <summary>
        /// One helper per detail tab; each helper's setTab fills that tab's grids for a given
        /// service and combo index.
        /// </summary>
        private Settings.Tab_Kostenstellen tab_kost;
        private Settings.Tab_Aktivitaeten tab_akt;
        private Settings.Tab_Lebenszyklusphasen tab_lzp;
        private Settings.Tab_Organisationseinheiten tab_org;
        private Settings.Tab_Ressourcen tab_res;
        private Settings.Tab_Stellen tab_stel;
        private Settings.Kosten _kosten;
        /// <summary>
        /// Factor from _kosten.getZins for the selected service; reset to 1 whenever the module
        /// changes.
        /// </summary>
        private double _zins;
        /// <summary>
        /// Module IDs indexed like comboBoxModul's items; the selected index is converted to int
        /// and looked up in the model.
        /// </summary>
        private ArrayList _arrLM;
        /// <summary>
        /// Occurrence IDs of the listed services, kept in the same order as comboBoxLeistung's
        /// items and exposed by the Leistungen property.
        /// </summary>
        private ArrayList _arrLL;
        private string _waehrung;
        /// <summary>
        /// Index of the selected main tab, updated before each addCosts call.
        /// </summary>
        private int _tab;
        /// <summary>
        /// Index of the selected sub-tab inside the life-cycle page.
        /// </summary>
        private int _tab_lzp;

        /// <summary>
        /// Six entries: the five phase text boxes at indexes 0 to 4, in the same order as
        /// _lebenszyklusphasen, and the total-cost box at index 5.
        /// </summary>
        private System.Windows.Forms.TextBox[] _textboxen;
        /// <summary>
        /// Life-cycle duration in days from _lzp.getDauer; 0 until a service is chosen.
        /// </summary>
        private double _period;

        /// <summary>
        /// Five entries, one per phase index, all false at construction.
        /// </summary>
        private bool[] _checkstate;

        /// <summary>
        /// Phase names at indexes 0 to 4, matching _checkboxen and _textboxen by position.
        /// </summary>
        private string[] _lebenszyklusphasen;
        private CheckBox[] _checkboxen;
        /// <summary>
        /// Life-cycle sub-tab grids in the order interval, activity, organisational unit, resource,
        /// role.
        /// </summary>
        private DataGridView[] _datagridviews;
        private GroupBox groupBox19;
        private DataGridView dataGridView_Lebenszyklus_Rollen;
        private TabPage Rollen;
        private GroupBox groupBoxStelle;
        private DataGridView dataGridViewStelle;
        private GroupBox groupBox21;
        private GroupBox groupBox20;
        private ComboBox comboBoxStellen;
        private TabControl tabControl_Lebenszyklusphasen;
        private TabPage tabPage_Lebenszyklusphase_Intervall;
        private TabPage tabPage_Lebenszyklusphase_Aktivitaet;
        private TabPage tabPage_Lebenszyklusphase_OrgaEinheit;
        private TabPage tabPage_Lebenszyklusphase_Ressource;
        private Button bt_Dauer;
        private Button bt_Kosten;
        private Label label1;
        private Label label_Einheit;
        private TabPage tabPage_Lebenszyklusphase_Rolle;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private ComboBox comboBox_Waehrung;
        private GroupBox groupBox22;
        private TextBox textBox_Waehrung;
        private Button button_Waehrung;
        private TextBox textBoxKostenstelle;
        private TextBox textBoxAktivitaten;
        private TextBox textBoxStelle;
        private TextBox textBoxOrganisationseinheiten;
        private TextBox textBoxRessource;
        private GroupBox groupBoxAktivitaten_Res;
        private DataGridView dataGridViewAktivitaet_Res;
        private GroupBox groupBoxAktivitaten_Org;
        private DataGridView dataGridViewAktivitaet_Org;
        private GroupBox groupBoxKostenstelle_Rollen;
        private DataGridView dataGridViewKostenstelle_Rollen;
        private GroupBox groupBoxKostenstelle_Ressourcen;
        private DataGridView dataGridViewKostenstelle_Ressourcen;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn differenz;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn leistung;
        private DataGridViewTextBoxColumn gesamtkosten;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn colW;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn ColW2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn ColW3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn ColW4;
        private DataGridViewTextBoxColumn Intervall;
        private DataGridViewTextBoxColumn Lzp_Intervall_Einzelkosten;
        private DataGridViewTextBoxColumn Lzp_Intervalle_Waehrung;
        private DataGridViewTextBoxColumn Lzp_Intervalle_Anzahl;
        private DataGridViewTextBoxColumn Gesamtkosten_Aktivitaet;
        private DataGridViewTextBoxColumn ColW7;
        private DataGridViewTextBoxColumn Aktivität;
        private DataGridViewTextBoxColumn Lzp_Aktivitaet_Einzelkosten;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Lzp_Aktivitaeten_Anzahl;
        private DataGridViewTextBoxColumn Gesamtkosten_Aktivität;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Organisationeinheit;
        private DataGridViewTextBoxColumn Lzp_OrgaEinheiten_Einzelkosten;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Lzp_OrgaEinheiten_Anzahl;
        private DataGridViewTextBoxColumn Gesamtkosten_Organisationeinheit;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Ressourcen;
        private DataGridViewTextBoxColumn Lzp_Ressource_Einzelkosten;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Lzp_Ressourcen_Anzahl;
        private DataGridViewTextBoxColumn Gesamtkosten_Ressourcen;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn Lzp_Stellen_Einzelkosten;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewTextBoxColumn Lzp_Stellen_Anzahl;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn ColumnOrgaeinheit;
        private DataGridViewTextBoxColumn ColumnKosten;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn ColumnWiederhoung;
        private DataGridViewTextBoxColumn ColumnGesamtkosten_Org;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn ColumnEinzelkosten;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn ColumnMenge_Res;
        private DataGridViewTextBoxColumn ColumnGesamtkosten_Res;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Stelle;
        private DataGridViewTextBoxColumn Studenzahl;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn stundenzahl_Organisationseinheit;
        private DataGridViewTextBoxColumn Gesamtkosten_Org;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn ColumnRessource;
        private DataGridViewTextBoxColumn ColumnEinzelkosten_res;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn ColumnMenge;
        private DataGridViewTextBoxColumn ColumnGesamtkosten;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn ColW5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn ColW6;
        /// <summary>
        /// Resource table loaded for the selected service; null until the first selection and
        /// replaced on each one, then handed to every tab helper.
        /// </summary>
        private object[,]  _ressourcenTabelle;

        /// <summary>
        /// Role table loaded for the selected service together with _ressourcenTabelle and passed
        /// along in the same way.
        /// </summary>
        private object[,] _stellenTabelle;
        /// <summary>
        /// Stale flags, one per main tab; both the module and the service handler set all of them
        /// to true.
        /// </summary>
        private bool _changed_allg;
        private bool _changed_lzp;
        private bool _changed_org;
        private bool _changed_akt;
        private bool _changed_res;
        private bool _changed_kost;
        private bool _changed_rol;
        /// <summary>
        /// Stale flags for the five life-cycle sub-tabs, set together with the main-tab flags.
        /// </summary>
        private bool[] _changed_lzp_tab;
        /// <summary>
        /// Indexed by tabControl1 tab position; the loops run up to TabCount, so the array must
        /// have at least that many entries.
        /// </summary>
        private bool[] _changed_waehrung;

        /// <summary>
        /// Set to true in the model constructor and not changed in the handlers shown; exposed
        /// through Kosten.
        /// </summary>
        private bool _costs;

        /// <summary>
        /// Builds only the designer controls; the arrays, helpers and model are left unset, so only
        /// the model constructor prepares the state the handlers use.
        /// </summary>
        public Analysetool()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        public bool Kosten
        {
            get { return _costs; }
        }
        public string Waehrung
        {
            get { return _waehrung;}
            set{_waehrung=value;}
        }
        public object[,] RessourcenTabelle
        {
            get { return _ressourcenTabelle;}
        }
        public object[,] StellenTabelle
        {
            get { return _stellenTabelle; }
        }
        /// <summary>
        /// Life-cycle duration in days of the selected service, 0 while none is chosen.
        /// </summary>
        public double Dauer
        {
            get { return _period; }
        }
        /// <summary>
        /// Occurrence ID of the selected service, or -1 when none is selected.
        /// </summary>
        public int LeistungID
        {
            get { return _leistungID; } }

        /// <summary>
        /// Needs a selected service: with no selection SelectedItem is null and the ToString call
        /// throws.
        /// </summary>
        public string Leistung
        {
            get { return comboBoxLeistung.SelectedItem.ToString(); }
        }
        /// <summary>
        /// Interest factor of the selected service; 1 until one is chosen.
        /// </summary>
        public double Zins
        {
            get { return _zins; }
        }

        public string[] Lebenszyklusphase
        {
            get { return _lebenszyklusphasen; }
        }
        /// <summary>
        /// Occurrence IDs parallel to the service combo box; cleared whenever the module changes.
        /// </summary>
        public System.Collections.ArrayList Leistungen
        {
            get { return _arrLL; }
        }

        /// <summary>
        /// Fills the control lookup arrays, stores the model and builds the helper objects, then
        /// hides the service list and tabs until a module is picked.
        /// </summary>
        public Analysetool(RemoteObjects.ObjectTree.Model.IModel model)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Grouping the controls into arrays lets code address a phase by index instead of by
            // control name.
            _textboxen = new TextBox[6];
            _textboxen[0] = tb_Entwurf;
            _textboxen[1] = tb_Fertigung;
            _textboxen[2] = tb_Kauf;
            _textboxen[3] = tb_Nutzung;
            _textboxen[4] = tb_Nachnutzung;
            _textboxen[5] = tb_Gesamtkosten;

            _lebenszyklusphasen = new string[5];
            _lebenszyklusphasen[0] = "Entwurf";
            _lebenszyklusphasen[1] = "Fertigung";
            _lebenszyklusphasen[2] = "Kauf";
            _lebenszyklusphasen[3] = "Nutzung";
            _lebenszyklusphasen[4] = "Nachnutzung";

            _checkboxen = new CheckBox[5];
            _checkboxen[0] = cb_Entwurf;
            _checkboxen[1] = cb_Fertigung;
            _checkboxen[2] = cb_Kauf;
            _checkboxen[3] = cb_Nutzung;
            _checkboxen[4] = cb_Nachnutzung;

            _datagridviews = new DataGridView[5];
            _datagridviews[0] = dataGridView_Lebenszyklus_Intervalle;
            _datagridviews[1] = dataGridView_Lebenszyklus_Aktivitäten;
            _datagridviews[2] = dataGridView_Lebenszyklus_Organisationseinheiten;
            _datagridviews[3] = dataGridView_Lebenszyklus_Ressourcen;
            _datagridviews[4] = dataGridView_Lebenszyklus_Rollen;
           
            // The language is taken from the model once, and the context enumerator is created
            // later in OnInitUI.
            _model = model;
            _language = _model.Language;
            _contexts = null;
            _exec = false;
            _extended = false;
            _arrLM = new ArrayList();
            _arrLL = new ArrayList();
            // -1 marks "no service selected" for the currency handler.
            _leistungID = -1;
            // A factor of 1 leaves costs unchanged until a service supplies its own value.
            _zins = 1;
            _tab = 0;
            _tab_lzp = 0;
            _costs = true;
            // The life-cycle view menu stays hidden until a service has been chosen.
            ansichtToolStripMenuItem.Visible = false;
            _checkstate = new bool[5];
            for (int i = 0; i < _checkstate.Length; i++)
            {
                _checkstate[i] = false;
            }
            _changed_lzp_tab = new bool[5];
            for (int i = 0; i < 5; i++)
            {
                _changed_lzp_tab[i] = false;
            }
            _changed_allg = false;
            _changed_lzp = false;
            _changed_org = false;
            _changed_akt = false;
            _changed_res = false;
            _changed_kost = false;
            _changed_rol = false;
            // Each helper is bound to the same model and is queried later with the selected
            // service ID.
            _lzp = new BaseClasses.Lebenszyklusphase(_model);
            _res = new BaseClasses.Ressourcen(_model);
            _stelle = new BaseClasses.Stelle(_model);

            tab_kost = new Settings.Tab_Kostenstellen(_model);
            tab_akt = new Settings.Tab_Aktivitaeten(_model);
            tab_lzp = new Settings.Tab_Lebenszyklusphasen(_model);
            tab_org = new Settings.Tab_Organisationseinheiten(_model);
            tab_res=new Settings.Tab_Ressourcen(_model);
            tab_stel = new Settings.Tab_Stellen(_model);
            _kosten = new Settings.Kosten(_model);
            // Only the module combo is usable at first; the service list appears after a module is
            // chosen and the tabs after a service is chosen.
            comboBoxLeistung.Visible = false;
            tabControl1.Visible = false;
            labelLeistung.Visible = false;
            // Every tab is marked as needing a currency refresh, so the first view shows the
            // default currency.
            _changed_waehrung = new bool[7];
            for (int i = 0; i < tabControl1.TabCount; i++)
            {
                _changed_waehrung[i] = true;
            }
            // Index 1 preselects a fixed currency; index 5 is the entry that asks for a custom
            // one.
            comboBox_Waehrung.SelectedIndex = 1;
            _waehrung = comboBox_Waehrung.SelectedItem.ToString();
        }

        /// <summary>
        /// Runs once the plug-in UI starts: the context enumerator is created and the module list
        /// is filled before the first UpdateUI.
        /// </summary>
        protected override void OnInitUI(object sender, EventArgs e)
        {
            base.OnInitUI(sender, e);

            _contexts = _language.Contexts.GetEnumerator();
            comboBoxModulfuellen();
            base.UpdateUI();


        }
        protected override void OnUpdateUI(object sender, EventArgs e)
        {
            base.OnUpdateUI(sender, e);


        }
        private void btOk_Click(object sender, System.EventArgs e)
        {
           this.Close();
        }

        /// <summary>
        /// Opens the life-cycle view as a modal dialog; its menu entry becomes visible only after a
        /// service is selected.
        /// </summary>
        private void lebenszyklusAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Produktlebenszyklus form = new Produktlebenszyklus(_model,this);
            form.InitUI();
            form.ShowDialog();
        }

        /// <summary>
        /// Closes whichever form is active, which is this window when its own menu is used.
        /// </summary>
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form.ActiveForm.Close();
        }

        /// <summary>
        /// The pickers are cross-wired: closing the start picker calls setEnd with the start date,
        /// and closing the end picker calls setStart with the end date.
        /// </summary>
        private void dtp_Anfangszeitpunkt_CloseUp(object sender, EventArgs e)
        {
            setEnd(dtp_Anfangszeitpunkt.Value);
        }

        private void dtp_Endzeitpunkt_CloseUp(object sender, EventArgs e)
        {
            setStart(dtp_Endzeitpunkt.Value);
        }

        /// <summary>
        /// Resets every service-dependent value, rebuilds the service list for the chosen module
        /// and hides the tabs until a service is picked.
        /// </summary>
        private void comboBoxModul_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Clearing the ID, factor, list and duration means no data from the previous module's
            // service survives the switch.
            _leistungID = -1;
            _zins = 1;

            _arrLL.Clear();
            _period = 0;
            _exec = false;
            ansichtToolStripMenuItem.Visible = false;

            // All tabs are marked stale so each one reloads on its next display.
            _changed_allg = true;
            _changed_lzp = true;
            _changed_org = true;
            _changed_akt = true;
            _changed_res = true;
            _changed_kost = true;
            _changed_rol = true;

            for (int i = 0; i < 5; i++)
            {
                _changed_lzp_tab[i] = true;
            }

            // Clearing the items and text also clears the selection, so no stale service stays
            // shown.
            comboBoxLeistung.Items.Clear();
            comboBoxLeistung.Text = "";
            TextBoxGesamtkosten.Text = "";
            TextBoxLebenszyklusdauer.Text = "";
            //Leistungen ist Untermenu vom Hauptmenu deshalb die Methode getChilds
            foreach (RemoteObjects.ObjectTree.Model.IObjectOccurrence oLeistungen in ((IModel_BusinessLogic)_model).FindObjectOccurrenceAll(Convert.ToInt32(_arrLM[comboBoxModul.SelectedIndex])).ChildOccurrences)
            {
                // Tracks whether this child occurrence has a match in the "Leistung" context;
                // children without one are not listed.
                bool gefunden = false;
                // The context is looked up again for each child before the contextual occurrences
                // are queried.
                sucheKontext("Leistung");
                // Children match contextual occurrences through a shared ObjectDefinition ID; the
                // occurrence IDs themselves differ.
                foreach (IObjectOccurrence o in ((IModel_BusinessLogic)_model).GetContextualObjectOccurrences(_context))
                {
                    //   Finde heraus, welche Leistungen zu dem ausgewählbaren Modul gehören!
                    if (!gefunden && o.ObjectDefinition.ID == oLeistungen.ObjectDefinition.ID)
                    {
                        // Only the first match is stored, so each listed service contributes
                        // exactly one ID to _arrLL.
                        _arrLL.Add(o.ID);
                        gefunden = true;
                    }
                }
                // Adding to the combo only when an ID was stored keeps the items and _arrLL the
                // same length and in the same order.
                if (gefunden)
                    comboBoxLeistung.Items.Add(oLeistungen);
            }
            // Redraws the current view after the reset; the tabs remain hidden until a service is
            // chosen.
            addCosts();
            comboBoxLeistung.Visible = true;
            tabControl1.Visible = false;
            labelLeistung.Visible = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads all data for the chosen service, shows its duration and total cost, and then
        /// reveals the tabs and the life-cycle menu.
        /// </summary>
        private void comboBoxLeistung_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // _arrLL is filled in the same order as comboBoxLeistung.Items, so the selected index
            // also indexes the occurrence ID. A service without a matching contextual occurrence
            // is not listed, so the two lists stay aligned.
            _leistungID = Convert.ToInt32(_arrLL[comboBoxLeistung.SelectedIndex]);
            // The interest factor and the two tables are fetched once here, and every tab helper
            // reuses them.
            _zins = _kosten.getZins(_leistungID);

            _ressourcenTabelle = _res.getRessourcen(_leistungID);
            _stellenTabelle = _stelle.getStellen(_leistungID);

            _changed_allg = true;
            _changed_lzp = true;
            _changed_org = true;
            _changed_akt = true;
            _changed_res = true;
            _changed_kost = true;
            _changed_rol = true;

            for (int i = 0; i < 5; i++)
            {
                _changed_lzp_tab[i] = true;
            }


            // getDauer yields days; for example, 365 is shown as "365 Tag(e)".
            _period = _lzp.getDauer(_leistungID);
            TextBoxLebenszyklusdauer.Text = _period + " Tag(e)";
            // The cost value is converted to an integer and divided by 100 before display; for
            // example, 123456 is shown as 1234.56 with the culture's decimal separator, followed
            // by the currency text.
            TextBoxGesamtkosten.Text = ((double)Convert.ToInt32(_kosten.getCosts(_leistungID, _ressourcenTabelle, _stellenTabelle))/100).ToString() + " " + Waehrung;
            addCosts();
            // Only from this point on do the flags show that a service is loaded.
            _exec = true;
            ansichtToolStripMenuItem.Visible = true;
            tabControl1.Visible = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stores the new tab index and redraws its content; the bt_Stufe button is visible only on
        /// tab index 1.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            _tab = tabControl1.SelectedIndex;
            addCosts();
            if (_tab == 1)
            {
               bt_Stufe.Visible = true;
            }
            else
            {
                bt_Stufe.Visible = false;
            }
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Stores the selected life-cycle sub-tab so that addCosts can draw that sub-tab.
        /// </summary>
        private void tabControl_Lebenszyklusphasen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            _tab_lzp = tabControl_Lebenszyklusphasen.SelectedIndex;
            addCosts();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The handlers below depend on a prior service selection, because they pass _leistungID
        /// and the cached tables to the tab helpers.
        /// </summary>
        private void comboBoxKostenstelle_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // The helper fills both grids for the chosen index, and aktualisiere then runs on each
            // grid.
            tab_kost.setTab(_leistungID, comboBoxKostenstelle.SelectedIndex, dataGridViewKostenstelle_Ressourcen, dataGridViewKostenstelle_Rollen,_ressourcenTabelle,_stellenTabelle);
            aktualisiere(dataGridViewKostenstelle_Ressourcen);
            aktualisiere(dataGridViewKostenstelle_Rollen);
            groupBoxKostenstelle.Text="Kostenstelle: " + comboBoxKostenstelle.Text;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills the resource grid for the chosen index using the cached resource table, then
        /// updates the group caption.
        /// </summary>
        private void comboBoxRessourcen_SelectedIndexChanged(object sender, EventArgs e)
        {
            tab_res.setTab(_leistungID, comboBoxRessourcen.SelectedIndex, dataGridViewRessource,groupBoxRessource,_ressourcenTabelle);
            aktualisiere(dataGridViewRessource);
            groupBoxRessource.Text = "Ressource: " + comboBoxRessourcen.Text;
        }

        /// <summary>
        /// Organisational units are filled from the role table, not from the resource table.
        /// </summary>
        private void comboBoxOrganisationseinheiten_SelectedIndexChanged(object sender, EventArgs e)
        {
            tab_org.setTab(_leistungID, comboBoxOrganisationseinheiten.SelectedIndex,dataGridViewOrganisationseinheiten,groupBoxOrganisationseinheiten,_stellenTabelle);
            aktualisiere(dataGridViewOrganisationseinheiten);
            groupBoxOrganisationseinheiten.Text = "Organisationseinheit: " + comboBoxOrganisationseinheiten.Text;
        }

        /// <summary>
        /// Activities get two grids, one filled from resources and one from roles, so both tables
        /// are passed.
        /// </summary>
        private void comboBoxAktivitaeten_SelectedIndexChanged(object sender, EventArgs e)
        {
            tab_akt.setTab(_leistungID, comboBoxAktivitaeten.SelectedIndex, dataGridViewAktivitaet_Res, dataGridViewAktivitaet_Org, _ressourcenTabelle, _stellenTabelle);
            aktualisiere(dataGridViewAktivitaet_Res);
            aktualisiere(dataGridViewAktivitaet_Org);
            groupBoxAktivitaten.Text = "Aktivität(en) - " + comboBoxAktivitaeten.Text;
        }

        /// <summary>
        /// Fills the role grid from the cached role table and shows the chosen role in the caption.
        /// </summary>
        private void comboBoxStellen_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            tab_stel.setTab(_leistungID, comboBoxStellen.SelectedIndex, dataGridViewStelle,groupBoxStelle,_stellenTabelle);
            aktualisiere(dataGridViewStelle);
            groupBoxStelle.Text = "Rolle: " + comboBoxStellen.Text;
        }

        /// <summary>
        /// Index 5 switches to a custom currency entered in a text box; any other entry applies
        /// that currency at once.
        /// </summary>
        private void comboBox_Waehrung_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For a custom currency the name is cleared and the input controls are shown; nothing
            // is redrawn at this point.
            if (comboBox_Waehrung.SelectedIndex == 5)
            {
                Waehrung = "";
                textBox_Waehrung.Visible = true;
                button_Waehrung.Visible = true;

            }
            else
            { 
                textBox_Waehrung.Visible = false; 
                button_Waehrung.Visible = false;
                Waehrung = comboBox_Waehrung.SelectedItem.ToString();
                // Every tab is marked for a currency refresh so each one redraws with the new
                // currency.
                for (int i = 0; i < tabControl1.TabCount;i++ )
                {_changed_waehrung[i] = true;}
                // The total box is refreshed only when a service is loaded, because before that it
                // is empty.
                if(_leistungID!=-1)
                {aktualisiere(TextBoxGesamtkosten);}
                addCosts();
            }
        }
    }
}
