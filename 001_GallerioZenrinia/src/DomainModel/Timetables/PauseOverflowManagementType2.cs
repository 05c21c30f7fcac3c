namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    /// <summary>
    /// How time beyond a pause is treated.
    /// </summary>
    public enum PauseOverflowManagementType2
    {
        OnlyOverflowNotJustified = 0,
        AllTimeNotJustified = 1,
        OnlyOverflowOverVoice = 2,
        AllTimeOverVoice = 3
    }
}
