/*
 * Holds the optional start and end dates edited in a processing compute dialog. Both start unset.
 */
namespace Zenrinia.Spa.Model.Application.TaskCreationgDialogs;

public class ProcessingComputeDialogModel
{
    public DateTime? FromDate { get; set; } = null;
    public DateTime? ToDate { get; set; } = null;
}
