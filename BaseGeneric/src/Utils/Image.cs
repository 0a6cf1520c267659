namespace BaseGeneric.Utils
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    /// <summary>
    /// Statische Klasse mit nützlichen Funktionen zum Umgang mit Bildern.
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// Erstellt aus einem Array von Bytes ein Bild. 
        /// </summary>
        /// <param name="bytes">Array von Bytes.</param>
        /// <returns>Bild, welches aus den Bytes erstellt wurde.</returns>
        public static System.Drawing.Image FromBytes(byte[] bytes)
        {
            // Null and empty input both give null instead of an exception.
            if (bytes == null || bytes.Length == 0)
                return null;

            System.Drawing.Image image = null;
            
            try
            {
                // GDI+ expects the source stream to stay open for the image's lifetime; the stream
                // is therefore left open and is collected together with the image.
                MemoryStream memory_stream = new MemoryStream(bytes, 0, bytes.Length);
                image = System.Drawing.Image.FromStream(memory_stream);
            }
            catch
            {
                // Any decoding failure is reported as null, so callers cannot tell bad data from
                // empty input.
                return null;
            }

            return image;
        }

        /// <summary>
        /// Wandelt ein Bild in ein Array von Bytes um.
        /// </summary>
        /// <param name="image">Bild.</param>
        /// <returns>Bytes des übergebenen Bilds.</returns>
        public static byte[] ToBytes(System.Drawing.Image image)
        {
            if (image == null)
                return null;

            byte[] bytes = null;

            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Copying into a new Bitmap decouples the output from the source image's own
                    // format and stream.
                    using (Bitmap bitmap = new Bitmap(image))
                    {
                        // Always encoded as PNG regardless of the original format.
                        bitmap.Save(ms, ImageFormat.Png);
                        bytes = ms.ToArray();
                    }
                }
            }
            catch
            {
                return null;
            }

            return bytes;
        }
    }
}
