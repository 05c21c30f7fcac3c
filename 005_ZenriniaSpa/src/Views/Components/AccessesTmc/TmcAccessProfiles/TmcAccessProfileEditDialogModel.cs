/*
 * Wraps a profile for the edit dialog and exposes a fixed list of 32 item slots. The profile's
 * stored items fill the first slots in order, and the rest are new empty items. The parameterless
 * constructor wraps a new profile, and IsNewEntity is true while Id is 0.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;

public class TmcAccessProfileEditDialogModel
{
    private readonly TmcAccessProfile _tmcAccessProfile;

    public TmcAccessProfileEditDialogModel()
        : this(new TmcAccessProfile())
    {
    }

    public IEnumerable<ValueLabelItem> TmcAccessAuthGroups { get; set; } = Enumerable.Empty<ValueLabelItem>();

    public TmcAccessProfileEditDialogModel(TmcAccessProfile tmcAccessProfile)
    {
        _tmcAccessProfile = tmcAccessProfile;

        List<TmcAccessProfileItem> items = new();
        for (int i = 0; i < 32; i++)
        {
            items.Add(new TmcAccessProfileItem());
        }
        if (tmcAccessProfile.Items != null)
        {
            for (int i = 0; i < tmcAccessProfile.Items.Count; i++)
            {
                // Stored items keep their object identity here, so edits in a slot change the
                // profile's own item. More than 32 stored items would make this index assignment
                // throw.
                items[i] = tmcAccessProfile.Items[i];
            }
        }
        Items = items;
    }

    public TmcAccessProfile TmcAccessProfile => _tmcAccessProfile;

    public bool IsNewEntity => _tmcAccessProfile.Id == 0;

    public IEnumerable<TmcAccessProfileItem> Items { get; }
}
