using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ExemptsAutomaticVoices;

/// <summary>
/// Vista para renderizar la lista de voces automáticas exentas como un <see cref="AsSimpleGrid{TItem}"/>.
/// </summary>
public class ExemptsAutomaticVoicesSimpleGrid : ComponentBase
{
    /// <summary>
    /// Guarda el Id más bajo utilizado en las entidades en edición para crear posteriormente las entidades.
    /// </summary>
    private int _lastNewItemNegativeId;

    [Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; } = default!;

    [Parameter]
    public IEnumerable<ExemptsAutomaticVoice2> Entities { get; set; } = Enumerable.Empty<ExemptsAutomaticVoice2>();

    [Parameter]
    public EventCallback<IEnumerable<ExemptsAutomaticVoice2>> EntitiesChanged { get; set; }

    private ExemptsAutomaticVoiceEditDialog EditDialog { get; set; } = default!;

    private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    private AsSimpleGrid<ExemptsAutomaticVoice2> Grid { get; set; } = default!;

    protected override async Task OnInitializedAsync()
    {
        BaseVoices = (await BaseVoicesState.GetEntitiesAsync()).ToValueLabels();

        // Sorting needs BaseVoices to resolve labels, so it must run after they are loaded.
        SortEntities();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var columns = new AsSimpleColumn[]
        {
            new AsSimpleColumn(DataStrings.ExemptsAutomaticVoices_IdVoiceToGenerate),
            new AsSimpleColumn(DataStrings.ExemptsAutomaticVoices_QuantityTime),
            new AsSimpleColumn(DataStrings.ExemptsAutomaticVoices_GenerateOnJustifiedDays),
        };

        builder.OpenComponent<AsSimpleGrid<ExemptsAutomaticVoice2>>(0);
        builder.AddAttribute(1, "Columns", columns);
        builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
        builder.AddAttribute(3, "Title", DataStrings.ExemptsAutomaticVoices);
        builder.AddAttribute(4, "Items", Entities);
        // Keeps Entities in step with removals or changes made inside the grid.
        builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<ExemptsAutomaticVoice2>>(this, value => Entities = value));
        builder.AddAttribute(6, "ItemTemplate", (RenderFragment<SimpleGridItemContext<ExemptsAutomaticVoice2>>)(context => itemBuilder =>
        {
            switch (context.ColumnIndex)
            {
                case 0:
                    itemBuilder.AddContent(7, GetVoiceToGenerate(context.Item));
                    break;

                case 1:
                    itemBuilder.AddContent(8, GetQuantityTime(context.Item));
                    break;

                case 2:
                    itemBuilder.AddContent(9, GetGenerateOnJustifiedDays(context.Item));
                    break;
            }
        }));
        // The grid reference is needed to read SelectedItem and remove items from the toolbar
        // commands.
        builder.AddComponentReferenceCapture(10, value => Grid = (AsSimpleGrid<ExemptsAutomaticVoice2>)value);
        builder.CloseComponent();

        builder.OpenComponent<ExemptsAutomaticVoiceEditDialog>(12);
        builder.AddComponentReferenceCapture(13, value => EditDialog = (ExemptsAutomaticVoiceEditDialog)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Responder a comandos del toolbar de la grid.
    /// </summary>
    /// <param name="args">Argumentos del evento.</param>
    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            // Para un nuevo item, como la entidad especificada sea null creará una nueva entidad en edición en el diálogo.
            // El id utilizado es un número negativo sin duplicados, se decrementa al crear cada nueva entidad.
            // De esta forma se permiten insertar varias entidades nuevas sin guardar y no coinciden las ID de nuevas entidades.
            case GridCommandType.Add:

                OpenEditDialog(entity: null);

                break;

            // Editar un elemento que sea una copia con los datos del original.
            case GridCommandType.Copy:

                var originalClone = Grid?.SelectedItem;

                if (originalClone is not null)
                {
                    var clone = originalClone.ShallowCopy();

                    // The clone receives a fresh negative id so that saving it inserts a new row
                    // rather than updating the original it was copied from.
                    _lastNewItemNegativeId--;
                    clone.Id = _lastNewItemNegativeId;

                    OpenEditDialog(entity: clone);
                }

                break;

            // Borrar el elemento del grid.
            case GridCommandType.Delete:

                DeleteSelectedItem();

                break;

            // Editar un elemento, si es diferente de null lo copia.
            case GridCommandType.Edit:

                var original = Grid?.SelectedItem;

                if (original is not null)
                {
                    // Editing a copy keeps the grid row unchanged if the dialog is cancelled.
                    OpenEditDialog(entity: original.ShallowCopy());
                }

                break;
        }
    }

    /// <summary>
    /// Obtiene la opción seleccionada de tipo de voz para una entidad.
    /// </summary>
    /// <param name="entity">Entidad a obtener la opción seleccionada.</param>
    /// <returns><see langword="null"/> si no existe en las opciones.</returns>
    private LongValueLabel? GetSelectedVoice(ExemptsAutomaticVoice2 entity)
    {
        // SingleOrDefault throws if two options share the same value; returns null when the voice
        // is not among the options.
        return BaseVoices.Where(o => o.Value == entity.IdVoiceToGenerate).SingleOrDefault();
    }

    private string GetVoiceToGenerate(long idVoiceToGenerate)
    {
        return BaseVoices.Where(o => o.Value == idVoiceToGenerate).Select(o => o.Label).SingleOrDefault() ?? string.Empty;
    }

    private string GetVoiceToGenerate(ExemptsAutomaticVoice2 entity)
    {
        var selectedVoice = GetSelectedVoice(entity);

        return selectedVoice?.Label ?? string.Empty;
    }

    private string GetQuantityTime(ExemptsAutomaticVoice2 entity)
    {
        var selectedVoice = GetSelectedVoice(entity);

        if (selectedVoice?.Tag is BaseVoice2 baseVoice)
        {
            // The quantity is formatted by the base voice it belongs to; without a matching
            // BaseVoice2 tag the cell is empty.
            return baseVoice.FormatValue(entity.QuantityTime) ?? string.Empty;
        }

        return string.Empty;
    }

    private static string GetGenerateOnJustifiedDays(ExemptsAutomaticVoice2 entity)
    {
        // Only an explicit false shows "No"; any other value shows "Yes".
        if (entity.GenerateOnJustifiedDays is false)
        {
            return AppStrings.Commons_No;
        }

        return AppStrings.Commons_Yes;
    }

    private void DeleteSelectedItem()
    {
        var item = Grid?.SelectedItem;

        if (item is null)
        {
            return;
        }

        Grid?.RemoveItem(item);
        // The parent is notified with Entities after the grid removed the item, relying on the
        // grid's ItemsChanged having already replaced Entities.
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    private void UpdateOrInsertItem(ExemptsAutomaticVoice2 item)
    {
        // Matching is by Id: new and cloned items carry unique negative ids, so they are appended
        // instead of overwriting an existing row; a duplicate Id would make SingleOrDefault throw.
        var entity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

        if (entity is null)
        {
            var entities = Entities.ToList();

            entities.Add(item);

            Entities = entities;
        }
        else
        {
            UtilReflection.ShallowCopy(item, entity, false);
        }

        SortEntities();
    }

    private void OpenEditDialog(ExemptsAutomaticVoice2? entity)
    {
        if (entity is null)
        {
            // Decremented before use, so the first new item gets -1, the next -2, and clones share
            // the same counter, keeping all unsaved ids distinct.
            _lastNewItemNegativeId--;

            entity = new ExemptsAutomaticVoice2()
            {
                Id = _lastNewItemNegativeId,
            };
        }

        // If the dialog reference has not been captured yet the call is skipped and nothing opens;
        // on cancel the grid is left untouched.
        EditDialog?.Show(entity, (DialogClosedResult dialogResult, ExemptsAutomaticVoice2 result) =>
        {
            if (dialogResult is DialogClosedResult.Cancel)
            {
                return;
            }

            // The dialog works on a shallow copy for edits, so the grid row only changes here,
            // after confirmation, by copying the result back onto the stored entity.
            UpdateOrInsertItem(result);
            StateHasChanged();
        });
    }

    private void SortEntities()
    {
        // Sorting by the voice label, not the id; entries whose voice is not in BaseVoices get an
        // empty label and sort first. The result is materialised as an array and pushed to the
        // parent.
        Entities = Entities.OrderBy(o => GetVoiceToGenerate(o.IdVoiceToGenerate)).ToArray();

        EntitiesChanged.InvokeAsync(Entities);
    }
}
