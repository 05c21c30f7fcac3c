using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Companies;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesTags
{

    /// <summary>
    /// Tag filter button and context menu, built from the tags of the employees currently held in
    /// EmployeesState. The button is rendered only while at least one tag exists.
    /// </summary>
    public sealed class AsTagsFilterSelector : ComponentBase, IDisposable
    {
        private IEnumerable<ContextMenuItemModel> TagsFilterMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

        private readonly TagsFilterMenuItemsManager _tagsFilterMenuItemsManager = new();

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private EmployeesSharedStateService EmployeesState { get; set; }

        private TelerikContextMenu<ContextMenuItemModel> TagsFilterContextMenu { get; set; }


        /// <summary>
        /// Callback cuando se cambia el filtro seleccionado de etiquetas.
        /// </summary>
        [Parameter]
        public Action<IEnumerable<string>> OnTagsSelectionChanged { get; set; }

        public AsTagsFilterSelector()
        {
            // The manager is created and owned by this component, so its event is hooked once here
            // and unhooked in Dispose.
            _tagsFilterMenuItemsManager.TagsSelectionChanged += TagsFilterMenuItemsManager_TagsSelectionChanged;
        }

        protected override async Task OnInitializedAsync()
        {
            await SetupTagFilterContextMenuItemsAsync();

            // Subscribes only after the first menu build, so later state changes rebuild a menu
            // that already exists.
            EmployeesState.Subscribe(HandleEmployeesStateChanged);
        }

        private Task ShowTagsFilterContextMenuClick()
        {
            // This id must match the one given to the button in BuildRenderTree. The menu opens at
            // that element's top-left corner.
            var buttonMenuId = IdProvider.GetId("employees-tree__tags-filter-menu-button");

            var clientRection = CommonsJs.GetBoundingClientRect(buttonMenuId);

            return TagsFilterContextMenu.ShowAsync(clientRection.X, clientRection.Y);
        }


        private void TagsFilterMenuItemsManager_TagsSelectionChanged()
        {
            // Passes the tag texts currently marked in the menu, sorted.
            OnTagsSelectionChanged?.Invoke(_tagsFilterMenuItemsManager.TagsSelected);
        }

        private void HandleTagsFilterContextMenuOnClick(ContextMenuItemModel item)
        {
            // The toggle is not awaited and its result is dropped. The parent learns of a change
            // only through TagsSelectionChanged, which the manager raises.
            _ = _tagsFilterMenuItemsManager.TryProcessMenuItemClickAsync(item);
        }

        private async Task HandleEmployeesStateChanged(StateChangedEventArgs args)
        {
            // Versión inicial: Recalculamos cada vez que se produzca
            // en este componente un cambio en la lista de empleados.
            await SetupTagFilterContextMenuItemsAsync();
            // The change comes from the shared state, not from a UI event on this component, so a
            // re-render must be requested explicitly.
            StateHasChanged();
        }


        private async Task SetupTagFilterContextMenuItemsAsync()
        {
            // A tener en cuenta cuando se empiece
            // a paginar empleados en el menú.

            var employees = await EmployeesState.GetEntitiesAsync();

            // Rebuilding keeps tags that are still present selected, and recomputes TagsSelected
            // from the new items.
            _tagsFilterMenuItemsManager.PopulateTags(employees);

            var menuItems = new List<ContextMenuItemModel>();

            // With true, the list starts with a separator, then the remove-all item, then the
            // tags.
            menuItems.AddRange(_tagsFilterMenuItemsManager.GetMenuItems(true));

            TagsFilterMenuItems = menuItems;
        }

        public void Dispose()
        {
            _tagsFilterMenuItemsManager.TagsSelectionChanged -= TagsFilterMenuItemsManager_TagsSelectionChanged;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Only the button depends on tags. The context menu is always rendered, so its
            // reference capture stays set.
            if (_tagsFilterMenuItemsManager.HasTagsMenuItems)
            {
                builder.OpenComponent<AsButton>(0);
                builder.AddAttribute(1, "IconClass", Util.CssClasses.Info("fas fa-tags"));
                builder.AddAttribute(2, "CssClass", "employees-tree__tags-filter-menu-button");
                builder.AddAttribute(3, "Id", IdProvider.GetId("employees-tree__tags-filter-menu-button"));
                builder.AddAttribute(4, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowTagsFilterContextMenuClick));
                builder.CloseComponent();
            }

            builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(5);
            builder.AddAttribute(6, "Data", TagsFilterMenuItems);
            builder.AddAttribute(7, "TextField", "Text");
            builder.AddAttribute(8, "SeparatorField", "Separator");
            builder.AddAttribute(9, "IconField", "Icon");
            builder.AddAttribute(10, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, HandleTagsFilterContextMenuOnClick));
            // TagsFilterContextMenu is assigned only after the menu has rendered.
            // ShowTagsFilterContextMenuClick depends on it.
            builder.AddComponentReferenceCapture(11, component => TagsFilterContextMenu = (TelerikContextMenu<ContextMenuItemModel>)component);
            builder.CloseComponent();
        }
    }
}
namespace Zenrinia.Spa.Views.Components.Companies.EmployeesTags
{

    /// <summary>
    /// Holds one menu item per distinct tag. Selection is stored in each item's IconClass, and
    /// TagsSelected is derived from the items.
    /// </summary>
    public class TagsFilterMenuItemsManager
    {
        #region Constants

        // Constantes internas para controlar la identificación y ejecución
        // de acciones en elementos del menú Contextual.
        private const int RemoveSelectionMenuItemCommandType = 8642367;
        /// <summary>
        /// Clicks are dispatched by comparing CommandType with these two values. An item with any
        /// other value is ignored.
        /// </summary>
        private const int TagMenuItemCommandType = 18364589;

        private static readonly string _cssIconItem = $"as-color-disabled fas fa-tag";
        /// <summary>
        /// Whether an item is selected is read by comparing IconClass with this string, so the two
        /// icon strings must stay different.
        /// </summary>
        private static readonly string _cssIconSelectedItem = Util.CssClasses.Success("fas fa-check-circle");

        #endregion

        /// <summary>
        /// Se ha modificado el conjunto de etiquetas seleccionadas.
        /// </summary>
        public event Action TagsSelectionChanged;

        /// <summary>
        /// Notifica el proximo cambio en el conjunto de etiquetas seleccionadas,
        /// permitiendo que la lógica de negocios gestione si tienen que permitirse dichos cambios (p.e. en caso de cambios en el empleado con tag marcado no permitir dejar sin tags el empleado).
        /// </summary>
        /// <seealso cref="TagsSelectionChangingArgs"></seealso>
        public event Func<TagsSelectionChangingArgs, Task> TagsSelectionChanging;

        #region Privated members

        /// <summary>
        /// Tag items only. The separator and the remove-all item are added in GetMenuItems.
        /// </summary>
        private readonly List<ContextMenuItemModel> _menuItems = new();

        /// <summary>
        /// Menu "Quitar todos los filtrados"
        /// </summary>
        private readonly ContextMenuItemModel _removeAllMenuItem;

        #endregion

        #region Propertis
        /// <summary>
        /// Set by UpdateSelectedTags to the selected tag texts in sorted order.
        /// </summary>
        public IEnumerable<string> TagsSelected { get; set; } = Enumerable.Empty<string>();



        #endregion

        /// <summary>
        /// A single instance is kept so that UpdateSelectedTags can change its text, icon and
        /// enabled state in place. It starts disabled because nothing is selected.
        /// </summary>
        public TagsFilterMenuItemsManager()
        {
            // Definimos aquí para recalcular texto y visibilidad según etiquetas seleccionadas.
            _removeAllMenuItem = new ContextMenuItemModel()
            {
                CommandType = RemoveSelectionMenuItemCommandType,
                Disabled = true,
                Text = AppStrings.Commons_FilterByTag,
                Icon = "filter"
            };
        }

        #region Public methods

        /// <summary>
        /// Counts tag items only, not the remove-all item.
        /// </summary>
        public bool HasTagsMenuItems => _menuItems.Any();

        public void PopulateTags(IEnumerable<Employee2> employees)
        {
            // Versión inicial: Se toman solo etiquetas de los empleados filtrados. No de todos.

            var tags = employees.SelectMany(o => o.GetEmployeeTags()).Distinct().OrderBy(o => o).ToArray();

            // The old items are replaced. Their selection is restored from TagsSelected.
            _menuItems.Clear();

            foreach (var tag in tags)
            {
                _menuItems.Add(new ContextMenuItemModel()
                {
                    CommandType = TagMenuItemCommandType,
                    IconClass = TagsSelected.Contains(tag) ? _cssIconSelectedItem : _cssIconItem,
                    Text = tag,
                });
            }

            UpdateSelectedTags();
        }

        public IEnumerable<ContextMenuItemModel> GetMenuItems(bool withSeparator = false)
        {
            // Si no subsisten etiquetas no mostramos menú.
            // El objetivo es ocultar el enlace al menú o deshabilitar el elemento.

            var items = _menuItems.ToList();

            // With no tags not even the remove-all item is returned, so the caller gets an empty
            // menu.
            if (items.Count == 0)
            {
                return Enumerable.Empty<ContextMenuItemModel>();
            }

            items.Insert(0, _removeAllMenuItem);

            if (withSeparator)
            {
                // Inserted at 0 after the remove-all item, so the separator ends up first.
                items.Insert(0, ContextMenuItemModel.CreateSeparator());
            }

            return items;
        }

        /// <summary>
        /// Procesa la pulsación de un elemento del menú de etiquetas
        /// </summary>
        /// <param name="item">Elemento seleccionado del menu</param>
        public async Task<bool> TryProcessMenuItemClickAsync(ContextMenuItemModel item)
        {
            if (item.CommandType == TagMenuItemCommandType)
            {
                // Agregamos o eliminamos el filtro del tag seleccionado.
                return await TryToggleMenuItemSelection(item);
            }

            if (item.CommandType == RemoveSelectionMenuItemCommandType)
            {
                // Clearing does not raise TagsSelectionChanging, so a handler cannot veto it.
                ClearSelection();

                return true;
            }

            return false;
        }

        private async Task<bool> TryToggleMenuItemSelection(ContextMenuItemModel item)
        {
            // The proposed selection starts from TagsSelected and is toggled by item text.
            var newSelection = TagsSelected.ToList();

            if (IsMenuItemSelected(item))
            {
                newSelection.Remove(item.Text);
            }
            else
            {
                newSelection.Add(item.Text);
            }

            // Handlers get the proposed and the current selection. Setting Cancel to true keeps
            // the current one.
            var args = new TagsSelectionChangingArgs(newSelection, TagsSelected);

            // ¿Logica de bloqueo por parte del controlador de negocio?
            var changingTask = TagsSelectionChanging?.Invoke(args);

            // The task is null when nobody subscribed, and the change then goes ahead.
            if (changingTask is not null)
            {
                await changingTask;
            }

            if (args.Cancel)
            {
                // La lógica de negocios no permite cambiar el filtro actual.
                return false;
            }

            // The icon is only changed after the handlers have run, so a cancelled change leaves
            // the item as it was.
            if (IsMenuItemSelected(item))
            {
                SetMenuItemSelectionState(item, false);
            }
            else
            {
                SetMenuItemSelectionState(item, true);
            }

            // Recomputed from the menu items, so selected tags that are no longer in the menu drop
            // out.
            UpdateSelectedTags();

            return true;
        }

        #endregion

        #region Private methods

        private static bool IsMenuItemSelected(ContextMenuItemModel item)
        {
            return item.IconClass == _cssIconSelectedItem;
        }

        private static void SetMenuItemSelectionState(ContextMenuItemModel item, bool selected)
        {
            item.IconClass = selected ? _cssIconSelectedItem : _cssIconItem;
        }

        private void UpdateSelectedTags()
        {
            // Obtenemos seleccionados y les restamos los posibles que hubieran dejado de existir
            // para que no se queden en la BD activos aunque ya no existan como posibles filtros.

            // Caso borrado de Tag: El tag queda como seleccionado aunque no se muestre, se toma
            // de especial cuidado que no dejemos en la lista de seleccionados tags que no existen al repintar el menú.
            var selected = _menuItems.Where(o => IsMenuItemSelected(o)).Select(o => o.Text).OrderBy(o => o).ToArray();

            // Trasladamos la información a quien la pueda necesitar (Mapeos ya hechos):
            if (selected.Any())
            {
                _removeAllMenuItem.Text = AppStrings.Commons_RemoveTagsFilter;
                _removeAllMenuItem.Icon = "filter-clear";
                _removeAllMenuItem.Disabled = false;
            }
            else
            {
                _removeAllMenuItem.Text = AppStrings.Commons_FilterByTag;
                _removeAllMenuItem.Icon = "filter";
                _removeAllMenuItem.Disabled = true;
            }

            // Solo recalculamos si se produce cambio en la selección. Así evitamos notificación de cambios inecesarios.
            if (string.Join(string.Empty, selected) != string.Join(string.Empty, TagsSelected))
            {
                TagsSelected = selected;
                TagsSelectionChanged?.Invoke();
            }
        }

        private void ClearSelection()
        {
            // Reseteamos los tags seleccionados:
            foreach (var item in _menuItems)
            {
                item.IconClass = _cssIconItem;
            }

            // Actualizamos el listado de tags seleccionados tras el reseteo.
            UpdateSelectedTags();
        }

        #endregion
    }

    /// <summary>
    /// Cancel starts false, and a TagsSelectionChanging handler sets it to veto the change.
    /// </summary>
    public class TagsSelectionChangingArgs
    {
        public IEnumerable<string> OldSelection { get; init; }

        public IEnumerable<string> NewSelection { get; init; }

        public bool Cancel { get; set; }

        public TagsSelectionChangingArgs(IEnumerable<string> newSelection, IEnumerable<string> oldSelection)
        {
            NewSelection = newSelection;
            OldSelection = oldSelection;
        }
    }
}
