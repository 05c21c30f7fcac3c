/*
 * Validates the dialog model's name: it must pass the shared string checks and must not match
 * another loaded qualification's name.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Companies.Qualifications;

public class QualificationEditDialogModelValidator : AbstractValidator<QualificationEditDialogModel>
{
    private readonly QualificationsSharedStateService _qualificationsState;

    public QualificationEditDialogModelValidator(QualificationsSharedStateService qualificationsState)
    {
        _qualificationsState = qualificationsState;

        RuleFor(data => data.Qualification.Name)
            .Cascade(CascadeMode.Stop)

            .AddValidateString()
            .MustAsync(HasNoDuplicatedNameAsync).WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// Fetches all qualifications from shared state and skips the entity with the same Id, so an
    /// existing record keeps its own name. A new entity (Id 0) is compared against every loaded
    /// qualification whose Id is not 0, using UtilValidation.SameName.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(QualificationEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var qualifications = await _qualificationsState.GetEntitiesAsync();
        return !qualifications.Any(o => o.Id != model.Qualification.Id && UtilValidation.SameName(o.Name, model.Qualification.Name));
    }
}
