/*
 * Names the actions a recalculation can take, each fixed to an integer from 0 to 6.
 */
namespace Gallerio.Zenrinia.DomainModel.Recalculations
{
    /// <summary>
    /// Action of a recalculation.
    /// </summary>
    public enum RecalculationActionType2
    {
        Generate = 0,
        Change = 1,
        Delete = 2,
        Substitute = 3,
        Merge = 4,
        InputTempusForwardAnalysis = 5,
        InputTempusDirectAnalysis = 6
    }
}
