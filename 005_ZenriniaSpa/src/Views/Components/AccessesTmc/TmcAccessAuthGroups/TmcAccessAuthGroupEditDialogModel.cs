/*
 * Holds the form state for the authorization group edit dialog. It wraps the entity being edited
 * and exposes it for binding. It lays out its items as eight fixed drop-down slots and supplies
 * the option lists that the dialog fills in or builds here.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.AccessesTmc;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups;

public class TmcAccessAuthGroupEditDialogModel
{
    #region Campos
    readonly TmcAccessAuthGroup _tmcAccessAuthGroup;
    #endregion
    #region Constructor
    public TmcAccessAuthGroupEditDialogModel() : this(new TmcAccessAuthGroup())
    {
    }
    /// <summary>
    /// Existing items fill the slots in order from index 0, and any slots left over stay as new
    /// empty items. This indexing expects the group to have no more than eight items.
    /// </summary>
    public TmcAccessAuthGroupEditDialogModel(TmcAccessAuthGroup tmcAccessAuthGroup)
    {
        _tmcAccessAuthGroup = tmcAccessAuthGroup;
        // Rellenar con orden especial con hueco en blanco los  dias de la semana que correspondan
        var items = new List<TmcAccessAuthGroupItem>();
        for (var i = 0; i < 8; i++)
        {
            items.Add(new TmcAccessAuthGroupItem());
        }
        if (tmcAccessAuthGroup.Items != null)
        {
            for (var i = 0; i < tmcAccessAuthGroup.Items.Count; i++)
            {
                // The slot holds the same item object as the entity, so drop-down changes update
                // that item in place.
                items[i] = tmcAccessAuthGroup.Items[i];
            }
        }
        Items = items;
        // Rellenar modelo de logicId
        LogicIds = Enumerable.Range(0, 21).Select(o => new ValueLabelItem(o, o.ToString())).ToArray();
    }
    #endregion
    #region Propiedades
    public TmcAccessAuthGroup TmcAccessAuthGroup { get { return _tmcAccessAuthGroup; } }
    /// <summary>
    /// An id of 0 marks an entity that has not been saved yet. That covers both new groups and
    /// copies.
    /// </summary>
    public bool IsNewEntity { get { return _tmcAccessAuthGroup.Id == 0; } }
    public IEnumerable<LongValueLabel> AccessClockingTerminals { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<ValueLabelItem> TmcAccessWeekModels { get; set; } = Enumerable.Empty<ValueLabelItem>();
    public IEnumerable<TmcAccessAuthGroupItem> Items { get; }
    public IEnumerable<ValueLabelItem> LogicIds { get; }
    #endregion
}
