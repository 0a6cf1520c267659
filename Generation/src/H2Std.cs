/*
 * Maps image keys to indices in one shared, lazily created ImageList, loading each bitmap from the
 * standard image resources the first time its key is requested.
 */
using System.Windows.Forms;

namespace Generation
{
    public static class H2Std
    {
        private static ImageList _image_list;

        public static ImageList ImageList
        {
            get
            {
                if (_image_list == null)
                {
                    _image_list = new ImageList();
                    _image_list.ColorDepth = ColorDepth.Depth32Bit;
                }
                return _image_list;
            }
        }

        /// <summary>
        /// Returns the existing index for a known key; otherwise loads the bitmap, adds it, and
        /// returns its new index, or -1 when no bitmap exists under the key.
        /// </summary>
        public static int GetImageIndex(string key)
        {
            // Image already present?
            int index = ImageList.Images.IndexOfKey(key);
            if (index >= 0)
                return index;

            var resources = H2Standard.ResourceManager;
            var culture = H2Standard.Culture;
            var bitmap = resources.GetObject(key, culture) as System.Drawing.Bitmap;

            // Check if image is available
            if (bitmap == null)
                return -1;

            // Stored under the key so later calls find it through IndexOfKey without loading it
            // again.
            ImageList.Images.Add(key, bitmap);

            return ImageList.Images.IndexOfKey(key);
        }
    }
}
