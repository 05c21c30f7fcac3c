/*
 * Wraps Blazor's EditForm, always switching off browser autocomplete and building its class list
 * from two layout flags, then renders the caller's content inside the form.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Bases.Forms
{
    public class AsEditForm : ComponentBase
    {
        [Parameter]
        public bool DisplayFlex { get; set; } = true;

        [Parameter]
        public bool FlexColumn { get; set; }

        [Parameter]
        public object Model { get; set; } = new();

        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With the defaults (DisplayFlex true, FlexColumn false) the class is "as-edit-form
            // as-flex-form". Setting FlexColumn as well gives "as-edit-form as-flex-form
            // as-flex-col".
            var cssClass = "as-edit-form";

            if (DisplayFlex)
            {
                cssClass += " as-flex-form";
            }

            if (FlexColumn)
            {
                cssClass += " as-flex-col";
            }


            var additionalAttributes = new Dictionary<string, object>()
                                       {
                                           {"autocomplete", "off"},
                                           {"class", cssClass}
                                       };

            builder.OpenComponent<EditForm>(0);
            builder.AddAttribute(1, nameof(EditForm.Model), this.Model);
            builder.AddAttribute(2, nameof(EditForm.AdditionalAttributes), additionalAttributes);
            // The EditContext handed to the child template is not used. ChildContent is rendered
            // as is, so inner content does not receive the context through this wrapper.
            builder.AddAttribute(3, nameof(EditForm.ChildContent), (RenderFragment<EditContext>) (context => childBuilder => { childBuilder.AddContent(4, ChildContent); }));
            builder.CloseComponent();
        }
    }
}
