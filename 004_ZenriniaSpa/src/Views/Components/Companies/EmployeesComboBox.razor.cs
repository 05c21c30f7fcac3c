/*
 * A Blazor combo box for picking one employee, with a context menu of tag filters that narrows the
 * list. On initialization it loads qualifications and employees from the shared state services,
 * fills the tag filter manager, builds the menu and then proposes the first employee as the
 * selection. A selection change first goes to the optional IdSelectedEmployeeChanging callback,
 * which may veto it, before IdSelectedEmployeeChanged is raised. A tag change that would drop the
 * selected employee is put to the same callback and can be cancelled; once a tag change is
 * applied, the combo box is rebound. Each item renders as HTML holding the name and, when known, a
 * qualification label.
 */
using System.Net;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Companies.EmployeesTags;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Companies;

public partial class EmployeesComboBox : ComponentBase
{
    private IEnumerable<LongValueLabel> Employees { get; set; } = Enumerable.Empty<LongValueLabel>();
    /// <summary>
    /// Keyed by qualification id. It stays empty until OnInitializedAsync fills it, and while it is
    /// empty items render with the name only.
    /// </summary>
    private Dictionary<long, string> _qualificationsById = [];
    private readonly TagsFilterMenuItemsManager              _tagsFilterMenuItemsManager = new();
    
    private IEnumerable<LongValueLabel> FilteredEmployees
    {
        get
        {
            var tags = _tagsFilterMenuItemsManager.TagsSelected;
            if (!tags.Any())
            {
                return Employees;
            }

            // Reading this property can change the selection. If tags keep employees 7 and 9 while
            // 4 is selected, the selection becomes 7 and IdSelectedEmployeeChanged is raised
            // without consulting IdSelectedEmployeeChanging.
            var employees = Employees.Where(o => o.GetTag<Employee2>().HasAnyEmployeeTag(tags)).ToArray();
            if (employees.Any() && employees.All(o => o.Value != IdSelectedEmployee))
            {
                IdSelectedEmployee = employees.First().Value;
                IdSelectedEmployeeChanged.InvokeAsync(IdSelectedEmployee);
            }

            return employees;
        }
    }
    

    [Inject] private ILogger<EmployeesComboBox>  Logger      { get; set; } = null!;
    [Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;
    [Inject] private QualificationsSharedStateService QualificationsState { get; set; } = null!;
    [Inject] private Services.Application.IdProviderService IdProvider { get; set; } = null!;
    [Inject] private Services.ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Parameter]
    public long? IdSelectedEmployee { get; set; }
    [Parameter]
    public Func<EmployeeSelectionEventArgs, Task>? IdSelectedEmployeeChanging { get; set; }
    [Parameter]
    public EventCallback<long?> IdSelectedEmployeeChanged { get; set; }

    private IEnumerable<ContextMenuItemModel>? EmployeesMenuItems { get; set; }
    private TelerikContextMenu<ContextMenuItemModel>? ContextMenu { get; set; }
    private AsComboBox<LongValueLabel, long?>? ComboBox { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // The handlers are attached synchronously, before the async loading in OnInitializedAsync
        // runs.
        _tagsFilterMenuItemsManager.TagsSelectionChanged += TagsFilterMenuItemsManager_TagsSelectionChanged;
        _tagsFilterMenuItemsManager.TagsSelectionChanging += TagsFilterMenuItemsManager_TagsSelectionChanging;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        var qualifications = await QualificationsState.GetEntitiesAsync();
        _qualificationsById = qualifications.ToValueLabels().ToDictionary(o => o.Value!.Value, o => o.Label);
        
        var entities = await EmployeesState.GetEntitiesAsync();
        Employees    = entities.ToValueLabels(false);
        _tagsFilterMenuItemsManager.PopulateTags(entities);
        SetupEmployeesMenu();

        Logger.LogInformation("Setting id selected employee {IdEmployee}", IdSelectedEmployee);
        // The first employee is proposed, or null when the list is empty. The call is not awaited,
        // so initialization finishes while the changing callback may still be running.
        var idEmployee = Employees.FirstOrDefault()?.Value;
        HandleIdSelectedEmployeeChanged(idEmployee);
    }

    private async Task TagsFilterMenuItemsManager_TagsSelectionChanging(TagsSelectionChangingArgs args)
    {
        var employees = await EmployeesState.GetEntitiesAsync();
        
        // The match is checked against the proposed tag set, on fresh entities from the state
        // service.
        employees = employees.Where(o => o.HasAnyEmployeeTag(args.NewSelection)).ToArray();
        // If the selected employee survives the filter, there is nothing to ask the parent.
        if (employees.Any(o => o.Id == IdSelectedEmployee))
        {
            return;
        }
        
        // The parent sees the employee that would become selected, the first match, or null when
        // no employee matches.
        var idEmployeeDefault    = employees.Count > 0 ? (long?)employees[0].Id : null;
        var argsChanging = new EmployeeSelectionEventArgs(idEmployeeDefault);
        if (IdSelectedEmployeeChanging != null)
        {
            await IdSelectedEmployeeChanging(argsChanging);
        }

        if (argsChanging.Cancel)
        {
            // This marks the tag change as cancelled for the filter manager.
            args.Cancel = true;
        }
    }

    private void TagsFilterMenuItemsManager_TagsSelectionChanged()
    {
        // Rebinding makes the combo box read FilteredEmployees again under the new tags.
        ComboBox?.Rebind();
        StateHasChanged();
    }

    private void ContextMenuOnClick(ContextMenuItemModel item)
    {
        // The click is handled without being awaited.
        _ = _tagsFilterMenuItemsManager.TryProcessMenuItemClickAsync(item);
    }

    private Task ShowEmployeeListContextMenuClick(MouseEventArgs args)
    {
        // The menu opens at the top-left corner of the options button, measured through JS
        // interop.
        var id   = IdProvider.GetId("as-employees-combobox__employee-list-options-button");
        var rect = CommonsJs.GetBoundingClientRect(id);
        return ContextMenu!.ShowAsync(rect.X, rect.Y);
    }
    
    private async void HandleIdSelectedEmployeeChanged(long? idEmployee)
    {
        // Equal ids return early, so neither callback fires when nothing changes.
        if (IdSelectedEmployee == idEmployee)
        {
            return;
        }

        var args = new EmployeeSelectionEventArgs(idEmployee);
        if (IdSelectedEmployeeChanging != null)
        {
            await IdSelectedEmployeeChanging(args);
            if (args.Cancel)
            {
                return;
            }
        }
        IdSelectedEmployee = idEmployee;
        IdSelectedEmployeeChanged.InvokeAsync(idEmployee);
        StateHasChanged();
    }

    private string CreateEmployeeComboboxTemplateLabel(LongValueLabel item)
    {
        if (!_qualificationsById.Any())
        {
            // HTML encoding keeps names from being read as markup in the template.
            return WebUtility.HtmlEncode(item.Label);
        }
        
        // A non-breaking space keeps the second line when the qualification is unknown or the id
        // is zero or below.
        var qualificationLabel = "&nbsp;";
        // The item's Tag is cast to Employee2.
        var qualificationId = ((Employee2)item.Tag!).IdQualification;
        if (qualificationId > 0 && _qualificationsById.TryGetValue(qualificationId, out var label))
        {
            qualificationLabel = WebUtility.HtmlEncode(label);
        }

        return $"<div class=\"employee-combo-item\">{WebUtility.HtmlEncode(item.Label)}<br/><span class=\"employee-info\">{qualificationLabel}</span></div>";
    }

    private void SetupEmployeesMenu()
    {
        var list = new List<ContextMenuItemModel>();
        list.AddRange(_tagsFilterMenuItemsManager.GetMenuItems(true));
        EmployeesMenuItems = list;
    }
}

/// <summary>
/// Carries the proposed employee id, or null for none. A handler sets Cancel to true to veto the
/// change.
/// </summary>
public class EmployeeSelectionEventArgs(long? idEmployeeSelected)
{
    public long? IdEmployeeSelected { get; } = idEmployeeSelected;
    public bool Cancel { get; set; }
}
