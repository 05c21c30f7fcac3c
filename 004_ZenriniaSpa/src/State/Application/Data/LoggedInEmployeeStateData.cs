using Gallerio.Zenrinia.Helpers;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Spa.State.Application.Data;

/// <summary>
/// What is known of the signed-in employee in the portal: their information (null until it is
/// loaded) and the portal settings that apply to them.
/// </summary>
public record LoggedInEmployeeStateData(PortalEmployeeInfoDto? CurrentEmployeeInfo, EmployeePortalSettingsHelper? ApplicablePortalSettings);
