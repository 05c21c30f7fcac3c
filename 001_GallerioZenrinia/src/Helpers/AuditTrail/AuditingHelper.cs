/*
 * Reflects over an entity type to keep only the properties that hold plain values rather than
 * entity references, and maps each one to a localized label. GetPropertiesForType drops any
 * property whose type is an IEntity, or is generic with an IEntity as its first type argument. It
 * caches the resulting array per type in a static dictionary for the life of the process.
 * GetPropertiesDescriptionsForType builds on that list, leaves out Id, and looks up each label in
 * two resource sets before falling back to the key itself.
 */
using System.Reflection;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Helpers.AuditTrail
{
    public static class AuditingHelper
    {
        /// <summary>
        /// Devuelve las propiedades del tipo que no quedarían consetadas por no ser búsquedas por referencias.
        /// Sirve para auditar lo que no está en las tablas de auditación de estructuras.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <returns></returns>
        public static PropertyInfo[] GetPropertiesForType<TEntity>()
        {            
            if (!_typeProperties.ContainsKey(typeof(TEntity)))
            {
                var props = UtilReflection.GetPublicProperties<TEntity>().ToList();

                // Walks a snapshot so that removing from props inside the loop does not disturb
                // the enumeration.
                foreach (var prop in props.ToArray())
                {
                    if (prop.PropertyType.IsGenericType)                    
                    {
                        // Only the first generic argument is tested, so a collection of entities
                        // is dropped here.
                        Type genericType = prop.PropertyType.GetGenericArguments()[0];
                        if (typeof(IEntity).IsAssignableFrom(genericType)) {
                            props.Remove(prop);
                            continue;
                        }
                    }
                    

                    if (typeof(IEntity).IsAssignableFrom(prop.PropertyType))
                    {
                        props.Remove(prop);
                    }
                }

                _typeProperties.Add(typeof(TEntity), props.ToArray());
            }
            return _typeProperties[typeof(TEntity)];
        }

        public static Dictionary<string, string> GetPropertiesDescriptionsForType<TEntity>()
        {
            Dictionary<string,string> result = GetPropertiesForType<TEntity>().Where(o=>o.Name !="Id").ToDictionary(o => o.Name, o => string.Empty);

            // TrimEnd removes every trailing '2'. For a type named Company2, the keys tried are
            // Companys_Name in DataStrings, then Company_Name in ApplicationStrings, and finally
            // the literal Company_Name.
            string cleanEntityName = typeof(TEntity).Name.TrimEnd('2');
            string cleanEntityNameResource = cleanEntityName + "s";


            foreach (var item in result.ToArray())
            {
                string cleanResourceId2 = cleanEntityNameResource + "_" + item.Key;

                string? prop = Data.DataStrings.ResourceManager.GetString(cleanResourceId2, System.Globalization.CultureInfo.CurrentCulture);
                if (string.IsNullOrEmpty(prop))
                {
                    string cleanResourceId = cleanEntityName + "_" + item.Key;                    
                    prop = ApplicationStrings.ResourceManager.GetString(cleanResourceId, System.Globalization.CultureInfo.CurrentCulture);
                    
                    // An empty string from the second lookup is kept; only a missing one falls
                    // back to the key.
                    if(prop == null)
                    {
                        prop = cleanResourceId;
                    }
                }

                result[item.Key] = prop;
            }

            return result;
        }

        private static readonly Dictionary<Type,PropertyInfo[]> _typeProperties = [];
    }
}
