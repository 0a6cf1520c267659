using System.Collections.Generic;

using BaseGeneric.Observer;
using RemoteObjects.ObjectTree.Model;


namespace Analysis.H2Model.Settings
{
/// <summary>
/// The plug-in's settings: one ModelSettings per model, kept in memory while the plug-in is
/// loaded. A change of any of them is told to the observers of this object.
/// </summary>
internal class Settings : Observable
{

  private Dictionary<IModel, ModelSettings> _model_settings;


  public Settings()
  {
    _model_settings = new Dictionary<IModel, ModelSettings>();
  }

  /// <summary>
  /// The settings of the model, made with preselected object types on first use.
  /// </summary>
  public ModelSettings this[IModel model]
  {
    get
    {
      ModelSettings model_settings;
      if (!_model_settings.TryGetValue(model, out model_settings))
      {
        model_settings = new ModelSettings(this, model);
        _model_settings.Add(model, model_settings);
      }
      return model_settings;
    }
  }

}


}
