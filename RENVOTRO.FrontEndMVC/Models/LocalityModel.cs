namespace RENVOTRO.FrontEndMVC.Models
{
    /// <summary>
    /// The model of the new-locality form; the Index view reads no member of it.
    /// </summary>
    public class LocalityModel
    {
    }
}
