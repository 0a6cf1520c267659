using System;
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree;
using System.Collections;
using H2Toolset;
using CalculatingTool.BaseClasses;

namespace CalculatingTool.Kostenkalkulation.Settings
{
    /// <summary>
    /// Computes costs discounted to present value with the service's interest factor. Rows of the
    /// booking tables give: column 1 object ID, columns 2 and 3 start and end in days, column 4 a
    /// multiplier.
    /// </summary>
    class Kosten
    {
        private IModel _model;
        private OrgaEinheiten _org;
        private Ressourcen _res;
        private Kostenstelle _kostst;
        private Aktivitaet _akt;
        private Stelle _stelle;
        private Lebenszyklusphase _lzp;
        private ArrayList _arrListRessourceID;
        /// <summary>
        /// These lists are shared by getCosts_Kostenstellen and getCostsByAktivitaet; each method
        /// clears them before use, so the two calls must not overlap.
        /// </summary>
        private ArrayList _arrListStelleID;
        private ArrayList _rowRessource;
        private ArrayList _rowStelle;

        /// <summary>
        /// Der Konstruktor der Klasse Kosten
        /// </summary>
        /// <param name="model">Das Modell, von dem die Berechnung durchgeführt werden soll</param>
        public Kosten(IModel model)
        {
            _model = model;
            _org = new OrgaEinheiten(_model);
            _res = new Ressourcen(_model);
            _kostst = new Kostenstelle(_model);
            _akt = new Aktivitaet(_model);
            _stelle = new Stelle(_model);
            _lzp = new Lebenszyklusphase(_model);
            _arrListRessourceID = new ArrayList();
            _arrListStelleID = new ArrayList();
            _rowRessource = new ArrayList();
            _rowStelle = new ArrayList();
        }

        /// <summary>
        /// Adds interval, resource and position costs; activity and cost-centre totals are not part
        /// of this sum.
        /// </summary>
        public double getCosts(int leistungID, object[,] _ressourcen, object[,] _stellen)
        {
            double dblCosts = 0.0;
            dblCosts += getCosts_Intervalle(leistungID);
            dblCosts += getCosts_Ressourcen(leistungID, _ressourcen);
            dblCosts += getCosts_Stellen(leistungID, _stellen);

            return dblCosts; 
        }

        /// <summary>
        /// Berechnung der Gesamtkosten aller Intervalle einer Marketingleistung
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <returns>Die Gesamtkosten aller Intervalle</returns>
        public double getCosts_Intervalle(int leistungID)
        {
            object[,] _lebensIntervall = _lzp.getIntervalle(leistungID);
            // xx is the interest factor, for example 1.05, and yy is the running total.
            double xx = getZins(leistungID);
            double yy = 0.0;

            for (int r = 0; r < _lebensIntervall.GetLength(0); r++)
            {
                yy += getCostsByIntervall(Convert.ToInt32(_lebensIntervall[r, 1]), xx, Convert.ToDouble(_lebensIntervall[r, 2]), Convert.ToDouble(_lebensIntervall[r, 3]));
            }
            return yy;
        }

        /// <summary>
        /// Berechnung der Gesamtkosten aller Aktivitäten einer Marketingleistung
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <param name="_ressourcen">Rückgabewert der Methode getRessourcen aus der Klasse Ressourcen</param>
        /// <param name="_stellen">Rückgabewert der Methode getStellen_Kategorie_Typ aus der Klasse Stelle</param>
        /// <returns>Die Gesamtkosten aller Aktivitäten</returns>
        public double getCosts_Aktivitaeten(int leistungID, object[,] _ressourcen, object[,] _stellen)
        {
            double gesamtKosten = 0;
            double kostZw = 0;
            double zw = getZins(leistungID);

            object[,] strAllAkt = _akt.getAktivitaeten(leistungID);

            for (int i = 0; i < strAllAkt.GetLength(0); i++)
            {
                kostZw = getCostsByAktivitaet(Convert.ToInt32(strAllAkt[i, 1]), zw, _ressourcen, _stellen);
                gesamtKosten += kostZw;
            }

            return gesamtKosten;
        }


        public double getCosts_Stellen(int leistungID, object[,] _stellen)
        {
            double dblCost = 0;
            double dblTempCost = 0;
            double dblInterestRate = getZins(leistungID);
            for (int r = 0; r < _stellen.GetLength(0); r++)
            {
                dblTempCost = getCostsByStelle(Convert.ToInt32(_stellen[r, 1]), dblInterestRate, Convert.ToDouble(_stellen[r, 2]), Convert.ToDouble(_stellen[r, 3]));
                // Each position's discounted rate is multiplied by the quantity in column 4.
                dblCost += dblTempCost * Convert.ToDouble(_stellen[r, 4]);
            }
            return dblCost;
        }

        public double getCosts_Ressourcen(int leistungID, object[,] _ressourcen)
        {
            double dblCost = 0;
            double dblTempCost = 0;
            double dblInterestRate = getZins(leistungID);
            for (int r = 0; r < _ressourcen.GetLength(0); r++)
            {
                dblTempCost = getCostsByRessource(Convert.ToInt32(_ressourcen[r, 1]), dblInterestRate, Convert.ToDouble(_ressourcen[r, 2]), Convert.ToDouble(_ressourcen[r, 3]));
                dblCost += dblTempCost * Convert.ToDouble(_ressourcen[r, 4]);
            }
            return dblCost;
        }

        /// <summary>
        /// Berechnung der Gesamtkosten aller Kostenstellen einer Marketingleistung
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <param name="_ressourcen">Rückgabewert der Methode getRessourcen aus der Klasse Ressourcen</param>
        /// <param name="_stellen">Rückgabewert der Methode getStellen_Kategorie_Typ aus der Klasse Stelle</param>
        /// <returns>Die Gesamtkosten aller Kostenstellen</returns>
        public double getCosts_Kostenstellen(int leistungID, object[,] _ressourcen, object[,] _stellen)
        {
            double gesamtKosten = 0;
            double zw = getZins(leistungID);

            // These lists are reused across calls, so they are reset here; otherwise results from
            // earlier calls would add in.
            _arrListRessourceID.Clear();
            _arrListStelleID.Clear();
            _rowRessource.Clear();
            _rowStelle.Clear();


            // Alle Kostenstellen suchen und in _arrKostst ablegen
            object[,] _arrKostst = _kostst.getKostenstellen(leistungID);

            for (int i = 0; i < _arrKostst.GetLength(0); i++)
            {
                object[] _arrRes = _res.getRessourceByKostenstelle(Convert.ToInt32(_arrKostst[i, 1]));

                // Ressource (Zeilennummer) in _arrListRessourceID hinzufügen, wenn sie nicht im Array enthalten ist.
                if (_arrRes != null && !_arrListRessourceID.Contains(_arrRes[1]))
                {
                    _arrListRessourceID.Add(_arrRes[1]);
                }

                object[] _arrStelle = _stelle.getStelleByKostenstelle(Convert.ToInt32(_arrKostst[i, 1]));

                // Stelle (Zeilennummer) in _arrListStelleID hinzufügen, wenn sie nicht im Array enthalten ist.
                if (_arrStelle != null && !_arrListStelleID.Contains(_arrStelle[1]))
                {
                    _arrListStelleID.Add(_arrStelle[1]);
                }
            }

            // Kosten für die gefundenen Ressourcen sollen in gesamtKosten hinzugefügt werden.

            // Ressourcen finden und Kosten berechnen (Array=_rowRessource)
            getRows(_rowRessource, _arrListRessourceID, _ressourcen);
            for (int i = 0; i < _rowRessource.Count; i++)
            {
                int _row = Convert.ToInt32(_rowRessource[i]);
                int _resID = Convert.ToInt32(_ressourcen[_row, 1]);
                double _persAnteil = Convert.ToDouble(_ressourcen[_row, 2]);
                double _persZuschlag = Convert.ToDouble(_ressourcen[_row, 3]);
                double _ersatzInv = Convert.ToDouble(_ressourcen[_row, 4]);

                double costs = getCostsByRessource(_resID, zw, _persAnteil, _persZuschlag) * _ersatzInv;

                gesamtKosten += costs;
            }
            // Stelle finden und Kosten berechnen (Array=_rowStelle)
            getRows(_rowStelle, _arrListStelleID, _stellen);
            for (int i = 0; i < _rowStelle.Count; i++)
            {
                int _row = Convert.ToInt32(_rowStelle[i]);
                int _stelleID = Convert.ToInt32(_stellen[_row, 1]);
                double _persAnteil = Convert.ToDouble(_stellen[_row, 2]);
                double _persZuschlag = Convert.ToDouble(_stellen[_row, 3]);
                double _ersatzInv = Convert.ToDouble(_stellen[_row, 4]);

                double costs = getCostsByStelle(_stelleID, zw, _persAnteil, _persZuschlag) * _ersatzInv;

                gesamtKosten += costs;
            }
            return gesamtKosten;

        }

        /// <summary>
        /// Berechnung der Gesamtkosten der angegebenen Lebenszyklusphase einer Marketingleistung
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, die berechnet werden soll</param>
        /// <param name="lebenszyklusphase">Der Name der Lebenszyklusphase, von der die Kosten berechnet werden soll</param>
        /// <param name="_ressourcen">Rückgabewert der Methode getRessourcen aus der Klasse Ressourcen</param>
        /// <param name="_stellen">Rückgabewert der Methode getStellen_Kategorie_Typ aus der Klasse Stelle</param>
        /// <returns>die Gesamtkosten der Lebenszyklusphase</returns>
        public double getCostsByLebenszyklusphase(int leistungID, string lebenszyklusphase, object[,] _ressourcen, object[,] _stellen)
        {
            //Lebenszyklusphase
            double gesamtKosten = 0;
            double zw = getZins(leistungID);

            object[,] _alleLebensphasen = _lzp.getIntervalle(leistungID);
            ArrayList _rowIDs = new ArrayList();
            // The list holds interval IDs in this phase; they are matched against the full
            // interval table to find start and end.
            ArrayList _lzpIDs = _lzp.getIntervalle(leistungID, lebenszyklusphase);

            getRows(_rowIDs, _lzpIDs, _alleLebensphasen);

            for (int i = 0; i < _rowIDs.Count; i++)
            {
                int intervalID = Convert.ToInt32(_alleLebensphasen[Convert.ToInt32(_rowIDs[i]), 1]);
                double _start = Convert.ToDouble(_alleLebensphasen[Convert.ToInt32(_rowIDs[i]), 2]);
                double _ende = Convert.ToDouble(_alleLebensphasen[Convert.ToInt32(_rowIDs[i]), 3]);

                gesamtKosten += getCostsByIntervall(intervalID, zw, _start, _ende);
            }


            // Ressource

            _lzpIDs = _res.getRessourcen(leistungID, lebenszyklusphase);

            // Reset before reuse, since getRows only appends.
            _rowRessource.Clear();
            getRows(_rowRessource, _lzpIDs, _ressourcen);

            // Um die Kosten der Ressourcen, die sich in der Lebenszyklusphase befinden, festzustellen
            for (int i = 0; i < _rowRessource.Count; i++)
            {
                int _resID = Convert.ToInt32(_ressourcen[Convert.ToInt32(_rowRessource[i]), 1]);
                double _persAnteil = Convert.ToDouble(_ressourcen[Convert.ToInt32(_rowRessource[i]), 2]);
                double _persZuschlag = Convert.ToDouble(_ressourcen[Convert.ToInt32(_rowRessource[i]), 3]);
                double _ersatzInv = Convert.ToDouble(_ressourcen[Convert.ToInt32(_rowRessource[i]), 4]);

                double costs = getCostsByRessource(_resID, zw, _persAnteil, _persZuschlag) * _ersatzInv;

                gesamtKosten += costs;
            }

            // Stelle

            _lzpIDs = _stelle.getStellen(leistungID, lebenszyklusphase);

            _rowStelle.Clear();
            getRows(_rowStelle, _lzpIDs, _stellen);

            //Um die Kosten der Stellen, die sich in der Lebenszyklusphase befinden, festzustellen
            for (int i = 0; i < _rowStelle.Count; i++)
            {
                int _stelleID = Convert.ToInt32(_stellen[Convert.ToInt32(_rowStelle[i]), 1]);
                double _persAnteil = Convert.ToDouble(_stellen[Convert.ToInt32(_rowStelle[i]), 2]);
                double _persZuschlag = Convert.ToDouble(_stellen[Convert.ToInt32(_rowStelle[i]), 3]);
                double _ersatzInv = Convert.ToDouble(_stellen[Convert.ToInt32(_rowStelle[i]), 4]);

                double costs = getCostsByStelle(_stelleID, zw, _persAnteil, _persZuschlag) * _ersatzInv;

                gesamtKosten += costs;
            }

            return gesamtKosten;
        }



        /// <summary>
        /// Berechnung der Kosten eines Intervalles
        /// </summary>
        /// <param name="intervallID">Die ID des Intervalles, von dem die Kosten berechnet werden sollen</param>
        /// <param name="zins">Der Zins, der bei der Berechnung der Kosten benutzt werden soll</param>
        /// <param name="start">Der Startzeitpunkt des Intervalles</param>
        /// <param name="ende">Der Endzeitpunkt des Intervalles</param>
        /// <returns>Die Kosten des angegebenen Intervalles</returns>
        public double getCostsByIntervall(int intervallID, double zins, double start, double ende)
        {
            double result = 0;
            // Costs fall at the midpoint of the interval. For start 0 and end 720, the midpoint is
            // 360 days, which is one year at 360 days per year, so 1000 at 1.05 becomes about
            // 952.38.
            IEnumerator<IAttribute> enumAttri = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(intervallID)).Attributes.GetEnumerator();
            while (enumAttri.MoveNext())
            {
                if (enumAttri.Current.AttributeType.ToString() == "Kosten")
                {
                    // If the value cannot be parsed, result is 0, so the interval costs nothing.
                    double.TryParse(enumAttri.Current.Value, out result);
                    double time = (start + ende) / 2;
                    return result * Math.Pow(zins, -(time / 360));
                }
            }
            // Without a "Kosten" attribute, the result is 0.
            return result;
        }

        /// <summary>
        /// Berechnung der Kosten einer Aktivität
        /// </summary>
        /// <param name="aktID">Die ID der Aktivität, von der die Kosten berechnet werden sollen</param>
        /// <param name="zins">Der Zins, der bei der Berechnung der Kosten benutzt werden soll</param>
        /// <returns>Die Kosten der Aktivität</returns>
        public double getCostsByAktivitaet(int aktID, double zins, object[,] _ressourcen, object[,] _stellen)
        {
            double costs = 0.0;

            ArrayList _resIDs = _res.getRessourcenByAktivitaet(aktID);

            // The shared list is cleared for each activity because the caller loops over
            // activities.
            _arrListRessourceID.Clear();
            getRows(_arrListRessourceID, _resIDs, _ressourcen);
            for (int i = 0; i < _arrListRessourceID.Count; i++)
            {
                int _row = Convert.ToInt32(_arrListRessourceID[i]);
                int _resID = Convert.ToInt32(_ressourcen[_row, 1]);
                double _persAnteil = Convert.ToDouble(_ressourcen[_row, 2]);
                double _persZuschlag = Convert.ToDouble(_ressourcen[_row, 3]);
                double _ersatzInv = Convert.ToDouble(_ressourcen[_row, 4]);

                costs += getCostsByRessource(_resID, zins, _persAnteil, _persZuschlag) * _ersatzInv;
            }


            // Kosten der Stellen
            ArrayList _stellenIDs = _stelle.getStellenByAktivitaet(aktID);


            _arrListStelleID.Clear();
            getRows(_arrListStelleID, _stellenIDs, _stellen);

            for (int i = 0; i < _arrListStelleID.Count; i++)
            {
                int _row = Convert.ToInt32(_arrListStelleID[i]);
                int _stelleID = Convert.ToInt32(_stellen[_row, 1]);
                double _persAnteil = Convert.ToDouble(_stellen[_row, 2]);
                double _persZuschlag = Convert.ToDouble(_stellen[_row, 3]);
                double _ersatzInv = Convert.ToDouble(_stellen[_row, 4]);

                costs += getCostsByStelle(_stelleID, zins, _persAnteil, _persZuschlag) * _ersatzInv;
            }

            return costs;
        }

        /// <summary>
        /// Berechung der Kosten einer Stelle
        /// </summary>
        /// <param name="stelleID">Die ID der Stelle, von der die Kosten berechnet werden sollen</param>
        /// <param name="zins">Der Zins, der bei der Berechnung der Kosten benutzt werden soll</param>
        /// <param name="start">Der Startzeitpunkt der Stelle, zu dem die Stelle aktiv ist</param>
        /// <param name="end">Der Endzeitpunkt der Stelle, zu dem die Stelle aktiv ist</param>
        /// <returns>Die Kosten der angegebenen Stelle</returns>
        public double getCostsByStelle(int stelleID, double zins, double start, double end)
        {
            double time = (end + start) / 2;
            // Discounts the hourly rate to the midpoint of the active period. A midpoint of 0
            // leaves the rate unchanged.
            return _stelle.getStundenSatzByStelle(stelleID) * Math.Pow(zins, -(time / 360));
        }

        public double getCostsByRessource(int resID, double zins, double start, double end)
        {
            double time = (end + start) / 2;
            return _res.getKostenProME(resID) * Math.Pow(zins, -(time / 360));
        }



        /// <summary>
        /// Diese Methode liefert den Zins aus der übergebenen MarketingLeistung
        /// </summary>
        /// <param name="leistungID">Die UID der Marktingleistung</param>
        /// <returns>Der Zins der Marktingleistung</returns> 
        public double getZins(int leistungID)
        {
            // Returns a factor, not a percentage: "5" becomes 1.05. If the attribute is missing,
            // the factor is 1, which means no discounting. If the value cannot be parsed, the
            // factor is also 1.
            double result = 0;
            IEnumerator<IAttribute> enumAttri = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(leistungID)).Attributes.GetEnumerator();
            while (enumAttri.MoveNext())
            {
                if (enumAttri.Current.AttributeType.ToString() == "Zins")
                {
                    double.TryParse(enumAttri.Current.Value, out result);
                    result = (result / 100) + 1;
                    return result;
                }
            }
            return 1;
        }

        /// <summary>
        /// Interne hilfsMethode liefert die Position im Suchraum zur gewünschten Position/Object-ID
        /// </summary>
        /// <param name="arrList">Die ArrayList, in der die Position im Suchraum hinzugefügt werden</param>
        /// <param name="suchObjekte">Die ArrayList, in dem evtl. diese Stelle/Ressource vorkommt</param>
        /// <param name="suchraum">Die zu untersuchende Tabelle</param>
        private void getRows(ArrayList arrList, ArrayList suchObjekte, object[,] suchraum)
        {
            for (int r = 0; r < suchObjekte.Count; r++)
            {
                for (int i = 0; i < suchraum.GetLength(0); i++)
                {
                    if (Convert.ToInt32(suchObjekte[r]) == Convert.ToInt32(suchraum[i, 1]))
                    {
                        arrList.Add(i);
                        // The break keeps only the first matching row per ID, so duplicate booking
                        // rows are not counted twice.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Interne Methode liefert die Position im Suchraum zur gewünschten Position/Object-ID
        /// </summary>
        /// <param name="arrList">Die ArrayList, in der die Position im Suchraum hinzugefügt werden</param>
        /// <param name="suchObjekte">Die ArrayList, in dem evtl. diese Stelle/Ressource vorkommt</param>
        /// <param name="suchraum">Die zu untersuchende Tabelle</param>
        private void getRows(ArrayList arrList, object[,] suchObjekte, object[,] suchraum)
        {
            for (int r = 0; r < suchObjekte.GetLength(0); r++)
            {
                for (int i = 0; i < suchraum.GetLength(0); i++)
                {
                    // Unlike the list overload, there is no break here, so every matching row is
                    // added.
                    if (Convert.ToInt32(suchObjekte[r, 1]) == Convert.ToInt32(suchraum[i, 1]))
                    {
                        arrList.Add(i);
                    }
                }
            }
        }
    }
}
