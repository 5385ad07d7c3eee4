/*
 * Table entity for a locality, whose factory fills the fields and derives both keys.
 */
using System;
using Microsoft.WindowsAzure.StorageClient;

namespace RENVOTRO_Storage.Tables.Entity
{
  public class LocalityEntity : TableServiceEntity
  {
    string _Name;
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    string _Description;
    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }

    string _Founder;
    public string Founder
    {
      get { return _Founder; }
      set { _Founder = value; }
    }

    string _LocalityStatus;
    public string LocalityStatus
    {
      get { return _LocalityStatus; }
      set { _LocalityStatus = value; }
    }

    string _Position;
    public string Position
    {
      get { return _Position; }
      set { _Position = value; }
    }

    private static void GenerateRowKey(ref LocalityEntity localityEntity)
    {
      // A new GUID on each call makes every created locality a distinct row, even when names are
      // equal.
      localityEntity.RowKey = Guid.NewGuid().ToString();
    }

    private static void GeneratePartitionKey(ref LocalityEntity localityEntity)
    {
      // The partition key is the founder, so all localities created by one founder share a
      // partition. A null founder leaves the partition key null.
      localityEntity.PartitionKey = localityEntity.Founder;
    }

    public static LocalityEntity CreateLocalityEntity(string name, string description, string founder, string localityStatus)
    {
      LocalityEntity localityEntity = new LocalityEntity() { Name = name, Description = description, Founder = founder, LocalityStatus = localityStatus };
      // This must follow the initializer, because the partition key is copied from Founder.
      GeneratePartitionKey(ref localityEntity);
      GenerateRowKey(ref localityEntity);
      return localityEntity;
    }



    /// <summary>
    /// The parameterless constructor lets the table client build entities from stored rows.
    /// </summary>
    public LocalityEntity()
    {
      
    }
  }
}
