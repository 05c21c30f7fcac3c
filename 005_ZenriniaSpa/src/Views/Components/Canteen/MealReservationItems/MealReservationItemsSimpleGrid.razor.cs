/*
 * Displays meal reservation items in a simple grid with category and voice columns, resolving both
 * names from the shared meal category and voice state loaded at initialization. Add, copy and edit
 * commands open the embedded MealReservationItemEditDialog. A saved item is matched by Id,
 * inserted or updated in Entities, and then the list is re-sorted by category and voice name and
 * reported through EntitiesChanged. Delete removes the grid's selected row and reports the list.
 * New and copied items get Ids from a per-component TemporaryIdProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Canteen.MealReservationItems
{
    public class MealReservationItemsSimpleGrid : ComponentBase
    {
        #region Parameters

        [Parameter]
        public IEnumerable<MealReservationItem2> Entities { get; set; } = Enumerable.Empty<MealReservationItem2>();

        /// <summary>
        /// Called after sorting, inserting or deleting with the current list, so the parent can
        /// keep its copy in step.
        /// </summary>
        [Parameter]
        public Action<IEnumerable<MealReservationItem2>> EntitiesChanged { get; set; }

        #endregion

        #region Properties

        private IEnumerable<MealCategory2> MealCategories { get; set; } = Enumerable.Empty<MealCategory2>();
        private IEnumerable<MealVoice2> MealVoices { get; set; } = Enumerable.Empty<MealVoice2>();

        #endregion

        #region Injections

        [Inject]
        private MealCategoriesSharedStateService MealCategorySharedState { get; set; }
        [Inject]
        private MealVoicesSharedStateService MealVoiceSharedState { get; set; }
        #endregion
        #region Own components

        public MealReservationItemEditDialog EditDialog { get; set; }
        public AsSimpleGrid<MealReservationItem2> Grid { get; set; }

        #endregion

        /// <summary>
        /// Supplies Ids for items created here, shared by add and copy, so new rows get Ids from
        /// one sequence for this component instance.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();

        protected override async Task OnInitializedAsync()
        {
            // The names used for display and sorting depend on these lists, so they are loaded
            // before the initial sort; until then, cells show empty strings.
            MealCategories = await MealCategorySharedState.GetEntitiesAsync();
            MealVoices = await MealVoiceSharedState.GetEntitiesAsync();
            SortEntities();
        }

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var columns = new[]
            {
                new AsSimpleColumn(DataStrings.MealCategory),
                new AsSimpleColumn(DataStrings.MealVoice)
            };

            builder.OpenComponent<AsSimpleGrid<MealReservationItem2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "ShowDuplicateRowCommand", false);
            builder.AddAttribute(3, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(4, "Title", DataStrings.MealReservations);
            builder.AddAttribute(5, "Items", Entities);
            // Lets the grid write its item list back into Entities.
            builder.AddAttribute(6, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<MealReservationItem2>>(this, value => Entities = value));
            builder.AddAttribute(7, "ItemTemplate", new RenderFragment<SimpleGridItemContext<MealReservationItem2>>(context => cellBuilder => RenderCell(cellBuilder, context)));
            builder.AddComponentReferenceCapture(8, value => Grid = (AsSimpleGrid<MealReservationItem2>)value);
            builder.CloseComponent();

            builder.OpenComponent<MealReservationItemEditDialog>(9);
            builder.AddComponentReferenceCapture(10, value => EditDialog = (MealReservationItemEditDialog)value);
            builder.CloseComponent();
        }

        private void RenderCell(RenderTreeBuilder builder, SimpleGridItemContext<MealReservationItem2> context)
        {
            // The column index follows the order of the columns array: 0 is category and 1 is
            // voice.
            switch (context.ColumnIndex)
            {
                case 0:
                    builder.AddContent(0, GetCategory(context.Item));
                    break;

                case 1:
                    builder.AddContent(1, GetVoice(context.Item));
                    break;
            }
        }

        #endregion

        #region Event handlers

        private void HandleGridCommand(GridBaseCommandArgs args)
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    {
                        OpenEditDialog(null);
                    }
                    break;

                case GridCommandType.Copy:
                    {
                        // Copy needs a selection. The shallow copy gets a new temporary Id, so
                        // saving adds a new row rather than overwriting the source.
                        var source = Grid?.SelectedItem;
                        if (source != null)
                        {
                            var item = source.ShallowCopy();
                            item.Id = _temporaryIdProvider.GetNextId();
                            OpenEditDialog(item);
                        }
                    }
                    break;

                case GridCommandType.Delete:
                    {
                        DeleteSelectedItem();
                    }
                    break;

                case GridCommandType.Edit:
                    {
                        // The dialog edits a shallow copy, so Cancel leaves the row unchanged. On
                        // Save, the copy's Id matches the row and its values are copied onto it in
                        // UpdateOrInsertItem.
                        var item = Grid?.SelectedItem;
                        if (item != null)
                        {
                            OpenEditDialog(item.ShallowCopy());
                        }
                    }
                    break;
            }
        }


        #endregion

        #region Aux methods

        private void SortEntities()
        {
            // Orders by category name, then by voice name. Both are empty strings when a lookup
            // fails, so unresolved items sort first.
            Entities = Entities
                .OrderBy(GetCategory)
                .ThenBy(GetVoice)
                .ToArray();

            EntitiesChanged?.Invoke(Entities);
                
        }

        private void DeleteSelectedItem()
        {
            var item = Grid?.SelectedItem;
            if (item == null)
            {
                return;
            }

            Grid?.RemoveItem(item);

            EntitiesChanged?.Invoke(Entities);
            StateHasChanged();
        }

        private void UpdateOrInsertItem(MealReservationItem2 item)
        {
            // SingleOrDefault throws if two entries share the Id.
            var existing = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
            if (existing == null)
            {
                // A new list is built so that Entities is replaced with a fresh sequence instead
                // of being mutated.
                var newList = Entities.ToList();
                newList.Add(item);
                Entities = newList;
            }
            else
            {
                // Updates the existing row instance in place from the edited item, keeping its
                // position until the sort below.
                UtilReflection.ShallowCopy(item, existing);
            }
            SortEntities();
            StateHasChanged();
        }

        /// <summary>
        /// Resolves the voice, then its category, e.g. a voice with IdMealCategory 3 yields the
        /// name of category 3. A missing voice or category gives an empty string.
        /// </summary>
        private string GetCategory(MealReservationItem2 entity)
        {
            var voice = GetMealVoice(entity.IdMealVoice);

            if (voice == null)
                return string.Empty;

            return MealCategories.Where(o => o.Id == voice.IdMealCategory).Select(o => o.Name).SingleOrDefault() ?? string.Empty;
        }

        private string GetVoice(MealReservationItem2 entity) => GetMealVoice(entity.IdMealVoice)?.Name ?? string.Empty;
        
        private MealVoice2 GetMealVoice(long idMealVoice) => MealVoices.Where(o => o.Id == idMealVoice).SingleOrDefault();

        #endregion

        private void OpenEditDialog(MealReservationItem2 entity)
        {
            if (entity == null)
            {
                // Add passes null, so a blank item with a fresh temporary Id is created here.
                entity = new MealReservationItem2() { Id = _temporaryIdProvider.GetNextId() };
            }

            // The dialog hands back the same instance it was given, so the callback works on
            // entity directly. Its first parameter carries the close result, and only Cancel skips
            // the update.
            EditDialog?.Show(entity, (dlg, result) =>
            {
                if (dlg == DialogClosedResult.Cancel)
                {
                    return;
                }

                UpdateOrInsertItem(entity);
                StateHasChanged();
            });
        }
    }
}
