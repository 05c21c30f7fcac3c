using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Model.Application.Dialogs;

/// <summary>
/// Model of the API application edit dialog, so that a validator can be defined for it. Adapter of ApiApplication2.
/// </summary>
public class ApiApplicationEditDialogModel
{
    private readonly ApiApplication2 _apiApplication;

    public ApiApplicationEditDialogModel(ApiApplication2 apiApplication)
    {
        _apiApplication = apiApplication;
    }

    public ApiApplication2 ApiApplication => _apiApplication;

    /// <summary>
    /// A zero Id marks an application that has not been saved yet.
    /// </summary>
    public bool IsNewEntity => _apiApplication.Id == 0;
}
