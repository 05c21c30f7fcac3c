/*
 * Stores a translated text Value under a Key, scoped to a domain.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class Translation2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
