/*
 * Copies a service PLM_property_descriptor into a plain IPlmPropertyDescriptor, with one field for
 * each of its nine values, so the descriptor can be read without the generated service types.
 * PlmPropertiesDescriptor calls ConvertArray for its nested descriptors. The properties here only
 * read and write the copied fields.
 */
using PlmServices2Lib.NativeClasses;

namespace PlmServices2Lib.PlmConnectionFactory.Impl
{
    public class PlmPropertyDescriptor : IPlmPropertyDescriptor
    {
        private string _Name;

        private string _Type;

        private string patternField;

        private string descriptionField;

        private bool requiredField;

        private string enabled_when_trueField;

        private string enabled_when_not_trueField;

        private string display_nameField;

        private string initial_valueField;


        /// <summary>
        /// Each value is copied once, here. Setting a property afterwards changes only this object,
        /// not the PLM_property_descriptor it was read from, and a later change to that record is
        /// not seen here.
        /// </summary>
        internal PlmPropertyDescriptor(PLM_property_descriptor plmPropertyDescriptor)
        {
            _Name = plmPropertyDescriptor.Name;
            _Type = plmPropertyDescriptor.Type;
            patternField = plmPropertyDescriptor.Pattern;
            descriptionField = plmPropertyDescriptor.Description;
            // Required is a bool and is copied by value; the other eight fields are strings.
            requiredField = plmPropertyDescriptor.Required;
            enabled_when_trueField = plmPropertyDescriptor.Enabled_when_true;
            enabled_when_not_trueField = plmPropertyDescriptor.Enabled_when_not_true;
            display_nameField = plmPropertyDescriptor.Display_name;
            initial_valueField = plmPropertyDescriptor.Initial_value;
        }

        /// <summary>
        /// Builds a new array of the same length, where element i wraps input element i. An empty
        /// input gives an empty array, and the input must not be null because its Length is read
        /// first.
        /// </summary>
        internal static IPlmPropertyDescriptor[] ConvertArray(PLM_property_descriptor[] plmPropertyDescriptors)
        {
            IPlmPropertyDescriptor[] newPlmPropertyDescriptors = new IPlmPropertyDescriptor[plmPropertyDescriptors.Length];
            for(int i = 0; i < plmPropertyDescriptors.Length; i++)
            {
                newPlmPropertyDescriptors[i] = new PlmPropertyDescriptor(plmPropertyDescriptors[i]);
            }
            return newPlmPropertyDescriptors;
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

        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }
        
        public string Pattern
        {
            get
            {
                return this.patternField;
            }
            set
            {
                this.patternField = value;
            }
        }
        
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        public bool Required
        {
            get
            {
                return this.requiredField;
            }
            set
            {
                this.requiredField = value;
            }
        }
        
        /// <summary>
        /// EnabledWhenTrue and EnabledWhenNotTrue hold the raw strings from Enabled_when_true and
        /// Enabled_when_not_true; nothing here reads or checks what they refer to.
        /// </summary>
        public string EnabledWhenTrue
        {
            get
            {
                return this.enabled_when_trueField;
            }
            set
            {
                this.enabled_when_trueField = value;
            }
        }
        
        public string EnabledWhenNotTrue
        {
            get
            {
                return this.enabled_when_not_trueField;
            }
            set
            {
                this.enabled_when_not_trueField = value;
            }
        }
        
        /// <summary>
        /// DisplayName and InitialValue likewise pass Display_name and Initial_value through
        /// unchanged.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.display_nameField;
            }
            set
            {
                this.display_nameField = value;
            }
        }
        
        public string InitialValue
        {
            get
            {
                return this.initial_valueField;
            }
            set
            {
                this.initial_valueField = value;
            }
        }
    }
}
