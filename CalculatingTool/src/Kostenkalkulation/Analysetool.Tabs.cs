/*
 * Drives the tab pages of the Analysetool form: event handlers change shared state, and addCosts
 * dispatches on _tab to one tab_* method that clears, rebuilds or refreshes only the page in view.
 * A _leistungID of -1 means nothing is selected, and each page is then cleared. Otherwise a page
 * is rebuilt only when its _changed_* flag is set, and the flag is reset afterwards, so handlers
 * that change data set flags and leave the work to the next visit. Pages that are not rebuilt only
 * get the Waehrung text appended again through the two aktualisiere overloads. setEnd and setStart
 * move the date pickers by _period days, counting 30-day months and 360-day years.
 */
namespace CalculatingTool.Kostenkalkulation {
	using System;
	using System.Windows.Forms;
	using RemoteObjects.ObjectTree;
	using RemoteObjects.ObjectTree.Language;
	using RemoteObjects.ObjectTree.Model;
	using Session.PlugIns;
	using CalculatingTool.BaseClasses;
	using CalculatingTool.Kostenkalkulation.Settings;

	public partial class Analysetool : PlugInFriendlyForm {
		/// <summary>
		/// Stores the new text in Waehrung and flags every page (one _changed_waehrung slot per
		/// page of tabControl1, so the array needs at least TabCount entries). TextBoxGesamtkosten
		/// gets the new suffix only when _leistungID is set, and addCosts then redoes the page in
		/// view.
		/// </summary>
		void button_Waehrung_Click(object sender, EventArgs e) {
			Waehrung = this.textBox_Waehrung.Text;
			
			for(int i=0;i<tabControl1.TabCount;i++) {
				_changed_waehrung[i]=true;
			}
			
			if(_leistungID!=-1) {aktualisiere(this.TextBoxGesamtkosten);}
			
			addCosts();
		}

		/// <summary>
		/// The five phase checkbox handlers share one pattern, with index 0 to 4 for cb_Entwurf,
		/// cb_Fertigung, cb_Kauf, cb_Nutzung and cb_Nachnutzung. The same index picks the entry of
		/// _checkstate, _textboxen and _lebenszyklusphasen, while _textboxen[5] is passed along for
		/// every phase.
		/// </summary>
		void cb_Entwurf_CheckedChanged(object sender, EventArgs e) {
			// The state is recorded even with no selection, so it is already in place when setTab
			// later builds the page from _checkstate.
			set_checkstate(0, cb_Entwurf.Checked);
			
			if(_leistungID!=-1) {
				// _exec is false only while tab_Lebenszyklusphasen clears the page, so if this
				// handler fires during that clearing it updates _checkstate but adds or removes no
				// phase.
				if(_exec) {
					if(_checkstate[0]) {
						// Adding a phase fills its textbox, and the grid of the current view is
						// then rebuilt from all checked phases.
						tab_lzp.setTab_Lebenszyklusphase(_leistungID, _textboxen[0], _textboxen[5], _lebenszyklusphasen[0], _costs, _ressourcenTabelle, _stellenTabelle);
						tab_lzp.setTab_DataGridViews(_leistungID, _lebenszyklusphasen, _tab_lzp, _checkstate, _datagridviews, _extended, _ressourcenTabelle, _stellenTabelle);
					}
					else {
						tab_lzp.deleteTab_Lebenszyklusphase(_textboxen[0], _textboxen[5]);
						tab_lzp.setTab_DataGridViews(_leistungID, _lebenszyklusphasen, _tab_lzp, _checkstate, _datagridviews, _extended, _ressourcenTabelle, _stellenTabelle);
					}
				}
				
				// Every view depends on the set of checked phases, so all of them are marked stale
				// and each rebuilds when tab_Lebenszyklusphasen next runs for it.
				for(int i=0;i<_changed_lzp_tab.GetLength(0);i++) {
					_changed_lzp_tab[i] = true;
				}
				
				// Writes the Waehrung text into the grid's suffix columns, which the rebuild above
				// refilled.
				aktualisiere(_datagridviews[_tab_lzp]);
			}
		}

		/// <summary>
		/// Same steps as cb_Entwurf_CheckedChanged, with index 1.
		/// </summary>
		void cb_Fertigung_CheckedChanged(object sender, EventArgs e) {
			set_checkstate(1, cb_Fertigung.Checked);
			
			if(_leistungID!=-1) {
				if(_exec) {
					if(_checkstate[1]) {
						tab_lzp.setTab_Lebenszyklusphase(_leistungID, _textboxen[1], _textboxen[5], _lebenszyklusphasen[1], _costs, _ressourcenTabelle, _stellenTabelle);
						tab_lzp.setTab_DataGridViews(_leistungID, _lebenszyklusphasen, _tab_lzp, _checkstate, _datagridviews, _extended, _ressourcenTabelle, _stellenTabelle);
					}
					else {
						tab_lzp.deleteTab_Lebenszyklusphase(_textboxen[1], _textboxen[5]);
						tab_lzp.setTab_DataGridViews(_leistungID, _lebenszyklusphasen, _tab_lzp, _checkstate, _datagridviews, _extended, _ressourcenTabelle, _stellenTabelle);
					}
				}

				for(int i=0;i<_changed_lzp_tab.GetLength(0);i++) {
					_changed_lzp_tab[i] = true;
				}
				
				aktualisiere(_datagridviews[_tab_lzp]);
			}
		}
		
		/// <summary>
		/// Same steps as cb_Entwurf_CheckedChanged, with index 2.
		/// </summary>
		void cb_Kauf_CheckedChanged(object sender, EventArgs e) {
			this.set_checkstate(2, this.cb_Kauf.Checked);
			
			if(this._leistungID != -1) {
				if(this._exec) {
					if(this._checkstate[2]) {
						tab_lzp.setTab_Lebenszyklusphase(this._leistungID, this._textboxen[2], this._textboxen[5], this._lebenszyklusphasen[2], this._costs, this._ressourcenTabelle, this._stellenTabelle);
						tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
					}
					else {
						tab_lzp.deleteTab_Lebenszyklusphase(this._textboxen[2], this._textboxen[5]);
						tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
					}
				}
				
				for(int i=0;i<this._changed_lzp_tab.GetLength(0);i++) {
					this._changed_lzp_tab[i] = true;
				}
				
				this.aktualisiere(this._datagridviews[this._tab_lzp]);
			}
		}
		
		/// <summary>
		/// Same steps as cb_Entwurf_CheckedChanged, with index 3.
		/// </summary>
		void cb_Nutzung_CheckedChanged(object sender, EventArgs e) {
			this.set_checkstate(3, this.cb_Nutzung.Checked);
			
			if(this._leistungID != -1) {
				if(this._exec) {
					if(this._checkstate[3]) {
						tab_lzp.setTab_Lebenszyklusphase(this._leistungID, this._textboxen[3], this._textboxen[5], this._lebenszyklusphasen[3], this._costs, this._ressourcenTabelle, this._stellenTabelle);
						tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
					}
					else {
						tab_lzp.deleteTab_Lebenszyklusphase(this._textboxen[3], this._textboxen[5]);
						tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
					}
				}
				
				for(int i=0;i<this._changed_lzp_tab.GetLength(0);i++) {
					this._changed_lzp_tab[i] = true;
				}
				
				this.aktualisiere(this._datagridviews[this._tab_lzp]);
			}
		}
		
		/// <summary>
		/// Same steps as cb_Entwurf_CheckedChanged, with index 4.
		/// </summary>
		void cb_Nachnutzung_CheckedChanged(object sender, EventArgs e) {
			this.set_checkstate(4, this.cb_Nachnutzung.Checked);
			
			if(this._leistungID!=-1) {
				if(this._exec) {
					if(this._checkstate[4]) {
						this.tab_lzp.setTab_Lebenszyklusphase(this._leistungID, this._textboxen[4], this._textboxen[5], this._lebenszyklusphasen[4], this._costs, this._ressourcenTabelle, this._stellenTabelle);
						this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
					}
					else {
						this.tab_lzp.deleteTab_Lebenszyklusphase(this._textboxen[4], this._textboxen[5]);
						this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
					}
				}
				
				for(int i=0;i<this._changed_lzp_tab.GetLength(0);i++) {
					this._changed_lzp_tab[i] = true;
				}
				
				this.aktualisiere(this._datagridviews[this._tab_lzp]);
			}
		}
		
		/// <summary>
		/// Toggles _extended between two layouts of the five grids. Each grid needs at least four
		/// columns, because columns 1 to 3 are hidden in the low layout and shown in the extended
		/// one.
		/// </summary>
		void bt_Stufe_Click(object sender, EventArgs e) {
			if(this._extended) {
				this.bt_Stufe.Text = "Hohe Detailstufe";
				this._extended = false;
				
				// In the low layout, column 0 gets its own header per grid index 0 to 4.
				this._datagridviews[0].Columns[0].HeaderText =  "Intervall";
				this._datagridviews[1].Columns[0].HeaderText =  "Aktivität";
				this._datagridviews[2].Columns[0].HeaderText =  "Organisationseinheit";
				this._datagridviews[3].Columns[0].HeaderText =  "Ressource";
				this._datagridviews[4].Columns[0].HeaderText =  "Stelle";
				
				for(int i=0;i<this._datagridviews.GetLength(0);i++) {
					for(int j=1;j<4;j++) {
						this._datagridviews[i].Columns[j].Visible = false;
					}
				}
				
				if(this._leistungID != -1) {
					// Views other than the selected one are only marked stale, while the selected
					// one is rebuilt at once below. This relies on _changed_lzp_tab and
					// tabControl_Lebenszyklusphasen sharing one index order.
					for(int i=0;i<this._changed_lzp_tab.Length;i++) {
						if(this.tabControl_Lebenszyklusphasen.SelectedIndex != i) {
							this._changed_lzp_tab[i]=true;
						}
					}
					
					this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
				}
			}else {
				this._extended = true;
				this.bt_Stufe.Text = "Niedrige Detailstufe";
				
				for(int i = 0; i < this._datagridviews.GetLength(0); ++i) {
					// In the extended layout, column 0 carries the same header in every grid.
					this._datagridviews[i].Columns[0].HeaderText =  "Ressource/Stelle";
					
					for(int j  =  1;j < 4; ++j) {
						this._datagridviews[i].Columns[j].Visible = true;
					}
				}
				
				if(this._leistungID!=-1) {
					for(int i = 0; i < this._changed_lzp_tab.Length; ++i) {
						if(this.tabControl_Lebenszyklusphasen.SelectedIndex != i) {
							this._changed_lzp_tab[i] = true;
						}
					}
				
					this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
				}
			}
			// Runs even with no selection, writing the Waehrung text into whatever rows the
			// current grid holds.
			aktualisiere(this._datagridviews[this._tab_lzp]);
		}
		
		/// <summary>
		/// Switches the textboxes to days. The pressed button is disabled and flattened, so only
		/// the other mode can be chosen.
		/// </summary>
		void bt_Dauer_Click(object sender, EventArgs e) {
			this.bt_Dauer.FlatStyle = FlatStyle.Popup;
			this.bt_Dauer.Enabled = false;
			this.bt_Kosten.Enabled = true;
			this.bt_Kosten.FlatStyle = FlatStyle.Standard;
			this._costs=false;
			this.label_Einheit.Text = "Tage";
			
			if(this._leistungID != -1) {
				this.tab_lzp.setTab_Textboxen(this._leistungID, this._lebenszyklusphasen, this._checkstate, this._textboxen, this._costs, this._ressourcenTabelle, this._stellenTabelle);
			}
			else {
				// With nothing selected, the textboxes and the current grid are cleared instead of
				// refilled.
				this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._textboxen);
			}
		}
		
		/// <summary>
		/// Mirrors bt_Dauer_Click for costs. label_Einheit takes the current Waehrung, and
		/// setTab_Textboxen is called with _leistungID as it stands; this method has no -1 branch.
		/// </summary>
		void bt_Kosten_Click(object sender, EventArgs e) {
			this.bt_Kosten.FlatStyle = FlatStyle.Popup;
			this.bt_Kosten.Enabled = false;
			this.bt_Dauer.Enabled = true;
			this.bt_Dauer.FlatStyle = FlatStyle.Standard;
			this._costs = true;
			this.label_Einheit.Text = this.Waehrung;

			this.tab_lzp.setTab_Textboxen(this._leistungID, this._lebenszyklusphasen, this._checkstate, this._textboxen, this._costs, this._ressourcenTabelle, this._stellenTabelle);
		}
		
		/// <summary>
		/// sucheKontext leaves _context on the context whose text is Modul. Each occurrence then
		/// goes into comboBoxModul and its ID into _arrLM in the same order, so combobox item i
		/// matches _arrLM[i] when both start empty.
		/// </summary>
		void comboBoxModulfuellen() {
			this.sucheKontext("Modul");
			
			foreach(IObjectOccurrence io in ((IModel_BusinessLogic)this._model).GetContextualObjectOccurrences(this._context)) {
				this.comboBoxModul.Items.Add(io);
				this._arrLM.Add(io.ID);
			}
		}
		
		/// <summary>
		/// Picks the refresh method from _tab. Values 0 to 5 map to their own pages, and any other
		/// value, negatives included, goes to tab_Kostenstellen.
		/// </summary>
		void addCosts() {
			switch(this._tab) {
				case  0:
					this.tab_Allgemein();
					break;
				case  1:
					this.tab_Lebenszyklusphasen();
					break;
				case  2:
					this.tab_Aktivitaeten();
					break;
				case  3:
					this.tab_Organisationseinheiten();
					break;
				case  4:
					this.tab_Ressourcen();
					break;
				case  5:
					this.tab_Stellen();
					break;
				default:
					this.tab_Kostenstellen();
					break;
			}
		}
		
		/// <summary>
		/// Page 0. With no selection, both dates fall back to today and both grids are emptied.
		/// After a change, costs are recalculated for _leistungID and compared with every other
		/// entry of _arrLL.
		/// </summary>
		void tab_Allgemein() {
			//Bei maximaler Änderung -> neu berechnungen ansonsten sind einige Sachen bereits kalkuliert.
			if(this._leistungID == -1) {
				this.dtp_Endzeitpunkt.Value = DateTime.Today;
				this.dtp_Anfangszeitpunkt.Value = DateTime.Today;
				this.dataGridView_enthLeistung.Rows.Clear();
				this.dataGridView_altLeistungen.Rows.Clear();
			}else {
				if(this._changed_allg) {
					this.dtp_Endzeitpunkt.Value = this.dtp_Anfangszeitpunkt.Value;
					this.dataGridView_enthLeistung.Rows.Clear();
					this.dataGridView_altLeistungen.Rows.Clear();
					
					// Convert.ToInt32 turns the getCosts result into a whole number (rounding to
					// nearest, ties to even), which is then divided by 100, so 123456 becomes
					// 1234.56. The alternatives below use the same scale.
					double neu_Kosten = Convert.ToDouble(Convert.ToInt32(this._kosten.getCosts(this._leistungID, this._ressourcenTabelle, this._stellenTabelle)))/100;
					
					this.dataGridView_enthLeistung.Rows.Add(((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(this._leistungID).ToString(), neu_Kosten, this.Waehrung);
					
					// The selected entry is skipped. Every other entry is costed with its own
					// tables from _res.getRessourcen and _stelle.getStellen instead of
					// _ressourcenTabelle and _stellenTabelle.
					foreach(int leistung in this._arrLL) {
						if(leistung!=this._leistungID) {
							object[,] alt_Ressourcen = this._res.getRessourcen(Convert.ToInt32(leistung));
							object[,] alt_Stellen = this._stelle.getStellen(Convert.ToInt32(leistung));
							
							double alt_Kosten = Convert.ToDouble(Convert.ToInt32(this._kosten.getCosts(leistung, alt_Ressourcen, alt_Stellen)))/100;
							// The difference column is alternative minus selected, so 1500.00
							// against 1234.56 gives 265.44, and a negative value means the
							// alternative costs less.
							this.dataGridView_altLeistungen.Rows.Add(((IModel_BusinessLogic)this._model).FindObjectOccurrenceAll(leistung).ToString(), alt_Kosten, this.Waehrung, alt_Kosten-neu_Kosten, this.Waehrung);
						}
					}
					
					// The end date was reset to the start above, so setEnd places it _period days
					// after the start.
					this.setEnd(this.dtp_Anfangszeitpunkt.Value);
					this._changed_allg = false;
				}else {
					// Without a recalculation, only the suffix cells are refreshed, and only once
					// page 0 has been flagged by a Waehrung change.
					if(this._changed_waehrung[0]) {
						aktualisiere(this.dataGridView_enthLeistung);
						aktualisiere(this.dataGridView_altLeistungen);
					}
				}
			}
		}
		
		void tab_Lebenszyklusphasen() {
			// In cost mode, label_Einheit is synced again here, since Waehrung may have changed
			// while another page was shown.
			if(this._costs) {
				label_Einheit.Text = Waehrung;
			}
			
			if(this._leistungID == -1) {
				// _exec is cleared around deleteTab so the CheckedChanged handlers skip their
				// rebuild if they fire during clearing. The view is marked stale so it is filled
				// once a selection exists.
				this._exec = false;
				
				// All five cases differ only in the index. An index outside 0 to 4 does nothing.
				switch(this._tab_lzp) {
					case  0:
						this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._checkboxen, this._textboxen);
						this._changed_lzp_tab[this._tab_lzp] = true;
						break;
					case  1:
						this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._checkboxen, this._textboxen);
						
						this._changed_lzp_tab[this._tab_lzp] = true;
						break;
					case  2:
						this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._checkboxen, this._textboxen);
						this._changed_lzp_tab[this._tab_lzp] = true;
						break;
					case  3:
						this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._checkboxen, this._textboxen);
						this._changed_lzp_tab[this._tab_lzp] = true;
						break;
					case  4:
						this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._checkboxen, this._textboxen);
						this._changed_lzp_tab[this._tab_lzp] = true;
						break;
					default:
						break;
				}
				
				this._exec = true;
			}else {
				switch(this._tab_lzp) {
					case  0:
						// _changed_lzp forces a full rebuild of textboxes and grid through setTab,
						// while a stale view alone only rebuilds its grid. Both flags are cleared
						// afterwards, so the first view shown after a change uses up _changed_lzp,
						// and the other views rebuild only through their own _changed_lzp_tab
						// slot.
						if(this._changed_lzp || this._changed_lzp_tab[this._tab_lzp]) {
							if(this._changed_lzp) {
								this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._textboxen);
								this.tab_lzp.setTab(this._leistungID, this._lebenszyklusphasen, this._textboxen, this._checkstate, this._costs, this._tab_lzp, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}else {
								this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}
							this._changed_lzp = false;
							this._changed_lzp_tab[this._tab_lzp] = false;
						}
						// The suffix cells are refreshed on every visit, whether or not the view
						// was rebuilt.
						this.aktualisiere(this._datagridviews[0]);
						break;
					case  1:
						if(this._changed_lzp || this._changed_lzp_tab[this._tab_lzp]) {
							if(this._changed_lzp) {
								this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._textboxen);
								this.tab_lzp.setTab(this._leistungID, this._lebenszyklusphasen, this._textboxen, this._checkstate, this._costs, this._tab_lzp, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}else {
								this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}
							this._changed_lzp=false;
							this._changed_lzp_tab[this._tab_lzp]=false;
						}
						this.aktualisiere(this._datagridviews[1]);
						break;
					case  2:
						if(this._changed_lzp||this._changed_lzp_tab[this._tab_lzp]) {
							if(this._changed_lzp) {
								this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._textboxen);
								this.tab_lzp.setTab(this._leistungID, this._lebenszyklusphasen, this._textboxen, this._checkstate, this._costs, this._tab_lzp, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}else {
								this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}
							this._changed_lzp=false;
							this._changed_lzp_tab[this._tab_lzp]=false;
						}
						this.aktualisiere(this._datagridviews[2]);
						break;
					case  3:
						if(this._changed_lzp||this._changed_lzp_tab[this._tab_lzp]) {
							if(this._changed_lzp) {
								this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._textboxen);
								this.tab_lzp.setTab(this._leistungID, this._lebenszyklusphasen, this._textboxen, this._checkstate, this._costs, this._tab_lzp, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}else {
								this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}
							this._changed_lzp=false;
							this._changed_lzp_tab[this._tab_lzp]=false;
						}
						this.aktualisiere(this._datagridviews[3]);
						break;
					case  4:
						if(this._changed_lzp||this._changed_lzp_tab[this._tab_lzp]) {
							if(this._changed_lzp) {
								this.tab_lzp.deleteTab(this._datagridviews[this._tab_lzp], this._textboxen);
								this.tab_lzp.setTab(this._leistungID, this._lebenszyklusphasen, this._textboxen, this._checkstate, this._costs, this._tab_lzp, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}else {
								this.tab_lzp.setTab_DataGridViews(this._leistungID, this._lebenszyklusphasen, this._tab_lzp, this._checkstate, this._datagridviews, this._extended, this._ressourcenTabelle, this._stellenTabelle);
							}
							this._changed_lzp=false;
							this._changed_lzp_tab[this._tab_lzp]=false;
						}
						this.aktualisiere(this._datagridviews[4]);
						break;
					default:
						break;
				}
			}
		}
		
		/// <summary>
		/// Pages 2 to 6 follow one pattern. With no selection the page is cleared. A set dirty flag
		/// clears the page, refills it through prepareTab and fixes the textbox suffix. Otherwise
		/// only the suffix in the textbox and grids is renewed.
		/// </summary>
		void tab_Aktivitaeten() {
			if(this._leistungID == -1) {
				this.tab_akt.deleteTab(this.comboBoxAktivitaeten, this.textBoxAktivitaten, this.dataGridViewAktivitaet_Org, this.dataGridViewAktivitaet_Res, this.groupBoxAktivitaten);
			}else {
				// After prepareTab only the textbox is passed to aktualisiere; the grids are not
				// touched in this branch.
				if(this._changed_akt) {
					this.tab_akt.deleteTab(this.comboBoxAktivitaeten, this.textBoxAktivitaten, this.dataGridViewAktivitaet_Org, this.dataGridViewAktivitaet_Res, this.groupBoxAktivitaten);
					this.tab_akt.prepareTab(this._leistungID, this.comboBoxAktivitaeten, this.textBoxAktivitaten, this.dataGridViewAktivitaet_Org, this.dataGridViewAktivitaet_Res, this._ressourcenTabelle, this._stellenTabelle);
					this.aktualisiere(this.textBoxAktivitaten);
					this._changed_akt = false;
				}else {
					this.aktualisiere(this.textBoxAktivitaten);
					this.aktualisiere(this.dataGridViewAktivitaet_Res);
					this.aktualisiere(this.dataGridViewAktivitaet_Org);
				}
			}
		}
		
		void tab_Organisationseinheiten() {
			if(this._leistungID == -1) {
				this.tab_org.deleteTab(this.comboBoxOrganisationseinheiten, this.textBoxOrganisationseinheiten, this.dataGridViewOrganisationseinheiten, this.groupBoxOrganisationseinheiten);
			}else {
				if(this._changed_org) {
					this.tab_org.deleteTab(this.comboBoxOrganisationseinheiten, this.textBoxOrganisationseinheiten, this.dataGridViewOrganisationseinheiten, this.groupBoxOrganisationseinheiten);
					// This page receives only _stellenTabelle, whereas tab_Ressourcen receives
					// only _ressourcenTabelle.
					this.tab_org.prepareTab(this._leistungID, this.comboBoxOrganisationseinheiten, this.textBoxOrganisationseinheiten, this._stellenTabelle);
					this.aktualisiere(this.textBoxOrganisationseinheiten);
					this._changed_org = false;
				}else {
					this.aktualisiere(this.textBoxOrganisationseinheiten);
					this.aktualisiere(this.dataGridViewOrganisationseinheiten);
				}
			}
		}
		
		void tab_Ressourcen() {
			if(this._leistungID == -1) {
				this.tab_res.deleteTab(this.comboBoxRessourcen, this.textBoxRessource, this.dataGridViewRessource, this.groupBoxRessource);
			}else {
				if(this._changed_res) {
					this.tab_res.deleteTab(this.comboBoxRessourcen, this.textBoxRessource, this.dataGridViewRessource, this.groupBoxRessource);
					this.tab_res.prepareTab(this._leistungID, this.comboBoxRessourcen, this.textBoxRessource, this._ressourcenTabelle);
					this.aktualisiere(this.textBoxRessource);
					this._changed_res = false;
				}else {
					this.aktualisiere(this.textBoxRessource);
					this.aktualisiere(this.dataGridViewRessource);
				}
			}
		}
		
		void tab_Stellen() {
			if(this._leistungID == -1) {
				this.tab_stel.deleteTab(this.comboBoxStellen, this.textBoxStelle, this.dataGridViewStelle, this.groupBoxStelle);
			}else {
				// This page is driven by the _changed_rol flag.
				if(this._changed_rol) {
					this.tab_stel.deleteTab(this.comboBoxStellen, this.textBoxStelle, this.dataGridViewStelle, this.groupBoxStelle);
					this.tab_stel.prepareTab(this._leistungID, this.comboBoxStellen, this.textBoxStelle, this._stellenTabelle);
					this.aktualisiere(this.textBoxStelle);
					this._changed_rol = false;
				}else {
					this.aktualisiere(this.textBoxStelle);
					this.aktualisiere(this.dataGridViewStelle);
				}
			}
		}
		
		void tab_Kostenstellen() {
			if(this._leistungID == -1) {
				this.tab_kost.deleteTab(this.comboBoxKostenstelle, this.textBoxKostenstelle, this.dataGridViewKostenstelle_Ressourcen, this.dataGridViewKostenstelle_Rollen, this.groupBoxKostenstelle);
			}else {
				if(this._changed_kost) {
					this.tab_kost.deleteTab(this.comboBoxKostenstelle, this.textBoxKostenstelle, this.dataGridViewKostenstelle_Ressourcen, this.dataGridViewKostenstelle_Rollen, this.groupBoxKostenstelle);
					// This page is refilled from both tables and has two grids to refresh
					// afterwards.
					this.tab_kost.prepareTab(this._leistungID, this.comboBoxKostenstelle, this.textBoxKostenstelle, this._ressourcenTabelle, this._stellenTabelle);
					this.aktualisiere(this.textBoxKostenstelle);
					this._changed_kost = false;
				}else {
					this.aktualisiere(this.textBoxKostenstelle);
					this.aktualisiere(this.dataGridViewKostenstelle_Ressourcen);
					this.aktualisiere(this.dataGridViewKostenstelle_Rollen);
				}
			}
		}
		
		/// <summary>
		/// Reset makes the walk start at the first context on every call. On a match, _context
		/// keeps that entry. With no match, it stays on the last entry enumerated, or unchanged
		/// when there are none, and the caller cannot tell these outcomes apart.
		/// </summary>
		void sucheKontext(string kontext) {
			this._contexts.Reset();
			
			while(this._contexts.MoveNext()) {
				this._context = this._contexts.Current;
				
				if(this._context.ToString() == kontext) {
					return;
				}
			}
		}
		
		/// <summary>
		/// Sets the end picker to dta moved forward by _period days. The count uses 30-day months
		/// and 360-day years before real month lengths are applied.
		/// </summary>
		void setEnd(DateTime dta) {
			this.dtp_Endzeitpunkt.Value = dta;
			
			// Convert.ToInt32 rounds to the nearest whole number and any fractional part then adds
			// a day, so 10.3 becomes 11.
			int tage = Convert.ToInt32(this._period);
			if(this._period % 1 != 0) {
				tage++;
			}
			
			// For example, 400 days split into jahr 1, monat 1 and tag 10.
			int jahr = tage / 360;
			int monat = (tage - jahr * 360) / 30;
			int tag = tage - jahr * 360 - monat * 30;
			
			// Tracing those 400 days from day 25 of month 11: monat becomes 12; 25 plus 10 exceeds
			// 30, so tag is 5 and monat 13, which wraps to month 1 with one more year, giving day
			// 5, month 1, two years later.
			monat += this.dtp_Endzeitpunkt.Value.Month;
			
			// A day sum of more than 30 rolls over into the next month.
			if(this.dtp_Endzeitpunkt.Value.Day + tag > 30) {
				tag += this.dtp_Endzeitpunkt.Value.Day - 30;
				monat++;
			}else {
				tag += this.dtp_Endzeitpunkt.Value.Day;
			}
			
			if(monat > 12) {
				monat -= 12;
				jahr++;
			}
			
			jahr += this.dtp_Endzeitpunkt.Value.Year;
			
			// tag can reach 30 here, which some months lack. Such a day rolls once into the next
			// month, so day 30 in a 28-day month becomes day 2 of the following one, and December
			// wraps to January of the next year.
			int tageImMonat = DateTime.DaysInMonth(jahr, monat);
			if(tageImMonat < tag) {
				tag -= tageImMonat;
				if(monat < 12) {
					monat++;
				}else {
					monat = 1;
					jahr++;
				}
			}
			
			this.dtp_Endzeitpunkt.Value = new DateTime(jahr, monat, tag);
		}
		
		/// <summary>
		/// Writes dte into the start picker, then moves that value back by _period days using the
		/// same 30/360 count as setEnd, and stores the result in the same picker.
		/// </summary>
		void setStart(DateTime dte) {
			this.dtp_Anfangszeitpunkt.Value = dte;
			
			int tage = Convert.ToInt32(this._period);
			if(this._period % 1 != 0) {
				tage++;
			}
			
			int jahr = tage / 360;
			int monat = (tage - jahr * 360) / 30;
			int tag = tage - jahr * 360 - monat * 30;
			
			monat = this.dtp_Anfangszeitpunkt.Value.Month - monat;
			
			// A day difference of exactly 0 borrows a month and uses day 30, since day 0 does not
			// exist; a negative difference borrows 30 days. Example: 40 days back from day 10 of
			// month 3 gives monat 2, then day 30 of month 1 in the same year.
			if(this.dtp_Anfangszeitpunkt.Value.Day - tag == 0) {
				tag = 30;
				monat--;
			}else if(this.dtp_Anfangszeitpunkt.Value.Day - tag < 0) {
				tag = this.dtp_Anfangszeitpunkt.Value.Day - tag + 30;
				monat--;
			}else {
				tag = this.dtp_Anfangszeitpunkt.Value.Day - tag;
			}
			
			// monat can fall as low as -11 here. Zero and negative values wrap into the previous
			// year, so month 1 minus two months gives monat -1 and then month 11 of the year
			// before.
			if(monat == 0) {
				monat = 12;
				jahr = this.dtp_Anfangszeitpunkt.Value.Year - 1 - jahr;
			}else if(monat < 0) {
				monat = 12 + monat;
				jahr = this.dtp_Anfangszeitpunkt.Value.Year - 1 - jahr;
			}else {
				jahr = this.dtp_Anfangszeitpunkt.Value.Year - jahr;
			}
			
			int tageImMonat = DateTime.DaysInMonth(jahr, monat);
			// Unlike setEnd, a day past the end of the month is clamped to the last day instead of
			// rolling over, so day 30 in a 28-day month becomes 28.
			if(tageImMonat < tag) {
				tag = tageImMonat;
			}
			
			this.dtp_Anfangszeitpunkt.Value = new DateTime(jahr, monat, tag);
		}
		
		/// <summary>
		/// Writes the Waehrung text into every cell of each column, from column 1 on, whose header
		/// is empty; an empty header is how suffix columns are found. The last row is skipped,
		/// which in a grid that allows adding rows is the empty new row. An empty grid gives a
		/// bound of -1, so nothing runs.
		/// </summary>
		void aktualisiere(DataGridView dgv) {
			for(int i=0;i<dgv.Rows.Count-1;i++) {
				for(int j=1;j<dgv.Columns.Count;j++) {
					if(dgv.Columns[j].HeaderText == "") {
						dgv[j, i].Value = this.Waehrung;
					}
				}
			}
		}
		
		/// <summary>
		/// Keeps the text up to the first space as the amount and appends a space and the Waehrung
		/// text, so "12.50 X" becomes "12.50 " followed by the current value. Calling it again
		/// gives the same result as long as the amount holds no space, and text that starts with a
		/// space keeps no amount.
		/// </summary>
		void aktualisiere(TextBox tb) {
			string betrag = "";
			
			foreach(char c in tb.Text) {
				if(c.ToString() == "") {
					break;
				}
				if(c.ToString() == " ") {
					break;
				}
				betrag += c.ToString();
			}
			
			tb.Text = betrag + " " + this.Waehrung;
		}
		
		/// <summary>
		/// Index 0 to 4 follows the phase checkbox order used by the CheckedChanged handlers.
		/// </summary>
		void set_checkstate(int stelle, bool status) {
			this._checkstate[stelle] = status;
		}
		
		/// <summary>
		/// Disposes the designer's components container only on an explicit dispose, when managed
		/// objects may still be used; base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
