/*
 * Two locality states, clean or contaminated, numbered 0 and 1.
 */
namespace RENVOTRO.Bussiness.Enums
{
    public enum LocalityStateEnum
    {
        Clean,
        Contamined
    }       
}
