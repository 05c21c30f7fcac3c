/*
 * Shows a list of assigned week models bound to the parent, keeps it sorted by number, and routes
 * grid commands to the edit dialog. Add and Copy give a new entity a temporary id and the next
 * proposed number, while Edit hands the dialog a shallow copy of the selected row. A saved result
 * is merged back by id, either overwriting the matching row or appending a new one; the list is
 * then re-sorted and EntitiesChanged pushes it to the parent. Labels for access week models are
 * loaded once at initialization and only used for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Accesses.AssignedWeekModels
{
	public partial class AssignedWeekModelsSimpleGrid : ComponentBase
    {
		[Parameter]
        public IEnumerable<AssignedWeekModel2> Entities { get; set; } = Enumerable.Empty<AssignedWeekModel2>();

        [Parameter]
        public EventCallback<IEnumerable<AssignedWeekModel2>> EntitiesChanged { get; set; }

        /// <summary>
        /// Gives each added or copied row its own id, which GetNumbersInUse and UpdateOrInsertItem
        /// rely on to tell rows apart.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();

		[Inject]
		private AccessWeekModelsSharedStateService AccessWeekModelsState { get; set; }

		private IEnumerable<LongValueLabel> AccessWeekModels { get; set; } = Enumerable.Empty<LongValueLabel>();

		private AssignedWeekModelEditDialog EditDialog { get; set; }
		private AsSimpleGrid<AssignedWeekModel2> Grid { get; set; }

		protected override async Task OnInitializedAsync()
		{
			var accessWeekModels = await AccessWeekModelsState.GetEntitiesAsync();
			AccessWeekModels = accessWeekModels.ToValueLabels();

			// Sorting during initialization also pushes the sorted array back to the parent
			// through EntitiesChanged.
			SortEntities();
		}

		private void HandleGridCommand(GridBaseCommandArgs args)
		{
			switch (args.CommandType)
			{
				case GridCommandType.Add:
					OpenEditDialog(nextProposedNumber: GetNextProposedNumber());
					break;
				case GridCommandType.Copy:
					var copiedItem = Grid?.SelectedItem;
					
					if (copiedItem != null)
					{
						// The copy gets a fresh id, so saving it appends a row instead of
						// overwriting the source, and the next proposed number, so it does not
						// repeat the source's number.
						copiedItem = UtilReflection.ShallowCopy(copiedItem, false);
						copiedItem.Id = _temporaryIdProvider.GetNextId();
						copiedItem.Number = GetNextProposedNumber();
						OpenEditDialog(copiedItem);
					}
					break;
				case GridCommandType.Delete:
					DeleteSelectedItem();
					break;
				case GridCommandType.Edit:
					var selectedItem = Grid?.SelectedItem;
					if (selectedItem != null)
					{
						OpenEditDialog(UtilReflection.ShallowCopy(selectedItem, false));
					}
					break;
				default: return;
			}
		}

		private int GetNextProposedNumber()
		{
			// Example: numbers {2, 5, 3} propose 6, and an empty list proposes 1; gaps are never
			// reused.
			return !Entities.Any() ? 1 : Entities.Max(o => o.Number) + 1;
		}

		private IEnumerable<int> GetNumbersInUse(AssignedWeekModel2 entity)
		{
			// The entity itself is excluded by Id, so editing a row that already has number 4 does
			// not report 4 as taken.
			return Entities.Where(o => o.Id != entity.Id).Select(o => o.Number).ToArray();
		}

		private string GetAccessWeekModel(AssignedWeekModel2 entity)
		{
			var row = AccessWeekModels.Where(o => o.Value == entity.IdAccessWeekModel).SingleOrDefault();

			// An id with no matching label shows as an empty string.
			return row?.Label ?? string.Empty;
		}

		private void DeleteSelectedItem()
		{
			var itemToDelete = Grid?.SelectedItem;
			if (itemToDelete == null)
			{
				return;
			}

			Grid?.RemoveItem(itemToDelete);

			EntitiesChanged.InvokeAsync(Entities);
			StateHasChanged();
		}

		private void UpdateOrInsertItem(AssignedWeekModel2 item)
		{
			// Matching is by Id. A known row is overwritten field by field and stays the same
			// object in Entities; an unknown id is appended to a new list.
			var targetItem = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

			if (targetItem == null)
			{
				var items = Entities.ToList();
				items.Add(item);
				Entities = items;
			}
			else
			{
				UtilReflection.ShallowCopy(item, targetItem, false);
			}

			SortEntities();
		}

		private void OpenEditDialog(AssignedWeekModel2 entity = null, int? nextProposedNumber = null)
		{
			if (entity == null)
			{
				entity = new AssignedWeekModel2 { Id = _temporaryIdProvider.GetNextId() };
			}

			if (nextProposedNumber != null)
			{
				entity.Number = nextProposedNumber.Value;
			}

			// While the dialog reference is unset, nothing opens and no callback runs.
			EditDialog?.Show(
				entity,

				GetNumbersInUse(entity),

				(dlg, result) =>
				{
					// A cancelled dialog leaves Entities unchanged; any other result is merged in.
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
			// ToArray materializes the sorted order, so later reads do not re-run the sort.
			// OrderBy is stable, so rows with equal numbers keep their relative order.
			Entities = Entities.OrderBy(o => o.Number).ToArray();
			EntitiesChanged.InvokeAsync(Entities);
		}
	}
}
