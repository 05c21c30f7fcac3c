/*
 * Renders a Telerik switch inside an as-switch div, followed by an optional label element and
 * validation message. Toggling flows through the Value setter, which notifies the parent twice:
 * first through the ValueChanged event callback, then through the plain ValueChangedCallback
 * delegate, which also receives this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Linq.Expressions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Controls {
    public class AsSwitch : ComponentBase {
        private bool _value;

        #region Parameters

        /// <summary>
        /// A fresh GUID for each instance, so the label's for attribute matches the switch even
        /// when the caller passes no Id.
        /// </summary>
        [Parameter]
        public string Id { get; set; } = Guid.NewGuid().ToString();

        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        [Parameter]
        public string Label { get; set; } = string.Empty;

        /// <summary>
        /// The on and off texts default to shared application resource strings, and a caller can
        /// override either one.
        /// </summary>
        [Parameter]
        public string OnLabel { get; set; } = AppStrings.Commons_OnLabel;

        [Parameter]
        public string OffLabel { get; set; } = AppStrings.Commons_OffLabel;

        [Parameter]
        public bool Enabled { get; set; } = true;

        [Parameter]
        public string Width { get; set; } = "100%";

        [Parameter]
        public bool Value {
            get => _value;
            set {
                // Both notifications fire only when the value actually flips, including when the
                // parent passes a new Value as a parameter. ValueChanged's task is not awaited and
                // ValueChangedCallback runs synchronously right after it, so the delegate may run
                // before the parent's async handler completes.
                if (_value != value) {
                    _value = value;
                    ValueChanged.InvokeAsync(value);
                    ValueChangedCallback?.Invoke(this, value);
                }
            }
        }

        [Parameter]
        public EventCallback<bool> ValueChanged { get; set; } = default!;

        /// <summary>
        /// A plain delegate rather than an EventCallback, so invoking it does not by itself make
        /// Blazor re-render the receiving component. It gets the sender, so one handler can tell
        /// several switches apart.
        /// </summary>
        [Parameter]
        public Action<AsSwitch, bool> ValueChangedCallback { get; set; }

        /// <summary>
        /// Espressione che consente di recuperare il valore della property associata.
        /// </summary>
        [Parameter]
        public Expression<Func<bool>> Validate { get; set; } = default!;

        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "as-switch");
            __builder.OpenComponent<Telerik.Blazor.Components.TelerikSwitch<bool>>(2);
            __builder.AddAttribute(3, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Id));
            __builder.AddAttribute(4, "Class", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(CssClass));
            __builder.AddAttribute(5, "Enabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Enabled));
            __builder.AddAttribute(6, "Width", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Width));
            __builder.AddAttribute(7, "OnLabel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(OnLabel));
            __builder.AddAttribute(8, "OffLabel", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(OffLabel));
            __builder.AddAttribute(9, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Boolean>(Value));
            __builder.AddAttribute(10, "ValueChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Boolean>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value))));
            __builder.AddAttribute(11, "ValueExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Boolean>>>(() => Value));
            __builder.CloseComponent();

            // The label is emitted only for a non-blank Label. Its class adds as-switch-disabled
            // when Enabled is false; otherwise the class ends with a trailing space, e.g.
            // "as-switch-label ".
            if (!string.IsNullOrWhiteSpace(Label))
            {
            __builder.OpenElement(12, "label");
            __builder.AddAttribute(13, "for", Id);
            __builder.AddAttribute(14, "class", $"as-switch-label {(Enabled ? "" : "as-switch-disabled")}");
            __builder.AddContent(15,  Label );
            __builder.CloseElement();
        }

            // Validate defaults to null, so no message is rendered unless it is set. When it is
            // set, ValidationMessage needs a cascading EditContext.
            if (Validate is not null)
            {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationMessage<System.Boolean>>(16);
            __builder.AddAttribute(17, "For", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<System.Boolean>>>(Validate));
            __builder.CloseComponent();
        }
            // Closes the as-switch div, so the label and the validation message sit inside the
            // same wrapper as the switch.
            __builder.CloseElement();
        }
        }
    }
}
