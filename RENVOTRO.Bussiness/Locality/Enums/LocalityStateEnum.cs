/*
 * Two locality states: Clean as 0 and Contamined as 1.
 */
namespace RENVOTRO.Bussiness.Locality.Enums
{
    public enum LocalityStateEnum
    {
        Clean = 0,
        Contamined = 1
    }
}
