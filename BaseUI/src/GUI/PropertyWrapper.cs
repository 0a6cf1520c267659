using System.ComponentModel;
using BaseGeneric;
using System.Windows.Forms;

namespace BaseUI.GUI
{
    /// <summary>
    /// Base for objects shown in a PropertyGrid on behalf of a wrapped value; Assign selects the
    /// wrapper itself, so the grid lists the subclass's properties.
    /// </summary>
    public abstract class PropertyWrapper<T> : IPropertyWrapper
    {
        private T _obj;

        protected PropertyWrapper(T obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Hidden from the grid so the raw wrapped object is not listed.
        /// </summary>
        [Browsable(false)]
        protected internal T Obj
        {
            get { return _obj; }
            set { _obj = value; }
        }

        public void Clear()
        {
            _obj = default(T);
        }

        public virtual bool Assign(PropertyGrid property_grid)
        {
            property_grid.SelectedObject = this;
            return true;
        }
    }
}
