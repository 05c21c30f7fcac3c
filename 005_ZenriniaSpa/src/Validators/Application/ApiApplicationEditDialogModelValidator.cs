/*
 * Validates the API application edit dialog: the application name must pass the shared
 * AddValidateString check with arguments true and 100, and must not exactly equal the name of any
 * other application held in the shared state service, where the one being edited is excluded by
 * its Id.
 */
using FluentValidation;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Application.Dialogs;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Validators.Application
{
  public class ApiApplicationEditDialogModelValidator : AbstractValidator<ApiApplicationEditDialogModel>
  {
    private readonly ApiApplicationsSharedStateService _apiApplicationsState;

    public ApiApplicationEditDialogModelValidator(ApiApplicationsSharedStateService apiApplicationsState)
    {
      _apiApplicationsState = apiApplicationsState;

      RuleFor(data => data.ApiApplication.ApplicationName)
        .AddValidateString(true, 100)
          .MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(o => Zenrinia.Spa.Resources.AppStrings.Validation_NameAlreadyInUse);  
    }

    /// <summary>
    /// The code argument is ignored and the name is read from the model instead. Returns true when
    /// the filtered list is empty, so an empty state passes.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(ApiApplicationEditDialogModel model, string code, CancellationToken cancellationToken)
    {
      var addingApiApplications = await _apiApplicationsState.GetEntitiesAsync();

      var apiApplications =
       addingApiApplications
        .Where(o => o.Id != model.ApiApplication.Id)
        .Where(o => o.ApplicationName == model.ApiApplication.ApplicationName)
        .ToArray();

      return !apiApplications.Any();
    }
  }
}
