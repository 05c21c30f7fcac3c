/*
 * Carries the documents found for one employee and year; the list starts empty rather than null.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.Data.Docs;

namespace Zenrinia.Spa.Rpc.Docs.Data;

public class GetDocumentsForEmployeeYearResult
{
    public IEnumerable<DocumentSearchResult> Documents { get; set; } = new List<DocumentSearchResult>();
}
