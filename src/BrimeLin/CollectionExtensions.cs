/*
 * Extension check that treats a null collection and one whose Count is zero alike as empty.
 */
using System.Collections;

namespace BrimeLin
{
    public static class CollectionExtensions
    {
        public static bool IsNullOrEmpty(this ICollection collection)
        {
            return (collection == null || collection.Count == 0);
        }
    }
}
