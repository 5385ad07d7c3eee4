// Stand-in for the Azure SDK 1.x table client, without HTTP: a table is a folder, a row an XML
// file of the entity's properties, named after its partition and row keys.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Services.Client;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class TableServiceEntity
    {
        public virtual string PartitionKey { get; set; }
        public virtual string RowKey { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class CloudTableClient
    {
        /// <summary>
        /// Makes a table for each IQueryable property of the context type, named after the property.
        /// </summary>
        public static void CreateTablesFromModel(Type serviceContextType, string baseAddress, StorageCredentials credentials)
        {
            foreach (var property in TableServiceContext.TableProperties(serviceContextType))
                Directory.CreateDirectory(Path.Combine(new Uri(baseAddress).LocalPath, property.Name));
        }
    }

    public class TableServiceContext
    {
        private readonly string folder;
        private readonly ConditionalWeakTable<object, string> tables = new ConditionalWeakTable<object, string>();
        private readonly List<Tuple<object, string, bool>> changes = new List<Tuple<object, string, bool>>();

        public TableServiceContext(string baseAddress, StorageCredentials credentials)
        {
            folder = new Uri(baseAddress).LocalPath;
        }

        public bool IgnoreMissingProperties { get; set; }
        public bool IgnoreResourceNotFoundException { get; set; }

        internal static IEnumerable<PropertyInfo> TableProperties(Type contextType)
        {
            return contextType.GetProperties().Where(p => p.PropertyType.IsGenericType
                && p.PropertyType.GetGenericTypeDefinition() == typeof(IQueryable<>));
        }

        private static IEnumerable<PropertyInfo> Columns(Type entityType)
        {
            return entityType.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        /// <summary>
        /// A query over the rows stored when it is enumerated; a table that does not exist has none.
        /// </summary>
        public IQueryable<T> CreateQuery<T>(string entitySetName)
        {
            return Rows<T>(entitySetName).AsQueryable();
        }

        private IEnumerable<T> Rows<T>(string table)
        {
            var tableFolder = Path.Combine(folder, table);
            if (!Directory.Exists(tableFolder))
                yield break;
            foreach (var file in Directory.GetFiles(tableFolder).OrderBy(f => f, StringComparer.Ordinal))
            {
                XElement row;
                try
                {
                    row = XElement.Load(file);
                }
                catch (FileNotFoundException)
                {
                    continue;
                }
                var entity = Activator.CreateInstance<T>();
                foreach (var column in row.Elements())
                {
                    var property = typeof(T).GetProperty(column.Name.LocalName);
                    if (property == null || !property.CanWrite)
                    {
                        if (IgnoreMissingProperties) continue;
                        throw new InvalidOperationException("The type " + typeof(T) + " has no property " + column.Name.LocalName + ".");
                    }
                    property.SetValue(entity, Parse(column.Value, property.PropertyType));
                }
                tables.Remove(entity);
                tables.Add(entity, table);
                yield return entity;
            }
        }

        private static object Parse(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        public void AddObject(string entitySetName, object entity)
        {
            tables.Remove(entity);
            tables.Add(entity, entitySetName);
            changes.Add(Tuple.Create(entity, entitySetName, true));
        }

        /// <summary>
        /// Tracks an entity that this context did not load, as a row of the table named; the etag is not kept.
        /// </summary>
        public void AttachTo(string entitySetName, object entity, string etag)
        {
            if (GetEntityDescriptor(entity) != null)
                throw new InvalidOperationException("The context is already tracking the entity.");
            tables.Add(entity, entitySetName);
        }

        public bool Detach(object entity)
        {
            return tables.Remove(entity);
        }

        /// <summary>
        /// Null when this context does not track the entity; the stand-in has no descriptor class, so a
        /// tracked entity gives its table's name.
        /// </summary>
        public object GetEntityDescriptor(object entity)
        {
            string table;
            return tables.TryGetValue(entity, out table) ? table : null;
        }

        /// <summary>
        /// Takes only an entity that this context tracks: loaded, added or attached.
        /// </summary>
        public void UpdateObject(object entity)
        {
            string table;
            if (!tables.TryGetValue(entity, out table))
                throw new InvalidOperationException("The context is not currently tracking the entity.");
            changes.Add(Tuple.Create(entity, table, false));
        }

        /// <summary>
        /// Inserts the added rows and writes the updated ones: whole with ReplaceOnUpdate, else
        /// merged into the stored row.
        /// </summary>
        public void SaveChangesWithRetries(SaveChangesOptions options)
        {
            var pending = changes.ToList();
            changes.Clear();
            foreach (var change in pending)
            {
                var entity = (TableServiceEntity)change.Item1;
                var tableFolder = Path.Combine(folder, change.Item2);
                if (!Directory.Exists(tableFolder))
                    throw StorageClientException.NotFound("The table '" + change.Item2 + "'");
                var file = Path.Combine(tableFolder, Uri.EscapeDataString(entity.PartitionKey) + " " + Uri.EscapeDataString(entity.RowKey));
                if (change.Item3 && File.Exists(file))
                    throw new StorageClientException(StorageErrorCode.ResourceAlreadyExists, "The row '" + entity.RowKey + "' already exists.");
                if (!change.Item3 && !File.Exists(file))
                    throw StorageClientException.NotFound("The row '" + entity.RowKey + "'");

                var row = !change.Item3 && (options & SaveChangesOptions.ReplaceOnUpdate) == 0 ? XElement.Load(file) : new XElement("row");
                entity.Timestamp = DateTime.UtcNow;
                foreach (var property in Columns(entity.GetType()))
                {
                    var value = property.GetValue(entity);
                    row.SetElementValue(property.Name, value == null ? null : Format(value));
                }
                Store.Write(file, row.Save);
            }
        }
    }
}
