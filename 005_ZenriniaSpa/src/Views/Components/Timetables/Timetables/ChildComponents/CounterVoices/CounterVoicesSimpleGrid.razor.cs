/*
 * Keeps an editable list of counter voices for a grid, sorted by begin time, and reports each
 * change to the parent through EntitiesChanged. Grid commands open the edit dialog on a shallow
 * copy or on a new item. On confirm, the result is merged back by Id or appended, then re-sorted.
 * Base voices are loaded once at startup to turn IdVoiceToGenerate into a label.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using UtilFormat = Zenrinia.Commons.Util.UtilFormat;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.CounterVoices;

public partial class CounterVoicesSimpleGrid
{
    /// <summary>
    /// Decremented before each new or copied item is created, so these items get Ids -1, -2 and so
    /// on, distinct from each other and from positive Ids.
    /// </summary>
    private int _lastNewItemNegativeId;

    [Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;

    [Parameter]
    public EventCallback<IEnumerable<CounterVoice2>> EntitiesChanged { get; set; }

    [Parameter]
    public IEnumerable<CounterVoice2> Entities { get; set; } = Enumerable.Empty<CounterVoice2>();

    private CounterVoiceEditDialog EditDialog { get; set; } = null!;

    private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    private AsSimpleGrid<CounterVoice2> Grid { get; set; } = null!;

    protected override async Task OnInitializedAsync()
    {
        var baseVoices = await BaseVoicesState.GetEntitiesAsync();
        BaseVoices = baseVoices.ToValueLabels(false);
        // Sorting here also pushes the initial ordered list to the parent.
        SortEntities();
    }

    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;

            case GridCommandType.Copy:
                CounterVoice2? entityToDuplicate = Grid?.SelectedItem;
                if (entityToDuplicate != null)
                {
                    entityToDuplicate = entityToDuplicate.ShallowCopy();
                    // The copy needs its own negative Id so that UpdateOrInsertItem appends it
                    // instead of overwriting the original.
                    _lastNewItemNegativeId--;
                    entityToDuplicate.Id = _lastNewItemNegativeId;
                    OpenEditDialog(entityToDuplicate);
                }
                break;

            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;

            case GridCommandType.Edit:
                CounterVoice2? entityToEdit = Grid?.SelectedItem;
                if (entityToEdit != null)
                {
                    // Editing a copy leaves the grid row untouched if the dialog is cancelled.
                    OpenEditDialog(entityToEdit.ShallowCopy());
                }
                break;
        }
    }

    private static string GetBeginTime(CounterVoice2 entity)
    {
        if (!entity.BeginTime.HasValue)
        {
            return string.Empty;
        }

        return UtilFormat.TimeFull(entity.BeginTime.Value.TimeOfDay);
    }

    private static string GetEndTime(CounterVoice2 entity)
    {
        if (!entity.EndTime.HasValue)
        {
            return string.Empty;
        }

        return UtilFormat.TimeFull(entity.EndTime.Value.TimeOfDay);
    }

    public static string GetCounterVoiceType(CounterVoice2 entity)
    {
        return entity.CounterVoiceType.GetEnumLabel();
    }

    public string GetVoiceToGenerate(CounterVoice2 entity)
    {
        // No match yields an empty string; SingleOrDefault throws if two base voices share the
        // same value.
        return BaseVoices.Where(o => o.Value == entity.IdVoiceToGenerate).Select(o => o.Label).SingleOrDefault() ?? string.Empty;
    }

    private void DeleteSelectedItem()
    {
        var selectedItem = Grid?.SelectedItem;

        if (selectedItem == null) return;

        Grid?.RemoveItem(selectedItem);

        EntitiesChanged.InvokeAsync(Entities);

        StateHasChanged();
    }

    private void UpdateOrInsertItem(CounterVoice2 item)
    {
        // Items are matched by Id. An existing item is updated in place, so references the grid
        // already holds see the new values.
        var existingItem = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

        if (existingItem == null)
        {
            var entities = Entities.ToList();
            entities.Add(item);
            Entities = entities;
        }
        else
        {
            UtilReflection.ShallowCopy(item, existingItem);
        }
        SortEntities();
    }

    private void OpenEditDialog(CounterVoice2? entity)
    {
        if (entity == null)
        {
            _lastNewItemNegativeId--;
            entity = new CounterVoice2
            {
                Id = _lastNewItemNegativeId
            };
        }

        EditDialog?.Show(entity, (dlg, result) =>
        {
            // On cancel, the edited copy is dropped and nothing changes.
            if (dlg == DialogClosedResult.Cancel) return;
            UpdateOrInsertItem(result);
            StateHasChanged();
        });
    }

    private void SortEntities()
    {
        // Items without a BeginTime sort first, because null orders before any value. ToArray
        // fixes the order so later enumerations do not re-sort.
        Entities = Entities.OrderBy(o => o.BeginTime)
            .ToArray();
        // Because every insert and update ends here, each one also raises EntitiesChanged.
        EntitiesChanged.InvokeAsync(Entities);
    }
}
