/*
 * Renders the body of one tab and, while that tab is selected, tells the hosted component that its
 * parent tab changed. It subscribes to the cascaded controller's TabPagesStateChanged in
 * OnInitialized and unsubscribes in Dispose, so a disposed body stops receiving events.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Layout.TabPages
{
    public sealed partial class TabPageBody : IDisposable
    {
        [Parameter]
        public string TabPageId { get; set; } = string.Empty;

        [Parameter]
        public Type TabPageComponentType { get; set; } = typeof(EmptyComponent);

        private DynamicComponent DynComponent { get; set; }

        [CascadingParameter]
        public TabPagesController Controller { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            if (Controller != null)
                Controller.TabPagesStateChanged += Controller_TabPagesStateChanged;
        }

        private void Controller_TabPagesStateChanged(object sender, TabPagesStateChangedArgs e)
        {
            // Hidden tabs are not notified. A selected tab is notified only when DynComponent is
            // set and its instance implements ITabPageComponent.
            if (IsVisible())
            {
                if (DynComponent?.Instance is ITabPageComponent tabPageComp)
                    tabPageComp.ParentTabPageUpdated();
            }
        }

        public bool IsVisible()
        {
            // Without a cascaded controller, a tab counts as neither selected nor loaded.
            return Controller?.IsTabPageSelected(TabPageId) ?? false;
        }

        public bool IsLoaded()
        {
            return Controller?.IsTabPageLoaded(TabPageId) ?? false;
        }

        public void Dispose()
        {
            if (Controller != null)
                Controller.TabPagesStateChanged -= Controller_TabPagesStateChanged;
        }
    }
}
