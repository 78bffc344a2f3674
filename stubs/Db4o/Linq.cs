// Stand-in for db4o's Db4objects.Db4o.Linq: LINQ over the objects of a container.
using System.Collections.Generic;

namespace Db4objects.Db4o.Linq
{
    public static class ObjectContainerExtensions
    {
        /// <summary>
        /// The stored objects of type T as a list taken now, so the caller may delete while
        /// going through it.
        /// </summary>
        public static IEnumerable<T> Cast<T>(this IObjectContainer container)
        {
            return container.Query<T>();
        }
    }
}
