using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Model.Companies.Dialogs;

/// <summary>
/// Model of the contract type edit dialog, so that a validator can be defined for it. Adapter of ContractType2.
/// </summary>
public class ContractTypeEditDialogModel
{
    public ContractTypeEditDialogModel() : this(new ContractType2())
    {
    }

    public ContractTypeEditDialogModel(ContractType2 contractType)
    {
        ContractType = contractType;
    }

    public ContractType2 ContractType { get; }

    /// <summary>
    /// A zero Id marks a contract type that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => ContractType.Id == 0;
}
