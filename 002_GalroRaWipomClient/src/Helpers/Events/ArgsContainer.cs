/*
 * Carriers for configuration-change notifications. Each class pairs the name of the changed field
 * with the configuration object that holds it, both set once in the constructor and exposed as
 * public, writable fields. The six classes differ only in which configuration type they carry.
 */
using GalroRa.Wipom.Configuration;
using System;

namespace GalroRa.WipomClient.Helpers.Events
{
  /// <summary>
  /// Unlike the other five classes here, this one does not derive from EventArgs.
  /// </summary>
  public class CGProbeDIOConfigChangedEventArgs
  {
    /// <summary>
    /// Takes the constructor's first argument, even though the constructor assigns Cfg before it.
    /// </summary>
    public string FieldName;
    public CGProbeDIOConfig Cfg;
    public CGProbeDIOConfigChangedEventArgs(String name, CGProbeDIOConfig cfg)
    {
      Cfg = cfg;
      FieldName = name;
    }
  }
  public class PicoInputsCfgChangedEventArgs : EventArgs
  {
    public string FieldName;
    public PicoWipomPeripheralsConfig Cfg;
    public PicoInputsCfgChangedEventArgs(String name, PicoWipomPeripheralsConfig cfg)
    {
      Cfg = cfg;
      FieldName = name;
    }
  }
  public class FX30CfgChangedEventArgs : EventArgs
  {
    public string FieldName;
    public FX30PeripheralsConfig Cfg;
    public FX30CfgChangedEventArgs(String name, FX30PeripheralsConfig cfg)
    {
      Cfg = cfg;
      FieldName = name;
    }
  }
  public class CGMiniDioCfgChangedEventArgs : EventArgs
  {
    public string FieldName;
    public CGMiniPeripheralsConfig Cfg;
    public CGMiniDioCfgChangedEventArgs(String name, CGMiniPeripheralsConfig cfg)
    {
      Cfg = cfg;
      FieldName = name;
    }
  }

  public class DOControlByTagIdCfgChangedEventArgs : EventArgs
  {
    public string FieldName;
    public DigitalOutputControlByTag Cfg;
    public DOControlByTagIdCfgChangedEventArgs(String name, DigitalOutputControlByTag cfg)
    {
      Cfg = cfg;
      FieldName = name;
    }
  }
  public class DOStateCfgChangedEventArgs : EventArgs
  {
    public string FieldName;
    public DigitalOutputsStateConfig Cfg;
    public DOStateCfgChangedEventArgs(String name, DigitalOutputsStateConfig cfg)
    {
      Cfg = cfg;
      FieldName = name;
    }
  }
}
