/*
 * Contract for objects that produce a sequence of TagConfig entries when asked.
 */
using System.Collections.Generic;

using GalroRa.Wipom.Configuration;

namespace GalroRa.WipomClient.Helpers.TagTemplateGenerators
{
    public interface ITagTemplateGenerator
    {
        IEnumerable<TagConfig> GenerateTags();
    }
}
