/*
 * Entity for a company's named document rule, holding its rule type, its mode of linking documents
 * to employees and a Pattern that starts empty; ToString and GetEntityDescription both return
 * Name.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Docs;

public class DocumentRule2 : BaseEntity
{
    public DocumentRule2()
    {
        Pattern = string.Empty;
    }

    public long IdCompany { get; set; }
    public string Name { get; set; } = null!;
    public DocumentRuleType RuleType { get; set; }

    public DocumentToEmployeeAssociationMode EmployeeAssociationMode { get; set; }

    public string Pattern { get; set; }


    public override string ToString()
    {
        return Name;
    }

    public override string GetEntityDescription()
    {
        return Name;
    }
}
