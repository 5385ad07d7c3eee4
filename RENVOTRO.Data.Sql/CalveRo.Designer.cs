using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace RENVOTRO.Data.Sql
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class LocalityModelContainer : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new LocalityModelContainer object using the connection string found in the 'LocalityModelContainer' section of the application configuration file.
        /// </summary>
        public LocalityModelContainer() : base("name=LocalityModelContainer", "LocalityModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new LocalityModelContainer object.
        /// </summary>
        public LocalityModelContainer(string connectionString) : base(connectionString, "LocalityModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new LocalityModelContainer object.
        /// </summary>
        public LocalityModelContainer(EntityConnection connection) : base(connection, "LocalityModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Locality> LocalityView
        {
            get { return _LocalityView  != null ? _LocalityView : (_LocalityView = CreateObjectSet<Locality>("LocalityView")); }
        }
        private ObjectSet<Locality> _LocalityView;

        #endregion

        #region AddTo Methods

        /// <summary>
        /// Deprecated Method for adding a new object to the LocalityView EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToLocalityView(Locality locality)
        {
            base.AddObject("LocalityView", locality);
        }

        #endregion

        #region Function Imports
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="rowKey">No Metadata Documentation available.</param>
        /// <param name="partitionKey">No Metadata Documentation available.</param>
        /// <param name="name">No Metadata Documentation available.</param>
        /// <param name="description">No Metadata Documentation available.</param>
        /// <param name="founderEmail">No Metadata Documentation available.</param>
        /// <param name="status">No Metadata Documentation available.</param>
        /// <param name="geoLocation">No Metadata Documentation available.</param>
        /// <param name="photoOrigUrl">No Metadata Documentation available.</param>
        /// <param name="photoThumbUrl">No Metadata Documentation available.</param>
        /// <param name="countryCode">No Metadata Documentation available.</param>
        /// <param name="country">No Metadata Documentation available.</param>
        /// <param name="administrativeArea">No Metadata Documentation available.</param>
        /// <param name="subAdministrativeArea">No Metadata Documentation available.</param>
        /// <param name="adress">No Metadata Documentation available.</param>
        /// <param name="userId">No Metadata Documentation available.</param>
        public int InsertIntoLocality(Nullable<global::System.Guid> rowKey, global::System.String partitionKey, global::System.String name, global::System.String description, global::System.String founderEmail, global::System.String status, global::System.String geoLocation, global::System.String photoOrigUrl, global::System.String photoThumbUrl, global::System.String countryCode, global::System.String country, global::System.String administrativeArea, global::System.String subAdministrativeArea, global::System.String adress, global::System.String userId)
        {
            ObjectParameter rowKeyParameter;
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
                partitionKeyParameter = new ObjectParameter("PartitionKey", typeof(global::System.String));
            }
    
            ObjectParameter nameParameter;
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(global::System.String));
            }
    
            ObjectParameter descriptionParameter;
            if (description != null)
            {
                descriptionParameter = new ObjectParameter("Description", description);
            }
            else
            {
                descriptionParameter = new ObjectParameter("Description", typeof(global::System.String));
            }
    
            ObjectParameter founderEmailParameter;
            if (founderEmail != null)
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", founderEmail);
            }
            else
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", typeof(global::System.String));
            }
    
            ObjectParameter statusParameter;
            if (status != null)
            {
                statusParameter = new ObjectParameter("Status", status);
            }
            else
            {
                statusParameter = new ObjectParameter("Status", typeof(global::System.String));
            }
    
            ObjectParameter geoLocationParameter;
            if (geoLocation != null)
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", geoLocation);
            }
            else
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", typeof(global::System.String));
            }
    
            ObjectParameter photoOrigUrlParameter;
            if (photoOrigUrl != null)
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", photoOrigUrl);
            }
            else
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", typeof(global::System.String));
            }
    
            ObjectParameter photoThumbUrlParameter;
            if (photoThumbUrl != null)
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", photoThumbUrl);
            }
            else
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", typeof(global::System.String));
            }
    
            ObjectParameter countryCodeParameter;
            if (countryCode != null)
            {
                countryCodeParameter = new ObjectParameter("CountryCode", countryCode);
            }
            else
            {
                countryCodeParameter = new ObjectParameter("CountryCode", typeof(global::System.String));
            }
    
            ObjectParameter countryParameter;
            if (country != null)
            {
                countryParameter = new ObjectParameter("Country", country);
            }
            else
            {
                countryParameter = new ObjectParameter("Country", typeof(global::System.String));
            }
    
            ObjectParameter administrativeAreaParameter;
            if (administrativeArea != null)
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", administrativeArea);
            }
            else
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", typeof(global::System.String));
            }
    
            ObjectParameter subAdministrativeAreaParameter;
            if (subAdministrativeArea != null)
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", subAdministrativeArea);
            }
            else
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", typeof(global::System.String));
            }
    
            ObjectParameter adressParameter;
            if (adress != null)
            {
                adressParameter = new ObjectParameter("Adress", adress);
            }
            else
            {
                adressParameter = new ObjectParameter("Adress", typeof(global::System.String));
            }
    
            ObjectParameter userIdParameter;
            if (userId != null)
            {
                userIdParameter = new ObjectParameter("UserId", userId);
            }
            else
            {
                userIdParameter = new ObjectParameter("UserId", typeof(global::System.String));
            }
    
            return base.ExecuteFunction("InsertIntoLocality", rowKeyParameter, partitionKeyParameter, nameParameter, descriptionParameter, founderEmailParameter, statusParameter, geoLocationParameter, photoOrigUrlParameter, photoThumbUrlParameter, countryCodeParameter, countryParameter, administrativeAreaParameter, subAdministrativeAreaParameter, adressParameter, userIdParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="rowKey">No Metadata Documentation available.</param>
        /// <param name="partitionKey">No Metadata Documentation available.</param>
        /// <param name="name">No Metadata Documentation available.</param>
        /// <param name="description">No Metadata Documentation available.</param>
        /// <param name="founderEmail">No Metadata Documentation available.</param>
        /// <param name="status">No Metadata Documentation available.</param>
        /// <param name="geoLocation">No Metadata Documentation available.</param>
        /// <param name="photoOrigUrl">No Metadata Documentation available.</param>
        /// <param name="photoThumbUrl">No Metadata Documentation available.</param>
        /// <param name="countryCode">No Metadata Documentation available.</param>
        /// <param name="country">No Metadata Documentation available.</param>
        /// <param name="administrativeArea">No Metadata Documentation available.</param>
        /// <param name="subAdministrativeArea">No Metadata Documentation available.</param>
        /// <param name="adress">No Metadata Documentation available.</param>
        /// <param name="userId">No Metadata Documentation available.</param>
        public int UpdateLocality(Nullable<global::System.Guid> rowKey, global::System.String partitionKey, global::System.String name, global::System.String description, global::System.String founderEmail, global::System.String status, global::System.String geoLocation, global::System.String photoOrigUrl, global::System.String photoThumbUrl, global::System.String countryCode, global::System.String country, global::System.String administrativeArea, global::System.String subAdministrativeArea, global::System.String adress, global::System.String userId)
        {
            ObjectParameter rowKeyParameter;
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
                partitionKeyParameter = new ObjectParameter("PartitionKey", typeof(global::System.String));
            }
    
            ObjectParameter nameParameter;
            if (name != null)
            {
                nameParameter = new ObjectParameter("Name", name);
            }
            else
            {
                nameParameter = new ObjectParameter("Name", typeof(global::System.String));
            }
    
            ObjectParameter descriptionParameter;
            if (description != null)
            {
                descriptionParameter = new ObjectParameter("Description", description);
            }
            else
            {
                descriptionParameter = new ObjectParameter("Description", typeof(global::System.String));
            }
    
            ObjectParameter founderEmailParameter;
            if (founderEmail != null)
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", founderEmail);
            }
            else
            {
                founderEmailParameter = new ObjectParameter("FounderEmail", typeof(global::System.String));
            }
    
            ObjectParameter statusParameter;
            if (status != null)
            {
                statusParameter = new ObjectParameter("Status", status);
            }
            else
            {
                statusParameter = new ObjectParameter("Status", typeof(global::System.String));
            }
    
            ObjectParameter geoLocationParameter;
            if (geoLocation != null)
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", geoLocation);
            }
            else
            {
                geoLocationParameter = new ObjectParameter("GeoLocation", typeof(global::System.String));
            }
    
            ObjectParameter photoOrigUrlParameter;
            if (photoOrigUrl != null)
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", photoOrigUrl);
            }
            else
            {
                photoOrigUrlParameter = new ObjectParameter("PhotoOrigUrl", typeof(global::System.String));
            }
    
            ObjectParameter photoThumbUrlParameter;
            if (photoThumbUrl != null)
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", photoThumbUrl);
            }
            else
            {
                photoThumbUrlParameter = new ObjectParameter("PhotoThumbUrl", typeof(global::System.String));
            }
    
            ObjectParameter countryCodeParameter;
            if (countryCode != null)
            {
                countryCodeParameter = new ObjectParameter("CountryCode", countryCode);
            }
            else
            {
                countryCodeParameter = new ObjectParameter("CountryCode", typeof(global::System.String));
            }
    
            ObjectParameter countryParameter;
            if (country != null)
            {
                countryParameter = new ObjectParameter("Country", country);
            }
            else
            {
                countryParameter = new ObjectParameter("Country", typeof(global::System.String));
            }
    
            ObjectParameter administrativeAreaParameter;
            if (administrativeArea != null)
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", administrativeArea);
            }
            else
            {
                administrativeAreaParameter = new ObjectParameter("AdministrativeArea", typeof(global::System.String));
            }
    
            ObjectParameter subAdministrativeAreaParameter;
            if (subAdministrativeArea != null)
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", subAdministrativeArea);
            }
            else
            {
                subAdministrativeAreaParameter = new ObjectParameter("SubAdministrativeArea", typeof(global::System.String));
            }
    
            ObjectParameter adressParameter;
            if (adress != null)
            {
                adressParameter = new ObjectParameter("Adress", adress);
            }
            else
            {
                adressParameter = new ObjectParameter("Adress", typeof(global::System.String));
            }
    
            ObjectParameter userIdParameter;
            if (userId != null)
            {
                userIdParameter = new ObjectParameter("UserId", userId);
            }
            else
            {
                userIdParameter = new ObjectParameter("UserId", typeof(global::System.String));
            }
    
            return base.ExecuteFunction("UpdateLocality", rowKeyParameter, partitionKeyParameter, nameParameter, descriptionParameter, founderEmailParameter, statusParameter, geoLocationParameter, photoOrigUrlParameter, photoThumbUrlParameter, countryCodeParameter, countryParameter, administrativeAreaParameter, subAdministrativeAreaParameter, adressParameter, userIdParameter);
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="partitionKey">No Metadata Documentation available.</param>
        /// <param name="rowKey">No Metadata Documentation available.</param>
        public int DeleteFromLocality(global::System.String partitionKey, Nullable<global::System.Guid> rowKey)
        {
            ObjectParameter partitionKeyParameter;
            if (partitionKey != null)
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", partitionKey);
            }
            else
            {
                partitionKeyParameter = new ObjectParameter("PartitionKey", typeof(global::System.String));
            }
    
            ObjectParameter rowKeyParameter;
            if (rowKey.HasValue)
            {
                rowKeyParameter = new ObjectParameter("RowKey", rowKey);
            }
            else
            {
                rowKeyParameter = new ObjectParameter("RowKey", typeof(global::System.Guid));
            }
    
            return base.ExecuteFunction("DeleteFromLocality", partitionKeyParameter, rowKeyParameter);
        }

        #endregion
    }
    #endregion
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RENVOTRO_devModel", Name="Locality")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Locality : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Locality object.
        /// </summary>
        /// <param name="rowKey">Initial value of the RowKey property.</param>
        /// <param name="partitionKey">Initial value of the PartitionKey property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="status">Initial value of the Status property.</param>
        public static Locality CreateLocality(global::System.Guid rowKey, global::System.String partitionKey, global::System.String name, global::System.String status)
        {
            Locality locality = new Locality();
            locality.RowKey = rowKey;
            locality.PartitionKey = partitionKey;
            locality.Name = name;
            locality.Status = status;
            return locality;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RowKey
        {
            get
            {
                return _RowKey;
            }
            set
            {
                if (_RowKey != value)
                {
                    OnRowKeyChanging(value);
                    ReportPropertyChanging("RowKey");
                    _RowKey = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RowKey");
                    OnRowKeyChanged();
                }
            }
        }
        private global::System.Guid _RowKey;
        partial void OnRowKeyChanging(global::System.Guid value);
        partial void OnRowKeyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PartitionKey
        {
            get
            {
                return _PartitionKey;
            }
            set
            {
                if (_PartitionKey != value)
                {
                    OnPartitionKeyChanging(value);
                    ReportPropertyChanging("PartitionKey");
                    _PartitionKey = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("PartitionKey");
                    OnPartitionKeyChanged();
                }
            }
        }
        private global::System.String _PartitionKey;
        partial void OnPartitionKeyChanging(global::System.String value);
        partial void OnPartitionKeyChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    OnNameChanging(value);
                    ReportPropertyChanging("Name");
                    _Name = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Name");
                    OnNameChanged();
                }
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FounderEmail
        {
            get
            {
                return _FounderEmail;
            }
            set
            {
                OnFounderEmailChanging(value);
                ReportPropertyChanging("FounderEmail");
                _FounderEmail = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FounderEmail");
                OnFounderEmailChanged();
            }
        }
        private global::System.String _FounderEmail;
        partial void OnFounderEmailChanging(global::System.String value);
        partial void OnFounderEmailChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                if (_Status != value)
                {
                    OnStatusChanging(value);
                    ReportPropertyChanging("Status");
                    _Status = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Status");
                    OnStatusChanged();
                }
            }
        }
        private global::System.String _Status;
        partial void OnStatusChanging(global::System.String value);
        partial void OnStatusChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] GeoLocation
        {
            get
            {
                return StructuralObject.GetValidValue(_GeoLocation);
            }
            set
            {
                OnGeoLocationChanging(value);
                ReportPropertyChanging("GeoLocation");
                _GeoLocation = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GeoLocation");
                OnGeoLocationChanged();
            }
        }
        private global::System.Byte[] _GeoLocation;
        partial void OnGeoLocationChanging(global::System.Byte[] value);
        partial void OnGeoLocationChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PhotoOrigUrl
        {
            get
            {
                return _PhotoOrigUrl;
            }
            set
            {
                OnPhotoOrigUrlChanging(value);
                ReportPropertyChanging("PhotoOrigUrl");
                _PhotoOrigUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhotoOrigUrl");
                OnPhotoOrigUrlChanged();
            }
        }
        private global::System.String _PhotoOrigUrl;
        partial void OnPhotoOrigUrlChanging(global::System.String value);
        partial void OnPhotoOrigUrlChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PhotoThumbUrl
        {
            get
            {
                return _PhotoThumbUrl;
            }
            set
            {
                OnPhotoThumbUrlChanging(value);
                ReportPropertyChanging("PhotoThumbUrl");
                _PhotoThumbUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhotoThumbUrl");
                OnPhotoThumbUrlChanged();
            }
        }
        private global::System.String _PhotoThumbUrl;
        partial void OnPhotoThumbUrlChanging(global::System.String value);
        partial void OnPhotoThumbUrlChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CountryCode
        {
            get
            {
                return _CountryCode;
            }
            set
            {
                OnCountryCodeChanging(value);
                ReportPropertyChanging("CountryCode");
                _CountryCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CountryCode");
                OnCountryCodeChanged();
            }
        }
        private global::System.String _CountryCode;
        partial void OnCountryCodeChanging(global::System.String value);
        partial void OnCountryCodeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Country
        {
            get
            {
                return _Country;
            }
            set
            {
                OnCountryChanging(value);
                ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Country");
                OnCountryChanged();
            }
        }
        private global::System.String _Country;
        partial void OnCountryChanging(global::System.String value);
        partial void OnCountryChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AdministrativeArea
        {
            get
            {
                return _AdministrativeArea;
            }
            set
            {
                OnAdministrativeAreaChanging(value);
                ReportPropertyChanging("AdministrativeArea");
                _AdministrativeArea = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AdministrativeArea");
                OnAdministrativeAreaChanged();
            }
        }
        private global::System.String _AdministrativeArea;
        partial void OnAdministrativeAreaChanging(global::System.String value);
        partial void OnAdministrativeAreaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SubAdministrativeArea
        {
            get
            {
                return _SubAdministrativeArea;
            }
            set
            {
                OnSubAdministrativeAreaChanging(value);
                ReportPropertyChanging("SubAdministrativeArea");
                _SubAdministrativeArea = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SubAdministrativeArea");
                OnSubAdministrativeAreaChanged();
            }
        }
        private global::System.String _SubAdministrativeArea;
        partial void OnSubAdministrativeAreaChanging(global::System.String value);
        partial void OnSubAdministrativeAreaChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Adress
        {
            get
            {
                return _Adress;
            }
            set
            {
                OnAdressChanging(value);
                ReportPropertyChanging("Adress");
                _Adress = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Adress");
                OnAdressChanged();
            }
        }
        private global::System.String _Adress;
        partial void OnAdressChanging(global::System.String value);
        partial void OnAdressChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ModifyDate
        {
            get
            {
                return _ModifyDate;
            }
            set
            {
                OnModifyDateChanging(value);
                ReportPropertyChanging("ModifyDate");
                _ModifyDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifyDate");
                OnModifyDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ModifyDate;
        partial void OnModifyDateChanging(Nullable<global::System.DateTime> value);
        partial void OnModifyDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> InsertDate
        {
            get
            {
                return _InsertDate;
            }
            set
            {
                OnInsertDateChanging(value);
                ReportPropertyChanging("InsertDate");
                _InsertDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InsertDate");
                OnInsertDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _InsertDate;
        partial void OnInsertDateChanging(Nullable<global::System.DateTime> value);
        partial void OnInsertDateChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private global::System.String _UserId;
        partial void OnUserIdChanging(global::System.String value);
        partial void OnUserIdChanged();

        #endregion

    
    }

    #endregion

    
}
