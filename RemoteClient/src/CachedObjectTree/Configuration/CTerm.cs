/*
 * Caches a server-side term on the client and builds its term tree on demand. ID, Name,
 * Description, Image and TermText are loaded together by Refresh the first time any getter finds
 * its own value not loaded, while setters write to the server and then update the cache. TermTree
 * is built from this object by TermUtil on first access and kept until Refresh runs or TermText is
 * set. Both of those discard it, so the next access rebuilds it from the current text.
 */
using System.Collections.Generic;
using System.Drawing;
using RemoteObjects;
using RemoteObjects.ObjectTree;
using RemoteObjects.ObjectTree.Configuration;
using RemoteObjects.ObjectTree.Configuration.TermTree;


namespace RemoteClient.CachedObjectTree.Configuration
{
   /// <summary>
   /// Client-side representation of server-side Term
   /// </summary>
   public sealed class CTerm : CRefModel.Child<ITerm>, ITerm
   {
      #region Private fields
      SynchronizedCachedValueObject<int> _id = new SynchronizedCachedValueObject<int>();
      SynchronizedCachedValueObject<string> _name = new SynchronizedCachedValueObject<string>();
      SynchronizedCachedValueObject<string> _description = new SynchronizedCachedValueObject<string>();
      SynchronizedCachedValueObject<Image> _image = new SynchronizedCachedValueObject<Image>();
      SynchronizedCachedValueObject<string> _term_text = new SynchronizedCachedValueObject<string>();
      /// <summary>
      /// Built term tree, or null when it must be rebuilt on the next access to TermTree.
      /// </summary>
      private RootNode _root_node;
      #endregion
      #region Public properties
      #region ITerm members
      public new int ID
      {
         get
         {
            if (_id.IsLoaded)
               return _id.Value;
            Refresh(false);
            return _id.Value;
         }
      }
      public new string Name
      {
         get
         {
            if (_name.IsLoaded)
               return _name.Value;
            Refresh(false);
            return _name.Value;
         }
         set
         {
            Remote.Name = value;
            _name.Value = value;
         }
      }
      public string Description
      {
         get
         {
            if (_description.IsLoaded)
               return _description.Value;
            Refresh(false);
            return _description.Value;
         }
         set
         {
            Remote.Description = value;
            _description.Value = value;
         }
      }
      public Image Image
      {
         get
         {
            if (_image.IsLoaded)
               return _image.Value;
            Refresh(false);
            return _image.Value;
         }
      }
      public string TermText
      {
         get
         {
            if (_term_text.IsLoaded)
               return _term_text.Value;
            Refresh(false);
            return _term_text.Value;
         }
         set
         {
            Remote.TermText = value;
            // Caches the text read back from the server instead of the value passed in, so the
            // cache holds whatever the server stored.
            _term_text.Value = Remote.TermText;
            // The tree depends on the text, so it is discarded here and rebuilt from the new text
            // on the next access.
            _root_node = null;
         }
      }
      #endregion
      #region Additional members
      #region Auxiliary objects
      public RootNode TermTree
      {
         get
         {
            if (_root_node != null)
               return _root_node;
            // Builds from this term and stores the result in the same expression, so later calls
            // return the cached tree.
            return _root_node = new TermUtil(this).BuildTermTree();
         }
      }
      #endregion
      #endregion
      #endregion
      #region Construction
      internal CTerm(ClientUserSession cus, ITerm remote, CRefModel root)
         : base(cus, remote, root)
      {
      }
      #endregion
      #region Refresh functions
      internal override void Refresh(bool all)
      {
         IDictionary<string, object> values = Remote.GetAllValueObjects();
         SetToString((string)values["ToString"]);
         QualifiedName = (string)values["QualifiedName"];
         Deleted = (bool)values["Deleted"];
         _id.Value = (int)values["ID"];
         _name.Value = (string)values["Name"];
         _description.Value = (string)values["Description"];
         _image.Value = (Image)values["Image"];
         _term_text.Value = (string)values["TermText"];
         // Reloaded values may carry new text, so any tree built from the old text is dropped.
         _root_node = null;
      }
      #endregion
   }
}
