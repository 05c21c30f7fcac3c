using FluentValidation;
using System.Linq;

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
          .Must(HasNoDuplicatedName)
            .WithMessage(o => Zenrinia.Spa.Resources.AppStrings.Validation_NameAlreadyInUse);  
    }

    private bool HasNoDuplicatedName(ApiApplicationEditDialogModel model, string code)
    {
      var addingApiApplications = _apiApplicationsState.GetEntitiesAsync();
      // Blocks synchronously on the shared state load, because Must takes a synchronous predicate.
      addingApiApplications.Wait();

      var apiApplications =
       addingApiApplications.Result
        .Where(o => o.Id != model.ApiApplication.Id)
        .Where(o => o.ApplicationName == model.ApiApplication.ApplicationName)
        .ToArray();

      return !apiApplications.Any();
    }
  }
}
