/*
 * Backs a grid of assigned recalculations bound to a parent through Entities and EntitiesChanged.
 * Grid commands and the move buttons act on the grid's selected row. Adds, copies and edits go
 * through the edit dialog and come back through UpdateOrInsertItem. Priority orders the rows:
 * moves swap priorities between neighbours, and each re-sort stores Entities as a new array and
 * reports it to the parent.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Computation.AssignedRecalculations;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Computation.AssignedRecalculations;

public partial class AssignedRecalculationsSimpleGrid
{
	#region Constructor and properties

	/// <summary>
	/// Gives rows created here, whether added or copied, an Id that the Id lookup in
	/// UpdateOrInsertItem can match on.
	/// </summary>
	private readonly TemporaryIdProvider _temporaryIdProvider = new();

	[Parameter]
	public IEnumerable<AssignedRecalculation2> Entities { get; set; } = Enumerable.Empty<AssignedRecalculation2>();

	private IEnumerable<LongValueLabel> Recalculations { get; set; } = Enumerable.Empty<LongValueLabel>();

	[Inject]
	private RecalculationsSharedStateService RecalculationsState { get; set; }

	[Parameter]
	public EventCallback<IEnumerable<AssignedRecalculation2>> EntitiesChanged { get; set; }

	private AssignedRecalculationEditDialog EditDialog { get; set; }

	private AsSimpleGrid<AssignedRecalculation2> Grid { get; set; }

	#endregion

	#region Private methods

	protected override async Task OnInitializedAsync()
	{
		// The recalculations become value/label pairs that GetRecalculation uses to show names;
		// the first sort also pushes the ordered rows to the parent.
		var recalculations = await RecalculationsState.GetEntitiesAsync();
		Recalculations = recalculations.ToValueLabels();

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
				var duplicatedItem = Grid?.SelectedItem;
				if (duplicatedItem != null)
				{
					// The copy gets a fresh temporary Id and the next free priority, so it is
					// inserted as a new row instead of overwriting its source or failing the
					// priority check.
					duplicatedItem = UtilReflection.ShallowCopy(duplicatedItem, false);
					duplicatedItem.Id = _temporaryIdProvider.GetNextId();
					duplicatedItem.Priority = GetNextProposedPriority();
					OpenEditDialog(duplicatedItem);
				}

				break;
			case GridCommandType.Delete:
				DeleteSelectedItem();
				break;
			case GridCommandType.Edit:
				var modifiedItem = Grid?.SelectedItem;
				if (modifiedItem != null)
				{
					// The dialog edits a shallow copy, so cancelling leaves the grid row
					// untouched; confirmed values are copied back onto the row by Id in
					// UpdateOrInsertItem.
					OpenEditDialog(UtilReflection.ShallowCopy(modifiedItem, false));
				}

				break;
		}
	}

	private void HandleButtonMoveDownClicked()
	{
		try
		{
			MoveDownSelectedItem();
		}
		catch
		{
			// ignored
		}
	}

	private void HandleButtonMoveUpClicked()
	{
		try
		{
			MoveUpSelectedItem();
		}
		catch
		{
			// ignored
		}
	}

	/// <summary>
	/// Proposes one above the current highest priority, e.g. rows at 1, 3 and 4 give 5; an empty
	/// grid starts at 1.
	/// </summary>
	private int GetNextProposedPriority()
	{
		if (!Entities.Any())
		{
			return 1;
		}

		return Entities.Max(o => o.Priority) + 1;
	}

	private void MoveUpSelectedItem()
	{
		var selected = Grid?.SelectedItem;

		if (selected == null)
		{
			return;
		}

		// The row above is the one with the largest priority still lower than the selection.
		// Example: priorities 1, 3, 4 with 4 selected picks 3, and the swap leaves the selection
		// at 3 and the other row at 4. The top row has no such neighbour, so nothing moves.
		var aboveItem = Entities
			.OrderByDescending(o => o.Priority)
			.Where(o => o.Priority < selected.Priority)
			.FirstOrDefault();

		if (aboveItem == null)
		{
			return;
		}

		int oldPriority = selected.Priority;
		selected.Priority = aboveItem.Priority;
		aboveItem.Priority = oldPriority;

		SortEntities();
		StateHasChanged();
	}

	private void MoveDownSelectedItem()
	{
		var selected = Grid?.SelectedItem;

		if (selected == null)
		{
			return;
		}

		// Mirror of MoveUpSelectedItem: picks the smallest priority greater than the selection and
		// swaps with it; the bottom row stays put.
		var belowItem = Entities
			.OrderBy(o => o.Priority)
			.Where(o => o.Priority > selected.Priority)
			.FirstOrDefault();

		if (belowItem == null)
		{
			return;
		}

		int oldPriority = selected.Priority;
		selected.Priority = belowItem.Priority;
		belowItem.Priority = oldPriority;

		SortEntities();
		StateHasChanged();
	}

	private static string GetBeginDate(AssignedRecalculation2 entity)
	{
		return UtilDateTime.IsZeroDate(entity.BeginDate) ? string.Empty : entity.BeginDate.ToShortDateString();
	}

	private static string GetPriority(AssignedRecalculation2 entity)
	{
		return entity.Priority.ToString();
	}

	private static string GetCompetenceType(AssignedRecalculation2 entity)
	{
		return UtilAppLocalization.GetEnumLabel(entity.CompetenceType);
	}

	private static string GetPeriodicityType(AssignedRecalculation2 entity)
	{
		return UtilAppLocalization.GetEnumLabel(entity.PeriodicityType);
	}

	private static string GetResultType(AssignedRecalculation2 entity)
	{
		return UtilAppLocalization.GetEnumLabel(entity.ResultType);
	}

	private string GetRecalculation(AssignedRecalculation2 entity)
	{
		// Falls back to an empty string when no loaded recalculation matches, such as before
		// OnInitializedAsync has filled Recalculations.
		return Recalculations.Where(o => o.Value == entity.IdRecalculation).Select(o => o.Label).SingleOrDefault() ?? string.Empty;
	}

	private void DeleteSelectedItem()
	{
		var selected = Grid?.SelectedItem;
		if (selected == null)
		{
			return;
		}

		Grid?.RemoveItem(selected);
		EntitiesChanged.InvokeAsync(Entities);
		StateHasChanged();
	}

	private void UpdateOrInsertItem(AssignedRecalculation2 item)
	{
		// search to see if the item exists

		var entity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

		// If the item does not exist we add it

		if (entity == null)
		{
			// After SortEntities, Entities holds an array, so a list is built to append the row
			// and then assigned back.
			var list = Entities.ToList();
			list.Add(item);
			Entities = list;
		}

		// Otherwise we update the entity values

		else
		{
			UtilReflection.ShallowCopy(item, entity);
		}

		SortEntities();
	}

	private void OpenEditDialog(AssignedRecalculation2 entity)
	{
		if (entity == null)
		{
			// A new row gets a temporary Id and the next proposed priority before the dialog
			// opens.
			entity = new AssignedRecalculation2
			{
				Id = _temporaryIdProvider.GetNextId(),
				Priority = GetNextProposedPriority(),
			};
		}

		// A cancelled dialog changes nothing; otherwise the returned row is inserted or merged,
		// re-sorted and the grid re-rendered.
		EditDialog?.Show(entity, Entities, (dlg, result) =>
		{
			if (dlg == DialogClosedResult.Cancel)
			{
				return;
			}

			UpdateOrInsertItem(result);
			StateHasChanged();
		});
	}

	private void SortEntities()
	{
		// Materialising to an array fixes the priority order once; the parent then receives the
		// new sequence, which is how adds, edits and moves reach it.
		Entities = Entities.OrderBy(o => o.Priority).ToArray();
		EntitiesChanged.InvokeAsync(Entities);
	}

	#endregion
}
