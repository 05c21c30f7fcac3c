namespace Gallerio.Zenrinia.Model
{
    /// <summary>
    /// Entity identified by an id.
    /// </summary>
    public interface IEntity
    {
        long Id { get; set; }

        void SetTag(object data);

        object? GetTag();

        void CopyTo(IEntity target);

        string GetEntityDescription();

        bool IsNew();
    }
}
