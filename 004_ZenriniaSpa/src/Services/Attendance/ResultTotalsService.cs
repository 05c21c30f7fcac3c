using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Services.Attendance.CurrentResult;
using Zenrinia.Spa.Rpc.Attendance.CurrentResult;
using Zenrinia.Spa.Services.Attendance.Data;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Companies.Data;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Services.Attendance;

/// <summary>
/// Turns the totals response into grid rows. Each row is keyed by column name, with employee
/// details, a row total and one column per voice.
/// </summary>
public class ResultTotalsService : IResultTotalsService
{
    private readonly ICurrentResultRpc _currentResultRpc;
    private readonly BaseVoicesSharedStateService _baseVoicesState;
    private readonly ComputedVoicesSharedStateService _computedVoicesState;
    private readonly EmployeesSharedStateService _employeesState;
    private readonly EmployeeLevelsSharedStateService _employeeLevelsState;
    private readonly CostCentersSharedStateService _costCentersState;
    private readonly QualificationsSharedStateService _qualificationsState;
    private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
    private readonly TimetablesSharedStateService _timetablesSharedStateService;

    public ResultTotalsService(BaseVoicesSharedStateService baseVoicesState, ComputedVoicesSharedStateService computedVoicesState,
        CostCentersSharedStateService costCentersState, EmployeesSharedStateService employeesState, EmployeeLevelsSharedStateService employeeLevelsState,
        ICurrentResultRpc currentResultRpc, QualificationsSharedStateService qualificationsState,
        EmployeeCategoriesSharedStateService employeeCategoriesState, TimetablesSharedStateService timetablesSharedStateService)
    {
        _baseVoicesState = baseVoicesState;
        _computedVoicesState = computedVoicesState;
        _costCentersState = costCentersState;
        _employeesState = employeesState;
        _employeeLevelsState = employeeLevelsState;
        _currentResultRpc = currentResultRpc;
        _qualificationsState = qualificationsState;
        _employeeCategoriesState = employeeCategoriesState;
        _timetablesSharedStateService = timetablesSharedStateService;
    }

    public async Task<ResultTotalsDataForGrid> GetResultTotalsDataForGridAsync(long idCompaniesGroup, long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, 
        DateTime untilDate, ResultTotalPeriodType periodType, TimeFormat timeFormat, IEnumerable<string> fieldNamesForTotalRow)
    {
        var baseVoices = await _baseVoicesState.GetEntitiesAsync();
        var computedVoices = await _computedVoicesState.GetEntitiesAsync();
        var resp = await _currentResultRpc.GetResultsTotalsAsync(idCompaniesGroup, idCompany, idEmployees, fromDate, untilDate, periodType, timeFormat);
        return await BuildResultForGridAsync(resp, baseVoices, computedVoices, fieldNamesForTotalRow, timeFormat);
    }

    /// <summary>
    /// Orders voice columns by result index, then builds one row per entry in resp.Totals. Unknown
    /// employees get empty detail columns rather than failing.
    /// </summary>
    private async Task<ResultTotalsDataForGrid> BuildResultForGridAsync(GetResultsTotalsResponse resp, IEnumerable<BaseVoice2> baseVoices, 
        IEnumerable<ComputedVoice2> computedVoices, IEnumerable<string> fieldNamesForTotalRow, TimeFormat timeFormat)
    {
        // ToDictionary throws on duplicate ids, so each voice id must be unique in its shared
        // state.
        var voicesIdsCounts = baseVoices.ToDictionary(o => o.Id);
        var voicesExtrasCounts = computedVoices.ToDictionary(o => o.Id);

        var counterFieldNamesAvailable = new List<string>();
        // These names must keep the same "BV{id}"/"CV{id}" format used for fieldNameByVoiceIndex.
        // Otherwise the zero-filled columns and the result columns would not line up.
        counterFieldNamesAvailable.AddRange(voicesIdsCounts.Keys.Select(id => $"BV{id}"));
        counterFieldNamesAvailable.AddRange(voicesExtrasCounts.Keys.Select(id => $"CV{id}"));

        var gridItem = new ResultTotalsDataForGrid();

        // Obtenemos las voces disponibles que se usaron en el resultado, y las ponmemos en la cabeceras de las columnas en el orden correcto
        // NOTA: SE UTILIZARAN PARA FILTRAR POR CAMPOS / COLUMNAS QUE QUEREMOS QUE NOS PERMITA SELECCIONAR PARA LA GENERACION DEL EXCEL POR EJEMPLO
        Dictionary<int, string> fieldNameByVoiceIndex = resp.ResultVoicesIndex.ToDictionary(o => o.Index,
            o => (ResultVoiceType)o.VoiceType == ResultVoiceType.ComputedVoice ? $"CV{o.Id}" : $"BV{o.Id}");

        foreach (var resultVoice in resp.ResultVoicesIndex.OrderBy(o => o.Index))
        {
            // The indexers throw KeyNotFoundException when the response names a voice that the
            // shared state lacks.
            var code = (ResultVoiceType)resultVoice.VoiceType switch
            {
                ResultVoiceType.BaseVoice => voicesIdsCounts[resultVoice.Id].Code,
                ResultVoiceType.ComputedVoice => voicesExtrasCounts[resultVoice.Id].Code,
                _ => throw new IndexOutOfRangeException("Unsupported voice type.")
            };

            // Add throws if two indexes resolve to the same type and id, since both give the same
            // field name.
            gridItem.OrderedResultVoiceFields.Add(fieldNameByVoiceIndex[resultVoice.Index], code);
        }

        // Obtenemos los registros auxiliares que necesitamos para pintar la información extra, en cada fila de totales
        var employees = (await _employeesState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        var costCenters = (await _costCentersState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        var levels = (await _employeeLevelsState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        var qualifications = (await _qualificationsState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        // A null Value becomes key 0, so two entries without a value collide and ToDictionary
        // throws.
        var employeeCategories = (await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync()).ToDictionary(o => o.Value.GetValueOrDefault());
        var employeeCategory3Levels = await _employeeCategoriesState.GetEmployeeCategoriesItems3LevelsAsync();
        var timetables = (await _timetablesSharedStateService.GetEntitiesAsync()).ToDictionary(o => o.Id);
        var sexCaptions = UtilAppLocalization.GetEnumTranslations<SexDefinition>();

        // Creamos las filas del resultado, cada una con la info del grid, y con las voces y computed-voices presentes en el rango
        foreach (var employeeResultTotals in resp.Totals)
        {
            // One dictionary per row. The grid and the export read its keys as column names.
            var row = new Dictionary<string, object>();

            string strEmployee = string.Empty;
            string strRegNumber = string.Empty;
            string strTags = string.Empty;
            if (employees.TryGetValue(employeeResultTotals.IdEmployee, out var employee))
            {
                strEmployee = employee.GetLastFirstName();
                strRegNumber = employee.RegistrationNumber;
                strTags = employee.Tags;
            }

            // Obtenemos el sexo, adaptado a un string
            string strSex = string.Empty;
            // With no employee, the lookup uses the enum's default value, which may still have a
            // caption.
            if (sexCaptions.TryGetValue(employee?.Sex ?? default, out var captionSex))
            {
                strSex = captionSex;
            }

            string strCostCenter = string.Empty;
            // A missing employee or cost center falls back to key 0. When no entry matches, the
            // column stays empty.
            if (costCenters.TryGetValue(employee?.IdCostCenter ?? 0L, out var costCenter))
            {
                strCostCenter = costCenter.Name;
            }
            
            string strEmployeeLevel = string.Empty;
            if (levels.TryGetValue(employee?.IdEmployeeLevel ?? 0L, out var level))
            {
                strEmployeeLevel = level.Name;
            }
            
            string strQualification = string.Empty;
            if (qualifications.TryGetValue(employee?.IdQualification ?? 0L, out var qualification))
            {
                strQualification = qualification.Name;
            }
            
            string strEmployeeCategory = string.Empty;
            if (employeeCategories.TryGetValue(employee?.IdEmployeeCategory ?? 0L, out var employeeCategory))
            {
                strEmployeeCategory = employeeCategory.Label;
            }

            string strTimetable = string.Empty;
            // The timetable comes from the result row, not the employee, so it resolves even for
            // an unknown employee.
            if (timetables.TryGetValue(employeeResultTotals.IdTimetable, out var timetable))
            {
                strTimetable = timetable.Name;
            }

            string strLevel3 = string.Empty, strLevel2 = string.Empty, strLevel1 = string.Empty;
            if (employeeCategory3Levels.TryGetValue(employee?.IdEmployeeCategory ?? 0L, out var categoryLevels))
            {
                strLevel3 = categoryLevels.Level3;
                strLevel2 = categoryLevels.Level2;
                strLevel1 = categoryLevels.Level1;
            }

            row.TryAdd("Employee", strEmployee);
            row.TryAdd("Period", employeeResultTotals.Period);
            row.TryAdd("Year", employeeResultTotals.Year);
            row.TryAdd("CostCenter", strCostCenter);
            row.TryAdd("EmployeeLevel", strEmployeeLevel);
            row.TryAdd("Qualification", strQualification);
            row.TryAdd("EmployeeCategory", strEmployeeCategory);
            // Keeps only the first letter of the translated caption, upper-cased.
            row.TryAdd("Sex", string.IsNullOrEmpty(strSex) ? string.Empty : strSex.Substring(0, 1).ToUpper());
            row.TryAdd("EmployeeCategory1", strLevel1);
            row.TryAdd("EmployeeCategory2", strLevel2);
            row.TryAdd("EmployeeCategory3", strLevel3);
            row.TryAdd("RegistrationNumber", strRegNumber);
            row.TryAdd("Timetable", strTimetable);
            row.TryAdd("Tags", strTags);

            // En la linea del GRID, pasamos un campo adicional sumatorio de los campos seleccionados.
            decimal dec = timeFormat == TimeFormat.Sexagesimal
                ? ComputeRowTotalSexagesimal(employeeResultTotals.ResultTotals, fieldNameByVoiceIndex, fieldNamesForTotalRow)
                : ComputeRowTotalDecimal(employeeResultTotals.ResultTotals, fieldNameByVoiceIndex, fieldNamesForTotalRow);
            
            row.TryAdd("RowTotal", dec);

            // Aniadimos en la linea las columas de cada voz/hecho computado, así como su valor
            foreach (var rt in employeeResultTotals.ResultTotals)
            {
                // Obtenemos el campo a aniadir, segun el tipo de voz/computed voice(H/I)
                var fieldNameToAdd = fieldNameByVoiceIndex[rt.VoiceIndex];

                // Lo añadimos al diccionario
                row.TryAdd(fieldNameToAdd, rt.Value.ToDecimal());

                // Tambien, ponemos el campo a true para indicar que en alguna de los empleados del listado, en ese campo hay valores distintos de 0
                if (rt.Value > 0 && !gridItem.VoiceFieldsIdsWithResults.Contains(fieldNameToAdd))
                {
                    gridItem.VoiceFieldsIdsWithResults.Add(fieldNameToAdd);
                }
            }

            // Variables computadas para filtrar los registros de voces exclusivamente necesarios para la generación del excel
            // Pero que no debemos mostrar en pantalla. Posibilitando asi la agrupación del registro
            foreach (var item in counterFieldNamesAvailable)
            {
                // Runs after the result values, so TryAdd only fills voice columns this row lacks
                // with zero and never overwrites a real value. Moving it earlier would leave every
                // voice column at zero.
                row.TryAdd(item, default(decimal));
            }

            // Almacenamos el registro en la fila correspondiente
            gridItem.RowItems.Add(row);
        }

        return gridItem;
    }

    /// <summary>
    /// Obtiene el total de la linea, este total se corresponde con la suma de todas las voces seleccionadas en el formato decimal
    /// </summary>
    private static decimal ComputeRowTotalDecimal(IEnumerable<ResultValue> results, Dictionary<int, string> fieldNameByVoiceIndex, IEnumerable<string> fieldNamesToInclude)
    {
        decimal rowTotal = default;

        foreach (var resultTotal in results)
        {
            // Verificamos si el campo a añadir, se debe incluir en los calculos
            if (!fieldNameByVoiceIndex.TryGetValue(resultTotal.VoiceIndex, out string fieldNameToAdd) || !fieldNamesToInclude.Contains(fieldNameToAdd))
            {
                continue;
            }

            rowTotal += resultTotal.Value;
        }

        return rowTotal;
    }

    /// <summary>
    /// Obtiene el total de la linea, este total se corresponde con la suma de todas las voces seleccionadas en el formato Sexagesimal
    /// </summary>
    private static decimal ComputeRowTotalSexagesimal(IEnumerable<ResultValue> results, Dictionary<int, string> fieldNameByVoiceIndex, IEnumerable<string> fieldNamesToInclude)
    {
        // Almacenaremos la suma Sexagesimal en minutos para mas facilidad de calculo y para poder mostrar Total de horas superiores a 60m o 1h
        var rowTotal = 0;

        foreach (var resultTotal in results)
        {
            // Verificamos si el campo a añadir, se debe incluir en los calculos
            if (!fieldNameByVoiceIndex.TryGetValue(resultTotal.VoiceIndex, out var fieldNameToAdd) ||
                !fieldNamesToInclude.Contains(fieldNameToAdd))
            {
                continue;
            }

            // Each value is converted to minutes before summing, so minute parts from several
            // values carry over into whole hours.
            var result = UtilDateTime.Hours60ToMinutes(resultTotal.Value.ToDecimal());
            rowTotal += result;
        }

        // Permitimos que el número de minutos, sea superior a 60, y generemos un campo del estilo horas, minutos
        return UtilDateTime.MinutesToHours60(rowTotal);
    }
}
