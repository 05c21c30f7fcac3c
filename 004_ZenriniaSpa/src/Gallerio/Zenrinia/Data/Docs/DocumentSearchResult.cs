using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Docs;

namespace Gallerio.Zenrinia.Data.Docs
{
    /// <summary>
    /// One document found by a search, with its stored file and its assignments.
    /// </summary>
    public class DocumentSearchResult
    {
        public Document2 Document { get; set; }

        public Attachment Attachment { get; set; }

        public IEnumerable<DocumentAssigned2> DocumentsAssigned { get; set; } = new List<DocumentAssigned2>();
    }
}
