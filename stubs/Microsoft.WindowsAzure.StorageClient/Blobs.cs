// Stand-in for the Azure SDK 1.x blob client: a container is a folder, a blob a file in it. An
// address "container/a/b" names the blob "a/b" in the container named by its first segment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.WindowsAzure.StorageClient
{
    public interface IListBlobItem
    {
        Uri Uri { get; }
    }

    public enum BlobContainerPublicAccessType
    {
        Off,
        Container,
        Blob
    }

    public class BlobContainerPermissions
    {
        public BlobContainerPublicAccessType PublicAccess { get; set; }
    }

    public class CloudBlobClient
    {
        private readonly Uri baseUri;

        public CloudBlobClient(Uri baseUri)
        {
            this.baseUri = baseUri;
        }

        /// <summary>
        /// Takes an address relative to the endpoint, or a blob's absolute Uri.
        /// </summary>
        public CloudBlob GetBlobReference(string blobAddress)
        {
            if (blobAddress.StartsWith(baseUri.AbsoluteUri))
                blobAddress = Uri.UnescapeDataString(blobAddress.Substring(baseUri.AbsoluteUri.Length));
            return new CloudBlob(this, blobAddress.Trim('/'));
        }

        public CloudBlobContainer GetContainerReference(string containerAddress)
        {
            return new CloudBlobContainer(this, containerAddress.Trim('/'));
        }

        public CloudBlobDirectory GetBlobDirectoryReference(string relativeAddress)
        {
            return new CloudBlobDirectory(this, relativeAddress.Trim('/'));
        }

        internal Uri UriOf(string address)
        {
            return new Uri(baseUri, address);
        }

        internal string PathOf(string address)
        {
            return Path.Combine(baseUri.LocalPath, address);
        }

        /// <summary>
        /// The folder of the container that the address starts with.
        /// </summary>
        internal string ContainerPathOf(string address)
        {
            return PathOf(address.Split('/')[0]);
        }

        /// <summary>
        /// Throws ResourceNotFound unless the container that the address starts with exists.
        /// </summary>
        internal void CheckContainer(string address)
        {
            if (!Directory.Exists(ContainerPathOf(address)))
                throw StorageClientException.NotFound("The container '" + address.Split('/')[0] + "'");
        }
    }

    /// <summary>
    /// A container, blob or directory: its address relative to the client's endpoint.
    /// </summary>
    public abstract class BlobAddress
    {
        internal readonly CloudBlobClient client;
        internal readonly string address;

        internal BlobAddress(CloudBlobClient client, string address)
        {
            this.client = client;
            this.address = address;
        }
    }

    public class CloudBlobContainer : BlobAddress
    {
        internal CloudBlobContainer(CloudBlobClient client, string address) : base(client, address)
        {
        }

        private string PermissionsFile
        {
            get { return client.ContainerPathOf(address) + ".permissions"; }
        }

        public CloudBlockBlob GetBlockBlobReference(string blobAddress)
        {
            return new CloudBlockBlob(client, address + "/" + blobAddress.Trim('/'));
        }

        public bool CreateIfNotExist()
        {
            var folder = client.ContainerPathOf(address);
            if (Directory.Exists(folder))
                return false;
            Directory.CreateDirectory(folder);
            return true;
        }

        public void FetchAttributes()
        {
            client.CheckContainer(address);
        }

        public BlobContainerPermissions GetPermissions()
        {
            client.CheckContainer(address);
            var permissions = new BlobContainerPermissions();
            if (File.Exists(PermissionsFile))
                permissions.PublicAccess = (BlobContainerPublicAccessType)Enum.Parse(typeof(BlobContainerPublicAccessType), File.ReadAllText(PermissionsFile));
            return permissions;
        }

        /// <summary>
        /// This stub only records the access level in a file for GetPermissions to read back, and
        /// no blob read here checks it. The Azure blob service, by contrast, allows anonymous reads
        /// only when the container's public access permits them.
        /// </summary>
        public void SetPermissions(BlobContainerPermissions permissions)
        {
            client.CheckContainer(address);
            File.WriteAllText(PermissionsFile, permissions.PublicAccess.ToString());
        }
    }

    public class CloudBlob : BlobAddress, IListBlobItem
    {
        internal CloudBlob(CloudBlobClient client, string address) : base(client, address)
        {
        }

        public Uri Uri
        {
            get { return client.UriOf(address); }
        }

        private string FilePath
        {
            get { return client.PathOf(address); }
        }

        public void FetchAttributes()
        {
            client.CheckContainer(address);
            if (!File.Exists(FilePath))
                throw StorageClientException.NotFound("The blob '" + address + "'");
        }

        public void UploadFromStream(Stream source)
        {
            client.CheckContainer(address);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            Store.Write(FilePath, source.CopyTo);
        }

        public void DownloadToStream(Stream target)
        {
            FetchAttributes();
            using (var stream = File.OpenRead(FilePath))
                stream.CopyTo(target);
        }

        public bool DeleteIfExists()
        {
            if (!File.Exists(FilePath))
                return false;
            File.Delete(FilePath);
            return true;
        }
    }

    public class CloudBlockBlob : CloudBlob
    {
        internal CloudBlockBlob(CloudBlobClient client, string address) : base(client, address)
        {
        }
    }

    public class CloudBlobDirectory : BlobAddress, IListBlobItem
    {
        internal CloudBlobDirectory(CloudBlobClient client, string address) : base(client, address)
        {
        }

        public Uri Uri
        {
            get { return client.UriOf(address + "/"); }
        }

        /// <summary>
        /// Lists the directory's sub-directories and blobs, one level deep.
        /// </summary>
        public IEnumerable<IListBlobItem> ListBlobs()
        {
            client.CheckContainer(address);
            var folder = client.PathOf(address);
            if (!Directory.Exists(folder))
                return new IListBlobItem[0];
            return Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal)
                .Select(d => (IListBlobItem)new CloudBlobDirectory(client, address + "/" + Path.GetFileName(d)))
                .Concat(Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new CloudBlockBlob(client, address + "/" + Path.GetFileName(f))))
                .ToList();
        }
    }
}
