namespace Zenrinia.Commons
{
    /// <summary>
    /// Which portal accesses a company gives its employees (Company2.WebMobilePortalAccesses).
    /// </summary>
    public enum WebOrMobilePortalAccessesType
    {
        DoNotEnable = 0
    }
}
