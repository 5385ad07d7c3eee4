/*
 * Table service context that exposes the photo and locality tables as queries, plus helpers that
 * run a query and treat not-found errors as empty results.
 */
using System;
using System.Linq;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO_Storage.Tables.Entity;
using System.Data.Services.Client;

namespace RENVOTRO_Storage.Tables.DataServiceContext
{
  public class RenvotroDataContext : TableServiceContext
  {
    /// <summary>
    /// CreateQuery uses these table names, so changing them points the queries at other tables.
    /// </summary>
    readonly string photoTableName = "localityphotos";
    readonly string localityTableName = "locality";

    public RenvotroDataContext(string baseAddress, StorageCredentials credentials)
      : base(baseAddress, credentials)
    {
      
    }

    public IQueryable<PhotoEntity> Photos
    {
      get
      {
        return CreateQuery<PhotoEntity>(PhotoTableName);
      }
    }

    public IQueryable<LocalityEntity> Localities
    {
      get
      {
        return CreateQuery<LocalityEntity>(LocalityTableName);
      }
    }

    public string PhotoTableName
    {
      get
      {
        return photoTableName;
      }
    }

    public string LocalityTableName
    {
      get
      {
        return localityTableName;
      }
    }

    public static T GetSingleRecord<T>(IQueryable<T> query)
    {
      try
      {
        //Most of the time we just want a single record
        return query.FirstOrDefault();
      }
      catch (DataServiceQueryException dsqex)
      {
        // Returns default(T), which is null for entity classes, when the inner message contains
        // "ResourceNotFound" or "Input" or the response status is 404. Any other query failure is
        // rethrown unchanged.
        if (dsqex.InnerException.Message.Contains("ResourceNotFound") || dsqex.Response.StatusCode == (int)System.Net.HttpStatusCode.NotFound ||
          dsqex.InnerException.Message.Contains("Input"))
        {
          return default(T); //Resource not found. == no error
        }
        throw;
      }
    }

    public static T[] GetMultipleRecords<T>(IQueryable<T> query)
    {
      try
      {
        return query.ToArray();
      }
      catch (DataServiceQueryException dsqex)
      {
        // This follows the same rule as GetSingleRecord, except that the text matched is "Resource
        // not found" with spaces and the fallback is an empty array instead of null.
        if (dsqex.InnerException.Message.Contains("Resource not found") || dsqex.Response.StatusCode == (int)System.Net.HttpStatusCode.NotFound ||
          dsqex.InnerException.Message.Contains("Input"))
        {
          return new T[0]; //Resource not found. == no error
        }
        throw;
      }
    }
  }
}
