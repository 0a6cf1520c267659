/*
 * Runs languages and models through two client connections to the same server: one connection
 * builds the data, and the other reads it back and sees later changes only after a poll. NewModel
 * builds a small language and returns an empty model of it. That language has two object types and
 * one context holding a top rule and a rule below it, and the rule below carries an attribute type
 * and an edge type. FindModel finds that model again through another root by the fixed language
 * and model names. Each test passes its own reference model name to NewModel and to FindModel. The
 * tests cover attributes and edges, order after moves and deletes, editor locks on submodels, and
 * occurrences that refer to a definition in another context.
 */
using System.Collections.Generic;
using System.Linq;

using RemoteClient;
using RemoteObjects.Exceptions;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.Model;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Languages and models on the remote server stand-in, through the real client.
	/// </summary>
	public partial class RemoteServerTests
	{
		/// <summary>
		/// A language with the object types Prozess and Bericht in the context Ablauf (Prozess at
		/// the top, Bericht below it with the attribute type Dauer and the edge type Fluss), and an
		/// empty model of it.
		/// </summary>
		private static IModel NewModel(IObjectTreeRoot root, string ref_model, out IContextRule top, out IContextRule below)
		{
			// FindModel looks up the language name used here and the model name used below, so the
			// two places must change together.
			ILanguage language = root.NewRefModel(ref_model).NewLanguage("Prozesse");
			IObjectTypeDefinition process = language.NewObjectTypeDefinition("Prozess");
			IObjectTypeDefinition report = language.NewObjectTypeDefinition("Bericht");
			IContext context = language.NewContext("Ablauf");
			// The rules NewObjectDefinition uses are made with true; the last test makes a rule
			// with false and uses it for an occurrence that refers to a definition elsewhere.
			top = context.NewContextRule(process, true);
			below = context.NewContextRule(report, true, process);
			// Dauer is bound to Bericht only in the context of the rule below, so a Prozess
			// occurrence can't take it, and GetContextualAttributeTypes maps it to that rule's ID.
			Assert.True(report.AddAttributeType(language.NewAttributeType("Dauer"), below));
			Assert.True(below.AddEdgeType(language.NewEdgeType("Fluss")));
			return language.NewModel("Modell");
		}

		private static IModel FindModel(IObjectTreeRoot root, string ref_model)
		{
			return root.FindRefModel(ref_model).FindLanguage("Prozesse").FindModel("Modell");
		}

		/// <summary>
		/// Joins names with commas in collection order, so a whole order is checked as one string,
		/// e.g. "A,B,C,D".
		/// </summary>
		private static string Names(IEnumerable<IObjectOccurrence> occurrences)
		{
			return string.Join(",", occurrences.Select(o => o.Name));
		}

		[Fact]
		public void LanguageAndModelReadBackFromSecondConnection()
		{
			IRemotingConnection c1 = Connect("admin", "geheim");
			IRemotingConnection c2 = Connect("admin", "geheim");
			IObjectTreeRoot root1 = Root(c1);
			IObjectTreeRoot root2 = Root(c2);

			Use(c1);
			IContextRule top, below;
			IModel model = NewModel(root1, "Sprachmodell", out top, out below);
			IAttributeType duration = model.Language.FindAttributeType("Dauer");
			// A definition under the rule below needs a parent occurrence, because that rule has
			// Prozess as its parent type.
			Assert.False(model.NewObjectDefinitionPossible(below, null));
			IObjectOccurrence process = model.NewObjectDefinition("Einkauf", top, null);
			IObjectOccurrence report = model.NewObjectDefinition("Monatsbericht", below, process);
			// Prozess has no Dauer attribute type, and Bericht takes Dauer once only, as the check
			// after the value is set shows.
			Assert.False(process.NewAttributePossible(duration));
			report.NewAttribute(duration).Value = "5";
			Assert.False(report.NewAttributePossible(duration));
			Assert.NotNull(report.NewEdge(model.Language.FindEdgeType("Fluss")));

			Use(c2);
			ILanguage language2 = root2.FindRefModel("Sprachmodell").FindLanguage("Prozesse");
			// The object types come back in the order they were created, not sorted.
			Assert.Equal(new[] { "Prozess", "Bericht" }, language2.ObjectTypeDefinitions.Select(o => o.Name));
			// The rule below is the only rule in Ablauf with a parent type, so Single finds it
			// without knowing its ID.
			IContextRule below2 = language2.FindContext("Ablauf").ContextRules.Single(r => r.ParentObjectTypeDefinition != null);
			Assert.Equal("Bericht", below2.Name);
			Assert.Equal("Prozess", below2.ParentObjectTypeDefinition.Name);
			Assert.Equal(new[] { "Fluss" }, below2.EdgeTypes.Select(e => e.Name));
			// Maps each attribute type assigned in this context to the ID of the rule it belongs
			// to.
			IDictionary<IAttributeType, int> assigned = below2.ChildObjectTypeDefinition.GetContextualAttributeTypes(below2);
			Assert.Equal("Dauer", assigned.Keys.Single().Name);
			Assert.Equal(below2.ID, assigned.Values.Single());

			IModel model2 = FindModel(root2, "Sprachmodell");
			IObjectOccurrence process2 = model2.ObjectOccurrences.Single();
			Assert.Equal("Einkauf", process2.Name);
			IObjectOccurrence report2 = process2.ChildOccurrences.Single();
			Assert.Equal("Monatsbericht", report2.Name);
			// The occurrence's rule must be the very object found through language2, not a second
			// copy of it.
			Assert.Same(below2, report2.ContextRule);
			Assert.Equal("5", report2.Attributes.Single().Value);
			Assert.Equal("Fluss", report2.Edges.Single().EdgeType.Name);

			// later changes reach the second connection with its poll
			Use(c1);
			report.Attributes.Single().Value = "7";
			model.NewObjectDefinition("Jahresbericht", below, process);
			Use(c2);
			// Both changes were made through c1, so report2 keeps the old value until c2 polls.
			Assert.Equal("5", report2.Attributes.Single().Value);
			Poll(c2);
			Assert.Equal("7", report2.Attributes.Single().Value);
			// The new child is placed after Monatsbericht.
			Assert.Equal("Monatsbericht,Jahresbericht", Names(process2.ChildOccurrences));
		}

		[Fact]
		public void MoveAndDeleteKeepTheOrder()
		{
			IRemotingConnection c1 = Connect("admin", "geheim");
			IRemotingConnection c2 = Connect("admin", "geheim");
			IObjectTreeRoot root1 = Root(c1);
			IObjectTreeRoot root2 = Root(c2);

			Use(c1);
			IContextRule top, below;
			IModel model = NewModel(root1, "Reihenfolge", out top, out below);
			IObjectOccurrence process = model.NewObjectDefinition("Einkauf", top, null);
			// Creating the children in this order gives them the order A,B,C,D that c2 reads back.
			foreach (string name in new[] { "A", "B", "C", "D" })
				model.NewObjectDefinition(name, below, process);
			Use(c2);
			IModel model2 = FindModel(root2, "Reihenfolge");
			IObjectOccurrence process2 = model2.ObjectOccurrences.Single();
			Assert.Equal("A,B,C,D", Names(process2.ChildOccurrences));

			Use(c1);
			IObjectOccurrence d = process.ChildOccurrences.Single(o => o.Name == "D");
			Assert.True(d.MoveTop());
			Assert.False(d.MoveUp());
			// From D,A,B,C, moving A one step down swaps it with B, giving D,B,A,C.
			Assert.True(process.ChildOccurrences.Single(o => o.Name == "A").MoveDown(1));
			Assert.Equal("D,B,A,C", Names(process.ChildOccurrences));
			Assert.True(model.DeleteObjectOccurrence(process.ChildOccurrences.Single(o => o.Name == "B")));
			Assert.Equal("D,A,C", Names(process.ChildOccurrences));

			Use(c2);
			Poll(c2);
			Assert.Equal("D,A,C", Names(process2.ChildOccurrences));
			// ElementOrder is renumbered from 0 without a gap after the delete, and c2 sees the
			// new numbers after its poll.
			Assert.Equal(new[] { 0, 1, 2 }, process2.ChildOccurrences.Select(o => o.ElementOrder));
			// Einkauf plus D, A and C: deleting the occurrence B also removed its definition, so 5
			// became 4.
			Assert.Equal(4, model2.ObjectDefinitions.Count);

			// the top occurrences of a context follow a move too
			Use(c1);
			// The context instance holds the top occurrences of Ablauf in this model, in their
			// order.
			IContextInstance instance = model.GetContextInstance(top.Context);
			IObjectOccurrence sales = model.NewObjectDefinition("Verkauf", top, null);
			Assert.Equal("Einkauf,Verkauf", Names(instance.ObjectOccurrences));
			Assert.True(instance.MoveTop(sales));
			Assert.Equal("Verkauf,Einkauf", Names(instance.ObjectOccurrences));
		}

		[Fact]
		public void LockedSubmodelRefusesSecondSessionsEdit()
		{
			IRemotingConnection c1 = Connect("admin", "geheim");
			IRemotingConnection c2 = Connect("admin", "geheim");
			IObjectTreeRoot root1 = Root(c1);
			IObjectTreeRoot root2 = Root(c2);

			Use(c1);
			IContextRule top, below;
			IModel model = NewModel(root1, "Teilmodelle", out top, out below);
			// Set before the definitions are created, so each Prozess definition becomes a
			// submodel, as IsSubmodel then confirms.
			top.ChildObjectTypeDefinition.DefineSubmodels = true;
			IObjectOccurrence sales = model.NewObjectDefinition("Vertrieb", top, null);
			model.NewObjectDefinition("Einkauf", top, null);
			Assert.True(sales.IsSubmodel);
			Assert.True(sales.AcquireEditorLock());

			Use(c2);
			IModel model2 = FindModel(root2, "Teilmodelle");
			IContextRule below2 = model2.Language.FindContext("Ablauf").ContextRules.Single(r => r.ParentObjectTypeDefinition != null);
			IObjectOccurrence sales2 = model2.ObjectOccurrences.Single(o => o.Name == "Vertrieb");
			IObjectOccurrence purchase2 = model2.ObjectOccurrences.Single(o => o.Name == "Einkauf");
			Assert.True(sales2.HasEditorLock);
			// The lock exists but isn't held by c2, and the owner name is the same user, yet c2
			// can't take it: the lock belongs to c1's connection, not to the user.
			Assert.False(sales2.IsEditorLockHeld);
			Assert.Equal("admin", sales2.EditorLockOwner);
			Assert.False(sales2.EditorLockPossible);
			Assert.False(model2.NewObjectDefinitionPossible(below2, sales2));
			// Adding below the locked submodel and renaming it both throw, matching the false from
			// NewObjectDefinitionPossible.
			Assert.Throws<LockingNotPossibleRemotingException>(() => model2.NewObjectDefinition("Angebot", below2, sales2));
			Assert.Throws<LockingNotPossibleRemotingException>(() => sales2.Name = "Verkauf");
			// the model as a whole can't be locked now, and the other part stays free
			Assert.False(model2.EditorLockPossible);
			// Only the submodel is locked, so the model itself has no owner and reports an empty
			// string.
			Assert.Equal("", model2.EditorLockOwner);
			Assert.NotNull(model2.NewObjectDefinition("Lieferung", below2, purchase2));

			Use(c1);
			// The holder of the lock can still add below Vertrieb.
			Assert.NotNull(model.NewObjectDefinition("Angebot", below, sales));
			sales.ReleaseEditorLock();
			Use(c2);
			// No poll is needed: c2 sees the released lock at once.
			Assert.True(model2.NewObjectDefinitionPossible(below2, sales2));
			Assert.True(model2.EditorLockPossible);
		}
			[Fact]
		public void OccurrenceInAnotherContextRefersToItsDefinition()
		{
			IRemotingConnection c1 = Connect("admin", "geheim");
			IObjectTreeRoot root1 = Root(c1);
			IContextRule top, below;
			IModel model = NewModel(root1, "Verweise", out top, out below);
			ILanguage language = model.Language;
			IObjectTypeDefinition role = language.NewObjectTypeDefinition("Rolle");
			// Returns true once the types are sorted by name, as the next line checks.
			Assert.True(language.SortObjectTypeDefinitions(new RemoteObjects.NameComparer<IObjectTypeDefinition>()));
			Assert.Equal(new[] { "Bericht", "Prozess", "Rolle" }, language.ObjectTypeDefinitions.Select(o => o.Name));
			IContext organisation = language.NewContext("Organisation");
			IContextRule defines = organisation.NewContextRule(role, true);
			// A rule made with false for Rolle below Prozess in Ablauf; occurrences under it refer
			// to a Rolle defined in another context.
			IContextRule refers = top.Context.NewContextRule(role, false, top.ChildObjectTypeDefinition);
			// Ablauf can't be the defining context of its own referring rule; Organisation, which
			// has a defining Rolle rule, can.
			Assert.False(refers.SetDefiningContextPossible(top.Context));
			Assert.True(refers.SetDefiningContext(organisation));
			Assert.Same(defines, refers.DefiningContextRule);

			IObjectOccurrence clerk = model.NewObjectDefinition("Sachbearbeiter", defines, null);
			IObjectOccurrence process = model.NewObjectDefinition("Einkauf", top, null);
			// A reference needs a parent occurrence, because the referring rule has Prozess as its
			// parent type.
			Assert.False(model.NewObjectOccurrencePossible(clerk, top.Context, null));
			// Adds a second occurrence of the Sachbearbeiter definition rather than a new
			// definition, so the count stays 2.
			IObjectOccurrence reference = model.NewObjectOccurrence(clerk, top.Context, process);
			Assert.Same(clerk, reference.DefiningOccurrence);
			Assert.Same(refers, reference.ContextRule);
			// The defining occurrence has no DefiningOccurrence of its own.
			Assert.Null(clerk.DefiningOccurrence);
			Assert.Equal(2, model.ObjectDefinitions.Count);
			// the defining context read before is gone once cleared
			Assert.True(refers.ClearDefiningContext());
			Assert.Null(refers.DefiningContext);

			// a defining occurrence takes its object and its other occurrences along
			Assert.True(model.DeleteObjectOccurrence(clerk));
			Assert.Empty(model.FindObjectOccurrenceChildsAll(process));
			Assert.Equal(new[] { "Einkauf" }, model.ObjectDefinitions.Select(od => od.Name));
		}
	}
}
