/*
 * Enumerates tag template kinds, with Unknown as the zero default.
 */
namespace GalroRa.WipomClient.UIModels
{
    public enum TagTemplates { Unknown = 0, TriVibe, Loadcell, AirVibe }
}
