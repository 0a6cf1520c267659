#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;

#endregion

namespace Modelanalysis.Reportdesigner
{
    /// <summary>
    ///     The class generates a report based on an array of rows and an array of columns.
    ///     For every element of the rows and columns arrays the method necessary to calculate its value is called.
    /// </summary>
    internal class ReportGenerator
    {
        /// <summary>
        ///     Used for indexing a array.
        /// </summary>
        private int _index;

        /// <summary>
        ///     Represents a model on which to calculate a report.
        /// </summary>
        private IModel _model;

        /// <summary>
        ///     Represents a language on which to calculate a report.
        /// </summary>
        private ILanguage _language;

        /// <summary>
        ///     Number of rows of the report.
        /// </summary>
        private int _NumberOfRowElements;

        /// <summary>
        ///     Number of columns of the report.
        /// </summary>
        private int _NumberOfColElements;

        /// <summary>
        ///     Number of results. Is used for indexing the result array.
        /// </summary>
        private int _resultIndex;

        /// <summary>
        ///     Counter for the hierarchie levels of an occurence.
        /// </summary>
        private int[] _hierarchieLevels = new int[5];

        /// <summary>
        ///     Dictionary for the object type definitions
        /// </summary>
        private IDictionary<int, IObjectTypeDefinition> _objectTypeDefinitions =
            new Dictionary<int, IObjectTypeDefinition>();

        /// <summary>
        ///     Dictionary for the object definitions
        /// </summary>
        private IDictionary<int, IObjectDefinition> _objectDefinitions = new Dictionary<int, IObjectDefinition>();

        /// <summary>
        ///     List for the object occurences
        /// </summary>
        private IList<IObjectOccurrence> _objectOccurences = new List<IObjectOccurrence>();

        /// <summary>
        ///     List for the attributes
        /// </summary>
        private IList<IAttribute> _attributes = new List<IAttribute>();

        /// <summary>
        ///     List for the attribute types
        /// </summary>
        private IList<IAttributeType> _attributeTypes = new List<IAttributeType>();

        /// <summary>
        ///     List for the edges
        /// </summary>
        private IList<IEdge> _edges = new List<IEdge>();

        /// <summary>
        ///     List for the edge types
        /// </summary>
        private IList<IEdgeType> _edgeTypes = new List<IEdgeType>();

        /// <summary>
        ///     Constructor to initialize a new instance of the ReportGenerator.
        /// </summary>
        public ReportGenerator(IModel model, ILanguage language, int RowElements, int ColElements)
        {
            this._model = model;
            this._language = language;
            this._NumberOfRowElements = RowElements;
            this._NumberOfColElements = ColElements;
            this._resultIndex = 0;
        }

        public string[][] calculateReport(string[][] rowStructure, string[][] colStructure, bool countModelOccurences)
        {
            string[][] result = new string[this._NumberOfColElements][];
            int resultIndex = 0;

            // Every element of the column structure takes one slot of result, in the flattened
            // order of the columns; an element that names nothing computable leaves its slot null.
            for (int col = 0; col < colStructure.GetLength(0); col++)
            {
                string[] column = null;
                string selectedCtx = null;

                if (colStructure[col] == null)
                {
                    break;
                }
                column = colStructure[col];

                // Position 0 of a column holds a model name. Positions from 1 on hold context,
                // object type or definition names, and each of those is tried in that order.
                if (column[0] != null)
                {
                    foreach (IModel loopModel in this._language.Models)
                    {
                        if (loopModel.Name.Equals(column[0]))
                        {
                            result[resultIndex] = this.calculateReportForModel(rowStructure, loopModel, countModelOccurences);
                        }
                    }
                }
                resultIndex++;

                for (int element = 1; element < column.Length; element++)
                {
                    if (column[element] == null) break;
                    selectedCtx = column[element];
                    IEnumerator<IObjectDefinition> objectDefinitions = this._model.ObjectDefinitions.GetEnumerator();

                    // lookup selected context
                    IContext ctx = this._language.FindContext(selectedCtx);

                    // lookup selected object type definition
                    IObjectTypeDefinition objectType = this._language.FindObjectTypeDefinition(selectedCtx);

                    if (ctx != null)
                    {
                        result[resultIndex] = this.calculateReportForContext(rowStructure, ctx);
                    }
                    else if (objectType != null)
                    {
                        // An object type selection is resolved to the first context that has an
                        // instantiating rule with the same name.
                        foreach (IContext loopCtx in this._language.Contexts)
                        {
                            foreach (IContextRule rule in loopCtx.ContextRules)
                            {
                                if (rule.InstantiationDefinition && rule.Name.Equals(objectType.Name))
                                {
                                    ctx = loopCtx;
                                    break;
                                }
                            }
                            if (ctx != null)
                            {
                                result[resultIndex] = this.calculateReportForContext(rowStructure, ctx);
                                break;
                            }
                        }
                    }
                    else
                    {
                        objectDefinitions.Reset();
                        while (objectDefinitions.MoveNext())
                        {
                            IObjectDefinition definition = objectDefinitions.Current;
                            if (definition == null) break;
                            string name = definition.Name;
                            if (name.Equals(selectedCtx))
                            {
                                result[resultIndex] = this.calculateReportForDefinition(rowStructure, definition, ctx);
                                break;
                            }
                        }
                    }
                    resultIndex++;
                }
            }

            return result;
        }


        /// <summary>
        ///     The method calculates the results for the rows and a model.
        /// </summary>
        private string[] calculateReportForModel(string[][] rowStructure, IModel model, bool countModelOccurences)
        {
            string[] modelStructure = new string[this._NumberOfRowElements];
            this._index = 0;
            for (int row = 0; row < rowStructure.GetLength(0); row++)
            {
                string element = null;
                if (rowStructure[row] == null) break;
                element = rowStructure[row][0];
                if (element == null) continue;

                switch (element)
                {
                    case "Zeit":
                        this.calculateTimeElement(rowStructure[row], model, modelStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Größe":
                        this.calculateSizeElement(rowStructure[row], model, modelStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Kosten":
                        this.calculateCostElement(rowStructure[row], model, modelStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    // Quality scores are filled only for definitions. Model and context columns
                    // just skip the width of this row group.
                    case "Qualität bezüglich des":
                        this._index += rowStructure[row].Length;
                        break;
                    default:
                        // When countModelOccurences is false, the cells of this group stay empty.
                        if (countModelOccurences)
                        {
                            this.calculateObjectTreeElementForModel(rowStructure[row], model, modelStructure);
                        }
                        this._index += rowStructure[row].Length;
                        break;
                }
            }

            return modelStructure;
        }


        /// <summary>
        ///     The method calculates the results for the rows and a context.
        /// </summary>
        private string[] calculateReportForContext(string[][] rowStructure, IContext ctx)
        {
            string[] ctxStructure = new string[this._NumberOfRowElements];
            ICollection<IObjectOccurrence> occurences = this._model.GetContextualObjectOccurrences(ctx);

            // The occurrences, definitions, types, attributes and edges of this context, which the
            // time, size and cost rows read, are collected anew for each context column.
            this._objectOccurences.Clear();
            this._objectDefinitions.Clear();
            this._objectTypeDefinitions.Clear();
            this._attributes.Clear();
            this._attributeTypes.Clear();
            this._edges.Clear();
            this._edgeTypes.Clear();
            this._hierarchieLevels = new int[5];
            foreach (IObjectOccurrence elm in occurences)
            {
                this.LoadChildObjectOccurencesAndDefinitions(elm);
            }
            this.LoadObjectTypeDefinitions();
            this.LoadAttributes();
            this.LoadEdges();

            this._index = 0;
            for (int row = 0; row < rowStructure.GetLength(0); row++)
            {
                string element = null;
                if (rowStructure[row] == null) break;
                element = rowStructure[row][0];
                if (element == null) continue;

                switch (element)
                {
                    case "Zeit":
                        this.calculateTimeElement(rowStructure[row], ctx, ctxStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Größe":
                        this.calculateSizeElement(rowStructure[row], ctx, ctxStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Kosten":
                        this.calculateCostElement(rowStructure[row], ctx, ctxStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Qualität bezüglich des":
                        this._index += rowStructure[row].Length;
                        break;
                    default:
                        this.calculateObjectTreeElementForContext(rowStructure[row], ctx, ctxStructure);
                        this._index += rowStructure[row].Length;
                        break;
                }
            }

            return ctxStructure;
        }

        /// <summary>
        ///     The method calculates the results for the rows and an object definitions.
        /// </summary>
        private string[] calculateReportForDefinition(string[][] rowStructure, IObjectDefinition definition,
            IContext ctx)
        {
            string[] definitionStructure = new string[this._NumberOfRowElements];

            this._index = 0;
            for (int row = 0; row < rowStructure.GetLength(0); row++)
            {
                string element = null;
                if (rowStructure[row] == null) break;
                element = rowStructure[row][0];
                if (element == null) continue;

                switch (element)
                {
                    case "Zeit":
                        this.calculateTimeElement(rowStructure[row], definition, definitionStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Größe":
                        this.calculateSizeElement(rowStructure[row], definition, definitionStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Kosten":
                        this.calculateCostElement(rowStructure[row], definition, definitionStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    case "Qualität bezüglich des":
                        this.calculateQualityElement(rowStructure[row], definition, definitionStructure);
                        this._index += rowStructure[row].Length;
                        break;
                    default:
                        IList<IObjectOccurrence> occurrences = definition.FindObjectOccurrences();
                        IObjectOccurrence currentOccurence = null;
                        foreach (var occ in occurrences)
                        {
                            // Without a context every occurrence matches. When more than one
                            // occurrence matches, the last match wins.
                            if (ctx == null || occ.Context.Name.Equals(ctx.Name))
                            {
                                currentOccurence = occ;
                            }
                        }
                        if (currentOccurence != null)
                        {
                            this.calculateObjectTreeElementForOccurence(rowStructure[row], currentOccurence, definitionStructure);
                        }
                        this._index += rowStructure[row].Length;
                        break;
                }
            }

            return definitionStructure;
        }

        /// <summary>
        ///     The method checks all child occurences of an occurence and compares the name of these with a list of search
        ///     terms.
        ///     If a child occurence is found, a counter is incremented.
        /// </summary>
        private int[] checkChilds(IObjectOccurrence oo, int[] arr, string[] elements)
        {
            foreach (var child in oo.ChildOccurrences)
            {
                string childName = child.ToString();
                // BinarySearch over the sorted search terms (position 0 is the group's label)
                // returns a non-negative index only on an exact match with the child's
                // ToString(). Position k of the row goes to cell _index + k, as in the other row
                // groups. Example: with _index 7 and a match at position 2, the count goes into
                // arr cell 9.
                int idx = Array.BinarySearch(elements, 1, elements.Length - 1, childName);
                if (idx >= 0)
                {
                    // The counter array has the length of the whole result column, so counts from
                    // every row group share one array and are told apart only by the _index
                    // offset.
                    arr[idx + this._index]++;
                }
                // The recursion walks the full child tree, so an occurrence is counted once for
                // each parent chain that reaches it, not once for the whole context.
                if (child.ChildOccurrences != null)
                {
                    arr = this.checkChilds(child, arr, elements);
                }
            }
            return arr;
        }

        /// <summary>
        ///     The method calculates the results for object tree elements in a context. (occurrences, definitions, types)
        /// </summary>
        private void calculateObjectTreeElementForContext(string[] elements, IContext ctx, string[] arr)
        {
            int[] occurences = new int[arr.Length];

            // Search terms are sorted in order to assign corresponding results.
            Array.Sort(elements, 1, elements.Length - 1);

            // Loop over all occurences of the context.
            var occur = this._model.GetContextualObjectOccurrences(ctx);
            foreach (var occurence in occur)
            {
                occurences = this.checkChilds(occurence, occurences, elements);
            }

            // One cell per search term after the label, _index + 1 through _index + Length - 1.
            for (int i = this._index + 1; i < this._index + elements.Length; i++)
            {
                arr[i] = occurences[i].ToString();
            }
        }

        /// <summary>
        ///     The method calculates the results for object tree elements in a model. (occurrences, definitions, types)
        /// </summary>
        private void calculateObjectTreeElementForModel(string[] elements, IModel model, string[] arr)
        {
            int[] occurences = new int[arr.Length];

            // Search terms are sorted in order to assign corresponding results.
            Array.Sort(elements, 1, elements.Length - 1);

            // Loop over the top occurrences of the model; checkChilds walks the trees below them.
            var occur = model.ObjectOccurrences;
            foreach (var occurence in occur)
            {
                occurences = this.checkChilds(occurence, occurences, elements);
            }

            for (int i = this._index + 1; i < this._index + elements.Length; i++)
            {
                arr[i] = occurences[i].ToString();
            }
        }

        /// <summary>
        ///     The method calculates the results for object tree elements in a occurence.
        /// </summary>
        private void calculateObjectTreeElementForOccurence(string[] elements, IObjectOccurrence occurence, string[] arr)
        {
            int[] occurences = new int[arr.Length];

            // Search terms are sorted in order to assign corresponding results.
            Array.Sort(elements, 1, elements.Length - 1);

            // Check all child occurences of the occurence.
            occurences = this.checkChilds(occurence, occurences, elements);

            for (int i = this._index + 1; i < this._index + elements.Length; i++)
            {
                arr[i] = occurences[i].ToString();
            }
        }

        /// <summary>
        ///     The method calculates the results for quality elements of a definition.
        /// </summary>
        private void calculateQualityElement(string[] elements, IObjectDefinition definition, string[] arr)
        {
            IDictionary<string, IDictionary<string, string>> elementQualityInfo = new Dictionary<string, IDictionary<string, string>>();
            elementQualityInfo = this.getQualityInfo(definition);

            for (int i = 0; i < elements.Length; i++)
            {
                if (elements == null) return;
                string element = elements[i];
                string[] keys = new string[elementQualityInfo.Count];
                elementQualityInfo.Keys.CopyTo(keys, 0);
                for (int j = 0; j < keys.Length; j++)
                {
                    if (keys[j].Contains(element))
                    {
                        // The lookup key is built from the full question text, while the Contains
                        // test uses only a substring. A key that contains the term but is not
                        // worded exactly like this throws KeyNotFoundException.
                        var key = "Beurteilen Sie das Modell bezüglich des " + element + ".";
                        // The four values go to cells i+1 through i+4 after _index, so the row
                        // must leave four cells after each matching term. Example: a term at i = 1
                        // with _index 20 writes cells 22 to 25.
                        arr[this._index + i + 1] = elementQualityInfo[key]["mittel"];
                        arr[this._index + i + 2] = elementQualityInfo[key]["standardabweichung"];
                        arr[this._index + i + 3] = elementQualityInfo[key]["teilnehmer"];
                        arr[this._index + i + 4] = elementQualityInfo[key]["datum"];
                    }
                }
            }
        }

        /// <summary>
        ///     The method calculates the results for object size elements in a context, model or object.
        /// </summary>
        private void calculateSizeElement(string[] elements, object obj, string[] arr)
        {
            Type type = obj.GetType();
            IModel model = null;
            IContext ctx = null;
            IObjectDefinition definition = null;
            // The cases are matched on the concrete class name, not on the interface. An object of
            // any other class leaves all three null, and the definition branches then dereference
            // null.
            switch (type.Name)
            {
                case "CModel":
                    model = obj as IModel;
                    break;
                case "CContext":
                    ctx = obj as IContext;
                    break;
                case "CObjectDefinition":
                    definition = obj as IObjectDefinition;
                    break;
            }

            for (int i = 0; i < elements.Length; i++)
            {
                if (elements[i] == null) return;
                string element = elements[i];
                switch (element)
                {
                    case "# Modellierer":
                        // sum up all individual modelers in different contexts in the model
                        if (model != null)
                        {
                            int modelerCounter = 0;
                            foreach (IContext context in model.Language.Contexts)
                            {
                                modelerCounter += context.NumberOfModelers;
                            }
                            arr[this._index + i] = modelerCounter.ToString();
                        }
                        else
                        {
                            // for the context evaluation return the number of modellers for that context
                            if (ctx != null)
                            {
                                arr[this._index + i] = ctx.NumberOfModelers.ToString();
                            }
                            else
                            {
                                // For a definition, the modeler row shows the definition's
                                // creation date.
                                arr[this._index + i] = definition.DateOfCreation;
                            }
                        }
                        break;
                    case "# Kontextausprägungen":
                        // number of contexts in a model
                        if (model != null)
                        {
                            arr[this._index + i] = Convert.ToString(model.Language.Contexts.Count);
                        }
                        break;
                    case "# Teilmodelle":
                        // number of submodels in a context
                        if (ctx != null)
                        {
                            int countSubmodels = 0;
                            foreach (IObjectOccurrence occ in this._objectOccurences)
                            {
                                if (occ.IsSubmodel)
                                {
                                    countSubmodels++;
                                }
                            }
                            arr[this._index + i] = countSubmodels.ToString();
                        }
                        break;
                    case "# unterschiedlicher Elemente":
                        // number of different object definitions in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._objectDefinitions.Count);
                        }
                        break;
                    case "# eingesetzter Elemente":
                        // number of object occurences in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._objectOccurences.Count);
                        }
                        break;
                    case "# unterschiedlicher Objekttypen":
                        // number of different object type definitions in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._objectTypeDefinitions.Count);
                        }
                        break;
                    case "# eingesetzter Objekttypen":
                        // number of object type occurences in a context
                        if (ctx != null)
                        {
                            // This writes the same value as "# unterschiedlicher Objekttypen".
                            arr[this._index + i] = Convert.ToString(this._objectTypeDefinitions.Count);
                        }
                        break;
                    case "# eingesetzter Attribute":
                        // number of attributes in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._attributes.Count);
                        }
                        break;
                    case "# eingesetzter Attributtypen":
                        // number of attribute types in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._attributeTypes.Count);
                        }
                        break;
                    case "# eingesetzter Kanten":
                        // number of edges in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._edges.Count);
                        }
                        break;
                    case "# eingesetzter Kantentypen":
                        // number of edge types in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._edgeTypes.Count);
                        }
                        break;
                    case "Maximale Hierarchiestufe":
                        // max hierarchie level in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this.getMaxHierarchieLevel(ctx));
                        }
                        break;
                    case "# Hierarchiestufe 1":
                        // occurences with hierarchie level 1 in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._hierarchieLevels[0]);
                        }
                        break;
                    case "# Hierarchiestufe 2":
                        // occurences with hierarchie level 2 in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._hierarchieLevels[1]);
                        }
                        break;
                    case "# Hierarchiestufe 3":
                        // occurences with hierarchie level 3 in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._hierarchieLevels[2]);
                        }
                        break;
                    case "# Hierarchiestufe 4":
                        // occurences with hierarchie level 4 in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._hierarchieLevels[3]);
                        }
                        break;
                    case "# Hierarchiestufe >=5":
                        // occurences with hierarchie level >= 5 in a context
                        if (ctx != null)
                        {
                            arr[this._index + i] = Convert.ToString(this._hierarchieLevels[4]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        ///     The method calculates the results for time elements in a context, model or object.
        /// </summary>
        private void calculateTimeElement(string[] elements, object obj, string[] arr)
        {
            Type type = obj.GetType();
            IModel model = null;
            IContext ctx = null;
            IObjectDefinition definition = null;
            switch (type.Name)
            {
                case "CModel":
                    model = obj as IModel;
                    break;
                case "CContext":
                    ctx = obj as IContext;
                    break;
                case "CObjectDefinition":
                    definition = obj as IObjectDefinition;
                    break;
            }

            for (int i = 0; i < elements.Length; i++)
            {
                if (elements[i] == null) return;
                string element = elements[i];
                switch (element)
                {
                    case "Erstellungszeitpunkt":
                        // creation time of the model
                        if (model != null)
                        {
                            if (model.DateOfCreation.Length != 0)
                            {
                                arr[this._index + i] = model.DateOfCreation;
                            }
                            else
                            {
                                arr[this._index + i] = "-";
                            }
                        }
                        else
                        {
                            // creation time of the context or definition
                            if (ctx != null)
                            {
                                if (ctx.DateOfCreation.Length == 0)
                                {
                                    arr[this._index + i] = "-";
                                }
                                else
                                {
                                    arr[this._index + i] = ctx.DateOfCreation;
                                }
                            }
                            else
                            {
                                if (definition.DateOfCreation.Length == 0)
                                {
                                    arr[this._index + i] = "-";
                                }
                                else
                                {
                                    arr[this._index + i] = definition.DateOfCreation;
                                }
                            }
                        }
                        break;
                    case "Bearbeitungszeit":
                        // working time of a model (sum of used working time + added working time)
                        if (model != null)
                        {
                            int sumWorkingTime = 0;
                            foreach (IObjectDefinition definitions in model.ObjectDefinitions)
                            {
                                sumWorkingTime += definitions.WorkingTime;
                            }
                            sumWorkingTime += model.AddWorkingTime;
                            arr[this._index + i] = sumWorkingTime.ToString();
                        }
                        else
                        {
                            // working time of a context (sum of used working time + added working time)
                            if (ctx != null)
                            {
                                int sumWorkingTime = 0;
                                foreach (IObjectDefinition definitions in this._objectDefinitions.Values)
                                {
                                    sumWorkingTime += definitions.WorkingTime;
                                }
                                sumWorkingTime += ctx.AddWorkingTime;
                                arr[this._index + i] = sumWorkingTime.ToString();
                            }
                            else
                            {
                                // working time of a definition
                                arr[this._index + i] = definition.WorkingTime.ToString();
                            }
                        }
                        break;
                    case "Frist":
                        // time deadline of a model
                        if (model != null)
                        {
                            if (model.TimeLimit.Equals(""))
                            {
                                arr[this._index + i] = "-";
                            }
                            else
                            {
                                arr[this._index + i] = model.TimeLimit;
                            }
                        }
                        else
                        {
                            // time deadline of a context
                            if (ctx != null)
                            {
                                if (ctx.TimeLimit.Length == 0)
                                {
                                    arr[this._index + i] = "-";
                                }
                                else
                                {
                                    arr[this._index + i] = ctx.TimeLimit;
                                }
                            }
                        }
                        break;
                    case "Fristüberschreitung":
                        // deviation from the time deadline of a model
                        if (model != null)
                        {
                            DateTime ziel = new DateTime();
                            DateTime ist = new DateTime();
                            var diff = TimeSpan.Zero;
                            var now = DateTime.Now;
                            var diffNow = TimeSpan.Zero;

                            // Convert.ToDateTime uses the current culture. For a model not yet
                            // completed only the days from the deadline until now count.
                            if (!model.TimeLimit.Equals(""))
                            {
                                ziel = Convert.ToDateTime(model.TimeLimit);
                                ist = model.DateOfCompletion.Equals("") ? ziel : Convert.ToDateTime(model.DateOfCompletion);
                                diff = ist - ziel;
                                now = DateTime.Now;
                                diffNow = now - ziel;
                            }

                            // A completion past the deadline is reported first. If that is not the
                            // case, the days from the deadline until now are shown, so a model
                            // completed on time can still report an overrun once the deadline has
                            // passed. TimeSpan.Days truncates, so anything under 24 hours counts
                            // as no overrun.
                            if (diff.Days > 0)
                            {
                                arr[this._index + i] = diff.Days + " Tag(e)";
                            }
                            else if (diffNow.Days > 0)
                            {
                                arr[this._index + i] = diffNow.Days + " Tag(e)";
                            }
                            else
                            {
                                arr[this._index + i] = "Keine Fristüberschreitung";
                            }
                        }
                        else
                        {
                            // deviation from the time deadline of a context
                            if (ctx != null)
                            {
                                DateTime ziel = new DateTime();
                                DateTime ist = new DateTime();
                                var diff = TimeSpan.Zero;
                                var now = DateTime.Now;
                                var diffNow = TimeSpan.Zero;

                                if (!ctx.TimeLimit.Equals("") && ctx.TimeLimit != "11.11.1111")
                                {
                                    ziel = Convert.ToDateTime(ctx.TimeLimit);
                                    ist = ctx.DateOfCompletion.Equals("") ? ziel : Convert.ToDateTime(ctx.DateOfCompletion);
                                    diff = ist - ziel;
                                    now = DateTime.Now;
                                    diffNow = now - ziel;
                                }

                                if (diff.Days > 0)
                                {
                                    arr[this._index + i] = diff.Days + " Tag(e)";
                                }
                                else if (diffNow.Days > 0)
                                {
                                    arr[this._index + i] = diffNow.Days + " Tag(e)";
                                }
                                else
                                {
                                    arr[this._index + i] = "Keine Fristüberschreitung";
                                }
                            }
                        }
                        break;
                    case "Fertigstellungszeitpunkt":
                        // completition time of a model
                        if (model != null)
                        {
                            if (model.DateOfCompletion.Length != 0)
                            {
                                arr[this._index + i] = model.DateOfCompletion;
                            }
                            else
                            {
                                arr[this._index + i] = "-";
                            }
                        }
                        else
                        {
                            // completition time of a context
                            if (ctx != null)
                            {
                                if (ctx.DateOfCompletion.Length == 0)
                                {
                                    arr[this._index + i] = "-";
                                }
                                else
                                {
                                    arr[this._index + i] = ctx.DateOfCompletion;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        ///     The method calculates the results for cost elements in a context, model or object.
        /// </summary>
        private void calculateCostElement(string[] elements, object obj, string[] arr)
        {
            Type type = obj.GetType();
            IModel model = null;
            IContext ctx = null;
            IObjectDefinition definition = null;

            int exceedingDeadlineCostsModel = 0;
            int toolModifyCostsModel = 0;
            int laborCostsModel = 0;
            int communicationCostsModel = 0;

            switch (type.Name)
            {
                case "CModel":
                    model = obj as IModel;
                    // Model costs add up every context of this._model's language, not of the
                    // passed model.
                    foreach (IContext context in this._model.Language.Contexts)
                    {
                        exceedingDeadlineCostsModel += context.ExceedingDeadlineCosts;
                        toolModifyCostsModel += context.ToolModifyCosts;
                        laborCostsModel += context.LaborCosts;
                        communicationCostsModel += context.CommunicationCosts;
                    }
                    break;
                case "CContext":
                    ctx = obj as IContext;
                    break;
                case "CObjectDefinition":
                    definition = obj as IObjectDefinition;
                    break;
            }

            for (int i = 0; i < elements.Length; i++)
            {
                // This checks the array rather than the entry. A null entry matches no case and
                // the loop goes on, unlike the time and size methods, which stop at the first
                // null.
                if (elements == null) return;
                string element = elements[i];
                switch (element)
                {
                    case "Informationsbeschaffungskosten":
                        // information costs in a model (sum of informaion costs of all definitions)
                        if (model != null)
                        {
                            int sumInformationCosts = 0;
                            foreach (IObjectDefinition definitions in model.ObjectDefinitions)
                            {
                                sumInformationCosts += definitions.InformationCosts;
                            }
                            sumInformationCosts += model.AddInformationCosts;
                            arr[this._index + i] = sumInformationCosts.ToString();
                        }
                        else
                        {
                            // information costs in a context (sum of informaion costs of all definitions)
                            if (ctx != null)
                            {
                                int sumInformationCosts = 0;
                                foreach (IObjectDefinition definitions in this._objectDefinitions.Values)
                                {
                                    sumInformationCosts += definitions.InformationCosts;
                                }
                                sumInformationCosts += ctx.AddInformationCosts;
                                arr[this._index + i] = sumInformationCosts.ToString();
                            }
                            else
                            {
                                // informaion costs in a definition
                                arr[this._index + i] = definition.InformationCosts.ToString();
                            }
                        }
                        break;
                    case "Toolanpassungskosten":
                        // tool modify costs in a model
                        if (model != null)
                        {
                            arr[this._index + i] = toolModifyCostsModel.ToString();
                        }
                        else
                        {
                            // tool modify costs in a context
                            if (ctx != null)
                            {
                                arr[this._index + i] = ctx.ToolModifyCosts.ToString();
                            }
                        }
                        break;
                    case "Fristüberschreitungskosten":
                        // deadline deviation of a model
                        if (model != null)
                        {
                            arr[this._index + i] = exceedingDeadlineCostsModel.ToString();
                        }
                        else
                        {
                            // deadline deviation of a context
                            if (ctx != null)
                            {
                                arr[this._index + i] = ctx.ExceedingDeadlineCosts.ToString();
                            }
                        }
                        break;
                    case "Personalkosten":
                        // personell costs in a model
                        if (model != null)
                        {
                            arr[this._index + i] = laborCostsModel.ToString();
                        }
                        else
                        {
                            // personell costs in a context
                            if (ctx != null)
                            {
                                arr[this._index + i] = ctx.LaborCosts.ToString();
                            }
                        }
                        break;
                    case "Kommunikationswegerstellungskosten":
                        // communication path creation costs of a model
                        if (model != null)
                        {
                            arr[this._index + i] = model.CommunicationCreationCosts.ToString();
                        }
                        break;
                    case "Kommunikationskosten":
                        // communication costs in a model
                        if (model != null)
                        {
                            arr[this._index + i] = communicationCostsModel.ToString();
                        }
                        else
                        {
                            // communication costs in a context
                            if (ctx != null)
                            {
                                arr[this._index + i] = ctx.CommunicationCosts.ToString();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        ///     Method calculates the max hierarchie level in a context.
        /// </summary>
        private int getMaxHierarchieLevel(IContext context)
        {
            int max = 0;
            int tmp = 0;
            this._hierarchieLevels = new int[5];
            foreach (IObjectOccurrence occurence in this._model.GetContextualObjectOccurrences(context))
            {
                if (occurence.IsRoot)
                {
                    // _hierarchieLevels is reset for each context column and each computation.
                    // The buckets are filled only when the "Maximale Hierarchiestufe" label comes
                    // before the "# Hierarchiestufe" labels in the row. Because the size row is
                    // read in its given order rather than sorted, the label order in that row
                    // matters.
                    tmp = this.getHierarchieLevel(occurence, 0);
                    if (tmp > max)
                    {
                        max = tmp;
                    }
                }
            }
            return max;
        }

        /// <summary>
        ///     Method determines the hierarchie level of an occurence.
        /// </summary>
        private int getHierarchieLevel(IObjectOccurrence occurence, int currentLevel)
        {
            // Levels start at 1 for a root. Example: a root with a child that itself has a child
            // gives a maximum of 3, and that leaf is counted in bucket 2.
            int maxLevel = currentLevel + 1;
            // This merge test is the same one used in LoadChildObjectOccurencesAndDefinitions, but
            // here the occ locals go out of scope at once. Depth and leaf counts therefore follow
            // only occurence.ChildOccurrences.
            bool merge = occurence.DefiningOccurrence != null && occurence.ContextRule != null &&
                         occurence.ContextRule.DefiningContext != null &&
                         occurence.ContextRule.Instantiation == InstantiationType.Inline;
            if (occurence.ChildOccurrences.Count == 0 && merge)
            {
                ICollection<IObjectOccurrence> occ = occurence.DefiningOccurrence.ChildOccurrences;
            }
            else
            {
                ICollection<IObjectOccurrence> occ = occurence.ChildOccurrences;
            }

            // Only leaves are counted, into a bucket set by their depth. Root leaves are at
            // currentLevel 0, which goes to bucket 0 ("# Hierarchiestufe 1"). Depth 5 and deeper
            // share bucket 4.
            if (occurence.ChildOccurrences.Count == 0)
            {
                if (currentLevel > 4)
                {
                    this._hierarchieLevels[4]++;
                }
                else
                {
                    this._hierarchieLevels[currentLevel]++;
                }
            }
            int tmp = 0;
            foreach (var childOcc in occurence.ChildOccurrences)
            {
                tmp = this.getHierarchieLevel(childOcc, currentLevel + 1);
                if (tmp > maxLevel)
                {
                    maxLevel = tmp;
                }
            }

            return maxLevel;
        }

        /// <summary>
        ///     Method reads out the xml-file to extract the quality information for a teilmodell.
        /// </summary>
        public IDictionary<string, IDictionary<string, string>> getQualityInfo(IObjectDefinition od)
        {
            IDictionary<string, string> dict = new Dictionary<string, string>();
            IDictionary<string, IDictionary<string, string>> result = new Dictionary<string, IDictionary<string, string>>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                if (File.Exists(Application.StartupPath + "\\PlugIns\\teilmodellqualität.xml"))
                {
                    xmlDoc.Load(Application.StartupPath + "\\PlugIns\\teilmodellqualität.xml");
                }
                else
                {
                    return result;
                }
                // Elements are named by the definition ID. When there is no such element,
                // xmlNodes[0] is null and the exception below is swallowed, which leaves the
                // result empty.
                XmlNodeList xmlNodes = xmlDoc.GetElementsByTagName("TeilmodellID-" + od.ID);

                XmlElement xmlElement;
                xmlElement = xmlNodes[0] as XmlElement;
                var xmlEnum = xmlElement.GetElementsByTagName("gom").GetEnumerator();
                while (xmlEnum.MoveNext())
                {
                    XmlNode xnodeGom;
                    xnodeGom = xmlEnum.Current as XmlNode;
                    dict = new Dictionary<string, string>();
                    for (int i = 0; i < xnodeGom.ChildNodes.Count; i++)
                    {
                        XmlNode xnodeChild;
                        xnodeChild = xnodeGom.ChildNodes[i];
                        string key;
                        string value;
                        key = xnodeChild.Name;
                        value = xnodeChild.InnerXml;
                        dict.Add(new KeyValuePair<string, string>(key, value));
                    }
                    // Each gom entry is keyed by its "frage" child. A gom without one, or a
                    // question that repeats, throws and ends parsing; the entries added before
                    // that point are kept.
                    result.Add(dict["frage"], dict);

                }
            }
            catch
            { }
            return result;
        }

        /// <summary>
        ///     Method determines the occurences and definitions for a submodel-tree.
        /// </summary>
        private void LoadChildObjectOccurencesAndDefinitions(IObjectOccurrence occ)
        {
            // Object occurrence added to the occurences list.
            IObjectDefinition definition = occ.ObjectDefinition;
            ICollection<IObjectOccurrence> occurences;
            bool merge = occ.DefiningOccurrence != null && occ.ContextRule != null &&
                occ.ContextRule.DefiningContext != null &&
                occ.ContextRule.Instantiation == InstantiationType.Inline;
            // For an inline instantiation that has no children of its own, the children of the
            // defining occurrence are walked in their place, so inline submodels count toward the
            // context's size.
            if (occ.ChildOccurrences.Count == 0 && merge)
            {
                occurences = occ.DefiningOccurrence.ChildOccurrences;
            }
            else
            {
                occurences = occ.ChildOccurrences;
            }

            // An occurrence is appended every time it is reached, with no duplicate check, so the
            // "# eingesetzter Elemente" count includes repeats. Definitions, in contrast, are
            // keyed by ID and kept once.
            this._objectOccurences.Add(occ);
            // Object definition added to the definitions list.
            if (!this._objectDefinitions.ContainsKey(definition.ID))
            {
                this._objectDefinitions.Add(definition.ID, definition);
            }

            foreach (var loopOccurence in occurences)
            {
                this.LoadChildObjectOccurencesAndDefinitions(loopOccurence);
            }
        }

        /// <summary>
        ///     Method determines the object type definitions.
        /// </summary>
        private void LoadObjectTypeDefinitions()
        {
            foreach (IObjectDefinition definition in this._objectDefinitions.Values)
            {
                if (!this._objectTypeDefinitions.ContainsKey(definition.ObjectTypeDefinition.ID))
                {
                    this._objectTypeDefinitions.Add(definition.ObjectTypeDefinition.ID, definition.ObjectTypeDefinition);
                }
            }
        }

        /// <summary>
        ///     Method determines the Attributes.
        /// </summary>
        private void LoadAttributes()
        {
            foreach (IObjectOccurrence occurence in this._objectOccurences)
            {
                foreach (IAttribute attribute in occurence.Attributes)
                {
                    // List.Contains uses Equals, so this stays linear for each check, and identity
                    // follows whatever equality the attribute types define.
                    if (!this._attributes.Contains(attribute))
                    {
                        this._attributes.Add(attribute);
                        if (!this._attributeTypes.Contains(attribute.AttributeType))
                        {
                            this._attributeTypes.Add(attribute.AttributeType);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Method determines the Edges.
        /// </summary>
        private void LoadEdges()
        {
            foreach (IObjectOccurrence occurence in this._objectOccurences)
            {
                foreach (IEdge edge in occurence.Edges)
                {
                    if (!this._edges.Contains(edge))
                    {
                        this._edges.Add(edge);
                        if (!this._edgeTypes.Contains(edge.EdgeType))
                        {
                            this._edgeTypes.Add(edge.EdgeType);
                        }
                    }
                }
            }
        }
    }
}
