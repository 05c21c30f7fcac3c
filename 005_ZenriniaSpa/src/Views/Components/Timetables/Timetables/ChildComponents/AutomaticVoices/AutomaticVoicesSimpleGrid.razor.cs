/*
 * Shows the automatic voices of a timetable in a simple grid and reports changes to the parent
 * through EntitiesChanged. Add, copy and edit commands all go through OpenEditDialog. It opens the
 * edit dialog on an entity and, unless the dialog is cancelled, merges the result by Id with
 * UpdateOrInsertItem. New and copied rows get decreasing negative Ids from a counter. Voice names
 * and formatted quantities are looked up in the base-voice labels loaded at initialization.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AutomaticVoices
{
	public partial class AutomaticVoicesSimpleGrid
	{
		#region Fields

		/// <summary>
		/// Starts at 0 and is decremented before each use, so new rows get -1, -2, -3 and so on for
		/// the component's lifetime.
		/// </summary>
		private int _lastNewItemNegativeId;

		#endregion

		#region Properties

		[Inject]
		private BaseVoicesSharedStateService BaseVoicesState { get; set; }

		[Parameter]
		public EventCallback<IEnumerable<AutomaticVoice2>> EntitiesChanged { get; set; }

		[Parameter]
		public IEnumerable<AutomaticVoice2> Entities { get; set; } = Enumerable.Empty<AutomaticVoice2>();

		private AutomaticVoiceEditDialog EditDialog { get; set; }

		private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

		private AsSimpleGrid<AutomaticVoice2> Grid { get; set; }

		#endregion

		#region Other

		protected override async Task OnInitializedAsync()
		{
			var baseVoices = await BaseVoicesState.GetEntitiesAsync();
			BaseVoices = baseVoices.ToValueLabels();
			SortEntities();
		}

		private void HandleGridCommand(GridBaseCommandArgs args)
		{
			switch (args.CommandType)
			{
				case GridCommandType.Add:
				{
					OpenEditDialog(null);
					break;
				}

				case GridCommandType.Copy:
				{
					var entity = Grid?.SelectedItem;

					if (entity == null)
					{
						return;
					}

					// The copy gets its own negative Id below, so saving it appends a new row
					// instead of overwriting the source row.
					entity = entity.ShallowCopy();

					_lastNewItemNegativeId--;
					entity.Id = _lastNewItemNegativeId;

					OpenEditDialog(entity);
					break;
				}

				case GridCommandType.Delete:
				{
					DeleteSelectedItem();
					break;
				}

				case GridCommandType.Edit:
				{
					// Editing a shallow copy leaves the grid row untouched if the dialog is
					// cancelled; a saved copy is merged back by its matching Id.
					var entity = Grid?.SelectedItem?.ShallowCopy();

					if (entity == null)
					{
						return;
					}

					OpenEditDialog(entity);
					break;
				}
			}
		}

		private static string GetBeginTime(AutomaticVoice2 entity)
		{
			return entity.BeginTime.TimeOfDay.TimeFull();
		}

		private static string GetEndTime(AutomaticVoice2 entity)
		{
			return entity.EndTime.TimeOfDay.TimeFull();
		}

		private LongValueLabel GetSelectedVoice(AutomaticVoice2 entity)
		{
			// SingleOrDefault yields null when no base voice matches and throws if two labels
			// share the Id.
			return BaseVoices.Where(o => o.Value == entity.IdVoiceToGenerate).SingleOrDefault();
		}

		private string GetVoiceToGenerate(AutomaticVoice2 entity)
		{
			return GetSelectedVoice(entity)?.Label ?? string.Empty;
		}

		private string GetQuantityTime(AutomaticVoice2 entity)
		{
			// The quantity format comes from the BaseVoice2 carried in the label's Tag; without
			// one the cell is empty.
			var voice = GetSelectedVoice(entity)?.Tag as Gallerio.Zenrinia.DomainModel.Attendance.BaseVoice2;
			return voice?.FormatValue(entity.QuantityTime) ?? string.Empty;
		}

		private void DeleteSelectedItem()
		{
			var entity = Grid?.SelectedItem;

			if (entity == null)
			{
				return;
			}

			Grid?.RemoveItem(entity);

			// The parent receives the current Entities after the grid has removed the row.
			EntitiesChanged.InvokeAsync(Entities);
			StateHasChanged();
		}

		private void UpdateOrInsertItem(AutomaticVoice2 item)
		{
			// Matching by Id decides the case: an Id not yet in the list, such as a fresh -1, is
			// appended to a new list. An existing Id has its row passed to
			// UtilReflection.ShallowCopy along with the edited item, instead of being replaced.
			var local = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

			if (local == null)
			{
				var newEntities = Entities.ToList();
				newEntities.Add(item);

				Entities = newEntities;
			}
			else
			{
				UtilReflection.ShallowCopy(item, local);
			}

			SortEntities();
		}

		private void OpenEditDialog(AutomaticVoice2 entity)
		{
			if (entity == null)
			{
				_lastNewItemNegativeId--;
				entity = new AutomaticVoice2 { Id = _lastNewItemNegativeId };
			}

			EditDialog?.Show(entity, (dlg, result) =>
			{
				// Cancel discards the edited entity; any other result is merged and the grid
				// re-rendered.
				if (dlg == Dialogs.DialogClosedResult.Cancel)
				{
					return;
				}

				UpdateOrInsertItem(result);
				StateHasChanged();
			});
		}

		private void SortEntities()
		{
			// Materializes Entities into an array and pushes it to the parent, so each insert or
			// update reaches the binding.
			Entities = Entities.ToArray();
			EntitiesChanged.InvokeAsync(Entities);
		}

		#endregion
	}
}
