using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Spa.Services;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

/// <summary>
/// Data shared by every cell of the timesheet table through a cascading value: the JS interop,
/// the company's graphic settings (clocking colours) and the user names by user id.
/// </summary>
public class TimesheetCascadeData
{
    public TimesheetCascadeData(ICommonsJsInterop jsInterop, GraphicSettingsDTO graphicSettings, Dictionary<long, string> usersLabels)
    {
        JsInterop = jsInterop;
        GraphicSettings = graphicSettings ?? new GraphicSettingsDTO();
        UsersLabels = usersLabels ?? new Dictionary<long, string>();
    }

    public ICommonsJsInterop JsInterop { get; }

    public GraphicSettingsDTO GraphicSettings { get; }

    public Dictionary<long, string> UsersLabels { get; }

    /// <summary>
    /// Name of the user, or an empty string for an unknown id (0 included).
    /// </summary>
    public string GetUserLabel(long idUser) => UsersLabels.TryGetValue(idUser, out var label) ? label : string.Empty;
}
