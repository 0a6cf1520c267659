using System;
using System.Collections;
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Model;

namespace CalculatingTool.BaseClasses
{
    /// <summary>
    /// Liefert die Dauer der Lebenszyklusphasen einer Leistung und ihre Intervalle auf der Zeitachse
    /// der Leistung (in Tagen, Jahr = 360, Monat = 30 Tage). Die Phasen liegen in der Reihenfolge
    /// Entwurf, Fertigung, Kauf, Nutzung, Nachnutzung hintereinander, die Intervalle (Kinder einer
    /// Phase) innerhalb ihrer Phase ebenso. Die Phasen einer Unterleistung beginnen wie in Ressourcen
    /// und Stelle mit der Phase der obersten Leistung.
    /// </summary>
    class Lebenszyklusphase
    {
        #region Attribute

        private static readonly string[] LEBENSZYKLUSPHASEN = new string[5] { "Entwurf", "Fertigung", "Kauf", "Nutzung", "Nachnutzung" };

        private IModel _model; //das Modell der Leistung
        private ArrayList _arrList; //speichert alle Intervalle
        private ArrayList _arrListID; //speichert die IDs der Intervalle
        private ArrayList _arrListStart; //speichert die Startzeitpunkte der Intervalle
        private ArrayList _arrListEnd; //speichert die Endzeitpunkte der Intervalle
        private double[] _anfang; //Startzeitpunkt jeder Phase der obersten Leistung

        #endregion

        #region Konstruktor

        public Lebenszyklusphase(IModel model)
        {
            _model = model;
            _arrList = new ArrayList();
            _arrListID = new ArrayList();
            _arrListStart = new ArrayList();
            _arrListEnd = new ArrayList();
            _anfang = new double[5];
        }

        #endregion

        #region get-Methoden

        /// <summary>
        /// Dauer einer Lebenszyklusphase in Tagen: die Summe der Dauern ihrer Intervalle. Die gleiche
        /// Phase einer Unterleistung beginnt zur selben Zeit, die längste bestimmt die Dauer.
        /// </summary>
        /// <param name="leistungID">ID der Leistung</param>
        /// <param name="lebenszyklusphase">Name der Lebenszyklusphase</param>
        /// <returns>Dauer in Tagen</returns>
        public double getDauer(int leistungID, string lebenszyklusphase)
        {
            double dauer = 0;
            foreach (IObjectOccurrence kind in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                if (kind.ContextRule.ToString() == "Lebenszyklusphase" && kind.ToString() == lebenszyklusphase)
                {
                    double summe = 0;
                    foreach (IObjectOccurrence intervall in kind.ChildOccurrences)
                    {
                        summe += dauerInTagen(intervall.ID);
                    }
                    dauer = Math.Max(dauer, summe);
                }
                else if (kind.ContextRule.ToString() == "Leistung")
                {
                    dauer = Math.Max(dauer, getDauer(kind.DefiningOccurrence.ID, lebenszyklusphase));
                }
            }
            return dauer;
        }

        /// <summary>
        /// Dauer des ganzen Lebenszyklus in Tagen: die Summe der Dauern der fünf Phasen.
        /// </summary>
        public double getDauer(int leistungID)
        {
            double dauer = 0;
            foreach (string phase in LEBENSZYKLUSPHASEN)
            {
                dauer += getDauer(leistungID, phase);
            }
            return dauer;
        }

        /// <summary>
        /// Alle Intervalle der Leistung und ihrer Unterleistungen, eine Zeile je Intervall:
        /// 0 Intervall, 1 ID, 2 Startzeitpunkt, 3 Endzeitpunkt (Tage ab Beginn des Lebenszyklus).
        /// </summary>
        public object[,] getIntervalle(int leistungID)
        {
            _arrList.Clear();
            _arrListID.Clear();
            _arrListStart.Clear();
            _arrListEnd.Clear();
            double anfang = 0;
            for (int i = 0; i < 5; i++)
            {
                _anfang[i] = anfang;
                anfang += getDauer(leistungID, LEBENSZYKLUSPHASEN[i]);
            }
            sucheIntervalle(leistungID);

            object[,] result = new object[_arrList.Count, 4];
            for (int i = 0; i < result.GetLength(0); i++)
            {
                result[i, 0] = _arrList[i];
                result[i, 1] = _arrListID[i];
                result[i, 2] = _arrListStart[i];
                result[i, 3] = _arrListEnd[i];
            }
            return result;
        }

        /// <summary>
        /// Die IDs der Intervalle einer Lebenszyklusphase, mit denen der Unterleistungen.
        /// </summary>
        public ArrayList getIntervalle(int leistungID, string lebenszyklusphase)
        {
            ArrayList result = new ArrayList();
            foreach (IObjectOccurrence kind in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                if (kind.ContextRule.ToString() == "Lebenszyklusphase" && kind.ToString() == lebenszyklusphase)
                {
                    foreach (IObjectOccurrence intervall in kind.ChildOccurrences)
                    {
                        result.Add(intervall.ID);
                    }
                }
                else if (kind.ContextRule.ToString() == "Leistung")
                {
                    result.AddRange(getIntervalle(kind.DefiningOccurrence.ID, lebenszyklusphase));
                }
            }
            return result;
        }

        #endregion

        #region Suchen-Methoden

        /// <summary>
        /// Legt die Intervalle jeder Phase ab dem Anfang der Phase hintereinander ab.
        /// </summary>
        private void sucheIntervalle(int leistungID)
        {
            foreach (IObjectOccurrence kind in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                if (kind.ContextRule.ToString() == "Lebenszyklusphase")
                {
                    int phase = Array.IndexOf(LEBENSZYKLUSPHASEN, kind.ToString());
                    if (phase < 0) continue;
                    double ende = _anfang[phase];
                    foreach (IObjectOccurrence intervall in kind.ChildOccurrences)
                    {
                        _arrList.Add(intervall);
                        _arrListID.Add(intervall.ID);
                        _arrListStart.Add(ende);
                        ende += dauerInTagen(intervall.ID);
                        _arrListEnd.Add(ende);
                    }
                }
                else if (kind.ContextRule.ToString() == "Leistung")
                {
                    sucheIntervalle(kind.DefiningOccurrence.ID);
                }
            }
        }

        /// <summary>
        /// Dauer eines Intervalls in ganzen Tagen aus "Dauer" und "Regelmäßigkeit" (Jahr(e) = 360,
        /// Monat(e) = 30, sonst Tage), aufgerundet wie in Ressourcen.
        /// </summary>
        private int dauerInTagen(int id)
        {
            int regelmaessigkeit = 1;
            double dauer = 0;
            foreach (IAttribute attr in _model.FindObjectOccurrenceAll(id).Attributes)
            {
                if (attr.AttributeType.ToString() == "Dauer")
                {
                    double.TryParse(attr.Value, out dauer);
                }
                else if (attr.AttributeType.ToString() == "Regelmäßigkeit")
                {
                    switch (attr.Value)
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
            return Convert.ToInt32(Math.Ceiling(dauer * regelmaessigkeit));
        }

        #endregion
    }
}
