using System;
using System.Linq;
using System.Data;
using RENVOTRO.Data.Sql;
using System.Reflection;
using System.Data.Objects;
using System.Web;
using System.Configuration;

namespace RENVOTRO.Services
{
    /// <summary>
    /// It represents the Data Service Context for the Entity Framework-based entities from the Entity Data Model.
    /// </summary>
    public class LocalityDataServiceContext
    {
        // The actual instance of the Entity Framework DataService Context, there from the start,
        // since a create, delete or save may come before the Localities property is read.
        private LocalityModelContainer entityFrameworkContext =
            new LocalityModelContainer(ConfigurationManager.ConnectionStrings["LocalityModelContainer"].ConnectionString);

        /// <summary>
        /// The DataService Context, defined as a queryable of RENVOTRO.Data.Sql.Locality.
        /// The queryable uses the underlying Entity Framework context to query the database
        /// through the Entity Data Model.
        /// </summary>
        public IQueryable<Locality> Localities
        {
            get
            {
                // The entityFrameworkContext is instantiated using
                // connection string information located in the configuration file.
                if (this.entityFrameworkContext == null)
                    this.entityFrameworkContext =
                    new LocalityModelContainer(ConfigurationManager.ConnectionStrings["LocalityModelContainer"].ConnectionString);
                return this.entityFrameworkContext.Localities;
            }
        }

        /// <summary>
        /// Creates a resource.
        /// <param name="containerName">Container for a given resource.</param>
        /// <param name="fullTypeName">Type of resource.</param>
        /// </summary>
        public object CreateResource(string containerName, string fullTypeName)
        {
            try
            {
                Type t = Type.GetType(fullTypeName + ", RENVOTRO.Data.Sql", true);
                var resource = Activator.CreateInstance(t);

                // Add poly-type resources to the correct entity set via the ObjectContext

                if (resource is Locality)
                {
                    entityFrameworkContext.Localities.AddObject((Locality)resource);
                }

                return resource;
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to create resource. See the inner exception for more details.", ex);
            }
        }

        /// <summary>
        /// Deletes a resource from the data source.
        /// <param name="targetResource">The resource to be deleted.</param>
        /// </summary>
        public void DeleteResource(object targetResource)
        {
            // Remove poly-type resources via the ObjectContext

            if (targetResource is Locality)
            {
                this.entityFrameworkContext.DeleteObject((Locality)targetResource);
            }
        }

        /// <summary>
        /// Gets a resource queried from the data source.
        /// <param name="query">The query to 'execute' (enumerate) in order to return the resource.</param>
        /// <param name="fullTypeName">The type of resource expected to be returned.</param>
        /// <returns>A resource from the query.</returns>
        /// </summary>
        public object GetResource(IQueryable query, string fullTypeName)
        {
            var enumerator = query.GetEnumerator();

            if (!enumerator.MoveNext())
            {
                throw new ApplicationException("Could not locate the resource.");
            }

            if (enumerator.Current == null)
            {
                throw new ApplicationException("Could not locate the resource.");
            }

            return enumerator.Current;
        }

        /// <summary>
        /// Resets the value of the resource if the resource has been modified.
        /// </summary>
        /// <param name="resource">The resource whose value needs to be reset.</param>
        /// <returns>The resource with the value reset.</returns>
        public object ResetResource(object resource)
        {
            if (resource is Locality)
            {
                var updated = (Locality)resource;

                var query = entityFrameworkContext.Localities.Where(t => t.PartitionKey == updated.PartitionKey && t.RowKey == updated.RowKey);
                // The stored values are read apart from the tracked resource and copied onto it.
                ((ObjectQuery<Locality>)query).MergeOption = MergeOption.NoTracking;

                var item = query.FirstOrDefault();
                if (item == null) return resource;

                updated.GeoLocationText = item.GeoLocationText;
                updated.Name = item.Name;
                updated.PartitionKey = item.PartitionKey;
                updated.PhotoOrigUrl = item.PhotoOrigUrl;
                updated.PhotoThumbUrl = item.PhotoThumbUrl;
                updated.Status = item.Status;
                updated.SubAdministrativeArea = item.SubAdministrativeArea;
                updated.AdministrativeArea = item.AdministrativeArea;
                updated.Adress = item.Adress;
                updated.Country = item.Country;
                updated.CountryCode = item.CountryCode;
                updated.Description = item.Description;
                updated.FounderEmail = item.FounderEmail;



            }
            return resource;
        }

        /// <summary>
        /// Resolves a resource and its fully qualified type name.
        /// <param name="resource">Instance of a resource type.</param>
        /// <returns>Fully qualified name.</returns>
        /// </summary>
        public object ResolveResource(object resource)
        {
            return resource;
        }


        /// <summary>
        /// Persists all changes to the database.
        /// This method is called only after all changes have been tracked as requested by the service.
        /// </summary>
        public void SaveChanges()
        {
            this.entityFrameworkContext.SaveChanges();
        }

        /// <summary>
        /// Sets the value of a property.
        /// <param name="targetResource">The resource being targeted for the set operation.</param>
        /// <param name="propertyName">The property name to be set.</param>
        /// <param name="propertyValue">The property value to be set.</param>
        /// </summary>
        public void SetValue(object targetResource, string propertyName, object propertyValue)
        {
            try
            {
                PropertyInfo propertyToSet = targetResource.GetType().GetProperty(propertyName);
                if (propertyToSet == null)
                {
                    throw new InvalidOperationException("Invalid property: " + propertyName);
                }
                else
                {
                    if (propertyToSet.Name == "UserId")
                    {
                        var userId = SetUserId();
                        propertyToSet.SetValue(targetResource, userId, null);
                    }
                    else
                    {
                        propertyToSet.SetValue(targetResource, propertyValue, null);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Failed to set value. See the inner exception for more details.", ex);
            }
        }
        private string SetUserId()
        {
            var userId = string.Empty;
            var user = HttpContext.Current.Session["User"] as string;
            if (user != null)
            {
                userId = user;
            }
            return userId;
        }
    
        private string GetConnectionString(string partitionKey)
        {
            return "name=LocalityModelContainer";
        }
    }
}
