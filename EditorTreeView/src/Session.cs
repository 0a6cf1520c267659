using System.Drawing;
using System.Collections;


namespace EditorTreeView
{
	/// <summary>
	/// Session class sets up the default node format and manages the individual
	/// node formats for the nodes.
	/// </summary>
	public class Session
	{
		private static EditorNodeFormat defaultNodeFormat;
		private static ArrayList nodeFormatObjects;

		/// <summary>
		/// Initializes the default nodeFormat and nodeFormatObjects array. Adds the default node format
		/// to the array.
		/// </summary>
		static Session()
		{
			// The list is shared by every node, so format objects are reused instead of created
			// per node.
			nodeFormatObjects = new ArrayList();
			defaultNodeFormat = new EditorNodeFormat();
			defaultNodeFormat.ForeColor = Color.Black;
			defaultNodeFormat.BackColor = Color.White;
			defaultNodeFormat.Font = new Font("Tahoma", 10);
			
			// Adding the default format lets a request for black on white with a plain style
			// return this same object.
			nodeFormatObjects.Add(DefaultNodeFormat);
		}

		/// <summary>
		/// Returns the default nodeformat object.
		/// </summary>
		public static EditorNodeFormat DefaultNodeFormat
		{
			get {return defaultNodeFormat;}
		}

		/// <summary>
		/// Checks to see if the "requested" node format exists in the array. If it does, it returns a 
		/// pointer the format object. If it does not, it creates a new node format object, adds it to the
		/// array, and returns a pointer to the object. If the object is edited (nodeFormat.Italic = true)
		/// it points the node to the new nodeFormat object.
		/// </summary>
		/// <param name="foreColor">the foreColor of the object requested</param>
		/// <param name="backColor">the backColor of the object requested</param>
		/// <param name="font">the font of the object requested</param>
		public static EditorNodeFormat GetNodeFormatObject(Color foreColor, Color backColor, Font font)
		{
			// Matching compares colors, style flags, font family and size, so a request gets
			// back the first format equal in all of these.
			foreach(EditorNodeFormat format in nodeFormatObjects)
			{
				if(format.ForeColor == foreColor && format.BackColor == backColor && 
					format.Font.Bold == font.Bold && format.Font.Italic == font.Italic && 
					format.Font.Underline == font.Underline  && format.Font.Strikeout == font.Strikeout &&
					format.Font.Name == font.Name && format.Font.SizeInPoints == font.SizeInPoints)
				{
					return format;
				}
			}
			// No match was found, so a new format is kept for later requests. The list only grows;
			// entries are never removed.
			EditorNodeFormat newFormat = new EditorNodeFormat();
			newFormat.ForeColor = foreColor;
			newFormat.BackColor = backColor;
			newFormat.Font = font;

			nodeFormatObjects.Add(newFormat);

			return newFormat;
		}
	}
}
