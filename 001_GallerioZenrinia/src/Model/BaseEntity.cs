/*
 * Base for entities keyed by a numeric Id, adding an unserialized tag, reflective copying and a
 * short description.
 */
using System.Runtime.Serialization;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Model
{
    /// <summary>
    /// Entidad base identificada por id.
    /// </summary>
    [DataContract]
    public class BaseEntity : IEntity
    {
        private object? _tagData;

        [DataMember]
        public long Id { get; set; }

        public void SetTag(object data)
        {
            _tagData = data;
        }

        public object? GetTag()
        {
            return _tagData;
        }

        public void CopyTo(IEntity target)
        {
            // Null values are copied too, so null properties in this entity overwrite the target's
            // values.
            UtilReflection.ShallowCopy(this, target, copyNullValues: true);
        }

        public virtual string GetEntityDescription()
        {
            return string.Empty;
        }

        public bool IsNew()
        {
            return Id == 0;
        }

        public override string ToString()
        {
            // TrimEnd drops the trailing space when the description is empty, so Id 5 renders as
            // [5].
            return string.Format("[{0}] {1}", Id, GetEntityDescription()).TrimEnd();
        }
    }
}
