/*
 * Produces two fixed load-cell tag definitions whose names carry the device EUI.
 */
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers.Extensions;
using System;
using System.Collections.Generic;

namespace GalroRa.WipomClient.Helpers.TagTemplateGenerators
{
  class LoadcellTagTemplateGenerator : ITagTemplateGenerator
  {
    private readonly string _DeviceEui;

    /// <summary>
    /// Each generator instance owns this array, and GenerateTags changes its entries in place.
    /// </summary>
    private TagConfig[] _Tags = new TagConfig[]
      {
        new TagConfig
        {
          Name = "{devEui} - Distance", // REPLACED
          Type = 15,
          Addr = 0,
          Units1 = "g",
          LogPeriod = 0
        },
        new TagConfig
        {
          Name = "{devEui} - Load (Force)", // REPLACED
          Type = 15,
          Units1 = "pounds",
          Addr = 0,
          LogPeriod = 0
        }
      };

    public LoadcellTagTemplateGenerator(string deviceEui)
    {
      _DeviceEui = deviceEui;
    }

    /// <summary>
    /// Runs lazily, so names change only while the sequence is enumerated. After the first pass the
    /// placeholder is gone, so later passes yield the same, already renamed objects rather than
    /// fresh copies. A comma-separated EUI list is inserted whole.
    /// </summary>
    public IEnumerable<TagConfig> GenerateTags()
    {
      for(int i = 0; i < _Tags.Length; i++)
      {
        _Tags[i].Name = _Tags[i].Name.Replace("{devEui}", _DeviceEui);
        yield return _Tags[i];
      }
    }
  }
}
