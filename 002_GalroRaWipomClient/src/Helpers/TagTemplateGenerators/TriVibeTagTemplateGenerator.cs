/*
 * Builds seven Modbus tag definitions for a TriVibe device: one temperature tag and six readings.
 * Every tag is polled through holding registers at a 60-second log period. GenerateTags overwrites
 * each tag's RTU with the builder-supplied address and replaces the name placeholder with the
 * serial. It yields the array's own objects, so the renaming and RTU stay applied after
 * enumeration.
 */
using GalroRa.WipomClient.UIModels;
using System;
using System.Collections.Generic;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Helpers.TagTemplateGenerators
{
  class TriVibeTagTemplateGenerator : ITagTemplateGenerator
  {
    readonly byte _Rtu;
    readonly string _Serial;
    /// <summary>
    /// VirtualRegisterOffset runs 0 to 6 in array order, matching each tag's position.
    /// </summary>
    private TagConfig[] _Tags = new TagConfig[]
      {
        new TagConfig
        {
          // The only tag here that sets an equation instead of a value type, byte order and
          // averaging method.
          Name = "{serial} - Temp", // REPLACED
          Type = 6,
          Units1 = "F",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40032,
          VirtualRegisterOffset = 0,
          mbValueType = 0,
          EquationType = 1,
          a = 0.18f,
          b = 32.0f
        },
        new TagConfig
        {
          Name = "{serial} - Accel A1", // REPLACED
          Type = 6,
          Units1 = "g",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40173,
          VirtualRegisterOffset = 1,
          mbValueType = 4,
          mbValueByteOrder = ByteOrder.NoSwap,
          AverageMethod = AverageMethod.Mean
        },
        new TagConfig
        {
          Name = "{serial} - Accel A2", // REPLACED
          Type = 6,
          Units1 = "g",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40175,
          VirtualRegisterOffset = 2,
          mbValueType = 4,
          mbValueByteOrder = ByteOrder.NoSwap,
          AverageMethod =  AverageMethod.Mean
        },
        new TagConfig
        {
          Name = "{serial} - Accel A3", // REPLACED
          Type = 6,
          Units1 = "g",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40177,
          VirtualRegisterOffset = 3,
          mbValueType = 4,
          mbValueByteOrder = ByteOrder.NoSwap,
          AverageMethod = AverageMethod.Mean
        },
        new TagConfig
        {
          Name = "{serial} - Vel A1", // REPLACED
          Type = 6,
          Units1 = "ips",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40179,
          VirtualRegisterOffset = 4,
          mbValueType = 4,
          mbValueByteOrder = ByteOrder.NoSwap,
          AverageMethod = AverageMethod.Mean
        },
        new TagConfig
        {
          Name = "{serial} - Vel A2", // REPLACED
          Type = 6,
          Units1 = "ips",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40181,
          VirtualRegisterOffset = 5,
          mbValueType = 4,
          mbValueByteOrder = ByteOrder.NoSwap,
          AverageMethod = AverageMethod.Mean
        },
        new TagConfig
        {
          Name = "{serial} - Vel A3", // REPLACED
          Type = 6,
          Units1 = "ips",
          LogPeriod = 60,
          mbRtu = 0,
          mbRegisterType = 3,
          mbRegister = 40183,
          VirtualRegisterOffset = 6,
          mbValueType = 4,
          mbValueByteOrder = ByteOrder.NoSwap,
          AverageMethod = AverageMethod.Mean
        }
      };

    public TriVibeTagTemplateGenerator(byte rtu, string serial)
    {
      _Rtu = rtu;
      _Serial = serial;
    }

    public IEnumerable<TagConfig> GenerateTags()
    {
      for (int i = 0; i < _Tags.Length; i++)
      {
        // Replaces the placeholder 0 in every tag. The builder guarantees this value is non-zero.
        _Tags[i].mbRtu = _Rtu;
        // Replace has no effect after the first enumeration, since the placeholder is already
        // gone; an empty serial leaves names such as " - Temp".
        _Tags[i].Name = _Tags[i].Name.Replace("{serial}", _Serial);
        yield return _Tags[i];
      }
    }
  }
}
