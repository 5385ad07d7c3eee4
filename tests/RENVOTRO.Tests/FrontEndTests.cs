/*
 * Drives HomeController actions through the fake HTTP context and checks what they leave in table
 * storage, in the business locality list and in the thumbnail queue. The AddLocality helper posts
 * a filled locality form and returns the locality that the controller puts into ViewData for the
 * upload-photo partial. The photo test hands the same FakeSession to both requests and passes null
 * to AddLocalityPhotos, so the locality it stores photos for has to be carried over through that
 * session. Tests look rows up by a fresh GUID name or by the returned RowKey, so rows from earlier
 * runs don't match.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.WindowsAzure;
using RENVOTRO.Data.WindowsAzure.DataSources;
using RENVOTRO.FrontEndMVC.Controllers;
using RENVOTRO.FrontEndMVC.Models;
using RENVOTRO.FrontEndMVC.Views;
using Xunit;

namespace RENVOTRO.Tests
{
    public class FrontEndTests : StorageTests
    {
        /// <summary>
        /// Builds the posted fields for the add action; only the name and country code vary between
        /// tests, and the rest is fixed input such as coordinates 50.1 and 14.4.
        /// </summary>
        private static NameValueCollection LocalityForm(string name, string countryCode)
        {
            return new NameValueCollection
            {
                { "LocalityName", name }, { "Description", "oil" }, { "Email", "a@b.c" }, { "LocalityState", "Contamined" },
                { "lat", "50.1" }, { "lng", "14.4" }, { "CountryNameCode", countryCode },
                { "CountryAdministrativeAreaName", "Praha" }, { "LocalityTown", "Praha" }
            };
        }

        private static ILocality AddLocality(FakeSession session, string name, string countryCode)
        {
            // The action gets null as its argument, so whatever it saves has to come from the form
            // that Run puts on the fake request.
            var result = (ViewResult)FakeHttpContext.Run(new HomeController(), session, LocalityForm(name, countryCode), null, c => c.AddLocality(null));
            // Every test that adds a locality through this helper also requires the upload-photo
            // partial as the answer.
            Assert.Equal(PartialViewsPaths.UploadPhotoLocalityPath, result.ViewName);
            // The added locality is read back from ViewData under "locality"; later assertions use
            // its RowKey to find it in storage.
            return (ILocality)result.ViewData["locality"];
        }

        [Fact]
        public void PagesOpen()
        {
            var controller = new HomeController();
            // Index must hand a LocalityModel to its view; Upload and About only need to return
            // some ViewResult.
            Assert.IsType<LocalityModel>(((ViewResult)controller.Index()).Model);
            Assert.IsType<ViewResult>(controller.Upload());
            Assert.IsType<ViewResult>(controller.About());
        }

        [Fact]
        public void AddLocalityStoresItInTableAndCacheAndAnswersUploadPartial()
        {
            // The GUID suffix keeps the name unique across runs, so the table lookup can't be
            // satisfied by an older row.
            var name = "Pond " + Guid.NewGuid();
            var locality = AddLocality(new FakeSession(), name, "CZ");

            // Reads the row straight from the table data source in partition "CZ", apart from the
            // business list checked on the next line.
            Assert.Equal(name, new LocalityDataSource().GetLocality(locality.RowKey, "CZ").Name);
            // The business controller's full list must include the added locality, compared by the
            // element type's own equality.
            Assert.Contains(locality, RENVOTRO.Bussiness.Locality.Controllers.LocalityController.CreateLocalityController().GetAllLocalities());
        }

        [Fact]
        public void GetAllLocalitiesAnswersJsonWithEveryLocality()
        {
            var first = AddLocality(new FakeSession(), "First", "SK");
            // An empty country code is accepted as well and must still show up in the JSON list.
            var second = AddLocality(new FakeSession(), "Second", "");

            // The context is built here rather than through Run, because the test needs to read
            // the same context's response after the result has executed.
            var context = new FakeHttpContext(new FakeSession());
            var controller = new HomeController();
            controller.ControllerContext = new ControllerContext(context, new System.Web.Routing.RouteData(), controller);
            // Executing the result writes the JSON through FakeResponse.Write, which is the text
            // that Output returns.
            controller.GetAllLocalities().ExecuteResult(controller.ControllerContext);

            // Matches the serialized pair "RowKey":"<key>", so each locality must appear with its
            // own key.
            Assert.Contains("\"RowKey\":\"" + first.RowKey + "\"", context.Output);
            Assert.Contains("\"RowKey\":\"" + second.RowKey + "\"", context.Output);
        }

        [Fact]
        public void AddLocalityPhotosStoresEachNonEmptyFileForTheLocalityAddedBefore()
        {
            var session = new FakeSession();
            var locality = AddLocality(session, "With photos", "CZ");
            // The second file has an empty name and an empty stream; only the first one may be
            // stored, which Single below enforces.
            var files = new HttpPostedFileBase[]
            {
                new FakeFile("a.png", ThumbnailTests.Image(200, 100)),
                new FakeFile("", new MemoryStream())
            };

            // Uses the same session as the add; the form is null, so Run posts an empty form and
            // only the files.
            var result = FakeHttpContext.Run(new HomeController(), session, null, files, c => c.AddLocalityPhotos(null));

            Assert.IsType<ViewResult>(result);
            // Single fails both when nothing was stored and when the empty file was stored too.
            var photo = new LocalityPhotoDataSource().GetPhotoInfo(locality.RowKey).Single();
            Assert.Equal("a.png", photo.Filename);
            Assert.True(new PhotoStorage().GetPhotoBlob(photo.RowKey, locality.RowKey).Exists());
            // The thumbnail queue must carry a message of the form "<locality key>,<photo key>"
            // for this photo.
            Assert.True(DataSourceTests.TakeMessage(QueueStorage.ThumbnailsQueueName, locality.RowKey + "," + photo.RowKey));
        }
    }
}
