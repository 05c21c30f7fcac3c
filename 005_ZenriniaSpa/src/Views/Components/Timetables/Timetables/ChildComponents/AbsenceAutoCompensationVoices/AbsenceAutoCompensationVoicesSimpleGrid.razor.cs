/*
 * Shows an editable grid of absence auto-compensation voices, bound two-way to the parent through
 * Entities and EntitiesChanged. On initialization it loads base voices from the shared state
 * service as value-label pairs, which turn each row's voice id into a label and format its maximum
 * time. Grid commands open the edit dialog on a copy of the selected row or on a new row. A
 * confirmed dialog merges the result into Entities by id, after which the list is re-sorted by
 * priority and sent to the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AbsenceAutoCompensationVoices
{
  public class AbsenceAutoCompensationVoicesSimpleGrid : ComponentBase
  {
    #region Properties

    [Parameter]
    public IEnumerable<AbsenceAutoCompensationVoice2> Entities { get; set; } = Enumerable.Empty<AbsenceAutoCompensationVoice2>();

    [Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; } = default!;

    private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    [Parameter]
    public EventCallback<IEnumerable<AbsenceAutoCompensationVoice2>> EntitiesChanged { get; set; }

    #endregion
    #region Attributes

    /// <summary>
    /// Decremented before each use, so the first new or copied row gets -1 and the next -2;
    /// distinct ids let UpdateOrInsertItem tell these rows apart.
    /// </summary>
    private int _lastNewItemNegativeId = 0;
    private AbsenceAutoCompensationVoiceEditDialog EditDialog { get; set; } = default!;
    private AsSimpleGrid<AbsenceAutoCompensationVoice2> Grid { get; set; } = default!;

    #endregion
    #region On Initialized

    protected override async Task OnInitializedAsync()
    {
      // Until BaseVoices is filled, GetBaseVoice and GetMaxTime find no match and render empty
      // strings.
      var voices = await BaseVoicesState.GetEntitiesAsync();
      BaseVoices = EntitiesExtensions.ToValueLabels(voices);
      // Also pushes the priority-sorted list to the parent through EntitiesChanged.
      SortEntities();
    }

    #endregion
    #region Render

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      var columns = new[]
      {
        new AsSimpleColumn(DataStrings.AbsenceAutoCompensationVoices_Priority),
        new AsSimpleColumn(DataStrings.AbsenceAutoCompensationVoices_IdVoiceToGenerate),
        new AsSimpleColumn(DataStrings.AbsenceAutoCompensationVoices_MaxTime)
      };

      builder.OpenComponent<AsSimpleGrid<AbsenceAutoCompensationVoice2>>(0);
      builder.AddAttribute(1, "Columns", columns);
      builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
      builder.AddAttribute(3, "Title", DataStrings.AbsenceAutoCompensationVoices);
      builder.AddAttribute(4, "Items", Entities);
      // Changes reported by the grid are stored in Entities only; the parent is not notified here.
      builder.AddAttribute(5, "ItemsChanged",
        EventCallback.Factory.Create<IEnumerable<AbsenceAutoCompensationVoice2>>(this, value => Entities = value));
      builder.AddAttribute(6, "ItemTemplate", (RenderFragment<SimpleGridItemContext<AbsenceAutoCompensationVoice2>>)(context => itemBuilder =>
      {
        // Indexes follow the order of the columns array: priority, voice label, formatted maximum
        // time.
        switch (context.ColumnIndex)
        {
          case 0:
            itemBuilder.AddContent(7, context.Item.Priority);
            break;
          case 1:
            itemBuilder.AddContent(8, GetBaseVoice(context.Item));
            break;
          case 2:
            itemBuilder.AddContent(9, GetMaxTime(context.Item));
            break;
        }
      }));
      // Grid is set only after the first render, which is why command handlers access it
      // null-conditionally.
      builder.AddComponentReferenceCapture(10, value => Grid = (AsSimpleGrid<AbsenceAutoCompensationVoice2>)value);
      builder.CloseComponent();
      builder.AddMarkupContent(11, "\r\n\r\n");
      builder.OpenComponent<AbsenceAutoCompensationVoiceEditDialog>(12);
      builder.AddComponentReferenceCapture(13, value => EditDialog = (AbsenceAutoCompensationVoiceEditDialog)value);
      builder.CloseComponent();
    }

    #endregion
    #region Handle events

    private void HandleGridCommand(GridBaseCommandArgs args)
    {
      switch (args.CommandType)
      {
        //---------- Create Command ---------------------------
        case GridCommandType.Add:

          OpenEditDialog(null);
          break;

        //---------- Duplicate Command ------------------------
        case GridCommandType.Copy:
          if (Grid?.SelectedItem is { } entity)
          {
            // The copy gets a fresh negative id, so confirming the dialog inserts it as a new row
            // instead of overwriting the source row.
            entity = entity.ShallowCopy();
            _lastNewItemNegativeId--;
            entity.Id = _lastNewItemNegativeId;
            OpenEditDialog(entity);
          }
          break;

        //--------- Delete command -----------------------------
        case GridCommandType.Delete:
          DeleteSelectedItem();
          break;

        //--------- Edit command -----------------------------
        case GridCommandType.Edit:

          if (Grid?.SelectedItem is { } entity2)
          {
            // Editing a copy means a cancelled dialog leaves the row untouched; on confirm the
            // copy still has the original id, so UpdateOrInsertItem writes its values onto the
            // existing row.
            OpenEditDialog(entity2.ShallowCopy());
          }
          break;
      }
    }

    private string GetBaseVoice(AbsenceAutoCompensationVoice2 entity)
    {
      var baseVoice = GetSelectedVoice(entity);
      return baseVoice?.Label ?? String.Empty;
    }
    private LongValueLabel? GetSelectedVoice(AbsenceAutoCompensationVoice2 entity)
    {
      // Returns null when no base voice has this id; SingleOrDefault throws if two base voices
      // share the same value.
      return BaseVoices.Where(o => o.Value == entity.IdVoiceToGenerate).SingleOrDefault();
    }

    private string GetMaxTime(AbsenceAutoCompensationVoice2 entity)
    {
      var baseVoice = GetSelectedVoice(entity);
      // Formatting is delegated to the BaseVoice2 kept in the label's Tag; with no match or a Tag
      // of another type the cell is empty.
      var ret = (baseVoice?.Tag as BaseVoice2)?.FormatValue(entity.MaxTime) ?? String.Empty;
      return ret;
    }

    private void DeleteSelectedItem()
    {
      if (Grid?.SelectedItem is not AbsenceAutoCompensationVoice2 selectedItem)
        return;
      Grid?.RemoveItem(selectedItem);
      // The parent notification is started but not awaited.
      EntitiesChanged.InvokeAsync(Entities);
      StateHasChanged();
    }

    private void UpdateOrInsertItem(AbsenceAutoCompensationVoice2 item)
    {
      // SingleOrDefault throws if two rows already share this id.
      var oldItem = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
      if (oldItem == null)
      {
        // New rows go into a fresh list that replaces Entities rather than being added to the
        // parameter's own collection.
        var entities = Entities.ToList();
        entities.Add(item);
        Entities = entities;
      }
      else
      {
        // Copies the edited values into the existing instance, so references held by the grid and
        // parent see the change.
        UtilReflection.ShallowCopy(item, oldItem);
      }
      SortEntities();
    }

    #endregion
    #region Show dialog

    private void OpenEditDialog(AbsenceAutoCompensationVoice2? entity)
    {
      if (entity == null)
      {
        _lastNewItemNegativeId--;
        entity = new AbsenceAutoCompensationVoice2()
        {
          Id = _lastNewItemNegativeId
        };
      }
      EditDialog?.Show(entity, (dlg, result) =>
      {
        // A cancelled dialog discards the edited copy.
        if (dlg == DialogClosedResult.Cancel)
          return;
        UpdateOrInsertItem(result);
        StateHasChanged();
      });
    }

    #endregion
    #region Util

    private void SortEntities()
    {
      // OrderBy is stable, so rows with equal priority keep their current relative order; the
      // result is a new array replacing Entities.
      Entities = Entities.OrderBy(o => o.Priority).ToArray();
      EntitiesChanged.InvokeAsync(Entities);
    }

    #endregion
  }
}
