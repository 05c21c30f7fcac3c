/*
 * Blazor component that queries employee courses and shows them in a JavaScript-backed grid. The
 * injected view model is prepared synchronously and then loaded asynchronously as a LoadingData
 * operation. After the first render the grid is built from a data view descriptor, and each
 * column's width is set as it is created. A search takes employee ids from the tree, runs the
 * view-model search and binds the results to the grid. Opening a selected row loads that course
 * with its sessions into the edit dialog, and disposing the component disposes the grid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Metadata.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.HR;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses;

public sealed partial class EmployeeCoursesQueryComponent : ComponentBase, IDisposable
{
    #region Inject services

    [Inject] 
    private IAppCommonsService AppCommons { get; set; } = null!;

    #endregion

    #region Component state

    [Inject]
    private EmployeeCoursesQueryComponentViewModel ViewModel { get; set; } = null!;

    #endregion
    
    #region Reference components

    private JsGridBase<EmployeeCourseInfoDataView>? JsGrid { get; set; }

    private EmployeesTree EmployeesTree { get; set; } = null!;

    private EmployeeCourseEditDialog? EmployeeCourseEditDialog { get; set; }

    #endregion

    #region Component life cycle methods
    
    /// <summary>
    /// Init runs before InitAsync, which OnInitializedAsync wraps in the LoadingData operation.
    /// </summary>
    protected override void OnInitialized()
    {
        ViewModel.Init();
    }

    protected override async Task OnInitializedAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            ViewModel.InitAsync);
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Grid setup waits for the first render because component references such as JsGrid are
        // assigned only once rendered; later renders skip it, so setup happens once.
        if (firstRender)
        {
            await SetupGridAsync();
        }
    }

    #endregion

    #region Event handlers

    private void HandleOpenSelectedCourseClicked()
    {
        // Only the first selected id is opened when several rows are selected; with no selection
        // nothing is loaded.
        long[] ids = JsGrid!.GetSelectedIds();

        if (ids.Length == 0)
        {
            return;
        }

        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () =>
            {
                (EmployeeCourse2 course, IEnumerable<EmployeeCourseSession2> sessions) = 
                    await ViewModel.LoadEmployeeCourseWithSessionsAsync(ids[0]);
                // If the dialog reference is null, the loaded course and sessions are not shown.
                EmployeeCourseEditDialog?.Show(course, sessions);
            });
    }
    
    private void HandleEmployeeCourseEditDialogClosed(DialogClosedResult result, EmployeeCourse2 courseEdited)
    {
    }

    private void HandleGridCommandButtonClicked(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
        }
    }

    private async Task HandleSearchButtonClicked()
    {
        await PerformSearchAndManageResultAsync();
    }

    private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
    {
        // Columns created without a field descriptor keep whatever width they already have.
        if (args.Field is null)
        {
            return;
        }
        
        FieldDescriptor field = args.Field;
        GridColumnDefinition column = args.Column;

        // Example: a field named Minutes gets "150px", Name gets "200px", and any unlisted name
        // falls back to "100px".
        string width = field.Name switch
        {
            nameof(EmployeeCourse2.IdEmployee)
                or nameof(EmployeeCourse2.Name) => "200px",
            nameof(EmployeeCourse2.ForSecurity)
                or nameof(EmployeeCourseInfoDataView.IdEmployeeCategory)
                or nameof(EmployeeCourse2.ExpiryDate)
                or nameof(EmployeeCourse2.ValidityYears)
                or nameof(EmployeeCourse2.Minutes)
                or nameof(EmployeeCourseInfoDataView.HasAttachments) => "150px",
            _ => "100px"
        };

        column.Width = width;
    }

    #endregion

    #region Component methods

    private async Task SetupGridAsync()
    {
        // The descriptor supplies the fields the grid turns into columns, and each column passes
        // through the width callback as it is created.
        EmployeeCourseInfoDataViewDescriptor descriptor = new();

        await JsGrid!.SetupAsync(
            descriptor,
            columnFromFieldCreatedCallback: HandleGridBaseColumnFromFieldCreated);
    }

    private async Task PerformSearchAndManageResultAsync()
    {
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () =>
            {
                long[] selectedEmployeesIds = EmployeesTree.GetCheckedOrAllEmployeesIds();

                await ViewModel.PerformSearchAsync(selectedEmployeesIds);
                // The grid is rebound only after the search has finished, so it shows
                // ViewModel.DataItems as the search left them.
                JsGrid?.SetDataSource(ViewModel.DataItems);
            });
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
        // JsGrid is null if the reference was never assigned, so disposal is skipped.
        JsGrid?.Dispose();
    }

    #endregion
}
