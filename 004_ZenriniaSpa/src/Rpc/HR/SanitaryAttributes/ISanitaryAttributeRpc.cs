/*
 * Declares asynchronous list, get, delete and save operations for sanitary attributes. They are
 * listed per companies group, and get and delete take one attribute id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.SanitaryAttributes;

public interface ISanitaryAttributeRpc
{
    Task<IEnumerable<SanitaryAttribute2>> GetSanitaryAttributesAsync(long idCompaniesGroup);
    Task<SanitaryAttribute2> GetSanitaryAttributeAsync(long id);
    Task DeleteSanitaryAttributeAsync(long id);
    Task<SanitaryAttribute2> SaveSanitaryAttributeAsync(SanitaryAttribute2 sanitaryAttribute);
}
