using RemoteObjects.ObjectTree.Model;
using System.Collections;

namespace CalculatingTool.BaseClasses
{
    /// <summary>
    /// Collects the activity occurrences below a Leistung. The results share instance fields, so
    /// each call overwrites the array from the previous call.
    /// </summary>
    class Aktivitaet
    {
        private IModel _model;
        private ArrayList _arrList;
        private ArrayList _arrListID;
        /// <summary>
        /// Column 0 holds the occurrence, column 1 its ID. Column 2 is allocated but never filled
        /// here.
        /// </summary>
        private object[,] _result;
      
        public Aktivitaet(IModel model)
        {
            _model = model;
            _arrList = new ArrayList();
            _arrListID = new ArrayList();
        }

        /// <summary>
        /// Methode, um alle in der Leistung enthaltenen Aktivitäten zu erhalten.
        /// Die Begriffe "Leistung" und "Produktionsstufe" sind die selben. Letztere wird optisch im MappingDesigner
        /// angezeigt.
        /// </summary>
        /// <param name="leistungID">aktuell im MappingDesigner ausgewählte Leistung</param>
        /// <returns>Gibt die in der Leistung enthaltenen Aktivitäten und deren ObjectOccurrence-ID zurück.</returns>
        public object[,] getAktivitaeten(int leistungID)
        {
            // Clearing first is required because sucheAktivitaeten only appends. Without it,
            // results from earlier calls would accumulate.
            _arrList.Clear();
            _arrListID.Clear();
            sucheAktivitaeten(leistungID);
            fuelleResultat(_arrList, _arrListID);
            return _result;
        }

        /// <summary>
        /// Methode, um alle Aktivitäten einer Lebenszyklusphase zu erhalten.
        /// </summary>
        /// <param name="leistungID">zum ObjectID zugehörige Leistung</param>
        /// <param name="lebenszyklusphase">String der Lebenszyklusphase</param>
        /// <returns>Gibt die in der Lebenszyklusphase enthaltenen Aktivitäten und deren ObjectOccurrence-ID zurück.</returns>
        public object[,] getAktivitaeten(int leistungID, string lebenszyklusphase)
        {            
            _arrList.Clear();
            _arrListID.Clear();
            sucheAktivitaeten(leistungID, lebenszyklusphase);
            fuelleResultat(_arrList, _arrListID);
            return _result;
        }

        /// <summary>
        /// Methode, um das Attribut "Wiederholung" heraus zu finden.
        /// </summary>
        /// <param name="aktivitaetID">ObjectOccurrenceID der entsprechenden Aktivität</param>
        /// <returns>Double in der Anzahl der Wiederholung</returns>
        public double getWiederholung(int aktivitaetID)
        {
            IObjectOccurrence oc = _model.FindObjectOccurrenceAll(aktivitaetID);
            foreach (IAttribute ia in oc.Attributes)
            {
                if (ia.AttributeType.ToString() == "Wiederholung")
                {
                    // An attribute whose value cannot be parsed yields 0, while a missing
                    // attribute yields 1. So an unreadable repeat count removes the activity's
                    // weight instead of keeping it neutral.
                    double wiederholung = 0.0;
                    double.TryParse(ia.Value, out wiederholung);
                    return wiederholung;
                }
            }
            return 1.0;
        }

        /// <summary>
        /// Rekursive Methode, um abhängig von ihren Subleistungen, ihre enthaltenen 
        /// Aktivitäten zu erhalten.
        /// </summary>
        /// <param name="leistungID">Value des Objects</param>
        private void sucheAktivitaeten(int leistungID)
        {
            // Direct children are either Lebenszyklusphase, whose interval children hold the
            // activities, or Leistung, which is descended into via its defining occurrence. Other
            // context rules are ignored.
            foreach (IObjectOccurrence io in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                if (io.ContextRule.ToString() == "Lebenszyklusphase")
                {
                    sucheAktivitaetenIntervalle(io.ChildOccurrences.GetEnumerator());
                }
                else if (io.ContextRule.ToString() == "Leistung")
                {
                    // The recursion has no visited set, so a Leistung that references itself,
                    // directly or indirectly, would recurse without end.
                    sucheAktivitaeten(io.DefiningOccurrence.ID);
                }
            }
        }

        /// <summary>
        /// Rekursive Methode, um abhängig von ihren Subleistungen - also beginnend bei einer Leistung mit der Kontextregel 
        /// Leistung-, ihre enthaltenen Aktivitäten einer Lebenszyklusphase zu erhalten.
        /// </summary>
        /// <param name="leistungID">Value des Objects</param>
        private void sucheAktivitaeten(int leistungID, string lebenszyklusphase)
        {
            foreach (IObjectOccurrence io in _model.FindObjectOccurrenceAll(leistungID).ChildOccurrences)
            {
                // The phase is matched by the occurrence's ToString text, which must equal the
                // given string exactly.
                if (io.ContextRule.ToString() == "Lebenszyklusphase" && io.ToString() == lebenszyklusphase)
                {
                    sucheAktivitaetenIntervalle(io.ChildOccurrences.GetEnumerator());
                }
                else if (io.ContextRule.ToString() == "Leistung")
                {
                    sucheAktivitaeten(io.DefiningOccurrence.ID, lebenszyklusphase);
                }
            }
        }

        /// <summary>
        /// Methode, die für die letzte Kontextregel als letztes Kind aufgerufen wird. Diese Methode sucht in allen Intervallen nach Aktivitäten.
        /// </summary>
        /// <param name="intervalle">Alle Intervalle.</param>
        private void sucheAktivitaetenIntervalle(System.Collections.Generic.IEnumerator<IObjectOccurrence> intervalle)
        {
            // Only two levels are searched: interval, then activity. Activities nested deeper are
            // not found.
            while (intervalle.MoveNext())
            {
                foreach (IObjectOccurrence io in intervalle.Current.ChildOccurrences)
                {
                    if (io.ContextRule.ToString() == "Aktivität")
                    {
                        _arrList.Add(io);
                        _arrListID.Add(io.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Methode, um das Objekt zu erstellen, das die gefundenen Aktivitäten und deren IDs zurückgibt.
        /// </summary>
        /// <param name="objectOccurrence">alle gefundenen ObjectOccurrences</param>
        /// <param name="id">IDs der gefundenen ObjectOccurrences</param>
        private void fuelleResultat(ArrayList objectOccurrence, ArrayList id)
        {
            // For an empty result this is a 0 by 3 array, so callers simply loop zero times.
            _result = new object[objectOccurrence.Count, 3];
            for (int i = 0; i < _result.GetLength(0); i++)
            {
                _result[i, 0] = objectOccurrence[i];
                _result[i, 1] = id[i];
            }
        }
    }
}
