/*
 * Builds the resources tab of the calculation dialog for one Leistung. The combo box lists each
 * distinct resource object definition once, and the grid shows cost per unit, quantity and total.
 * prepareTab fills the combo box and the total text box. setTab then rebuilds the grid for the
 * chosen combo index, merging rows whose occurrences share an object definition. deleteTab resets
 * the controls and the ID list, so it has to run before the next prepareTab, or the entries are
 * appended again.
 */
using System.Windows.Forms;
using System.Collections;
using System;
using System.Data;

using CalculatingTool.BaseClasses;

using RemoteObjects.ObjectTree.Model;


using RemoteObjects.ObjectTree;

namespace CalculatingTool.Kostenkalkulation.Settings
{
	class Tab_Ressourcen
	{
		#region Member-Variablen
		private IModel _model;

		private Ressourcen _res;
		private Kosten _kosten;

		//ArrayList für die Ressourceneinheiten
		private ArrayList _arrListODIDs;

		//Variable zum Überprüfen, ob eine Res doppelt ist, ein/ausschalten von 1.OD=2.OD
		private ArrayList _compObjectDefinitionID;
		#endregion
		#region Konstruktor
		public Tab_Ressourcen(IModel model)
		{
			_model = model;
			_res = new Ressourcen ( _model );
			_kosten = new Kosten(_model);
			// Entry i belongs to combo item i. Index 0 holds the Leistung ID for "Alle
			// Ressourcen", and later entries hold object definition IDs, which setTab reads by the
			// selected index.
			_arrListODIDs = new ArrayList();
			// Holds object definition IDs in the order their grid rows were added, so an ID's
			// position equals its DataTable row index.
			_compObjectDefinitionID = new ArrayList();
		}
		#endregion
		#region öffentliche Methoden
		public void deleteTab(ComboBox cb, TextBox tb, DataGridView dgv, GroupBox gb)
		{
			cb.Text = "";
			cb.Items.Clear();
			tb.Text = "";
			dgv.Rows.Clear();
			gb.Text = "Ressource(n)";
			_arrListODIDs.Clear();
		}
		public void prepareTab(int leistungID, ComboBox cb, TextBox tb, object[,] _resTab)
		{
			comboBoxfuellen(leistungID,cb,_res.getRessourcen(leistungID));
			// Like the grid, the summed cost is divided by 100 and rounded to two decimals before
			// it is shown.
			string testdingen = Math.Round(_kosten.getCosts_Ressourcen(leistungID, _resTab) / 100, 2).ToString();
			tb.Text = testdingen;
		}
		public void setTab(int leistungID, int indexID, DataGridView dgv, GroupBox gb, object[,] _resTab)
		{
			_compObjectDefinitionID.Clear();

			double zins = _kosten.getZins( leistungID );
			DataTable dt = new DataTable();

			// Columns: name, cost per unit, empty, quantity, total cost, empty.
			for (int spaltenZaehler = 0; spaltenZaehler < 6; spaltenZaehler++)
			{
				dt.Columns.Add();
			}

			for (int zaehler = 0; zaehler < _resTab.GetLength(0); zaehler++)
			{
				// Column 1 holds an occurrence ID. It is resolved to its object definition so that
				// several occurrences of one resource share a row.
				int objDefIDZaehler = Convert.ToInt32(((IObjectOccurrence_Data) _model.FindObjectOccurrenceAll( Convert.ToInt32(_resTab[zaehler, 1]))).ObjectDefinition.ID);

				// Index 0 takes every row, and any other index keeps only rows of the definition
				// stored at that position.
				if (indexID == 0)
				{
					if (_compObjectDefinitionID.Contains(objDefIDZaehler))
					{
						int pos = _compObjectDefinitionID.IndexOf(objDefIDZaehler);
						aktualisiereKosten(_resTab, dt, pos, zaehler, zins);
					}
					else
					{
						addiereKosten(_resTab, dt, zaehler, zins);
					}
				
				}
				else
				{
					if (Convert.ToInt32(_arrListODIDs[indexID]) == objDefIDZaehler)
					{
						if (_compObjectDefinitionID.Contains(objDefIDZaehler))
						{
							int pos = _compObjectDefinitionID.IndexOf(objDefIDZaehler);
							aktualisiereKosten(_resTab, dt, pos, zaehler, zins);
						}
						else
						{
							addiereKosten(_resTab, dt, zaehler, zins);
						}
					}
				}
			}
			setDataGridView(dgv, dt);
		}
		#endregion
		#region private Methoden
		private void comboBoxfuellen(int leistungID, ComboBox cb, object[,] _base)
		{
			cb.Items.Add("Alle Ressourcen");
			_arrListODIDs.Add(leistungID);
			for (int zaehler = 0; zaehler < _base.GetLength(0); zaehler++)
			{
				if (!(_arrListODIDs.Contains( ((IObjectOccurrence_Data) _model.FindObjectOccurrenceAll( Convert.ToInt32(_base[zaehler, 1]))).ObjectDefinition.ID)))
				{
					cb.Items.Add(_base[zaehler, 0]);
					_arrListODIDs.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[zaehler, 1]))).ObjectDefinition.ID);
				}
			}
		}
		private void addiereKosten(object[,] ressourcenTabelle, DataTable dt, int zaehler, double zins)
		{
			int ressOdID = Convert.ToInt32(ressourcenTabelle[zaehler, 1]);
			double ress_i = Convert.ToDouble(ressourcenTabelle[zaehler, 2]);
			double ress_t = Convert.ToDouble(ressourcenTabelle[zaehler, 3]);
			double ress_m = Convert.ToDouble(ressourcenTabelle[zaehler, 4]);

			double ress_k = _kosten.getCostsByRessource(ressOdID, zins, ress_i, ress_t);
			// Rows with zero cost or zero quantity are skipped and their ID is not recorded, which
			// keeps the ID list aligned with the table rows.
			if (ress_k != 0 && ress_m != 0)
			{
				dt.Rows.Add(ressourcenTabelle[zaehler, 0], ress_k, "", ress_m, ress_k * ress_m, "");
				_compObjectDefinitionID.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(ressOdID)).ObjectDefinition.ID);
			}

		}
		private void aktualisiereKosten(object[,] ressourcenTabelle, DataTable dt, int stelle, int zaehler, double zins)
		{
			//zu aktualisierende Variablen
			int ressOdID = Convert.ToInt32(ressourcenTabelle[zaehler, 1]);
			double ress_i = Convert.ToDouble(ressourcenTabelle[zaehler, 2]);
			double ress_t = Convert.ToDouble(ressourcenTabelle[zaehler, 3]);
			double ress_m = Convert.ToDouble(ressourcenTabelle[zaehler, 4]);

			double ress_k = _kosten.getCostsByRessource(ressOdID, zins, ress_i, ress_t);

			//aktuelle Variablen, die aktualisert werden sollen
			DataRow dr = dt.Rows[stelle];
			double akt_kosten = Convert.ToDouble(dr[1]);
			double akt_menge = Convert.ToDouble(dr[3]);
			double akt_gesamtKosten = Convert.ToDouble(dr[4]);

			// Merges the occurrence as a quantity-weighted average. For example, cost 10 at
			// quantity 2 plus cost 16 at quantity 1 gives 10*2/3 + 16*1/3 = 12 at quantity 3,
			// total 36. Two zero quantities give the plain mean, a nonzero new quantity against a
			// zero one replaces the row, and a zero new quantity leaves it unchanged.
			if (ress_m == 0 && akt_menge == 0)
			{
				akt_kosten = (akt_kosten + ress_k) / 2;
			}
			else if (ress_m != 0 && akt_menge != 0)
			{
				ress_k *= (ress_m / (akt_menge + ress_m));
				akt_kosten *= (akt_menge / (akt_menge + ress_m));
				akt_menge = akt_menge + ress_m;
				akt_kosten = akt_kosten + ress_k;
			}
			else if (ress_m != 0)
			{
				akt_kosten = ress_k;
				akt_menge = ress_m;
			}

			dr[1] = akt_kosten;
			dr[3] = akt_menge;
			dr[4] = akt_kosten*akt_menge;

		}
		private void setDataGridView(DataGridView dgv, DataTable dt)
		{
			dgv.Rows.Clear();
			for (int zaehler = 0; zaehler < dt.Rows.Count; zaehler++)
			{
				dgv.Rows.Add();
				DataRow dr = dt.Rows[zaehler];
				dgv[0, zaehler].Value = dr[0];
				for (int spaltenZeahler = 1; spaltenZeahler < dt.Columns.Count; spaltenZeahler++ )
				{
					// Empty cells stay blank. Quantity is only rounded, while cost columns are
					// divided by 100 and rounded to two places.
					if (dr[spaltenZeahler].ToString() != "")
					{
						if (spaltenZeahler == 3)
						{
							dgv[spaltenZeahler, zaehler].Value = Math.Round(Convert.ToDouble(dr[spaltenZeahler]),2);
						}
						else
						{
							dgv[spaltenZeahler, zaehler].Value = Math.Round(Convert.ToDouble(dr[spaltenZeahler]) / 100, 2);
						}
					}

				}

			}

		}
		#endregion
	}
}
