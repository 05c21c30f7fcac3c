using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Model;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Metadata.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.Attendance.ResultTotals
{
    /// <summary>
    /// Totals of Voices and computed Voices with Employees as Rows
    /// </summary>
    public sealed partial class ResultTotalsComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Field names ("BV{Id}" and "CV{Id}") of voices whose computing type is not Undefined;
        /// sent to the grid as ForceDefaultFormatFieldNames on each search.
        /// </summary>
        private readonly List<string> _defaultFormatColumnFieldNames = new List<string>();
        /// <summary>
        /// Paging turns on only when a search returns more than this many rows; exactly 1000 rows
        /// stay unpaged.
        /// </summary>
        private readonly int _maxResultsForPaging = 1000;

        [Inject]
        private ILogger<ResultTotalsComponent> Logger { get; set; }

        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        
        [Inject]
        private ResultTotalsComponentViewModel ViewModel { get; set; }
        
        [Inject]
        private EmployeesSharedStateService EmployeesSharedState { get; set; }

        private JsGridBase<ExpandoObject> JsGrid { get; set; }

        private EmployeesTree EmployeesTree { get; set; }

        /// <summary>
        /// If true the grid was made with paging enabled.
        /// </summary>
        private bool GridIsPaged { get; set; }

        /// <summary>
        /// Id Employee whose screen this component is displayed.
        /// Es in case where an Employee or its Employee Responsible has access to Employee main screen
        /// and goes to its section Timbrature (or relevant position) we can't use the person in the context,
        /// because displayed data is only from that Employee and not from all the people in the context.
        /// </summary>
        [Parameter]
        public long? ViewedByIdEmployee
        {
            get
            {
                return ViewModel.ViewedByIdEmployee;
            }
            set
            {
                ViewModel.ViewedByIdEmployee = value;
            }
        }

        /// <summary>
        /// True if view employee own timbrature as substitute.
        /// </summary>
        [Parameter]
        public bool ViewedAsSubstituteResponsible
        {
            get
            {
                return ViewModel.ViewedAsSubstituteResponsible;
            }
            set
            {
                ViewModel.ViewedAsSubstituteResponsible = value;
            }
        }

        /// <summary>
        /// On Initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
        }

        /// <summary>
        /// On Async Initialized.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();

            // Errors are logged and shown as a toast rather than rethrown, and the spinner is
            // always hidden.
            try
            {
                await ViewModel.InitAsync();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error async init view model.");
                AppCommons.ApplicationStateFacade.ShowToast(Resources.AppStrings.Error_LoadDataError, ToastMessageType.Error);
            }
            finally
            {
                AppCommons.ApplicationStateFacade.HideSpinner();
            }
        }

        /// <summary>
        /// On After Render.
        /// </summary>
        /// <param name="firstRender">First render flag.</param>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The JsGrid reference is assigned only after the first render, so the grid cannot be
            // set up earlier. It starts unpaged, which matches GridIsPaged starting as false.
            if (firstRender)
            {
                await SetupGridAsync(paged: false);
            }
        }

        /// <summary>
        /// If employee is user can't select other employee than self.
        /// </summary>
        /// <param name="args">Tree filter arg.</param>
        /// <returns>True if needs to be filtered.</returns>
        private bool HandleCustomTreeNodeFilter(CustomNodeFilterArgs args)
        {
            // No filtering unless a viewed employee is set and viewed as substitute; category
            // nodes are never filtered. Otherwise only the node whose source id equals the viewed
            // employee returns true.
            if (ViewedByIdEmployee.HasValue == false || ViewedAsSubstituteResponsible == false || args.IsCategory == true)
            {
                return false;
            }

            return args.IdSourceObject == ViewedByIdEmployee.Value;
        }

        /// <summary>
        /// Searh button clicked event handler.
        /// </summary>
        private async void HandleSearchButtonClicked()
        {
            // The previous results are cleared and rendered before the search starts.
            ClearData();
            StateHasChanged();
            // Captured before the search so the info dialog appears only when this search switches
            // the grid from unpaged to paged, not on every paged search.
            bool wasPaginated = GridIsPaged;

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, PerformSearchAndManageResultAsync);

            if (wasPaginated == false && GridIsPaged == true)
            {
                AppCommons.GlobalDialogsState.ShowInfo(Resources.AppStrings.Grid_PaginatedVisualizationWarning, Resources.AppStrings.Grid_PaginatedVisualization);
            }

            StateHasChanged();
        }

        /// <summary>
        /// Jsgrid component base after column from field creted event handler.
        /// Set the column width based on the field name.
        /// </summary>
        /// <param name="args">Args.</param>
        private void HandleGridBaseColumnFromFieldCreated(Bases.Grid.ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
            {
                return;
            }

            FieldDescriptor descriptor = args.Field;
            Bases.Grid.GridColumnDefinition column = args.Column;

            // Fields not listed here get 100px.
            column.Width = descriptor.Name switch
            {
                "Employee" => "200px",
                "EmployeeCategory" => "200px",
                "Period" => "80px",
                "Sex" => "50px",
                _ => "100px",
            };
        }

        /// <summary>
        /// Handle columns visiblity changed.
        /// Inform the user that to calculate row total columns to show needs to be searched again.
        /// </summary>
        private void HandleColumnsVisibilityChanged()
        {
            // Only an empty grid (count 0) skips the toast; a null grid still shows it. Row totals
            // are computed from the fields that were visible at search time, so they change only
            // after a new search.
            int? rowCount = JsGrid?.GetRowCount();

            if (rowCount == 0)
            {
                return;
            }

            AppCommons.ApplicationStateFacade.ShowToastInfo("Modificate colonne numeriche visibili. Per aggiornare il totale di riga ripetere la ricerca.");
        }

        /// <summary>
        /// Before apply grid state event handler.
        /// </summary>
        /// <param name="args">Args.</param>
        private void HandleBeforeApplyGridState(BeforeApplyGridStateArgs args)
        {
            // Saved configurations are applied unchanged; only the default configuration is
            // adjusted from the current results.
            if (args.IsDefaultConfiguration == false)
            {
                return;
            }

            List<string> fieldsToShow = new List<string>();
            List<string> fieldsToHide = new List<string>();
            GetFieldsToShowAndHideFromResults(fieldsToShow, fieldsToHide);

            List<ColumnSettings> fieldSettingsToRemove = new List<ColumnSettings>();
            List<ColumnSettings> fieldSettingsToAdd = new List<ColumnSettings>();
            List<ColumnSettings> orderedVisibleFields = args.GridState.OrderedVisibleFields.ToList();

            foreach (var colSettings in orderedVisibleFields)
            {
                if (fieldsToShow.Contains(colSettings.Field) == true)
                {
                    fieldSettingsToRemove.Add(colSettings);
                }
                else if (fieldsToHide.Contains(colSettings.Field) == true)
                {
                    // First throws if a visible field has no matching column definition, so every
                    // field in the grid state must be a grid column.
                    Bases.Grid.GridColumnDefinition gridDef = JsGrid.GetColumnDefinitions().Where(o => o.Field == colSettings.Field).First();

                    fieldSettingsToAdd.Add(new ColumnSettings
                    {
                        Field = colSettings.Field,
                        Width = gridDef.Width,
                    });
                }
            }

            foreach (var settingsToRemove in fieldSettingsToRemove)
            {
                orderedVisibleFields.Remove(settingsToRemove);
            }

            foreach (var settingsToAdd in fieldSettingsToAdd)
            {
                orderedVisibleFields.Add(settingsToAdd);
            }

            args.GridState.OrderedVisibleFields = orderedVisibleFields.ToArray();
        }

        /// <summary>
        /// Rebuild grid.
        /// </summary>
        /// <param name="paged">True if desired to display results with paging.</param>
        /// <returns>Operation task.</returns>
        private async Task RebuildGridAsync(bool paged)
        {
            // Read before Destroy, so the selected configuration can be reloaded on the new grid.
            long? idConfiguration = JsGrid.IdSelectedConfiguration;
            JsGrid?.Destroy();

            await SetupGridAsync(paged);

            if (idConfiguration.HasValue)
            {
                await JsGrid.LoadConfigurationAsync(idConfiguration);
            }
        }

        /// <summary>
        /// Setup grid.
        /// </summary>
        /// <param name="paged">True if desired to display results with paging.</param>
        private async Task SetupGridAsync(bool paged)
        {
            var baseVoices = await ViewModel.GetBaseVoices();
            var computedVoices = await ViewModel.GetComputedVoices();
            ResultTotalDataViewDescriptor dataViewDescriptor = new ResultTotalDataViewDescriptor(baseVoices, computedVoices);

            JsGridSetupOptions jsGridSetupOptions = new JsGridSetupOptions
            {
                EnablePaging = paged,
            };

            await JsGrid.SetupAsync(dataViewDescriptor, HandleGridBaseColumnFromFieldCreated, jsGridSetupOptions);

            // Field names must match the grid's "BV"/"CV" column names, which
            // GetFieldsToShowAndHideFromResults also relies on.
            foreach (var baseVoice in baseVoices)
            {
                if (Enum.IsDefined(baseVoice.ComputingType))
                {
                    _defaultFormatColumnFieldNames.Add($"BV{baseVoice.Id}");
                }
            }

            foreach (var computedVoice in computedVoices)
            {
                if (Enum.IsDefined(computedVoice.ComputingType))
                {
                    _defaultFormatColumnFieldNames.Add($"CV{computedVoice.Id}");
                }
            }
        }

        /// <summary>
        /// Get employees to search for.
        /// </summary>
        /// <returns>Employees ids.</returns>
        private async Task<long[]> GetEmployeesToSearchForAsync()
        {
            // Non-employee users search exactly the checked employees, even when none are checked.
            if (AppCommons.AppContext.IsEmployeeUser == false)
            {
                return EmployeesTree.GetCheckedEmployeesIds();
            }

            long[] idEmployees = EmployeesTree.GetCheckedEmployeesIds();

            if (idEmployees.Length == 0)
            {
                // With nothing checked, an employee user searches every employee in the tree who
                // is active in the period. A missing from or to date counts as today.
                idEmployees = EmployeesTree.GetAllEmployeesIds(true);
                var fromDate = ViewModel.SearchFormModel.FromDate ?? UtilDateTime.Today;
                var toDate = ViewModel.SearchFormModel.ToDate ?? UtilDateTime.Today;
                // Escludo dipendenti già licenziati o ancora da assumere, indipendentemente dalla categoria.
                idEmployees = (await EmployeesSharedState.GetEntitiesAsync()).Where(o => idEmployees.Contains(o.Id) && o.IsCurrentlyActiveInPeriod(fromDate, toDate)).Select(o => o.Id).ToArray();
            }

            return idEmployees;
        }

        /// <summary>
        /// Perform search and manage result.
        /// </summary>
        /// <returns>Operation task.</returns>
        private async Task PerformSearchAndManageResultAsync()
        {
            // Read before the search because the row totals depend on which columns are visible.
            string[] visibleFields = GetVisibleFields();
            long[] employeesToSearchFor = await GetEmployeesToSearchForAsync();

            await ViewModel.PerformSearchAsync(employeesToSearchFor, visibleFields);
            // Runs after PerformSearchAsync, because it uses FieldNamesWithValueInCurrentResults
            // from this search.
            UpdateColumnsVisibility();
            string jsonData = SerializeToJson(ViewModel.DataItems);

            JsGridCustomSettings customSettings = new JsGridCustomSettings
            {
                TimeFormat = ViewModel.SearchFormModel.TimeFormat,
                ForceDefaultFormatFieldNames = _defaultFormatColumnFieldNames.ToArray(),
                Data = new Dictionary<string, object>()
                {
                    { "monthPeriod", ViewModel.SearchFormModel.PeriodType == ResultTotalPeriodType.Month },
                    { "dayPeriod", ViewModel.SearchFormModel.PeriodType == ResultTotalPeriodType.Day },
                },
            };

            // Decided from this search's row count; the grid is rebuilt only when the mode
            // changes.
            bool paged = ViewModel.DataItems.Length > _maxResultsForPaging;

            if (GridIsPaged != paged)
            {
                // The rebuild destroys the grid, so it must happen before the data source and
                // settings are set on the new instance.
                await RebuildGridAsync(paged);
                GridIsPaged = paged;
            }
            
            JsGrid?.SetJsonDataSource(jsonData);
            await JsGrid.UpdateGridSettingsAsync(customSettings);
        }

        /// <summary>
        /// Update colums visibility.
        /// </summary>
        private void UpdateColumnsVisibility()
        {
            // Con tale condifione:
            // - Se ci sono valori nel TOTALE di riga la colonna viene mostrata.
            // - Se non ci sono valori la colonna resta nascosta.
            // Quindi il totale di riga compone anche l'eventuale mastrino con risultati in righe.
            // Qualora invece si sia selezionata una configurazione:
            // - Nulla viene applicato, l'utente ha la facoltà di mantenere o meno la configurazione.
            if (JsGrid is not null && JsGrid.IdSelectedConfiguration.HasValue)
            {
                return;
            }

            List<string> fieldsToShow = new List<string>();
            List<string> fieldsToHide = new List<string>();
            GetFieldsToShowAndHideFromResults(fieldsToShow, fieldsToHide);
            JsGrid?.UpdateColumnsVisibility(fieldsToHide.ToArray(), fieldsToShow.ToArray());
        }

        /// <summary>
        /// Get columns expressions of field names to show and hide from results.
        /// </summary>
        /// <param name="fieldsToShow">Field names column expressions to be shown.</param>
        /// <param name="fieldsToHide">Field names column expressions to be hidden.</param>
        private void GetFieldsToShowAndHideFromResults(List<string> fieldsToHide, List<string> fieldsToShow)
        {
            // Only base ("BV") and computed ("CV") voice columns are shown or hidden; all other
            // columns are left unchanged.
            foreach (var colExp in JsGrid.GetColumnDefinitions().Select(o => o.Field).ToArray())
            {
                // Process only "live" columns
                if (colExp.StartsWith("BV") == false && colExp.StartsWith("CV") == false)
                {
                    continue;
                }

                // The first list receives columns without a value in the current results, the
                // second those with one.
                if (ViewModel.FieldNamesWithValueInCurrentResults.Contains(colExp) == false)
                {
                    fieldsToHide.Add(colExp);
                }
                else
                {
                    fieldsToShow.Add(colExp);
                }
            }
        }

        /// <summary>
        /// Get visible fields.
        /// </summary>
        /// <returns>Array.</returns>
        private string[] GetVisibleFields()
        {
            return JsGrid.GetColumnDefinitions().Where(o => o.Visible).Select(o => o.Field).ToArray();
        }

        /// <summary>
        /// Serialize to json.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <returns>Serialized json value.</returns>
        private static string SerializeToJson(Dictionary<string, object>[] data)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append('[');

            foreach (var item in data)
            {
                builder.Append('{');
                int writtenPropertiesCount = 0;

                foreach (var keyValue in item)
                {
                    writtenPropertiesCount++;
                    // Only int, long, float, double and decimal are written unquoted; anything
                    // else is written as a quoted string.
                    bool isNumber = IsNumber(keyValue.Value);

                    builder.Append('"');

                    // Only the first character is lowercased, e.g. "Employee" becomes "employee"
                    // and "BV12" becomes "bV12".
                    if (keyValue.Key.Length > 0)
                    {
                        builder.Append(char.ToLower(keyValue.Key[0]));
                        builder.Append(keyValue.Key.AsSpan(1));
                    }

                    builder.Append("\":");

                    if (isNumber == false)
                    {
                        builder.Append('"');
                    }

                    // Invariant culture keeps a '.' decimal separator, e.g. 7.5 rather than "7,5".
                    // A null value formats as an empty string, so it is written as "".
                    builder.Append(JsonEncodedText.Encode(string.Format(CultureInfo.InvariantCulture, "{0}", keyValue.Value)).Value);

                    if (isNumber == false)
                    {
                        builder.Append('"');
                    }

                    // Uses the item's count, so no comma follows the last property.
                    if (writtenPropertiesCount < item.Count)
                    {
                        builder.Append(',');
                    }
                }

                // Every object is followed by a comma; the last one is removed below. An empty
                // array gives "[]".
                builder
                    .Append('}')
                    .Append(',');
            }

            if (data?.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }

            builder.Append(']');

            return builder.ToString();
        }

        /// <summary>
        /// Is number value.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <returns>True if value is a number, else false.</returns>
        private static bool IsNumber(object value)
        {
            return value is int
                || value is long
                || value is float
                || value is double
                || value is decimal;
        }

        /// <summary>
        /// Clear data.
        /// </summary>
        public void ClearData()
        {
            ViewModel.ClearData();
        }

        /// <summary>
        /// Dispose pattern.
        /// </summary>
        public void Dispose()
        {
            JsGrid?.Dispose();
        }
    }
}
