/*
 * Four contamination levels; with default numbering they run 0 to 3.
 */
namespace RENVOTRO.Bussiness.Enums
{
    public enum ContaminationLevelEnum
    {
        Low,
        Medium,
        Heavy,
        Absolute
    }
}
