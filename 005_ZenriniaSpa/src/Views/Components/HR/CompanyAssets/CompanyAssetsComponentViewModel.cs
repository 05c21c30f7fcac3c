/*
 * Grid view model for company assets that also keeps employee labels up to date for the asset
 * rows. Employees are loaded before the base initialization runs, so the labels exist when the
 * asset data is shown. It then subscribes to employee state changes to reload them, and
 * unsubscribes on dispose.
 */
using System;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.CompanyAssets
{
	public class CompanyAssetsComponentViewModel : BaseSharedStateGridViewModel<CompanyAssetDataView, CompanyAsset2>
	{
		private readonly EmployeesSharedStateService _employeesState;

		public CompanyAssetsComponentViewModel(
				IAppCommonsService appCommonsService,
				EmployeesSharedStateService employeesState,
				CompanyAssetsSharedStateService companyAssetsState
				) : base(appCommonsService, companyAssetsState)
		{
			this._employeesState = employeesState;
		}

		protected override async Task OnInitAsync()
		{
			await this.LoadEmployeesAsync();
			// Subscribing after the first load means later employee changes reload the labels.
			this._employeesState.Subscribe(EmployeesStateChanged);

			await base.OnInitAsync();
		}

		protected override void OnDispose()
		{
			this._employeesState.Unsubscribe(EmployeesStateChanged);
		}

		#region event handlers

		private Task EmployeesStateChanged(StateChangedEventArgs _) => this.LoadEmployeesAsync();

		#endregion event handlers

		#region private methods

		private async Task LoadEmployeesAsync()
		{
			var employees = await this._employeesState.GetEntitiesAsync();
			// EmployeesLabels is static on CompanyAssetDataView, so every asset row and every
			// instance of this view model shares the latest dictionary.
			CompanyAssetDataView.EmployeesLabels = employees.ToValueLabels(false).ToDictionary();
		}

		#endregion private methods
	}
}
