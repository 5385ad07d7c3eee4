/*
 * Serves the site's pages and handles the posts that create a locality and upload its photos.
 * AddLocality builds a locality from posted form fields, saves it through the business-layer
 * controller and puts it in TempData. AddLocalityPhotos reads it back from TempData, so it must
 * follow an AddLocality post in the same session. Each non-empty uploaded file is then stored as a
 * photo keyed by the locality's RowKey.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Mvc;
using RENVOTRO.Data.Entities;
using RENVOTRO.FrontEndMVC.Models;
using RENVOTRO.Bussiness.Locality.Controllers;
using RENVOTRO.FrontEndMVC.Views;

namespace RENVOTRO.FrontEndMVC.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// MVC creates a new controller for each request, so these fields are never shared between
        /// requests.
        /// </summary>
        private Bussiness.Locality.API.ILocalityController localityController =
            RENVOTRO.Bussiness.Locality.Controllers.LocalityController.CreateLocalityController();
        private LocalityModel localityModel = new LocalityModel();

        public ActionResult Index()
        {

            ViewBag.newLocality = localityModel;
            return View(localityModel);
        }

        public ActionResult Upload()
        {
            return View();
        }

        public ActionResult About()
        {
            return View();
        }
        
        [HttpPost]
        public ActionResult GetAllLocalities()
        {
            var localities = this.localityController.GetAllLocalities();
            // Returns the localities serialized as JSON; the action accepts only POST.
            return this.Json(localities);
        }

        [HttpPost]
        public ActionResult AddLocality(List<object> items)
        {
            // Values come from Request.Form, not from the items parameter; a missing field yields
            // null.
            var lat = this.Request.Form["lat"];
            var lng = this.Request.Form["lng"];
            
            var countryCode = this.Request.Form["CountryNameCode"];
            var countryAdminAreaName = this.Request.Form["CountryAdministrativeAreaName"];
            var localityTown = this.Request.Form["LocalityTown"];
            var localityState = this.Request.Form["LocalityState"];
            var name = this.Request.Form["LocalityName"];
            var description = this.Request.Form["Description"];
            var email = this.Request.Form["Email"];

            ILocality newLocality = this.localityController.CreateLocality(name, description,
                email, localityState, lat, lng, countryCode, countryAdminAreaName, localityTown, string.Empty);

            this.localityController.AddNewLocality(newLocality);
            ViewData["locality"] = newLocality;
            // TempData carries the locality to the next request (the photo upload), while ViewData
            // serves only this view.
            TempData["locality"] = newLocality;

            return View(PartialViewsPaths.UploadPhotoLocalityPath);
        }

        [HttpPost]
        public ActionResult AddLocalityPhotos(List<object> items)
        {
            // The cast yields null if no earlier AddLocality stored a locality.
            ILocality locality = (ILocality) TempData["locality"];
            this.localityController.AddNewLocality(locality);

            var files = this.Request.Files;
            for (int i = 0; i < files.Count; i++)
            {
                var file = this.Request.Files[i];
                // Skips file inputs left empty, which arrive with zero length.
                if (file.ContentLength > 0)
                {
                    var description = string.Empty;
                    // Path.GetFileName keeps only the name, dropping any client-side directory
                    // part.
                    var fileName = Path.GetFileName(file.FileName);

                    RENVOTRO.Bussiness.Locality.API.IPhotoController photoController =
                        RENVOTRO.Bussiness.Locality.Controllers.PhotoController.Create(locality);
                    photoController.AddLocalityPhoto(locality.RowKey, file.InputStream, fileName, description);
                }
            }

            return View();
        }
    }
}
