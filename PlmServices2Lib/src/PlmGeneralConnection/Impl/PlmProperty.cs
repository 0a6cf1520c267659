/*
 * Copies service PLM_property name and value pairs into IPlmProperty objects, which
 * PlmGeneralConnection.GetProperties returns.
 */
using PlmServices2Lib.NativeClasses;

namespace PlmServices2Lib.PlmGeneralConnection.Impl
{
    public class PlmProperty : IPlmProperty
    {
        private string _Name;

        private string _Value;


        /// <summary>
        /// Name and Value are copied once, here; setting them later changes only this object.
        /// </summary>
        internal PlmProperty(PLM_property plmProperty)
        {
            _Name = plmProperty.Name;
            _Value = plmProperty.Value;
        }

        /// <summary>
        /// Returns a new array of the same length, where element i wraps input element i. An empty
        /// input gives an empty array, and the input must not be null because its Length is read
        /// first.
        /// </summary>
        internal static IPlmProperty[] ConvertArray(PLM_property[] plmProperties)
        {
            IPlmProperty[] ipmPropertyArray = new IPlmProperty[plmProperties.Length];
            for(int i = 0; i < plmProperties.Length; i++)
            {
                ipmPropertyArray[i] = new PlmProperty(plmProperties[i]);
            }
            return ipmPropertyArray;
        }

        #region IPlmProperty Members

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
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

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }
        #endregion
    }
}
