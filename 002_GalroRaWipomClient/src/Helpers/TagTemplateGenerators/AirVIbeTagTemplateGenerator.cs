/*
 * Produces three tag templates for one device, putting the device identifier into each name in
 * place of {devEui}. The templates live in a per-instance array. GenerateTags edits and yields
 * those same objects lazily, so the caller gets this instance's own TagConfig objects, not copies.
 */
using GalroRa.Wipom.Configuration;
using System.Collections.Generic;

namespace GalroRa.WipomClient.Helpers.TagTemplateGenerators
{
  class AirVIbeTagTemplateGenerator : ITagTemplateGenerator
  {
    private readonly string _DeviceEui;

    private TagConfig[] _Tags = new TagConfig[]
      {
        new TagConfig
        {
          Name = "{devEui} - Temp", // REPLACED
          Type = 15,
          Addr = 0,
          Units1 = "F",
          LogPeriod = 0
        },
        new TagConfig
        {
          Name = "{devEui} - Accel", // REPLACED
          Type = 15,
          Addr = 0,
          Units1 = "g",
          LogPeriod = 0
        },
        new TagConfig
        {
          Name = "{devEui} - Vel", // REPLACED
          Type = 15,
          Addr = 0,
          Units1 = "ips",
          LogPeriod = 0
        }
      };

    public AirVIbeTagTemplateGenerator(string deviceEui)
    {
      _DeviceEui = deviceEui;
    }

    public IEnumerable<TagConfig> GenerateTags()
    {
      for (int i = 0; i < _Tags.Length; i++)
      {
        // A second enumeration finds no placeholder left and yields the names unchanged.
        _Tags[i].Name = _Tags[i].Name.Replace("{devEui}", _DeviceEui);
        yield return _Tags[i];
      }
    }
  }
}
