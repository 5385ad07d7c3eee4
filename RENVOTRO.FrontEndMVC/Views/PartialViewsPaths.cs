namespace RENVOTRO.FrontEndMVC.Views
{
    public class PartialViewsPaths
    {
        /// <summary>
        /// The partial view that AddLocality answers with, so photos can be added to the new locality.
        /// </summary>
        public static string UploadPhotoLocalityPath = "~/Views/Home/UploadPhotoLocality.ascx";
    }
}
