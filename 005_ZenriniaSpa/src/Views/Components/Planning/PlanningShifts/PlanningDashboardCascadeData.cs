using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts;

internal class PlanningDashboardCascadeData
{
    public PlanningData PlanningData { get; } = new PlanningData();
    
    private readonly Action? _dataChangedCallback;
    private readonly Employee2[] _allEmployees;
    private readonly List<Employee2> _externalUserAddedEmployees = new List<Employee2>();

    /// <summary>
    /// Id de carga. Esto es útil para el control de recuperación de datos.
    /// </summary>
    public string LoadCycleId { get; set; } = Guid.NewGuid().ToString();
    /// <summary>
    /// Inicio de periodo visualizado en la planificación.
    /// </summary>
    public DateTime StartPeriod { get; set; } = UtilDateTime.GetStartOfMonth(UtilDateTime.Today);
    /// <summary>
    /// Fin de periodo visualizado en la planificación.
    /// </summary>
    public DateTime EndPeriod { get; set; } = UtilDateTime.GetEndOfMonth(UtilDateTime.Today);
    /// <summary>
    /// Días festivos del periodo visualizado en la planificación.
    /// </summary>
    public DateTime[] HolidayDates { get; set; } = Array.Empty<DateTime>();

    /// <summary>
    /// Días del periodo seleccionado.
    /// </summary>
    public int DaysCount => EndPeriod.Subtract(StartPeriod).Days + 1;
    /// <summary>
    /// Día seleccionado en la planificación.
    /// </summary>
    public DateTime? DaySelected { get; private set; } = null;
    /// <summary>
    /// Colección de voces de convenio disponibles.
    /// </summary>
    public Dictionary<long, BaseVoice2> BaseVoices { get; set; }
    /// <summary>
    /// Colección de unidades de planificación disponibles.
    /// </summary>
    public Dictionary<long, PlanningUnit2> PlanningUnits { get; set; }
    /// <summary>
    /// Identificador de la unidad de planificación seleccionada.
    /// </summary>
    public long IdPlanningUnit { get; set; }
    /// <summary>
    /// Identificador de la simulación seleccionada.
    /// </summary>
    public long? IdPlanningSimulation { get; set; }
    /// <summary>
    /// Todos los empleados, concatenando los seleccionados en la unidad de planificación y 
    /// los que tienen turno no planificado o de vacaciones. Además, ordenados por nombre.
    /// 
    /// La cascada de planificación no incluye turnos de empleados que no están seleccionados en la unidad de planificación,
    /// de ahí la necesidad de incluirlos en este elemento.
    /// </summary>
    public List<Employee2> AllSorteEmployeesToShow { get; private set; } = new List<Employee2>();
    /// <summary>
    /// Acción al pedir el menú de edición de celda.
    /// </summary>
    public Action<Microsoft.AspNetCore.Components.Web.MouseEventArgs, CellContextMenuRequestedArgs>? CellContextMenuRequested { get; set; }
    /// <summary>
    /// Empleados añadidos por el usuario externamente (no en la unidad de planificación ni con turno planificado en el periodo).
    /// </summary>
    public IEnumerable<Employee2> ExternalUserAddedEmployees => _externalUserAddedEmployees;

    /// <summary>
    /// Crea una instancia vacía, junto con los datos de planificación.
    /// </summary>
    public PlanningDashboardCascadeData()
    {
        this.BaseVoices = new Dictionary<long, BaseVoice2>();
        this.PlanningUnits = new Dictionary<long, PlanningUnit2>();
        // With no employees and no callback, change notifications do nothing and the employee list
        // stays empty.
        _allEmployees = Array.Empty<Employee2>();
    }

    /// <summary>
    /// Crea una instancia con todos los datos informados.
    /// </summary>
    public PlanningDashboardCascadeData(IEnumerable<BaseVoice2> baseVoices, IEnumerable<PlanningUnit2> planningUnits, IEnumerable<Employee2> allEmployees, Action dataChangedCallback)
    {
        // ToDictionary throws on a repeated Id, so base voices and planning units must have unique
        // ids.
        this.BaseVoices = baseVoices.ToDictionary(o => o.Id);
        this.PlanningUnits = planningUnits.ToDictionary(o => o.Id);
        _allEmployees = allEmployees.ToArray();
        _dataChangedCallback = dataChangedCallback;
    }

    /// <summary>
    /// Añade un empleado externo a planificación (no incluido en la unidad de planificación ni con turno planificado en el periodo)
    /// si no lo está añadido previamente como empleado externo.
    /// </summary>
    /// <param name="employee"></param>
    public void AddExternalUserAddedEmployee(Employee2 employee)
    {
        // Contains uses Employee2 equality, so a repeated add of the same employee is ignored and
        // order of first addition is kept.
        if (!_externalUserAddedEmployees.Contains(employee))
        {
            _externalUserAddedEmployees.Add(employee);
        }
    }

    /// <summary>
    /// Clears only the hand-added employees. The shown list is unchanged until
    /// UpdateSortedEmployeesCollection is called again.
    /// </summary>
    public void RemoveExternalUserAddedEmployees()
    {
        _externalUserAddedEmployees.Clear();
    }

    /// <summary>
    /// Crea el array ordenado alfabéticamente de todos los empleados a los que se le deben de mostrar los turnos
    /// para el periodo actual.
    /// La cascada de planificación no incluye turnos de empleados que no están seleccionados en la unidad de planificación,
    /// de ahí la necesidad de incluirlos en este elemento.
    /// </summary>
    public void UpdateSortedEmployeesCollection()
    {
        // Employees whose IdPlanningUnit matches the selected unit come first, sorted by last and
        // first name.
        var planningUnitEmployees = _allEmployees
            .Where(o => o.IdPlanningUnit == IdPlanningUnit)
            .OrderBy(o => o.GetLastFirstName())
            .ToArray();

        var sortedEmployees = new List<Employee2>();
        sortedEmployees.AddRange(planningUnitEmployees);

        // Con turnos no planificados o de vacaciones. Esto corrige un bug en la carga de empleados en la cascada.
        var idExternalEmployees = this.PlanningData.ExternalShiftsByDate.Values
            .SelectMany(o => o.Select(s => s.IdEmployee))
            .Distinct()
            .ToArray();

        // Only ids that occur in the external shifts are drawn from _allEmployees, so a shift for
        // an employee missing from that array adds no row. Unit employees are left out here so
        // nobody shows twice.
        var externalEmployees = _allEmployees
            .Where(o => idExternalEmployees.Contains(o.Id) && !planningUnitEmployees.Contains(o))
            .ToList();
        
        // Añadirle también los empleados externos.
        var externalUserAddedEmployees = _externalUserAddedEmployees
            .Where(employee => !externalEmployees.Contains(employee))
            .ToList();

        foreach (var externalEmployee in externalUserAddedEmployees)
        {
            externalEmployees.Add(externalEmployee);
        }

        // Unit employees keep their own block at the top, and external and user-added employees
        // follow as a second block sorted by name. The two blocks are not merged into one
        // alphabetical order.
        sortedEmployees.AddRange(externalEmployees.OrderBy(o => o.GetLastFirstName()));

        // The property is given a new list rather than being changed in place, so a reference
        // taken before this call still holds the old rows.
        this.AllSorteEmployeesToShow = sortedEmployees;
    }

    /// <summary>
    /// Passing null clears the selection. The board is notified whenever a callback was given.
    /// </summary>
    public void SelectDayRow(DateTime? date)
    {
        this.DaySelected = date;
        _dataChangedCallback?.Invoke();
    }

    public void NotifyDataChanged()
    {
        _dataChangedCallback?.Invoke();
    }

    /// <summary>
    /// Obtener los días del periodo.
    /// </summary>
    public List<DateTime> GetPeriodDates()
    {
        var dates = new List<DateTime>();
 
        // Both bounds are included, which matches DaysCount. For a period from the 1st to the 30th
        // this yields 30 dates, and an end before the start yields none.
        for (var i = StartPeriod; i <= EndPeriod; i = i.AddDays(1))
        {
            dates.Add(i);
        }
        
        return dates;
    }
}
