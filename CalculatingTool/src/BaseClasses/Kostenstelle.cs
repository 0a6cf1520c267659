/*
 * Finds the cost-centre occurrences that sit under a service occurrence in the model and returns
 * them as a two-column table. getKostenstellen clears two parallel lists and runs the recursive
 * search, which appends each hit's occurrence and its ID at the same index in both lists.
 * fuelleResultat then copies the two lists into a new array stored in result. The search follows
 * fixed-depth child paths, chosen by the children's context-rule names, and recurses into nested
 * "Leistung" children, whose hits go into the same lists. Hits are not de-duplicated, so an
 * occurrence reached by two paths appears twice.
 */
using System;
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree;
using H2Toolset;
using System.Collections;

namespace CalculatingTool.BaseClasses
{
    class Kostenstelle
    {
        private IModel _model;
        /// <summary>
        /// Holds the found occurrences; the entry at each index pairs with the entry at the same
        /// index in _arrListID.
        /// </summary>
        private ArrayList _arrList;
        private ArrayList _arrListID;
        /// <summary>
        /// Replaced with a new array on every getKostenstellen call; the caller receives this array
        /// itself.
        /// </summary>
        object[,] result;

        /// <summary>
        /// Der Konstruktur der Klasse Kostenstelle
        /// </summary>
        /// <param name="model">Das Modell, von dem die Werte berechnet werden sollen</param>
        public Kostenstelle(IModel model)
        {
            _model = model;
            _arrList = new ArrayList();
            _arrListID = new ArrayList();
        }

        /// <summary>
        /// Rekursive Methode um alle Kostenstellen in einer Leistung zu suchen
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, deren Kostenstellen gesucht werden sollen</param>
        /// <returns>Die gefundenen Kostenstellen mit ID und ObjectOccurrence</returns>
        public object[,] getKostenstellen(int leistungID)
        {
            // The lists are fields kept across calls, so without clearing, hits from an earlier
            // service would be added to this result.
            _arrList.Clear();
            _arrListID.Clear();

            sucheKostenstellen(leistungID);

            // This must run after the search has finished, because the array is sized from the
            // final list count.
            fuelleResultat(_arrList, _arrListID);

            return result;
        }

        /// <summary>
        /// Interne Methode um Kostenstellen zu suchen
        /// </summary>
        /// <param name="leistungID">Die Marketingleistung, deren Kostenstellen gesucht werden sollen</param>
        private void sucheKostenstellen(int leistungID)
        {
            // Level one: the direct children of the service. Only "Lebenszyklusphase" and
            // "Leistung" children are followed; all others are skipped.
            IEnumerator<IObjectOccurrence> aC = ((IObjectOccurrence_Data)_model.FindObjectOccurrenceAll(leistungID)).ChildOccurrences.GetEnumerator();

            while (aC.MoveNext())
            {
                if (aC.Current.ContextRule.ToString() == "Lebenszyklusphase")
                {
                    IEnumerator<IObjectOccurrence> bC = aC.Current.ChildOccurrences.GetEnumerator();

                    while (bC.MoveNext())
                    {
                        // Level three: any child of a phase child is examined. Its rule then
                        // decides how many more levels lead to a cost centre:
                        // "Organisationseinheit" needs two more levels, "Ressource" needs one, and
                        // "Aktivität" needs one or two depending on the next rule.
                        IEnumerator<IObjectOccurrence> cC = bC.Current.ChildOccurrences.GetEnumerator();

                        while (cC.MoveNext())
                        {
                            if (cC.Current.ContextRule.ToString() == "Organisationseinheit")
                            {
                                IEnumerator<IObjectOccurrence> dC = cC.Current.ChildOccurrences.GetEnumerator();

                                while (dC.MoveNext())
                                {
                                    IEnumerator<IObjectOccurrence> eC = dC.Current.ChildOccurrences.GetEnumerator();

                                    // Path Lebenszyklusphase > any > Organisationseinheit > any >
                                    // hit, with hits at depth five below the service.
                                    while (eC.MoveNext())
                                    {
                                        // Kostenstelle gefunden
                                        _arrList.Add(eC.Current);
                                        // The ID goes in at the same index as the occurrence added
                                        // just above, which keeps the two lists the same length.
                                        _arrListID.Add(((IInducible)eC.Current).ID);
                                    }
                                }
                            }
                            else if (cC.Current.ContextRule.ToString() == "Aktivität")
                            {
                                IEnumerator<IObjectOccurrence> dC = cC.Current.ChildOccurrences.GetEnumerator();

                                while (dC.MoveNext())
                                {
                                    if (dC.Current.ContextRule.ToString() == "Organisationseinheit")
                                    {
                                        IEnumerator<IObjectOccurrence> eC = dC.Current.ChildOccurrences.GetEnumerator();

                                        while (eC.MoveNext())
                                        {
                                            IEnumerator<IObjectOccurrence> fC = eC.Current.ChildOccurrences.GetEnumerator();

                                            // Path Lebenszyklusphase > any > Aktivität >
                                            // Organisationseinheit > any > hit, the deepest path,
                                            // at depth six.
                                            while (fC.MoveNext())
                                            {
                                                // Kostenst. direkt unter Akivität OE Kostenstelle
                                                _arrList.Add(fC.Current);
                                                _arrListID.Add(((IInducible)fC.Current).ID);
                                            }
                                        }
                                    }
                                    else if (dC.Current.ContextRule.ToString() == "Ressource")
                                    {
                                        IEnumerator<IObjectOccurrence> gC = dC.Current.ChildOccurrences.GetEnumerator();

                                        // Path Lebenszyklusphase > any > Aktivität > Ressource >
                                        // hit.
                                        while (gC.MoveNext())
                                        {
                                            // Kostenstelle gefunden
                                            _arrList.Add(gC.Current);
                                            _arrListID.Add(((IInducible)gC.Current).ID);
                                        }
                                    }
                                }
                            }
                            else if (cC.Current.ContextRule.ToString() == "Ressource")
                            {
                                IEnumerator<IObjectOccurrence> dC = cC.Current.ChildOccurrences.GetEnumerator();

                                // Path Lebenszyklusphase > any > Ressource > hit.
                                while (dC.MoveNext())
                                {
                                    // Kostenstelle gefunden
                                    _arrList.Add(dC.Current);
                                    _arrListID.Add(((IInducible)dC.Current).ID);
                                }
                            }
                        }
                    }
                }
                else if (aC.Current.ContextRule.ToString() == "Leistung")
                {
                    // Recurses with the ID of the child's defining occurrence, not the child's own
                    // ID. The sub-service's hits are appended after those already found.
                    sucheKostenstellen(((IInducible)aC.Current.DefiningOccurrence).ID);
                }
            }
        }

        /// <summary>
        /// Methode um das Resultat mit allen Kostenstellen des Modelles, sowie deren ID zu füllen
        /// </summary>
        /// <param name="objectOccurrence">Die ArrayList mit allen Kostenstellen</param>
        /// <param name="id">Die ArrayList mit den IDs der Kostenstellen</param>
        private void fuelleResultat(ArrayList objectOccurrence, ArrayList id)
        {
            // One row per hit. If nothing was found, the result is a 0×2 array and callers loop
            // zero times.
            result = new object[objectOccurrence.Count, 2];

            for (int r = 0; r < result.GetLength(0); r++)
            {
                result[r, 0] = objectOccurrence[r];
                // Column 1 holds the ID. Kosten.getCosts_Kostenstellen reads this column to look
                // up the resource and position for each cost centre.
                result[r, 1] = id[r];
            }
        }
    }
}
