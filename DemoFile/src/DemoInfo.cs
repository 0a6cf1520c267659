using System;
using System.Runtime.Serialization;

namespace DemoFile {
  /// <summary>
  /// Serialization goes through named entries in GetObjectData and the deserializing constructor.
  /// Their keys must match exactly, or existing files stop loading.
  /// </summary>
  [Serializable]
  public class DemoInfo : ISerializable {
    string _client_name;
    DateTime _beginning;

    DateTime _ending;

    int _days_used;

    int _number_of_runs;

    DateTime _last_run;

    bool _allowed_to_run;


    /// <summary>
    /// Creates the structure and sets values to the
    /// start of the one month period of demonstration.
    /// </summary>
    public DemoInfo() {
      // collect the times for the start and end of the expiration periods
      _client_name = string.Empty;
      // This is local time. AddMonths clamps to the last day of a shorter month, so the 31st
      // becomes the 30th or the end of February.
      _beginning = DateTime.Now;
      _ending = _beginning.AddMonths(1);
      _days_used = 0;
      _number_of_runs = 0;
      // MinValue stands for no recorded run.
      _last_run = DateTime.MinValue;
      _allowed_to_run = true;
    }

    /// <summary>
    /// Deserializer
    /// </summary>
    public DemoInfo(SerializationInfo info, StreamingContext context) {
      // A missing key makes the Get call throw, and DemoFile.Read then returns false.
      _client_name = info.GetString("ClientName");
      _beginning = info.GetDateTime("Beginning");
      _ending = info.GetDateTime("Ending");
      _days_used = info.GetInt32("DaysUsed");
      _number_of_runs = info.GetInt32("NumberOfRuns");
      _last_run = info.GetDateTime("LastRun");
      _allowed_to_run = info.GetBoolean("AllowedToRun");
    }
    
    // the client property
    public string ClientName {
      get {
        return _client_name;
      }
      set {
        _client_name = value;
      }
    }

    // the beginning property
    public DateTime Beginning {
      get {
        return _beginning;
      }
      set {
        _beginning = value;
      }
    }

    // ending property
    public DateTime Ending {
      get {
        return _ending;
      }
      set {
        _ending = value;
      }
    }

    // Number of days the demonstration version is used
    public int DaysUsed {
      get {
        return _days_used;
      }
      set {
        _days_used = value;
      }
    }

    // the number of times the program has been run
    public int NumberOfRuns {
      get {
        return _number_of_runs;
      }
      set {
        _number_of_runs = value;
      }
    }

    // last time the program was run
    public DateTime LastRun {
      get {
        return _last_run;
      }
      set {
        _last_run = value;
      }
    }

    // is it allowed to run
    public bool AllowedToRun {
      get {
        return _allowed_to_run;
      }
      set {
        _allowed_to_run = value;
      }
    }

    /// <summary>
    /// Serializer
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      info.AddValue("ClientName", _client_name);
      info.AddValue("Beginning", _beginning);
      info.AddValue("Ending", _ending);
      info.AddValue("DaysUsed", _days_used);
      info.AddValue("NumberOfRuns", _number_of_runs);
      info.AddValue("LastRun", _last_run);
      info.AddValue("AllowedToRun", _allowed_to_run);
    }

    /// <summary>
    /// Every field is compared. DateTime.Equals compares ticks only and ignores Kind.
    /// </summary>
    public virtual bool Equals(DemoInfo di) {
      if (di._allowed_to_run != _allowed_to_run) {
        return false;
      }

      if (!di._last_run.Equals(_last_run)) {
        return false;
      }

      if (di._number_of_runs != _number_of_runs) {
        return false;
      }

      if (di._days_used != _days_used) {
        return false;
      }

      if (!di._ending.Equals(_ending)) {
        return false;
      }

      if (!di._beginning.Equals(_beginning)) {
        return false;
      }

      if (!di._client_name.Equals(_client_name)) {
        return false;
      }

      return true;
    }

    public override bool Equals(object obj) {
      DemoInfo di = obj as DemoInfo;

      if (di == null) {
        return false;
      }

      return this.Equals(di);
    }

    /// <summary>
    /// Returns the hash code
    /// </summary>
    public override int GetHashCode() {
      // Fields are combined with OR, so objects that are equal under Equals always produce the
      // same code.
      return (
        _client_name.GetHashCode() |
        _beginning.GetHashCode() |
        _ending.GetHashCode() |
        _days_used.GetHashCode() |
        _number_of_runs.GetHashCode() |
        _last_run.GetHashCode() |
        _allowed_to_run.GetHashCode()
      );
    }

    /// <summary>
    /// Returns the string containing info about the structure
    /// </summary>
    /// <returns>A string</returns>
    public override string ToString() {
      // DateTime.ToString uses the current culture, so this text is for display and not for
      // parsing back.
      return
        "ClientName: " + _client_name +
        "\nBeginning: " + _beginning.ToString() +
        "\nEnding: " + _ending.ToString() +
        "\nDaysUsed: " + _days_used.ToString() +
        "\nNumberOfRuns: " + _number_of_runs +
        "\nLastRun: " + _last_run.ToString() +
        "\nAllowedToRun: " + _allowed_to_run.ToString()
      ;
    }

  } // DemoInfo

} // namespace DemoFile
