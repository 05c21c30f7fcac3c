/*
 * Per-company HR settings kept in two text columns, each holding one dictionary written by
 * UtilSimpleSerializer. The Set methods turn enum keys into integer strings and wrap the
 * dictionary in a one-element array, which is the shape the Get methods expect when they call
 * Single on the parsed result. GetDueDatesUrgencySettings also fills in a default for every due
 * date type, so callers get a value for each enum member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
	public class CompanyHRConfiguration : BaseEntity
	{

        /// <summary>
        /// Urgency value used for any due date type that has no stored setting or has a stored
        /// zero.
        /// </summary>
        public const int DEFAULT_DUEDATE_URGENCY = 30;

        public long IdCompany { get; set; }
        public virtual Gallerio.Zenrinia.DomainModel.Companies.Company2 Company { get; set; }

        public string DueDatesUrgencySettings { get; set; }

        public string RequiredAuditingCommentsTargets { get; set; }

        /// <returns>Returns a dictionary where the keys are AuditObjectTypes, and for each key, the values are arrays of 
        /// aspects of the audited entity for which the comment is mandatory</returns>
        public Dictionary<AuditObjectType, string[] > GetRequiredAuditingCommentsTargets( )
        {
            // Empty or whitespace storage means no targets are required, so an empty dictionary is
            // returned without parsing.
            if (string.IsNullOrWhiteSpace(this.RequiredAuditingCommentsTargets))
                return new Dictionary<AuditObjectType, string[]>();

            // Single throws unless the stored text holds exactly one dictionary, as
            // SetRequiredAuditingCommentsTargets writes it.
            var dics = UtilSimpleSerializer.DictionariesFromXml(this.RequiredAuditingCommentsTargets);
            Dictionary<AuditObjectType, string[]> dic = dics.Single( ).ToDictionary( o => (AuditObjectType) int.Parse( o.Key ), 
                o => o.Value.AsStringList(false).ToArray() );

            return dic;
        } /* GetRequiredAuditingCommentsTargets */

        public void SetRequiredAuditingCommentsTargets(Dictionary<AuditObjectType, string[]> data)
        {
            Dictionary<string, SimpleValue> dicSerialized = data.ToDictionary(o => ((int)o.Key).ToString( 
                System.Globalization.CultureInfo.InvariantCulture), o => SimpleValue.FromStringList(o.Value) );

            this.RequiredAuditingCommentsTargets = UtilSimpleSerializer.DictionariesToXml(
                new Dictionary<string, SimpleValue>[] { dicSerialized });
        } /* SetRequiredAuditingCommentsTargets */

        public Dictionary<DueDateTypeForSearch, int> GetDueDatesUrgencySettings()
        {
            Dictionary<DueDateTypeForSearch, int> result;
            if (string.IsNullOrWhiteSpace(this.DueDatesUrgencySettings))
                result = new Dictionary<DueDateTypeForSearch, int>();
            else
            {
                var dics = UtilSimpleSerializer.DictionariesFromXml(this.DueDatesUrgencySettings);
                result = dics.Single( ).ToDictionary( o => (DueDateTypeForSearch) int.Parse( o.Key ), o => o.Value.AsInt( ) );
            }

            // Example: a stored 15 for one type is kept, a stored 0 becomes 30, and a type missing
            // from storage is added with 30; keys that are not enum members stay as parsed.
            foreach (DueDateTypeForSearch t in Enum.GetValues(typeof(DueDateTypeForSearch)))
            {
                if (!result.ContainsKey(t))
                    result.Add(t, DEFAULT_DUEDATE_URGENCY);
                else if (result[t] == 0)
                    result[t] = DEFAULT_DUEDATE_URGENCY;
            }

            return result;
        } /* GetDueDatesUrgencySettings */

        public void SetDueDatesUrgencySettings(Dictionary<DueDateTypeForSearch, int> settings)
        {
            // Storing 0 for a type reads back the same as leaving it out, because
            // GetDueDatesUrgencySettings replaces 0 with the default.
            Dictionary<string, SimpleValue> dicSerialized = settings.ToDictionary( o => ( (int) o.Key ).ToString(), o => new SimpleValue( o.Value ) );

            this.DueDatesUrgencySettings = UtilSimpleSerializer.DictionariesToXml(
                new Dictionary<string, SimpleValue>[] { dicSerialized });
        } /* SetDueDatesUrgencySettings */

        public override string ToString()
        {
             return "[" + this.Id.ToString() + "] ";
        }

    } /* CompanyHRConfiguration */
} /* Gallerio.Zenrinia.DomainModel.HR */
