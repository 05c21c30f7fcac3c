/*
 * Holds a company Id together with that company's document categories, indexed by category Id for
 * direct lookup. The dictionary is built once in the constructor and exposed as is.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Spa.Services.Cache;

// ReSharper disable once CheckNamespace
namespace Zenrinia.Spa.State.Docs.Data;

public record DocumentCategoriesStateData
{
    private readonly long _idCompany;

    private readonly Dictionary<long, global::Gallerio.Zenrinia.DomainModel.Docs.DocumentCategory2> _documentCategories;

    public DocumentCategoriesStateData(long idCompany, IEnumerable<global::Gallerio.Zenrinia.DomainModel.Docs.DocumentCategory2> documentCategories)
    {
        _idCompany = idCompany;
        // A null sequence leaves the dictionary null, so DocumentCategories returns null rather
        // than an empty dictionary.
        if (documentCategories != null)
        {
            // ToDictionary throws ArgumentException if two categories share an Id. With Ids 3, 7
            // and 3, building fails on the second 3.
            _documentCategories = documentCategories.ToDictionary((global::Gallerio.Zenrinia.DomainModel.Docs.DocumentCategory2 o) => o.Id, (global::Gallerio.Zenrinia.DomainModel.Docs.DocumentCategory2 o) => o);
        }
    }

    public long IdCompany => _idCompany;

    public Dictionary<long, global::Gallerio.Zenrinia.DomainModel.Docs.DocumentCategory2> DocumentCategories => _documentCategories;
}
