/*
 * Lists the kinds of data file an import can take, numbered 0 to 4 by position.
 */
namespace Gallerio.Zenrinia.Data.Import.DataFileImport
{
    public enum DataFileImportType
    {
        PrecompiledWorkingDayCSV,
        EmployeeCSV,
        IllnessCertificates,
        UnitifiedXmlData,
        EmployeesTimesPlanningExcel,
    }
}
