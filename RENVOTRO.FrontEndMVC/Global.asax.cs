/*
 * Starts the MVC front end by mapping the default {controller}/{action}/{id} route, which falls
 * back to Home/Index. It then has CloudStorageAccount read its settings from Web.config's
 * appSettings and creates the storage tables.
 */
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Routing;
using Microsoft.WindowsAzure;
using RENVOTRO.Data.WindowsAzure;

namespace RENVOTRO.FrontEndMVC
{
    public class MvcApplication : HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers skip MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);
            CloudStorageAccount.SetConfigurationSettingPublisher((configName, configSetter) =>
                configSetter(WebConfigurationManager.AppSettings[configName]));
            // The data sources read and write the Localities and Photos tables.
            TableCreator.CreateTables();
        }
    }
}
