/*
 * Declares asynchronous list, get, delete and save operations for document rules. Rules are listed
 * per company, and get and delete take a rule id.
 */
using Gallerio.Zenrinia.DomainModel.Docs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Docs.DocumentRules;

public interface IDocumentRuleRpc
{
    Task<IEnumerable<DocumentRule2>> GetDocumentRulesAsync(long idCompany);
    Task<DocumentRule2> GetDocumentRuleAsync(long id);
    Task DeleteDocumentRuleAsync(long id);
    Task<DocumentRule2> SaveDocumentRuleAsync(DocumentRule2 entity);
}
