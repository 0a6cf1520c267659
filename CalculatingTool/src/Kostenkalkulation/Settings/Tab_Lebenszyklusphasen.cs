namespace CalculatingTool.Kostenkalkulation.Settings
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using CalculatingTool.BaseClasses;
    using RemoteObjects.ObjectTree;
    using RemoteObjects.ObjectTree.Model;

    /// <summary>
    /// Kapselt das Füllen der in der Kostenkalkulation vorhandenen Tabs mit Daten.
    /// </summary>
    internal class Tab_Lebenszyklusphasen
    {
        /// <summary>
        /// Verweis auf die Lebenszyklusphase.
        /// </summary>
        private CalculatingTool.BaseClasses.Lebenszyklusphase _lzp;

        /// <summary>
        /// Verweis auf die Ressourcen.
        /// </summary>
        private CalculatingTool.BaseClasses.Ressourcen _ress;

        /// <summary>
        /// Verweis auf die Organisationseinheiten.
        /// </summary>
        private CalculatingTool.BaseClasses.OrgaEinheiten _org;

        /// <summary>
        /// Verweis auf die Stellen.
        /// </summary>
        private CalculatingTool.BaseClasses.Stelle _stelle;

        /// <summary>
        /// Verweis auf die Kosten.
        /// </summary>
        private CalculatingTool.Kostenkalkulation.Settings.Kosten _kosten;

        /// <summary>
        /// Verweis auf die Aktivitäten.
        /// </summary>
        private CalculatingTool.BaseClasses.Aktivitaet _akt;

        /// <summary>
        /// Verweis auf das Datenmodell.
        /// </summary>
        private IModel _model;

        /// <summary>
        /// Informationen darüber, welches Tab schon aktualisiert wurden.
        /// </summary>
        private Boolean[] _changed;

        /// <summary>
        /// Die bisher für die DataTable gesammelten Defobjekt-IDs.
        /// </summary>
        private ArrayList _objectDefID;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Tab_Lebenszyklusphasen"/> class.
        /// </summary>
        /// <param name="model">Das Ontologische Infomengenmodell, in welchem sich die Leistung befindet.</param>
        public Tab_Lebenszyklusphasen(IModel model)
        {
            this._model = model;
            this._kosten = new CalculatingTool.Kostenkalkulation.Settings.Kosten(this._model);
            this._lzp = new CalculatingTool.BaseClasses.Lebenszyklusphase(this._model);
            this._ress = new CalculatingTool.BaseClasses.Ressourcen(this._model);
            this._org = new CalculatingTool.BaseClasses.OrgaEinheiten(this._model);
            this._stelle = new CalculatingTool.BaseClasses.Stelle(this._model);
            this._akt = new CalculatingTool.BaseClasses.Aktivitaet(this._model);
            // One flag per grid tab, 0 to 4, matching the indexTab cases in setDatagridviews.
            this._changed = new Boolean[5];
            for (int a = 0; a < this._changed.Length; a++)
            {
                this._changed[a] = false;
            }

            // Definition IDs that run parallel to the rows of the DataTable being built. Index i
            // belongs to row i.
            this._objectDefID = new ArrayList();
        }

        /// <summary>
        /// Löscht den Inhalt eines Test (Tabs).
        /// </summary>
        /// <param name="datagridviews">Das vorhandene <see cref="DataGridView"/>.</param>
        /// <param name="checkboxen">Liste aller vorhandenen <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="textboxen">Liste aller vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        public void deleteTab(DataGridView datagridviews, CheckBox[] checkboxen, TextBox[] textboxen)
        {
            // Setting DataSource to null does not clear rows added by hand through
            // setDataGridView, so they are cleared as well.
            datagridviews.DataSource = null;
            datagridviews.Rows.Clear();
            this.deleteTextboxen(textboxen);
            this.uncheckCheckboxen(checkboxen);
        }

        /// <summary>
        /// Löscht den Inhalt eines Test (Tabs).
        /// </summary>
        /// <param name="datagridviews">Das vorhandene <see cref="DataGridView"/>.</param>
        /// <param name="textboxen">Liste aller vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        public void deleteTab(DataGridView datagridviews, TextBox[] textboxen)
        {
            datagridviews.DataSource = null;
            datagridviews.Rows.Clear();
            this.deleteTextboxen(textboxen);
        }

        /// <summary>
        /// Löscht die Kosten bzw. Zeit einer Lebenszyklusphase und zieht sie von der Gesamtsumme ab.
        /// </summary>
        /// <param name="textbox">Die betreffende <see cref="TextBox"/> der Lebenszyklusphase.</param>
        /// <param name="textboxGesamtkosten">Die <see cref="TextBox"/>, welche die Gesamtkosten/-zeit enthält.</param>
        public void deleteTab_Lebenszyklusphase(TextBox textbox, TextBox textboxGesamtkosten)
        {
            // Reverses setTab_Lebenszyklusphase by subtracting this phase's shown value from the
            // shown total. If the phase is already "0", the total does not change.
            double help = (Double)Convert.ToDouble(textboxGesamtkosten.Text) - Convert.ToDouble(textbox.Text);
            textboxGesamtkosten.Text = help.ToString();
            textbox.Text = "0";
        }

        /// <summary>
        /// Setzt den Inhalt eines Test (Tabs).
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung, für welche dieser Teil gesetzt werden soll.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen, welche in diesem Test behandelt werden.
        /// Sollte nur eine sein.</param>
        /// <param name="textboxen">Die vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        /// <param name="checkstates">Alle CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="datagridviews">Die vorhandenen <see cref="DataGridView">DataGridViews</see>.</param>
        /// <param name="indexTab">Der Index des Tabs, zu welchem der Inhalt gehört.</param>
        /// <param name="extended">Info darüber, ob man den Inhalt in den <see cref="DataGridView">DataGridViews</see> erweitert
        /// anzeigt - oder nicht.</param>
        /// <param name="costs">Info, ob man mit Kosten oder Dauern setzt.</param>
        /// <param name="stellen">Die Matrix, welche alle Stellen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="ressourcen">Die Matrix, welche alle Ressourcen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        public void setTab(int leistungID, string[] lebenszyklusphasen, TextBox[] textboxen, Boolean[] checkstates, Boolean costs, int indexTab, DataGridView[] datagridviews, Boolean extended, object[,] ressourcen, object[,] stellen)
        {
            if (costs)
            {
                this.setTextboxenKosten(leistungID, lebenszyklusphasen, textboxen, checkstates, ressourcen, stellen);
            }
            else
            {
                this.setTextboxenDauer(leistungID, lebenszyklusphasen, textboxen, checkstates);
            }

            // The grid is filled after the text boxes. Both read the same checkstates, which line
            // up by index with lebenszyklusphasen.
            this.setDatagridviews(leistungID, lebenszyklusphasen, indexTab, checkstates, datagridviews, ressourcen, stellen, extended);
        }

        /// <summary>
        /// Setzt die <see cref="DataGridView">DataGridViews</see>.
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="indexTab">Der Index des Tabs, zu welchem der Inhalt gehört.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="datagridviews">Die vorhandenen <see cref="DataGridView">DataGridViews</see>.</param>
        /// <param name="extended">Info darüber, ob man den Inhalt in den <see cref="DataGridView">DataGridViews</see> erweitert
        /// anzeigt - oder nicht.</param>
        /// <param name="stellen">Die Matrix, welche alle Stellen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="ressourcen">Die Matrix, welche alle Ressourcen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        public void setTab_DataGridViews(int leistungID, string[] lebenszyklusphasen, int indexTab, Boolean[] checkstates, DataGridView[] datagridviews, Boolean extended, object[,] ressourcen, object[,] stellen)
        {
            this.setDatagridviews(leistungID, lebenszyklusphasen, indexTab, checkstates, datagridviews, ressourcen, stellen, extended);
        }

        /// <summary>
        /// Setzt die Textboxen eines Tabs.
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="textboxen">Die vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="costs">Info, ob man mit Kosten oder Dauern setzt.</param>
        /// <param name="stellen">Die Matrix, welche alle Stellen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="ressourcen">Die Matrix, welche alle Ressourcen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        public void setTab_Textboxen(int leistungID, string[] lebenszyklusphasen, Boolean[] checkstates, TextBox[] textboxen, Boolean costs, object[,] ressourcen, object[,] stellen)
        {
            if (costs)
            {
                this.setTextboxenKosten(leistungID, lebenszyklusphasen, textboxen, checkstates, ressourcen, stellen);
            }
            else
            {
                this.setTextboxenDauer(leistungID, lebenszyklusphasen, textboxen, checkstates);
            }
        }

        /// <summary>
        /// Setzt die von dieser Lebenszyklusphase benötigten Kosten bzw. Zeit.
        /// </summary>
        /// <param name="leistung">Die ID der Leistung.</param>
        /// <param name="textbox">Die betreffende TextBox in welche die Kosten/Zeit kommen.</param>
        /// <param name="textboxGesamtkosten">Die betreffende TextBox, welche die Gesamtkosten/-zeit enthält.</param>
        /// <param name="lebenszyklusphase">Die Lebenszyklusphase.</param>
        /// <param name="costs">Kosten oder Dauer.</param>
        /// <param name="ressourcenTabelle">Die Matrix, welche alle Ressourcen, welche mit dieser Lebenszyklusphase verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="stellenTabelle">Die Matrix, welche alle Stellen, welche mit dieser Lebenszyklusphase verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        public void setTab_Lebenszyklusphase(int leistung, TextBox textbox, TextBox textboxGesamtkosten, string lebenszyklusphase, Boolean costs, object[,] ressourcenTabelle, object[,] stellenTabelle)
        {
            double help = 0;
            if (costs)
            {
                // The cost is cut to an Int32 before dividing by 100, so anything below a whole
                // hundredth is lost. Example: 12345.9 becomes 12345, which displays as 123.45.
                help = (double)Convert.ToInt32(this._kosten.getCostsByLebenszyklusphase(leistung, lebenszyklusphase, ressourcenTabelle, stellenTabelle)) / 100;
            }
            else
            {
                help = this._lzp.getDauer(leistung, lebenszyklusphase);
            }

            textbox.Text = help.ToString();
            help += Convert.ToDouble(textboxGesamtkosten.Text);
            textboxGesamtkosten.Text = help.ToString();
        }

        /// <summary>
        /// Setzt alle CheckState der <see cref="CheckBox">CheckBoxen</see> auf "Unchecked".
        /// </summary>
        /// <param name="checkboxen">Die vorhandenen <see cref="CheckBox">CheckBoxen</see>.</param>
        private void uncheckCheckboxen(CheckBox[] checkboxen)
        {
            for (int i = 0; i < checkboxen.Length; i++)
            {
                checkboxen[i].Checked = false;
            }
        }

        /// <summary>
        /// Setzt den Inhalt der Textboxen auf 0.
        /// </summary>
        /// <param name="textboxen">Die vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        private void deleteTextboxen(TextBox[] textboxen)
        {
            for (int i = 0; i < textboxen.Length; i++)
            {
                textboxen[i].Text = "0";
            }
        }

        /// <summary>
        /// Setzt die Textboxen eines Tabs. (Kosten)
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung, für welche dieser Teil gesetzt werden soll.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen, welche in diesem Test behandelt werden.
        /// Sollte nur eine sein.</param>
        /// <param name="textboxen">Die vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        /// <param name="checkstates">Alle CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="ressourcenTabelle">Die Matrix, welche alle Ressourcen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="stellenTabelle">Die Matrix, welche alle Stellen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        private void setTextboxenKosten(int leistungID, string[] lebenszyklusphasen, TextBox[] textboxen, Boolean[] checkstates, object[,] ressourcenTabelle, object[,] stellenTabelle)
        {
            double fullCosts = 0;
            for (int i = 0; i < lebenszyklusphasen.Length; i++)
            {
                if (checkstates[i])
                {
                    // Same truncation and scaling by 100 as in setTab_Lebenszyklusphase.
                    double help = (double)Convert.ToInt32(this._kosten.getCostsByLebenszyklusphase(leistungID, lebenszyklusphasen[i], ressourcenTabelle, stellenTabelle)) / 100;
                    fullCosts += help;
                    textboxen[i].Text = help.ToString();
                }
                else
                {
                    textboxen[i].Text = "0";
                }
            }

            // Index 5 holds the total. The textboxen array therefore needs at least six entries,
            // and lebenszyklusphasen and checkstates must be no longer than five.
            textboxen[5].Text = fullCosts.ToString();
        }

        /// <summary>
        /// Setzt die Textboxen eines Tabs. (Dauer)
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung, für welche dieser Teil gesetzt werden soll.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen, welche in diesem Test behandelt werden.
        /// Sollte nur eine sein.</param>
        /// <param name="textboxen">Die vorhandenen <see cref="TextBox">TextBoxen</see>.</param>
        /// <param name="checkstates">Alle CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        private void setTextboxenDauer(int leistungID, string[] lebenszyklusphasen, TextBox[] textboxen, Boolean[] checkstates)
        {
            double fullDauer = 0;
            for (int i = 0; i < lebenszyklusphasen.Length; i++)
            {
                if (checkstates[i])
                {
                    double help = this._lzp.getDauer(leistungID, lebenszyklusphasen[i]);
                    textboxen[i].Text = help.ToString();
                    fullDauer += help;
                }
                else
                {
                    textboxen[i].Text = "0";
                }
            }

            // The total of the durations goes into index 5, the same slot that holds the cost
            // total.
            textboxen[5].Text = fullDauer.ToString();
        }

        /// <summary>
        /// Setzt die <see cref="DataGridView">DataGridViews</see>.
        /// </summary>
        /// <param name="leistung">Die ID der Leistung.</param>
        /// <param name="indexTab">Der Index des Tabs, zu welchem der Inhalt gehört.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="datagridviews">Die vorhandenen <see cref="DataGridView">DataGridViews</see>.</param>
        /// <param name="extend">Info darüber, ob man den Inhalt in den <see cref="DataGridView">DataGridViews</see> erweitert
        /// anzeigt - oder nicht.</param>
        /// <param name="stellen">Die Matrix, welche alle Stellen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="ressourcen">Die Matrix, welche alle Ressourcen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        private void setDatagridviews(int leistung, string[] lebenszyklusphasen, int indexTab, Boolean[] checkstates, DataGridView[] datagridviews, object[,] ressourcen, object[,] stellen, Boolean extend)
        {
            // This value is not used here. Each fill method fetches the interest rate again
            // itself.
            double zins = this._kosten.getZins(leistung);
            // The tab index chooses both the grid and the fill method. An index outside 0 to 4
            // does nothing.
            switch (indexTab)
            {
                // Tab - Intervalle.
                case 0:
                    this.fuelleIntervalle(leistung, lebenszyklusphasen, checkstates, datagridviews[0], ressourcen, stellen, extend);
                    break;

                // Tab - Aktivitäten.
                case 1:
                    this.fuelleAktivitaeten(leistung, lebenszyklusphasen, checkstates, datagridviews[1], ressourcen, stellen, extend);
                    break;

                // Tab - Organisationseinheiten.
                case 2:
                    this.fuelleOrgaEinheiten(leistung, lebenszyklusphasen, checkstates, datagridviews[2], stellen, extend);
                    break;

                // Tab - Ressourcen.
                case 3:
                    this.fuelleRessourcen(leistung, lebenszyklusphasen, checkstates, datagridviews[3], ressourcen, extend);
                    break;

                // Tab - Stellen.
                case 4:
                    this.fuelleStellen(leistung, lebenszyklusphasen, checkstates, datagridviews[4], stellen, extend);
                    break;
            }
        }

        /// <summary>
        /// Füllt die Tabelle Ressourcen mit Inhalt.
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="dgv">Das betreffende <see cref="DataGridView">DataGridView</see>.</param>
        /// <param name="ressourcenTabelle">Die Matrix, welche alle Ressourcen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Ressource, 1 - ID der Ressource, 2 - Gemeinkostenzuschlag auf Materialkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="extend">Info darüber, ob man den Inhalt in den <see cref="DataGridView">DataGridViews</see> erweitert
        /// anzeigt - oder nicht.</param>
        private void fuelleRessourcen(int leistungID, string[] lebenszyklusphasen, Boolean[] checkstates, DataGridView dgv, object[,] ressourcenTabelle, Boolean extend)
        {
            // _objectDefID is shared by all fill methods and has to match the rows of dt
            // one-to-one. It must therefore be cleared before each new table.
            this._objectDefID.Clear();
            double zins = this._kosten.getZins(leistungID);
            DataTable dt = new DataTable();
            for (int i = 0; i < 6; i++)
            {
                dt.Columns.Add();
            }

            ArrayList rollen = new ArrayList();
            for (int i = 0; i < checkstates.Length; i++)
            {
                if (checkstates[i])
                {
                    ArrayList help = this._ress.getRessourcen(leistungID, lebenszyklusphasen[i]);
                    for (int j = 0; j < help.Count; j++)
                    {
                        rollen.Add(Convert.ToInt32(help[j]));
                    }
                }
            }

            for (int i = 0; i < rollen.Count; i++)
            {
                // A result of -1 from findeStelle makes addiere or aktualisiere index outside the
                // base table.
                int zaehler = this.findeStelle(Convert.ToInt32(rollen[i]), ressourcenTabelle);
                int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(rollen[i]))).DefiningOccurrence).ID;
                // Occurrences with the same defining occurrence are merged into a single row. The
                // row is found by the same index in _objectDefID.
                if (this._objectDefID.Contains(defobjectID))
                {
                    int stelle = this._objectDefID.IndexOf(defobjectID);
                    this.aktualisiere(ressourcenTabelle, dt, stelle, zaehler, zins, false);
                }
                else
                {
                    this.addiere(ressourcenTabelle, dt, zaehler, zins, false);
                }
            }

            this.setDataGridView(dgv, dt, extend);
        }

        /// <summary>
        /// Füllt die Tabelle Stellen mit Inhalt.
        /// </summary>
        /// <param name="leistungID">Die ID der Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="dgv">Das betreffende <see cref="DataGridView">DataGridView</see>.</param>
        /// <param name="stellenTabelle">Die Matrix, welche alle Stellen, welche mit diesem Intervall verknüpft sind, enthält.
        /// (0 - Name der Rolle, 1 - ID der Stelle, 2 - Gemeinkostenzuschlag auf Personalkosten, 3 - Gemeinkostenpauschale, 4 - Anzahl).</param>
        /// <param name="extend">Info darüber, ob man den Inhalt in den <see cref="DataGridView">DataGridViews</see> erweitert
        /// anzeigt - oder nicht.</param>
        private void fuelleStellen(int leistungID, string[] lebenszyklusphasen, Boolean[] checkstates, DataGridView dgv, object[,] stellenTabelle, Boolean extend)
        {
            // Must be cleared here as well, because fuelleOrgaEinheiten calls this method directly
            // in extended mode.
            this._objectDefID.Clear();
            double zins = this._kosten.getZins(leistungID);
            DataTable dt = new DataTable();
            for (int i = 0; i < 6; i++)
            {
                dt.Columns.Add();
            }

            ArrayList rollen = new ArrayList();
            for (int i = 0; i < checkstates.Length; i++)
            {
                if (checkstates[i])
                {
                    ArrayList help = this._stelle.getStellen(leistungID, lebenszyklusphasen[i]);
                    for (int j = 0; j < help.Count; j++)
                    {
                        rollen.Add(Convert.ToInt32(help[j]));
                    }
                }
            }

            for (int i = 0; i < rollen.Count; i++)
            {
                int zaehler = this.findeStelle(Convert.ToInt32(rollen[i]), stellenTabelle);
                int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(rollen[i]))).DefiningOccurrence).ID;
                if (this._objectDefID.Contains(defobjectID))
                {
                    int stelle = this._objectDefID.IndexOf(defobjectID);
                    this.aktualisiere(stellenTabelle, dt, stelle, zaehler, zins, true);
                }
                else
                {
                    this.addiere(stellenTabelle, dt, zaehler, zins, true);
                }
            }

            this.setDataGridView(dgv, dt, extend);
        }

        /// <summary>
        /// Füllt die Tabelle Organisationseinheiten mit Inhalt.
        /// </summary>
        /// <param name="leistungID">Die zugehörige Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="dgv">Das betreffende <see cref="DataGridView">DataGridView</see>.</param>
        /// <param name="stellen">Die Grundtabelle aller Stellen.</param>
        /// <param name="extend">Info darüber, ob der Inhalt erweitert angezeigt wird.</param>
        private void fuelleOrgaEinheiten(int leistungID, string[] lebenszyklusphasen, Boolean[] checkstates, DataGridView dgv, object[,] stellen, Boolean extend)
        {
            // Wenn extended == true, können die aufrufenden Methoden verwendet werden. (Wie auch schon zuvor.)
            if (extend)
            {
                // In extended mode the organisational units tab shows the same per-position detail
                // rows as the positions tab.
                this.fuelleStellen(leistungID, lebenszyklusphasen, checkstates, dgv, stellen, extend);
            }
            else
            {
                this._objectDefID.Clear();
                double zins = this._kosten.getZins(leistungID);
                DataTable dt = new DataTable();
                for (int b = 0; b < 6; b++)
                {
                    dt.Columns.Add();
                }

                ArrayList stellenID = new ArrayList();
                ArrayList orgaeinheit = new ArrayList();
                for (int j = 0; j < lebenszyklusphasen.Length; j++)
                {
                    if (checkstates[j])
                    {
                        object[,] bestimmt = this._org.getOrgaEinheiten(leistungID, lebenszyklusphasen[j]);
                        for (int k = 0; k < bestimmt.GetLength(0); k++)
                        {
                            stellenID.Add(bestimmt[k, 0].ToString());
                            orgaeinheit.Add(Convert.ToInt32(bestimmt[k, 1]));
                        }
                    }
                }

                ArrayList help = new ArrayList();
                for (int k = 0; k < stellen.GetLength(0); k++)
                {
                    help.Add(stellen[k, 1]);
                }

                for (int j = 0; j < orgaeinheit.Count; j++)
                {
                    double zaehler = 0;
                    ArrayList stellenByOrgaEinheit = this._stelle.getStellenByOrgaEinheit(Convert.ToInt32(orgaeinheit[j]));
                    for (int k = 0; k < stellenByOrgaEinheit.Count; k++)
                    {
                        // Assumes each position of the unit is listed in stellen; a missing one
                        // gives -1 and the indexing throws. Each cost is multiplied by the count
                        // in column 4.
                        int stellenZaehler = help.IndexOf(stellenByOrgaEinheit[k]);
                        zaehler = zaehler + (this._kosten.getCostsByStelle(Convert.ToInt32(stellen[stellenZaehler, 1]), zins, Convert.ToDouble(stellen[stellenZaehler, 2]),
                                                  Convert.ToDouble(stellen[stellenZaehler, 3])) * Convert.ToDouble(stellen[stellenZaehler, 4]));
                    }

                    // Schon eine Datentabelle eingearbeitet?
                    int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(orgaeinheit[j]))).ObjectDefinition).ID;
                    if (this._objectDefID.Contains(defobjectID))
                    {
                        int orgaeinheitenzähler = this._objectDefID.IndexOf(defobjectID);
                        // Zero totals are neither added nor merged. A definition whose first
                        // occurrence sums to 0 therefore gets its row from the first non-zero
                        // occurrence.
                        if (zaehler != 0)
                        {
                            this.aktualisiereGK(dt, orgaeinheitenzähler, zaehler);
                        }
                    }
                    else
                    {
                        if (zaehler != 0)
                        {
                            this.addiereGK(dt, ((IModel_BusinessLogic)this._model).FindObjectDefinition(defobjectID).ToString(), Convert.ToInt32(defobjectID), zaehler);
                        }
                    }
                }

                // 3: Die Tabelle wird erstellt.
                this.setDataGridView(dgv, dt, extend);
            }
        }

        /// <summary>
        /// Füllt die Tabelle Aktivitäten mit Inhalt.
        /// </summary>
        /// <param name="leistungID">Die ID der zugehörigen Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="dgv">Das betreffende <see cref="DataGridView">DataGridView</see>.</param>
        /// <param name="ressourcen">Die Grundtabelle aller Ressourcen.</param>
        /// <param name="stellen">Die Grundtabelle aller Stellen.</param>
        /// <param name="extend">Info darüber, ob der Inhalt erweitert angezeigt wird.</param>
        private void fuelleAktivitaeten(int leistungID, string[] lebenszyklusphasen, Boolean[] checkstates, DataGridView dgv, object[,] ressourcen, object[,] stellen, Boolean extend)
        {
            DataTable dt = new DataTable();
            for (int b = 0; b < 6; b++)
            {
                dt.Columns.Add();
            }

            if (extend)
            {
                // Resources and positions go into one table and share one _objectDefID list. Both
                // calls must run after a single Clear so that the list indices keep matching the
                // rows.
                this._objectDefID.Clear();
                this.ergaenzeDataTable(leistungID, lebenszyklusphasen, checkstates, ressourcen, dt, false);
                this.ergaenzeDataTable(leistungID, lebenszyklusphasen, checkstates, stellen, dt, true);
            }
            else
            {
                this._objectDefID.Clear();

                // 1: Die Zinsen werden geholt.
                double zins = this._kosten.getZins(leistungID);

                // 2: Alle Objekte werden gesammelt.
                ArrayList aktivitaeten = new ArrayList();
                for (int i = 0; i < lebenszyklusphasen.Length; i++)
                {
                    if (checkstates[i])
                    {
                        object[,] bestimmt = this._akt.getAktivitaeten(leistungID, lebenszyklusphasen[i]);
                        for (int j = 0; j < bestimmt.GetLength(0); j++)
                        {
                            aktivitaeten.Add(Convert.ToInt32(bestimmt[j, 1]));
                        }
                    }
                }

                ArrayList stellenID = new ArrayList();
                ArrayList ressourcenID = new ArrayList();
                for (int k = 0; k < stellen.GetLength(0); k++)
                {
                    stellenID.Add(stellen[k, 1]);
                }

                for (int k = 0; k < ressourcen.GetLength(0); k++)
                {
                    ressourcenID.Add(ressourcen[k, 1]);
                }

                for (int i = 0; i < aktivitaeten.Count; i++)
                {
                    double zähler = 0;
                    ArrayList help = this._stelle.getStellenByAktivitaet(Convert.ToInt32(aktivitaeten[i]));
                    for (int j = 0; j < help.Count; j++)
                    {
                        // Assumes each position of the activity is in stellen. A missing one gives
                        // -1, and indexing the array throws.
                        int stellenZähler = stellenID.IndexOf(help[j]);
                        zähler = zähler + (this._kosten.getCostsByStelle(Convert.ToInt32(stellen[stellenZähler, 1]), zins, Convert.ToDouble(stellen[stellenZähler, 2]),
                                               Convert.ToDouble(stellen[stellenZähler, 3])) * Convert.ToDouble(stellen[stellenZähler, 4]));
                    }

                    help = this._ress.getRessourcenByAktivitaet(Convert.ToInt32(aktivitaeten[i]));
                    for (int j = 0; j < help.Count; j++)
                    {
                        int ressourcenZähler = ressourcenID.IndexOf(help[j]);
                        zähler = zähler + (this._kosten.getCostsByRessource(Convert.ToInt32(ressourcen[ressourcenZähler, 1]), zins, Convert.ToDouble(ressourcen[ressourcenZähler, 2]),
                                               Convert.ToDouble(ressourcen[ressourcenZähler, 3])) * Convert.ToDouble(ressourcen[ressourcenZähler, 4]));
                    }

                    // Schon eine Datentabelle eingearbeitet?
                    int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(aktivitaeten[i]))).ObjectDefinition).ID;
                    if (this._objectDefID.Contains(defobjectID))
                    {
                        int aktzähler = this._objectDefID.IndexOf(defobjectID);
                        if (zähler != 0)
                        {
                            this.aktualisiereGK(dt, aktzähler, zähler);
                        }
                    }
                    else
                    {
                        if (zähler != 0)
                        {
                            this.addiereGK(dt, ((IModel_BusinessLogic)this._model).FindObjectDefinition(defobjectID).ToString(), defobjectID, zähler);
                        }
                    }
                }
            }

            // 3: Die Tabelle wird erstellt.
            this.setDataGridView(dgv, dt, extend);
        }

        /// <summary>
        /// Füllt die Tabelle Intervalle mit Inhalt.
        /// </summary>
        /// <param name="leistungID">Die zugehörige Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Der CheckState der <see cref="CheckBox">CheckBoxen</see>.</param>
        /// <param name="dgv">Das betreffende <see cref="DataGridView">DataGridView</see>.</param>
        /// <param name="ressourcen">Die Grundtabelle aller Ressourcen.</param>
        /// <param name="stellen">Die Grundtabelle aller Stellen.</param>
        /// <param name="extend">Info darüber, ob der Inhalt erweitert angezeigt wird.</param>
        private void fuelleIntervalle(int leistungID, string[] lebenszyklusphasen, Boolean[] checkstates, DataGridView dgv, object[,] ressourcen, object[,] stellen, Boolean extend)
        {
            DataTable dt = new DataTable();
            for (int b = 0; b < 6; b++)
            {
                dt.Columns.Add();
            }

            this._objectDefID.Clear();
            double zins = this._kosten.getZins(leistungID);
            ArrayList intervalle = new ArrayList();
            // The intervals of every checked phase are collected.
            for (int i = 0; i < lebenszyklusphasen.Length; i++)
            {
                if (checkstates[i])
                {
                    intervalle.AddRange(this._lzp.getIntervalle(leistungID, lebenszyklusphasen[i]));
                }
            }

            object[,] grund = this._lzp.getIntervalle(leistungID);

            // Ausgabe des erweiterten Kostenspiegels.
            if (extend)
            {
                for (int i = 0; i < intervalle.Count; i++)
                {
                    int id = Convert.ToInt32(intervalle[i]);

                    // Ausgabe des Intervall.
                    for (int j = 0; j < grund.GetLength(0); j++)
                    {
                        if (id == Convert.ToInt32(grund[j, 1]))
                        {
                            double iKosten = this._kosten.getCostsByIntervall(id, zins, Convert.ToDouble(grund[j, 2]), Convert.ToDouble(grund[j, 3]));
                            if (iKosten != 0)
                            {
                                // The interval row carries a count of 1, so its result equals its
                                // cost. The parent occurrence is appended in brackets so that
                                // intervals with the same name can be told apart.
                                dt.Rows.Add(((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(id) + " (" + ((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(id)).ParentOccurrence + ")", iKosten, string.Empty, 1, iKosten, string.Empty);
                                // The extended interval row registers ID 0 rather than a
                                // definition ID. This keeps the row index of _objectDefID in step
                                // with dt. A later definition ID of 0 would then merge into this
                                // row.
                                this._objectDefID.Add(0);
                            }
                        }
                    }

                    ArrayList StellenGesucht = this._stelle.getStellenByIntervall(id);
                    for (int j = 0; j < StellenGesucht.Count; j++)
                    {
                        int zähler = this.findeStelle(Convert.ToInt32(StellenGesucht[j]), stellen);
                        int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(StellenGesucht[j]))).DefiningOccurrence).ID;
                        if (this._objectDefID.Contains(defobjectID))
                        {
                            int stelle = this._objectDefID.IndexOf(defobjectID);
                            this.aktualisiere(stellen, dt, stelle, zähler, zins, true);
                        }
                        else
                        {
                            this.addiere(stellen, dt, zähler, zins, true);
                        }
                    }

                    StellenGesucht = this._ress.getRessourcenByIntervall(id);
                    for (int j = 0; j < StellenGesucht.Count; j++)
                    {
                        int zähler = this.findeStelle(Convert.ToInt32(StellenGesucht[j]), ressourcen);
                        int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(StellenGesucht[j]))).DefiningOccurrence).ID;
                        if (this._objectDefID.Contains(defobjectID))
                        {
                            int stelle = this._objectDefID.IndexOf(defobjectID);
                            this.aktualisiere(ressourcen, dt, stelle, zähler, zins, false);
                        }
                        else
                        {
                            this.addiere(ressourcen, dt, zähler, zins, false);
                        }
                    }
                }
            }
            else
            {
                ArrayList help = new ArrayList();
                ArrayList help2 = new ArrayList();
                for (int k = 0; k < stellen.GetLength(0); k++)
                {
                    help.Add(stellen[k, 1]);
                }

                for (int k = 0; k < ressourcen.GetLength(0); k++)
                {
                    help2.Add(ressourcen[k, 1]);
                }

                for (int i = 0; i < intervalle.Count; i++)
                {
                    int intervalID = Convert.ToInt32(intervalle[i]);
                    double zähler = 0;
                    for (int j = 0; j < grund.GetLength(0); j++)
                    {
                        // If several rows of grund match the ID, the last match wins. If none
                        // match, the interval starts from 0 and only its positions and resources
                        // add to it.
                        if (intervalID == Convert.ToInt32(grund[j, 1]))
                        {
                            zähler = this._kosten.getCostsByIntervall(Convert.ToInt32(intervalle[i]), zins, Convert.ToDouble(grund[j, 2]), Convert.ToDouble(grund[j, 3]));
                        }
                    }

                    ArrayList StellenGesucht = this._stelle.getStellenByIntervall(Convert.ToInt32(intervalle[i]));
                    for (int j = 0; j < StellenGesucht.Count; j++)
                    {
                        // Assumes every position returned for the interval is present in stellen.
                        // Otherwise IndexOf yields -1 and indexing the array throws.
                        int stelle = help.IndexOf(StellenGesucht[j]);
                        zähler = zähler + (this._kosten.getCostsByStelle(Convert.ToInt32(stellen[stelle, 1]), zins, Convert.ToDouble(stellen[stelle, 2]), Convert.ToDouble(stellen[stelle, 3])) * Convert.ToDouble(stellen[stelle, 4]));
                    }

                    StellenGesucht = this._ress.getRessourcenByIntervall(Convert.ToInt32(intervalle[i]));
                    for (int j = 0; j < StellenGesucht.Count; j++)
                    {
                        int stelle = help2.IndexOf(StellenGesucht[j]);
                        zähler = zähler + (this._kosten.getCostsByRessource(Convert.ToInt32(ressourcen[stelle, 1]), zins, Convert.ToDouble(ressourcen[stelle, 2]), Convert.ToDouble(ressourcen[stelle, 3])) * Convert.ToDouble(ressourcen[stelle, 4]));
                    }

                    // The totals view merges by ObjectDefinition. The detail helpers instead key
                    // on DefiningOccurrence.
                    int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(intervalle[i]))).ObjectDefinition).ID;
                    if (this._objectDefID.Contains(defobjectID))
                    {
                        int intervall = this._objectDefID.IndexOf(defobjectID);
                        if (zähler != 0)
                        {
                            this.aktualisiereGK(dt, intervall, zähler);
                        }
                    }
                    else
                    {
                        if (zähler != 0)
                        {
                            // The row label is built only when the first entry for a definition is
                            // added. Later entries with the same definition add to it without
                            // changing the label.
                            this.addiereGK(dt, ((IModel_BusinessLogic)this._model).FindObjectDefinition(defobjectID).ToString() + " (" + ((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(intervalle[i]))).ParentOccurrence + ")", defobjectID, zähler);
                        }
                    }
                }
            }

            this.setDataGridView(dgv, dt, extend);
        }

        /// <summary>
        /// Ermittelt die Zeilen der Grundtabelle, welche zu den gefundenen Objekten gehören.
        /// </summary>
        /// <param name="gefunden">Die Matrix, in welcher die neu hinzugefügten Ressourcen sind.</param>
        /// <param name="grundtabelle">Die Grundtabelle, in welcher gesucht wird.</param>
        /// <returns><see cref="ArrayList"/> mit den Zeilenindizes der Grundtabelle. In Reihenfolge ihrer erschaffung.
        ///          Sprich beim ersten Objekt, welches hinzugefügt wurde bei Index 0, usw.</returns>
        private ArrayList getRows(object[,] gefunden, object[,] grundtabelle)
        {
            ArrayList help = new ArrayList();
            // Each match adds the first matching row of grundtabelle, in the order of gefunden. An
            // entry with no match adds nothing, so the result can be shorter than gefunden.
            for (int i = 0; i < gefunden.GetLength(0); i++)
            {
                for (int j = 0; j < grundtabelle.GetLength(0); j++)
                {
                    if (Convert.ToInt32(gefunden[i, 1]) == Convert.ToInt32(grundtabelle[j, 1]))
                    {
                        help.Add(j);
                        break;
                    }
                }
            }

            return help;
        }

        /// <summary>
        /// Sucht die Ressource in der Grundtabelle und gibt ihren Zähler aus.
        /// </summary>
        /// <param name="id">Die ID, nach welcher gesucht wird.</param>
        /// <param name="datentabelle">Die Matrix, in welcher gesucht wird.</param>
        /// <returns>Der Zähler der Stelle.</returns>
        private int findeStelle(int id, object[,] datentabelle)
        {
            // Returns the first row whose column 1 matches the ID, or -1 if no row matches.
            // Callers pass this result straight on as a row index.
            for (int i = 0; i < datentabelle.GetLength(0); i++)
            {
                if (Convert.ToInt32(datentabelle[i, 1]) == id)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Fügt neue Zeile in die Tabelle der Organisationseinheiten hinzu.
        /// </summary>
        /// <param name="dt">Die neue DataTable.</param>
        /// <param name="name">Der Name der OrgaEinheit.</param>
        /// <param name="defobjID">Die zugehörige DefObjID.</param>
        /// <param name="result">Ergebnis.</param>
        private void addiereGK(DataTable dt, string name, int defobjID, double result)
        {
            // Adds a totals-only row. The definition ID goes onto _objectDefID at the same index,
            // so later entries with the same definition can find the row by IndexOf.
            dt.Rows.Add(name, string.Empty, string.Empty, string.Empty, result, string.Empty);
            this._objectDefID.Add(defobjID);
        }

        /// <summary>
        /// Fügt neue Zeile in die Tabelle der Ressourcen hinzu.
        /// </summary>
        /// <param name="grundtabelle">Die Grundtabelle.</param>
        /// <param name="dt">Die neue DataTable.</param>
        /// <param name="zaehler">Das gesuchte Objekt in der Grundtabelle.</param>
        /// <param name="zins">Der Kalkulationszinssatz.</param>
        /// <param name="stelle">Info, ob es sich um Stellen handelt.</param>
        private void addiere(object[,] grundtabelle, DataTable dt, int zaehler, double zins, bool stelle)
        {
            // Appends a detail row (name, unit cost, "", count, cost*count, ""). Rows with zero
            // cost or zero count are skipped, and so is their entry in _objectDefID. That keeps
            // row index i equal to list index i.
            int id = Convert.ToInt32(grundtabelle[zaehler, 1]);
            double gKzuschlag = Convert.ToDouble(grundtabelle[zaehler, 2]);
            double gKpauschale = Convert.ToDouble(grundtabelle[zaehler, 3]);
            double anzahl = Convert.ToDouble(grundtabelle[zaehler, 4]);
            double kosten = 0;
            if (stelle)
            {
                kosten = this._kosten.getCostsByStelle(id, zins, gKzuschlag, gKpauschale);
            }
            else
            {
                kosten = this._kosten.getCostsByRessource(id, zins, gKzuschlag, gKpauschale);
            }

            if (kosten != 0 && anzahl != 0)
            {
                dt.Rows.Add(grundtabelle[zaehler, 0], kosten, string.Empty, anzahl, kosten * anzahl, string.Empty);

                // Der Zeile wird noch eine DefObjID hinzugefügt. Da die Ressourcen gleiche DefObjIDs haben können,
                // wird später, beim suchen nach einer gleichen DefObjID aufgerufen.
                this._objectDefID.Add(((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(id)).DefiningOccurrence).ID);
            }
        }

        /// <summary>
        /// Addiert die Kosten zu einer bereits vorhandenen Zeile der DataTable.
        /// </summary>
        /// <param name="dt">Die Tabelle, in welcher geändert wird.</param>
        /// <param name="stelle">Die zu ändernde Zeile.</param>
        /// <param name="wert">Die neuen Kosten.</param>
        private void aktualisiereGK(DataTable dt, int stelle, double wert)
        {
            // Only the total in column 4 is summed. The name, unit cost and count of the first row
            // for this definition stay as they were.
            DataRow help = dt.Rows[stelle];
            double kosten = Convert.ToDouble(help[4]);
            help[4] = kosten + wert;
        }

        /// <summary>
        /// Aktualisiert die geänderte Zeile in der Ressourcen-Tabelle.
        /// </summary>
        /// <param name="grundtabelle">Die Grundtabelle.</param>
        /// <param name="dt">Die Tabelle, welche wiedergegeben wird.</param>
        /// <param name="stelle">Die zu ändernde Zeile.</param>
        /// <param name="zaehler">Das gesuchte Objekt in der Grundtabelle.</param>
        /// <param name="zins">Der Kalkulationszinssatz.</param>
        /// <param name="stelleA">Info, ob es sich um Stellen handelt.</param>
        private void aktualisiere(object[,] grundtabelle, DataTable dt, int stelle, int zaehler, double zins, bool stelleA)
        {
            // Merges one more occurrence into an existing row. Row layout: 0 name, 1 unit cost, 3
            // count, 4 result. If both counts are zero, the unit cost becomes the plain mean and
            // the result is left as it was.
            int id = Convert.ToInt32(grundtabelle[zaehler, 1]);
            double gKzuschlag = Convert.ToDouble(grundtabelle[zaehler, 2]);
            double gKpauschale = Convert.ToDouble(grundtabelle[zaehler, 3]);
            double anzahl = Convert.ToDouble(grundtabelle[zaehler, 4]);
            DataRow cells = dt.Rows[stelle];
            double oldKosten = Convert.ToDouble(cells[1]);
            double oldAnzahl = Convert.ToDouble(cells[3]);
            double oldResult = Convert.ToDouble(cells[4]);
            double kosten = 0;
            if (stelleA)
            {
                kosten = this._kosten.getCostsByStelle(id, zins, gKzuschlag, gKpauschale);
            }
            else
            {
                kosten = this._kosten.getCostsByRessource(id, zins, gKzuschlag, gKpauschale);
            }

            // The third case applies when only the new count is non-zero. The new entry then
            // replaces the old unit cost and count. When the new count is zero and the old is not,
            // the row is left unchanged.
            if (anzahl == 0 && oldAnzahl == 0)
            {
                // Gleiche Ressource, gleiche Anzahl hier. Nun wird zwischen den Kosten gemittelt.
                oldKosten = (oldKosten + kosten) / 2;
            }
            else if (anzahl != 0 && oldAnzahl != 0)
            {
                // Gleiche Ressource, verschiedene Anzahl hier.
                kosten = kosten * (anzahl / (oldAnzahl + anzahl));
                // Weighted mean by count. Example: old 100 x 2 and new 160 x 1 give 100*2/3 +
                // 160*1/3 = 120 per unit, count 3, result 360.
                oldKosten = oldKosten * (oldAnzahl / (oldAnzahl + anzahl));
                oldAnzahl = oldAnzahl + anzahl;
                oldKosten = oldKosten + kosten;

                // Das Ergebnis braucht noch angepasst werden.
                oldResult = oldKosten * oldAnzahl;
            }
            else if (anzahl != 0)
            {
                oldKosten = kosten;
                oldAnzahl = anzahl;

                // Das Ergebnis braucht noch angepasst werden.
                oldResult = oldAnzahl * oldKosten;
            }

            cells[1] = oldKosten;
            cells[3] = oldAnzahl;
            cells[4] = oldResult;
        }

        /// <summary>
        /// Ergänzt die DataTable um neue Werte.
        /// </summary>
        /// <param name="leistungID">Die betreffende Leistung.</param>
        /// <param name="lebenszyklusphasen">Die Namen der Lebenszyklusphasen.</param>
        /// <param name="checkstates">Die CheckStates der Lebenszyklusphase.</param>
        /// <param name="grundtabelle">Die Grundtabelle.</param>
        /// <param name="dt">Die DataTable.</param>
        /// <param name="rollen">Eine Info, ob es sich um Rollen handelt.</param>
        /// <returns>Die ergänzte DataTable.</returns>
        private DataTable ergaenzeDataTable(int leistungID, string[] lebenszyklusphasen, bool[] checkstates, object[,] grundtabelle, DataTable dt, bool rollen)
        {
            // Zins holen.
            double zins = this._kosten.getZins(leistungID);

            // Alle Objekte sammeln.
            ArrayList objekte = new ArrayList();
            for (int i = 0; i < checkstates.Length; i++)
            {
                if (checkstates[i])
                {
                    if (rollen)
                    {
                        // Stellen.
                        ArrayList help = this._stelle.getStellen(leistungID, lebenszyklusphasen[i]);
                        for (int j = 0; j < help.Count; j++)
                        {
                            objekte.Add(Convert.ToInt32(help[j]));
                        }
                    }
                    else
                    {
                        // Ressourcen.
                        ArrayList help = this._ress.getRessourcen(leistungID, lebenszyklusphasen[i]);
                        for (int j = 0; j < help.Count; j++)
                        {
                            objekte.Add(Convert.ToInt32(help[j]));
                        }
                    }
                }
            }

            // Objekte liegen jetzt in dieser Form vor: Stelle1 mit allen Stellen, Stelle2, Stelle1
            // Deshalb muss die Tabelle jetzt erstmal verlängert werden.
            for (int i = 0; i < objekte.Count; i++)
            {
                int zähler = this.findeStelle(Convert.ToInt32(objekte[i]), grundtabelle);

                // Schon eine Datentabelle eingearbeitet?
                int defobjectID = ((IInducible)((IObjectOccurrence_Data)((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(Convert.ToInt32(objekte[i]))).DefiningOccurrence).ID;
                // The definition is looked up by DefiningOccurrence, the same key that addiere
                // stores.
                if (this._objectDefID.Contains(defobjectID))
                {
                    int stelle = this._objectDefID.IndexOf(defobjectID);
                    this.aktualisiere(grundtabelle, dt, stelle, zähler, zins, rollen);
                }
                else
                {
                    this.addiere(grundtabelle, dt, zähler, zins, rollen);
                }
            }

            return dt;
        }

        /// <summary>
        /// Befüllt die Tabelle mit den richtigen Werten.
        /// </summary>
        /// <param name="dgv">Die Anzeigetabelle.</param>
        /// <param name="dt">Die Tabelle, aus welcher befüllt wird.</param>
        /// <param name="extended">Info, ob die Tabelle erweitert anzuzeigen sind.</param>
        private void setDataGridView(DataGridView dgv, DataTable dt, bool extended)
        {
            // Values are divided by 100 here for display, as done for the text boxes. This implies
            // the stored costs are in hundredths. In the non-extended view only column 4 is
            // filled.
            dgv.Rows.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dgv.Rows.Add();
                DataRow help = dt.Rows[i];
                dgv[0, i].Value = help[0];
                if (extended)
                {
                    // Example: a stored 12345 shows as 123.45. The count in column 3 is rounded
                    // but not scaled.
                    dgv[1, i].Value = Math.Round(Convert.ToDouble(help[1]) / 100, 2);
                    dgv[3, i].Value = Math.Round(Convert.ToDouble(help[3]), 2);
                    dgv[4, i].Value = Math.Round(Convert.ToDouble(help[4]) / 100, 2);
                }
                else
                {
                    dgv[4, i].Value = Math.Round(Convert.ToDouble(help[4]) / 100, 2);
                }
            }
        }
    }
}
