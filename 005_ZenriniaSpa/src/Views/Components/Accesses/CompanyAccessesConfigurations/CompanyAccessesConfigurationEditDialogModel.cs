/*
 * Carries the access configuration that the edit dialog binds to. The parameterless constructor
 * supplies an empty entity, so the property is set by either constructor, and init keeps the same
 * instance after construction.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.CompanyAccessesConfigurations;

public class CompanyAccessesConfigurationEditDialogModel
{
    public CompanyAccessesConfigurationEditDialogModel()
    {
        CompanyAccessesConfiguration = new CompanyAccessesConfiguration();
    }

    public CompanyAccessesConfigurationEditDialogModel(CompanyAccessesConfiguration companyAccessesConfiguration)
    {
        CompanyAccessesConfiguration = companyAccessesConfiguration;
    }

    public CompanyAccessesConfiguration CompanyAccessesConfiguration { get; init; }
}
