/*
 * Exposes a database through an Entity Framework ObjectContext. It offers typed query access to
 * six entity sets and three function wrappers that insert, update and delete Locality rows. Every
 * constructor passes the default container name "LocalityModelContainer" and turns lazy loading
 * on. Each set property builds its ObjectSet on first read and caches it in a private field. The
 * AddTo methods only queue objects until SaveChanges is called on the context. The function
 * wrappers turn each argument into an ObjectParameter and run the mapped function at once.
 */
namespace RENVOTRO.Data.Sql
{
    using System;
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    /// <summary>
    /// One instance tracks every entity it loads or adds, so a single unit of work should share one
    /// instance rather than mix entities across containers.
    /// </summary>
    public class LocalityModelContainer : ObjectContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look up a connection string of that name in the
        /// application configuration. The second argument is the default container, which lets the
        /// string set names below be used without a container prefix.
        /// </summary>
        public LocalityModelContainer()
            : base("name=LocalityModelContainer", "LocalityModelContainer")
        {
            // With lazy loading on, a navigation property is loaded the first time it is read,
            // which needs the context to still be open at that moment.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// The caller supplies either a full EntityClient connection string or a "name=" reference.
        /// The container name is still fixed, so set names resolve the same way as with the
        /// parameterless constructor.
        /// </summary>
        public LocalityModelContainer(string connectionString)
            : base(connectionString, "LocalityModelContainer")
        {
    		this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Builds the context over a connection the caller has already created, keeping the same
        /// container name and lazy loading setting as the other constructors.
        /// </summary>
        public LocalityModelContainer(EntityConnection connection)
            : base(connection, "LocalityModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        
        /// <summary>
        /// Each of these cache fields stays null until its property is first read, and then holds
        /// the one ObjectSet returned for every later read on this context.
        /// </summary>
        private ObjectSet<Comment> _Comment;
        private ObjectSet<LocalityPhoto> _LocalityPhoto;
        private ObjectSet<UserInfo> _User;
        private ObjectSet<aspnet_Users> _aspnet_Users;
        private ObjectSet<UserIdentity> _UserIdentities;
        private ObjectSet<Locality> _Localities;
    
    	/// <summary>
    	/// Later reads return the same ObjectSet instance, so queries built from it all run against
    	/// this context's tracking state.
    	/// </summary>
    	public ObjectSet<Comment> Comment
    	{
    	    get
    	    {
    	        if ((_Comment == null))
    	        {
    	            // The string must match the entity set name in the model exactly. A mismatch
    	            // is only detected at run time when CreateObjectSet is called, not at compile
    	            // time.
    	            _Comment = CreateObjectSet<Comment>("Comment");
    	        }
    	        return _Comment;
    	    }
    	}

    	public ObjectSet<LocalityPhoto> LocalityPhoto
    	{
    	    get
    	    {
    	        if ((_LocalityPhoto == null))
    	        {
    	            _LocalityPhoto = CreateObjectSet<LocalityPhoto>("LocalityPhoto");
    	        }
    	        return _LocalityPhoto;
    	    }
    	}

    	/// <summary>
    	/// The property and set are named "User" but hold UserInfo entities. The type and the set
    	/// name are therefore not interchangeable in the string calls below.
    	/// </summary>
    	public ObjectSet<UserInfo> User
    	{
    	    get
    	    {
    	        if ((_User == null))
    	        {
    	            // "User" here and in AddToUser must name the same entity set, or objects added
    	            // through AddToUser will not land in the set this property reads.
    	            _User = CreateObjectSet<UserInfo>("User");
    	        }
    	        return _User;
    	    }
    	}

    	public ObjectSet<aspnet_Users> aspnet_Users
    	{
    	    get
    	    {
    	        if ((_aspnet_Users == null))
    	        {
    	            _aspnet_Users = CreateObjectSet<aspnet_Users>("aspnet_Users");
    	        }
    	        return _aspnet_Users;
    	    }
    	}

    	/// <summary>
    	/// The property name and the set name "UserIdentities" are plural while the element type is
    	/// UserIdentity; the string is what the model resolves.
    	/// </summary>
    	public ObjectSet<UserIdentity> UserIdentities
    	{
    	    get
    	    {
    	        if ((_UserIdentities == null))
    	        {
    	            _UserIdentities = CreateObjectSet<UserIdentity>("UserIdentities");
    	        }
    	        return _UserIdentities;
    	    }
    	}

    	public ObjectSet<Locality> Localities
    	{
    	    get
    	    {
    	        if ((_Localities == null))
    	        {
    	            _Localities = CreateObjectSet<Locality>("Localities");
    	        }
    	        return _Localities;
    	    }
    	}

        /// <summary>
        /// Puts the object into the Added state in the "Comment" set. No row is written until
        /// SaveChanges runs, and the object is then tracked by this context.
        /// </summary>
        public void AddToComment(Comment comment)
        {
            base.AddObject("Comment", comment);
        }

        public void AddToLocalityPhoto(LocalityPhoto localityPhoto)
        {
            base.AddObject("LocalityPhoto", localityPhoto);
        }

        /// <summary>
        /// Adds a UserInfo under the "User" set name, matching the string the User property uses.
        /// </summary>
        public void AddToUser(UserInfo userInfo)
        {
            base.AddObject("User", userInfo);
        }

        public void AddToaspnet_Users(aspnet_Users aspnet_Users)
        {
            base.AddObject("aspnet_Users", aspnet_Users);
        }

        public void AddToUserIdentities(UserIdentity userIdentity)
        {
            base.AddObject("UserIdentities", userIdentity);
        }

        /// <summary>
        /// Queued like the other AddTo methods. This path is separate from InsertIntoLocality,
        /// which writes through a function call and does not wait for SaveChanges.
        /// </summary>
        public void AddToLocalities(Locality locality)
        {
            base.AddObject("Localities", locality);
        }

        /// <summary>
        /// Wraps the "InsertIntoLocality" function import with fifteen arguments. Every
        /// ObjectParameter name must equal the import's parameter name, because that is how values
        /// are bound. The returned int comes straight from ExecuteFunction.
        /// </summary>
        public int InsertIntoLocality(Nullable<global::System.Guid> rowKey, string partitionKey, string name, string description, string founderEmail, string status, string geoLocation, string photoOrigUrl, string photoThumbUrl, string countryCode, string country, string administrativeArea, string subAdministrativeArea, string adress, Nullable<global::System.Guid> userId)
        {
            ObjectParameter rowKeyParameter;
            // A null Guid still produces a parameter, created with only its type, so its value is
            // null and the function receives a database null. For example, rowKey = null gives
            // ObjectParameter("RowKey", typeof(Guid)).
            if (rowKey.HasValue)
            {
                rowKeyParameter = new ObjectParameter("RowKey", rowKey);
            }
            else
            {
                rowKeyParameter = new ObjectParameter("RowKey", typeof(global::System.Guid));
            }
    
            ObjectParameter partitionKeyParameter;
            // Only null takes the typed-but-empty branch; any other string, including an empty
            // one, is sent as its value. Every string argument below follows this same rule.
            if (partitionKey != null)
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", partitionKey);
            }
            else
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", typeof(string));
            }
    
            ObjectParameter nameParameter;
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(string));
            }
    
            ObjectParameter descriptionParameter;
            if (description != null)
            {
                descriptionParameter = new ObjectParameter("Description", description);
            }
            else
            {
                descriptionParameter = new ObjectParameter("Description", typeof(string));
            }
    
            ObjectParameter founderEmailParameter;
            if (founderEmail != null)
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", founderEmail);
            }
            else
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", typeof(string));
            }
    
            ObjectParameter statusParameter;
            if (status != null)
            {
                statusParameter = new ObjectParameter("Status", status);
            }
            else
            {
                statusParameter = new ObjectParameter("Status", typeof(string));
            }
    
            ObjectParameter geoLocationParameter;
            if (geoLocation != null)
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", geoLocation);
            }
            else
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", typeof(string));
            }
    
            ObjectParameter photoOrigUrlParameter;
            if (photoOrigUrl != null)
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", photoOrigUrl);
            }
            else
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", typeof(string));
            }
    
            ObjectParameter photoThumbUrlParameter;
            if (photoThumbUrl != null)
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", photoThumbUrl);
            }
            else
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", typeof(string));
            }
    
            ObjectParameter countryCodeParameter;
            if (countryCode != null)
            {
                countryCodeParameter = new ObjectParameter("CountryCode", countryCode);
            }
            else
            {
                countryCodeParameter = new ObjectParameter("CountryCode", typeof(string));
            }
    
            ObjectParameter countryParameter;
            if (country != null)
            {
                countryParameter = new ObjectParameter("Country", country);
            }
            else
            {
                countryParameter = new ObjectParameter("Country", typeof(string));
            }
    
            ObjectParameter administrativeAreaParameter;
            if (administrativeArea != null)
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", administrativeArea);
            }
            else
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", typeof(string));
            }
    
            ObjectParameter subAdministrativeAreaParameter;
            if (subAdministrativeArea != null)
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", subAdministrativeArea);
            }
            else
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", typeof(string));
            }
    
            // The literal "Adress" must stay identical to the function import's parameter name, or
            // binding fails at run time.
            ObjectParameter adressParameter;
            if (adress != null)
            {
                adressParameter = new ObjectParameter("Adress", adress);
            }
            else
            {
                adressParameter = new ObjectParameter("Adress", typeof(string));
            }
    
            ObjectParameter userIdParameter;
            // UserId uses the same nullable Guid handling as RowKey: a value is sent when present,
            // otherwise a typed null parameter.
            if (userId.HasValue)
            {
                userIdParameter = new ObjectParameter("UserId", userId);
            }
            else
            {
                userIdParameter = new ObjectParameter("UserId", typeof(global::System.Guid));
            }
    
            // The parameters are passed in the same order as the method's arguments.
            // ExecuteFunction runs at once and does not depend on SaveChanges, so objects queued
            // with AddToLocalities are not written by this call.
            return base.ExecuteFunction("InsertIntoLocality", rowKeyParameter, partitionKeyParameter, nameParameter, descriptionParameter, founderEmailParameter, statusParameter, geoLocationParameter, photoOrigUrlParameter, photoThumbUrlParameter, countryCodeParameter, countryParameter, administrativeAreaParameter, subAdministrativeAreaParameter, adressParameter, userIdParameter);
        }

        /// <summary>
        /// Takes the same fifteen arguments as InsertIntoLocality and builds its parameters the
        /// same way. A null argument reaches the "UpdateLocality" function as a database null, not
        /// as "leave unchanged", unless the mapped function treats nulls that way.
        /// </summary>
        public int UpdateLocality(Nullable<global::System.Guid> rowKey, string partitionKey, string name, string description, string founderEmail, string status, string geoLocation, string photoOrigUrl, string photoThumbUrl, string countryCode, string country, string administrativeArea, string subAdministrativeArea, string adress, Nullable<global::System.Guid> userId)
        {
            ObjectParameter rowKeyParameter;
            // Each null check below picks between a value-carrying parameter and a typed empty
            // one, exactly as in the insert wrapper, so both calls send the same parameter shapes.
            if (rowKey.HasValue)
            {
                rowKeyParameter = new ObjectParameter("RowKey", rowKey);
            }
            else
            {
                rowKeyParameter = new ObjectParameter("RowKey", typeof(global::System.Guid));
            }
    
            ObjectParameter partitionKeyParameter;
            if (partitionKey != null)
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", partitionKey);
            }
            else
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", typeof(string));
            }
    
            ObjectParameter nameParameter;
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(string));
            }
    
            ObjectParameter descriptionParameter;
            if (description != null)
            {
                descriptionParameter = new ObjectParameter("Description", description);
            }
            else
            {
                descriptionParameter = new ObjectParameter("Description", typeof(string));
            }
    
            ObjectParameter founderEmailParameter;
            if (founderEmail != null)
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", founderEmail);
            }
            else
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", typeof(string));
            }
    
            ObjectParameter statusParameter;
            if (status != null)
            {
                statusParameter = new ObjectParameter("Status", status);
            }
            else
            {
                statusParameter = new ObjectParameter("Status", typeof(string));
            }
    
            ObjectParameter geoLocationParameter;
            if (geoLocation != null)
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", geoLocation);
            }
            else
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", typeof(string));
            }
    
            ObjectParameter photoOrigUrlParameter;
            if (photoOrigUrl != null)
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", photoOrigUrl);
            }
            else
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", typeof(string));
            }
    
            ObjectParameter photoThumbUrlParameter;
            if (photoThumbUrl != null)
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", photoThumbUrl);
            }
            else
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", typeof(string));
            }
    
            ObjectParameter countryCodeParameter;
            if (countryCode != null)
            {
                countryCodeParameter = new ObjectParameter("CountryCode", countryCode);
            }
            else
            {
                countryCodeParameter = new ObjectParameter("CountryCode", typeof(string));
            }
    
            ObjectParameter countryParameter;
            if (country != null)
            {
                countryParameter = new ObjectParameter("Country", country);
            }
            else
            {
                countryParameter = new ObjectParameter("Country", typeof(string));
            }
    
            ObjectParameter administrativeAreaParameter;
            if (administrativeArea != null)
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", administrativeArea);
            }
            else
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", typeof(string));
            }
    
            ObjectParameter subAdministrativeAreaParameter;
            if (subAdministrativeArea != null)
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", subAdministrativeArea);
            }
            else
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", typeof(string));
            }
    
            ObjectParameter adressParameter;
            if (adress != null)
            {
                adressParameter = new ObjectParameter("Adress", adress);
            }
            else
            {
                adressParameter = new ObjectParameter("Adress", typeof(string));
            }
    
            ObjectParameter userIdParameter;
            if (userId.HasValue)
            {
                userIdParameter = new ObjectParameter("UserId", userId);
            }
            else
            {
                userIdParameter = new ObjectParameter("UserId", typeof(global::System.Guid));
            }
    
            // Runs "UpdateLocality" immediately with all fifteen parameters and returns the int
            // ExecuteFunction reports. Entities already tracked by this context are not refreshed
            // by this call.
            return base.ExecuteFunction("UpdateLocality", rowKeyParameter, partitionKeyParameter, nameParameter, descriptionParameter, founderEmailParameter, statusParameter, geoLocationParameter, photoOrigUrlParameter, photoThumbUrlParameter, countryCodeParameter, countryParameter, administrativeAreaParameter, subAdministrativeAreaParameter, adressParameter, userIdParameter);
        }

        /// <summary>
        /// Unlike the insert and update wrappers, the key order here is partitionKey first and
        /// rowKey second. Callers copying arguments between these methods must follow each
        /// signature.
        /// </summary>
        public int DeleteFromLocality(string partitionKey, Nullable<global::System.Guid> rowKey)
        {
            ObjectParameter partitionKeyParameter;
            // A null partition key is sent as a typed null string parameter rather than being
            // rejected here.
            if (partitionKey != null)
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", partitionKey);
            }
            else
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", typeof(string));
            }
    
            ObjectParameter rowKeyParameter;
            // A missing row key becomes a typed null Guid parameter, so both keys always reach the
            // function even when absent.
            if (rowKey.HasValue)
            {
                rowKeyParameter = new ObjectParameter("RowKey", rowKey);
            }
            else
            {
                rowKeyParameter = new ObjectParameter("RowKey", typeof(global::System.Guid));
            }
    
            // Runs "DeleteFromLocality" right away with only the two key parameters and returns
            // the count from ExecuteFunction. Any matching Locality object already tracked by this
            // context stays tracked.
            return base.ExecuteFunction("DeleteFromLocality", partitionKeyParameter, rowKeyParameter);
        }
    }
}
