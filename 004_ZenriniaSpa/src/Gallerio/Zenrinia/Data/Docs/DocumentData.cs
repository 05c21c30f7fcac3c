using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Docs;

namespace Gallerio.Zenrinia.Data.Docs
{
    /// <summary>
    /// A document with its stored file and its assignments, read and saved as one unit.
    /// </summary>
    public class DocumentData
    {
        public Document2 Document { get; set; }

        public Attachment Attachment { get; set; }

        public IEnumerable<DocumentAssigned2> Assignments { get; set; } = new List<DocumentAssigned2>();
    }
}
