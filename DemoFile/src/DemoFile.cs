using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// This class handles expiration files.
/// </summary>

namespace DemoFile {

  /// <summary>
  /// Stores one serialized object in a file passed through DemoCode. Every failure is reported as
  /// false rather than thrown.
  /// </summary>
  public class DemoFile {
    
    /// <summary>
    /// The local path and file name for the default file
    /// </summary>
    string _full_path;

    /// <summary>
    /// Constructor
    /// </summary>
    public DemoFile() :
      this(string.Empty) {
    }
    
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="full_path">The full path and filename of the default file</param>
    public DemoFile(string full_path) {
      _full_path = full_path;
    }

    /// <summary>
    /// Publicly set the filename
    /// </summary>
    public string FullPath {
      get {
        return _full_path;
      }
      set {
        _full_path = value;
      }
    }

    /// <summary>
    /// Reads in the expiration information from the default location
    /// </summary>
    /// <param name="obj">This obj will contain the DemoInfo structure</param>
    /// <returns>True = successful read</returns>
    public bool Read(out object obj) {
      // Uses whatever FullPath holds at call time. With the parameterless constructor, FullPath
      // must be set before this is called.
      return Read(out obj, _full_path);
    }

    /// <summary>
    /// Reads an information file with DemoInfo structure
    /// </summary>
    /// <param name="obj">DemoInfo object</param>
    /// <param name="full_path">full path to read info file</param>
    /// <returns>true or false, for success or failure</returns>
    public bool Read(out object obj, string full_path) {
      obj = null;
      MemoryStream ms = null;
      FileStream fs = null;

      // collect the data and decode it
      try {
        fs = File.Open(
          full_path,
          FileMode.Open,
          FileAccess.Read);
        byte[] buffer = new byte[fs.Length];
        fs.Read(buffer, 0, (int) fs.Length);

        // decode
        DemoCode demo_code = new DemoCode();
        byte[] code = demo_code.Decode(buffer);

        ms = new MemoryStream(code);
        BinaryFormatter formatter = new BinaryFormatter();
        // Only DemoInfo may be rebuilt. Any other type name makes the binder throw, and Read
        // returns false.
        formatter.Binder = new DemoInfoBinder();
        
        obj = formatter.Deserialize(ms);
      }
      catch {
        // Covers a missing file, a decode mismatch and an unexpected type. obj stays null because
        // it is assigned only after Deserialize succeeds.
        return false;
      }
      finally {
        // The finally block also runs on the false return, so both streams are closed on every
        // path.
        if (fs != null) {
          fs.Close();
        }

        if (ms != null) {
          ms.Close();
        }
      }

      return true;
    }

    /// <summary>
    /// Writes the information file
    /// </summary>
    /// <param name="obj">DemoInfo object</param>
    /// <returns>true, for success</returns>
    public bool Write(object obj)
    {
      return Write(obj, _full_path);
    }

    /// <summary>
    /// Writes an information file with DemoInfo structure
    /// </summary>
    /// <param name="obj">DemoInfo object</param>
    /// <param name="full_path">full path to write info file</param>
    /// <returns>true, for success</returns>
    public bool Write(
      // the DemoInfo object
      object obj,

      // the full path
      string full_path) {

      MemoryStream ms = null;
      FileStream fs = null;

      try {
        ms = new MemoryStream();
        BinaryFormatter formatter = new BinaryFormatter();

        // serialize to memory stream
        formatter.Serialize(ms, obj);

        // obtain buffer
        byte[] buffer = ms.GetBuffer();

        // encode
        DemoCode demo_code = new DemoCode();
        // Decode derives its mask from the file length, so the file must hold exactly the bytes
        // written here.
        byte[] code = demo_code.Encode(buffer);

        // collect the data and write it
        fs = File.Open(
          full_path,
          FileMode.Create,
          FileAccess.Write);

        fs.Write(code, 0, code.Length);
      }
      catch {
        return false;
      }
      finally {
        if (fs != null) {
          fs.Close();
        }

        if (ms != null) {
          ms.Close();
        }
      }

      return true;

    }

    /// <summary>
    /// Only lets the DemoInfo structure be read back from an info file
    /// </summary>
    sealed class DemoInfoBinder : SerializationBinder {
      public override Type BindToType(string assemblyName, string typeName) {
        // Only the full type name is matched and assemblyName is ignored, so files still load if
        // DemoInfo moves to another assembly.
        if (typeName == typeof(DemoInfo).FullName) {
          return typeof(DemoInfo);
        }

        throw new SerializationException("Unexpected type in info file: " + typeName);
      }
    }
     
  }
}
