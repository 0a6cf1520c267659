/*
 * Wraps an IDataType so it can be shown in a property grid. ID, reference model name and language
 * name are read-only. Each write to Name, Image or Description is stored on the wrapped object and
 * immediately followed by FlushAndNotify, so one grid edit produces one flush. The image is kept
 * as bytes on the object and converted to and from an Image on every get and set.
 */
using System.Drawing;
using System.ComponentModel;

using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Language;

using BaseUI.GUI;

namespace LanguageEditor.PropertyWrappers {
    [DefaultProperty("Name")]
    internal sealed class DataTypePropertyWrapper : PropertyWrapper<IDataType> {
        public DataTypePropertyWrapper(IDataType dt)
            : base(dt) {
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
            // The conversion runs on each read, so the grid gets whatever
            // BaseGeneric.Utils.Image.FromBytes returns for the stored bytes.
            get { return BaseGeneric.Utils.Image.FromBytes(Obj.Image); }
            set {
                Obj.Image = BaseGeneric.Utils.Image.ToBytes(value);
                Obj.FlushAndNotify();
            }
        }

        [Category("Allgemeine Einstellungen")]
        public string Description {
            get { return Obj.Description; }
            set {
                Obj.Description = value;
                Obj.FlushAndNotify();
            }
        }

        [Category("Zusatzinformationen")]
        [ReadOnly(true)]
        public string RefModel { get { return Obj.RefModel.Name; } }

        [Category("Zusatzinformationen")]
        [ReadOnly(true)]
        public string Language { get { return Obj.Language.Name; } }
    }
}
