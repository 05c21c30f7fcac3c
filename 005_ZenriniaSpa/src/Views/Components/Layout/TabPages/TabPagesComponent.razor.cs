/*
 * Hosts the tab strip. It creates its own TabPagesController on initialization and re-renders on
 * every TabPagesStateChanged, and its close-all button calls CloseAll on that controller.
 */
namespace Zenrinia.Spa.Views.Components.Layout.TabPages
{
    public partial class TabPagesComponent
    {
        public TabPagesController Controller { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            Controller = new TabPagesController(null);
            Controller.TabPagesStateChanged += Controller_TabPagesStateChanged;
        }

        private void Controller_TabPagesStateChanged(object sender, EventArgs e)
        {
            StateHasChanged();
        }

        private void HandleCloseAllTabsButtonClicked()
        {
            Controller?.CloseAll();
        }
    }
}
