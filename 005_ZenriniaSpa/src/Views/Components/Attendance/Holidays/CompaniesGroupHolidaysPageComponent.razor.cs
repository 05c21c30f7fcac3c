/*
 * Renders one HolidaysComponent with ShowHolidays fixed to CompaniesGroupOnly, so the shared grid
 * uses the "companies-group-holidays" id and hides the employee-category column.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Attendance.Holidays
{
    public class CompaniesGroupHolidaysPageComponent: ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<HolidaysComponent>(0);
            __builder.AddAttribute(1, "ShowHolidays", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(ShowHolidaysMode.CompaniesGroupOnly));
            __builder.CloseComponent();
        }
    }
}
