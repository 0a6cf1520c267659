using System;
using System.Collections.Generic;
using System.Linq;
using RemoteObjects.ObjectTree.Model;
using System.Collections;

namespace CalculatingTool.BaseClasses
{
    /// <summary>
    /// stellt alle Ressourcen zur Verfügung und kann gefiltert nach Lebenszyklusphase und/oder Kostenstelle werden
    /// holt sich die Ressource der Kostenstelle
    /// </summary>
    class Ressourcen
    {
        #region Attribute

        private IModel _model; //holt das model um aus der Enummeration raus zugehen
        private Lebenszyklusphase _lzp; //holt die Lebenszyklusphase
        private Aktivitaet _akt; //holt die Aktivität
        private ArrayList _arrList; //speichert alle ressourcenen in einem Array
        private ArrayList _arrListID; //speichert alle IDs der ressourcen in ein Array
        private ArrayList _arrListStart; //speichert alle Startzeitpunkten der ressourcen in ein Array
        private ArrayList _arrListEnd; //speichert alle Endzeitpunkten der ressourcen in ein Array
        private ArrayList _arrListAmount; //speichert alle Mengen der ressourcen in ein Array
        private object[,] result; // erstelltes Array, kann zurück gegeben werden
        /// <summary>
        /// Holds the current interval while walking: [0] is its start day, [1] is its end day.
        /// </summary>
        private double[] _time; //temporäres Array für die Zeiten
        /// <summary>
        /// One row per phase, in the order Entwurf, Fertigung, Kauf, Nutzung, Nachnutzung. Column 0
        /// is the start day, column 1 is the end day.
        /// </summary>
        private double[,] _lebenszyklusphasen; //Array für die Anfangszeitpunkte und Endzeitpunkte

        #endregion

        #region Konstruktor

        public Ressourcen(IModel model)
        {
            _model = model;
            // Helpers for phase durations (Lebenszyklusphase) and activity repetition counts
            // (Aktivitaet).
            _lzp = new Lebenszyklusphase(_model);
            _akt = new Aktivitaet(_model);
            _arrList = new ArrayList();
            _arrListID = new ArrayList();
            _arrListStart = new ArrayList();
            _arrListEnd = new ArrayList();
            _arrListAmount = new ArrayList();
            _time = new double[2];
            _lebenszyklusphasen = new double[5, 2];
        }

        #endregion

        #region get-Methoden

        /// <summary>
        /// ruft die Methode zum suchen der Ressourcen auf
        /// setzt das Array zurück
        /// gibt das Array mit Ressourcen und ID raus
        /// </summary>
        /// <param name="leistungID">ID der Leistung, von der die Ressourcen gesucht werden sollen</param>
        /// <returns>Array</returns>
        public object[,] getRessourcen(int leistungID)
        {
            _arrList.Clear();
            _arrListID.Clear();
            _arrListStart.Clear();
            _arrListEnd.Clear();
            _arrListAmount.Clear();
            // erstelleDauer must run before sucheRessourcen, because the phase start days read
            // during the walk come from _lebenszyklusphasen.
            erstelleDauer(leistungID);
            sucheRessourcen(leistungID);
            fuelleResultat(_arrList, _arrListID, _arrListStart, _arrListEnd, _arrListAmount);
            return result;
        }

        /// <summary>
        /// The returned list is the internal _arrListID itself. Any later call on this instance
        /// clears and refills it, so copy it if it must be kept. The same applies to the two
        /// methods below.
        /// </summary>
        public ArrayList getRessourcen(int leistungID, string lebenszyklusphase)
        {
            _arrListID.Clear();
            sucheRessourcen(leistungID, lebenszyklusphase);
            return _arrListID;
        }

        public ArrayList getRessourcenByAktivitaet(int aktID)
        {
            _arrListID.Clear();
            sucheRessourcenByAktivitaet(aktID);
            return _arrListID;
        }

        public ArrayList getRessourcenByIntervall(int intervallID)
        {
            _arrListID.Clear();
            sucheRessourcenByIntervall(intervallID);
            return _arrListID;
        }



        /// <summary>
        /// holt das Elternobjekt vom Kind, wo nur Ressourcen raus kommen
        /// </summary>
        /// <param name="kostenstelleID">ID der Kostenstelle, deren Ressource gesucht wird</param>
        /// <returns>Array</returns>
        public object[] getRessourceByKostenstelle(int kostenstelleID)
        {
            object[] result = new object[2];
            // Takes the parent of the Kostenstelle. The result is { occurrence, ID } only if that
            // parent is a Ressource; otherwise it is null.
            IObjectOccurrence ressource = (_model.FindObjectOccurrenceAll(kostenstelleID)).ParentOccurrence;
            if ((ressource.ContextRule).ToString() == "Ressource")
            {
                result[0] = ressource;
                result[1] = ressource.ID;
                return result;
            }
            return null;
        }

        #endregion


        #region Suchen-Methoden

        /// <summary>
        /// sucht rekuriv nach Ressourcen ab der Leistungsebene 0
        /// holt sich aus dem model die Enummeration, wo die Kinder der Leistung 0 nach Lebenszyklusphase, Aktivität, Ressoure sucht
        /// erstellt ein temporäres Array mit Start- und Endpunkt, gibt den Endpunkt als Anfangspunkt beim nächsten Durchlauf vor
        /// setzt bei Lebenszyklusphase die Anfangs- und Endpunkt, geht dann zu den Kindern, setzt dort den Endpunkt, sucht die Kinder der Kinder raus und legt diese dann ordentlich in die ArrayList ab
        /// ruft bei vorhanden sein eines Occurrence.Typs vom Typ Leistung, sich erneut auf
        /// </summary>
        /// <param name="leistungID">repräsentiert die Leistungsid, wo das Programm anfangen soll zu suchen</param>
        private void sucheRessourcen(int leistungID)
        {
            // Each call, including each recursive call, starts its interval at day 0. The real
            // start is set when a phase is entered.
            _time[0] = 0;
            _time[1] = 0;
            IEnumerator<IObjectOccurrence> enm = _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences.GetEnumerator();
            while (enm.MoveNext())
            {
                if ((enm.Current.ContextRule).ToString() == "Lebenszyklusphase")
                {
                    // Phase start days come from the table built for the top-level Leistung only,
                    // so nested Leistungen reuse the same phase offsets. An unknown phase name
                    // gives -1.
                    _time[0] = setzeAnfangszeitpunkt(enm.Current.ToString());
                    _time[1] = _time[0];

                    IEnumerator<IObjectOccurrence> enmLzp = enm.Current.ChildOccurrences.GetEnumerator();
                    while (enmLzp.MoveNext())
                    {
                        // The children of a phase are laid end to end: each child starts where the
                        // previous one ended. Example: phase start 100, child durations 30 and 60
                        // give the intervals 100–130 and 130–190.
                        _time[0] = _time[1];
                        _time[1] += dauerInTagen(enmLzp.Current.ID);

                        IEnumerator<IObjectOccurrence> enmKinder = enmLzp.Current.ChildOccurrences.GetEnumerator();
                        while (enmKinder.MoveNext())
                        {
                            if ((enmKinder.Current.ContextRule).ToString() == "Aktivität")
                            {
                                // Resources under an Aktivität get their Menge multiplied by its
                                // repetition count. Example: Menge 4 with 3 repetitions gives 12.
                                // Resources placed directly under the phase child are not
                                // multiplied.
                                double wdh = _akt.getWiederholung(enmKinder.Current.ID);

                                IEnumerator<IObjectOccurrence> enmAKT = enmKinder.Current.ChildOccurrences.GetEnumerator();
                                while (enmAKT.MoveNext())
                                {
                                    if ((enmAKT.Current.ContextRule).ToString() == "Ressource")
                                    {
                                        _arrList.Add(enmAKT.Current);
                                        _arrListID.Add(enmAKT.Current.ID);
                                        // All five lists get exactly one entry per resource, so
                                        // row i stays aligned across them for fuelleResultat.
                                        _arrListStart.Add(_time[0]);
                                        _arrListEnd.Add(_time[1]);
                                        _arrListAmount.Add((getMenge(enmAKT.Current.ID)) * wdh);
                                    }
                                }
                            }
                            else if ((enmKinder.Current.ContextRule).ToString() == "Ressource")
                            {
                                _arrList.Add(enmKinder.Current);
                                _arrListID.Add(enmKinder.Current.ID);
                                _arrListStart.Add(_time[0]);
                                _arrListEnd.Add(_time[1]);
                                _arrListAmount.Add(getMenge(enmKinder.Current.ID));
                            }
                        }
                    }
                }
                else if ((enm.Current.ContextRule).ToString() == "Leistung")
                {
                    // Nested Leistungen append to the same lists. Their resources use the phase
                    // offsets of the top-level Leistung.
                    sucheRessourcen(enm.Current.DefiningOccurrence.ID);
                }
            }
        }

        private void sucheRessourcen(int leistungID, string lebenszyklusphase)
        {
            IEnumerator<IObjectOccurrence> enm = _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences.GetEnumerator();
            while (enm.MoveNext())
            {
                if ((enm.Current.ContextRule).ToString() == "Lebenszyklusphase" && (enm.Current.ToString()).Equals(lebenszyklusphase))
                {
                    IEnumerator<IObjectOccurrence> enmLzp = enm.Current.ChildOccurrences.GetEnumerator();
                    while (enmLzp.MoveNext())
                    {
                        IEnumerator<IObjectOccurrence> enmKinder = enmLzp.Current.ChildOccurrences.GetEnumerator();
                        while (enmKinder.MoveNext())
                        {
                            if ((enmKinder.Current.ContextRule).ToString() == "Aktivität")
                            {
                                _akt.getWiederholung(enmKinder.Current.ID);

                                IEnumerator<IObjectOccurrence> enmAKT = enmKinder.Current.ChildOccurrences.GetEnumerator();
                                while (enmAKT.MoveNext())
                                {
                                    if ((enmAKT.Current.ContextRule).ToString() == "Ressource")
                                    {
                                        _arrListID.Add(enmAKT.Current.ID);
                                    }
                                }
                            }
                            else if ((enmKinder.Current.ContextRule).ToString() == "Ressource")
                            {
                                _arrListID.Add(enmKinder.Current.ID);
                            }
                        }
                    }
                }
                else if ((enm.Current.ContextRule).ToString() == "Leistung")
                {
                    sucheRessourcen(enm.Current.DefiningOccurrence.ID, lebenszyklusphase);
                }
            }
        }

        private void sucheRessourcenByAktivitaet(int aktID)
        {
            // Only direct children of the activity are checked, with no further nesting.
            IEnumerator<IObjectOccurrence> enm = _model.FindObjectOccurrenceAll(aktID).ChildOccurrences.GetEnumerator();
            while (enm.MoveNext())
            {
                if ((enm.Current.ContextRule).ToString() == "Ressource")
                {
                    _arrListID.Add(enm.Current.ID);
                }
            }
        }

        private void sucheRessourcenByIntervall(int intervallID)
        {
            IEnumerator<IObjectOccurrence> enm = _model.FindObjectOccurrenceAll(intervallID).ChildOccurrences.GetEnumerator();
            while (enm.MoveNext())
            {
                // An interval may contain resources directly or below an Aktivität. Both kinds are
                // collected, one level deep each.
                if ((enm.Current.ContextRule).ToString() == "Aktivität")
                {
                    IEnumerator<IObjectOccurrence> enmAKT = enm.Current.ChildOccurrences.GetEnumerator();
                    while (enmAKT.MoveNext())
                    {
                            if ((enmAKT.Current.ContextRule).ToString() == "Ressource")
                            {
                                _arrListID.Add(enmAKT.Current.ID);
                            }
                    }
                }
                else if ((enm.Current.ContextRule).ToString() == "Ressource")
                {
                    _arrListID.Add(enm.Current.ID);
                }
            }
        }

        #endregion

        /// <summary>
        /// sucht die Menge raus und gibt sie zurück
        /// </summary>
        /// <param name="ressourceID">id der Ressource wo gesucht wird</param>
        /// <returns>die Menge</returns>
        private double getMenge(int ressourceID)
        {
            double menge = 0;
            // Only the first Menge attribute is used. If the value is missing or cannot be parsed,
            // the result is 0, because TryParse sets menge to 0 on failure.
            IEnumerator<IAttribute> enmMenge = (_model.FindObjectOccurrenceAll(ressourceID)).Attributes.GetEnumerator();
            while (enmMenge.MoveNext())
            {
                if ((enmMenge.Current.AttributeType).ToString() == "Menge")
                {
                    double.TryParse(enmMenge.Current.Value, out menge);
                    return menge;
                }
            }
            return menge;
        }

        /// <summary>
        /// Cost per unit = sum of all surcharge attributes on this occurrence + sum of all base
        /// cost attributes on its defining occurrence. Example: surcharge 2.5 + base 10 = 12.5.
        /// Values that cannot be parsed count as 0.
        /// </summary>
        public double getKostenProME(int ressourceID)
        {
            double result = 0;
            IObjectOccurrence ressource = _model.FindObjectOccurrenceAll(ressourceID);
            IEnumerator<IAttribute> enmKostenAUF = ressource.Attributes.GetEnumerator();
            while (enmKostenAUF.MoveNext())
            {
                if ((enmKostenAUF.Current.AttributeType).ToString() == "Kosten pro ME Aufschlag")
                {
                    double druck = 0;
                    double.TryParse(enmKostenAUF.Current.Value, out druck);
                    result = result + druck;
                }
            }

            IEnumerator<IAttribute> enmKosten = ressource.DefiningOccurrence.Attributes.GetEnumerator();
            while (enmKosten.MoveNext())
            {
                if ((enmKosten.Current.AttributeType).ToString() == "Kosten pro ME")
                {
                    double druck = 0;
                    double.TryParse(enmKosten.Current.Value, out druck);
                    result = result + druck;
                }
            }
            return result;
        }

        /// <summary>
        /// fügt die ArrayLists dem objekt result zu und gibt der zeile das passende array mit werten raus
        /// </summary>
        /// <param name="objectOccurrence">Arraylist</param>
        /// <param name="id">Arraylist</param>
        /// <param name="start">Arraylist</param>
        /// <param name="end">Arraylist</param>
        /// <param name="amount">Arraylist</param>
        private void fuelleResultat(ArrayList objectOccurrence, ArrayList id, ArrayList start, ArrayList end, ArrayList amount)
        {
            // Columns: 0 occurrence, 1 ID, 2 start day, 3 end day, 4 amount. With no resources,
            // the array has 0 rows.
            result = new object[objectOccurrence.Count, 5];
            for (int i = 0; i < result.GetLength(0); i++)
            {
                result[i, 0] = objectOccurrence[i];
                result[i, 1] = id[i];
                result[i, 2] = start[i];
                result[i, 3] = end[i];
                result[i, 4] = amount[i];
            }
        }


        #region Zeitpunkte erstellen

        /// <summary>
        /// setzt den Anfangszeitpunkt auf den Endpunkt des Parents
        /// </summary>
        /// <param name="lebenszyklusphase">wird benötigt, um den Lebenszyklus</param>
        /// <returns></returns>
        private double setzeAnfangszeitpunkt(string lebenszyklusphase)
        {
            // The names must match erstelleDauer's list exactly. Any other name returns -1, which
            // then becomes the start day.
            switch (lebenszyklusphase)
            {
                case "Entwurf":
                    return _lebenszyklusphasen[0, 0];

                case "Fertigung":
                    return _lebenszyklusphasen[1, 0];

                case "Kauf":
                    return _lebenszyklusphasen[2, 0];

                case "Nutzung":
                    return _lebenszyklusphasen[3, 0];

                case "Nachnutzung":
                    return _lebenszyklusphasen[4, 0];
            }
            return -1;
        }

        /// <summary>
        /// holt die Zeit aus den Attributen, runden auf die volle Zahl und gibt tage zurück
        /// </summary>
        /// <param name="id">ID der Aktivität, woraus die Attribute gesucht werden</param>
        /// <returns></returns>
        private int dauerInTagen(int id)
        {
            // Duration is in days: years count as 360 days, months as 30, and any other or missing
            // unit counts as 1 (days).
            int regelmäßgkeit = 1;
            double dauer = 0;
            IEnumerator<IAttribute> enm = (_model.FindObjectOccurrenceAll(id)).Attributes.GetEnumerator();
            while (enm.MoveNext())
            {
                if ((enm.Current.AttributeType).ToString() == "Dauer")
                {
                    // If several Dauer attributes exist, the last one wins. A value that cannot be
                    // parsed gives 0, so the child takes no time.
                    double.TryParse(enm.Current.Value, out dauer);
                }
                else if ((enm.Current.AttributeType).ToString() == "Regelmäßigkeit")
                {
                    //falls die Regelmäßgkeit auf Jahr steht, wird regelmäßigkeit verändert, falls der String nicht codiert ist, wird sofort die nächste while-Schleife ausgeführt
                    switch (enm.Current.Value.ToString())
                    {
                        case "Jahr":
                            regelmäßgkeit = 360;
                            break;

                        case "Jahre":
                            regelmäßgkeit = 360;
                            break;

                        case "Monat":
                            regelmäßgkeit = 30;
                            break;

                        case "Monate":
                            regelmäßgkeit = 30;
                            break;
                    }
                }
            }
            // Fractions are rounded up to a whole day. Example: 0.25 Monat = 7.5 → 8 days; 1.5
            // Monate = 45 days with no rounding.
            if (((dauer * Convert.ToDouble(regelmäßgkeit)) % 1) > 0)
            {
                return Convert.ToInt32(Math.Ceiling(dauer * regelmäßgkeit));
            }
            return Convert.ToInt32(dauer * regelmäßgkeit);
        }



        /// <summary>
        /// erstellt die Dauer der Kinder bei Leistungsebene 0
        /// erstellt somit die Startzeitpunkte der Kinder von Leistung, 0 ist der Startzeitpunkt vom Entwurf
        /// erstellt die Anfangs- und Endzeitpunkte der Kinder von Leistungsebenen, jenachdem wie der Lebenszyklus aussieht
        /// </summary>
        /// <param name="leistungID">ID der Leistung, von der Kinder-Lebenszyklusphasen die Dauer gesucht werden soll</param>
        private void erstelleDauer(int leistungID)
        {
            double anfangszeitpunkt = 0;
            // The phases follow each other in this fixed order. Each one starts where the previous
            // one ended, and the first starts at day 0.
            string[] lebenszyklusPhasen = new string[5] { "Entwurf", "Fertigung", "Kauf", "Nutzung", "Nachnutzung" };
            for (int i = 0; i < 5; i++)
            {
                _lebenszyklusphasen[i, 0] = anfangszeitpunkt;
                // Example: durations 10 and 20 for the first two phases give the rows [0, 10] and
                // [10, 30].
                anfangszeitpunkt += _lzp.getDauer(leistungID, lebenszyklusPhasen[i]);
                _lebenszyklusphasen[i, 1] = anfangszeitpunkt;
            }
        }

        #endregion
    }
}
