/*
 * Implements the module contract but adds nothing, so the service collection it receives stays
 * unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Zenrinia.Commons.DependencyInjection;

namespace Zenrinia.Spa.Module.SubModules;

class ReportingModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
    }
}
