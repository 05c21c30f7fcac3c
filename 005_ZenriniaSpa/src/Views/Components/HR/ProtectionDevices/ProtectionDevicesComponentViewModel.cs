using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.ProtectionDevices;

/// <summary>
/// Grid view model for protection devices; its data and change events come from the shared
/// protection device state passed to the base class.
/// </summary>
public class ProtectionDevicesComponentViewModel
	: BaseSharedStateGridViewModel<ProtectionDeviceDataView, ProtectionDevice2>
{
    public ProtectionDevicesComponentViewModel(
		IAppCommonsService appCommonsService,
		ProtectionDevicesSharedStateService workRisksState)
		: base(appCommonsService, workRisksState)
	{
	}

	/// <summary>
	/// Loads the devices from the shared state; a failure is returned rather than thrown.
	/// </summary>
	public async Task<Exception?> LoadDataAsync()
	{
		try
		{
			await LoadDataFromStateAsync();
			return null;
		}
		catch (Exception ex)
		{
			return ex;
		}
	}
}
