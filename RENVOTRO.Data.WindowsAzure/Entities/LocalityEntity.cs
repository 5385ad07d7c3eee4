/*
 * Table entity for one locality: TableServiceEntity supplies PartitionKey, RowKey and Timestamp,
 * and the class adds plain string properties that are stored as columns.
 * LocalityCountryCodeNoCountry marks the partition for localities with no country, and
 * IsLocalityInAnyCountry checks CountryCode against it.
 */
using System;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.Entities;

namespace RENVOTRO.Data.WindowsAzure.Entities
{
	public class LocalityEntity : TableServiceEntity, RENVOTRO.Data.Entities.ILocality
	{

		/// <summary>
		/// GeneratePartitionKey writes this value as the PartitionKey when CountryCode is null or
		/// empty. Rows already stored under it would stop matching queries if it changed.
		/// </summary>
		public static readonly string LocalityCountryCodeNoCountry = "NONE";
		
		public static LocalityEntity CreateLocalityEntity()
		{
			return new LocalityEntity();
		}

		private string _Name;
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		private string _Description;
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		
		private string _EmailFounder;
		public string EmailFounder
		{
			get { return _EmailFounder; }
			set { _EmailFounder = value; }
		}
		
		private string _LocalityStatus;
		public string LocalityStatus
		{
			get { return _LocalityStatus; }
			set { _LocalityStatus = value; }
		}
		
		/// <summary>
		/// Coordinates are kept as text, so no numeric parsing or range check happens in this
		/// class.
		/// </summary>
		private string _Latitude;
		public string Latitude
		{
			get { return _Latitude; }
			set { _Latitude = value; }
		}
		
		private string _Longitude;
		public string Longitude
		{
			get { return _Longitude; }
			set { _Longitude = value; }
		}
		
		private string _PhotoOrigUrl;
		public string PhotoOrigUrl
		{
			get { return _PhotoOrigUrl; }
			set { _PhotoOrigUrl = value; }
		}
		
		private string _PhotoThumbUrl;
		public string PhotoThumbUrl
		{
			get { return _PhotoThumbUrl; }
			set { _PhotoThumbUrl = value; }
		}
		
		private string _CountryCode;
		public string CountryCode
		{
			get { return _CountryCode; }
			set { _CountryCode = value; }
		}
		
		private string _CountryAdministrativeArea;
		public string CountryAdministrativeArea
		{
			get { return _CountryAdministrativeArea; }
			set { _CountryAdministrativeArea = value; }
		}
		
		private string _CountryCity;
		public string CountryCity
		{
			get { return _CountryCity; }
			set { _CountryCity = value; }
		}
		
		private string _Place;
		public string Place
		{
			get { return _Place; }
			set { _Place = value; }
		}
		
		/// <summary>
		/// A null CountryCode or "NONE" gives false. An empty string gives true here, although
		/// GeneratePartitionKey files that case under "NONE".
		/// </summary>
		public bool IsLocalityInAnyCountry()
		{
			return CountryCode != null && !CountryCode.Equals(LocalityCountryCodeNoCountry);
		}
		
		
	}
}
