/*
 * Renders one tab header: a click on it selects the tab through the cascaded controller, and its
 * close button closes the tab. The _closeClickPending flag links the two handlers, so one header
 * click that follows a close click is dropped.
 */
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Layout.TabPages
{
    public partial class TabPageHeader : ComponentBase
    {
        [Parameter]
        public string TabPageId { get; set; }

        [Parameter]
        public string Title { get; set; }

        [Parameter]
        public bool IsClosableTab { get; set; }

        [CascadingParameter]
        protected TabPagesController Controller { get; set; }

        private bool _closeClickPending;

        /// <summary>
        /// A click on the close button also bubbles to the header; that bubbled click is skipped so the closed tab is not selected.
        /// </summary>
        private void HandleTabHeaderClick()
        {
            if (_closeClickPending)
            {
                _closeClickPending = false;
                return;
            }

            Controller?.SelectTabPage(TabPageId);
        }

        private void HandleCloseButtonClick()
        {
            // The close button is expected only on closable tabs, so a click on a non-closable one
            // is treated as a caller error.
            if (!IsClosableTab)
                throw new InvalidOperationException($"The tab with ID {TabPageId} is not closabled, the close button clicked event should not be raised.");

            // The flag is set before closing so that it is already in place when the following
            // header click arrives.
            _closeClickPending = true;
            Controller?.CloseTabPage(TabPageId);
        }

        public bool IsSelected()
        {
            return Controller?.IsTabPageSelected(TabPageId) ?? false;
        }
    }
}
