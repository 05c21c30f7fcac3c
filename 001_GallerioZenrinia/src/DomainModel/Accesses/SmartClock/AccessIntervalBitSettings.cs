/*
 * Bit flags combined with bitwise OR; for example Pin together with Finger stores 9.
 */
namespace Gallerio.Zenrinia.DomainModel.Accesses.SmartClock
{
    [Flags]
    public enum AccessIntervalBitSettings
    {
        Pin = 1,
        PinOnly = 2,
        Head = 4,
        Finger = 8,
        AntEn = 16,
        Mode = 32,
        TouEn = 64,
        MemEn = 128,
        CntEn = 256,
        Rel1On = 512,
        Rel2On = 1024,
    }
}
