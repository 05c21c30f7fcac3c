/*
 * Renders a labeled list box. It draws an outer div with the component's id and classes, then an
 * AsLabel showing Label. After that it draws either an unordered list, when Items has any element,
 * or a fixed message label when Items is empty. Each instance gets its own GUID-based Id unless
 * the caller passes one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public class AsListBox<TItem> : ComponentBase
    {
        #region Parameters

        [Parameter]
        public string CssClass { get; set; }

        /// <summary>
        /// Defaults to a fresh GUID string for each instance, so instances created without an
        /// explicit Id get distinct ids.
        /// </summary>
        [Parameter]
        public string Id { get; set; } = Guid.NewGuid().ToString();

        [Parameter]
        public string Label { get; set; } = string.Empty;

        [Parameter]
        public IEnumerable<TItem> Items { get; set; } = Enumerable.Empty<TItem>();

        [Parameter]
        public string TextField { get; set; } = "Label";

        [Parameter]
        public EventCallback<TItem> ValueChanged { get; set; }

        [Parameter]
        public bool IsHtmlText { get; set; } = default;

        /// <summary>
        /// Valore che definisce se il controllo è abilitato o meno.
        /// </summary>
        [Parameter]
        public bool IsEnabled { get; set; } = true;

        [Parameter]
        public Func<TItem, string> ItemTemplateRenderer { get; set; }

        #endregion

        #region Metodi            

        private string GetLabel(TItem item)
        {
            string result = string.Empty;

            if (item is null)
                return result;

            if(ItemTemplateRenderer is not null)
            {
                result = ItemTemplateRenderer(item);
            }
            else
            {
                object objVal = UtilReflection.GetPublicPropertyValue(item, TextField);

                if (objVal is not null)
                    if (objVal is string)
                        result = (string)objVal;
            }

            return result;
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        {
            // The base class is always present. A non-blank CssClass is appended after a space,
            // e.g. CssClass "wide" gives "as-list-box wide". Null, empty or whitespace-only values
            // leave just the base class.
            string cssClass = "as-list-box";

            if (!string.IsNullOrWhiteSpace(CssClass))
                cssClass += " " + CssClass;

            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "id",  Id);
            __builder.AddAttribute(2, "class",  cssClass);
            __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsLabel>(3);
            __builder.AddAttribute(4, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Label));
            __builder.CloseComponent();

            // Items.Any() chooses between the list and the empty-state label. The empty branch
            // shows a fixed message whose class is prefixed as-working-day-edit-dialog.
            if (Items.Any())
            {
                __builder.OpenElement(5, "ul");
                __builder.AddAttribute(6, "class", "as-list-view");

                foreach (TItem item in Items)
                {
                }

                __builder.CloseElement();
            }
            else
            {
                // Sequence numbers 7 to 9 differ from those of the list branch, so the renderer
                // can tell the two branches apart when Items switches between empty and non-empty.
                __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsLabel>(7);
                __builder.AddAttribute(8, "CssClass", "as-working-day-edit-dialog__no-items-label");
                __builder.AddAttribute(9, "Label", "Nessuna anomalia");
                __builder.CloseComponent();
            }
            __builder.CloseElement();
        }
    }

        #endregion
    }

}
