/*
 * Exposes an IAttributeType to a property grid, with its members grouped under German category
 * names. The Name, Image, Description and Type setters write straight to the wrapped object and
 * then call FlushAndNotify. Values is a list of the object's value strings, each wrapped in a
 * Value so the grid's collection editor can edit them. The nested ValuesCollectionEditor writes
 * the edited set back to the object. ID, RefModel and Language are shown read-only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using BaseUI.GUI;


namespace LanguageEditor.PropertyWrappers
{
    [System.ComponentModel.DefaultProperty("Name")]
    sealed class AttributeTypePropertyWrapper : PropertyWrapper<IAttributeType>
    {
        #region Constructors

        public AttributeTypePropertyWrapper(IAttributeType at)
            : base(at)
        {
            // The list is built once from at.Values here, and this wrapper does not read at.Values
            // again afterwards.
            _values = new List<Value>();
            foreach(string s in at.Values)
            {
                _values.Add(new Value(s));
            } // foreach
        } // AttributeTypePropertyWrapper

        #endregion //Constructors

        #region Public Interface

        #region types

        /// <summary>
        /// Wraps a string in a mutable object so that each entry can be edited through its String
        /// property. The parameterless constructor starts an entry as an empty string, and ToString
        /// gives the text shown for the entry.
        /// </summary>
        public class Value{
            public Value(){
                _string = "";
            }
            public Value(string s){
                _string = s;
            }

            string _string;
            public string String{
                get{
                    return _string;
                } 
                set{
                    _string = value;
                }
            }

            public override string ToString(){
                return _string;
            }
        } // Value

        #endregion

        #region ID

        [System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Category("Datenbankinformationen")]        
        public int ID {
            get{
                return Obj.ID;
            } // get
        } // ID

        #endregion

        #region Name

        [System.ComponentModel.Category("Allgemeine Einstellungen")]
        public string Name {
            get{
                return Obj.Name;
            } // get
            set{
                Obj.Name = value;
                Obj.FlushAndNotify();
            } // set
        } // Name

        #endregion

        #region Image

        [System.ComponentModel.Category("Allgemeine Einstellungen")]
        public System.Drawing.Image Image {
            get{
                // Builds a new Image from the stored bytes on every read, and the setter converts
                // the Image back to bytes before flushing.
                return BaseGeneric.Utils.Image.FromBytes(Obj.Image);
            } // get
            set{
                Obj.Image = BaseGeneric.Utils.Image.ToBytes(value);
                Obj.FlushAndNotify();
            } // set
        } // Image
       
        #endregion

        #region Description

        [System.ComponentModel.Category("Allgemeine Einstellungen")]
        public string Description{
            get{
             return Obj.Description;   
            } // get
            set{
                Obj.Description = value;
                Obj.FlushAndNotify();
            } // set
        } // Description

        #endregion

        #region Type

        [System.ComponentModel.Category("Allgemeine Einstellungen"),]
        public RemoteObjects.ObjectTree.Language.ValueType Type{
            get{
                return Obj.Type;
            } // get
            set{
                Obj.Type = value;
                Obj.FlushAndNotify();
            } // set
        } // Type

        #endregion

        #region Values

        /// <summary>
        /// Used for editing Values. When the editor commits, it replaces the object's stored values
        /// with the edited entries.
        /// </summary>
        class ValuesCollectionEditor: System.ComponentModel.Design.CollectionEditor{
            AttributeTypePropertyWrapper _wrapper;

            public ValuesCollectionEditor(Type type): base(type){
                // Accepts only List<Value>, which is the declared type of Values.
                if(type != typeof(List<Value>)){
                    throw new ArgumentException();
                } // if
                _wrapper = null;
            } // ValuesCollectionEditor
            
            public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value){
                // Remembers the wrapper being edited so that SetItems can reach its object. If the
                // instance is not a wrapper, _wrapper stays null and only the base behaviour runs.
                _wrapper = context.Instance as AttributeTypePropertyWrapper;
                return base.EditValue(context, provider, value);
            } // EditValue

            protected override object SetItems(object editValue, object[] value){
                if(_wrapper != null){
                   // Clears the object's values and then re-adds every item in order, followed by
                   // a single FlushAndNotify. For example, items "a" and "b" leave the object
                   // holding exactly "a" and "b".
                   _wrapper.Obj.RemoveAllValues();
                   for(int i = 0; i < value.Length; ++i){
                       _wrapper.Obj.AddValue((value[i] as Value).String);
                   }
                   _wrapper.Obj.FlushAndNotify();
                } // if
                // The base call then applies the same items to the list that was being edited.
                return base.SetItems (editValue, value);
            } // SetItems
        } // ValuesCollectionEditor

        /// <summary>
        /// Has no setter, so changes reach the object only through the collection editor's
        /// SetItems.
        /// </summary>
        [System.ComponentModel.Editor(typeof(ValuesCollectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
        System.ComponentModel.Category("Allgemeine Einstellungen")]
        public List<Value> Values {
            get{
                return _values;
            } // get
        } // Values
        List<Value> _values;

        #endregion

        #region RefModel

        [System.ComponentModel.Category("Zusatzinformationen"),
        System.ComponentModel.ReadOnly(true),]        
        public string RefModel
        {
            get
            {
                // Shows only the name of the referenced model, and the grid cannot change it.
                return Obj.RefModel.Name;
            } // get
        } // RefModel

        #endregion

        #region Language

        [System.ComponentModel.Category("Zusatzinformationen"),
        System.ComponentModel.ReadOnly(true) ]    
        public string Language
        {
            get
            {
                // Shows only the language's name, and it is read-only like RefModel.
                return Obj.Language.Name;
            } // get
        } // Language

        #endregion

        #endregion
    } // AttributeTypePropertyWrapper
} // LanguageEditor.PropertyWrappers
