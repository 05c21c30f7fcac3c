/*
 * Shows a list of daily time intervals in a grid with begin, end and causal columns, and lets the
 * user add, copy, edit or delete rows through an edit dialog. On initialization it loads the
 * causal options from the injected shared state service and sorts the entities by begin time. Grid
 * commands open the dialog with a new item or a shallow copy of the selected one. On confirm, the
 * item is either appended or copied onto the entity with the same Id. The list is then re-sorted
 * and EntitiesChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DailyTotalTimeIntervals;

public class DailyTotalTimeIntervalsSimpleGrid : ComponentBase
{
	[Parameter]
	public IEnumerable<DailyTotalTimeInterval2> Entities { get; set; } = Enumerable.Empty<DailyTotalTimeInterval2>();
	/// <summary>
	/// Value/label pairs used to turn IdTimeIntervalCausal into a display label; empty until
	/// OnInitializedAsync has loaded them.
	/// </summary>
	private IEnumerable<LongValueLabel> DailyTotalTimeBandCausals { get; set; } = Enumerable.Empty<LongValueLabel>();

	[Inject] private BandCausalsSharedStateService BandCausalsState { get; set; }
	[Parameter] public EventCallback<IEnumerable<DailyTotalTimeInterval2>> EntitiesChanged { get; set; }

	private DailyTotalTimeIntervalEditDialog EditDialog { get; set; }
	private AsSimpleGrid<DailyTotalTimeInterval2> Grid { get; set; }

	/// <summary>
	/// Starts at 0 and is decremented before each use, so the first new or copied item gets -1 and
	/// the next -2, keeping temporary Ids distinct within this component.
	/// </summary>
	private int _lastNewItemNegativeId;

	protected override async Task OnInitializedAsync()
	{
		var causals = await BandCausalsState.GetDailyTimeBandCausals();
		DailyTotalTimeBandCausals = causals.ToValueLabels();

		SortEntities();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		var columns = new[]
		{
			new AsSimpleColumn(DataStrings.DailyTotalTimeIntervals_BeginInterval),
			new AsSimpleColumn(DataStrings.DailyTotalTimeIntervals_EndInterval),
			new AsSimpleColumn(DataStrings.DailyTotalTimeIntervals_IdTimeIntervalCausal)
		};

		// The grid passes each cell's column index; cases 0 to 2 follow the order of the columns
		// array, and any other index renders nothing.
		RenderFragment<SimpleGridItemContext<DailyTotalTimeInterval2>> itemTemplate = context => itemBuilder =>
		{
			switch (context.ColumnIndex)
			{
				case 0:
					itemBuilder.AddContent(7, GetBeginInterval(context.Item));
					break;
				case 1:
					itemBuilder.AddContent(8, GetEndInterval(context.Item));
					break;
				case 2:
					itemBuilder.AddContent(9, GetTimeIntervalCausal(context.Item));
					break;
			}
		};

		builder.OpenComponent<AsSimpleGrid<DailyTotalTimeInterval2>>(0);
		builder.AddAttribute(1, "Columns", columns);
		builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
		builder.AddAttribute(3, "Title", DataStrings.DailyTotalTimeIntervals);
		builder.AddAttribute(4, "Items", Entities);
		// When the grid changes its items, only the local Entities is replaced; EntitiesChanged is
		// not raised here.
		builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<DailyTotalTimeInterval2>>(this,
			new Action<IEnumerable<DailyTotalTimeInterval2>>(value => Entities = value)));
		builder.AddAttribute(6, "ItemTemplate", itemTemplate);
		// Grid and EditDialog are assigned only after the first render, so until then they are
		// null, which is why callers use ?.
		builder.AddComponentReferenceCapture(10, component => Grid = (AsSimpleGrid<DailyTotalTimeInterval2>)component);
		builder.CloseComponent();
		builder.AddMarkupContent(11, "\r\n\r\n");
		builder.OpenComponent<DailyTotalTimeIntervalEditDialog>(12);
		builder.AddComponentReferenceCapture(13, component => EditDialog = (DailyTotalTimeIntervalEditDialog)component);
		builder.CloseComponent();
	}

	private void HandleGridCommand(GridBaseCommandArgs args)
	{
		switch (args.CommandType)
		{
			case GridCommandType.Add:
				OpenEditDialog();
				break;
			case GridCommandType.Copy:
				var item = Grid?.SelectedItem;
				if (item is not null)
				{
					// The copy gets a fresh negative Id, so saving it inserts a new row instead of
					// overwriting the source.
					item = item.ShallowCopy(false);
					_lastNewItemNegativeId -= 1;
					item.Id = _lastNewItemNegativeId;
					OpenEditDialog(item);
				}

				break;
			case GridCommandType.Delete:
				DeleteSelectedItem();
				break;
			case GridCommandType.Edit:
				var itemEdit = Grid?.SelectedItem;
				if (itemEdit is not null)
				{
					// Editing a copy that keeps the original Id means Cancel leaves the row
					// untouched, while Save finds the row by Id and copies values onto it.
					OpenEditDialog(itemEdit.ShallowCopy(false));
				}
				break;
		}
	}

	private static string GetBeginInterval(DailyTotalTimeInterval2 entity)
	{
		return entity.BeginInterval.TimeOfDay.TimeFull();
	}

	private static string GetEndInterval(DailyTotalTimeInterval2 entity)
	{
		return entity.EndInterval.TimeOfDay.TimeFull();
	}

	private string GetTimeIntervalCausal(DailyTotalTimeInterval2 entity)
	{
		// SingleOrDefault throws if two causals share a value; an unknown causal shows an empty
		// string.
		return DailyTotalTimeBandCausals.Where(o => o.Value == entity.IdTimeIntervalCausal)
			.SingleOrDefault()?.Label ?? string.Empty;
	}

	private void DeleteSelectedItem()
	{
		var item = Grid?.SelectedItem;
		if (item is null)
		{
			return;
		}

		Grid?.RemoveItem(item);

		EntitiesChanged.InvokeAsync(Entities);
		StateHasChanged();
	}

	private void UpdateOrInsertItem(DailyTotalTimeInterval2 item)
	{
		// Matching is by Id; more than one entity with the same Id makes SingleOrDefault throw.
		var local = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
		if (local is null)
		{
			var entitiesList = Entities.ToList();
			entitiesList.Add(item);
			Entities = entitiesList;
		}
		else
		{
			// Updating in place keeps the existing instance, so anything still holding it sees the
			// new values.
			UtilReflection.ShallowCopy(item, local, false);
		}

		SortEntities();
	}

	private void OpenEditDialog(DailyTotalTimeInterval2 entity = null)
	{
		if (entity is null)
		{
			_lastNewItemNegativeId -= 1;
			entity = new DailyTotalTimeInterval2()
			{
				Id = _lastNewItemNegativeId
			};
		}

		EditDialog?.Show(entity, (dlg, result) =>
		{
			// Cancel discards the edited copy; nothing is inserted, re-sorted or re-rendered.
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
		// OrderBy is stable, so intervals starting at 08:00 and 08:00 keep their previous relative
		// order, and one at 07:30 moves ahead of both.
		Entities = Entities.OrderBy(o => o.BeginInterval).ToArray();

		// The callback is started without awaiting, so the parent's handling may finish after this
		// method returns.
		EntitiesChanged.InvokeAsync(Entities);
	}
}
