/*
 * Pairs a display text with an integer id. ToString returns the text, so list controls show it
 * while the id stays attached.
 */
namespace CommunityPlugin
{
    class TextIDObjekt
    {
        private string _text;
        private int _id;

        
        public TextIDObjekt()
        {}

        public void set_id(int id)
        {
            this._id = id;
        }

        public void set_text(string text)
        {
            this._text = text;
        }

        public string get_text()
        {
            return this._text;
        }

        public int get_id()
        {
            return this._id;
        }

        public override string ToString() {
            // Returns null until set_text is called, and the id stays 0 until set.
            return this._text;
        }
    }
}
