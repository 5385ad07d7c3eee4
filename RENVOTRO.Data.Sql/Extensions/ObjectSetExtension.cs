/*
 * Extension methods that look up one entity of an ObjectSet by key through its ObjectContext,
 * returning null when no entity matches. The EntityKey is named by the context's default container
 * and the entity set name.
 */
using System.Linq;
using System.Data;
using System.Data.Objects;

namespace RENVOTRO.Data.Sql.Extensions
{
    public static class ObjectSetExtension
    {
        public static T Get<T>(this ObjectSet<T> objectSet, object key)
                    where T : class
        {
            object originalItem;
            // Single() throws when the entity type has no key member or more than one, so entities
            // with composite keys must use the EntityKeyMember overload.
            EntityKey ek =
                new EntityKey(objectSet.Context.DefaultContainerName + "." + objectSet.EntitySet.Name,
                    objectSet.EntitySet.ElementType.KeyMembers.Single().Name, key);

            if (objectSet.Context.TryGetObjectByKey(ek, out originalItem))
            {
                return (T)originalItem;
            }

            return null;
        }

        public static T Get<T>(this ObjectSet<T> objectSet, params EntityKeyMember[] keys)
            where T : class
        {
            object originalItem;
            EntityKey ek =
                new EntityKey(objectSet.Context.DefaultContainerName + "." + objectSet.EntitySet.Name, keys);

            if (objectSet.Context.TryGetObjectByKey(ek, out originalItem))
            {
                return (T)originalItem;
            }

            return null;
        }
    }
}
