/*
 * Writes and reads a locality's photo rows through the shared table context. AddOrUpdate chooses
 * between insert and update by looking the row up first. Update can write an entity this context
 * never loaded, and the reads filter the Photos set by partition, or by both keys.
 */
using System.Collections.Generic;
using System.Linq;
using RENVOTRO.Data.WindowsAzure.DataContext;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.DataSources;

namespace RENVOTRO.Data.WindowsAzure.DataSources
{
	/// <summary>
	/// Photo rows are partitioned by the locality's row key; a photo's row key is its blob name.
	/// </summary>
	public class LocalityPhotoDataSource : BaseDataSource, ILocalityPhotoDataSource
	{
		public void AddOrUpdate(ILocalityPhoto photoEntity)
		{
			var existing = GetPhotoInfo(photoEntity.RowKey, photoEntity.PartitionKey);
			if(existing == null){
				context.AddObject(context.PhotoTableName, photoEntity);
				context.SaveChangesWithRetries(defaultSaveChangesOptions);
			}else{
				// Drops the loaded copy, so the context holds one object for this row when Update
				// attaches photoEntity.
				context.Detach(existing);
				Update(photoEntity);
			}
		}
		
		public void Update(ILocalityPhoto photoEntity)
		{
			// An entity loaded elsewhere is attached with the wildcard etag "*", so the write goes
			// ahead whatever version is stored.
			if (context.GetEntityDescriptor(photoEntity) == null) context.AttachTo(context.PhotoTableName, photoEntity, "*");
			context.UpdateObject(photoEntity);
			context.SaveChangesWithRetries(defaultSaveChangesOptions);
		}
		
		public IList<ILocalityPhoto> GetPhotoInfo(string localityRowKey)
		{
			var query = (from p in context.Photos where p.PartitionKey == localityRowKey select p);
			return RenvotroDataContext.GetMultipleRecords(query);
		}
		
		public ILocalityPhoto GetPhotoInfo(string blobName, string localityRowKey)
		{
			var query = (from p in context.Photos where p.RowKey == blobName && p.PartitionKey == localityRowKey select p);
			return RenvotroDataContext.GetSingleRecord(query);
		}
	}
}
