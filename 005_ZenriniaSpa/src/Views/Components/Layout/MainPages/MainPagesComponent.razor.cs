/*
 * Hosts a tab strip and opens pages in it. After the first render it opens a fixed dashboard tab
 * that cannot be closed. Afterwards it opens or reveals tabs in two ways: when an
 * ActivateComponent message arrives through the messenger service, or when TryShowPage is called.
 * Both routes look up tab metadata by id in a catalogue this component owns, then pass it to the
 * tab strip's controller. The messenger subscription taken in OnInitialized is dropped again in
 * Dispose.
 */
using Zenrinia.Spa.Resources;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Model.Application.ComponentsMessageArgs.Commons;
using Zenrinia.Spa.Services.Application.ComponentsMessaging;
using Zenrinia.Spa.Views.Components.Application.Dashboard;
using Zenrinia.Spa.Views.Components.Layout.TabPages;
#nullable disable
namespace Zenrinia.Spa.Views.Components.Layout.MainPages;

public sealed class MainPagesComponent : ComponentBase, IDisposable
{
    [Inject] private ILogger<MainPagesComponent> Logger { get; set; }
    [Inject] private IComponentsMessengerService ComponentsMessanger { get; set; }

    private TabPagesComponent TabPages { get; set; }
    private readonly TabPagesCatalogue _tabPagesCatalogue = new();

    protected override void OnInitialized()
    {
        ComponentsMessanger.Subscribe(HandleActivateComponentCallback, ComponentMessageType.ActivateComponent);
    }

    protected override void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            // TabPages is only assigned by the reference capture during rendering, so this is the
            // earliest point where its controller can be reached. The firstRender check keeps the
            // dashboard from being reopened on every later render.
            TabPages?.Controller?.CreateOrShowTabComponent(new TabComponentMetadata("dashboard",
                MainStrings.TabPage_Dashboard, typeof(DashboardComponent))
            {
                IsClosable = false
            });
        }
    }

    private void HandleActivateComponentCallback(ComponentMessageEventArgs args)
    {
        // Messages of this type whose payload is not ActivateComponentArgs are ignored.
        if (args.Message.MessageArgs is not ActivateComponentArgs tempArgs)
            return;

        if (!_tabPagesCatalogue.TryGetComponentMetadata(tempArgs.ComponentId, out var metadata))
            return;

        if(metadata == null)
            return;
        
        TabPages?.Controller?.CreateOrShowTabComponent(metadata);
    }

    public void CloseAll() => TabPages?.Controller?.CloseAll();

    /// <summary>
    /// Returns false and logs when the id is unknown. Returns true as soon as the catalogue has
    /// metadata, even if the tab strip has not rendered yet and nothing is shown.
    /// </summary>
    public bool TryShowPage(string pageId)
    {
        if (_tabPagesCatalogue.TryGetComponentMetadata(pageId, out var metadata))
        {
            TabPages?.Controller?.CreateOrShowTabComponent(metadata);
            return true;
        }

        Logger.LogInformation("No metadata found for page ID {ID}", pageId);
        return false;
    }

    public void Dispose() => ComponentsMessanger?.Unsubscribe(HandleActivateComponentCallback);

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<TabPagesComponent>(0);
        // Stores the rendered tab strip instance so the methods above can reach its controller.
        __builder.AddComponentReferenceCapture(1, component => TabPages = (TabPagesComponent)component);
        __builder.CloseComponent();
    }
}
