/*
 * Finds XML elements and attributes by local name, ignoring namespaces, and converts their text
 * through As.
 */
using System.Xml.Linq;

namespace GalroVex.Data.Extensions
{
    public static class XElementExtensions
    {
        /// <summary>
        /// Searches every descendant, not only the direct children.
        /// </summary>
        public static IEnumerable<XElement> GetElems(this XElement elem, string key) => elem.Descendants().Where(e => e.Name.LocalName == key);

        public static IEnumerable<XAttribute> GetAttributes(this XElement elem, string key) => elem.Attributes().Where(e => e.Name.LocalName == key);

        public static string? GetValue(this XElement elem, string key) => elem.GetElems(key).FirstOrDefault()?.Value;

        public static T GetValue<T>(this XElement elem, string key) => elem.GetValue(key).As<T>();

        public static T GetAttributeValue<T>(this XElement elem, params string[] path)
        {
            XElement e = elem;
            // Every path entry except the last names an element, and each is searched under the
            // previous match. The last entry names an attribute. If any step is missing, First
            // throws.
            for (int i = 0; i < path.Length - 1; i++)
            {
                e = e.GetElems(path[i]).First();
            }

            return e.GetAttributes(path.Last()).First().Value.As<T>();
        }
    }
}
