using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;

public class TmcAccessProfilesComponentViewModel : BaseSharedStateGridViewModel<TmcAccessProfileDataView, TmcAccessProfile>
{
    public TmcAccessProfilesComponentViewModel(IAppCommonsService appCommonsService, TmcAccessProfilesSharedStateService tmcAccessProfilesState) : base(appCommonsService, tmcAccessProfilesState)
    {
    }
    /// <summary>
    /// Returns a copy of the profile with its items reattached and all item ids reset to zero.
    /// </summary>
    public TmcAccessProfile GetAccessProfileAsCopy(long id)
    {
        var clone = GetItemAsCopy(id);
        var dataView = GetEntityView(id);
        // Se agregan los items de la agrupacion del HC de origen
        clone.Items = dataView.Items.Select(o => UtilReflection.ShallowCopy(o, false)).ToList();
        // Se ajustan los 'ids' de todos los items
        foreach (var item in clone.Items)
        {
            // Zeroed ids mark every copied item as new, so saving the clone inserts fresh items
            // instead of updating the source profile's items.
            item.Id = 0;
            item.IdTmcAccessProfile = 0;
        }

        return clone;
    }
    public TmcAccessProfile GetAccessProfileForEdit(long id)
    {
        var model = GetItemForEdit(id);
        var dataView = GetEntityView(id);
        // Se agregan los items de la agrupacion del HC de origen
        model.Items = dataView.Items.Select(o => UtilReflection.ShallowCopy(o, false)).ToList();
        return model;
    }
}
