/*
 * Grid view model for holidays that shows either shared holidays or the current company's
 * holidays, depending on ShowHolidays. The same filter runs on both the load path and the custom
 * filter path, so the two always agree. New items get today's date and a company id that matches
 * the mode. Employee category labels on HolidayDataView are loaded on init and reloaded when that
 * shared state changes.
 */
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Components.Attendance.Holidays;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.ViewModels.Attendance.HolidaysComponent;

public class HolidaysComponentViewModel : BaseSharedStateGridViewModel<HolidayDataView, Holiday2>
{
    private readonly IAppCommonsService _appCommons;
    private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;

    /// <summary>
    /// The default enum value selects holidays with IdCompany 0. Any other value selects the
    /// current company's holidays.
    /// </summary>
    public ShowHolidaysMode ShowHolidays { get; set; }

    public HolidaysComponentViewModel(
        IAppCommonsService appCommonsService,
        HolidaysSharedStateService holidaysState,
        EmployeeCategoriesSharedStateService employeeCategoriesState) : base(appCommonsService, holidaysState)
    {
        _appCommons = appCommonsService;
        _employeeCategoriesState = employeeCategoriesState;
    }

    protected async override Task OnInitAsync()
    {
        await base.OnInitAsync();
        await LoadEmployeeCategoriesDataAsync();

        _employeeCategoriesState.Subscribe(HandleEmployeeCategoriesStateChanged);
    }

    /// <summary>
    /// With CompanyOnly and a current company of 7, a new holiday gets IdCompany 7. Any other mode
    /// gives 0, which marks it as shared.
    /// </summary>
    protected override void OnNewItemForEdit(OnItemSelectedForCopyArgs<Holiday2> args)
    {
        Holiday2 holiday = args.Entity;
        holiday.HolidayDate = UtilDateTime.Today;

        if (ShowHolidays == ShowHolidaysMode.CompanyOnly)
        {
            holiday.IdCompany = _appCommons.AppContext.IdCompany;
        }
        else
        {
            holiday.IdCompany = 0;
        }
    }

    protected override void OnLoadData(OnLoadDataEventArgs<Holiday2> args)
    {
        args.Entities = FilterHolidaysPerViewMode(args.Entities);
    }

    protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<Holiday2> args)
    {
        args.Entities = FilterHolidaysPerViewMode(args.Entities);
    }

    private Task HandleEmployeeCategoriesStateChanged(StateChangedEventArgs args)
    {
        return LoadEmployeeCategoriesDataAsync();
    }

    private System.Collections.Generic.IEnumerable<Holiday2> FilterHolidaysPerViewMode(
        System.Collections.Generic.IEnumerable<Holiday2> holidays)
    {
        // For example, with company 7 and a non-default mode, only holidays whose IdCompany is 7
        // pass. Holidays of other companies never appear in either mode.
        holidays = (ShowHolidays == default(ShowHolidaysMode))
            ? holidays.Where(o => o.IdCompany == 0)
            : holidays.Where(o => o.IdCompany == _appCommons.AppContext.IdCompany);
        return holidays;
    }
        
    private async Task LoadEmployeeCategoriesDataAsync()
    {
        var items = await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync();
        // The key is the label item's Value.Value and the text is its full-name label. The
        // dictionary is set through the type, so all HolidayDataView instances share it.
        HolidayDataView.EmployeeCategoriesLabels = items.ToDictionary(o => o.Value.Value, o => o.Label);
    }
}
