using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using Xunit;

namespace Tests
{
    public class RemoteContractTests
    {
        /// <summary>
        /// A bare INameable to sort. It need not be serializable, since only the comparer is
        /// serialized.
        /// </summary>
        class Named : INameable
        {
            public string Name { get; set; }
        }

        [Fact]
        public void ConfigParamTypeStringsRoundTripAndRefuseUnknown()
        {
            foreach (ConfigParamType t in new[] { ConfigParamType.CHARACTERISTIC, ConfigParamType.PERSPECTIVE, ConfigParamType.OTHER })
                Assert.Equal(t, ConfigParamTypeUtil.String2Type(ConfigParamTypeUtil.Type2String(t)));
            // An ontology string is no config parameter type and is refused.
            Assert.Throws<ArgumentException>(() => ConfigParamTypeUtil.String2Type("exclusion"));
            // ALL has no string form.
            Assert.Throws<ArgumentException>(() => ConfigParamTypeUtil.Type2String(ConfigParamType.ALL));
        }

        [Fact]
        public void OntologyTypeStringsAreTheImageKeysAndRoundTrip()
        {
            Assert.Equal("exclusion", ConfigParamValueOntologyTypeUtil.Type2String(ConfigParamValueOntologyType.Exclusion));
            Assert.Equal("inclusion", ConfigParamValueOntologyTypeUtil.Type2String(ConfigParamValueOntologyType.Inclusion));
            Assert.Equal(ConfigParamValueOntologyType.Inclusion, ConfigParamValueOntologyTypeUtil.String2Type("inclusion"));
            Assert.Equal(ConfigParamValueOntologyType.Exclusion, ConfigParamValueOntologyTypeUtil.String2Type("exclusion"));
            // A config parameter type string is no ontology type and is refused.
            Assert.Throws<ArgumentException>(() => ConfigParamValueOntologyTypeUtil.String2Type("characteristic"));
        }

        [Fact]
        public void NameComparerSortsByNameAfterCrossingTheWire()
        {
            // The comparer travels by value to the server's Sort calls.
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, new NameComparer<Named>());
            stream.Position = 0;
            // The round trip succeeds only while NameComparer stays serializable.
            var comparer = (IComparer<Named>)formatter.Deserialize(stream);

            var list = new List<Named> { new Named { Name = "Prozess" }, new Named { Name = "Ablauf" }, new Named { Name = "Organisation" } };
            list.Sort(comparer);
            Assert.Equal(new[] { "Ablauf", "Organisation", "Prozess" }, list.ConvertAll(n => n.Name).ToArray());
        }
    }
}
