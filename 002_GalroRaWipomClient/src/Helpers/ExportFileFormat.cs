/*
 * Enumerates the two export formats, CSV (0) and Excel (1).
 */
namespace GalroRa.WipomClient.Helpers
{
    public enum ExportFileFormat
    {
        CSV,
        Excel
    }
}
