/*
 * Collects a template kind, an RTU address and a device serial or EUI, then checks their
 * combination and creates the matching tag generator. Callers start from one of the Create
 * overloads, because the constructor is private, and may adjust values with the chainable Use
 * methods before calling Build. Defaults are RTU 0, an empty serial and the Unknown template, and
 * Build rejects all of them.
 */
using GalroRa.WipomClient.UIModels;
using System;
using System.Linq;

namespace GalroRa.WipomClient.Helpers.TagTemplateGenerators
{
  public class TagTemplateGeneratorBuilder
  {
    private byte _Rtu;
    private string _DeviceSerial;
    private TagTemplates _TagTemplate;

    private TagTemplateGeneratorBuilder() { }

    public static TagTemplateGeneratorBuilder Create()
    {
      return new TagTemplateGeneratorBuilder
      {
        _Rtu = 0,
        _DeviceSerial = "",
        _TagTemplate = TagTemplates.Unknown
      };
    }

    public static TagTemplateGeneratorBuilder Create(TagTemplates tagTemplate)
    {
      return new TagTemplateGeneratorBuilder
      {
        _Rtu = 0,
        _DeviceSerial = "",
        _TagTemplate = tagTemplate
      };
    }
    public static TagTemplateGeneratorBuilder Create(TagTemplates tagTemplate, byte rtu, string deviceEui)
    {
      return new TagTemplateGeneratorBuilder
      {
        _Rtu = rtu,
        _DeviceSerial = deviceEui,
        _TagTemplate = tagTemplate
      };
    }

    public TagTemplateGeneratorBuilder UseRtu(byte rtu)
    {
      _Rtu = rtu;

      return this;
    }

    public TagTemplateGeneratorBuilder UseTagTemplate(TagTemplates tagTemplate)
    {
      _TagTemplate = tagTemplate;

      return this;
    }

    public TagTemplateGeneratorBuilder UseDeviceSerial(string deviceSerial)
    {
      _DeviceSerial = deviceSerial;

      return this;
    }

    /// <summary>
    /// The checks run in order: template set, then RTU for TriVibe, then EUI for Loadcell and
    /// AirVibe. For example, Create(TagTemplates.TriVibe).Build() throws because the RTU is 0,
    /// while adding UseRtu(3) succeeds even with an empty serial. That serial is not validated for
    /// TriVibe.
    /// </summary>
    public ITagTemplateGenerator Build()
    {
      if (_TagTemplate == TagTemplates.Unknown)
        throw new InvalidOperationException("TagTemplate must be set to valid value. Unknown value is not acceptable");

      if (_TagTemplate == TagTemplates.TriVibe && _Rtu == 0)
        throw new InvalidOperationException("TriVIbe Tag Template required RTU different from 0");

      if ((_TagTemplate == TagTemplates.Loadcell || _TagTemplate == TagTemplates.AirVibe)
        && TagTemplateTools.IsValidDeviceEui(_DeviceSerial) == false)
        throw new InvalidOperationException("Loadcell and AirVibe Tag Template required valid Device EUI");

      if (_TagTemplate == TagTemplates.TriVibe)
        return new TriVibeTagTemplateGenerator(_Rtu, _DeviceSerial);

      if (_TagTemplate == TagTemplates.AirVibe)
        return new AirVIbeTagTemplateGenerator(_DeviceSerial);

      if (_TagTemplate == TagTemplates.Loadcell)
        return new LoadcellTagTemplateGenerator(_DeviceSerial);

      // Reached for any other enum value; an undefined value gives a null name and an empty quoted
      // text.
      throw new InvalidOperationException($"Unsupported Tag Template '{Enum.GetName(typeof(TagTemplates), _TagTemplate)}'");
    }
  }
}
