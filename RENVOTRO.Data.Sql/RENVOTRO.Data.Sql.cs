/*
 * Defines the Locality entity tracked by an Entity Framework ObjectContext and a small LatLong
 * value type. Both store a geographic point as well-known binary in spatial reference 4326 through
 * SqlGeography. GeoLocationBin holds the only persisted copy of the point: the Latitude and
 * Longitude getters decode it on each read, their setters and SetGeo encode it again, and
 * GeoLocationText is derived from the decoded pair. Scalar properties report each change to the
 * change tracker before and after the write. Navigation properties hand off to the relationship
 * manager, so comments, photos and the owning user are kept by the context rather than in fields.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Data.Objects;
using System.Data.Metadata.Edm;
using System.Xml.Serialization;
using System.Data.Services;
using System.Data.Services.Common;

namespace RENVOTRO.Data.Sql
{
    /// <summary>
    /// Класс, представляющий сущность Locality из модели данных EDM.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="RENVOTRO_devModel", Name="Locality")]
    [DataServiceKeyAttribute("PartitionKey", "RowKey")]
    [IgnorePropertiesAttribute(new string[] {
        "EntityState",
        "EntityKey",
        "GeoLocationBin",
        "Comments",
        "LocalityPhotoes",
        "User",
        "UserReference"})]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Locality : EntityObject
    {
        // Holds the last text built or assigned, but the getter overwrites it on every read, so an
        // assigned value lasts only until the next access.
        private string _geoLocationText;
        // Cache of the last latitude decoded from or written to GeoLocationBin; the getter returns
        // it unchanged when the stored point decodes as null.
        private double _latitude;
        // Same role as _latitude for the longitude; the Latitude setter depends on it being
        // refreshed by the Longitude read it makes.
        private double _longitude;

        // Text form of the point, not mapped to a column; it is computed from Latitude and
        // Longitude rather than taken from the field.
        public string GeoLocationText
        {
            get
            {
                // Rebuilding on each read keeps the text in step with GeoLocationBin after any
                // change to the bytes, at the cost of decoding the point twice, once for each
                // coordinate.
                _geoLocationText = LatLongToWKT(Latitude, Longitude);
                return _geoLocationText;
            }
            set
            {
                // Null or empty input is ignored and the field keeps its previous text; any other
                // value is replaced by the getter on the next read.
                if (!string.IsNullOrEmpty(value))
                {
                    _geoLocationText = value;
                }
            }
        }

        // Not mapped by the model and computed from GeoLocationBin on every read; only the binary
        // column is persisted.
        public double Latitude {
            get
            {
                // Decodes the stored bytes as a geography in spatial reference 4326, the same
                // identifier used whenever the bytes are written, so the coordinates come back as
                // they were stored.
                Microsoft.SqlServer.Types.SqlGeography sqlPoint = Microsoft.SqlServer.Types.SqlGeography.STGeomFromWKB(new System.Data.SqlTypes.SqlBytes(this.GeoLocationBin), 4326);
                // A null geography leaves _latitude unchanged, so the getter falls back to the
                // last known value, which is 0 on a new instance.
                if (!sqlPoint.IsNull)
                    _latitude = (double)sqlPoint.Lat;
                return _latitude;
            }

            set
            {
                // The point is built from this value plus the longitude held in GeoLocationBin,
                // which reading Longitude also keeps in the _longitude field.
                _latitude = value;
                // Reading Longitude here decodes the current bytes before they are replaced, e.g.
                // a stored point at latitude 10, longitude 20, with value 30 assigned, becomes
                // latitude 30, longitude 20.
                this.GeoLocationBin =
                    Microsoft.SqlServer.Types.SqlGeography.Point(_latitude,
                                                                 Longitude,
                                                                 4326).STAsBinary().Buffer;
                // _longitude is current here because the Longitude read just above refreshed it
                // whenever the stored point was not null.
                GeoLocationText = LatLongToWKT(_latitude, _longitude);
            }
        }

        public double Longitude {
            get
            {
                // Same decoding as the Latitude getter, taking the longitude of the point instead.
                Microsoft.SqlServer.Types.SqlGeography sqlPoint = Microsoft.SqlServer.Types.SqlGeography.STGeomFromWKB(new System.Data.SqlTypes.SqlBytes(this.GeoLocationBin), 4326);
                if (!sqlPoint.IsNull)
                    _longitude = (double)sqlPoint.Long;
                return _longitude;
            }
            set
            {
                // Builds the point with the latitude held in GeoLocationBin, as the Latitude setter
                // does with the longitude.
                _longitude = value;
                // Latitude is read before the bytes are overwritten, so it still reflects the old
                // point; assigning 40 to a stored latitude 10, longitude 20 gives latitude 10,
                // longitude 40.
                this.GeoLocationBin =
                    Microsoft.SqlServer.Types.SqlGeography.Point(Latitude,
                                                                 _longitude,
                                                                 4326).STAsBinary().Buffer;
                // Uses _latitude, which the Latitude read above refreshed from the previous point.
                GeoLocationText = LatLongToWKT(_latitude, _longitude);
            }
        }

        // Writes both coordinates in one step without decoding GeoLocationBin first, so the result
        // does not depend on the point stored before. GeoLocationBin is assigned once, which
        // raises a single pair of change notifications.
        public void SetGeo(double lat, double lng)
        {
            _latitude = lat;
            _longitude = lng;
            this.GeoLocationBin =
                Microsoft.SqlServer.Types.SqlGeography.Point(lat,
                                                             lng,
                                                             4326).STAsBinary().Buffer;
            GeoLocationText = LatLongToWKT(lat, lng);
        }

        // Returns the well-known text of the point, which puts longitude first, so latitude 55.75
        // and longitude 37.62 give POINT (37.62 55.75).
        private string LatLongToWKT(double latitude, double longitude)
        {
            var geo = Microsoft.SqlServer.Types.SqlGeography.Point(latitude,
                                                                 longitude,
                                                                 4326);
            return geo.ToString();
        }

        /// <summary>
        /// Создание нового объекта Locality.
        /// </summary>
        /// <param name="rowKey">Исходное значение свойства RowKey.</param>
        /// <param name="partitionKey">Исходное значение свойства PartitionKey.</param>
        /// <param name="name">Исходное значение свойства Name.</param>
        /// <param name="status">Исходное значение свойства Status.</param>
        /// <param name="geoLocationBin">Исходное значение свойства GeoLocationBin.</param>
        /// <param name="user_Id">Исходное значение свойства User_Id.</param>
        public static Locality CreateLocality(global::System.Guid rowKey, string partitionKey, string name, string status, global::System.Byte[] geoLocationBin, global::System.Guid user_Id)
        {
            // Fills only the properties the model marks as non-nullable; Description, the photo
            // URLs, the address fields and both dates stay null. A null partitionKey, name, status
            // or geoLocationBin is rejected by those setters' validation.
            Locality locality = new Locality();
            locality.RowKey = rowKey;
            locality.PartitionKey = partitionKey;
            locality.Name = name;
            locality.Status = status;
            locality.GeoLocationBin = geoLocationBin;
            locality.User_Id = user_Id;
            return locality;
        }
        #region Примитивные свойства
    
        // RowKey is the only property flagged as an entity key member, while the data service key
        // attribute on the class names PartitionKey and RowKey together.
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
                // Assigning the Guid the entity already holds raises no change notifications, so
                // the change tracker sees no modification.
                if (_RowKey != value)
                {
                    ReportPropertyChanging("RowKey");
                    _RowKey = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RowKey");
                }
            }
        }
        // Stays Guid.Empty on a new instance until CreateLocality or the setter assigns a value.
        private global::System.Guid _RowKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string PartitionKey
        {
            get
            {
                return _PartitionKey;
            }
            set
            {
                ReportPropertyChanging("PartitionKey");
                // Passing false marks the value as required, so SetValidValue rejects null before
                // it can reach the store.
                _PartitionKey = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PartitionKey");
            }
        }
        private string _PartitionKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // Passing true lets null through, matching IsNullable=true in the attribute above.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string FounderEmail
        {
            get
            {
                return _FounderEmail;
            }
            set
            {
                ReportPropertyChanging("FounderEmail");
                _FounderEmail = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FounderEmail");
            }
        }
        private string _FounderEmail;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Status");
            }
        }
        private string _Status;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public byte[] GeoLocationBin
        {
            get
            {
                // These bytes are the only persisted form of the location; Latitude, Longitude and
                // GeoLocationText are all computed from them.
                return StructuralObject.GetValidValue(_GeoLocationBin);
            }
            set
            {
                // Every coordinate setter and SetGeo writes the point through this property, so
                // these notifications are what mark the entity as modified when its location
                // changes.
                ReportPropertyChanging("GeoLocationBin");
                // Null is rejected because the column is required; the coordinate setters always
                // supply bytes produced by STAsBinary.
                _GeoLocationBin = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("GeoLocationBin");
            }
        }
        private byte[] _GeoLocationBin;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PhotoOrigUrl
        {
            get
            {
                return _PhotoOrigUrl;
            }
            set
            {
                ReportPropertyChanging("PhotoOrigUrl");
                _PhotoOrigUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhotoOrigUrl");
            }
        }
        private string _PhotoOrigUrl;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PhotoThumbUrl
        {
            get
            {
                return _PhotoThumbUrl;
            }
            set
            {
                ReportPropertyChanging("PhotoThumbUrl");
                _PhotoThumbUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PhotoThumbUrl");
            }
        }
        private string _PhotoThumbUrl;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CountryCode
        {
            get
            {
                return _CountryCode;
            }
            set
            {
                ReportPropertyChanging("CountryCode");
                _CountryCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CountryCode");
            }
        }
        private string _CountryCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Country
        {
            get
            {
                return _Country;
            }
            set
            {
                ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Country");
            }
        }
        private string _Country;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string AdministrativeArea
        {
            get
            {
                return _AdministrativeArea;
            }
            set
            {
                ReportPropertyChanging("AdministrativeArea");
                _AdministrativeArea = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AdministrativeArea");
            }
        }
        private string _AdministrativeArea;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SubAdministrativeArea
        {
            get
            {
                return _SubAdministrativeArea;
            }
            set
            {
                ReportPropertyChanging("SubAdministrativeArea");
                _SubAdministrativeArea = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SubAdministrativeArea");
            }
        }
        private string _SubAdministrativeArea;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Adress
        {
            get
            {
                return _Adress;
            }
            set
            {
                ReportPropertyChanging("Adress");
                _Adress = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Adress");
            }
        }
        private string _Adress;
    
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
                ReportPropertyChanging("ModifyDate");
                // Nothing in this class assigns ModifyDate or InsertDate, so both stay null unless
                // a caller sets them.
                _ModifyDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifyDate");
            }
        }
        private Nullable<global::System.DateTime> _ModifyDate;
    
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
                ReportPropertyChanging("InsertDate");
                _InsertDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InsertDate");
            }
        }
        private Nullable<global::System.DateTime> _InsertDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid User_Id
        {
            get
            {
                return _User_Id;
            }
            set
            {
                ReportPropertyChanging("User_Id");
                // SetValidValue has no null case for a Guid, so Guid.Empty passes through
                // unchanged.
                _User_Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("User_Id");
            }
        }
        private global::System.Guid _User_Id;

        #endregion

        #region Навигационные свойства
    
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_LocalityComment", "Comment")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Comment> Comments
        {
            get
            {
                // Returns the collection kept by the relationship manager for FK_LocalityComment;
                // it holds only comments attached to or loaded into the context.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Comment>("RENVOTRO_devModel.FK_LocalityComment", "Comment");
            }
            set
            {
                // Null is ignored, so assigning null cannot replace the tracked collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Comment>("RENVOTRO_devModel.FK_LocalityComment", "Comment", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_LocalityLocalityPhoto", "LocalityPhoto")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<LocalityPhoto> LocalityPhotoes
        {
            get
            {
                // Same pattern as Comments, for the FK_LocalityLocalityPhoto relationship.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<LocalityPhoto>("RENVOTRO_devModel.FK_LocalityLocalityPhoto", "LocalityPhoto");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<LocalityPhoto>("RENVOTRO_devModel.FK_LocalityLocalityPhoto", "LocalityPhoto", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_UserLocality", "User")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public UserInfo User
        {
            get
            {
                // Returns null when no related user is attached to the context or loaded.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocality", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocality", "User").Value = value;
            }
        }
    
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UserInfo> UserReference
        {
            get
            {
                // Exposes the reference object itself, so callers can Load the user or read its
                // EntityKey without reading the user.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocality", "User");
            }
            set
            {
                // Null is ignored here, as in the collection setters.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocality", "User", value);
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Lightweight coordinate pair that converts to and from the same 4326 well-known binary that
    /// Locality stores in GeoLocationBin.
    /// </summary>
    public struct LatLong
    {
        public double Lat { get; set; }
        public double Long { get; set; }

        public static LatLong FromSqlBytes(byte[] bytes)
        {
            Microsoft.SqlServer.Types.SqlGeography sqlPoint = Microsoft.SqlServer.Types.SqlGeography.STGeomFromWKB(new System.Data.SqlTypes.SqlBytes(bytes), 4326);
            var ll = new LatLong();
            // Value throws when the decoded point is null, so unlike Locality.Latitude there is no
            // fallback to a cached coordinate.
            ll.Lat = sqlPoint.Lat.Value;
            ll.Long = sqlPoint.Long.Value;
            return ll;
        }

        public byte[] ToSqlBytes()
        {
            // Point takes latitude first, so passing the result to FromSqlBytes gives back the
            // same Lat and Long.
            return Microsoft.SqlServer.Types.SqlGeography.Point(Lat, Long, 4326).STAsBinary().Buffer;
        }
    }
}
