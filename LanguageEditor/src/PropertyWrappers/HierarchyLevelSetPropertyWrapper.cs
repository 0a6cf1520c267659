/*
 * Exposes one hierarchy level set to a property grid, grouping its values into database, general
 * and additional categories, with Name selected by default. Each editable setter writes the new
 * value onto the wrapped object and then calls FlushAndNotify, so every grid edit is pushed at
 * once rather than collected. ID and the names of the referenced model and language are shown
 * read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using BaseUI.GUI;

using BaseGeneric.Utils;

namespace LanguageEditor.PropertyWrappers {
    [DefaultProperty("Name")]
    internal sealed class HierarchyLevelSetPropertyWrapper : PropertyWrapper<IHierarchyLevelSet> {
        public HierarchyLevelSetPropertyWrapper(IHierarchyLevelSet hls) : base(hls) {
        }

        #region Database Information
        [Category("Datenbankinformationen")]
        [ReadOnly(true)]
        public int ID {
            get {
                return Obj.ID;
            }
        }
        #endregion

        #region General Tab
        [Category("Allgemeine Einstellungen")]
        public string Name {
            get {
                return Obj.Name;
            }
            set {
                Obj.Name = value;
                Obj.FlushAndNotify();
            }
        }

        [Category("Allgemeine Einstellungen")]
        public System.Drawing.Image Image {
            get {
                // The object stores the picture as bytes, so the getter converts them to an Image
                // and the setter converts back before flushing.
                return BaseGeneric.Utils.Image.FromBytes(Obj.Image);
            }
            set {
                Obj.Image = BaseGeneric.Utils.Image.ToBytes(value);
                Obj.FlushAndNotify();
            }
        }

        [Category("Allgemeine Einstellungen")]
        public string Description {
            get {
                return Obj.Description;
            }
            set {
                Obj.Description = value;
                Obj.FlushAndNotify();
            }
        }
        #endregion

        #region Additional Information Tab
        [Category("Zusatzinformationen")]
        [ReadOnly(true)]
        public string RefModel {
            get {
                // Shows only the referenced model's name; the model itself cannot be changed
                // through this property.
                return Obj.RefModel.Name;
            }
        }

        [Category("Zusatzinformationen")]
        [ReadOnly(true)]
        public string Language {
            get {
                return Obj.Language.Name;
            }
        }
        #endregion
    }
}
