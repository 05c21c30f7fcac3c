/*
 * Holds the week model under edit for the dialog and its validator; IsNewEntity is true when its
 * Id is 0.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;

public class TmcAccessWeekModelEditDialogModel
{
    public TmcAccessWeekModelEditDialogModel(TmcAccessWeekModel tmcAccessWeekModel)
    {
        _tmcAccessWeekModel = tmcAccessWeekModel;
    }

    public TmcAccessWeekModel TmcAccessWeekModel => _tmcAccessWeekModel;

    public bool IsNewEntity => _tmcAccessWeekModel.Id == 0L;

    private readonly TmcAccessWeekModel _tmcAccessWeekModel;
}
