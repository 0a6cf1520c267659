/*
 * Collects Stelle occurrences reachable from a model node and attaches timing and hour figures to
 * them. getStellen(int) first builds a phase timeline with erstelleDauer. It then walks the
 * Leistung tree in sucheStellen, appending to five parallel lists that fuelleResultat turns into a
 * five-column table. The other lookups clear _arrListID and return that same list, so the next
 * lookup empties and refills a list a caller still holds. Child Leistungen are searched
 * recursively using the timeline of the top Leistung.
 */
using System;
using System.Collections;
using System.Linq;
using RemoteObjects.ObjectTree.Model;

namespace CalculatingTool.BaseClasses
{
    class Stelle
    {
        IModel _model;
        Lebenszyklusphase _lzp;
        Aktivitaet _akt;

        /// <summary>
        /// Parallel lists: index i in each describes the same found entry (occurrence, ID, start
        /// day, end day, hours), so they must always be appended together. A Stelle reached through
        /// several paths appears once per path.
        /// </summary>
        ArrayList _arrList, _arrListID, _arrListStart, _arrListEnd, _arrListAmount;
        /// <summary>
        /// Table built by the last getStellen(int) call; each call replaces it.
        /// </summary>
        object[,] result;
        /// <summary>
        /// _time[0] and _time[1] hold the start and end day of the interval currently walked in
        /// sucheStellen.
        /// </summary>
        private double[] _time;
        /// <summary>
        /// One row per phase in the order Entwurf, Fertigung, Kauf, Nutzung, Nachnutzung; column 0
        /// is the cumulative start day, column 1 the end day.
        /// </summary>
        private double[,] _lebenszyklusphasen;

        public Stelle(IModel model)
        {
            _model = model;
            _lzp = new Lebenszyklusphase(_model);
            _akt = new Aktivitaet(_model);
            
            _arrList = new ArrayList();
            _arrListID = new ArrayList();
            _arrListStart = new ArrayList();
            _arrListEnd = new ArrayList();
            _arrListAmount = new ArrayList();

            _time = new double[2] ;
            _lebenszyklusphasen = new double[5, 2];
        }

        /// <summary>
        /// Returns rows of {occurrence, ID, start, end, hours}. The clears are needed because
        /// sucheStellen only appends. erstelleDauer must run before sucheStellen, which reads its
        /// phase start times from _lebenszyklusphasen.
        /// </summary>
        public object[,] getStellen(int leistungID)
        {
            _arrList.Clear();
            _arrListID.Clear();
            _arrListStart.Clear();
            _arrListEnd.Clear();
            _arrListAmount.Clear();
            erstelleDauer(leistungID);
            sucheStellen(leistungID);
            fuelleResultat(_arrList, _arrListID, _arrListStart, _arrListEnd, _arrListAmount);
            return result;
        }

        /// <summary>
        /// Returns IDs only, for the named phase, without timing; the same Stelle ID can appear
        /// several times.
        /// </summary>
        public ArrayList getStellen(int leistungID, String lebenszyklusphase)
        {
            _arrListID.Clear();
            sucheStellen(leistungID, lebenszyklusphase);

            return _arrListID;
        }

        public ArrayList getStellenByIntervall(int intervallID)
        {
            _arrListID.Clear();
            sucheStellenByIntervall(intervallID);

            return _arrListID;
        }

        public ArrayList getStellenByAktivitaet(int aktID)
        {
            _arrListID.Clear();
            sucheStellenByAktivitaet(aktID);

            return _arrListID;
        }

        public ArrayList getStellenByOrgaEinheit(int orgaEinheitID)
        {
            _arrListID.Clear();
            sucheStellenByOrgaEinheit(orgaEinheitID);

            return _arrListID;
        }

        public object[] getStelleByKostenstelle(int kostenstelleID)
        {
            object[] result = new object[2];
            // Looks at the parent of the given occurrence: a Stelle parent gives {occurrence, ID},
            // any other parent gives null.
            IObjectOccurrence stelle = _model.FindObjectOccurrenceAll(kostenstelleID).ParentOccurrence;

            if (stelle.ContextRule.ToString() == "Stelle")
            {
                result[0] = stelle;
                result[1] = stelle.ID;
                return result;
            }

            return null;
        }

        public double getStundenSatzByStelle(int stelleID)
        {
            double result = 0;
            // Reads from the defining occurrence, while getStundenZahlByStelle reads the
            // occurrence found by ID directly. The first Stundensatz attribute wins. A missing
            // attribute gives 0, and so does an unparsable value, since TryParse sets its out
            // value to 0 on failure.
            IObjectOccurrence objOcc = _model.FindObjectOccurrenceAll(stelleID).DefiningOccurrence;
            foreach (IAttribute attr in objOcc.Attributes)
            {
                if (attr.AttributeType.ToString() == "Stundensatz")
                {
                    Double.TryParse(attr.Value, out result);
                    return result;
                }
            }
            return result;
        }

        private void sucheStellen(int leistungID)
        {
            // Children of the Leistung are either phases, walked for Stellen, or nested
            // Leistungen, searched recursively through their defining occurrence; other children
            // are ignored.
            foreach (IObjectOccurrence objOcc in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                if (objOcc.ContextRule.ToString() == "Lebenszyklusphase")
                {
                    // Phase start comes from the timeline; an unknown phase name yields -1 as the
                    // start day.
                    _time[0] = setzeAnfangszeitpunkt(objOcc.ToString());
                    _time[1] = _time[0];
                    // Children of a phase get back-to-back windows: with a phase start of 10 and
                    // durations of 5 and 8, the windows are 10 to 15 and 15 to 23.
                    foreach (IObjectOccurrence childObjOcc in objOcc.ChildOccurrences)
                    {
                        _time[0] = _time[1];
                        _time[1] += dauerInTagen(childObjOcc.ID);
                        foreach (IObjectOccurrence childObjOcc1 in childObjOcc.ChildOccurrences)
                        {
                            // Stellen directly under an Organisationseinheit count their
                            // Stundenzahl once.
                            if (childObjOcc1.ContextRule.ToString() == "Organisationseinheit")
                            {
                                foreach (IObjectOccurrence stelle in childObjOcc1.ChildOccurrences)
                                {
                                    _arrList.Add(stelle);
                                    _arrListID.Add(stelle.ID);
                                    _arrListStart.Add(_time[0]);     // genauer Start
                                    _arrListEnd.Add(_time[1]);           // genaues Ende
                                    _arrListAmount.Add(getStundenZahlByStelle(stelle.ID));
                                }
                            }
                            else if (childObjOcc1.ContextRule.ToString() == "Aktivität")
                            {
                                // Hours of Stellen under an activity are scaled by its repetition
                                // value, e.g. Stundenzahl 4 with Wiederholung 3 gives 12.
                                double real = _akt.getWiederholung(childObjOcc1.ID);
                                foreach (IObjectOccurrence childObjOcc2 in childObjOcc1.ChildOccurrences)
                                {
                                    if (childObjOcc2.ContextRule.ToString() == "Organisationseinheit")
                                    {
                                        foreach (IObjectOccurrence stelle in childObjOcc2.ChildOccurrences)
                                        {
                                            _arrList.Add(stelle);
                                            _arrListID.Add(stelle.ID);
                                            _arrListStart.Add(_time[0]);     // genauer Start
                                            _arrListEnd.Add(_time[1]);         // genauer Ende
                                            _arrListAmount.Add(getStundenZahlByStelle(stelle.ID) * real);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (objOcc.ContextRule.ToString() == "Leistung")
                {
                    // The nested search reads the phase starts computed for the top Leistung,
                    // since erstelleDauer is not rerun here.
                    sucheStellen(objOcc.DefiningOccurrence.ID);
                }
            }
        }

        private void sucheStellen(int leistungID, String lebenszyklusphase)
        {
            foreach (IObjectOccurrence objOcc in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                // A match needs both the context rule and the occurrence's text to equal the phase
                // name.
                if (objOcc.ContextRule.ToString() == "Lebenszyklusphase" && (objOcc.ToString() == lebenszyklusphase))
                {
                    foreach (IObjectOccurrence childObjOcc in objOcc.ChildOccurrences)
                    {
                        foreach (IObjectOccurrence childObjOcc1 in childObjOcc.ChildOccurrences)
                        {
                            if (childObjOcc1.ContextRule.ToString() == "Organisationseinheit")
                            {
                                foreach (IObjectOccurrence stelle in childObjOcc1.ChildOccurrences)
                                {
                                    _arrListID.Add(stelle.ID);
                                }
                            }
                            else if (childObjOcc1.ContextRule.ToString() == "Aktivität")
                            {
                                _akt.getWiederholung(childObjOcc1.ID);
                                foreach (IObjectOccurrence childObjOcc2 in childObjOcc1.ChildOccurrences)
                                {
                                    if (childObjOcc2.ContextRule.ToString() == "Organisationseinheit")
                                    {
                                        foreach (IObjectOccurrence stelle in childObjOcc2.ChildOccurrences)
                                        {
                                            _arrListID.Add(stelle.ID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (objOcc.ContextRule.ToString() == "Leistung")
                {
                    sucheStellen(objOcc.DefiningOccurrence.ID, lebenszyklusphase);
                }
            }
        }

        private void sucheStellenByOrgaEinheit(int orgaEinheitID)
        {
            // Only direct children with context rule Stelle are taken.
            foreach (IObjectOccurrence objOcc in _model.FindObjectOccurrenceAll(orgaEinheitID).ChildOccurrences)
            {
                if (objOcc.ContextRule.ToString() == "Stelle")
                {
                    _arrListID.Add(objOcc.ID);
                }
            }
        }

        private void sucheStellenByIntervall(int intervallID)
        {
            // Stellen are taken either directly below an Organisationseinheit or one level deeper,
            // below an Organisationseinheit inside an activity; deeper nesting is not visited.
            foreach (IObjectOccurrence childObjOcc1 in _model.FindObjectOccurrenceAll(intervallID).ChildOccurrences)
            {
                if (childObjOcc1.ContextRule.ToString() == "Organisationseinheit")
                {
                    foreach (IObjectOccurrence stelle in childObjOcc1.ChildOccurrences)
                    {
                        _arrListID.Add(stelle.ID);
                    }
                }
                else if (childObjOcc1.ContextRule.ToString() == "Aktivität")
                {
                    foreach (IObjectOccurrence childObjOcc2 in childObjOcc1.ChildOccurrences)
                    {
                        if (childObjOcc2.ContextRule.ToString() == "Organisationseinheit")
                        {
                            foreach (IObjectOccurrence stelle in childObjOcc2.ChildOccurrences)
                            {
                                _arrListID.Add(stelle.ID);
                            }
                        }
                    }
                }
            }
        }

        private void sucheStellenByAktivitaet(int aktID)
        {
            // Only Organisationseinheit children are searched, one level down, and every child of
            // those is added.
            foreach (IObjectOccurrence objOcc1 in _model.FindObjectOccurrenceAll(aktID).ChildOccurrences)
            {
                if (objOcc1.ContextRule.ToString() == "Organisationseinheit")
                {
                    foreach (IObjectOccurrence stelle in objOcc1.ChildOccurrences)
                    {
                        _arrListID.Add(stelle.ID);
                    }
                }
            }
        }

        private double getStundenZahlByStelle(int stelleID)
        {
            // Returns the first Stundenzahl attribute parsed as a double, or 0 when it is absent
            // or unparsable.
            foreach (IAttribute attr in _model.FindObjectOccurrenceAll(stelleID).Attributes)
            {
                if (attr.AttributeType.ToString() == "Stundenzahl")
                {
                    double result = 0;
                    Double.TryParse(attr.Value, out result);
                    return result;
                }
            }
            return 0;
        }

        private void fuelleResultat(ArrayList objectOccurrence, ArrayList id, ArrayList start, ArrayList end, ArrayList amount)
        {
            // Row count comes from the first list; the other lists must hold at least as many
            // entries. No entries gives an empty 0-by-5 table.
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

        private double setzeAnfangszeitpunkt(String lebenszyklusphase)
        {
            // Names outside the five phases return -1.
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

        private int dauerInTagen(int id)
        {
            // Without a Regelmäßigkeit attribute, or with any other unit, the factor stays 1, so
            // Dauer is taken as days. Attribute order does not matter because the product is
            // formed after the loop; 2 Jahre becomes 720 days.
            int regelmaessigkeit = 1;
            double dauer = 0;
            foreach (IAttribute attr in _model.FindObjectOccurrenceAll(id).Attributes)
            {
                if (attr.AttributeType.ToString() == "Dauer")
                    Double.TryParse(attr.Value, out dauer);
                else if (attr.AttributeType.ToString() == "Regelmäßigkeit")
                {
                    switch (attr.Value.ToString())
                    {
                        case "Jahr":
                        case "Jahre":
                            regelmaessigkeit = 360;
                            break;
                        case "Monat":
                        case "Monate":
                            regelmaessigkeit = 30;
                            break;
                    }
                }
            }
            // A fractional result is rounded up to a whole day, as in Ressourcen. For example,
            // 0.25 Monat = 7.5 becomes 8; a whole result such as 1.5 Monate = 45 is left as is.
            return System.Convert.ToInt32(Math.Ceiling(dauer * regelmaessigkeit));
        }

        private void erstelleDauer(int leistungID)
        {
            double temp = 0;
            // The loop chains the phases in this fixed order, so each start is the previous end.
            // With getDauer values of 10 for Entwurf and 20 for Fertigung, they span 0 to 10 and
            // 10 to 30, and Kauf starts at 30.
            String[] lebenszyklusphasen = new String[5] { "Entwurf", "Fertigung", "Kauf", "Nutzung", "Nachnutzung" };
            for (int i = 0; i < 5; i++)
            {
                _lebenszyklusphasen[i, 0] = temp;
                temp += _lzp.getDauer(leistungID, lebenszyklusphasen[i]);
                _lebenszyklusphasen[i, 1] = temp;
            }
        }
    }
}
