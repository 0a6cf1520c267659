using System;
using H2Toolset;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using CalculatingTool.BaseClasses;

namespace CalculatingTool.Kostenkalkulation.Settings
{
    /// <summary>
    /// Builds the contents of the organisational-unit settings tab. _arrListODIDs runs parallel to
    /// the combo box items, so index n of the list belongs to combo item n.
    /// </summary>
    class Tab_Organisationseinheiten
    {

        private IModel _model;
        private OrgaEinheiten _org;
        private Stelle _stelle;
        private Kosten _kosten;
        private ArrayList _arrListODIDs;

        
        
        /// <summary>
        /// Der Konstruktor der Klasse Tab_Organisationseinheiten
        /// </summary>
        /// <param name="model">Das Modell, von dem die Berechnung durchgeführt werden soll</param>
        public Tab_Organisationseinheiten(IModel model)
        {
            _model = model;
            _org = new OrgaEinheiten(_model);
            _kosten = new Kosten(_model);
            _stelle = new Stelle(_model);
            // Filled by comboBoxfuellen and read by setTab through the combo index; it must be
            // cleared together with the combo box, as deleteTab does.
            _arrListODIDs = new ArrayList();
        }

        /// <summary>
        /// Diese Methode löscht den Inhalt des Tab Organisationseinheiten
        /// </summary>
        /// <param name="cb">Die Combobox ausm Tab_Organisationseinheiten</param>
        /// <param name="tb">Die Textbox aus dem Tab_Organisationseinheiten</param>
        /// <param name="dgv">Die Tabelle aus dem Tab_Organisationseinheiten</param>
        /// <param name="gb">Die Groupbox ausm Tab_Organisationseinheiten</param>
        public void deleteTab(ComboBox cb, TextBox tb, DataGridView dgv, GroupBox gb)
        {
            cb.Text = "";
            cb.Items.Clear();
            tb.Text = "";
            gb.Text = "Organisationseinheit";
            dgv.Rows.Clear();
            // Clearing the ID list together with the combo items keeps the two aligned; leaving
            // old IDs would shift every index read by setTab.
            _arrListODIDs.Clear();
        }

        /// <summary>
        /// Mit dieser Methode werden die ComboBox befüllt und die Kosten angezeigt
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <param name="cb">Die Combobox ausm Tab_Organisationseinheiten</param>
        /// <param name="tb">Die Textbox aus dem Tab_Organisationseinheiten</param>
        /// <param name="_stelTab">Die Tabelle der Stellenbuchungen</param>
        public void prepareTab(int leistungID, ComboBox cb, TextBox tb, object[,] _stelTab)
        {
            // The combo box is only appended to here, so deleteTab must run first or entries and
            // IDs pile up twice.
            comboBoxfuellen(leistungID, cb, _org.getOrgaEinheiten(leistungID));
            // The stored costs are divided by 100 for display, so a total of 12345 shows as
            // 123.45.
            string strTotalCosts = Math.Round((_kosten.getCosts_Stellen(leistungID, _stelTab) / 100), 2).ToString();
            tb.Text = strTotalCosts;
        }


        /// <summary>
        /// Diese Methode stellt die Kosten der jeweiligen Organisationseinheit bzw. die gesamten Kosten in die Tabelle dar 
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <param name="indexID">Der Index der ausgewählte Organisationseinheit und wird zur Darstellung in der Tabelle benutzt</param>
        /// <param name="dgv">Die Tabelle aus dem Tab_Organisationseinheiten</param>
        /// <param name="gb">Die Groupbox ausm Tab_Organisationseinheiten</param>
        /// <param name="_stelTab">Die Tabelle der Stellenbuchungen</param>
        public void setTab(int leistungID, int indexID, DataGridView dgv, GroupBox gb, object[,] _stelTab)
        {
            
            // The rate comes in as a growth factor, for example 1.05 for five percent, and is used
            // to discount every position in this call.
            double zins = _kosten.getZins(leistungID);
            DataTable dt = new DataTable();
            // Spalten hinzufügen
            for (int i = 0; i < 6; i++)
            {
                // Six unnamed columns are used by index: 0 name, 1 rate, 2 empty, 3 investment, 4
                // rate times investment, 5 empty.
                dt.Columns.Add();
            }

            //Stellen, welche bereits hinzugefügt wurden
            ArrayList arrListContains = new ArrayList();
            // Index 0 is the "Alle Organisationseinheiten" entry that comboBoxfuellen always adds
            // first; any other index selects one unit.
            if (indexID == 0)
            #region Alle Org-Einheiten
            {
                for (int r = 0; r < _stelTab.GetLength(0); r++)
                {
                    // Rows are grouped by object definition, so several occurrences of the same
                    // position add up in one grid row.
                    int stelleODID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_stelTab[r, 1]))).ObjectDefinition).ID;

                    //Wenn Kostenstelle bereits auftritt, so werden die Daten an den jeweiligen Stellen verändert
                    if (arrListContains.Contains(stelleODID))
                    {
                        // arrListContains is added to in step with dt.Rows, so the position in the
                        // list is the same as the row index in the table.
                        int arrPlace = arrListContains.IndexOf(stelleODID);

                        int stelleID = Convert.ToInt32(_stelTab[r, 1]);
                        double persAnteil = Convert.ToDouble(_stelTab[r, 2]);
                        double persZuschlag = Convert.ToDouble(_stelTab[r, 3]);
                        double ersatzInv = Convert.ToDouble(_stelTab[r, 4]);

                        double stelleCost = _kosten.getCostsByStelle(stelleID, zins, persAnteil, persZuschlag);

                        DataRow dr = dt.Rows[arrPlace];

                        double dStdSatz = Convert.ToDouble(dr[1]);
                        double dInvestition = Convert.ToDouble(dr[3]);

                        // With no investment on either side, the two rates are averaged evenly,
                        // for example 40 and 60 give 50.
                        if (ersatzInv == 0 && dInvestition == 0)
                        {
                            dStdSatz = (dStdSatz + stelleCost) / 2;
                        }
                        else if (ersatzInv != 0 && dInvestition != 0)
                        {
                            // With investment on both sides, the rates are weighted by investment:
                            // 40 at 2 and 70 at 1 give 40*2/3 + 70*1/3 = 50, with investment 3.
                            stelleCost = stelleCost * (ersatzInv / (dInvestition + ersatzInv));
                            dStdSatz = dStdSatz * (dInvestition / (dInvestition + ersatzInv));
                            dInvestition = dInvestition + ersatzInv;
                            dStdSatz = dStdSatz + stelleCost;
                        }
                        else if (ersatzInv != 0)
                        {
                            dStdSatz = stelleCost;
                            dInvestition = ersatzInv;
                        }

                        dr[1] = dStdSatz;
                        dr[3] = dInvestition;
                        // Column 4 is recomputed from the merged values, so it always equals
                        // column 1 times column 3.
                        dr[4] = dStdSatz * dInvestition;
                    }
                    //Wenn Kostenstelle noch nicht hinzugefügt wurde, wird eine Zeile erstellt und die entsprechenden Daten eingefügt
                    else
                    {
                        int stelleID = Convert.ToInt32(_stelTab[r, 1]);
                        double persAnteil = Convert.ToDouble(_stelTab[r, 2]);
                        double persZuschlag = Convert.ToDouble(_stelTab[r, 3]);
                        double ersatzInv = Convert.ToDouble(_stelTab[r, 4]);

                        double stelleCost = _kosten.getCostsByStelle(stelleID, zins, persAnteil, persZuschlag);


                        //Existieren Kosten mit entsprechender KostenstellenID und Ersatzinventionen, so werden Daten in DataTable kopiert
                        if (stelleCost != 0 && ersatzInv != 0)
                        {
                            dt.Rows.Add(_stelTab[r, 0], stelleCost, "", ersatzInv, stelleCost * ersatzInv, "");
                            //ID zur entsprechenden Liste hinzufügen, um den Inhalt der Stelle, falls diese nochmal vorhanden ist, zu verändern
                            arrListContains.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(stelleID)).ObjectDefinition).ID);
                        }
                    }


                }
            }
            #endregion Alle Org-Einheiten
            else
            #region Eine bestimmte Org-Einheit im Suchraum
            {
                ArrayList arrList = new ArrayList();
                object[,] strAllUnits = _org.getOrgaEinheiten(leistungID);
                for (int i = 0; i < strAllUnits.GetLength(0); i++)
                {
                    IObjectOccurrence occ = _model.FindObjectOccurrenceAll(Convert.ToInt32(strAllUnits[i, 1]));
                    // The combo index is turned into a definition ID, and every occurrence of that
                    // unit in the service is gathered, not only the first one.
                    if (Convert.ToInt32(_arrListODIDs[indexID]) == ((IInducible)((IObjectOccurrence_Data)occ).ObjectDefinition).ID)
                    {
                        // This getRows has no break, so a position that appears in several booking
                        // rows adds every one of those row indices.
                        getRows(arrList, _stelle.getStellenByOrgaEinheit(((IInducible)occ).ID), _stelTab);
                    }
                }

                for (int r = 0; r < arrList.Count; r++)
                {
                    // arrPlace is a row index into _stelTab, not a position in the data table.
                    int arrPlace = Convert.ToInt32(arrList[r]);
                    int stelleODID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_stelTab[arrPlace, 1]))).ObjectDefinition).ID;

                    //Wenn Kostenstelle bereits auftritt, so werden die Daten an den jeweiligen Stellen verändert
                    if (arrListContains.Contains(stelleODID))
                    {
                        int place = arrListContains.IndexOf(stelleODID);

                        int stelleID = Convert.ToInt32(_stelTab[arrPlace, 1]);
                        double persAnteil = Convert.ToDouble(_stelTab[arrPlace, 2]);
                        double persZuschlag = Convert.ToDouble(_stelTab[arrPlace, 3]);
                        double ersatzInv = Convert.ToDouble(_stelTab[arrPlace, 4]);

                        double stelleCost = _kosten.getCostsByStelle(stelleID, zins, persAnteil, persZuschlag);

                        DataRow dr = dt.Rows[place];

                        double dStdSatz = Convert.ToDouble(dr[1]);
                        double dInvestition = Convert.ToDouble(dr[3]);

                        if (ersatzInv == 0 && dInvestition == 0)
                        {
                            dStdSatz = (dStdSatz + stelleCost) / 2;
                        }
                        else if (ersatzInv != 0 && dInvestition != 0)
                        {
                            stelleCost = stelleCost * (ersatzInv / (dInvestition + ersatzInv));
                            dStdSatz = dStdSatz * (dInvestition / (dInvestition + ersatzInv));
                            dInvestition = dInvestition + ersatzInv;
                            dStdSatz = dStdSatz + stelleCost;
                        }
                        else if (ersatzInv != 0)
                        {
                            dStdSatz = stelleCost;
                            dInvestition = ersatzInv;
                        }

                        dr[1] = dStdSatz;
                        dr[3] = dInvestition;
                        dr[4] = dStdSatz * dInvestition;
                    }

                    //Wenn Kostenstelle noch nicht hinzugefügt wurde, wird eine Zeile erstellt und die entsprechenden Daten eingefügt
                    else
                    {
                        int stelleID = Convert.ToInt32(_stelTab[arrPlace, 1]);
                        double persAnteil = Convert.ToDouble(_stelTab[arrPlace, 2]);
                        double persZuschlag = Convert.ToDouble(_stelTab[arrPlace, 3]);
                        double ersatzInv = Convert.ToDouble(_stelTab[arrPlace, 4]);

                        double stelleCost = _kosten.getCostsByStelle(stelleID, zins, persAnteil, persZuschlag);


                        //Existieren Kosten mit entsprechender KostenstellenID und Ersatzinventionen, so werden Daten in DataTable kopiert
                        if (stelleCost != 0 && ersatzInv != 0)
                        {
                            dt.Rows.Add(_stelTab[Convert.ToInt32(arrList[r]), 0], stelleCost, "", ersatzInv, stelleCost * ersatzInv, "");
                            //ID zur entsprechenden Liste hinzufügen, um den Inhalt der Stelle, falls diese nochmal vorhanden ist, zu verändern
                            arrListContains.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(stelleID)).ObjectDefinition).ID);
                        }
                    }
                }
            }
            #endregion Eine bestimmte Org-Einheit im Suchraum

            setDataGridView(dgv, dt);
        }

        
        /// <summary>
        /// Diese Methode befüllt die ComboBox mit den Namen der Organisationseinheiten
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <param name="cb">Die Combobox ausm Tab_Organisationseinheiten</param>
        /// <param name="_base">Rückgabewert der Methode getOrgaEinheiten aus der Klasse OrgaEinheiten</param>
        private void comboBoxfuellen(int leistungID, ComboBox cb, object[,] _base)
        {
            // Always the first entry. Its ID slot holds the service ID only to keep the indices
            // aligned; setTab never reads it.
            cb.Items.Add("Alle Organisationseinheiten");
            _arrListODIDs.Add(leistungID);

            // _arrTemp prüft ob eine ID bereits hinzugefügt wurde
            ArrayList _arrTemp = new ArrayList();
            for (int r = 0; r < _base.GetLength(0); r++)
            {
                // Wenn ID noch nicht im Tabelle eingetragen wurde, dann wird eingetragen
                if (!_arrTemp.Contains(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[r, 1]))).ObjectDefinition).ID))
                {
                    cb.Items.Add(_base[r, 0]);
                    _arrListODIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[r, 1]))).ObjectDefinition).ID);
                    _arrTemp.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[r, 1]))).ObjectDefinition).ID);
                }
            }
        }

        /// <summary>
        /// Diese interne Methode liefert die Position im Suchraum zur gewünschten Position/Object-ID.
        /// </summary>
        /// <param name="arrList">Die ArrayList, in der die Position in Suchraum hinzugefügt werden</param>
        /// <param name="suchObjekte">Die ArrayList, in dem möglicherweise diese Stelle vorkommt</param>
        /// <param name="suchraum">Die zu untersuchende Tabelle</param>
        private void getRows(ArrayList arrList, ArrayList suchObjekte, object[,] suchraum)
        {
            // Every matching row is collected, with no break after the first match, unlike the
            // getRows in Kosten.
            for (int r = 0; r < suchObjekte.Count; r++)
            {
                for (int i = 0; i < suchraum.GetLength(0); i++)
                {
                    if (Convert.ToInt32(suchObjekte[r]) == Convert.ToInt32(suchraum[i, 1]))
                    {
                        arrList.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Genau in dieser Methode wird die Tabelle mit den Kosten gefüllt um diese darzustellen
        /// </summary>
        /// <param name="dgv">Die Tabelle, in der die Daten dargestellt werden sollen</param>
        /// <param name="dt">Die Tabelle, die in setTab() erstellt wurde</param>
        private void setDataGridView(DataGridView dgv, DataTable dt)
        {
            // Clearing first means that when dt is empty, an empty grid is shown.
            dgv.Rows.Clear();

            for (int p = 0; p < dt.Rows.Count; p++)
            {
                dgv.Rows.Add();
                DataRow dr = dt.Rows[p];

                dgv[0, p].Value = dr[0];
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    // Empty cells are skipped, so columns 2 and 5 stay blank.
                    if (dr[i].ToString() != "")
                    {
                        // Column 3 holds a quantity and is only rounded. Money columns are divided
                        // by 100 and rounded, so 4567 shows as 45.67.
                        if (i == 3)
                            dgv[i, p].Value = Math.Round(Convert.ToDouble(dr[i]), 2);
                        else
                            dgv[i, p].Value = Math.Round((Convert.ToDouble(dr[i]) / 100), 2);
                    }
                }
            }
        }
    }
}
