using RemoteObjects.ObjectTree.Model;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Linq; 

namespace CalculatingTool.Kostenkalkulation.Settings
{
    /// <summary>
    /// Die Klasse ist für den Tab der Aktivitäten zuständig. Sie präpariert
    /// ihn, setzt die Einstellungen im Tab und löscht den Inhalt.
    /// Die benötigten Objekte werden im Konstruktor als globale Objekte angelegt, sodass diese
    /// nicht immer neu angelegt werden müssen.
    /// </summary>
    class Tab_Aktivitaeten
    {
        /// <summary>
        /// Index 0 always stands for the Leistung itself ("Alle Aktivitäten"); from index 1 on it
        /// holds the ObjectDefinition-ID of the activity shown at the same combo box position.
        /// setTab relies on this parallel order.
        /// </summary>
        private IModel _model;
        private BaseClasses.Aktivitaet _akt;
        private BaseClasses.Ressourcen _res;
        private BaseClasses.Stelle _stel;
        private Kosten _kosten;
        private ArrayList _arrListOD;
        private ArrayList _ressourcenID;
        private ArrayList _stellenID;
        private ArrayList _rowsRessource;
        private ArrayList _rowsStellen;

        /// <summary>
        /// Konstruktor übergibt lediglich das Model. Zusätzlich werden globale
        /// Objekte initialisiert.
        /// </summary>
        /// <param name="model">aktuell geöffnetes Model (Projekt)</param>
        public Tab_Aktivitaeten(IModel model)
        {
            _model = model;
            _akt = new BaseClasses.Aktivitaet(_model);          
            _res = new BaseClasses.Ressourcen(_model);
            _kosten = new Kosten(_model);
            _stel = new BaseClasses.Stelle(_model);
            _arrListOD = new ArrayList();
            _ressourcenID = new ArrayList();
            _stellenID = new ArrayList();
            _rowsRessource = new ArrayList();
            _rowsStellen = new ArrayList();
        }

        #region Tab löschen

        /// <summary>
        /// Methode, um den Tab zu löschen bzw. zurück zu setzen.
        /// </summary>
        public void deleteTab(ComboBox cb, TextBox tb, DataGridView dgv_org, DataGridView dgv_res, GroupBox gb)
        {
            // Both the combo box and _arrListOD must be cleared together, otherwise later entries
            // in _arrListOD no longer line up with the combo box indices.
            cb.Text = "";
            cb.Items.Clear();
            _arrListOD.Clear();
            gb.Text ="Aktivität";
            tb.Text = "";
            dgv_org.Rows.Clear();
            dgv_res.Rows.Clear();
        }


        #endregion


        #region Tab präparieren

        /// <summary>
        /// Einstieg in den Tab Aktivitäten.
        /// Zunächst wird die Combobox mit den Aktivitäten gefüllt, die den Kosten zugrunde gelegt wird.
        /// Im zweiten Schritt werden die Kosten der Aktivität zusammengerechnet und auf die Textbox festgelegt.
        /// </summary>
        /// <param name="leistungID">Object-ID der im MappingDesigner angezeigten Leistung</param>
        /// <param name="cb">Combo Box für Aktivitäten</param>
        /// <param name="tb">TextBox für die Kosten</param>
        public void prepareTab(int leistungID, ComboBox cb, TextBox tb, 
            DataGridView dgv_org, DataGridView dgv_res, object[,] _resTab, object[,] _stelTab)
        {
            comboBoxfuellen(leistungID, cb, _akt.getAktivitaeten(leistungID));
            // The calculated cost is divided by 100 before display. The grids use the same scale,
            // e.g. 12345 becomes 123.45.
            string kosten = (System.Math.Round((_kosten.getCosts_Aktivitaeten(leistungID,_resTab,_stelTab)) / 100 , 2)).ToString();
            tb.Text = kosten;
        }

        #endregion 


        #region Tab im Innern setzen     


        /// <summary>
        /// Diese Methode füllt die DataGridViews der Ressourcen und der Organisatorischen Einheiten.
        /// </summary>
        /// <param name="leistungID"></param>
        /// <param name="indexID"></param>
        /// <param name="dgv_res"></param>
        /// <param name="dgv_org"></param>
        public void setTab(int leistungID, int indexID, DataGridView dgv_res, DataGridView dgv_org, object[,] _resTab, object[,] _stelTab)
        {            
            fuelleRessourcen(leistungID, indexID, dgv_res, _resTab);
            fuelleOrgaEinheiten(leistungID, indexID,dgv_org, _stelTab);
        }


        /// <summary>
        /// Es wird die Combobox gefüllt. Die Combobox stellt die Auswahlmöglichkeit dar, was berechnet werden soll. 
        /// </summary>
        /// <param name="leistungID">Object-ID der aktuellen Leistung</param>
        /// <param name="cb">Combo Box für Aktivitäten</param>
        /// <param name="_base">Alle Aktivitäten, die der Leistung zugeordnet sind (dimensional)</param>
        private void comboBoxfuellen(int leistungID, ComboBox cb, object[,] _base)
        {
            // "Alle Aktivitäten" is added first so that combo box index 0 means all activities.
            // The matching _arrListOD entry is the Leistung ID.
            cb.Items.Add("Alle Aktivitäten");
            _arrListOD.Add(leistungID);
            ArrayList _repeat = new ArrayList();         
            for (int i = 0; i < _base.GetLength(0); i++)
            { 
                //stellt sicher, dass eine Aktivität nur ein Mal angezeigt wird
                if (!_repeat.Contains(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition.ID)) { 
                    cb.Items.Add(_base[i, 0]);
                    _arrListOD.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition.ID); //object_definition-ID wird angelegt
                    _repeat.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(_base[i, 1]))).ObjectDefinition.ID);
                }
            }
        }


        /// <summary>
        /// Aufruf der Methode zum Ressourcen berechnen und Anzeigen in der DataGridView.
        /// Eine Ressource wird dabei nur einmal angezeigt.
        /// </summary>
        /// <param name="leistungID">Auf dem Canvas aktuell selektierte Leistung</param>
        /// <param name="index">Index der Combo-Box-Auswahl. Wahlweise Alle oder einzelne Aktivität</param>        
        /// <param name="dgv">DataGridView für die Ressourcen</param>
        /// <param name="ressourceTab">Dimensionales Object-Array mit Ressource, ID, Preiskategorie, Zeit des Nutzers, Menge des Nutzers</param>
        private void fuelleRessourcen(int leistungID, int index, DataGridView dgv, object[,] ressourceTab)
        {                       
            // Columns of the result table: 0 name, 1 cost rate, 2 empty, 3 quantity, 4 rate times
            // quantity, 5 empty. setDataGridView copies them by index, so the grid needs at least
            // six columns in this order.
            object[,] aktTab = _akt.getAktivitaeten(leistungID);
            double zinssatz = _kosten.getZins(leistungID);            
            // _ressourcenID is cleared here, before the branch, so both branches start from an
            // empty list. The same holds for _stellenID in fuelleOrgaEinheiten.
            _ressourcenID.Clear(); //Zurücksetzung der Liste der berechneten Ressourcen-IDs            
            DataTable table = new DataTable(); //speichert Kostensätze der einzelnen Ressourcen
            for (int i = 0; i < 6; i++)
                table.Columns.Add();
            // Holds ObjectDefinition-IDs in the same order as the table rows, so IndexOf on an ID
            // gives the row to merge into.
            ArrayList ids = new ArrayList(); //ArrayList zum Abgleich bereits vorhandener IDs. Stellt sicher, dass keine Ressource mehrfach angezeigt wird 
            #region alle Aktivitäten
            if (index == 0) 
            {
                // Ressourcen zur jeweiligen Aktivität werden in die ArrayList _ressourcenID gespeichert                    
                for (int i = 0; i < aktTab.GetLength(0); i++)
                {
                    int aktID = Convert.ToInt32(aktTab[i, 1]);
                    ArrayList ressourcenArrList = _res.getRessourcenByAktivitaet(aktID);                        
                    for(int j = 0; j < ressourcenArrList.Count; j++)
                    {
                        _ressourcenID.Add(ressourcenArrList[j]);
                    }
                }

                //Methode getRows gibt die indizes der Zeile zurück, bei denen Attribute wie Preiskategorie, Zeit des Nutzers und Menge des Nutzers
                //stehen
                _rowsRessource.Clear();
                // A resource can occur in several activities and can match several array rows, so
                // _rowsRessource may list rows that resolve to the same definition. These are
                // merged below.
                getRows(_rowsRessource, _ressourcenID, ressourceTab); 
                
                // Berechnung des Kostensatzes
                for (int i = 0; i < _rowsRessource.Count; i++)
                {
                    int row = Convert.ToInt32(_rowsRessource[i]); //Zeile in dimensionalem Array
                    int ressourceRealID = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(ressourceTab[row, 1]))).ObjectDefinition.ID; //für Abgleich bereits vorhandener IDs, Object_definition-ID             
                    int id = Convert.ToInt32(ressourceTab[row, 1]); //ObjectOccurrenceID der jeweiligen Ressource 
                    double preis_kat = Convert.ToDouble(ressourceTab[row, 2]); //Preiskategorie der jeweiligen Ressource
                    double zeit_nut = Convert.ToDouble(ressourceTab[row, 3]); //Zeit des Nutzers der jeweiligen Ressource
                    double menge_nut = Convert.ToDouble(ressourceTab[row, 4]); //Menge des Nutzers der jeweiligen Ressource

                    if (ids.Contains(ressourceRealID)) //falls ID bereits in der Tabelle enthalten, dann Zusammenfassung des Kostensatzes
                    {
                        int index_ = ids.IndexOf(ressourceRealID); //falls vorhanden, wird Zeile der Tabelle zurückgegeben
                        double wert = _kosten.getCostsByRessource(id, zinssatz, preis_kat, zeit_nut); //berechnet Kosten der Ressource 

                        DataRow dr = table.Rows[index_];
                        double zwischenSumme_wert = Convert.ToDouble(dr[1]);
                        double zwischenSumme_Menge = Convert.ToDouble(dr[3]);


                        // falls beide Mengen gleich 0 sind (fehlen), wird der Mittelwert berechnet
                        if (menge_nut == 0 && zwischenSumme_Menge == 0)
                        {
                            zwischenSumme_wert = (zwischenSumme_wert + wert) / 2;
                        }

                        // falls beide Mengen ungleich 0 sind, gewichteter Mittelwert 
                        else if (menge_nut != 0 && zwischenSumme_Menge != 0)
                        {
                            wert = wert * (menge_nut / (zwischenSumme_Menge + menge_nut));
                            zwischenSumme_wert = zwischenSumme_wert * (zwischenSumme_Menge / (zwischenSumme_Menge + menge_nut));

                            zwischenSumme_Menge = zwischenSumme_Menge + menge_nut; //Aufsummieren der Mengen in der Datatable
                            zwischenSumme_wert = zwischenSumme_wert + wert; //Berechnete Summe                          
                        }

                        // falls nur menge_nut nicht gleich 0 ist
                        else if (menge_nut != 0)
                        {
                            zwischenSumme_wert = wert;
                            zwischenSumme_Menge = menge_nut;
                        }
                        dr[1] = zwischenSumme_wert;
                        dr[3] = zwischenSumme_Menge;
                        // Column 4 is recomputed from the merged rate and quantity rather than
                        // summed, so it always equals rate times total quantity.
                        dr[4] = (zwischenSumme_wert) * (zwischenSumme_Menge); //Summe aus Kostensatz und Menge
                    }

                    else
                    {
                        double kosten = _kosten.getCostsByRessource(id, zinssatz, preis_kat, zeit_nut);
                        // First occurrence of a definition: it only becomes a row if both cost and
                        // quantity are non-zero. A skipped resource gets no ID entry, so a later
                        // occurrence of it is again treated as new.
                        if ((kosten != 0) && (menge_nut != 0)) 
                        {
                            table.Rows.Add(ressourceTab[row, 0], kosten, "", (menge_nut), (kosten) * (menge_nut), "");
                            ids.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(id)).ObjectDefinition.ID);
                        }
                    }
                }
            }
#endregion

            #region einzelne Aktivität
            else
            {
                //Ressourcen zur jeweiligen Aktivität werden in die ArrayList _ressourcenID gespeichert                    
                //die ausgewählte Aktivität wird über die IF-Abfrage identifiziert
                for (int i = 0; i < aktTab.GetLength(0); i++)
                {
                    // For a single activity, every occurrence whose ObjectDefinition matches the
                    // selected entry contributes, so an activity placed several times adds the
                    // resources of each placement.
                    if (Convert.ToInt32(_arrListOD[index]) == ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(aktTab[i, 1]))).ObjectDefinition.ID)
                    {
                        int aktID = Convert.ToInt32(aktTab[i, 1]);
                        ArrayList ressourcenArrList = _res.getRessourcenByAktivitaet(aktID);
                        for(int j = 0; j < ressourcenArrList.Count; j++)
                            _ressourcenID.Add(ressourcenArrList[j]);
                    }
                }

                //Methode getRows gibt die indizes der Zeile zurück, bei denen Attribute wie Preiskategorie, Zeit des Nutzers und Menge des Nutzers
                //stehen
                _rowsRessource.Clear();
                getRows(_rowsRessource, _ressourcenID, ressourceTab);

                // wie oben wird auch hier der Kostensatz pro Ressource berechnet 
                for (int i = 0; i < _rowsRessource.Count; i++)
                {
                    int row = Convert.ToInt32(_rowsRessource[i]);                    
                    int ressourceRealID = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(ressourceTab[row, 1]))).ObjectDefinition.ID;
                    int id = Convert.ToInt32(ressourceTab[row, 1]); //Id der jeweiligen Ressource                    
                    double preis_kat = Convert.ToDouble(ressourceTab[row, 2]);
                    double zeit_nut = Convert.ToDouble(ressourceTab[row, 3]);
                    double menge_nut = Convert.ToDouble(ressourceTab[row, 4]);

                    if (ids.Contains(ressourceRealID))
                    {
                        int index_ = ids.IndexOf(ressourceRealID);
                        double wert = _kosten.getCostsByRessource(id, zinssatz, preis_kat, zeit_nut);


                        DataRow dr = table.Rows[index_];
                        double zwischenSumme_wert = Convert.ToDouble(dr[1]); //bisheriger Wert, der zusammengefasst und nicht überschrieben werden soll
                        double zwischenSumme_Menge = Convert.ToDouble(dr[3]);

                        // falls beide Mengen gleich 0 sind (fehlen), wird der Mittelwert berechnet
                        if (menge_nut == 0 && zwischenSumme_Menge == 0)
                        {
                            zwischenSumme_wert = (zwischenSumme_wert + wert) / 2;
                        }

                        // falls beide Mengen ungleich 0 sind, gewichteter Mittelwert 
                        else if (menge_nut != 0 && zwischenSumme_Menge != 0)
                        {
                            wert = wert * (menge_nut / (zwischenSumme_Menge + menge_nut));
                            zwischenSumme_wert = zwischenSumme_wert * (zwischenSumme_Menge / (zwischenSumme_Menge + menge_nut));

                            zwischenSumme_Menge = zwischenSumme_Menge + menge_nut; //Aufsummieren in der Datatable
                            zwischenSumme_wert = zwischenSumme_wert + wert;                           
                        }

                        // falls nur menge_nut nicht gleich 0 ist
                        else if (menge_nut != 0)
                        {
                            zwischenSumme_wert = wert;
                            zwischenSumme_Menge = menge_nut;
                        }

                        dr[1] = zwischenSumme_wert;
                        dr[3] = zwischenSumme_Menge;                        
                        dr[4] = (zwischenSumme_wert) * (zwischenSumme_Menge); //Summe aus Kostensatz und Menge
                    }


                    else
                    {                        
                        double kosten = _kosten.getCostsByRessource(id, zinssatz, preis_kat, zeit_nut);                        
                        if ((kosten != 0) && (menge_nut != 0))
                        {
                            table.Rows.Add(ressourceTab[row, 0], kosten, "", (menge_nut), (kosten) * (menge_nut), "");
                            ids.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(id)).ObjectDefinition.ID);
                        }
                    }
                }
            }
            #endregion
            // The table is built completely first and only then copied, so the grid shows no
            // partly merged rows.
            setDataGridView(dgv, table);
        }


        /// <summary>
        /// Funktion zur Berechnung der Kostensätze der Organisatorischen Einheiten
        /// </summary>
        /// <param name="leistungID">aktuell im MappingDesigner ausgewählte Leistung</param>
        /// <param name="index">Auswahlindex der combobox, die eine allgemeine oder einzelne Auswahl ermöglicht</param>
        /// <param name="dgv">DataGridView für die Organisatorischen Einheiten</param>
        /// <param name="stelleTab">Array mit Organisatorischen Einheiten</param>
        private void fuelleOrgaEinheiten(int leistungID, int index, DataGridView dgv, object[,] stelleTab)
        {
            object[,] aktTab = _akt.getAktivitaeten(leistungID);
            double zinssatz = _kosten.getZins(leistungID);
            DataTable table = new DataTable(); //speichert Kostensätze der Organisatorischen Einheiten
            for (int i = 0; i < 6; i++)
                table.Columns.Add();
            ArrayList ids = new ArrayList(); //ArrayList zum Abgleich bereits vorhandener IDs
            _stellenID.Clear();
            // Same procedure as fuelleRessourcen, but for Stellen and using getCostsByStelle. The
            // merge rules are identical.
            if (index == 0)
            {
                //Stellen zur jeweiligen Aktivität werden in die ArrayList _stellenID gespeichert                    
                for (int i = 0; i < aktTab.GetLength(0); i++)
                {
                    int aktID = Convert.ToInt32(aktTab[i, 1]);
                    ArrayList stellenArrList = _stel.getStellenByAktivitaet(aktID);
                    for(int j = 0; j < stellenArrList.Count; j++)
                    {
                        _stellenID.Add(stellenArrList[j]);
                    }
                }

                _rowsStellen.Clear();
                getRows(_rowsStellen, _stellenID, stelleTab);
                for (int i = 0; i < _rowsStellen.Count; i++)
                {
                    int row = Convert.ToInt32(_rowsStellen[i]);
                    // Despite its name, this is the ObjectDefinition-ID of the Stelle. It is used
                    // only to detect repeats.
                    int ressourceRealID = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(stelleTab[row, 1]))).ObjectDefinition.ID;
                    int id = Convert.ToInt32(stelleTab[row, 1]); //Id der jeweiligen Stelle                    
                    double preis_kat = Convert.ToDouble(stelleTab[row, 2]);
                    double zeit_nut = Convert.ToDouble(stelleTab[row, 3]);
                    double menge_nut = Convert.ToDouble(stelleTab[row, 4]);

                    if (ids.Contains(ressourceRealID))
                    {
                        int index_ = ids.IndexOf(ressourceRealID);
                        double wert = _kosten.getCostsByStelle(id, zinssatz, preis_kat, zeit_nut);

                        DataRow dr = table.Rows[index_];
                        double zwischenSumme_wert = Convert.ToDouble(dr[1]);
                        double zwischenSumme_Menge = Convert.ToDouble(dr[3]);

                        // falls beide Mengen gleich 0 sind (fehlen), wird der Mittelwert berechnet
                        if (menge_nut == 0 && zwischenSumme_Menge == 0)
                        {
                            zwischenSumme_wert = (zwischenSumme_wert + wert) / 2;
                        }

                        // falls beide Mengen ungleich 0 sind, gewichteter Mittelwert 
                        else if (menge_nut != 0 && zwischenSumme_Menge != 0) { 

                        wert = wert * (menge_nut/(zwischenSumme_Menge +  menge_nut));
                        zwischenSumme_wert = zwischenSumme_wert * (zwischenSumme_Menge/(zwischenSumme_Menge + menge_nut));

                        zwischenSumme_Menge = zwischenSumme_Menge + menge_nut;
                        zwischenSumme_wert = zwischenSumme_wert + wert;

                        }

                        // falls nur menge_nut nicht gleich 0 ist
                        else if (menge_nut != 0)
                        {
                            zwischenSumme_wert = wert;
                            zwischenSumme_Menge = menge_nut;

                        }
                        dr[1] = zwischenSumme_wert;
                        dr[3] = zwischenSumme_Menge;
                        dr[4] = (zwischenSumme_wert) * (zwischenSumme_Menge); //Summe aus Kostensatz und Menge
                    }

                    else
                    {
                        double kosten = _kosten.getCostsByStelle(id, zinssatz, preis_kat, zeit_nut);
                        if ((kosten != 0) && (menge_nut != 0))
                        {
                            table.Rows.Add(stelleTab[row, 0], kosten, "", (menge_nut), (kosten) * (menge_nut), "");
                            ids.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(id)).ObjectDefinition.ID);

                        }
                    }
                }
            }

            else
            {
                //Stellen zur ausgewählten Aktivität werden in die ArrayList _stellenID gespeichert                    
                for (int i = 0; i < aktTab.GetLength(0); i++)
                {
                    // _arrListOD[index] relies on the index matching the combo box as filled by
                    // comboBoxfuellen. Calling this before prepareTab would leave _arrListOD
                    // short.
                    if (Convert.ToInt32(_arrListOD[index]) == ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(aktTab[i, 1]))).ObjectDefinition.ID)
                    {
                        int aktID = Convert.ToInt32(aktTab[i, 1]);
                        ArrayList stellenArrList = _stel.getStellenByAktivitaet(aktID);
                        for(int j = 0; j < stellenArrList.Count; j++)
                        {
                            _stellenID.Add(stellenArrList[j]);
                        }
                    }
                }

                _rowsStellen.Clear();
                getRows(_rowsStellen, _stellenID, stelleTab);
                for (int i = 0; i < _rowsStellen.Count; i++)
                {
                    int row = Convert.ToInt32(_rowsStellen[i]);
                    int ressourceRealID = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(Convert.ToInt32(stelleTab[row, 1]))).ObjectDefinition.ID;
                    int id = Convert.ToInt32(stelleTab[row, 1]); //Id der jeweiligen Stelle                    
                    double preis_kat = Convert.ToDouble(stelleTab[row, 2]);
                    double zeit_nut = Convert.ToDouble(stelleTab[row, 3]);
                    double menge_nut = Convert.ToDouble(stelleTab[row, 4]);

                    if (ids.Contains(ressourceRealID))
                    {
                        int index_ = ids.IndexOf(ressourceRealID);
                        double wert = _kosten.getCostsByStelle(id, zinssatz, preis_kat, zeit_nut);

                        DataRow dr = table.Rows[index_];
                        double zwischenSumme_wert = Convert.ToDouble(dr[1]);
                        double zwischenSumme_Menge = Convert.ToDouble(dr[3]);

                        // falls beide Mengen gleich 0 sind (fehlen), wird der Mittelwert berechnet
                        if (menge_nut == 0 && zwischenSumme_Menge == 0)
                        {
                            zwischenSumme_wert = (zwischenSumme_wert + wert) / 2;
                        }

                        // falls beide Mengen ungleich 0 sind, gewichteter Mittelwert 
                        else if (menge_nut != 0 && zwischenSumme_Menge != 0) { 

                        wert = wert * (menge_nut/(zwischenSumme_Menge +  menge_nut));
                        zwischenSumme_wert = zwischenSumme_wert * (zwischenSumme_Menge/(zwischenSumme_Menge + menge_nut));

                        zwischenSumme_Menge = zwischenSumme_Menge + menge_nut;
                        zwischenSumme_wert = zwischenSumme_wert + wert;

                        }

                        // falls nur menge_nut nicht gleich 0 ist
                        else if (menge_nut != 0)
                        {
                            zwischenSumme_wert = wert;
                            zwischenSumme_Menge = menge_nut;

                        }
                        dr[1] = zwischenSumme_wert;
                        dr[3] = zwischenSumme_Menge;
                        dr[4] = (zwischenSumme_wert) * (zwischenSumme_Menge); //Summe aus Kostensatz und Menge
                    }

                    else
                    {
                        double kosten = _kosten.getCostsByStelle(id, zinssatz, preis_kat, zeit_nut);
                        if ((kosten != 0) && (menge_nut != 0))
                        {
                            table.Rows.Add(stelleTab[row, 0], kosten, "", (menge_nut), (kosten) * (menge_nut), "");
                            ids.Add(((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(id)).ObjectDefinition.ID);
                        }
                    }
                }
            }
            setDataGridView(dgv, table);          
        }

        /// <summary>
        /// berechnet Zeilen des Arrays mit Preiskategorie, Zeit des Nutzers und Menge des Nutzers pro Ressource/Organisat. Einheit
        /// </summary>
        private void getRows(ArrayList arrList, ArrayList suchObjekte, object[,] suchraum)
        {
            // For each search ID, every matching row of suchraum is appended in row order, so
            // duplicates in suchObjekte or suchraum yield repeated row indices.
            for (int i = 0; i < suchObjekte.Count; i++)
                for (int j = 0; j < suchraum.GetLength(0); j++)
                {
                    if (Convert.ToInt32(suchObjekte[i]) == Convert.ToInt32(suchraum[j, 1]))  //Ermöglicht über die ID die Identifizierung der Preiskategorie, Zeit des Nutzers und Menge des Nutzers
                    {
                        arrList.Add(j);
                    }
                }
        }

 
        /// <summary>
        /// Prüft, ob Stelle im dimensionalen Array steht
        /// </summary>
        /// <param name="_array"></param>
        /// <param name="leistungID"></param>
        /// <returns>Zeile im Array oder -1</returns>
        private int sucheStelle(Object[,] _array, int leistungID)
        {
            for (int i = 0; i < _array.GetLength(0); i++)
            {
                if (Convert.ToInt32(_array[i,1]) == leistungID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Funktion, um per Methode die DataGridView zu füllen.
        /// </summary>
        /// <param name="dgv">zu füllende DataGridView</param>
        /// <param name="dt">Kostensätze der einzelnen Ressourcen</param>
        private void setDataGridView(DataGridView dgv, DataTable dt)
        {
            dgv.Rows.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dgv.Rows.Add();
                DataRow dr = dt.Rows[i];
                    dgv[0, i].Value = dr[0];
                    for (int j = 1; j < dt.Columns.Count; j++)
                    {
                        // Empty strings mark unused columns 2 and 5, which stay blank in the grid.
                        if (dr[j].ToString() != "")
                        {
                            // Column 3 is a quantity and is shown unscaled. All other numeric
                            // columns are money and are divided by 100 like the total in
                            // prepareTab.
                            if (j == 3) 
                            {
                                dgv[j, i].Value = Math.Round(Convert.ToDouble(dr[j]), 2); //keine Division bei Menge pro Geschäftsfall nötig
                            }
                            else
                            {
                                dgv[j, i].Value = Math.Round((Convert.ToDouble(dr[j]) / 100),2);
                            }
                        }
                    }
            }
        }
    }
    #endregion
}
