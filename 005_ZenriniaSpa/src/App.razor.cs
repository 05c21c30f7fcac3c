/*
 * Root Blazor component: on startup it boots the main JS module through the interop factory, then
 * hides the page loader. Its render tree is built by hand rather than in markup. Cascading
 * authentication state wraps a Router that scans the Program assembly. Matched routes render
 * through AuthorizeRouteView with MainLayout, and users who fail authorization see
 * NotAuthorizedPage. Unmatched URLs show Error404 inside EmptyLayout.
 */
using System.Threading.Tasks;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.Views.Pages.Application;
using Zenrinia.Spa.Views.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Error404 = Zenrinia.Spa.Views.Components.Error404;

namespace Zenrinia.Spa
{
    public class App : ComponentBase
    {
        /// <summary>
        /// Servicio para interoperar con JS.
        /// </summary>
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private IJsInteropObjectsFactoryService JsInteropObjectsFactory { get; set; }

        /// <summary>
        /// Inicia la aplicación.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Awaited before hiding the loader, so the loader stays up until the main module is
            // ready; if this call throws, HideLoaderAsync is never reached.
            await this.JsInteropObjectsFactory.BootstrapMainModuleAsync();

            // oculta el cargador
            await CommonsJs.HideLoaderAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0–14 are fixed constants spread across the nested helper
            // fragments, so the renderer can match frames by source position between renders.
            builder.OpenComponent<CascadingAuthenticationState>(0);
            builder.AddAttribute(1, nameof(CascadingAuthenticationState.ChildContent), (RenderFragment)this.BuildRouter);
            builder.CloseComponent();
        }

        private void BuildRouter(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Router>(2);
            builder.AddAttribute(3, nameof(Router.AppAssembly), typeof(Program).Assembly);
            // Found expects a RenderFragment<RouteData>, so BuildFound returns a new fragment for
            // each matched route.
            builder.AddAttribute(4, nameof(Router.Found), (RenderFragment<RouteData>)this.BuildFound);
            builder.AddAttribute(10, nameof(Router.NotFound), (RenderFragment)this.BuildNotFound);
            builder.CloseComponent();
        }

        private RenderFragment BuildFound(RouteData routeData) => builder =>
        {
            builder.OpenComponent<AuthorizeRouteView>(5);
            builder.AddAttribute(6, nameof(AuthorizeRouteView.RouteData), routeData);
            builder.AddAttribute(7, nameof(AuthorizeRouteView.DefaultLayout), typeof(MainLayout));
            // The lambda ignores the AuthenticationState and hands back BuildNotAuthorized as the
            // fragment to render.
            builder.AddAttribute(8, nameof(AuthorizeRouteView.NotAuthorized), (RenderFragment<AuthenticationState>)(_ => this.BuildNotAuthorized));
            builder.CloseComponent();
        };

        private void BuildNotAuthorized(RenderTreeBuilder builder)
        {
            builder.OpenComponent<NotAuthorizedPage>(9);
            builder.CloseComponent();
        }

        private void BuildNotFound(RenderTreeBuilder builder)
        {
            builder.OpenComponent<LayoutView>(11);
            // The 404 page uses EmptyLayout instead of MainLayout, so it is shown without the main
            // application chrome.
            builder.AddAttribute(12, nameof(LayoutView.Layout), typeof(EmptyLayout));
            builder.AddAttribute(13, nameof(LayoutView.ChildContent), (RenderFragment)(content =>
            {
                content.OpenComponent<Error404>(14);
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
