using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;

namespace RENVOTRO.Data.Sql
{
#region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="RENVOTRO_devModel", Name="LocalityPhoto")]
    public partial class LocalityPhoto : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new LocalityPhoto object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="originalUri">Initial value of the OriginalUri property.</param>
        /// <param name="thumbUri">Initial value of the ThumbUri property.</param>
        /// <param name="insertDate">Initial value of the InsertDate property.</param>
        /// <param name="user_Id">Initial value of the User_Id property.</param>
        /// <param name="localityRowKey">Initial value of the LocalityRowKey property.</param>
        public static LocalityPhoto CreateLocalityPhoto(global::System.Int32 id, global::System.String originalUri, global::System.String thumbUri, global::System.DateTime insertDate, global::System.Guid user_Id, global::System.Guid localityRowKey)
        {
            LocalityPhoto localityPhoto = new LocalityPhoto();
            localityPhoto.Id = id;
            localityPhoto.OriginalUri = originalUri;
            localityPhoto.ThumbUri = thumbUri;
            localityPhoto.InsertDate = insertDate;
            localityPhoto.User_Id = user_Id;
            localityPhoto.LocalityRowKey = localityRowKey;
            return localityPhoto;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OriginalUri
        {
            get
            {
                return _OriginalUri;
            }
            set
            {
                OnOriginalUriChanging(value);
                ReportPropertyChanging("OriginalUri");
                _OriginalUri = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("OriginalUri");
                OnOriginalUriChanged();
            }
        }
        private global::System.String _OriginalUri;
        partial void OnOriginalUriChanging(global::System.String value);
        partial void OnOriginalUriChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ThumbUri
        {
            get
            {
                return _ThumbUri;
            }
            set
            {
                OnThumbUriChanging(value);
                ReportPropertyChanging("ThumbUri");
                _ThumbUri = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ThumbUri");
                OnThumbUriChanged();
            }
        }
        private global::System.String _ThumbUri;
        partial void OnThumbUriChanging(global::System.String value);
        partial void OnThumbUriChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime InsertDate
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
        private global::System.DateTime _InsertDate;
        partial void OnInsertDateChanging(global::System.DateTime value);
        partial void OnInsertDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid User_Id
        {
            get
            {
                return _User_Id;
            }
            set
            {
                OnUser_IdChanging(value);
                ReportPropertyChanging("User_Id");
                _User_Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("User_Id");
                OnUser_IdChanged();
            }
        }
        private global::System.Guid _User_Id;
        partial void OnUser_IdChanging(global::System.Guid value);
        partial void OnUser_IdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid LocalityRowKey
        {
            get
            {
                return _LocalityRowKey;
            }
            set
            {
                OnLocalityRowKeyChanging(value);
                ReportPropertyChanging("LocalityRowKey");
                _LocalityRowKey = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LocalityRowKey");
                OnLocalityRowKeyChanged();
            }
        }
        private global::System.Guid _LocalityRowKey;
        partial void OnLocalityRowKeyChanging(global::System.Guid value);
        partial void OnLocalityRowKeyChanged();
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_UserLocalityPhoto", "User")]
        public UserInfo User
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocalityPhoto", "User").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocalityPhoto", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<UserInfo> UserReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocalityPhoto", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserInfo>("RENVOTRO_devModel.FK_UserLocalityPhoto", "User", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_LocalityLocalityPhoto", "Locality")]
        public Locality Locality
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Locality>("RENVOTRO_devModel.FK_LocalityLocalityPhoto", "Locality").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Locality>("RENVOTRO_devModel.FK_LocalityLocalityPhoto", "Locality").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<Locality> LocalityReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Locality>("RENVOTRO_devModel.FK_LocalityLocalityPhoto", "Locality");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Locality>("RENVOTRO_devModel.FK_LocalityLocalityPhoto", "Locality", value);
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="RENVOTRO_devModel", Name="UserIdentity")]
    public partial class UserIdentity : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserIdentity object.
        /// </summary>
        /// <param name="identityID">Initial value of the IdentityID property.</param>
        /// <param name="identityProvider">Initial value of the IdentityProvider property.</param>
        /// <param name="identityValue">Initial value of the IdentityValue property.</param>
        /// <param name="userId">Initial value of the UserId property.</param>
        public static UserIdentity CreateUserIdentity(global::System.Int32 identityID, global::System.String identityProvider, global::System.String identityValue, global::System.Guid userId)
        {
            UserIdentity userIdentity = new UserIdentity();
            userIdentity.IdentityID = identityID;
            userIdentity.IdentityProvider = identityProvider;
            userIdentity.IdentityValue = identityValue;
            userIdentity.UserId = userId;
            return userIdentity;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdentityID
        {
            get
            {
                return _IdentityID;
            }
            set
            {
                if (_IdentityID != value)
                {
                    OnIdentityIDChanging(value);
                    ReportPropertyChanging("IdentityID");
                    _IdentityID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdentityID");
                    OnIdentityIDChanged();
                }
            }
        }
        private global::System.Int32 _IdentityID;
        partial void OnIdentityIDChanging(global::System.Int32 value);
        partial void OnIdentityIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IdentityProvider
        {
            get
            {
                return _IdentityProvider;
            }
            set
            {
                OnIdentityProviderChanging(value);
                ReportPropertyChanging("IdentityProvider");
                _IdentityProvider = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IdentityProvider");
                OnIdentityProviderChanged();
            }
        }
        private global::System.String _IdentityProvider;
        partial void OnIdentityProviderChanging(global::System.String value);
        partial void OnIdentityProviderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IdentityValue
        {
            get
            {
                return _IdentityValue;
            }
            set
            {
                OnIdentityValueChanging(value);
                ReportPropertyChanging("IdentityValue");
                _IdentityValue = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("IdentityValue");
                OnIdentityValueChanged();
            }
        }
        private global::System.String _IdentityValue;
        partial void OnIdentityValueChanging(global::System.String value);
        partial void OnIdentityValueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private global::System.Guid _UserId;
        partial void OnUserIdChanging(global::System.Guid value);
        partial void OnUserIdChanged();
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="RENVOTRO_devModel", Name="UserInfo")]
    public partial class UserInfo : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserInfo object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="email">Initial value of the Email property.</param>
        /// <param name="nickName">Initial value of the NickName property.</param>
        public static UserInfo CreateUserInfo(global::System.Guid id, global::System.String email, global::System.String nickName)
        {
            UserInfo userInfo = new UserInfo();
            userInfo.Id = id;
            userInfo.Email = email;
            userInfo.NickName = nickName;
            return userInfo;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Email
        {
            get
            {
                return _Email;
            }
            set
            {
                OnEmailChanging(value);
                ReportPropertyChanging("Email");
                _Email = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Email");
                OnEmailChanged();
            }
        }
        private global::System.String _Email;
        partial void OnEmailChanging(global::System.String value);
        partial void OnEmailChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NickName
        {
            get
            {
                return _NickName;
            }
            set
            {
                OnNickNameChanging(value);
                ReportPropertyChanging("NickName");
                _NickName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NickName");
                OnNickNameChanged();
            }
        }
        private global::System.String _NickName;
        partial void OnNickNameChanging(global::System.String value);
        partial void OnNickNameChanged();
        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_UserComment", "Comment")]
        public EntityCollection<Comment> Comment
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Comment>("RENVOTRO_devModel.FK_UserComment", "Comment");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Comment>("RENVOTRO_devModel.FK_UserComment", "Comment", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_UserLocalityPhoto", "LocalityPhoto")]
        public EntityCollection<LocalityPhoto> LocalityPhoto
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<LocalityPhoto>("RENVOTRO_devModel.FK_UserLocalityPhoto", "LocalityPhoto");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<LocalityPhoto>("RENVOTRO_devModel.FK_UserLocalityPhoto", "LocalityPhoto", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "aspnet_UsersUser", "aspnet_Users")]
        public aspnet_Users aspnetUsers
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<aspnet_Users>("RENVOTRO_devModel.aspnet_UsersUser", "aspnet_Users").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<aspnet_Users>("RENVOTRO_devModel.aspnet_UsersUser", "aspnet_Users").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<aspnet_Users> aspnetUsersReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<aspnet_Users>("RENVOTRO_devModel.aspnet_UsersUser", "aspnet_Users");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<aspnet_Users>("RENVOTRO_devModel.aspnet_UsersUser", "aspnet_Users", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("RENVOTRO_devModel", "FK_UserLocality", "Locality")]
        public EntityCollection<Locality> Localities
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Locality>("RENVOTRO_devModel.FK_UserLocality", "Locality");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Locality>("RENVOTRO_devModel.FK_UserLocality", "Locality", value);
                }
            }
        }
        #endregion
    }

#endregion
    
}
