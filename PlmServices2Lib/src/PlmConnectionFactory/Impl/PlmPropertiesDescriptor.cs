/*
 * Wraps the service's PLM_properties_descriptor records in IPlmPropertiesDescriptor objects, which
 * PlmConnectionFactory.GetGeneralConnectionPropertiesDescriptors returns. ConvertArray builds one
 * wrapper per element, and each wrapper also converts its nested property descriptors into
 * PlmPropertyDescriptor objects. Callers therefore get the whole tree without touching the
 * generated service types.
 */
using PlmServices2Lib.NativeClasses;

namespace PlmServices2Lib.PlmConnectionFactory.Impl
{
    class PlmPropertiesDescriptor : IPlmPropertiesDescriptor
    {
        private string _Name;

        private string _Description;

        private IPlmPropertyDescriptor[] _Descriptor;

        internal PlmPropertiesDescriptor(PLM_properties_descriptor plmPropertiesDescriptor)
        {
            _Name = plmPropertiesDescriptor.Name;
            _Description = plmPropertiesDescriptor.Description;
            // The nested array goes through PlmPropertyDescriptor.ConvertArray, which gives a new
            // array of the same length and order.
            _Descriptor = PlmPropertyDescriptor.ConvertArray(plmPropertiesDescriptor.Descriptor);
        }

        /// <summary>
        /// Expects a non-null array, because its Length is read first. An empty array gives an
        /// empty result, and index i of the result wraps index i of the input.
        /// </summary>
        internal static IPlmPropertiesDescriptor[] ConvertArray(PLM_properties_descriptor[] PLM_properties_descriptors)
        {
            IPlmPropertiesDescriptor[] newPlmPropertiesDescriptors = new IPlmPropertiesDescriptor[PLM_properties_descriptors.Length];
            //Conversion from an old array to a new array
            for(int i = 0; i < PLM_properties_descriptors.Length; i++)
            {
                newPlmPropertiesDescriptors[i] = new PlmPropertiesDescriptor(PLM_properties_descriptors[i]);
            }
            return newPlmPropertiesDescriptors;
        }

        
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }
        
        public IPlmPropertyDescriptor[] Descriptor
        {
            get
            {
                return this._Descriptor;
            }
            set
            {
                this._Descriptor = value;
            }
        }
    }
}
