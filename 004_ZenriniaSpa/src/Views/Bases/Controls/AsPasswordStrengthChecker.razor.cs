/*
 * Shows the strength of a password as a progress bar. Each assignment of Password is scored by
 * UtilPasswordChecker, and the bar's label and fill are both derived from the stored
 * PasswordStrength.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using System;

namespace Zenrinia.Spa.Views.Bases.Controls {
    public class AsPasswordStrengthChecker : ComponentBase {
        public PasswordStrength PasswordStrength { get; private set; }

        [Parameter]
        public string CssClass { get; set; } = string.Empty;

        [Parameter]
        public string Password {
            // The password itself is never kept: the getter always returns an empty string, and
            // only the computed strength remains.
            get => string.Empty;
            set => PasswordStrength = UtilPasswordChecker.GetPasswordStrength(value);
        }

        public string PasswordStrengthDescription => UtilAppLocalization.GetEnumLabel(PasswordStrength);

        /// <summary>
        /// Each enum step is worth 20 points against the bar's fixed maximum of 100, e.g. an
        /// underlying value of 3 fills 60 of 100.
        /// </summary>
        public double PasswordStrengthPercent => 20 * (int)PasswordStrength;

        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
            __builder.OpenComponent<Zenrinia.Spa.Views.Bases.Controls.AsProgressBar>(0);
            __builder.AddAttribute(1, "CssClass", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(CssClass));
            __builder.AddAttribute(2, "Label", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(PasswordStrengthDescription));
            __builder.AddAttribute(3, "MaxValue", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Double>(100d));
            __builder.AddAttribute(4, "Value", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Double>(PasswordStrengthPercent));
            __builder.CloseComponent();
        }
    }
}
