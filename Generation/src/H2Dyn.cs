/*
 * Maps model objects to positions in Windows Forms ImageLists so that views can show their icons.
 * Each reference model and each language gets one lazily created 32-bit ImageList, which is cached
 * in a static dictionary. The element overloads pick the list from the element's RefModel or
 * Language. They store the element's own image under its QualifiedName, or else fall back to a
 * named bitmap loaded through H2Standard's resource manager. User, user group and ontology lookups
 * go through H2Std's shared list instead. A returned index is a position in one particular list,
 * so it only makes sense with the list GetImageList gives for the same model or language; -1 means
 * no image was found.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Language;
using RemoteObjects.ObjectTree.UserManagement;

namespace Generation
{
    /// <summary>
    /// Helper class to Query the correct ImageIndex.
    /// </summary>
    public static class H2Dyn
    {
        /// <summary>
        /// Reference Model-wise ImageLists in a permanent resource dictionary.
        /// </summary>
        private static Dictionary<IRefModel, ImageList> _ref_model_image_lists = new Dictionary<IRefModel, ImageList>();

        /// <summary>
        /// Language-wise image lists, shared by all callers for the life of the process until
        /// Release drops an entry.
        /// </summary>
        private static Dictionary<ILanguage, ImageList> _language_image_lists = new Dictionary<ILanguage, ImageList>();

        /// <summary>
        /// Retrieve the image list of a reference model, creating it if necessary.
        /// </summary>
        public static ImageList GetImageList(IRefModel ref_model)
        {
            ImageList il = null;

            // A hit returns the cached list, so repeated calls for the same model hand back the
            // same instance and the indices already issued keep pointing into it.
            if (_ref_model_image_lists.TryGetValue(ref_model, out il))
            {
                return (il);
            }

            il = new ImageList();

            // The colour depth is set once, right after creation and before any image is added to
            // the list.
            il.ColorDepth = ColorDepth.Depth32Bit;
            _ref_model_image_lists.Add(ref_model, il);

            return (il);
        }

        /// <summary>
        /// Retrieve the image list of a language, creating it if necessary.
        /// </summary>
        public static ImageList GetImageList(ILanguage language)
        {
            ImageList il = null;

            // Same lazy-create pattern as the reference-model overload, but keyed by language;
            // after Release, the next call here creates a fresh, empty list.
            if (_language_image_lists.TryGetValue(language, out il))
            {
                return (il);
            }

            il = new ImageList();

            il.ColorDepth = ColorDepth.Depth32Bit;
            _language_image_lists.Add(language, il);

            return (il);
        }

        /// <summary>
        /// Retrieve an image index in the <see cref="H2Dyn"/>'s resource dictionary from a resource key,
        /// and add it to the resource dictionary if necessary.
        /// </summary>
        /// <param name="ref_model">the reference model from which to take the image index</param>
        /// <param name="key">the key from which to get an image</param>
        /// <returns>the index of the associated image, -1 if not found</returns>
        public static int GetImageIndex(IRefModel ref_model, string key)
        {
            ImageList il = GetImageList(ref_model);
            // IndexOfKey gives -1 for an unknown key, so a key is loaded from resources only the
            // first time it is asked for in this list.
            int index = il.Images.IndexOfKey(key);
            if (index >= 0)
            {
                return (index);
            }

            // add the image to the dictionary of known icons
            var res = H2Standard.ResourceManager;
            var loc = H2Standard.Culture;
            // The resource is read with H2Standard's culture. Anything missing or not a Bitmap
            // makes the as cast yield null, and the method then returns -1 without touching the
            // list.
            var bmp = res.GetObject(key, loc) as Bitmap;
            if (bmp == null)
            {
                return (-1);
            }

            il.Images.Add(key, bmp);
            // The index is looked up again by key after Add rather than assumed.
            return (il.Images.IndexOfKey(key));
        }

        /// <summary>
        /// Retrieve an image index in the <see cref="H2Dyn"/>'s resource dictionary from a resource key,
        /// and add it to the resource dictionary if necessary.
        /// </summary>
        /// <param name="language">the language from which to take the image index</param>
        /// <param name="key">the key from which to get an image</param>
        /// <returns>the index of the associated image, -1 if not found</returns>
        public static int GetImageIndex(ILanguage language, string key)
        {
            ImageList il = GetImageList(language);
            int index = il.Images.IndexOfKey(key);
            if (index >= 0)
            {
                return (index);
            }

            // add the image to the dictionary of known icons
            var res = H2Standard.ResourceManager;
            var loc = H2Standard.Culture;
            var bmp = res.GetObject(key, loc) as Bitmap;
            if (bmp == null)
            {
                return (-1);
            }

            il.Images.Add(key, bmp);
            return (il.Images.IndexOfKey(key));
        }

        public static int GetImageIndex(IUser user)
        {
            // Users and groups ignore their argument and use fixed keys in H2Std's shared list, so
            // their index belongs to that list, not to a model or language list.
            return H2Std.GetImageIndex("user");
        }

        public static int GetImageIndex(IUserGroup group)
        {
            return H2Std.GetImageIndex("users");
        }


        public static int GetImageIndex(IConfigParam cp)
        {
            var il = GetImageList(cp.RefModel);
            if (cp.Image == null)
            {
                // Without an own image, the icon is chosen by type. Characteristic and perspective
                // get their own resource keys, and every other type falls back to "configparam";
                // the index is then in the reference model's list.
                string key = "configparam";
                if (cp.Type == ConfigParamType.characteristic)
                {
                    key = "characteristic";
                }
                else if (cp.Type == ConfigParamType.perspective)
                {
                    key = "perspective";
                }

                return (GetImageIndex(cp.RefModel, key));
            }
            // An own image is stored under the QualifiedName, so two parameters with the same
            // qualified name share one slot.
            int index = il.Images.IndexOfKey(cp.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(cp.QualifiedName, cp.Image);
                index = il.Images.IndexOfKey(cp.QualifiedName);
            }
            // The slot is overwritten on every call, also right after Add, so a changed image
            // replaces the old one while the index stays the same.
            il.Images[index] = cp.Image;
            return (index);
        }

        public static int GetImageIndex(IConfigParamValue cpv)
        {
            var il = GetImageList(cpv.RefModel);
            if (cpv.Image == null)
            {
                string key = "configparam";
                // Same selection as for a parameter, but the type comes from the value's
                // ConfigParam, so a value shows its parameter's kind icon.
                if (cpv.ConfigParam.Type == ConfigParamType.characteristic)
                {
                    key = "characteristic";
                }
                else if (cpv.ConfigParam.Type == ConfigParamType.perspective)
                {
                    key = "perspective";
                }
                return (GetImageIndex(cpv.RefModel, key));
            }
            int index = il.Images.IndexOfKey(cpv.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(cpv.QualifiedName, cpv.Image);
                index = il.Images.IndexOfKey(cpv.QualifiedName);
            }
            il.Images[index] = cpv.Image;
            return (index);
        }

        public static int GetImageIndex(IConfigParamValueOntology cpvo)
        {
            var il = GetImageList(cpvo.RefModel);
            // The string form of the ontology type serves as the key both in the reference model's
            // list and in H2Std's list.
            var key = ConfigParamValueOntologyTypeUtil.Type2String(cpvo.Type);
            int index = il.Images.IndexOfKey(key);
            if (index < 0)
            {
                // the shared list holds the key only once it was asked for
                H2Std.GetImageIndex(key);
                // The bitmap is copied from the shared list into the model's list so the index is
                // valid there; it is added once and not refreshed on later calls.
                il.Images.Add(key, H2Std.ImageList.Images[key]);
                index = il.Images.IndexOfKey(key);
            }

            return (index);
        }

        /// <summary>
        /// Retrieve the image index of a term, falling back to the standard term icon.
        /// </summary>
        public static int GetImageIndex(ITerm term)
        {
            var il = GetImageList(term.RefModel);
            if (term.Image == null)
            {
                // Terms without an own image fall back to the "term" resource in the reference
                // model's list.
                return (GetImageIndex(term.RefModel, "term"));
            }
            int index = il.Images.IndexOfKey(term.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(term.QualifiedName, term.Image);
                index = il.Images.IndexOfKey(term.QualifiedName);
            }
            il.Images[index] = term.Image;
            return (index);
        }

        /// <summary>
        /// Retrieve the image index of an object type definition, falling back to the standard icon.
        /// </summary>
        public static int GetImageIndex(IObjectTypeDefinition otd)
        {
            ImageList il = GetImageList(otd.Language);
            Image image = null;
            // Object type definitions and the other language elements below keep their image as
            // bytes, which are decoded on every call, before the null check.
            image = BaseGeneric.Utils.Image.FromBytes(otd.Image);

            // The fallback is taken when there are no bytes or they do not decode into an image;
            // the "otd" resource is then kept in the language's list.
            if (otd.Image == null || image == null)
            {
                return (GetImageIndex(otd.Language, "otd"));
            }

            int index = il.Images.IndexOfKey(otd.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(otd.QualifiedName, image);
                index = il.Images.IndexOfKey(otd.QualifiedName);
            }
            // As with configuration parameters, the decoded image overwrites the slot each time,
            // so edits to the definition's image show up under an unchanged index.
            il.Images[index] = image;

            return (index);
        }


        public static int GetImageIndex(IContextRule ctr)
        {
            if (ctr.ChildObjectTypeDefinition == null)
            {
                // A rule without a child definition gets the generic "context_rule" icon;
                // otherwise it borrows the icon of that child definition.
                return GetImageIndex(ctr.Language, "context_rule");
            }
            else
            {
                return GetImageIndex(ctr.ChildObjectTypeDefinition);
            }
        }

        public static int GetImageIndex(IContext ct)
        {
            int defaultIx = -1;
            // defaultIx holds the latest computed index, and firstValid keeps the first
            // non-negative index from a qualifying rule.
            int firstValid = -1;

            foreach (var r in ct.ContextRules)
            {
                // Rules with no child definition, or whose child has no image bytes, are skipped,
                // so they never decide the icon.
                if (r.ChildObjectTypeDefinition != null && r.ChildObjectTypeDefinition.Image != null)
                {
                    defaultIx = GetImageIndex(r.ChildObjectTypeDefinition);
                    if (firstValid < 0) firstValid = defaultIx;
                    // The first qualifying rule marked as instantiation definition wins at once.
                    // Example: rule A (index 3, not instantiating) followed by rule B (index 5,
                    // instantiating) gives 5; without B the loop ends and A's 3 is used.
                    if (defaultIx >= 0 && r.InstantiationDefinition) return defaultIx;
                }
            }

            defaultIx = firstValid;
            // Only if no rule yielded an index does the context use the "context" resource of its
            // language.
            if (defaultIx < 0) defaultIx = GetImageIndex(ct.Language, "context");

            return defaultIx;
        }

        public static int GetImageIndex(IAttributeType at)
        {
            ImageList il = GetImageList(at.Language);
            Image image = null;
            image = BaseGeneric.Utils.Image.FromBytes(at.Image);

            // Attribute types fall back to "attribute"; groups fall back to "attributes", edge
            // types to "edgetype", data types to "data", and hierarchy sets and levels to
            // "hierarchy_set" and "hierarchy_level", each in the element's language list.
            if (at.Image == null || image == null)
            {
                return (GetImageIndex(at.Language, "attribute"));
            }

            int index = il.Images.IndexOfKey(at.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(at.QualifiedName, image);
                index = il.Images.IndexOfKey(at.QualifiedName);
            }
            il.Images[index] = image;

            return (index);
        }

        public static int GetImageIndex(IAttributeTypeGroup atg)
        {
            ImageList il = GetImageList(atg.Language);
            Image image = null;
            image = BaseGeneric.Utils.Image.FromBytes(atg.Image);

            if (atg.Image == null || image == null)
            {
                return (GetImageIndex(atg.Language, "attributes"));
            }

            int index = il.Images.IndexOfKey(atg.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(atg.QualifiedName, image);
                index = il.Images.IndexOfKey(atg.QualifiedName);
            }
            il.Images[index] = image;

            return (index);
        }
        public static int GetImageIndex(IEdgeType et)
        {
            ImageList il = GetImageList(et.Language);
            Image image = null;
            image = BaseGeneric.Utils.Image.FromBytes(et.Image);

            if (et.Image == null || image == null)
            {
                return (GetImageIndex(et.Language, "edgetype"));
            }

            int index = il.Images.IndexOfKey(et.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(et.QualifiedName, image);
                index = il.Images.IndexOfKey(et.QualifiedName);
            }
            il.Images[index] = image;

            return (index);
        }

        public static int GetImageIndex(IDataType dt)
        {
            ImageList il = GetImageList(dt.Language);
            Image image = null;
            image = BaseGeneric.Utils.Image.FromBytes(dt.Image);

            if (dt.Image == null || image == null)
            {
                return (GetImageIndex(dt.Language, "data"));
            }

            int index = il.Images.IndexOfKey(dt.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(dt.QualifiedName, image);
                index = il.Images.IndexOfKey(dt.QualifiedName);
            }
            il.Images[index] = image;

            return (index);
        }

        public static int GetImageIndex(IHierarchyLevelSet hls)
        {
            ImageList il = GetImageList(hls.Language);
            Image image = null;
            image = BaseGeneric.Utils.Image.FromBytes(hls.Image);

            if (hls.Image == null || image == null)
            {
                return (GetImageIndex(hls.Language, "hierarchy_set"));
            }

            int index = il.Images.IndexOfKey(hls.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(hls.QualifiedName, image);
                index = il.Images.IndexOfKey(hls.QualifiedName);
            }
            il.Images[index] = image;

            return (index);
        }

        public static int GetImageIndex(IHierarchyLevel hl)
        {
            ImageList il = GetImageList(hl.Language);
            Image image = null;
            image = BaseGeneric.Utils.Image.FromBytes(hl.Image);

            if (hl.Image == null || image == null)
            {
                return (GetImageIndex(hl.Language, "hierarchy_level"));
            }

            int index = il.Images.IndexOfKey(hl.QualifiedName);
            if (index < 0)
            {
                il.Images.Add(hl.QualifiedName, image);
                index = il.Images.IndexOfKey(hl.QualifiedName);
            }
            il.Images[index] = image;

            return (index);
        }

        public static int GetImageIndex(RemoteObjects.ObjectTree.Model.IObjectDefinition od)
        {
            // Object definitions and occurrences show their type definition's icon; an occurrence
            // reaches it through its ObjectDefinition, so both use the language list of that type.
            return GetImageIndex(od.ObjectTypeDefinition);
        }

        public static int GetImageIndex(RemoteObjects.ObjectTree.Model.IObjectOccurrence oo)
        {
            return GetImageIndex(oo.ObjectDefinition.ObjectTypeDefinition);
        }

        public static void Release(ILanguage language)
        {
            // Only language lists can be released, while reference model lists stay cached. The
            // next call for this language builds a new empty list, so indices handed out earlier
            // refer to the dropped list.
            _language_image_lists.Remove(language);
        }
    }
}
