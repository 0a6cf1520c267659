/*
 * Wraps an IEdgeType for a property grid in the same way as the data type wrapper. ID, reference
 * model and language are read-only. Every setter writes Name, Image or Description to the object
 * and then calls FlushAndNotify at once, so each single edit is flushed on its own. Images are
 * stored as bytes and converted through BaseGeneric.Utils.Image in both directions.
 */
using System.Drawing;
using System.ComponentModel;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using BaseUI.GUI;

namespace LanguageEditor.PropertyWrappers {
    [DefaultProperty("Name")]
    internal sealed class EdgeTypePropertyWrapper : PropertyWrapper<IEdgeType> {
        public EdgeTypePropertyWrapper(IEdgeType et)
            : base(et) {
        }

        [ReadOnly(true)]
        [Category("Datenbankinformationen")]
        public int ID { get { return Obj.ID; } }

        [Category("Allgemeine Einstellungen")]
        public string Name {
            get { return Obj.Name; }
            set {
                Obj.Name = value;
                Obj.FlushAndNotify();
            }
        }

        [Category("Allgemeine Einstellungen")]
        public Image Image {
            // Converted from the stored byte array on each read; the setter turns the chosen Image
            // back into bytes before flushing.
            get { return BaseGeneric.Utils.Image.FromBytes(Obj.Image); }
            set {
                Obj.Image = BaseGeneric.Utils.Image.ToBytes(value);
                Obj.FlushAndNotify();
            }
        }

        [Category("Allgemeine Einstellungen")]
        public string Description {
            get { return Obj.Description; }
            set
            {
                Obj.Description = value;
                Obj.FlushAndNotify();
            }
        }


        [ReadOnly(true)]
        [Category("Zusatzinformationen")]
        public string RefModel { get { return Obj.RefModel.Name; } }

        /// <summary>
        /// Read-only display of the owning language's name, taken from Obj.Language at each get.
        /// </summary>
        [ReadOnly(true)]
        [Category("Zusatzinformationen")]
        public string Language { get { return Obj.Language.Name; } }
    }
}
