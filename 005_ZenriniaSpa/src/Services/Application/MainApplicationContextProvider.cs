/*
 * Exposes the current domain, company, companies group, user, license and feature toggles. Each
 * access reads LoggedInUserStateService afresh instead of keeping a copy. It relays
 * EmployeesStateService change events as EmployeesCollectionChanged until Dispose unsubscribes. It
 * also caches one ToggleRouter built from the domain's feature toggles until ClearContext drops
 * it.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;

using Zenrinia.Commons.Util.Application;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Companies.Data;

namespace Zenrinia.Spa.Services.Application;

public sealed class MainApplicationContextProvider : IApplicationContextProvider, IDisposable
{
	/// <summary>
	/// Built lazily by GetToggleRouterAsync and reset to null by ClearContext; null means it has
	/// not been built yet.
	/// </summary>
	private ToggleRouter? _toggleRouter;

	private readonly LoggedInUserStateService _loggedInUserState;
	private readonly EmployeesStateService _employeesState;
	private readonly DomainSharedStateService _domainState;

	public MainApplicationContextProvider(DomainSharedStateService domainState, EmployeesStateService employeesState, LoggedInUserStateService loggedInUserState)
	{
		_domainState = domainState;
		_employeesState = employeesState;
		_loggedInUserState = loggedInUserState;

		_employeesState.StateChanged += EmployeesState_StateChanged;
	}

	public event Action? EmployeesCollectionChanged;

	private void EmployeesState_StateChanged(EmployeesStateService obj)
	{
		EmployeesCollectionChanged?.Invoke();
	}

	/// <summary>
	/// These non-nullable id properties throw NullReferenceException when the state holds no value.
	/// The matching ...Value properties return null instead, so callers that may see a missing
	/// value should use those.
	/// </summary>
	public long IdDomain => _loggedInUserState.State.CurrentUser?.IdDomain ?? throw new NullReferenceException($"{nameof(IdDomain)} has null value.");
	public long IdCompany => _loggedInUserState.State.IdCurrentCompany ?? throw new NullReferenceException($"{nameof(IdCompany)} has null value.");
	public long? IdCompanyValue => _loggedInUserState.State.IdCurrentCompany;

	public long IdCompaniesGroup => _loggedInUserState.State.IdCurrentCompaniesGroup ?? throw new NullReferenceException($"{nameof(IdCompaniesGroup)} has null value.");
	public long? IdCompaniesGroupValue => _loggedInUserState.State.IdCurrentCompaniesGroup ;

	public long IdUser => _loggedInUserState.State.CurrentUser?.Id ?? throw new NullReferenceException($"{nameof(IdUser)} has null value.");
	public bool IsAuthenticated => User is not null;
	public User2 User => _loggedInUserState.State.CurrentUser;

	/// <summary>
	/// These employee members are constants: there is no employee id, and the user is never treated
	/// as an employee or as responsible.
	/// </summary>
	public long? IdEmployee => null;
	public bool IsEmployeeUser => false;
	public bool IsEmployeeResponsible => false;

	public async Task<IEnumerable<Employee2>> GetAccessibleEmployeesAsync()
	{
		// Requires a current company, because without one the Value access throws
		// InvalidOperationException. Employees are loaded for that company and returned as an
		// array of the loaded values.
		await _employeesState.LoadEmployeesAsync(_loggedInUserState.State!.IdCurrentCompany!.Value);

		return _employeesState.State.Employees.Values.ToArray() ?? Array.Empty<Employee2>();
	}

	public License2 License => _loggedInUserState.State.License;

	public async Task<ToggleRouter?> GetToggleRouterAsync()
	{
		if (_toggleRouter is null)
		{
			// Fetched only while nothing is cached. Call ClearContext so that the next call
			// rebuilds from fresh domain data.
			Domain2 domain = await _domainState.GetEntityAsync(this.IdDomain, false);

			_toggleRouter = new ToggleRouter(domain.FeatureToggles);
		}

		return _toggleRouter;
	}

	public void ClearContext()
	{
		_toggleRouter = null;
	}

	public void Dispose()
	{
		_employeesState.StateChanged -= EmployeesState_StateChanged;
	}
}
