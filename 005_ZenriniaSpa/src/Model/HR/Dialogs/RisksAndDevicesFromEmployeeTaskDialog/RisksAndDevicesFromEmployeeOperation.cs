namespace Zenrinia.Spa.Model.HR.Dialogs.RisksAndDevicesFromEmployeeTaskDialog;

/// <summary>
/// How the work risks and protection devices of an employee task are given to the employee: added
/// to the ones the employee has, or replacing them.
/// </summary>
public enum RisksAndDevicesFromEmployeeOperation
{
    Add,

    Replace
}
