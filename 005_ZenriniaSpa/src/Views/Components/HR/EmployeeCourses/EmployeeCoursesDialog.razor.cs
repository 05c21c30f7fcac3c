/*
 * Shows an employee's courses in a grid inside a dialog, where the user can assign, edit and
 * delete courses. Show stores the employee and makes the dialog visible. The next render then sets
 * up the grid columns, loads data through the view model and passes the rows to the grid. Later
 * changes come back through the view model's DataChanged event, which refreshes the rows and keeps
 * the current selection. Hiding clears the grid flag and resets the view model, so the next Show
 * starts from scratch.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit;
using Zenrinia.Spa.ViewModels.HR;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.DomainModel.Companies;
using System.Linq;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses;

public sealed partial class EmployeeCoursesDialog : ComponentBase, IDisposable
{
    [Inject]
    private ILogger<EmployeeCoursesDialog> Logger { get; set; }

    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private EmployeeCoursesDialogViewModel ViewModel { get; set; }

    private bool _gridRendered;

    private bool _isVisible;

    /// <summary>
    /// The setter acts only when the value really changes. When the dialog becomes hidden, it
    /// clears _gridRendered and resets the view model, so a later Show repeats grid setup and data
    /// loading.
    /// </summary>
    private bool IsVisible
    {
        get => _isVisible;

        set
        {
            if (_isVisible == value)
            {
                return;
            }

            _isVisible = value;

            if (_isVisible == false)
            {
                _gridRendered = false;
                ViewModel.Reset();
            }
        }
    }

    private JsGridBase<EmployeeCourseDataView> JsGrid { get; set; }

    private EmployeeCourseEditDialog EditDialog { get; set; }

    private EmployeeCourseAssignDialog AssignDialog { get; set; }

    protected override void OnInitialized()
    {
        ViewModel.DataChanged += HandleViewModelDataChanged;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // This runs once for each opening. _gridRendered is set right after setup, so renders that
        // happen while data is loading do not set up the grid a second time.
        if (IsVisible && _gridRendered == false)
        {
            await SetupGridAsync();
            _gridRendered = true;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await ViewModel.InitAsync();
            });

            // Los datos se pasan después de terminar de cargar porque existe un bug que causa el error
            // "SetRows before emptyRecords" cuando se asignan antes de inicializar la rejilla.
            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
        }
    }

    /// <summary>
    /// The assign dialog is opened with a single employee id, so Single expects exactly one created
    /// course. With zero or several courses, Single throws.
    /// </summary>
    private void HandleEmployeeCourseAssignDialogClosed(DialogClosedResult result, IEnumerable<EmployeeCourse2> coursesCreated)
    {
        if (result == DialogClosedResult.Cancel)
        {
            return;
        }

        ViewModel.AddOrUpdateEmployeeCourseAsync(coursesCreated.Single());
    }

    private void HandleEmployeeCourseEditDialogClosed(DialogClosedResult result, EmployeeCourse2 courseEdited)
    {
        if (result == DialogClosedResult.Cancel)
        {
            return;
        }

        ViewModel.AddOrUpdateEmployeeCourseAsync(courseEdited);
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        if (args.Field is null)
        {
            return;
        }

        // Widths are chosen by field name. For example, the ExpiryDate column gets 175px, and any
        // field not listed gets 100px.
        args.Column.Width = args.Field.Name switch
        {
            nameof(EmployeeCourseDataView.ExpiryDate) => "175px",
            nameof(EmployeeCourseDataView.ForSecurity) => "165px",
            nameof(EmployeeCourseDataView.Minutes) => "130px",
            nameof(EmployeeCourseDataView.Name) => "250px",

            _ => "100px"
        };
    }

    private void HandleCommandButtonClicked(GridBaseCommandArgs args)
    {
        AppCommons.ApplicationStateFacade.RunAndCatch(async () =>
        {
            // For Edit, the single selected course and its sessions are loaded before the edit
            // dialog opens. For Delete, every selected id is passed to the view model.
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    AssignDialog?.Show(new[] { ViewModel.Employee.Id });
                    break;

                case GridCommandType.Edit:
                    long employeeCourseId = JsGrid.GetSingleSelectedId();

                    EmployeeCourse2 employeeCourseForEdit = ViewModel.GetItemForEdit(employeeCourseId);
                    EmployeeCourseSession2[] employeeCourseSessions = (await ViewModel.GetEmployeeCourseSessionsAsync(employeeCourseId)).ToArray();

                    OpenEditingWindow(employeeCourseForEdit, employeeCourseSessions);
                    break;

                case GridCommandType.Delete:
                    long[] selectedIds = JsGrid.GetSelectedIds();
                    ViewModel.DeleteItems(selectedIds);
                    break;

                default:
                    break;
            }
        });
    }

    /// <summary>
    /// Actualizar el contenido del control al cambiar del origen de datos.
    /// </summary>
    private Task HandleViewModelDataChanged()
    {
        try
        {
            // The selected ids are read before the rows are replaced and restored afterwards, so
            // the user's selection survives a data refresh. Any error is logged, and the component
            // still re-renders below.
            long[] selectedIds = JsGrid?.GetSelectedIds();

            JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), true);

            if (selectedIds is not null)
            {
                JsGrid?.SetSelectedIds(selectedIds);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "", null);
        }

        StateHasChanged();

        return Task.CompletedTask;
    }

    private void OpenEditingWindow(EmployeeCourse2 employeeCourse, IEnumerable<EmployeeCourseSession2> employeeCourseSessions)
    {
        EditDialog?.Show(employeeCourse, employeeCourseSessions);
    }

    private async Task SetupGridAsync()
    {
        var tableDescriptor = Gallerio.Zenrinia.Metadata.TableDescriptorsStaticCatalogue
            .GetTableDescriptor<EmployeeCourseDataView>();

        await JsGrid.SetupAsync(tableDescriptor, HandleGridBaseColumnFromFieldCreated);
    }

    /// <summary>
    /// Setting IsVisible and calling StateHasChanged triggers OnAfterRenderAsync, which performs
    /// the grid setup and the data load.
    /// </summary>
    public void Show(Employee2 employee)
    {
        ViewModel.Employee = employee;

        IsVisible = true;
        StateHasChanged();
    }

    public void Dispose()
    {
        // The handler attached in OnInitialized is removed here, so the view model stops calling
        // this component after it is disposed.
        JsGrid?.Dispose();
        ViewModel.DataChanged -= HandleViewModelDataChanged;
    }
}
