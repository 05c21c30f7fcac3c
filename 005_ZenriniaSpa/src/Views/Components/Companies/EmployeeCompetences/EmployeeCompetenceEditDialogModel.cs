/*
 * Wraps an EmployeeCompetence2 entity for the competence edit dialog and validates it. The
 * parameterless constructor wraps a new entity, and the other constructor wraps the one it is
 * given. The validator runs the shared AddValidateString rule on the name. Only if that passes
 * does it check the name asynchronously against the competences held in shared state, skipping the
 * entity with the same Id.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCompetences;

/// <summary>
/// Comment: Modelo de datos que se utiliza en el componente EmployeeCompetenceEditDialog.
/// </summary>
public class EmployeeCompetenceEditDialogModel
{
	private readonly EmployeeCompetence2 _employeeCompetence;

	public EmployeeCompetenceEditDialogModel()
	{
		// Comment: Constructor sin parámetros.
		_employeeCompetence = new();
	}

	public EmployeeCompetenceEditDialogModel(EmployeeCompetence2 employeeCompetence)
	{
		_employeeCompetence = employeeCompetence;
	}

	public EmployeeCompetence2 EmployeeCompetence => _employeeCompetence;

	/// <summary>
	/// Only an Id of exactly 0 counts as new.
	/// </summary>
	public bool IsNewEntity => EmployeeCompetence.Id == 0L;
}

/// <summary>
/// Comment: Validador de la entidad EmployeeCompetenceEditDialogModel.
/// </summary>
public class EmployeeCompetenceEditDialogModelValidator : AbstractValidator<EmployeeCompetenceEditDialogModel>
{
	private readonly EmployeeCompetencesSharedStateService _employeeCompetencesState;

	public EmployeeCompetenceEditDialogModelValidator(EmployeeCompetencesSharedStateService employeeCompetencesState)
	{
		// Comment: Estado compartido del Página, con el que se trabaja.
		_employeeCompetencesState = employeeCompetencesState;

		// Cascade Stop keeps the duplicate lookup from running once the string rule has failed.
		RuleFor(data => data.EmployeeCompetence.Name)
			.Cascade(CascadeMode.Stop)
			.AddValidateString(true, 100)
			.MustAsync(HasNoDuplicatedNameAsync)
			.WithMessage(AppStrings.Validation_NameAlreadyInUse);

	}

	private async Task<bool> HasNoDuplicatedNameAsync(EmployeeCompetenceEditDialogModel model, string name, CancellationToken cancellationToken)
	{
		var EmployeeCompetences = await _employeeCompetencesState.GetEntitiesAsync();

		// Excluding the own Id lets an edited competence keep its name; editing Id 5 named "A"
		// passes unless another Id, say 7, has a name that SameName matches.
		return !EmployeeCompetences.Any(o => o.Id != model.EmployeeCompetence.Id && o.Name.SameName(model.EmployeeCompetence.Name));
	}
}
