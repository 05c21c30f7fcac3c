/*
 * Loads the anomalous planned band shifts and the ranked candidate employees for one planning
 * unit, optional simulation, configuration and period. It lets the user assign or unassign
 * employees to those shifts by hand or automatically, and narrows the candidates to those
 * compatible with every selected shift. InitDataAndLoadShiftRepairsData has to run first: it
 * stores the query parameters and builds the shift band, contract type and rule lookups that
 * loading and assignment read. Each assignment changes two rows together: the anomaly row records
 * the employee, and that employee's candidate row gains the shift's time. SaveAssignedShiftsAsync
 * sends the recorded assignments through the RPC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.Rpc.Planning.PlanningRule;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.Data;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies;

internal class RepairBandShiftAnomaliesViewModel: BaseViewModel
{
	private readonly IAppCommonsService _appCommons;
	private readonly BaseVoicesSharedStateService _baseVoicesState;
	private readonly ContractTypesSharedStateService _contractTypesState;
	private readonly EmployeesSharedStateService _employeesState;
	private readonly ShiftBandsSharedStateService _shiftBandsSharedState;
	private readonly PlanningSimulationsSharedStateService _planningSimulationsState;
	private readonly PlanningUnitsSharedStateService _planningUnitsState;
	private readonly IPlannedBandShiftRpc _plannedBandShiftRpc;
	private readonly IPlanningRuleRpc _planningRuleRpc;

	/// <summary>
	/// Last RPC result; the filter reads its IdEmployeesForAnomaly, keyed by anomaly id.
	/// </summary>
	private GetAnomalousShiftRepairDataResult _repairAnomaliesData = new();
	/// <summary>
	/// Full ranked candidate list. The visible list is always rebuilt from it, so ranking and
	/// lookups never depend on the current filter.
	/// </summary>
	private List<CandidateEmployeeRow> _gridAllCandidateEmployeesDataSource = new();
	private Dictionary<long, ShiftBand2> _shiftBandsById = new Dictionary<long, ShiftBand2>();
	private Dictionary<long, ContractType2> _contractTypesById = new Dictionary<long, ContractType2>();
	private PlanningRule2[] _planningRules = Array.Empty<PlanningRule2>();
	
	/// <summary>
	/// Replaced on every load with an instance wired to the current data. Until the first load,
	/// automatic assignment runs on this parameterless instance.
	/// </summary>
	private AutomaticAnomalousShiftsAssignation _automaticAnomalousShiftsAssignation = new AutomaticAnomalousShiftsAssignation();
	

	public PlannedBandShiftsCollection PlannedBandShiftsData { get; } = new PlannedBandShiftsCollection();
	
	public List<CandidateEmployeeRow> VisibleCandidateEmployeesDataSource { get; } = new();
	
	/// <summary>
	/// Anomaly ids, which equal planned band shift ids, that FilterEmployeesByTargetShifts
	/// intersects on.
	/// </summary>
	public long[] IdShiftsSelected { get; set; } = Array.Empty<long>();

	public Dictionary<long, Employee2> AllEmployeesById { get; private set; } = new Dictionary<long, Employee2>();

	public RepairBandShiftAnomaliesViewModel(
		IAppCommonsService appCommons,
		BaseVoicesSharedStateService baseVoicesState,
		ContractTypesSharedStateService contractTypesState,
		EmployeesSharedStateService employeesState,
		PlanningSimulationsSharedStateService planningSimulationsState,
		PlanningUnitsSharedStateService planningUnitsState,
		ShiftBandsSharedStateService shiftBandsSharedState,
		IPlannedBandShiftRpc plannedBandShiftRpc,
		IPlanningRuleRpc planningRuleRpc)
	{
		_appCommons = appCommons;
		_baseVoicesState = baseVoicesState;
		_contractTypesState = contractTypesState;
		_employeesState = employeesState;
		_plannedBandShiftRpc = plannedBandShiftRpc;
		_planningSimulationsState = planningSimulationsState;
		_planningUnitsState = planningUnitsState;
		_planningRuleRpc = planningRuleRpc;
		_shiftBandsSharedState = shiftBandsSharedState;
	}

	public bool IsShiftSelected { get; set; }
	public bool IsEmployeeSelected { get; set; }

	protected override async Task OnInitAsync()
	{
		await base.OnInitAsync();
	}

	
	public DateTime FromDate { get; set; }
	public DateTime ToDate { get; set; }
	/// <summary>
	/// Sent to the RPC and also disables the shift filter, so every ranked candidate stays visible.
	/// </summary>
	public bool IncludeAllEmployees { get; set; }
	public long IdPlanningUnit { get; set; }
	public long IdPlanningConfiguration { get; set; }
	public long? IdPlanningSimulation { get; set; }

	/// <summary>
	/// The lookups are filled before loading because PopulateDataAsync builds shift descriptions
	/// from _shiftBandsById, and the automatic assignation receives both dictionaries. ToDictionary
	/// throws if two entities share an Id.
	/// </summary>
	public async Task InitDataAndLoadShiftRepairsData(long idPlanningUnit, long? idPlanningSimulation, DateTime periodStart,
		DateTime periodEnd, long idPlanningConfiguration)
	{
		IdPlanningUnit = idPlanningUnit;
		IdPlanningSimulation = idPlanningSimulation;
		IdPlanningConfiguration = idPlanningConfiguration;
		FromDate = periodStart;
		ToDate = periodEnd;

		var shiftBands = await _shiftBandsSharedState.GetEntitiesAsync();
		_shiftBandsById = shiftBands.ToDictionary(o => o.Id);
		
		var contractTypes = await _contractTypesState.GetEntitiesAsync();
		_contractTypesById = contractTypes.ToDictionary(o => o.Id);
		
		_planningRules = (await _planningRuleRpc.GetPlanningRulesAsync(idPlanningConfiguration)).ToArray();
		
		await LoadShiftsRepairDataAsync();
	}
	
	
	public async Task SaveAssignedShiftsAsync()
	{
		// Only rows with an employee are sent, as planned band shift id mapped to employee id.
		var idPlannedShiftsIdEmployeesMap = PlannedBandShiftsData.AnomalousBandShiftsDataSource.Where(o => o.IdEmployee != null)
			.ToDictionary(o => o.IdPlannedBandShift, o => o.IdEmployee!.Value);

		await _plannedBandShiftRpc.AssignPlannedBandShiftsToEmployeesAsync(_appCommons.AppContext.IdCompany,
			idPlannedShiftsIdEmployeesMap);
	}


	/// <summary>
	/// Reuses the stored parameters and lookups. The anomaly rows are recreated without employees,
	/// so unsaved assignments are dropped.
	/// </summary>
	public async Task ReloadDataAsync()
	{
		await LoadShiftsRepairDataAsync();
	}




	#region Select employee or band shifts

	/// <summary>
	/// Both lookups use Single and throw if the shift or employee is not found. The time is removed
	/// from the candidate row chosen by idEmployee while the anomaly row still carries its
	/// assignment, and only then is the row cleared.
	/// </summary>
	public void RemoveAnomalousShiftFromEmployee(long idPlannedShift, long idEmployee)
	{
		var candidateRow = GetCandidateEmployeeRow(idEmployee);

		var anomalyRow = GetAnomalousBandShiftRow(idPlannedShift);

		// False for null and for non-positive ids, so an unassigned row is left untouched.
		if (anomalyRow.IdEmployee is > 0)
		{
			candidateRow.RemovePlannedShiftTime(anomalyRow, _shiftBandsById);

			anomalyRow.IdEmployee = null;
			anomalyRow.EmployeeName = string.Empty;
		}
	}

	public void RemoveAllEmployeesFromShifts()
	{
		// Removal only changes row properties, not the collection, so enumerating it here does not
		// throw.
		foreach (var anomaly in PlannedBandShiftsData.AnomalousBandShiftsDataSource)
		{
			if (anomaly.IdEmployee is > 0)
			{
				RemoveAnomalousShiftFromEmployee(anomaly.Id, anomaly.IdEmployee.Value);
			}
		}
	}


	/// <summary>
	/// The candidate row is looked up before anything changes, so an unknown employee throws with
	/// no partial update. Any previous employee is released first, so their planned time drops
	/// before the new employee's rises.
	/// </summary>
	public void AssignAnomalousShiftToEmployee(long idPlannedShift, long idEmployee)
	{
		var anomalyRow = GetAnomalousBandShiftRow(idPlannedShift);

		// Anything to do?
		if (anomalyRow.IdEmployee == idEmployee)
			return;
		
		var candidateRow = GetCandidateEmployeeRow(idEmployee);

		if (anomalyRow.IdEmployee is > 0)
		{
			// Another employee was previously assigned: let's remove first
			var idOldEmployee = anomalyRow.IdEmployee.Value;
			RemoveAnomalousShiftFromEmployee(idPlannedShift, idOldEmployee);
		}
		
		anomalyRow.IdEmployee = candidateRow.Employee.Id;
		anomalyRow.EmployeeName = candidateRow.Name;
		
		candidateRow.AddPlannedShiftTime(anomalyRow, _shiftBandsById, _contractTypesById);
	}


	/// <summary>
	/// The assignation holds the same PlannedBandShiftsData and VisibleCandidateEmployeesDataSource
	/// instances, both get-only and changed in place, so it works on the currently filtered
	/// candidates.
	/// </summary>
	public void AssignAutomaticallyEmployeesToAnomalousShifts()
	{
		_automaticAnomalousShiftsAssignation.ProcessAutomaticAssignment();
		
		NotifyDataChanged();
	}

	#endregion
	

	
	private CandidateEmployeeRow GetCandidateEmployeeRow(long idEmployee)
	{
		// Single throws unless exactly one ranked row matches. The full ranked list is searched, so
		// an employee hidden by the current shift filter can still be looked up here.
		return _gridAllCandidateEmployeesDataSource.Where(o => o.Id == idEmployee).Single();
	}

	private AnomalousBandShiftRow GetAnomalousBandShiftRow(long idPlannedShift)
	{
		return PlannedBandShiftsData.AnomalousBandShiftsDataSource.Where(o => o.Id == idPlannedShift).Single();
	}

	/// <summary>
	/// Loads shifts information and populates candidate employees data
	/// </summary>
	private async Task LoadShiftsRepairDataAsync()
	{
		// Parameters come from the properties set by InitDataAndLoadShiftRepairsData or by the
		// caller before ReloadDataAsync.
		var shiftRepairData = await _plannedBandShiftRpc.GetAnomalousShiftRepairDataAsync(IdPlanningUnit,
			IdPlanningSimulation, IdPlanningConfiguration, FromDate, ToDate, IncludeAllEmployees);

		await PopulateDataAsync(shiftRepairData);

		// Built after PopulateDataAsync so it captures the new _repairAnomaliesData.
		_automaticAnomalousShiftsAssignation = new AutomaticAnomalousShiftsAssignation(_repairAnomaliesData,
			PlannedBandShiftsData,
			VisibleCandidateEmployeesDataSource,
			_shiftBandsById,
			_contractTypesById,
			_planningRules);
	}


	private async Task PopulateDataAsync(GetAnomalousShiftRepairDataResult data)
	{
		_repairAnomaliesData = data;
		PlannedBandShiftsData.PreviousDaysPlannedIdEmployees = data.PreviousDaysPlannedIdEmployees;
		
		var anomalies = data.Anomalies.OrderBy(o => o.DayDate);
		
		// Cleared in place because the view and the automatic assignation hold this collection
		// instance.
		PlannedBandShiftsData.AnomalousBandShiftsDataSource.Clear();
		foreach (var item in anomalies)
		{
			var row = new AnomalousBandShiftRow()
			{
				Id = item.Id,
				PlannedBandShift = item,
				IdPlannedBandShift = item.Id,
				Day = item.DayDate,
				BandShiftDescription = item.GetIntervalDescription(_shiftBandsById)
			};
			
			PlannedBandShiftsData.AnomalousBandShiftsDataSource.Add(row);
		}
		
		_gridAllCandidateEmployeesDataSource = new List<CandidateEmployeeRow>();

		
		// The indexer throws if the ranking holds an id missing from shared state. Employees
		// absent from the ranking get no row.
		var employees = await _employeesState.GetEntitiesAsync();
		var employeesById = employees.ToDictionary(o => o.Id);
		
		// Ordenamos según el ranking del gap mensual
		employees = data.IdEmployeesSorted.Select(id => employeesById[id]).ToArray();
		
		var planningUnits = await _planningUnitsState.GetEntitiesAsync();
		var planningUnitById = planningUnits.ToDictionary(o => o.Id);
		
		_gridAllCandidateEmployeesDataSource.Clear();
		foreach (var employee in employees)
		{
			// Every ranked employee must have a planning unit: .Value throws on null, and both
			// dictionary indexers throw on a missing key.
			var idPlanningUnit = employee.IdPlanningUnit!.Value;
			var planningUnit = planningUnitById[employee.IdPlanningUnit!.Value];
			
			// Total of the weekly planned minutes, e.g. weeks of 600, 480 and 0 give 1080.
			var plannedMinutes = data.PlannedWeekHoursAsMinutes[employee.Id].Sum();

			var row = new CandidateEmployeeRow()
			{
				Id = employee.Id,
				Order = 0,
				Employee = employee,
				DistanceKm = (decimal)(data.DistanceMetersByIdPlanningUnit[idPlanningUnit] / 1000m),
				PlanningUnit = planningUnit.Name,
				Name = $"{employee.GetLastFirstName()} [{employee.Id}]",
				ContractHoursMinutes = data.MonthContractualMinutesByIdEmployee[employee.Id],
				PlannedHoursMinutes = plannedMinutes,
				HoursExcessAsMinutes = data.TimeDifferenceOnRequired[employee.Id]
			};

			row.SetWeeksPlannedTime(data.PlannedWeekHoursAsMinutes[employee.Id], data.Weeks);
			_gridAllCandidateEmployeesDataSource.Add(row);
		}

		// Most available minutes first, then larger contract, then shorter distance, then name.
		// LINQ ordering is stable, so rows equal on all four keys keep the gap-ranking order.
		_gridAllCandidateEmployeesDataSource = _gridAllCandidateEmployeesDataSource
			.OrderByDescending(o => o.HoursAvailableAsMinutes)
			.ThenByDescending(o => o.ContractHoursMinutes)
			.ThenBy(o => o.DistanceKm)
			.ThenBy(o => o.Name)
			.ToList();
			
		// Ordenamos
		for (int i = 0; i < _gridAllCandidateEmployeesDataSource.Count; i++)
		{
			// The 1-based rank is set over the full list, so a filtered view shows the original
			// ranks with gaps.
			_gridAllCandidateEmployeesDataSource[i].Order = i + 1;
		}

		FilterEmployeesByTargetShifts();
	}

	
	
	/// <summary>
	/// With shifts selected, only employees listed for every selected anomaly stay visible, e.g.
	/// A→{1,2,3} and B→{2,3,4} leave {2,3}, still in ranked order. Selected ids absent from the
	/// dictionary are skipped. If none are present, no candidate is shown.
	/// </summary>
	public void FilterEmployeesByTargetShifts()
	{
		if (IncludeAllEmployees || IdShiftsSelected.Length == 0)
		{
			VisibleCandidateEmployeesDataSource.Clear();
			VisibleCandidateEmployeesDataSource.AddRange(_gridAllCandidateEmployeesDataSource);
		}
		else
		{
			// Filtramos la lista de empleados en función de los empleados disponibles para cada una de las bandas
			var idCompatibleEmployees = new List<long>();
			// Tells the first list, which seeds the set, apart from an intersection that has
			// become empty.
			var isFirstCandidateList = true;
			foreach (var idBandShift in IdShiftsSelected)
			{
				if (_repairAnomaliesData.IdEmployeesForAnomaly.ContainsKey(idBandShift))
				{
					var employeesForShift = _repairAnomaliesData.IdEmployeesForAnomaly[idBandShift];

					if (isFirstCandidateList)
					{
						isFirstCandidateList = false;
						idCompatibleEmployees.AddRange(employeesForShift);
					}
					else
					{
						// Iterates over a snapshot because removing from a List while enumerating
						// it throws.
						foreach (var idEmployee in idCompatibleEmployees.ToArray())
						{
							if (!employeesForShift.Contains(idEmployee))
							{
								idCompatibleEmployees.Remove(idEmployee);
							}
						}
					}
				}
			}
			
			var employees = _gridAllCandidateEmployeesDataSource.Where(o => idCompatibleEmployees.Contains(o.Employee.Id)).ToList();
			
			VisibleCandidateEmployeesDataSource.Clear();
			VisibleCandidateEmployeesDataSource.AddRange(employees);
		}
		
		// Runs in both branches so the view refreshes whichever list was built.
		NotifyDataChanged();
	}
	
}
