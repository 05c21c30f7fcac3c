/*
 * Renders one HolidaysComponent with ShowHolidays fixed to CompanyOnly, so the shared grid uses
 * the "company-holidays" id and keeps the employee-category column.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Attendance.Holidays
{
    public class CompanyHolidaysPageComponent: ComponentBase
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<HolidaysComponent>(0);
            __builder.AddAttribute(1, "ShowHolidays", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(ShowHolidaysMode.CompanyOnly));
            __builder.CloseComponent();
        }
    }
}
