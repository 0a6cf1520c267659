using System;
using System.Collections.Generic;
using System.Linq;
using RemoteObjects.ObjectTree.Model;
using System.Collections;

namespace CalculatingTool.BaseClasses
{
    /// <summary>
    /// stellt alle OrgaEinheiten als Ergebnis zur Verfügung
    /// </summary>
    class OrgaEinheiten
    {
        #region Attribute

        /// <summary>
        /// Used to look up the Leistung occurrence by ID at the start of each search.
        /// </summary>
        private IModel _model; //holt das model um aus der Enummeration raus zugehen
        private ArrayList _arrList; //speichert alle OrgaEinheiten in einem Array
        private ArrayList _arrListID; //speichert alle IDs der OrgaEinheiten in ein Array
        private object[,] result; // erstelltes Array, kann zurück gegeben werden

        #endregion

        #region Konstruktor

        public OrgaEinheiten(IModel model)
        {
            _model = model;
            _arrList = new ArrayList();
            _arrListID = new ArrayList();
        }

        #endregion

        /// <summary>
        /// ruft die Methode zum suchen der OrgaEinheiten auf
        /// setzt das Array zurück
        /// gibt das Array mit OrgaEinheiten und ID raus
        /// </summary>
        /// <param name="leistungID">ID der Leistung, von der die OrgaEinheiten gesucht werden sollen</param>
        /// <returns>Array</returns>
        public object[,] getOrgaEinheiten(int leistungID)
        {
            // The lists are instance fields, so clear them first; otherwise a second call would
            // also return the units found by the previous call.
            _arrList.Clear();
            _arrListID.Clear();
            sucheOrgaEinheiten(leistungID);
            // The result is rebuilt on every call, so an earlier returned array is not changed by
            // a later call.
            fuelleResultat(_arrList, _arrListID);
            return result;
        }

        /// <summary>
        /// Same as the overload above, but only phases whose displayed name equals
        /// lebenszyklusphase are searched.
        /// </summary>
        public object[,] getOrgaEinheiten(int leistungID, string lebenszyklusphase)
        {
            _arrList.Clear();
            _arrListID.Clear();
            sucheOrgaEinheiten(leistungID, lebenszyklusphase);
            fuelleResultat(_arrList, _arrListID);
            return result;
        }

        /// <summary>
        /// sucht rekursive von Leistungsebene 0 alle OrgaEinheiten aus
        /// holt sich die Enummeration
        /// sucht nach dem ObjektTyP -> Leistung
        /// sucht die Kinder und danach die Kinder von Leistung -> es kommen nur Lebenszyklusphasen raus
        /// sucht die Kinder und danach die Kinder von Lebenszyklusphase
        ///     filtert nach Organisationseinheit, fügt sie der ArrayList ein
        ///     filtert nach Aktivität, sucht und filtert danach nach Organisationseinheit und fügt sie der ArrayList ein
        /// ruft andernfalls bei vorhandensein von einem Objekttyp Leistung die Methode neu auf
        /// </summary>
        /// <param name="leistungID"></param>
        private void sucheOrgaEinheiten(int leistungID)
        {
            // Only direct children of the Leistung are checked: phases are searched, nested
            // Leistungen are followed, and other types are ignored.
            IEnumerator<IObjectOccurrence> enm = _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences.GetEnumerator();
            while (enm.MoveNext())
            {
                // Path: phase → phase child → Organisationseinheit. Units are also taken from one
                // level deeper, below an Aktivität.
                if ((enm.Current.ContextRule).ToString() == "Lebenszyklusphase")
                {
                    IEnumerator<IObjectOccurrence> enmLzp = enm.Current.ChildOccurrences.GetEnumerator();
                    while (enmLzp.MoveNext())
                    {
                        IEnumerator<IObjectOccurrence> enmKinder = enmLzp.Current.ChildOccurrences.GetEnumerator();
                        while (enmKinder.MoveNext())
                        {
                            if ((enmKinder.Current.ContextRule).ToString() == "Organisationseinheit")
                            {
                                // No duplicate check. A unit that occurs under several activities
                                // or phases is added once per occurrence, with its ID repeated.
                                _arrList.Add(enmKinder.Current);
                                _arrListID.Add(enmKinder.Current.ID);
                            }
                            else if ((enmKinder.Current.ContextRule).ToString() == "Aktivität")
                            {
                                IEnumerator<IObjectOccurrence> enmAKT = enmKinder.Current.ChildOccurrences.GetEnumerator();
                                while (enmAKT.MoveNext())
                                {
                                    if ((enmAKT.Current.ContextRule).ToString() == "Organisationseinheit")
                                    {
                                        _arrList.Add(enmAKT.Current);
                                        _arrListID.Add(enmAKT.Current.ID);
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((enm.Current.ContextRule).ToString() == "Leistung")
                {
                    // Recurse into the defining occurrence of the nested Leistung, so its units
                    // are appended to the same lists after those found so far.
                    sucheOrgaEinheiten(enm.Current.DefiningOccurrence.ID);
                }
            }
        }

        private void sucheOrgaEinheiten(int leistungID, string lebenszyklusphase)
        {
            IEnumerator<IObjectOccurrence> enm = _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences.GetEnumerator();
            while (enm.MoveNext())
            {
                // The name match is exact and case-sensitive. An unknown phase name gives an empty
                // result instead of an error.
                if ((enm.Current.ContextRule).ToString() == "Lebenszyklusphase" && (enm.Current.ToString()).Equals(lebenszyklusphase))
                {
                    IEnumerator<IObjectOccurrence> enmLzp = enm.Current.ChildOccurrences.GetEnumerator();
                    while (enmLzp.MoveNext())
                    {
                        IEnumerator<IObjectOccurrence> enmKinder = enmLzp.Current.ChildOccurrences.GetEnumerator();
                        while (enmKinder.MoveNext())
                        {
                            if ((enmKinder.Current.ContextRule).ToString() == "Organisationseinheit")
                            {
                                _arrList.Add(enmKinder.Current);
                                _arrListID.Add(enmKinder.Current.ID);
                            }
                            else if ((enmKinder.Current.ContextRule).ToString() == "Aktivität")
                            {
                                IEnumerator<IObjectOccurrence> enmAKT = enmKinder.Current.ChildOccurrences.GetEnumerator();
                                while (enmAKT.MoveNext())
                                {
                                    if ((enmAKT.Current.ContextRule).ToString() == "Organisationseinheit")
                                    {
                                        _arrList.Add(enmAKT.Current);
                                        _arrListID.Add(enmAKT.Current.ID);
                                    }
                                }
                            }
                        }
                    }
                }
                else if ((enm.Current.ContextRule).ToString() == "Leistung")
                {
                    // The phase filter is passed down, so nested Leistungen are also limited to
                    // the same phase.
                    sucheOrgaEinheiten(enm.Current.DefiningOccurrence.ID, lebenszyklusphase);
                }
            }
        }

        /// <summary>
        /// das Array muss manuell Gefüllt werden, da es mit der ArrayList nachher Probleme mit findObjectOccurrenceAll gibt
        /// die ArrayListen werden dem Array als Wert zugewiesen
        /// result wird damit mit Werten gefüllt
        /// </summary>
        /// <param name="objectOccurrence">temporäre ArrayList der Occurrence</param>
        /// <param name="id">temporäre ArrayList der IDs</param>
        private void fuelleResultat(ArrayList objectOccurrence, ArrayList id)
        {
            // Row i holds the occurrence in column 0 and its ID in column 1. Both lists are filled
            // together, so they have the same length. If nothing is found, the array is 0×2, not
            // null.
            result = new object[objectOccurrence.Count, 2];
            for (int i = 0; i < result.GetLength(0); i++)
            {
                result[i, 0] = objectOccurrence[i];
                result[i, 1] = id[i];
            }
        }
    }
}
