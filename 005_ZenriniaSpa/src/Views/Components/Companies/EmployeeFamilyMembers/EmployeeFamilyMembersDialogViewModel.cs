using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Util;
using System;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeFamilyMembers;

/// <summary>
/// ViewModel para el diálogo de listado y gestión de los miembros de la unidad familiar de un empleado
/// </summary>
public class EmployeeFamilyMembersDialogViewModel : BaseSharedStateGridViewModel<EmployeeFamilyMemberDataView, EmployeeFamilyMember2>
{
	private readonly EmployeeFamilyMembersSharedStateService _employeeFamilyMembersState;

	/// <param name="appCommonsService">Añadido por DI</param>
	/// <param name="employeeFamilyMembersState">Añadido por DI</param>
	public EmployeeFamilyMembersDialogViewModel(IAppCommonsService appCommonsService, EmployeeFamilyMembersSharedStateService employeeFamilyMembersState) : base(appCommonsService, employeeFamilyMembersState)
	{
		_employeeFamilyMembersState = employeeFamilyMembersState;
	}

	/// <summary> The employee </summary>
	public Employee2 Employee { get; set; } = null!;

	/// <inheritdoc />
	protected override void OnNewItemForEdit(OnItemSelectedForCopyArgs<EmployeeFamilyMember2> args)
	{
		base.OnNewItemForEdit(args);

		// New rows are tied to the current employee, so Employee must be set before Add is used.
		args.Entity.IdEmployee = Employee.Id;
	}

	/// <inheritdoc />
	protected override async Task<IEnumerable<EmployeeFamilyMember2>> GetEntitiesFromStateAsync()
	{
		// Without an employee, no state lookup is made and the grid is empty.
		if (Employee == null)
			return Enumerable.Empty<EmployeeFamilyMember2>();
		var picklists = await _employeeFamilyMembersState.GetEntitiesAsync(Employee.Id);
		return picklists;
	}

	/// <summary>
	/// Agrega o actualiza un miembro de la unidad familiar en la grid y la actualiza
	/// </summary>
	public async Task AddOrUpdateEmployeeFamilyMemberAsync(EmployeeFamilyMember2 employeeFamilyMember)
	{
		// The same call is used for both new and edited members; the base AddDataItem is relied on
		// to replace an existing row rather than duplicate it.
		AddDataItem(new EmployeeFamilyMemberDataView(employeeFamilyMember));

		await NotifyDataChangedAsync();
	}
}
