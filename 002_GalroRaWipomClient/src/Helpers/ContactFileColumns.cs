/*
 * Enumerates contact fields FirstName through Title, valued 0 to 6 by declaration order.
 */
namespace GalroRa.WipomClient.Helpers
{
    public enum ContactFileColumns
    {
        FirstName,
        LastName,
        Phone1,
        Phone2,
        Email1,
        Email2,
        Title
    }
}
