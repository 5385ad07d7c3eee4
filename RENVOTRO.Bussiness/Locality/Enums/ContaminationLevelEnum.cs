/*
 * Four contamination grades, numbered 0 to 3 from Low to Absolute.
 */
namespace RENVOTRO.Bussiness.Locality.Enums
{
    public enum ContaminationLevelEnum
    {
        Low = 0,
        Medium = 1,
        Heavy = 2,
        Absolute = 3
    }
}
