/*
 * Wraps one planning rule whose settings live in the Configuration string as serialized XML of a
 * name-to-value dictionary. GetConfiguration and SetConfiguration convert between that text and a
 * single dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Planning;

public class PlanningRule2 : BaseEntity
{
    public string Name { get; set; } = string.Empty;
    public long IdDomain { get; set; }
    public long IdPlanningConfiguration { get; set; }
    public bool Active { get; set; }
    public string Configuration { get; set; } = string.Empty;
    public PlanningRuleType RuleType { get; set; }
    public string CompetencesForInclusion { get; set; }
    public string CompetencesForExclusion { get; set; }

    public PlanningRule2()
    { }

    public Dictionary<string, SimpleValue> GetConfiguration()
    {
        Dictionary<string, SimpleValue>[] res = UtilSimpleSerializer.DictionariesFromXml(Configuration);
        // SingleOrDefault gives null when no dictionary is read, and that null is replaced by an
        // empty dictionary; it throws if the text holds more than one dictionary.
        return res.SingleOrDefault() ?? new Dictionary<string, SimpleValue>();
    }

    public void SetConfiguration(Dictionary<string, SimpleValue> configuration)
    {
        Configuration = UtilSimpleSerializer.DictionariesToXml(new[] { configuration });
    }
}
