/*
 * Category for employee events, scoped to a domain and a companies group, that keeps authorization
 * levels keyed by long identifiers as one serialized XML dictionary in UsersAuthorizations.
 * SerializeUsersAuthorizations writes keys as invariant integer strings and enum values as ints,
 * and DeserializeUserAuthorizations reverses that, so an entry 42 mapped to authorization value 2
 * round-trips through the key 42 and the value 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Category of the events that may happen to employees.
    /// </summary>
    public class EmployeeEventsCategory2: BaseEntity
    {
        public EmployeeEventsCategory2()
            : base ()
        {
            this.Name = string.Empty;
        }

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        public string Name { get; set; }

        public bool OnlyAuthorizedUsers { get; set; }
        public string UsersAuthorizations { get; set; }

        /// <summary>
        /// Reads only the first dictionary in the stored XML and ignores any further ones; each key
        /// is parsed as a long and each value is cast from an int.
        /// </summary>
        public Dictionary<long, AuthorizationType2> DeserializeUserAuthorizations()
        {
            // Null or whitespace storage, including the null written for an empty dictionary,
            // reads back as an empty dictionary.
            if (string.IsNullOrWhiteSpace(this.UsersAuthorizations))
                return new Dictionary<long, AuthorizationType2>();

            // Deserialize.
            Dictionary<string, SimpleValue> dicValues = UtilSimpleSerializer.DictionariesFromXml(this.UsersAuthorizations).First();

            // Convert to return dictionary.
            Dictionary<long, AuthorizationType2> dic =
                dicValues.ToDictionary(o => long.Parse(o.Key), o => (AuthorizationType2) o.Value.AsInt());

            return dic;
        }

        public void SerializeUsersAuthorizations( Dictionary<long, AuthorizationType2> dic )
        {
            // Null and empty input both clear the column instead of writing an empty XML document.
            if (dic == null || dic.Count == 0)
            {
                this.UsersAuthorizations = null;
                return;
            }

            // Dictionary with the values to serialize.
            Dictionary<string, object> dicSerializable = dic.ToDictionary(
                o => o.Key.ToString(System.Globalization.CultureInfo.InvariantCulture), o => (object)(int)o.Value);

            // Serialization.
            this.UsersAuthorizations =
                UtilSimpleSerializer.DictionariesToXml(new Dictionary<string, object>[] { dicSerializable });
        }

        public override string GetEntityDescription()
        {
            return this.Name;
        }

    } /* EmployeeEventsCategory */

} /* Gallerio.Zenrinia.DomainModel.HR */
