/*
 * Dialog that fetches license state over RPC when Show is called, then becomes visible; confirming
 * only hides it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Licenses;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Application.Dialogs.DomainLicense;

public partial class DomainLicenseDialog
{
    [Inject]
    private ILogger<DomainLicenseDialog> Logger { get; set; }

    [Inject]
    private ILicenseRpc LicenseRpc { get; set; }

    /// <summary>
    /// Starts as an empty instance, so the markup has an object even if loading fails.
    /// </summary>
    private LicenseStateInfo Data { get; set; } = new();

    private bool IsVisible { get; set; }

    private void ConfirmDialog()
    {
        Hide();
    }
    
    private void Hide()
    {
        IsVisible = false;
        // Hide and Show are called from outside the render cycle, so a re-render has to be
        // requested explicitly.
        StateHasChanged();
    }

    /// <summary>
    /// Callers cannot await this method; an RPC failure is logged and the dialog still opens,
    /// showing whatever Data held before.
    /// </summary>
    public async void Show()
    {
        try
        {
            Data = await LicenseRpc.GetLicenseStateAsync();
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Errore nel caricamento dei dati di licenza.");
        }
        
        IsVisible = true;
        StateHasChanged();
    }
}
