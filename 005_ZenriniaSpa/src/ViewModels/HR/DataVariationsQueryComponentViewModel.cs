/*
 * Backs a search screen for data variation records. OnInitAsync fetches the company's assigned
 * users once, publishes them as the id-to-label dictionary shared by every DataVariationDataView,
 * and rebuilds SearchFormModel from that user list. PerformSearchAsync then combines the form
 * fields, the caller's employee ids and the app context's company and company group into one RPC
 * search, and replaces DataItems with the converted results. OnInitAsync is expected to run first;
 * until then SearchFormModel is the default-constructed one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Model.HR;
using Zenrinia.Spa.Model.HR.DataVariations;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Rpc.Application.DataVariations;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.ViewModels.HR;


public class DataVariationsQueryComponentViewModel : BaseViewModel
{
    public DataVariationDataView[] DataItems { get; set; } = [];
    public IEnumerable<DataVariationDataView> SelectedItems { get; set; } = [];
    public DataVariationsSearchModel SearchFormModel { get; set; } = new();
    /// <summary>
    /// Built once per instance from the translated labels of every ExpenseApprovalState2 value and
    /// materialized with ToList, so enumerating it repeatedly does not rerun the translation.
    /// </summary>
    public IEnumerable<ValueLabelItem> ApprovalStates { get; } = UtilAppLocalization.GetEnumTranslationLabels<ExpenseApprovalState2>().ToValueLabels().ToList();
    public List<ExpenseApprovalState2> SelectedApprovalStates { get; set; } = new();
    public IEnumerable<LongValueLabel> Customers { get; set; } = [];
    public List<long> SelectedIdCustomers { get; set; } = new();
    public IEnumerable<LongValueLabel> ExpenseCausals { get; set; } = [];
    public List<long> SelectedIdExpenseCausals { get; set; } = new();

    public long? ViewedByIdEmployee { get; set; }
    public bool ViewedAsSubstituteResponsible { get; set; }

    private readonly IUserFacadeService _userFacade;
    private readonly IAppCommonsService _commons;
    private readonly IDataVariationRpc _dataVariationRpc;

    public DataVariationsQueryComponentViewModel(IAppCommonsService commons,
                                                 IDataVariationRpc dataVariationRpc,
                                                 IUserFacadeService userFacade)
    {
        _commons = commons;
        _dataVariationRpc = dataVariationRpc;
        _userFacade = userFacade;
    }

    protected override async Task OnInitAsync()
    {
        var users = await _userFacade.GetCompanyAssignedUsersAsync();
        // UserLabels is reached through the type rather than an instance, so this assignment
        // replaces the labels for every data view, including ones built earlier.
        DataVariationDataView.UserLabels = users.ToValueLabels().ToDictionary();
        SearchFormModel = new DataVariationsSearchModel(users);
    }

    public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
    {
        // Clearing the selection first keeps rows picked in the previous result set from staying
        // selected against the new one.
        SelectedItems = Enumerable.Empty<DataVariationDataView>();

        var getDataVariationsArgs = new SearchDataVariationsArgs
        {
            IdCompany = _commons.AppContext.IdCompany,
            IdEmployees = idEmployees,
            FromDate = SearchFormModel.FromDate ?? UtilDateTime.Today,
            UntilDate = SearchFormModel.ToDate ?? UtilDateTime.Today,
            IdCompaniesGroup = _commons.AppContext.IdCompaniesGroup,
            IdUser = SearchFormModel.IdUser,
            SelectObjectType = SearchFormModel.ObjectType,
            VariationType = SearchFormModel.ObjectVariationType
        };

        var getDataVariationsResult = await _dataVariationRpc.SearchDataVariationsAsync(getDataVariationsArgs);

        DataItems = DataVariationDataView.CreateFromRpcResult(getDataVariationsResult).ToArray();
    }

    internal void ClearData()
    {
        // Only the results are cleared; SelectedItems keeps its value until the next search resets
        // it.
        DataItems = [];
    }
}
