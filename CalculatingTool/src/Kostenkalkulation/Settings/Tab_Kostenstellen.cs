/*
 * Drives a cost-center tab for one leistungID. prepareTab fills a combo box with one entry per
 * distinct object definition among the cost centers and shows a total in a text box. setTab then
 * fills two grids, one for resources and one for positions. For each grid, the chosen cost centers
 * are resolved to resource or position IDs, getRows finds the matching rows of the passed table,
 * and rows that share an object definition are merged into one line by quantity-weighted cost.
 * deleteTab must run before prepareTab is called again, because prepareTab only appends to the
 * combo box and to _arrListODIDs.
 */
using System;
using RemoteObjects.ObjectTree.Model;
using CalculatingTool.BaseClasses;
using RemoteObjects.ObjectTree;
using System.Windows.Forms;
using System.Data;
using CalculatingTool.Kostenkalkulation;
using System.Collections;

namespace CalculatingTool.Kostenkalkulation.Settings
{
    /// <summary>
    /// Holds one helper per lookup, all built on the same model, plus lists that carry state from
    /// prepareTab into setTab and between the fill steps.
    /// </summary>
    class Tab_Kostenstellen
    {
        IModel _model;

        Kostenstelle _kostst;
        Stelle _stelle;
        Ressourcen _res;
        Kosten _kosten;
        /// <summary>
        /// Runs parallel to the combo box items: slot 0 holds leistungID for the "all" entry, and
        /// each later slot holds the object definition ID of the item at the same index. This lets
        /// setTab's indexID be used as a direct index. Only deleteTab clears it.
        /// </summary>
        ArrayList _arrListODIDs;
        /// <summary>
        /// Row indices into the resource table, found by getRows; cleared at the start of each
        /// fuelleRessourcen call.
        /// </summary>
        ArrayList _rowsRessource;
        ArrayList _rowsStelle;
        /// <summary>
        /// Distinct IDs taken from element 1 of the arrays returned per cost center; cleared before
        /// each refill and then matched against column 1 of the table.
        /// </summary>
        ArrayList _ressourcenIDs;
        ArrayList _stellenIDs;


        /// <summary>
        /// Every helper gets the same model, so cost-center, resource, position and cost lookups
        /// all resolve IDs against one object set.
        /// </summary>
        public Tab_Kostenstellen(IModel model)
        {
            _model = model;
            _kostst = new Kostenstelle(_model);
            _res = new Ressourcen(_model);
            _kosten = new Kosten(_model);
            _stelle = new Stelle(_model);
            _arrListODIDs = new ArrayList();
            _rowsRessource = new ArrayList();
            _rowsStelle = new ArrayList();
            _ressourcenIDs = new ArrayList();
            _stellenIDs = new ArrayList();


        }

        /// <summary>
        /// Besides the controls, only _arrListODIDs is reset here; the other lists are cleared by
        /// the fill methods themselves.
        /// </summary>
        public void deleteTab(ComboBox cb, TextBox tb, DataGridView dgv_res, DataGridView dgv_rolle, GroupBox gb)
        {
            cb.Text = "";
            cb.Items.Clear();
            tb.Text = "";
            dgv_res.Rows.Clear();
            dgv_rolle.Rows.Clear();
            gb.Text = "Kostenstelle";
            _arrListODIDs.Clear();
        }

        /// <summary>
        /// The total from getCosts_Kostenstellen is divided by 100 and rounded to a whole number,
        /// e.g. 123456 shows as 1235, while the grids keep two decimals.
        /// </summary>
        public void prepareTab(int leistungID, ComboBox cb, TextBox tb, object[,] _resTab, object[,] _stelTab)
        {

            comboBoxfuellen(leistungID, cb, _kostst.getKostenstellen(leistungID));
            string kosten = (Math.Round(_kosten.getCosts_Kostenstellen(leistungID, _resTab, _stelTab) / 100)).ToString();
            tb.Text = kosten;
        }

        /// <summary>
        /// indexID is the combo box index, where 0 means all cost centers. The two fills are
        /// independent and each rebuilds its own table and grid.
        /// </summary>
        public void setTab(int leistungID, int indexID, DataGridView dgv_res, DataGridView dgv_stelle, object[,] _resTab, object[,] _stelTab)
        {
            fuelleRessourcen(leistungID, indexID, dgv_res, _resTab);
            fuelleStellen(leistungID, indexID, dgv_stelle, _stelTab);
        }

        /// <summary>
        /// In each _base row, column 0 is the display name and column 1 an occurrence ID. That ID
        /// is resolved to its object definition, and only the first row per definition adds an
        /// item. Items and _arrListODIDs entries are appended together, so their indices stay
        /// aligned. Duplicates are checked against the local CompTypeID list, so the leistungID in
        /// slot 0 never suppresses an item.
        /// </summary>
        private void comboBoxfuellen(int leistungID, ComboBox cb, object[,] _base)
        {
            cb.Items.Add("Alle Kostenstellen");
            _arrListODIDs.Add(leistungID);

            ArrayList CompTypeID = new ArrayList();

            for (int i = 0; i < _base.GetLength(0); i++)
            {
                // The occurrence is looked up and cast down to its definition ID; a wrong type
                // throws InvalidCastException, and a null result throws on the member access.
                if (!CompTypeID.Contains(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition).ID))
                {
                    cb.Items.Add(_base[i, 0]);
                    _arrListODIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition).ID);
                    CompTypeID.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition).ID);
                }
            }
        }

        /// <summary>
        /// Builds one grid line per resource object definition. The resource occurrences come from
        /// the cost centers selected by index, and their cost per row is computed with the interest
        /// rate of the leistungID.
        /// </summary>
        private void fuelleRessourcen(int leistungID, int index, DataGridView dgv, object[,] resTab)
        {
            // The rate is read once per fill and passed to every cost call below.
            double zins = _kosten.getZins(leistungID);
            _rowsRessource.Clear();
            DataTable dt = new DataTable("Ressource");
            for (int i = 0; i < 6; i++)
            {
                dt.Columns.Add();
            }

            // The index of each entry equals the index of its dt row, because an ID is added only
            // together with a row.
            ArrayList _ressourcenDefIDs = new ArrayList();


            // Index 0 takes every cost center of the leistungID; any other index keeps only those
            // whose definition matches the chosen combo entry.
            if (index == 0)
            {
                object[,] kostst = _kostst.getKostenstellen(leistungID);
                _ressourcenIDs.Clear();
                for (int i = 0; i < kostst.GetLength(0); i++)
                {
                    // Element 1 of the returned array is the resource ID later matched against
                    // resTab column 1. Cost centers without a resource are skipped, and repeated
                    // IDs are kept once.
                    object[] kost = _res.getRessourceByKostenstelle(Convert.ToInt32(kostst[i, 1]));
                    if (kost != null && !_ressourcenIDs.Contains(kost[1]))
                        _ressourcenIDs.Add(kost[1]);
                }


               
                // Indices are appended grouped by the order of the IDs, not in table order.
                getRows(_rowsRessource, _ressourcenIDs, resTab);
                for (int i = 0; i < _rowsRessource.Count; i++)
                {
                    // resTab columns are: 0 name, 1 occurrence ID, 2 input, 3 personnel, 4
                    // quantity.
                    int zeile = Convert.ToInt32(_rowsRessource[i]);
                    int objDefID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(
                        Convert.ToInt32(resTab[zeile, 1]))).ObjectDefinition).ID;
                    int objOccID = Convert.ToInt32(resTab[zeile, 1]);
                    double ressourceInput = Convert.ToDouble(resTab[zeile, 2]);
                    double ressourcePersonal = Convert.ToDouble(resTab[zeile, 3]);
                    double ressourceMenge = Convert.ToDouble(resTab[zeile, 4]);

                    // A line for this definition already exists, so this row is merged into it
                    // instead of adding a second line.
                    if (_ressourcenDefIDs.Contains(objDefID))
                    {
                        int bla = _ressourcenDefIDs.IndexOf(objDefID);
                        double ressourceKoste = _kosten.getCostsByRessource(objOccID, zins, ressourceInput, ressourcePersonal);
                        DataRow TarZeils = dt.Rows[bla];
                        double kosten = Convert.ToDouble(TarZeils[1]);
                        double menge = Convert.ToDouble(TarZeils[3]);
                        double zwischeninfo = Convert.ToDouble(TarZeils[4]);
                        if (ressourceMenge == 0 && menge == 0)
                        {
                            // With no quantity on either side, the two unit costs are averaged
                            // equally. Each further merge therefore halves the weight of earlier
                            // rows: 100, 200, 400 give 150, then 275.
                            kosten = (kosten + ressourceKoste) / 2;
                        }
                        else if (ressourceMenge != 0 && menge != 0)
                        {
                            // Quantity-weighted average: an existing cost of 100 at quantity 2 and
                            // a new cost of 400 at quantity 2 give 100*2/4 + 400*2/4 = 250 at
                            // quantity 4, for a total of 1000.
                            ressourceKoste = ressourceKoste * (ressourceMenge / (menge + ressourceMenge));
                            kosten = kosten * (menge / (menge + ressourceMenge));
                            menge = menge + ressourceMenge;
                            kosten = kosten + ressourceKoste;
                        }
                        else if (ressourceMenge != 0)
                        {
                            // If the new quantity is zero but the existing one is not, no branch
                            // applies and only column 4 is recomputed below.
                            kosten = ressourceKoste;
                            menge = ressourceMenge;
                        }
                        TarZeils[1] = kosten;
                        TarZeils[3] = menge;
                        // The total is always recomputed from the merged unit cost and quantity.
                        TarZeils[4] = kosten * menge;                        
                    }
                    else
                    {

                        double ressourceKosten = _kosten.getCostsByRessource(objOccID, zins, ressourceInput, ressourcePersonal);
                        
                        // A row with zero cost or zero quantity adds no line and records no
                        // definition, so a later row of the same definition can still start the
                        // line.
                        if (ressourceKosten != 0 && ressourceMenge != 0)
                        {
                            dt.Rows.Add(resTab[zeile, 0], ressourceKosten, "", ressourceMenge, ressourceKosten * ressourceMenge, "");
                            _ressourcenDefIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(objOccID)).ObjectDefinition).ID);
                        }
                    }
                }
            }
            else
            {
                // The combo entry is matched by object definition, so every cost-center occurrence
                // of that definition contributes.
                object[,] kosSt = _kostst.getKostenstellen(leistungID);
                ArrayList matchingKS = new ArrayList();
                for (int j = 0; j < kosSt.GetLength(0); j++)
                {
                    int ObjDef = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(
                                    Convert.ToInt32(kosSt[j, 1]))).ObjectDefinition).ID;
                    // index must lie within _arrListODIDs, which holds entries only after
                    // prepareTab has run; otherwise the indexer throws.
                    int ObjDefLookingFor = Convert.ToInt32(_arrListODIDs[index]);

                    if (ObjDefLookingFor == ObjDef)
                    {
                        matchingKS.Add(kosSt[j, 1]);
                    }
                }
                _ressourcenIDs.Clear();
                for (int i = 0; i < matchingKS.Count; i++)
                {
                    object[] kost = _res.getRessourceByKostenstelle(Convert.ToInt32(matchingKS[i]));
                    if (kost != null && !_ressourcenIDs.Contains(kost[1]))
                        _ressourcenIDs.Add(kost[1]);
                }
                getRows(_rowsRessource, _ressourcenIDs, resTab);
                // Same merge as the all-cost-centers branch, applied only to the rows of the
                // filtered cost centers.
                for (int i = 0; i < _rowsRessource.Count; i++)
                {
                    int zeile = Convert.ToInt32(_rowsRessource[i]);
                    int objDefID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(
                        Convert.ToInt32(resTab[zeile, 1]))).ObjectDefinition).ID;
                    int objOccID = Convert.ToInt32(resTab[zeile, 1]);
                    double ressourceInput = Convert.ToDouble(resTab[zeile, 2]);
                    double ressourcePersonal = Convert.ToDouble(resTab[zeile, 3]);
                    double ressourceMenge = Convert.ToDouble(resTab[zeile, 4]);

                    if (_ressourcenDefIDs.Contains(objDefID))
                    {
                        int bla = _ressourcenDefIDs.IndexOf(objDefID);
                        double ressourceKoste = _kosten.getCostsByRessource(objOccID, zins, ressourceInput, ressourcePersonal);
                        DataRow TarZeils = dt.Rows[bla];
                        double kosten = Convert.ToDouble(TarZeils[1]);
                        double menge = Convert.ToDouble(TarZeils[3]);
                        double zwischeninfo = Convert.ToDouble(TarZeils[4]);
                        if (ressourceMenge == 0 && menge == 0)
                        {
                            kosten = (kosten + ressourceKoste) / 2;
                        }
                        else if (ressourceMenge != 0 && menge != 0)
                        {
                            ressourceKoste = ressourceKoste * (ressourceMenge / (menge + ressourceMenge));
                            kosten = kosten * (menge / (menge + ressourceMenge));
                            menge = menge + ressourceMenge;
                            kosten = kosten + ressourceKoste;
                        }
                        else if (ressourceMenge != 0)
                        {
                            kosten = ressourceKoste;
                            menge = ressourceMenge;
                        }
                        TarZeils[1] = kosten;
                        TarZeils[3] = menge;
                        TarZeils[4] = kosten * menge;
                    }
                    else
                    {

                        double ressourceKosten = _kosten.getCostsByRessource(objOccID, zins, ressourceInput, ressourcePersonal);

                        if (ressourceKosten != 0 && ressourceMenge != 0)
                        {
                            dt.Rows.Add(resTab[zeile, 0], ressourceKosten, "", ressourceMenge, ressourceKosten * ressourceMenge,"");
                            _ressourcenDefIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(objOccID)).ObjectDefinition).ID);
                        }
                    }
                }
            }
            // The string-typed table is converted to rounded display values in the grid.
            setDataGridView(dgv, dt);
        }

        /// <summary>
        /// Same procedure as fuelleRessourcen, but positions are resolved with
        /// getStelleByKostenstelle, costs are computed with getCostsByStelle, and rows are read
        /// from stelTab.
        /// </summary>
        private void fuelleStellen(int leistungID, int index, DataGridView dgv, object[,] stelTab)
        {
            double zins = _kosten.getZins(leistungID);
            // The grid is cleared here and again in setDataGridView, so a failure before that call
            // leaves it empty.
            dgv.Rows.Clear();
            _rowsStelle.Clear();
            DataTable dt = new DataTable("Rolle");
            for (int i = 0; i < 6; i++)
            {
                dt.Columns.Add();
            }

            // The index of each entry equals the index of its dt row, which the merge branch
            // relies on.
            ArrayList _stellenDefIDs = new ArrayList();


            if (index == 0)
            {
                object[,] kostst = _kostst.getKostenstellen(leistungID);
                _stellenIDs.Clear();
                for (int i = 0; i < kostst.GetLength(0); i++)
                {
                    // Element 1 of the returned array is the position ID matched against stelTab
                    // column 1; null results and repeats are skipped.
                    object[] kost = _stelle.getStelleByKostenstelle(Convert.ToInt32(kostst[i, 1]));
                    if (kost != null && !_stellenIDs.Contains(kost[1]))
                        _stellenIDs.Add(kost[1]);
                }


             
                // _rowsStelle was cleared above, because getRows only appends.
                getRows(_rowsStelle, _stellenIDs, stelTab);
                for (int i = 0; i < _rowsStelle.Count; i++)
                {
                    int zeile = Convert.ToInt32(_rowsStelle[i]);
                    int objDefID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(
                        Convert.ToInt32(stelTab[zeile, 1]))).ObjectDefinition).ID;
                    int objOccID = Convert.ToInt32(stelTab[zeile, 1]);
                    double ressourceInput = Convert.ToDouble(stelTab[zeile, 2]);
                    double ressourcePersonal = Convert.ToDouble(stelTab[zeile, 3]);
                    double ressourceMenge = Convert.ToDouble(stelTab[zeile, 4]);

                    // A repeated definition is merged into its existing line with the same
                    // weighting rules as for resources.
                    if (_stellenDefIDs.Contains(objDefID))
                    {
                        int bla = _stellenDefIDs.IndexOf(objDefID);
                        double ressourceKoste = _kosten.getCostsByStelle(objOccID, zins, ressourceInput, ressourcePersonal);
                        DataRow TarZeils = dt.Rows[bla];
                        double kosten = Convert.ToDouble(TarZeils[1]);
                        double menge = Convert.ToDouble(TarZeils[3]);
                        double zwischeninfo = Convert.ToDouble(TarZeils[4]);
                        if (ressourceMenge == 0 && menge == 0)
                        {
                            kosten = (kosten + ressourceKoste) / 2;
                        }
                        else if (ressourceMenge != 0 && menge != 0)
                        {
                            ressourceKoste = ressourceKoste * (ressourceMenge / (menge + ressourceMenge));
                            kosten = kosten * (menge / (menge + ressourceMenge));
                            menge = menge + ressourceMenge;
                            kosten = kosten + ressourceKoste;
                        }
                        else if (ressourceMenge != 0)
                        {
                            kosten = ressourceKoste;
                            menge = ressourceMenge;
                        }
                        TarZeils[1] = kosten;
                        TarZeils[3] = menge;
                        TarZeils[4] = kosten * menge;   
                    }
                    else
                    {

                        double ressourceKosten = _kosten.getCostsByStelle(objOccID, zins, ressourceInput, ressourcePersonal);

                        // Only rows with both a nonzero cost and a nonzero quantity open a line.
                        if (ressourceKosten != 0 && ressourceMenge != 0)
                        {
                            dt.Rows.Add(stelTab[zeile, 0], ressourceKosten, "", ressourceMenge, ressourceKosten * ressourceMenge,"");
                            _stellenDefIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(objOccID)).ObjectDefinition).ID);
                        }
                    }
                }
            }
            else
            {
                // Keeps only the cost centers whose definition matches _arrListODIDs[index].
                object[,] kosSt = _kostst.getKostenstellen(leistungID);
                ArrayList matchingKS = new ArrayList();
                for (int j = 0; j < kosSt.GetLength(0); j++)
                {
                    int ObjDef = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(
                                    Convert.ToInt32(kosSt[j, 1]))).ObjectDefinition).ID;
                    int ObjDefLookingFor = Convert.ToInt32(_arrListODIDs[index]);

                    if (ObjDefLookingFor == ObjDef)
                    {
                        matchingKS.Add(kosSt[j, 1]);
                    }
                }
                _stellenIDs.Clear();
                for (int i = 0; i < matchingKS.Count; i++)
                {
                    // Collects the distinct position IDs of the matching cost centers only.
                    object[] kost = _stelle.getStelleByKostenstelle(Convert.ToInt32(matchingKS[i]));
                    if (kost != null && !_stellenIDs.Contains(kost[1]))
                        _stellenIDs.Add(kost[1]);
                }
                getRows(_rowsStelle, _stellenIDs, stelTab);
                for (int i = 0; i < _rowsStelle.Count; i++)
                {
                    int zeile = Convert.ToInt32(_rowsStelle[i]);
                    int objDefID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(
                        Convert.ToInt32(stelTab[zeile, 1]))).ObjectDefinition).ID;
                    int objOccID = Convert.ToInt32(stelTab[zeile, 1]);
                    double ressourceInput = Convert.ToDouble(stelTab[zeile, 2]);
                    double ressourcePersonal = Convert.ToDouble(stelTab[zeile, 3]);
                    double ressourceMenge = Convert.ToDouble(stelTab[zeile, 4]);

                    if (_stellenDefIDs.Contains(objDefID))
                    {
                        int bla = _stellenDefIDs.IndexOf(objDefID);
                        double ressourceKoste = _kosten.getCostsByStelle(objOccID, zins, ressourceInput, ressourcePersonal);
                        DataRow TarZeils = dt.Rows[bla];
                        double kosten = Convert.ToDouble(TarZeils[1]);
                        double menge = Convert.ToDouble(TarZeils[3]);
                        double zwischeninfo = Convert.ToDouble(TarZeils[4]);
                        if (ressourceMenge == 0 && menge == 0)
                        {
                            kosten = (kosten + ressourceKoste) / 2;
                        }
                        else if (ressourceMenge != 0 && menge != 0)
                        {
                            ressourceKoste = ressourceKoste * (ressourceMenge / (menge + ressourceMenge));
                            kosten = kosten * (menge / (menge + ressourceMenge));
                            menge = menge + ressourceMenge;
                            kosten = kosten + ressourceKoste;
                        }
                        else if (ressourceMenge != 0)
                        {
                            kosten = ressourceKoste;
                            menge = ressourceMenge;
                        }
                        TarZeils[1] = kosten;
                        TarZeils[3] = menge;
                        TarZeils[4] = kosten * menge;  
                    }
                    else
                    {

                        double ressourceKosten = _kosten.getCostsByStelle(objOccID, zins, ressourceInput, ressourcePersonal);

                        if (ressourceKosten != 0 && ressourceMenge != 0)
                        {
                            dt.Rows.Add(stelTab[zeile, 0], ressourceKosten, "", ressourceMenge, ressourceKosten * ressourceMenge,"");
                            _stellenDefIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(objOccID)).ObjectDefinition).ID);
                        }
                    }
                }
            }
            // Writes the merged position lines to the grid.
            setDataGridView(dgv, dt);
        }

        /// <summary>
        /// For each search ID in order, scans every table row and appends the index of each row
        /// whose column 1 equals it. For example, IDs [7, 3] against column 1 values [3, 7, 7] give
        /// [1, 2, 0]. arrList is not cleared here.
        /// </summary>
        private void getRows(ArrayList arrList, ArrayList suchObjekte, object[,] suchraum)
        {
            for (int i = 0; i < suchObjekte.Count; i++)
            {
                for (int j = 0; j < suchraum.GetLength(0); j++)
                {
                    if (Convert.ToInt32(suchObjekte[i]) == Convert.ToInt32(suchraum[j, 1]))
                    {
                        arrList.Add(j);
                    }
                }
            }
        }

        /// <summary>
        /// The grid must already have at least six columns. Column 0 is copied as is; columns
        /// holding empty strings (2 and 5) stay blank.
        /// </summary>
        private void setDataGridView(DataGridView dgv, DataTable dt)
        {
            dgv.Rows.Clear();
            for (int zaehler = 0; zaehler < dt.Rows.Count; zaehler++)
            {

                dgv.Rows.Add();
                dgv[0, zaehler].Value = dt.Rows[zaehler][0];
                DataRow dr = dt.Rows[zaehler];
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    if (dr[i].ToString() != "")
                    {
                        // Quantity is shown unscaled with two decimals.
                        if (i == 3)
                        {
                            dgv[i, zaehler].Value = Math.Round(Convert.ToDouble(dr[i]),2);
                        }
                        else
                        {
                            // Cost columns are divided by 100 and rounded to two decimals, e.g.
                            // 12345 shows as 123.45.
                            dgv[i, zaehler].Value = Math.Round(Convert.ToDouble(dr[i]) / 100,2);
                        }

                    }
                }
            }
        }
    }
}
