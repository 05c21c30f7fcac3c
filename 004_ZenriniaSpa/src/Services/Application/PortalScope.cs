/*
 * Two portal scopes, domain-wide or per company; DomainPortal is the default value.
 */
namespace Zenrinia.Spa.Services.Application;

public enum PortalScope {
    DomainPortal,

    CompanyPortal
}
