/*
 * Drives a positions tab for one leistungID. The combo box lists one entry per distinct object
 * definition among the positions, and the text box shows their total. setTab groups the rows of
 * the passed position table by object definition into one grid line each, reading the rows
 * directly rather than through cost centers. _arrListODIDs maps a combo index to a definition ID,
 * with slot 0 meaning all positions. _compObjectDefinitionID maps a grid line to its definition
 * during one setTab call.
 */
using System;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;
using System.Windows.Forms;
using System.Data;
using CalculatingTool.BaseClasses;
using System.Collections;

namespace CalculatingTool.Kostenkalkulation.Settings
{
    class Tab_Stellen
    {
        IModel _model;
        Stelle _stelle;
        Kosten _kosten;
        ArrayList _arrListODIDs;
        /// <summary>
        /// The index of each entry equals the index of its dt row. It is cleared at the start of
        /// each setTab call.
        /// </summary>
        ArrayList _compObjectDefinitionID;             

        public Tab_Stellen(IModel model)
        {
            _model = model;
            _stelle = new Stelle(_model);
            _kosten = new Kosten(_model);
            _arrListODIDs = new ArrayList();
            _compObjectDefinitionID = new ArrayList();
        }
        public void deleteTab(ComboBox cb, TextBox tb, DataGridView dgv, GroupBox gb)
        {
            cb.Text = "";
            cb.Items.Clear();
            tb.Text = "";
            dgv.Rows.Clear();
            gb.Text = "Stelle(n)";
            // Must be cleared before prepareTab runs again, since the combo items are rebuilt and
            // the indices have to stay aligned.
            _arrListODIDs.Clear();
        }

        public void prepareTab(int leistungID, ComboBox cb, TextBox tb, object[,] _stellen)
        {
            comboBoxfuellen(leistungID, cb, _stelle.getStellen(leistungID));
            // Divided by 100 and rounded to two decimals, e.g. 123456 shows as 1234.56.
            string kosten = (Math.Round(_kosten.getCosts_Stellen(leistungID, _stellen) / 100, 2)).ToString();
            tb.Text = kosten;
        }

        /// <summary>
        /// Columns are the same as in the cost-center grids: 0 name, 1 unit cost, 2 empty, 3
        /// quantity, 4 total, 5 empty.
        /// </summary>
        public void setTab(int leistungID, int indexID, DataGridView dgv, GroupBox gb, object[,] _stellen)
        {
            _compObjectDefinitionID.Clear();
            double zins = _kosten.getZins(leistungID);
            DataTable dt = new DataTable();
            for (int i = 0; i < 6; i++)
            {
                dt.Columns.Add();
            }


            // _stellen columns are: 0 name, 1 occurrence ID, 2 input, 3 personnel, 4 quantity.
            for (int zaehler = 0; zaehler < _stellen.GetLength(0); zaehler++)
            {

                int stellenID = ((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_stellen[zaehler, 1]))).ObjectDefinition).ID;
                // Index 0 takes every row; any other index keeps only rows whose definition equals
                // the chosen combo entry.
                if (indexID == 0)
                {
                    if (_compObjectDefinitionID.Contains(stellenID))
                    {
                        int stelle = _compObjectDefinitionID.IndexOf(stellenID);
                        aktualisiereKosten(_stellen, dt, stelle, zaehler, zins);
                    }
                    else
                    {
                        addiereKosten(_stellen, dt, zaehler, zins);
                    }

                }
                else if (Convert.ToInt32(_arrListODIDs[indexID]) == stellenID)
                {
                    if (_compObjectDefinitionID.Contains(stellenID))
                    {
                        int stelle = _compObjectDefinitionID.IndexOf(stellenID);
                        aktualisiereKosten(_stellen, dt, stelle, zaehler, zins);
                    }
                    else
                    {
                        addiereKosten(_stellen, dt, zaehler, zins);
                    }                    
                }
            }
            setDataGridView(dgv, dt);

        }

        private void comboBoxfuellen(int leistungID, ComboBox cb, object[,] _base)
        {
            cb.Items.Add("Alle Stellen");
            _arrListODIDs.Add(leistungID);
            for (int i = 0; i < _base.GetLength(0); i++)
            {
                // Duplicates are checked against _arrListODIDs itself, so each definition adds one
                // item and one aligned ID.
                if (!_arrListODIDs.Contains(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition).ID))
                {
                    cb.Items.Add(_base[i, 0]);
                    _arrListODIDs.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition).ID);
                }
            }
        }

        /// <summary>
        /// Opens a new line only when both the cost and the quantity are nonzero, and records the
        /// definition ID at the same index as the new row.
        /// </summary>
        private void addiereKosten(object[,] stellenTabelle, DataTable dt, int zaehler, double zins)
        {
            int stelleID = Convert.ToInt32(stellenTabelle[zaehler, 1]);
            double stellenInput = Convert.ToDouble(stellenTabelle[zaehler, 2]);
            double stellenPersonnel = Convert.ToDouble(stellenTabelle[zaehler, 3]);
            double stellenMenge = Convert.ToDouble(stellenTabelle[zaehler, 4]);
            double stellenKosten = _kosten.getCostsByStelle(stelleID, zins, stellenInput, stellenPersonnel);

            if (stellenKosten != 0 && stellenMenge != 0)
            {
                dt.Rows.Add(stellenTabelle[zaehler, 0], stellenKosten, "", stellenMenge, stellenKosten * stellenMenge, "");
                _compObjectDefinitionID.Add(((IInducible)((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(stelleID)).ObjectDefinition).ID);
            }
        }

        /// <summary>
        /// Merges a row into an existing line weighted by quantity. For example, cost 300 at
        /// quantity 1 and cost 600 at quantity 2 give 300*1/3 + 600*2/3 = 500 at quantity 3, for a
        /// total of 1500. When both quantities are zero, the costs are averaged equally.
        /// </summary>
        private void aktualisiereKosten(object[,] stellenTabelle, DataTable dt, int stelle, int zaehler, double zins)
        {
            int stelleID = Convert.ToInt32(stellenTabelle[zaehler, 1]);
            double stellenInput = Convert.ToDouble(stellenTabelle[zaehler, 2]);
            double stellenPersonnel = Convert.ToDouble(stellenTabelle[zaehler, 3]);
            double stellenMenge = Convert.ToDouble(stellenTabelle[zaehler, 4]);            

            double stellenKosten = _kosten.getCostsByStelle(stelleID, zins, stellenInput, stellenPersonnel);

            DataRow dataRow = dt.Rows[stelle];
            double kosten = Convert.ToDouble(dataRow[1]);
            double menge = Convert.ToDouble(dataRow[3]);
            double gesamtKosten = Convert.ToDouble(dataRow[4]);

            if (stellenMenge == 0 && menge == 0)
            {
                kosten = (kosten + stellenKosten) / 2;
            }
            else if (stellenMenge != 0 && menge != 0)
            {
                stellenKosten = stellenKosten * (stellenMenge / (menge + stellenMenge));
                kosten = kosten * (menge / (menge + stellenMenge));
                menge = menge + stellenMenge;
                kosten = kosten + stellenKosten;
            }
            else if (stellenMenge != 0)
            {
                kosten = stellenKosten;
                menge = stellenMenge;
            }
            dataRow[1] = kosten;
            dataRow[3] = menge;
            dataRow[4] = kosten * menge;

        }

        /// <summary>
        /// Quantity in column 3 is shown with two decimals; the cost columns are divided by 100
        /// first. Empty columns stay blank.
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
                        if (i == 3)
                        {
                            dgv[i, zaehler].Value = Math.Round(Convert.ToDouble(dr[i]), 2);
                        }
                        else
                        {
                            dgv[i, zaehler].Value = Math.Round(Convert.ToDouble(dr[i]) / 100, 2);
                        }
                    }
                }
            }
        }
    }
}
