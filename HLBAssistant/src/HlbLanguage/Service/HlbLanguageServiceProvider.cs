using System;
using System.Collections.Generic;
using RemoteObjects.ObjectTree.Model;
using HlbLanguage.Service.Configuration;

namespace HlbLanguage.Service
{
    /// <summary>
    /// Liest die Elemente der HLB-Sprache aus dem Typ- und dem Ausprägungsmodell.
    /// </summary>
    public class HlbLanguageServiceProvider
    {
        private IModel _TypeLevelModel;
        private IModel _InstanceLevelModel;
        private HlbLanguageServiceConfiguration _Configuration;

        /// <summary>
        /// Neither model may be null, because GetObjectNames walks both without a check.
        /// </summary>
        public HlbLanguageServiceProvider(IModel typeLevelModel, IModel instanceLevelModel, HlbLanguageServiceConfiguration configuration)
        {
            _TypeLevelModel = typeLevelModel;
            _InstanceLevelModel = instanceLevelModel;
            _Configuration = configuration;
        }

        public ResourceService GetResourceService()
        {
            // The type name is read when the service is created. Later configuration changes only
            // affect services created afterwards.
            return new ResourceService(this, _Configuration.ResourceTypeName);
        }

        public CostCenterService GetCostCenterService()
        {
            return new CostCenterService(this, _Configuration.CostCenterTypeName);
        }

        /// <summary>
        /// Namen der Objektdefinitionen des Objekttyps in beiden Modellen.
        /// </summary>
        internal List<string> GetObjectNames(string objectTypeName)
        {
            List<string> names = new List<string>();
            // The type model is read before the instance model. A name present in both appears
            // twice; no duplicates are removed.
            foreach (IModel model in new IModel[] { _TypeLevelModel, _InstanceLevelModel })
            {
                foreach (IObjectDefinition od in model.ObjectDefinitions)
                {
                    if (od.ObjectTypeDefinition.Name == objectTypeName)
                    {
                        names.Add(od.Name);
                    }
                }
            }
            return names;
        }
    }

    /// <summary>
    /// Ressourcen, die in den Modellen schon vorhanden sind.
    /// </summary>
    public class ResourceService
    {
        private HlbLanguageServiceProvider _Provider;
        private string _TypeName;

        internal ResourceService(HlbLanguageServiceProvider provider, string typeName)
        {
            _Provider = provider;
            _TypeName = typeName;
        }

        /// <summary>
        /// Builds a new list on every call, with one entry per name in provider order. Each text is
        /// stored under the culture current at call time.
        /// </summary>
        public ICollection<Resource> GetAll()
        {
            List<Resource> resources = new List<Resource>();
            foreach (string name in _Provider.GetObjectNames(_TypeName))
            {
                Resource resource = new Resource();
                resource.Name = TranslatableProperty.CreateTranslatablePropertyWithCurrentCulture(name);
                resources.Add(resource);
            }
            return resources;
        }
    }

    /// <summary>
    /// Kostenstellen, die in den Modellen schon vorhanden sind.
    /// </summary>
    public class CostCenterService
    {
        private HlbLanguageServiceProvider _Provider;
        private string _TypeName;

        internal CostCenterService(HlbLanguageServiceProvider provider, string typeName)
        {
            _Provider = provider;
            _TypeName = typeName;
        }

        /// <summary>
        /// Same rules as ResourceService.GetAll: a new list per call, provider order, duplicates
        /// kept.
        /// </summary>
        public ICollection<CostCenter> GetAll()
        {
            List<CostCenter> costCenters = new List<CostCenter>();
            foreach (string name in _Provider.GetObjectNames(_TypeName))
            {
                CostCenter costCenter = new CostCenter();
                costCenter.Name = TranslatableProperty.CreateTranslatablePropertyWithCurrentCulture(name);
                costCenters.Add(costCenter);
            }
            return costCenters;
        }
    }
}
