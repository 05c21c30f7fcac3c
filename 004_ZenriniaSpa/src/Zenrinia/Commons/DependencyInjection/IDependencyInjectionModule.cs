using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Zenrinia.Commons.DependencyInjection;

/// <summary>
/// A functional area that adds its services to the container.
/// </summary>
public interface IDependencyInjectionModule
{
    void ContributeServices(IServiceCollection services, IConfiguration configuration);
}
