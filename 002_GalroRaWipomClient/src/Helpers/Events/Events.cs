/*
 * Declares six event-handler delegates, each taking a sender and its own specific event-args type,
 * so every configuration-change event here keeps the usual sender and arguments shape.
 */
using GalroRa.Wipom.Configuration;

namespace GalroRa.WipomClient.Helpers.Events
{
    public delegate void CGMiniDioCfgChangedEventHandler(object sender, CGMiniDioCfgChangedEventArgs e);
    public delegate void CGProbeDIOConfigChangedEventHandler(object sender, CGProbeDIOConfigChangedEventArgs e);
    public delegate void DOControlByTagIdCfgChangedEventHandler(object sender, DOControlByTagIdCfgChangedEventArgs e);
    public delegate void DOStateCfgChangedEventHandler(object sender, DOStateCfgChangedEventArgs e);
    public delegate void FX30CfgChangedEventHandler(object sender, FX30CfgChangedEventArgs e);
    public delegate void PicoInputsCfgChangedEventHandler(object sender, PicoInputsCfgChangedEventArgs e);
}
