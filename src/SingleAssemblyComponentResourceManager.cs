using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Resources.Extensions;

namespace DorriRel
{
    /// <summary>
    /// Takes each resource set from the type's own assembly, the neutral one or one embedded there
    /// for a culture, and never looks for a satellite assembly.
    /// </summary>
    internal class SingleAssemblyComponentResourceManager : ComponentResourceManager
    {
        private readonly Type _type;
        private readonly Dictionary<string, ResourceSet> _resourceSets = new Dictionary<string, ResourceSet>();

        public SingleAssemblyComponentResourceManager(Type type) : base(type)
        {
            _type = type;
        }

        protected override ResourceSet InternalGetResourceSet(CultureInfo culture, bool createIfNotExists, bool tryParents)
        {
            ResourceSet resourceSet;
            if (!_resourceSets.TryGetValue(culture.Name, out resourceSet))
            {
                Stream stream = MainAssembly.GetManifestResourceStream(_type, GetResourceFileName(culture));
                if (stream != null)
                {
                    resourceSet = new ResourceSet(new DeserializingResourceReader(stream));
                    _resourceSets[culture.Name] = resourceSet;
                }
            }

            if (resourceSet == null && tryParents && !culture.Equals(CultureInfo.InvariantCulture))
            {
                return InternalGetResourceSet(culture.Parent, createIfNotExists, true);
            }
            return resourceSet;
        }
    }
}
