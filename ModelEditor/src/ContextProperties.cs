/*
 * Shows a dialog of time, size and cost figures for one context of a model, and lets the user
 * adjust the context's stored counters and dates. On load it walks the occurrence tree from the
 * context's occurrences and collects occurrences, definitions, type definitions, attributes, edges
 * and their types into the private collections. The three Init methods then turn these collections
 * and the context's own properties into text box values. The button handlers write straight to the
 * context's properties and refresh only the text box they affect. The sums kept in totaltime and
 * totalinfocosts let those handlers rebuild totals without walking the tree again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Session.PlugIns;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Model;
using RemoteObjects.ObjectTree.Language;

namespace ModelEditor
{
    public class ContextProperties : PlugInFriendlyForm
    {
        /// <summary>
        /// Context whose properties are both shown and changed; every add, subtract and date button
        /// writes to it directly.
        /// </summary>
        private IContext _context;
        /// <summary>
        /// Model used to fetch the occurrences that belong to the context, both when loading and
        /// when the hierarchy depth is measured.
        /// </summary>
        private IModel _model;
        /// <summary>
        /// Leaf counts by depth, filled as a side effect of getHierarchieLevel: index 0 to 3 hold
        /// leaves at depth 0 to 3 (roots are depth 0) and index 4 collects every leaf at depth 4 or
        /// more. The array is never reset, so each call of getMaxHierarchieLevel adds to the counts
        /// again.
        /// </summary>
        int[] _hierarchieLevels = new int[5];
        /// <summary>
        /// Sum of WorkingTime over the distinct object definitions, built once in InitTimeTab and
        /// added to AddWorkingTime whenever the total time box is refreshed.
        /// </summary>
        int totaltime;
        /// <summary>
        /// Sum of InformationCosts over the distinct object definitions, built once in InitCostTab
        /// and added to AddInformationCosts whenever the total information cost box is refreshed.
        /// </summary>
        int totalinfocosts;

        /// <summary>
        /// Type definitions keyed by their ID, so a type shared by many object definitions is
        /// stored once; filled only from _objectDefinitions by LoadObjectTypeDefinitions.
        /// </summary>
        private IDictionary<int, IObjectTypeDefinition> _objectTypeDefinitions = new Dictionary<int, IObjectTypeDefinition>();
        /// <summary>
        /// Dictionary of all object definitions related with the context base of their ID.
        /// </summary>
        private IDictionary<int, IObjectDefinition> _objectDefinitions = new Dictionary<int, IObjectDefinition>();
        /// <summary>
        /// List of all object occurrences which shown in our context
        /// </summary>
        private IList<IObjectOccurrence> _objectOccurences = new List<IObjectOccurrence>();
        /// <summary>
        /// List of all attributes are used in our context
        /// </summary>
        private IList<IAttribute> _attributes = new List<IAttribute>();
        /// <summary>
        /// List of all AttributeTypes which are in use in our context.
        /// </summary>
        private IList<IAttributeType> _attributeTypes = new List<IAttributeType>();
        /// <summary>
        /// List of all edges are used in our context
        /// </summary>
        private IList<IEdge> _edges = new List<IEdge>();
        /// <summary>
        /// List of all edgeTypes which are in use in our context.
        /// </summary>
        private IList<IEdgeType> _edgeTypes = new List<IEdgeType>();


        /// <summary>
        /// Only stores the context and model; nothing is read from them until OnLoad, so the
        /// controls are built before any of them is filled.
        /// </summary>
        public ContextProperties(IContext Context, IModel Model)
        {
            InitializeComponent();
            _context = Context;
            _model = Model;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            textBoxKontextName.Text = _context.Name;
            // Starting set for the tree walk; each of these occurrences becomes a root of
            // LoadChildObjectOccurencesAndDefinitions below.
            ICollection<IObjectOccurrence> occurences = _model.GetContextualObjectOccurrences(_context);

            foreach (IObjectOccurrence item in _objectOccurences)
            {
                occurences.Add(item);
            }

            // Every starting occurrence is walked with all its descendants, so if the starting set
            // holds an occurrence that is also below another one, it lands in _objectOccurences
            // twice.
            foreach (IObjectOccurrence occ in occurences)
            {
                LoadChildObjectOccurencesAndDefinitions(occ);
            }


            // Order matters: type definitions come from _objectDefinitions, and attributes and
            // edges come from _objectOccurences, so all three must run after the walk above, and
            // the Init methods after all of them.
            LoadObjectTypeDefinitions();
            LoadAttributes();
            LoadEdges();
            InitTimeTab();
            InitSizeTab();
            InitCostTab();

        }

        /// <summary>
        /// Fills the time tab, treating an empty completion date or deadline as "no date yet" and
        /// storing the string "11.11.1111" on the context in that case. It then works out overdue
        /// days from the date strings.
        /// </summary>
        private void InitTimeTab()
        {
            textBoxErstellzeitpunkt.Text = _context.DateOfCreation;

            // Each definition is counted once because _objectDefinitions is keyed by ID: two
            // occurrences sharing a definition with WorkingTime 5 add 5, not 10.
            foreach (IObjectDefinition ob in _objectDefinitions.Values)
            {
                totaltime = totaltime + ob.WorkingTime;
            }

            textBoxBearbeitungszeitTeilmodelle.Text = Convert.ToString(totaltime);
            textBoxGesamtbearbeitungszeit.Text = Convert.ToString(_context.AddWorkingTime + totaltime);

            // The single | evaluates both sides, so DateOfCompletion must not be null here. Both
            // empty and "11.11.1111" lead to the same message, and the context is set to
            // "11.11.1111" so later checks only need to compare against that string.
            if(_context.DateOfCompletion.Length == 0 | _context.DateOfCompletion == "11.11.1111")
            {
                textBoxFertigstellungszeitpunkt.Text = "Es wurde noch kein Datum eingetragen.";
                _context.DateOfCompletion = "11.11.1111";
            }
            else
            {
                textBoxFertigstellungszeitpunkt.Text = _context.DateOfCompletion;
            }

            // Same rule as for the completion date, applied to the deadline.
            if(_context.TimeLimit.Length == 0 | _context.TimeLimit == "11.11.1111")
            {
                textBoxFrist.Text = "Es wurde noch kein Datum eingetragen.";
                _context.TimeLimit = "11.11.1111";
            }
            else
            {
                textBoxFrist.Text = _context.TimeLimit;
            }

            //überziehung der Frist berechnen
            DateTime frist = Convert.ToDateTime(_context.TimeLimit);
            // Both strings, the "11.11.1111" placeholder included, are parsed with
            // Convert.ToDateTime, so a stored string it cannot parse throws here and stops the
            // rest of the tab from being filled.
            DateTime abschluss = Convert.ToDateTime(_context.DateOfCompletion);
            // TimeSpan.Days counts whole days only and truncates: a completion 3 days and 5 hours
            // after the deadline gives 3, and 20 hours late gives 0, which is shown as not
            // exceeded.
            TimeSpan ueberziehung = abschluss - frist;

            DateTime heute = System.DateTime.Now;  //aktuelles Datum + Zeit holen
            // Delay measured against the current time, used below only when no completion date has
            // been entered.
            TimeSpan ueberschreitung = heute - frist;

            //Frist wurde überschritten
            if (_context.TimeLimit != "11.11.1111" && (ueberziehung.Days) > 0)
            {
                textBoxFristueberschreitung.Text = "Die Frist wurde um " + ueberziehung.Days + " Tag(e) überschritten.";
            }
            else
            {
                //Frist wurde nicht überschritten
                textBoxFristueberschreitung.Text = "Die Frist wurde nicht überschritten.";
            }

            // With no completion date yet, the running delay up to now replaces the message from
            // above. For example, a deadline 4 days and some hours ago shows 4 days.
            if (_context.DateOfCompletion == "11.11.1111" && _context.TimeLimit != "11.11.1111" && (ueberschreitung.Days) > 0)
            {
                textBoxFristueberschreitung.Text = "Die Frist wurde um " + ueberschreitung.Days + " Tag(e) überschritten.";
            }
        }

        /// <summary>
        /// Fills the size tab from the collected lists. Duplicates in _objectOccurences count in
        /// the element and submodel figures, while the definition and type counts are distinct by
        /// ID.
        /// </summary>
        private void InitSizeTab()
        {
            textBoxModellierer.Text = Convert.ToString(_context.NumberOfModelers);
            int numSubmodel = 0;
            foreach (IObjectOccurrence item in _objectOccurences)
            {
                if (item.IsSubmodel)
                {
                    numSubmodel++;
                }
            }
            textBoxTeilModelle.Text = Convert.ToString(numSubmodel);
            textBoxElemente.Text = Convert.ToString(_objectOccurences.Count);
            textBoxUnterschiedlicheElemente.Text = Convert.ToString(_objectDefinitions.Count);
            textBoxObjektTypen.Text = Convert.ToString(_objectTypeDefinitions.Count);                //eingesetzte Objekttypen
            textBoxUnterschiedlicheObjekttypen.Text = Convert.ToString(_objectTypeDefinitions.Count);
            textBoxAttribute.Text = Convert.ToString(_attributes.Count);
            textBoxUnterschiedlicheAttributtypen.Text = Convert.ToString(_attributeTypes.Count);
            textBoxKanten.Text = Convert.ToString(_edges.Count);
            textBoxUnterschiedlicheKantentypen.Text = Convert.ToString(_edgeTypes.Count);
            // getMaxHierarchieLevel must run before the five lines below, because it is what fills
            // _hierarchieLevels; read earlier, all five boxes would show 0.
            textBoxHierarchieMax.Text = Convert.ToString(getMaxHierarchieLevel());
            textBoxHierarchie1.Text = Convert.ToString(_hierarchieLevels[0]);
            textBoxHierarchie2.Text = Convert.ToString(_hierarchieLevels[1]);
            textBoxHierarchie3.Text = Convert.ToString(_hierarchieLevels[2]);
            textBoxHierarchie4.Text = Convert.ToString(_hierarchieLevels[3]);
            textBoxHierarchie5plus.Text = Convert.ToString(_hierarchieLevels[4]);
        }

        /// <summary>
        /// Same pattern as the working time: per distinct definition, summed into totalinfocosts
        /// and combined with the context's own added costs.
        /// </summary>
        private void InitCostTab()
        {
            foreach (IObjectDefinition ob in _objectDefinitions.Values)
            {
                totalinfocosts = totalinfocosts + ob.InformationCosts;
            }

            textBoxKAIKT.Text = Convert.ToString(totalinfocosts);
            textBoxKAGIB.Text = Convert.ToString(_context.AddInformationCosts + totalinfocosts);
            textBoxKAGFU.Text = Convert.ToString(_context.ExceedingDeadlineCosts);
            textBoxKAGTA.Text = Convert.ToString(_context.ToolModifyCosts);
            textBoxKAGPK.Text = Convert.ToString(_context.LaborCosts);
            textBoxKAGKK.Text = Convert.ToString(_context.CommunicationCosts);
        }

        /// <summary>
        /// Gets the maximal hierarchie level of the model. And saves the number of hierarchielevels in an array (_hierarchieLevels[])
        /// </summary>
        private int getMaxHierarchieLevel()
        {
            // The result stays 0 when the context has no root occurrence.
            int maxHierarchie = 0;
            int hierarchie=0;
            foreach (IObjectOccurrence occ in _model.GetContextualObjectOccurrences(_context))
            {
                // Only roots start a measurement. Occurrences that are not roots are reached
                // through their parents, so their leaves are not counted twice from this loop.
                if (occ.IsRoot)
                {
                    hierarchie = getHierarchieLevel(occ, 0);
                    if (hierarchie > maxHierarchie)
                    {
                        maxHierarchie = hierarchie;
                    }
                }

            }
            return maxHierarchie;
        }
        /// <summary>
        /// Returns the hierarchieLevel of an ObjectOccurrence and counts the leaf Object Occurrences per hierarchielevel in an array.
        /// </summary>
        private int getHierarchieLevel(IObjectOccurrence occurence, int currentLevel)
        {
            // Depth of this subtree counted in levels: a leaf at currentLevel returns currentLevel
            // + 1. Example: a root with one childless child returns 2, and the child's leaf is
            // counted in _hierarchieLevels[1].
            int nextLevel = currentLevel + 1;
            ICollection<IObjectOccurrence> childs;

            // An occurrence with no children of its own, whose context rule has a defining context
            // and FULL instantiation, takes the children of its defining occurrence instead.
            // LoadChildObjectOccurencesAndDefinitions uses the same rule, so both walks see the
            // same tree.
            if (occurence.ChildOccurrences.Count == 0 && occurence.DefiningOccurrence != null && occurence.ContextRule != null && occurence.ContextRule.DefiningContext != null && occurence.ContextRule.Instantiation == InstantiationType.FULL)
            {
                childs = occurence.DefiningOccurrence.ChildOccurrences;
            }
            else
            {
                childs = occurence.ChildOccurrences;
            }

            // Only leaves are counted; an inner occurrence adds nothing to the array and only
            // passes on the deepest level of its children.
            if (childs.Count == 0)
            {
                // Levels 4 and up share the last slot, so the index never goes past the
                // five-element array however deep the tree is.
                if (currentLevel > 4)
                {
                    _hierarchieLevels[4]++;
                }
                else
                {
                    _hierarchieLevels[currentLevel]++;
                }
            }
            
            int level = 0;

            // Recursion has no guard against cycles; it relies on the occurrence tree having none.
            foreach (IObjectOccurrence child in childs)
            {
                level = getHierarchieLevel(child, currentLevel + 1);
                if (level > nextLevel)
                {
                    nextLevel = level;
                }
            }

            return nextLevel;
        }

        /// <summary>
        /// Depth-first walk that adds every visited occurrence to _objectOccurences before its
        /// children, and adds its object definition only when that ID is not yet stored.
        /// ObjectDefinition is read without a null check, so each occurrence must have one.
        /// </summary>
        private void LoadChildObjectOccurencesAndDefinitions(IObjectOccurrence occ)
        {
            IObjectDefinition objDef = occ.ObjectDefinition;
            ICollection<IObjectOccurrence> childs;

            // Same child-selection rule as in getHierarchieLevel: a FULL-instantiated occurrence
            // with no own children borrows those of its defining occurrence.
            if (occ.ChildOccurrences.Count == 0 && occ.DefiningOccurrence != null && occ.ContextRule != null && occ.ContextRule.DefiningContext != null && occ.ContextRule.Instantiation == InstantiationType.FULL)
            {
                childs = occ.DefiningOccurrence.ChildOccurrences;
            }
            else
            {
                childs = occ.ChildOccurrences;
            }

            // Added without a duplicate check, unlike the definitions below. An occurrence reached
            // twice appears twice and is counted twice in the size tab.
            _objectOccurences.Add(occ);

            if (!_objectDefinitions.ContainsKey(objDef.ID))
            {
                _objectDefinitions.Add(objDef.ID, objDef);

            }

            foreach (IObjectOccurrence oc in childs)
            {
                LoadChildObjectOccurencesAndDefinitions(oc);
            }
        }
        /// <summary>
        /// Adds all ObjectTypeDefinitions known by ObjectOccurences into _objectTypeDefinitions
        /// </summary>
        private void LoadObjectTypeDefinitions()
        {
            // Type definitions are taken from distinct object definitions, so the result is the
            // set of types actually used in the context.
            foreach (IObjectDefinition objDef in _objectDefinitions.Values)
            {
                if (!_objectTypeDefinitions.ContainsKey(objDef.ObjectTypeDefinition.ID))
                {
                    _objectTypeDefinitions.Add(objDef.ObjectTypeDefinition.ID, objDef.ObjectTypeDefinition);
                }
            }
        }
        /// <summary>
        /// Adds all Attributes known by ObjectOccurrences into _attributes
        /// </summary>
        private void LoadAttributes()
        {
            // IList.Contains compares with the element's Equals, so an attribute reached through
            // two occurrences is stored once only if both yield an equal object. The lookup is
            // linear, so the loop grows with the square of the attribute count.
            foreach (IObjectOccurrence oc in _objectOccurences)
            {
                foreach (IAttribute attribute in oc.Attributes)
                {
                    if (!_attributes.Contains(attribute))
                    {
                        _attributes.Add(attribute);

                        //add the attribute type
                        if (!_attributeTypes.Contains(attribute.AttributeType))
                        {
                            _attributeTypes.Add(attribute.AttributeType);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Adds all Edges known by ObjectOccurrences into _edges
        /// </summary>
        private void LoadEdges()
        {
            // Same collection rule as LoadAttributes, applied to edges and their edge types.
            foreach (IObjectOccurrence oc in _objectOccurences)
            {
                foreach (IEdge edge in oc.Edges)
                {
                    if (!_edges.Contains(edge))
                    {
                        _edges.Add(edge);

                        //add the edge type
                        if (!_edgeTypes.Contains(edge.EdgeType))
                        {
                            _edgeTypes.Add(edge.EdgeType);
                        }
                    }
                }
            }
        }
        //Button1.Zusätzliche Bearbeitungszeit ADDIEREN.
        private void buttonKABZA_Click(object sender, EventArgs e)
        {
            // The add and subtract handlers for each counter follow this pattern: parse the input
            // box as an int, change the context property, then refresh the total box. An empty or
            // non-numeric input raises FormatException and nothing changes. A number too large for
            // int raises OverflowException, which the general handler shows.
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxZusaetzlicheBearbeitungszeit.Text);
                _context.AddWorkingTime = _context.AddWorkingTime + zusaetzlicheBz;
                // The total shows the context's added time plus the definitions' summed
                // WorkingTime from totaltime, matching what InitTimeTab displayed.
                textBoxGesamtbearbeitungszeit.Text = Convert.ToString(_context.AddWorkingTime + totaltime);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button2.Zusätzliche Bearbeitungszeit SUBTRAHIEREN.
        private void buttonKABZS_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxZusaetzlicheBearbeitungszeit.Text);
                _context.AddWorkingTime = _context.AddWorkingTime - zusaetzlicheBz;
                // Extra working time is kept at 0 or more: with 3 stored and 5 entered, the result
                // is -2 and is set to 0. A negative input adds to the value instead.
                if (_context.AddWorkingTime < 0)
                {
                    _context.AddWorkingTime = 0;
                }
                textBoxGesamtbearbeitungszeit.Text = Convert.ToString(_context.AddWorkingTime + totaltime);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button1.Modellierer Addieren
        private void buttonKAMAA_Click(object sender, EventArgs e)
        {
            // No upper bound is checked; the count only moves by one per click.
            _context.NumberOfModelers++;
            textBoxModellierer.Text = Convert.ToString(_context.NumberOfModelers);

        }

        //Button2.Modellierer Subtrahieren
        private void buttonKAMAS_Click(object sender, EventArgs e)
        {
            // The modeler count never drops below 0; at 0 the click does nothing and the box is
            // left as is.
            if (_context.NumberOfModelers > 0)
            {
                _context.NumberOfModelers--;
                textBoxModellierer.Text = Convert.ToString(_context.NumberOfModelers);
            }


        }

        //Button1.Zusätzliche Informationsbeschaffungskosten Addieren
        private void buttonKAIBA_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzIB.Text);
                _context.AddInformationCosts = _context.AddInformationCosts + zusaetzlicheBz;
                // The total information cost is the context's extra costs plus totalinfocosts from
                // the definitions, as first shown by InitCostTab.
                textBoxKAGIB.Text = Convert.ToString(_context.AddInformationCosts + totalinfocosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button2.Zusätzliche Informationsbeschaffungskosten Subtrahieren
        private void buttonKAIBS_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzIB.Text);
                _context.AddInformationCosts = _context.AddInformationCosts - zusaetzlicheBz;
                // Same floor of 0 as for the extra working time.
                if (_context.AddInformationCosts < 0)
                {
                    _context.AddInformationCosts = 0;
                }
                textBoxKAGIB.Text = Convert.ToString(_context.AddInformationCosts + totalinfocosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button1.Toolanpassungskosten Addieren
        private void buttonKATAA_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzTA.Text);
                _context.ToolModifyCosts = _context.ToolModifyCosts + zusaetzlicheBz;
                textBoxKAGTA.Text = Convert.ToString(_context.ToolModifyCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button2.Toolanpassungskosten Subtrahieren
        private void buttonKATAS_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzTA.Text);
                // Unlike the working time and information costs, this subtraction has no floor, so
                // the tool cost can become negative. The same holds for the deadline, labor and
                // communication cost handlers below.
                _context.ToolModifyCosts = _context.ToolModifyCosts - zusaetzlicheBz;
                textBoxKAGTA.Text = Convert.ToString(_context.ToolModifyCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button1.Fristüberschreitungskosten Addieren
        private void buttonKAFUA_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzFU.Text);
                _context.ExceedingDeadlineCosts = _context.ExceedingDeadlineCosts + zusaetzlicheBz;
                textBoxKAGFU.Text = Convert.ToString(_context.ExceedingDeadlineCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //Button2.Fristüberschreitungskosten Subtrahieren
        private void buttonKAFUS_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzFU.Text);
                _context.ExceedingDeadlineCosts = _context.ExceedingDeadlineCosts - zusaetzlicheBz;
                textBoxKAGFU.Text = Convert.ToString(_context.ExceedingDeadlineCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button1.Personalkosten Addieren
        private void buttonKAPKA_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzPK.Text);
                _context.LaborCosts = _context.LaborCosts + zusaetzlicheBz;
                textBoxKAGPK.Text = Convert.ToString(_context.LaborCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button2.Personalkosten Subtrahieren
        private void buttonKAPKS_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzPK.Text);
                _context.LaborCosts = _context.LaborCosts - zusaetzlicheBz;
                textBoxKAGPK.Text = Convert.ToString(_context.LaborCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }
        }

        //Button1.Kommunikationskosten Addieren
        private void buttonKAKKA_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzKK.Text);
                _context.CommunicationCosts = _context.CommunicationCosts + zusaetzlicheBz;
                textBoxKAGKK.Text = Convert.ToString(_context.CommunicationCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //Button2.Kommunikationskosten Subtrahieren
        private void buttonKAKKS_Click(object sender, EventArgs e)
        {
            try
            {
                int zusaetzlicheBz = Convert.ToInt32(textBoxKAzKK.Text);
                _context.CommunicationCosts = _context.CommunicationCosts - zusaetzlicheBz;
                textBoxKAGKK.Text = Convert.ToString(_context.CommunicationCosts);
            }
            catch (LockingNotPossibleRemotingException x)
            {
                MessageBox.Show(x.Message);
            }
            catch (FormatException)
            {
                MessageBox.Show("Es wird eine ganze Zahl erwartet!");
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
            }

        }

        //Fertigstellungszeitpunkt ändern
        private void buttonKAFSZ_Click(object sender, EventArgs e)
        {
            // Convert.ToString of the picker value gives a date with a time part in the current
            // culture, so the stored string is not in the "11.11.1111" form. That string is also
            // what the deadline checks later parse back.
            _context.DateOfCompletion = Convert.ToString(dateTimePickerKAFSZ.Value);
            textBoxFertigstellungszeitpunkt.Text = _context.DateOfCompletion;

            //überziehung der Frist berechnen
            DateTime frist = Convert.ToDateTime(_context.TimeLimit);
            DateTime abschluss = Convert.ToDateTime(_context.DateOfCompletion);
            // The overdue check is repeated here so the message follows the new completion date at
            // once. The rules are the same as in InitTimeTab: whole days only, and a deadline of
            // "11.11.1111" means no deadline.
            TimeSpan ueberziehung = abschluss - frist;

            DateTime heute = System.DateTime.Now;  //aktuelles Datum + Zeit holen
            TimeSpan ueberschreitung = heute - frist;

            //Frist wurde überschritten
            if (_context.TimeLimit != "11.11.1111" && (ueberziehung.Days) > 0)
            {
                textBoxFristueberschreitung.Text = "Die Frist wurde um " + ueberziehung.Days + " Tag(e) überschritten.";
            }
            else
            {
                //Frist wurde nicht überschritten
                textBoxFristueberschreitung.Text = "Die Frist wurde nicht überschritten.";
            }

            if (_context.DateOfCompletion == "11.11.1111" && (ueberschreitung.Days) > 0)
            {
                textBoxFristueberschreitung.Text = "Die Frist wurde um " + ueberschreitung.Days + " Tag(e) überschritten.";
            }
        }

        //Frist ändern
        private void buttonKAF_Click(object sender, EventArgs e)
        {
            // Stores the chosen deadline the same way the completion date is stored, as a
            // culture-formatted date and time string.
            _context.TimeLimit = Convert.ToString(dateTimePickerKAF.Value);
            textBoxFrist.Text = _context.TimeLimit;

            //überziehung der Frist berechnen
            DateTime frist = Convert.ToDateTime(_context.TimeLimit);
            DateTime abschluss = Convert.ToDateTime(_context.DateOfCompletion);
            TimeSpan ueberziehung = abschluss - frist;

            DateTime heute = System.DateTime.Now;  //aktuelles Datum + Zeit holen
            TimeSpan ueberschreitung = heute - frist;

            //Frist wurde überschritten
            if ((ueberziehung.Days) > 0)
            {
                textBoxFristueberschreitung.Text = "Die Frist wurde um " + ueberziehung.Days + " Tag(e) überschritten.";
            }
            else
            {
                //Frist wurde nicht überschritten
                textBoxFristueberschreitung.Text = "Die Frist wurde nicht überschritten.";
            }

            // With no completion date entered, the delay is measured from the new deadline to now,
            // as in InitTimeTab.
            if (_context.DateOfCompletion == "11.11.1111" && (ueberschreitung.Days) > 0)
            {
                textBoxFristueberschreitung.Text = "Die Frist wurde um " + ueberschreitung.Days + " Tag(e) überschritten.";
            }

        }

        //Button "OK" schließt das Fenster.
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Frees the container of designer components, if one was created, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs Zeit, Größe and Kosten inside tabControl1, sets their layout and
        /// connects each plus or minus button to its handler. The modeler buttons named
        /// buttonModellierer... are connected to buttonKAMAA_Click and buttonKAMAS_Click. Every
        /// output box is read-only and out of the tab order, so the user only types into the input
        /// boxes and the date pickers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContextProperties));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxKontextName = new System.Windows.Forms.TextBox();
            this.Kosten = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonKAKKS = new System.Windows.Forms.Button();
            this.buttonKAKKA = new System.Windows.Forms.Button();
            this.buttonKAPKS = new System.Windows.Forms.Button();
            this.buttonKAPKA = new System.Windows.Forms.Button();
            this.buttonKATAS = new System.Windows.Forms.Button();
            this.buttonKATAA = new System.Windows.Forms.Button();
            this.buttonKAFUS = new System.Windows.Forms.Button();
            this.buttonKAFUA = new System.Windows.Forms.Button();
            this.label53 = new System.Windows.Forms.Label();
            this.textBoxKAGKK = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.textBoxKAGPK = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.textBoxKAGTA = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.textBoxKAGFU = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBoxKAIKT = new System.Windows.Forms.TextBox();
            this.buttonKAIBS = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxKAzKK = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.textBoxKAzPK = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxKAzTA = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxKAzFU = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxKAGIB = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonKAIBA = new System.Windows.Forms.Button();
            this.textBoxKAzIB = new System.Windows.Forms.TextBox();
            this.Größe = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxTeilModelle = new System.Windows.Forms.TextBox();
            this.labelAnzahlTeilmodelle = new System.Windows.Forms.Label();
            this.buttonModelliererSubtrahieren = new System.Windows.Forms.Button();
            this.buttonModelliererAddieren = new System.Windows.Forms.Button();
            this.textBoxHierarchie5plus = new System.Windows.Forms.TextBox();
            this.labelAnzahlHierarchie5plus = new System.Windows.Forms.Label();
            this.textBoxHierarchie4 = new System.Windows.Forms.TextBox();
            this.textBoxHierarchie3 = new System.Windows.Forms.TextBox();
            this.textBoxHierarchie2 = new System.Windows.Forms.TextBox();
            this.textBoxHierarchie1 = new System.Windows.Forms.TextBox();
            this.textBoxHierarchieMax = new System.Windows.Forms.TextBox();
            this.textBoxUnterschiedlicheKantentypen = new System.Windows.Forms.TextBox();
            this.textBoxKanten = new System.Windows.Forms.TextBox();
            this.textBoxUnterschiedlicheAttributtypen = new System.Windows.Forms.TextBox();
            this.textBoxAttribute = new System.Windows.Forms.TextBox();
            this.textBoxUnterschiedlicheObjekttypen = new System.Windows.Forms.TextBox();
            this.textBoxObjektTypen = new System.Windows.Forms.TextBox();
            this.labelAnzahlHierarchie4 = new System.Windows.Forms.Label();
            this.textBoxUnterschiedlicheElemente = new System.Windows.Forms.TextBox();
            this.labelAnzahlHierarchie3 = new System.Windows.Forms.Label();
            this.labelAnzahlHierarchie2 = new System.Windows.Forms.Label();
            this.labelAnzahlHierarchie1 = new System.Windows.Forms.Label();
            this.labelHierarchieMax = new System.Windows.Forms.Label();
            this.labelAnzahlUnterschiedlicheET = new System.Windows.Forms.Label();
            this.labelAnzahlEingesetzterET = new System.Windows.Forms.Label();
            this.labelAnzahlUnterschiedlicheAT = new System.Windows.Forms.Label();
            this.labelAnzahlEingesetzteAttribute = new System.Windows.Forms.Label();
            this.labelAnzahlUnterschiedlicheOT = new System.Windows.Forms.Label();
            this.labelAnzahlEingesetzteOT = new System.Windows.Forms.Label();
            this.labelAnzahlUnterschiedlicheElemente = new System.Windows.Forms.Label();
            this.textBoxElemente = new System.Windows.Forms.TextBox();
            this.labelAnzahlEingesetzteElemente = new System.Windows.Forms.Label();
            this.textBoxModellierer = new System.Windows.Forms.TextBox();
            this.labelAnzahlModellierer = new System.Windows.Forms.Label();
            this.Zeit = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dateTimePickerKAFSZ = new System.Windows.Forms.DateTimePicker();
            this.buttonKAFSZ = new System.Windows.Forms.Button();
            this.dateTimePickerKAF = new System.Windows.Forms.DateTimePicker();
            this.textBoxFrist = new System.Windows.Forms.TextBox();
            this.buttonKAF = new System.Windows.Forms.Button();
            this.textBoxErstellzeitpunkt = new System.Windows.Forms.TextBox();
            this.textBoxFertigstellungszeitpunkt = new System.Windows.Forms.TextBox();
            this.textBoxFristueberschreitung = new System.Windows.Forms.TextBox();
            this.buttonKABZS = new System.Windows.Forms.Button();
            this.labelFristueberschreitung = new System.Windows.Forms.Label();
            this.labelFertigstellungszeitpunkt = new System.Windows.Forms.Label();
            this.labelFrist = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxBearbeitungszeitTeilmodelle = new System.Windows.Forms.TextBox();
            this.labelBearbeitungszeitTeilmodelle = new System.Windows.Forms.Label();
            this.labelErstellzeitpunkt = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxGesamtbearbeitungszeit = new System.Windows.Forms.TextBox();
            this.labelGesamtbearbeitungszeit = new System.Windows.Forms.Label();
            this.buttonKABZA = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxZusaetzlicheBearbeitungszeit = new System.Windows.Forms.TextBox();
            this.labelZusaetzlicheBearbeitungszeit = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.buttonOk = new System.Windows.Forms.Button();
            this.Kosten.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.Größe.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.Zeit.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Name:";
            // 
            // textBoxKontextName
            // 
            this.textBoxKontextName.Location = new System.Drawing.Point(56, 14);
            this.textBoxKontextName.Name = "textBoxKontextName";
            this.textBoxKontextName.ReadOnly = true;
            this.textBoxKontextName.Size = new System.Drawing.Size(393, 20);
            this.textBoxKontextName.TabIndex = 25;
            this.textBoxKontextName.TabStop = false;
            // 
            // Kosten
            // 
            this.Kosten.Controls.Add(this.groupBox3);
            this.Kosten.Location = new System.Drawing.Point(4, 22);
            this.Kosten.Name = "Kosten";
            this.Kosten.Size = new System.Drawing.Size(429, 443);
            this.Kosten.TabIndex = 3;
            this.Kosten.Text = "Kosten";
            this.Kosten.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonKAKKS);
            this.groupBox3.Controls.Add(this.buttonKAKKA);
            this.groupBox3.Controls.Add(this.buttonKAPKS);
            this.groupBox3.Controls.Add(this.buttonKAPKA);
            this.groupBox3.Controls.Add(this.buttonKATAS);
            this.groupBox3.Controls.Add(this.buttonKATAA);
            this.groupBox3.Controls.Add(this.buttonKAFUS);
            this.groupBox3.Controls.Add(this.buttonKAFUA);
            this.groupBox3.Controls.Add(this.label53);
            this.groupBox3.Controls.Add(this.textBoxKAGKK);
            this.groupBox3.Controls.Add(this.label51);
            this.groupBox3.Controls.Add(this.textBoxKAGPK);
            this.groupBox3.Controls.Add(this.label49);
            this.groupBox3.Controls.Add(this.textBoxKAGTA);
            this.groupBox3.Controls.Add(this.label47);
            this.groupBox3.Controls.Add(this.textBoxKAGFU);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.textBoxKAIKT);
            this.groupBox3.Controls.Add(this.buttonKAIBS);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.textBoxKAzKK);
            this.groupBox3.Controls.Add(this.label36);
            this.groupBox3.Controls.Add(this.textBoxKAzPK);
            this.groupBox3.Controls.Add(this.label34);
            this.groupBox3.Controls.Add(this.textBoxKAzTA);
            this.groupBox3.Controls.Add(this.label32);
            this.groupBox3.Controls.Add(this.textBoxKAzFU);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.textBoxKAGIB);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.buttonKAIBA);
            this.groupBox3.Controls.Add(this.textBoxKAzIB);
            this.groupBox3.Location = new System.Drawing.Point(6, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(420, 437);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            // 
            // buttonKAKKS
            // 
            this.buttonKAKKS.Location = new System.Drawing.Point(377, 294);
            this.buttonKAKKS.Name = "buttonKAKKS";
            this.buttonKAKKS.Size = new System.Drawing.Size(33, 21);
            this.buttonKAKKS.TabIndex = 69;
            this.buttonKAKKS.TabStop = false;
            this.buttonKAKKS.Text = "-";
            this.buttonKAKKS.UseVisualStyleBackColor = true;
            this.buttonKAKKS.Click += new System.EventHandler(this.buttonKAKKS_Click);
            // 
            // buttonKAKKA
            // 
            this.buttonKAKKA.Location = new System.Drawing.Point(336, 294);
            this.buttonKAKKA.Name = "buttonKAKKA";
            this.buttonKAKKA.Size = new System.Drawing.Size(33, 21);
            this.buttonKAKKA.TabIndex = 68;
            this.buttonKAKKA.TabStop = false;
            this.buttonKAKKA.Text = "+";
            this.buttonKAKKA.UseVisualStyleBackColor = true;
            this.buttonKAKKA.Click += new System.EventHandler(this.buttonKAKKA_Click);
            // 
            // buttonKAPKS
            // 
            this.buttonKAPKS.Location = new System.Drawing.Point(377, 235);
            this.buttonKAPKS.Name = "buttonKAPKS";
            this.buttonKAPKS.Size = new System.Drawing.Size(33, 21);
            this.buttonKAPKS.TabIndex = 67;
            this.buttonKAPKS.TabStop = false;
            this.buttonKAPKS.Text = "-";
            this.buttonKAPKS.UseVisualStyleBackColor = true;
            this.buttonKAPKS.Click += new System.EventHandler(this.buttonKAPKS_Click);
            // 
            // buttonKAPKA
            // 
            this.buttonKAPKA.Location = new System.Drawing.Point(338, 235);
            this.buttonKAPKA.Name = "buttonKAPKA";
            this.buttonKAPKA.Size = new System.Drawing.Size(33, 21);
            this.buttonKAPKA.TabIndex = 66;
            this.buttonKAPKA.TabStop = false;
            this.buttonKAPKA.Text = "+";
            this.buttonKAPKA.UseVisualStyleBackColor = true;
            this.buttonKAPKA.Click += new System.EventHandler(this.buttonKAPKA_Click);
            // 
            // buttonKATAS
            // 
            this.buttonKATAS.Location = new System.Drawing.Point(377, 173);
            this.buttonKATAS.Name = "buttonKATAS";
            this.buttonKATAS.Size = new System.Drawing.Size(33, 21);
            this.buttonKATAS.TabIndex = 65;
            this.buttonKATAS.TabStop = false;
            this.buttonKATAS.Text = "-";
            this.buttonKATAS.UseVisualStyleBackColor = true;
            this.buttonKATAS.Click += new System.EventHandler(this.buttonKATAS_Click);
            // 
            // buttonKATAA
            // 
            this.buttonKATAA.Location = new System.Drawing.Point(338, 174);
            this.buttonKATAA.Name = "buttonKATAA";
            this.buttonKATAA.Size = new System.Drawing.Size(33, 21);
            this.buttonKATAA.TabIndex = 64;
            this.buttonKATAA.TabStop = false;
            this.buttonKATAA.Text = "+";
            this.buttonKATAA.UseVisualStyleBackColor = true;
            this.buttonKATAA.Click += new System.EventHandler(this.buttonKATAA_Click);
            // 
            // buttonKAFUS
            // 
            this.buttonKAFUS.Location = new System.Drawing.Point(377, 113);
            this.buttonKAFUS.Name = "buttonKAFUS";
            this.buttonKAFUS.Size = new System.Drawing.Size(33, 21);
            this.buttonKAFUS.TabIndex = 63;
            this.buttonKAFUS.TabStop = false;
            this.buttonKAFUS.Text = "-";
            this.buttonKAFUS.UseVisualStyleBackColor = true;
            this.buttonKAFUS.Click += new System.EventHandler(this.buttonKAFUS_Click);
            // 
            // buttonKAFUA
            // 
            this.buttonKAFUA.Location = new System.Drawing.Point(338, 113);
            this.buttonKAFUA.Name = "buttonKAFUA";
            this.buttonKAFUA.Size = new System.Drawing.Size(33, 21);
            this.buttonKAFUA.TabIndex = 62;
            this.buttonKAFUA.TabStop = false;
            this.buttonKAFUA.Text = "+";
            this.buttonKAFUA.UseVisualStyleBackColor = true;
            this.buttonKAFUA.Click += new System.EventHandler(this.buttonKAFUA_Click);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(5, 324);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(161, 13);
            this.label53.TabIndex = 60;
            this.label53.Text = "Gesamt- Kommunikationskosten:";
            // 
            // textBoxKAGKK
            // 
            this.textBoxKAGKK.Location = new System.Drawing.Point(249, 321);
            this.textBoxKAGKK.Name = "textBoxKAGKK";
            this.textBoxKAGKK.ReadOnly = true;
            this.textBoxKAGKK.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAGKK.TabIndex = 59;
            this.textBoxKAGKK.TabStop = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(6, 264);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(125, 13);
            this.label51.TabIndex = 57;
            this.label51.Text = "Gesamt- Personalkosten:";
            // 
            // textBoxKAGPK
            // 
            this.textBoxKAGPK.Location = new System.Drawing.Point(249, 261);
            this.textBoxKAGPK.Name = "textBoxKAGPK";
            this.textBoxKAGPK.ReadOnly = true;
            this.textBoxKAGPK.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAGPK.TabIndex = 56;
            this.textBoxKAGPK.TabStop = false;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(6, 203);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(162, 13);
            this.label49.TabIndex = 54;
            this.label49.Text = "Gesamt- Toolanpassungskosten:";
            // 
            // textBoxKAGTA
            // 
            this.textBoxKAGTA.Location = new System.Drawing.Point(249, 200);
            this.textBoxKAGTA.Name = "textBoxKAGTA";
            this.textBoxKAGTA.ReadOnly = true;
            this.textBoxKAGTA.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAGTA.TabIndex = 53;
            this.textBoxKAGTA.TabStop = false;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(6, 142);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(178, 13);
            this.label47.TabIndex = 51;
            this.label47.Text = "Gesamt- Fristüberschreitungskosten:";
            // 
            // textBoxKAGFU
            // 
            this.textBoxKAGFU.Location = new System.Drawing.Point(249, 139);
            this.textBoxKAGFU.Name = "textBoxKAGFU";
            this.textBoxKAGFU.ReadOnly = true;
            this.textBoxKAGFU.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAGFU.TabIndex = 50;
            this.textBoxKAGFU.TabStop = false;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(6, 29);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(241, 13);
            this.label44.TabIndex = 49;
            this.label44.Text = "Informationsbeschaffungskosten aller Teilmodelle:";
            // 
            // textBoxKAIKT
            // 
            this.textBoxKAIKT.Location = new System.Drawing.Point(249, 26);
            this.textBoxKAIKT.Name = "textBoxKAIKT";
            this.textBoxKAIKT.ReadOnly = true;
            this.textBoxKAIKT.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAIKT.TabIndex = 47;
            this.textBoxKAIKT.TabStop = false;
            // 
            // buttonKAIBS
            // 
            this.buttonKAIBS.Location = new System.Drawing.Point(377, 50);
            this.buttonKAIBS.Name = "buttonKAIBS";
            this.buttonKAIBS.Size = new System.Drawing.Size(33, 21);
            this.buttonKAIBS.TabIndex = 46;
            this.buttonKAIBS.TabStop = false;
            this.buttonKAIBS.Text = "-";
            this.buttonKAIBS.UseVisualStyleBackColor = true;
            this.buttonKAIBS.Click += new System.EventHandler(this.buttonKAIBS_Click);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(5, 298);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(119, 13);
            this.label38.TabIndex = 28;
            this.label38.Text = "Kommunikationskosten:";
            // 
            // textBoxKAzKK
            // 
            this.textBoxKAzKK.Location = new System.Drawing.Point(249, 295);
            this.textBoxKAzKK.Name = "textBoxKAzKK";
            this.textBoxKAzKK.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAzKK.TabIndex = 5;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(6, 238);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(83, 13);
            this.label36.TabIndex = 25;
            this.label36.Text = "Personalkosten:";
            // 
            // textBoxKAzPK
            // 
            this.textBoxKAzPK.Location = new System.Drawing.Point(249, 235);
            this.textBoxKAzPK.Name = "textBoxKAzPK";
            this.textBoxKAzPK.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAzPK.TabIndex = 4;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(6, 177);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(120, 13);
            this.label34.TabIndex = 22;
            this.label34.Text = "Toolanpassungskosten:";
            // 
            // textBoxKAzTA
            // 
            this.textBoxKAzTA.Location = new System.Drawing.Point(248, 174);
            this.textBoxKAzTA.Name = "textBoxKAzTA";
            this.textBoxKAzTA.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAzTA.TabIndex = 3;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(5, 116);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(136, 13);
            this.label32.TabIndex = 19;
            this.label32.Text = "Fristüberschreitungskosten:";
            // 
            // textBoxKAzFU
            // 
            this.textBoxKAzFU.Location = new System.Drawing.Point(249, 113);
            this.textBoxKAzFU.Name = "textBoxKAzFU";
            this.textBoxKAzFU.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAzFU.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 77);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(205, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Gesamt- Informationsbeschaffungskosten:";
            // 
            // textBoxKAGIB
            // 
            this.textBoxKAGIB.Location = new System.Drawing.Point(249, 74);
            this.textBoxKAGIB.Name = "textBoxKAGIB";
            this.textBoxKAGIB.ReadOnly = true;
            this.textBoxKAGIB.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAGIB.TabIndex = 16;
            this.textBoxKAGIB.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(218, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "zusätzliche Informationsbeschaffungskosten:";
            // 
            // buttonKAIBA
            // 
            this.buttonKAIBA.Location = new System.Drawing.Point(338, 50);
            this.buttonKAIBA.Name = "buttonKAIBA";
            this.buttonKAIBA.Size = new System.Drawing.Size(33, 21);
            this.buttonKAIBA.TabIndex = 15;
            this.buttonKAIBA.TabStop = false;
            this.buttonKAIBA.Text = "+";
            this.buttonKAIBA.UseVisualStyleBackColor = true;
            this.buttonKAIBA.Click += new System.EventHandler(this.buttonKAIBA_Click);
            // 
            // textBoxKAzIB
            // 
            this.textBoxKAzIB.Location = new System.Drawing.Point(249, 50);
            this.textBoxKAzIB.Name = "textBoxKAzIB";
            this.textBoxKAzIB.Size = new System.Drawing.Size(62, 20);
            this.textBoxKAzIB.TabIndex = 1;
            // 
            // Größe
            // 
            this.Größe.Controls.Add(this.groupBox2);
            this.Größe.Location = new System.Drawing.Point(4, 22);
            this.Größe.Name = "Größe";
            this.Größe.Padding = new System.Windows.Forms.Padding(3);
            this.Größe.Size = new System.Drawing.Size(429, 443);
            this.Größe.TabIndex = 1;
            this.Größe.Text = "Größe";
            this.Größe.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxTeilModelle);
            this.groupBox2.Controls.Add(this.labelAnzahlTeilmodelle);
            this.groupBox2.Controls.Add(this.buttonModelliererSubtrahieren);
            this.groupBox2.Controls.Add(this.buttonModelliererAddieren);
            this.groupBox2.Controls.Add(this.textBoxHierarchie5plus);
            this.groupBox2.Controls.Add(this.labelAnzahlHierarchie5plus);
            this.groupBox2.Controls.Add(this.textBoxHierarchie4);
            this.groupBox2.Controls.Add(this.textBoxHierarchie3);
            this.groupBox2.Controls.Add(this.textBoxHierarchie2);
            this.groupBox2.Controls.Add(this.textBoxHierarchie1);
            this.groupBox2.Controls.Add(this.textBoxHierarchieMax);
            this.groupBox2.Controls.Add(this.textBoxUnterschiedlicheKantentypen);
            this.groupBox2.Controls.Add(this.textBoxKanten);
            this.groupBox2.Controls.Add(this.textBoxUnterschiedlicheAttributtypen);
            this.groupBox2.Controls.Add(this.textBoxAttribute);
            this.groupBox2.Controls.Add(this.textBoxUnterschiedlicheObjekttypen);
            this.groupBox2.Controls.Add(this.textBoxObjektTypen);
            this.groupBox2.Controls.Add(this.labelAnzahlHierarchie4);
            this.groupBox2.Controls.Add(this.textBoxUnterschiedlicheElemente);
            this.groupBox2.Controls.Add(this.labelAnzahlHierarchie3);
            this.groupBox2.Controls.Add(this.labelAnzahlHierarchie2);
            this.groupBox2.Controls.Add(this.labelAnzahlHierarchie1);
            this.groupBox2.Controls.Add(this.labelHierarchieMax);
            this.groupBox2.Controls.Add(this.labelAnzahlUnterschiedlicheET);
            this.groupBox2.Controls.Add(this.labelAnzahlEingesetzterET);
            this.groupBox2.Controls.Add(this.labelAnzahlUnterschiedlicheAT);
            this.groupBox2.Controls.Add(this.labelAnzahlEingesetzteAttribute);
            this.groupBox2.Controls.Add(this.labelAnzahlUnterschiedlicheOT);
            this.groupBox2.Controls.Add(this.labelAnzahlEingesetzteOT);
            this.groupBox2.Controls.Add(this.labelAnzahlUnterschiedlicheElemente);
            this.groupBox2.Controls.Add(this.textBoxElemente);
            this.groupBox2.Controls.Add(this.labelAnzahlEingesetzteElemente);
            this.groupBox2.Controls.Add(this.textBoxModellierer);
            this.groupBox2.Controls.Add(this.labelAnzahlModellierer);
            this.groupBox2.Location = new System.Drawing.Point(6, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(421, 437);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // textBoxTeilModelle
            // 
            this.textBoxTeilModelle.Location = new System.Drawing.Point(173, 39);
            this.textBoxTeilModelle.Name = "textBoxTeilModelle";
            this.textBoxTeilModelle.ReadOnly = true;
            this.textBoxTeilModelle.Size = new System.Drawing.Size(68, 20);
            this.textBoxTeilModelle.TabIndex = 55;
            this.textBoxTeilModelle.TabStop = false;
            // 
            // labelAnzahlTeilmodelle
            // 
            this.labelAnzahlTeilmodelle.AutoSize = true;
            this.labelAnzahlTeilmodelle.Location = new System.Drawing.Point(5, 42);
            this.labelAnzahlTeilmodelle.Name = "labelAnzahlTeilmodelle";
            this.labelAnzahlTeilmodelle.Size = new System.Drawing.Size(73, 13);
            this.labelAnzahlTeilmodelle.TabIndex = 54;
            this.labelAnzahlTeilmodelle.Text = "# Teilmodelle:";
            // 
            // buttonModelliererSubtrahieren
            // 
            this.buttonModelliererSubtrahieren.Location = new System.Drawing.Point(307, 13);
            this.buttonModelliererSubtrahieren.Name = "buttonModelliererSubtrahieren";
            this.buttonModelliererSubtrahieren.Size = new System.Drawing.Size(33, 21);
            this.buttonModelliererSubtrahieren.TabIndex = 53;
            this.buttonModelliererSubtrahieren.TabStop = false;
            this.buttonModelliererSubtrahieren.Text = "-";
            this.buttonModelliererSubtrahieren.UseVisualStyleBackColor = true;
            this.buttonModelliererSubtrahieren.Click += new System.EventHandler(this.buttonKAMAS_Click);
            // 
            // buttonModelliererAddieren
            // 
            this.buttonModelliererAddieren.Location = new System.Drawing.Point(268, 13);
            this.buttonModelliererAddieren.Name = "buttonModelliererAddieren";
            this.buttonModelliererAddieren.Size = new System.Drawing.Size(33, 21);
            this.buttonModelliererAddieren.TabIndex = 52;
            this.buttonModelliererAddieren.TabStop = false;
            this.buttonModelliererAddieren.Text = "+";
            this.buttonModelliererAddieren.UseVisualStyleBackColor = true;
            this.buttonModelliererAddieren.Click += new System.EventHandler(this.buttonKAMAA_Click);
            // 
            // textBoxHierarchie5plus
            // 
            this.textBoxHierarchie5plus.Location = new System.Drawing.Point(173, 403);
            this.textBoxHierarchie5plus.Name = "textBoxHierarchie5plus";
            this.textBoxHierarchie5plus.ReadOnly = true;
            this.textBoxHierarchie5plus.Size = new System.Drawing.Size(68, 20);
            this.textBoxHierarchie5plus.TabIndex = 51;
            this.textBoxHierarchie5plus.TabStop = false;
            // 
            // labelAnzahlHierarchie5plus
            // 
            this.labelAnzahlHierarchie5plus.AutoSize = true;
            this.labelAnzahlHierarchie5plus.Location = new System.Drawing.Point(6, 406);
            this.labelAnzahlHierarchie5plus.Name = "labelAnzahlHierarchie5plus";
            this.labelAnzahlHierarchie5plus.Size = new System.Drawing.Size(112, 13);
            this.labelAnzahlHierarchie5plus.TabIndex = 50;
            this.labelAnzahlHierarchie5plus.Text = "# Hierarchiestufe >=5:";
            // 
            // textBoxHierarchie4
            // 
            this.textBoxHierarchie4.Location = new System.Drawing.Point(173, 377);
            this.textBoxHierarchie4.Name = "textBoxHierarchie4";
            this.textBoxHierarchie4.ReadOnly = true;
            this.textBoxHierarchie4.Size = new System.Drawing.Size(68, 20);
            this.textBoxHierarchie4.TabIndex = 49;
            this.textBoxHierarchie4.TabStop = false;
            // 
            // textBoxHierarchie3
            // 
            this.textBoxHierarchie3.Location = new System.Drawing.Point(173, 351);
            this.textBoxHierarchie3.Name = "textBoxHierarchie3";
            this.textBoxHierarchie3.ReadOnly = true;
            this.textBoxHierarchie3.Size = new System.Drawing.Size(68, 20);
            this.textBoxHierarchie3.TabIndex = 48;
            this.textBoxHierarchie3.TabStop = false;
            // 
            // textBoxHierarchie2
            // 
            this.textBoxHierarchie2.Location = new System.Drawing.Point(173, 325);
            this.textBoxHierarchie2.Name = "textBoxHierarchie2";
            this.textBoxHierarchie2.ReadOnly = true;
            this.textBoxHierarchie2.Size = new System.Drawing.Size(68, 20);
            this.textBoxHierarchie2.TabIndex = 47;
            this.textBoxHierarchie2.TabStop = false;
            // 
            // textBoxHierarchie1
            // 
            this.textBoxHierarchie1.Location = new System.Drawing.Point(173, 299);
            this.textBoxHierarchie1.Name = "textBoxHierarchie1";
            this.textBoxHierarchie1.ReadOnly = true;
            this.textBoxHierarchie1.Size = new System.Drawing.Size(68, 20);
            this.textBoxHierarchie1.TabIndex = 46;
            this.textBoxHierarchie1.TabStop = false;
            // 
            // textBoxHierarchieMax
            // 
            this.textBoxHierarchieMax.Location = new System.Drawing.Point(172, 273);
            this.textBoxHierarchieMax.Name = "textBoxHierarchieMax";
            this.textBoxHierarchieMax.ReadOnly = true;
            this.textBoxHierarchieMax.Size = new System.Drawing.Size(68, 20);
            this.textBoxHierarchieMax.TabIndex = 45;
            this.textBoxHierarchieMax.TabStop = false;
            // 
            // textBoxUnterschiedlicheKantentypen
            // 
            this.textBoxUnterschiedlicheKantentypen.Location = new System.Drawing.Point(173, 247);
            this.textBoxUnterschiedlicheKantentypen.Name = "textBoxUnterschiedlicheKantentypen";
            this.textBoxUnterschiedlicheKantentypen.ReadOnly = true;
            this.textBoxUnterschiedlicheKantentypen.Size = new System.Drawing.Size(68, 20);
            this.textBoxUnterschiedlicheKantentypen.TabIndex = 44;
            this.textBoxUnterschiedlicheKantentypen.TabStop = false;
            // 
            // textBoxKanten
            // 
            this.textBoxKanten.Location = new System.Drawing.Point(173, 221);
            this.textBoxKanten.Name = "textBoxKanten";
            this.textBoxKanten.ReadOnly = true;
            this.textBoxKanten.Size = new System.Drawing.Size(68, 20);
            this.textBoxKanten.TabIndex = 43;
            this.textBoxKanten.TabStop = false;
            // 
            // textBoxUnterschiedlicheAttributtypen
            // 
            this.textBoxUnterschiedlicheAttributtypen.Location = new System.Drawing.Point(172, 195);
            this.textBoxUnterschiedlicheAttributtypen.Name = "textBoxUnterschiedlicheAttributtypen";
            this.textBoxUnterschiedlicheAttributtypen.ReadOnly = true;
            this.textBoxUnterschiedlicheAttributtypen.Size = new System.Drawing.Size(68, 20);
            this.textBoxUnterschiedlicheAttributtypen.TabIndex = 42;
            this.textBoxUnterschiedlicheAttributtypen.TabStop = false;
            // 
            // textBoxAttribute
            // 
            this.textBoxAttribute.Location = new System.Drawing.Point(172, 169);
            this.textBoxAttribute.Name = "textBoxAttribute";
            this.textBoxAttribute.ReadOnly = true;
            this.textBoxAttribute.Size = new System.Drawing.Size(68, 20);
            this.textBoxAttribute.TabIndex = 41;
            this.textBoxAttribute.TabStop = false;
            // 
            // textBoxUnterschiedlicheObjekttypen
            // 
            this.textBoxUnterschiedlicheObjekttypen.Location = new System.Drawing.Point(173, 143);
            this.textBoxUnterschiedlicheObjekttypen.Name = "textBoxUnterschiedlicheObjekttypen";
            this.textBoxUnterschiedlicheObjekttypen.ReadOnly = true;
            this.textBoxUnterschiedlicheObjekttypen.Size = new System.Drawing.Size(68, 20);
            this.textBoxUnterschiedlicheObjekttypen.TabIndex = 40;
            this.textBoxUnterschiedlicheObjekttypen.TabStop = false;
            // 
            // textBoxObjektTypen
            // 
            this.textBoxObjektTypen.Location = new System.Drawing.Point(173, 117);
            this.textBoxObjektTypen.Name = "textBoxObjektTypen";
            this.textBoxObjektTypen.ReadOnly = true;
            this.textBoxObjektTypen.Size = new System.Drawing.Size(68, 20);
            this.textBoxObjektTypen.TabIndex = 39;
            this.textBoxObjektTypen.TabStop = false;
            // 
            // labelAnzahlHierarchie4
            // 
            this.labelAnzahlHierarchie4.AutoSize = true;
            this.labelAnzahlHierarchie4.Location = new System.Drawing.Point(6, 380);
            this.labelAnzahlHierarchie4.Name = "labelAnzahlHierarchie4";
            this.labelAnzahlHierarchie4.Size = new System.Drawing.Size(100, 13);
            this.labelAnzahlHierarchie4.TabIndex = 38;
            this.labelAnzahlHierarchie4.Text = "# Hierarchiestufe 4:";
            // 
            // textBoxUnterschiedlicheElemente
            // 
            this.textBoxUnterschiedlicheElemente.Location = new System.Drawing.Point(173, 91);
            this.textBoxUnterschiedlicheElemente.Name = "textBoxUnterschiedlicheElemente";
            this.textBoxUnterschiedlicheElemente.ReadOnly = true;
            this.textBoxUnterschiedlicheElemente.Size = new System.Drawing.Size(68, 20);
            this.textBoxUnterschiedlicheElemente.TabIndex = 37;
            this.textBoxUnterschiedlicheElemente.TabStop = false;
            // 
            // labelAnzahlHierarchie3
            // 
            this.labelAnzahlHierarchie3.AutoSize = true;
            this.labelAnzahlHierarchie3.Location = new System.Drawing.Point(6, 354);
            this.labelAnzahlHierarchie3.Name = "labelAnzahlHierarchie3";
            this.labelAnzahlHierarchie3.Size = new System.Drawing.Size(100, 13);
            this.labelAnzahlHierarchie3.TabIndex = 36;
            this.labelAnzahlHierarchie3.Text = "# Hierarchiestufe 3:";
            // 
            // labelAnzahlHierarchie2
            // 
            this.labelAnzahlHierarchie2.AutoSize = true;
            this.labelAnzahlHierarchie2.Location = new System.Drawing.Point(6, 328);
            this.labelAnzahlHierarchie2.Name = "labelAnzahlHierarchie2";
            this.labelAnzahlHierarchie2.Size = new System.Drawing.Size(100, 13);
            this.labelAnzahlHierarchie2.TabIndex = 35;
            this.labelAnzahlHierarchie2.Text = "# Hierarchiestufe 2:";
            // 
            // labelAnzahlHierarchie1
            // 
            this.labelAnzahlHierarchie1.AutoSize = true;
            this.labelAnzahlHierarchie1.Location = new System.Drawing.Point(6, 302);
            this.labelAnzahlHierarchie1.Name = "labelAnzahlHierarchie1";
            this.labelAnzahlHierarchie1.Size = new System.Drawing.Size(100, 13);
            this.labelAnzahlHierarchie1.TabIndex = 34;
            this.labelAnzahlHierarchie1.Text = "# Hierarchiestufe 1:";
            // 
            // labelHierarchieMax
            // 
            this.labelHierarchieMax.AutoSize = true;
            this.labelHierarchieMax.Location = new System.Drawing.Point(6, 276);
            this.labelHierarchieMax.Name = "labelHierarchieMax";
            this.labelHierarchieMax.Size = new System.Drawing.Size(128, 13);
            this.labelHierarchieMax.TabIndex = 33;
            this.labelHierarchieMax.Text = "Maximale Hierarchiestufe:";
            // 
            // labelAnzahlUnterschiedlicheET
            // 
            this.labelAnzahlUnterschiedlicheET.AutoSize = true;
            this.labelAnzahlUnterschiedlicheET.Location = new System.Drawing.Point(6, 250);
            this.labelAnzahlUnterschiedlicheET.Name = "labelAnzahlUnterschiedlicheET";
            this.labelAnzahlUnterschiedlicheET.Size = new System.Drawing.Size(163, 13);
            this.labelAnzahlUnterschiedlicheET.TabIndex = 32;
            this.labelAnzahlUnterschiedlicheET.Text = "# unterschiedlicher Kantentypen:";
            // 
            // labelAnzahlEingesetzterET
            // 
            this.labelAnzahlEingesetzterET.AutoSize = true;
            this.labelAnzahlEingesetzterET.Location = new System.Drawing.Point(6, 224);
            this.labelAnzahlEingesetzterET.Name = "labelAnzahlEingesetzterET";
            this.labelAnzahlEingesetzterET.Size = new System.Drawing.Size(140, 13);
            this.labelAnzahlEingesetzterET.TabIndex = 31;
            this.labelAnzahlEingesetzterET.Text = "# eingesetzter Kantentypen:";
            // 
            // labelAnzahlUnterschiedlicheAT
            // 
            this.labelAnzahlUnterschiedlicheAT.AutoSize = true;
            this.labelAnzahlUnterschiedlicheAT.Location = new System.Drawing.Point(5, 198);
            this.labelAnzahlUnterschiedlicheAT.Name = "labelAnzahlUnterschiedlicheAT";
            this.labelAnzahlUnterschiedlicheAT.Size = new System.Drawing.Size(162, 13);
            this.labelAnzahlUnterschiedlicheAT.TabIndex = 30;
            this.labelAnzahlUnterschiedlicheAT.Text = "# unterschiedlicher Attributtypen:";
            // 
            // labelAnzahlEingesetzteAttribute
            // 
            this.labelAnzahlEingesetzteAttribute.AutoSize = true;
            this.labelAnzahlEingesetzteAttribute.Location = new System.Drawing.Point(5, 172);
            this.labelAnzahlEingesetzteAttribute.Name = "labelAnzahlEingesetzteAttribute";
            this.labelAnzahlEingesetzteAttribute.Size = new System.Drawing.Size(119, 13);
            this.labelAnzahlEingesetzteAttribute.TabIndex = 29;
            this.labelAnzahlEingesetzteAttribute.Text = "# eingesetzter Attribute:";
            // 
            // labelAnzahlUnterschiedlicheOT
            // 
            this.labelAnzahlUnterschiedlicheOT.AutoSize = true;
            this.labelAnzahlUnterschiedlicheOT.Location = new System.Drawing.Point(6, 146);
            this.labelAnzahlUnterschiedlicheOT.Name = "labelAnzahlUnterschiedlicheOT";
            this.labelAnzahlUnterschiedlicheOT.Size = new System.Drawing.Size(160, 13);
            this.labelAnzahlUnterschiedlicheOT.TabIndex = 28;
            this.labelAnzahlUnterschiedlicheOT.Text = "# unterschiedlicher Objekttypen:";
            // 
            // labelAnzahlEingesetzteOT
            // 
            this.labelAnzahlEingesetzteOT.AutoSize = true;
            this.labelAnzahlEingesetzteOT.Location = new System.Drawing.Point(5, 120);
            this.labelAnzahlEingesetzteOT.Name = "labelAnzahlEingesetzteOT";
            this.labelAnzahlEingesetzteOT.Size = new System.Drawing.Size(137, 13);
            this.labelAnzahlEingesetzteOT.TabIndex = 27;
            this.labelAnzahlEingesetzteOT.Text = "# eingesetzter Objekttypen:";
            // 
            // labelAnzahlUnterschiedlicheElemente
            // 
            this.labelAnzahlUnterschiedlicheElemente.AutoSize = true;
            this.labelAnzahlUnterschiedlicheElemente.Location = new System.Drawing.Point(6, 94);
            this.labelAnzahlUnterschiedlicheElemente.Name = "labelAnzahlUnterschiedlicheElemente";
            this.labelAnzahlUnterschiedlicheElemente.Size = new System.Drawing.Size(147, 13);
            this.labelAnzahlUnterschiedlicheElemente.TabIndex = 26;
            this.labelAnzahlUnterschiedlicheElemente.Text = "# unterschiedlicher Elemente:";
            // 
            // textBoxElemente
            // 
            this.textBoxElemente.Location = new System.Drawing.Point(173, 65);
            this.textBoxElemente.Name = "textBoxElemente";
            this.textBoxElemente.ReadOnly = true;
            this.textBoxElemente.Size = new System.Drawing.Size(68, 20);
            this.textBoxElemente.TabIndex = 25;
            this.textBoxElemente.TabStop = false;
            // 
            // labelAnzahlEingesetzteElemente
            // 
            this.labelAnzahlEingesetzteElemente.AutoSize = true;
            this.labelAnzahlEingesetzteElemente.Location = new System.Drawing.Point(6, 68);
            this.labelAnzahlEingesetzteElemente.Name = "labelAnzahlEingesetzteElemente";
            this.labelAnzahlEingesetzteElemente.Size = new System.Drawing.Size(124, 13);
            this.labelAnzahlEingesetzteElemente.TabIndex = 24;
            this.labelAnzahlEingesetzteElemente.Text = "# eingesetzter Elemente:";
            // 
            // textBoxModellierer
            // 
            this.textBoxModellierer.Location = new System.Drawing.Point(173, 13);
            this.textBoxModellierer.Name = "textBoxModellierer";
            this.textBoxModellierer.ReadOnly = true;
            this.textBoxModellierer.Size = new System.Drawing.Size(68, 20);
            this.textBoxModellierer.TabIndex = 23;
            this.textBoxModellierer.TabStop = false;
            // 
            // labelAnzahlModellierer
            // 
            this.labelAnzahlModellierer.AutoSize = true;
            this.labelAnzahlModellierer.Location = new System.Drawing.Point(5, 16);
            this.labelAnzahlModellierer.Name = "labelAnzahlModellierer";
            this.labelAnzahlModellierer.Size = new System.Drawing.Size(71, 13);
            this.labelAnzahlModellierer.TabIndex = 16;
            this.labelAnzahlModellierer.Text = "# Modellierer:";
            // 
            // Zeit
            // 
            this.Zeit.Controls.Add(this.groupBox1);
            this.Zeit.Location = new System.Drawing.Point(4, 22);
            this.Zeit.Name = "Zeit";
            this.Zeit.Padding = new System.Windows.Forms.Padding(3);
            this.Zeit.Size = new System.Drawing.Size(429, 443);
            this.Zeit.TabIndex = 0;
            this.Zeit.Text = "Zeit";
            this.Zeit.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dateTimePickerKAFSZ);
            this.groupBox1.Controls.Add(this.buttonKAFSZ);
            this.groupBox1.Controls.Add(this.dateTimePickerKAF);
            this.groupBox1.Controls.Add(this.textBoxFrist);
            this.groupBox1.Controls.Add(this.buttonKAF);
            this.groupBox1.Controls.Add(this.textBoxErstellzeitpunkt);
            this.groupBox1.Controls.Add(this.textBoxFertigstellungszeitpunkt);
            this.groupBox1.Controls.Add(this.textBoxFristueberschreitung);
            this.groupBox1.Controls.Add(this.buttonKABZS);
            this.groupBox1.Controls.Add(this.labelFristueberschreitung);
            this.groupBox1.Controls.Add(this.labelFertigstellungszeitpunkt);
            this.groupBox1.Controls.Add(this.labelFrist);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBoxBearbeitungszeitTeilmodelle);
            this.groupBox1.Controls.Add(this.labelBearbeitungszeitTeilmodelle);
            this.groupBox1.Controls.Add(this.labelErstellzeitpunkt);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxGesamtbearbeitungszeit);
            this.groupBox1.Controls.Add(this.labelGesamtbearbeitungszeit);
            this.groupBox1.Controls.Add(this.buttonKABZA);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxZusaetzlicheBearbeitungszeit);
            this.groupBox1.Controls.Add(this.labelZusaetzlicheBearbeitungszeit);
            this.groupBox1.Location = new System.Drawing.Point(6, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(421, 431);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            // 
            // dateTimePickerKAFSZ
            // 
            this.dateTimePickerKAFSZ.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerKAFSZ.Location = new System.Drawing.Point(124, 239);
            this.dateTimePickerKAFSZ.Name = "dateTimePickerKAFSZ";
            this.dateTimePickerKAFSZ.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerKAFSZ.TabIndex = 3;
            // 
            // buttonKAFSZ
            // 
            this.buttonKAFSZ.Location = new System.Drawing.Point(8, 239);
            this.buttonKAFSZ.Name = "buttonKAFSZ";
            this.buttonKAFSZ.Size = new System.Drawing.Size(68, 21);
            this.buttonKAFSZ.TabIndex = 29;
            this.buttonKAFSZ.TabStop = false;
            this.buttonKAFSZ.Text = "ändern in:";
            this.buttonKAFSZ.UseVisualStyleBackColor = true;
            this.buttonKAFSZ.Click += new System.EventHandler(this.buttonKAFSZ_Click);
            // 
            // dateTimePickerKAF
            // 
            this.dateTimePickerKAF.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerKAF.Location = new System.Drawing.Point(124, 178);
            this.dateTimePickerKAF.Name = "dateTimePickerKAF";
            this.dateTimePickerKAF.Size = new System.Drawing.Size(200, 20);
            this.dateTimePickerKAF.TabIndex = 2;
            // 
            // textBoxFrist
            // 
            this.textBoxFrist.Location = new System.Drawing.Point(124, 152);
            this.textBoxFrist.Name = "textBoxFrist";
            this.textBoxFrist.ReadOnly = true;
            this.textBoxFrist.Size = new System.Drawing.Size(200, 20);
            this.textBoxFrist.TabIndex = 27;
            this.textBoxFrist.TabStop = false;
            // 
            // buttonKAF
            // 
            this.buttonKAF.Location = new System.Drawing.Point(8, 178);
            this.buttonKAF.Name = "buttonKAF";
            this.buttonKAF.Size = new System.Drawing.Size(68, 21);
            this.buttonKAF.TabIndex = 20;
            this.buttonKAF.TabStop = false;
            this.buttonKAF.Text = "ändern in:";
            this.buttonKAF.UseVisualStyleBackColor = true;
            this.buttonKAF.Click += new System.EventHandler(this.buttonKAF_Click);
            // 
            // textBoxErstellzeitpunkt
            // 
            this.textBoxErstellzeitpunkt.Location = new System.Drawing.Point(215, 28);
            this.textBoxErstellzeitpunkt.Name = "textBoxErstellzeitpunkt";
            this.textBoxErstellzeitpunkt.ReadOnly = true;
            this.textBoxErstellzeitpunkt.Size = new System.Drawing.Size(200, 20);
            this.textBoxErstellzeitpunkt.TabIndex = 26;
            this.textBoxErstellzeitpunkt.TabStop = false;
            // 
            // textBoxFertigstellungszeitpunkt
            // 
            this.textBoxFertigstellungszeitpunkt.Location = new System.Drawing.Point(124, 213);
            this.textBoxFertigstellungszeitpunkt.Name = "textBoxFertigstellungszeitpunkt";
            this.textBoxFertigstellungszeitpunkt.ReadOnly = true;
            this.textBoxFertigstellungszeitpunkt.Size = new System.Drawing.Size(200, 20);
            this.textBoxFertigstellungszeitpunkt.TabIndex = 25;
            this.textBoxFertigstellungszeitpunkt.TabStop = false;
            // 
            // textBoxFristueberschreitung
            // 
            this.textBoxFristueberschreitung.Location = new System.Drawing.Point(124, 277);
            this.textBoxFristueberschreitung.Name = "textBoxFristueberschreitung";
            this.textBoxFristueberschreitung.ReadOnly = true;
            this.textBoxFristueberschreitung.Size = new System.Drawing.Size(291, 20);
            this.textBoxFristueberschreitung.TabIndex = 24;
            this.textBoxFristueberschreitung.TabStop = false;
            // 
            // buttonKABZS
            // 
            this.buttonKABZS.Location = new System.Drawing.Point(381, 89);
            this.buttonKABZS.Name = "buttonKABZS";
            this.buttonKABZS.Size = new System.Drawing.Size(33, 21);
            this.buttonKABZS.TabIndex = 23;
            this.buttonKABZS.TabStop = false;
            this.buttonKABZS.Text = "-";
            this.buttonKABZS.UseVisualStyleBackColor = true;
            this.buttonKABZS.Click += new System.EventHandler(this.buttonKABZS_Click);
            // 
            // labelFristueberschreitung
            // 
            this.labelFristueberschreitung.AutoSize = true;
            this.labelFristueberschreitung.Location = new System.Drawing.Point(5, 280);
            this.labelFristueberschreitung.Name = "labelFristueberschreitung";
            this.labelFristueberschreitung.Size = new System.Drawing.Size(99, 13);
            this.labelFristueberschreitung.TabIndex = 21;
            this.labelFristueberschreitung.Text = "Fristüberschreitung:";
            // 
            // labelFertigstellungszeitpunkt
            // 
            this.labelFertigstellungszeitpunkt.AutoSize = true;
            this.labelFertigstellungszeitpunkt.Location = new System.Drawing.Point(5, 216);
            this.labelFertigstellungszeitpunkt.Name = "labelFertigstellungszeitpunkt";
            this.labelFertigstellungszeitpunkt.Size = new System.Drawing.Size(120, 13);
            this.labelFertigstellungszeitpunkt.TabIndex = 17;
            this.labelFertigstellungszeitpunkt.Text = "Fertigstellungszeitpunkt:";
            // 
            // labelFrist
            // 
            this.labelFrist.AutoSize = true;
            this.labelFrist.Location = new System.Drawing.Point(5, 155);
            this.labelFrist.Name = "labelFrist";
            this.labelFrist.Size = new System.Drawing.Size(29, 13);
            this.labelFrist.TabIndex = 16;
            this.labelFrist.Text = "Frist:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(289, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 13);
            this.label13.TabIndex = 15;
            this.label13.Text = "Stunden";
            // 
            // textBoxBearbeitungszeitTeilmodelle
            // 
            this.textBoxBearbeitungszeitTeilmodelle.Location = new System.Drawing.Point(215, 64);
            this.textBoxBearbeitungszeitTeilmodelle.Name = "textBoxBearbeitungszeitTeilmodelle";
            this.textBoxBearbeitungszeitTeilmodelle.ReadOnly = true;
            this.textBoxBearbeitungszeitTeilmodelle.Size = new System.Drawing.Size(62, 20);
            this.textBoxBearbeitungszeitTeilmodelle.TabIndex = 14;
            this.textBoxBearbeitungszeitTeilmodelle.TabStop = false;
            // 
            // labelBearbeitungszeitTeilmodelle
            // 
            this.labelBearbeitungszeitTeilmodelle.AutoSize = true;
            this.labelBearbeitungszeitTeilmodelle.Location = new System.Drawing.Point(5, 67);
            this.labelBearbeitungszeitTeilmodelle.Name = "labelBearbeitungszeitTeilmodelle";
            this.labelBearbeitungszeitTeilmodelle.Size = new System.Drawing.Size(166, 13);
            this.labelBearbeitungszeitTeilmodelle.TabIndex = 13;
            this.labelBearbeitungszeitTeilmodelle.Text = "Bearbeitungszeit aller Teilmodelle:";
            // 
            // labelErstellzeitpunkt
            // 
            this.labelErstellzeitpunkt.AutoSize = true;
            this.labelErstellzeitpunkt.Location = new System.Drawing.Point(5, 31);
            this.labelErstellzeitpunkt.Name = "labelErstellzeitpunkt";
            this.labelErstellzeitpunkt.Size = new System.Drawing.Size(204, 13);
            this.labelErstellzeitpunkt.TabIndex = 11;
            this.labelErstellzeitpunkt.Text = "Kontextausprägungs-Erstellungszeitpunkt:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(289, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Stunden";
            // 
            // textBoxGesamtbearbeitungszeit
            // 
            this.textBoxGesamtbearbeitungszeit.Location = new System.Drawing.Point(215, 118);
            this.textBoxGesamtbearbeitungszeit.Name = "textBoxGesamtbearbeitungszeit";
            this.textBoxGesamtbearbeitungszeit.ReadOnly = true;
            this.textBoxGesamtbearbeitungszeit.Size = new System.Drawing.Size(62, 20);
            this.textBoxGesamtbearbeitungszeit.TabIndex = 9;
            this.textBoxGesamtbearbeitungszeit.TabStop = false;
            // 
            // labelGesamtbearbeitungszeit
            // 
            this.labelGesamtbearbeitungszeit.AutoSize = true;
            this.labelGesamtbearbeitungszeit.Location = new System.Drawing.Point(5, 121);
            this.labelGesamtbearbeitungszeit.Name = "labelGesamtbearbeitungszeit";
            this.labelGesamtbearbeitungszeit.Size = new System.Drawing.Size(123, 13);
            this.labelGesamtbearbeitungszeit.TabIndex = 8;
            this.labelGesamtbearbeitungszeit.Text = "Gesamtbearbeitungszeit:";
            // 
            // buttonKABZA
            // 
            this.buttonKABZA.Location = new System.Drawing.Point(342, 89);
            this.buttonKABZA.Name = "buttonKABZA";
            this.buttonKABZA.Size = new System.Drawing.Size(33, 21);
            this.buttonKABZA.TabIndex = 7;
            this.buttonKABZA.TabStop = false;
            this.buttonKABZA.Text = "+";
            this.buttonKABZA.UseVisualStyleBackColor = true;
            this.buttonKABZA.Click += new System.EventHandler(this.buttonKABZA_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(289, 93);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Stunden";
            // 
            // textBoxZusaetzlicheBearbeitungszeit
            // 
            this.textBoxZusaetzlicheBearbeitungszeit.Location = new System.Drawing.Point(215, 90);
            this.textBoxZusaetzlicheBearbeitungszeit.Name = "textBoxZusaetzlicheBearbeitungszeit";
            this.textBoxZusaetzlicheBearbeitungszeit.Size = new System.Drawing.Size(62, 20);
            this.textBoxZusaetzlicheBearbeitungszeit.TabIndex = 1;
            // 
            // labelZusaetzlicheBearbeitungszeit
            // 
            this.labelZusaetzlicheBearbeitungszeit.AutoSize = true;
            this.labelZusaetzlicheBearbeitungszeit.Location = new System.Drawing.Point(5, 93);
            this.labelZusaetzlicheBearbeitungszeit.Name = "labelZusaetzlicheBearbeitungszeit";
            this.labelZusaetzlicheBearbeitungszeit.Size = new System.Drawing.Size(143, 13);
            this.labelZusaetzlicheBearbeitungszeit.TabIndex = 4;
            this.labelZusaetzlicheBearbeitungszeit.Text = "zusätzliche Bearbeitungszeit:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Zeit);
            this.tabControl1.Controls.Add(this.Größe);
            this.tabControl1.Controls.Add(this.Kosten);
            this.tabControl1.Location = new System.Drawing.Point(15, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(437, 469);
            this.tabControl1.TabIndex = 17;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(377, 515);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "&OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // ContextProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 543);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxKontextName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ContextProperties";
            this.Text = "Kontextausprägungseigenschaften";
            this.Kosten.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.Größe.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.Zeit.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null unless the designer adds components that need a container, which is why
        /// Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxKontextName;
        private System.Windows.Forms.TabPage Kosten;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonKAKKS;
        private System.Windows.Forms.Button buttonKAKKA;
        private System.Windows.Forms.Button buttonKAPKS;
        private System.Windows.Forms.Button buttonKAPKA;
        private System.Windows.Forms.Button buttonKATAS;
        private System.Windows.Forms.Button buttonKATAA;
        private System.Windows.Forms.Button buttonKAFUS;
        private System.Windows.Forms.Button buttonKAFUA;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox textBoxKAGKK;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox textBoxKAGPK;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox textBoxKAGTA;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox textBoxKAGFU;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox textBoxKAIKT;
        private System.Windows.Forms.Button buttonKAIBS;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBoxKAzKK;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox textBoxKAzPK;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBoxKAzTA;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBoxKAzFU;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxKAGIB;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonKAIBA;
        private System.Windows.Forms.TextBox textBoxKAzIB;
        private System.Windows.Forms.TabPage Größe;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxTeilModelle;
        private System.Windows.Forms.Label labelAnzahlTeilmodelle;
        private System.Windows.Forms.Button buttonModelliererSubtrahieren;
        private System.Windows.Forms.Button buttonModelliererAddieren;
        private System.Windows.Forms.TextBox textBoxHierarchie5plus;
        private System.Windows.Forms.Label labelAnzahlHierarchie5plus;
        private System.Windows.Forms.TextBox textBoxHierarchie4;
        private System.Windows.Forms.TextBox textBoxHierarchie3;
        private System.Windows.Forms.TextBox textBoxHierarchie2;
        private System.Windows.Forms.TextBox textBoxHierarchie1;
        private System.Windows.Forms.TextBox textBoxHierarchieMax;
        private System.Windows.Forms.TextBox textBoxUnterschiedlicheKantentypen;
        private System.Windows.Forms.TextBox textBoxKanten;
        private System.Windows.Forms.TextBox textBoxUnterschiedlicheAttributtypen;
        private System.Windows.Forms.TextBox textBoxAttribute;
        private System.Windows.Forms.TextBox textBoxUnterschiedlicheObjekttypen;
        private System.Windows.Forms.TextBox textBoxObjektTypen;
        private System.Windows.Forms.Label labelAnzahlHierarchie4;
        private System.Windows.Forms.TextBox textBoxUnterschiedlicheElemente;
        private System.Windows.Forms.Label labelAnzahlHierarchie3;
        private System.Windows.Forms.Label labelAnzahlHierarchie2;
        private System.Windows.Forms.Label labelAnzahlHierarchie1;
        private System.Windows.Forms.Label labelHierarchieMax;
        private System.Windows.Forms.Label labelAnzahlUnterschiedlicheET;
        private System.Windows.Forms.Label labelAnzahlEingesetzterET;
        private System.Windows.Forms.Label labelAnzahlUnterschiedlicheAT;
        private System.Windows.Forms.Label labelAnzahlEingesetzteAttribute;
        private System.Windows.Forms.Label labelAnzahlUnterschiedlicheOT;
        private System.Windows.Forms.Label labelAnzahlEingesetzteOT;
        private System.Windows.Forms.Label labelAnzahlUnterschiedlicheElemente;
        private System.Windows.Forms.TextBox textBoxElemente;
        private System.Windows.Forms.Label labelAnzahlEingesetzteElemente;
        private System.Windows.Forms.TextBox textBoxModellierer;
        private System.Windows.Forms.Label labelAnzahlModellierer;
        private System.Windows.Forms.TabPage Zeit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dateTimePickerKAFSZ;
        private System.Windows.Forms.Button buttonKAFSZ;
        private System.Windows.Forms.DateTimePicker dateTimePickerKAF;
        private System.Windows.Forms.TextBox textBoxFrist;
        private System.Windows.Forms.Button buttonKAF;
        private System.Windows.Forms.TextBox textBoxErstellzeitpunkt;
        private System.Windows.Forms.TextBox textBoxFertigstellungszeitpunkt;
        private System.Windows.Forms.TextBox textBoxFristueberschreitung;
        private System.Windows.Forms.Button buttonKABZS;
        private System.Windows.Forms.Label labelFristueberschreitung;
        private System.Windows.Forms.Label labelFertigstellungszeitpunkt;
        private System.Windows.Forms.Label labelFrist;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxBearbeitungszeitTeilmodelle;
        private System.Windows.Forms.Label labelBearbeitungszeitTeilmodelle;
        private System.Windows.Forms.Label labelErstellzeitpunkt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxGesamtbearbeitungszeit;
        private System.Windows.Forms.Label labelGesamtbearbeitungszeit;
        private System.Windows.Forms.Button buttonKABZA;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxZusaetzlicheBearbeitungszeit;
        private System.Windows.Forms.Label labelZusaetzlicheBearbeitungszeit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button buttonOk;
    }
}
