/*
 * Renders one totalizer result as a card. The header holds the definition label, a headline value
 * and the computation date. Totalizers whose accrued computation mode is not DoNotCompute also get
 * a body listing the breakdown of values. Every number is formatted with two decimals. Two static
 * helpers emit a label and amount pair, each inside its own render tree region, so they can be
 * called several times with their own internal sequence numbers.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Resources;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Attendance.Totalizers
{
    public sealed class TotalizerCard : ComponentBase
    {
        /// <summary>
        /// Empty placeholder emitted in place of each hidden expected value, so the body keeps the
        /// same number of slots.
        /// </summary>
        private const string HiddenValueMarkup = "<div class=\"totalizer-card__value--hidden\"></div>";

        /// <summary>
        /// Must not be null: BuildRenderTree reads it straight away with no null check.
        /// </summary>
        [Parameter]
        public TotalizerResultDataView Data { get; set; }

        /// <summary>
        /// Appended after the fixed classes; the dialog passes "as-hidden" to hide a filtered-out
        /// card.
        /// </summary>
        [Parameter]
        public string Class { get; set; }

        [Parameter]
        public bool ShowExpectedValues { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var definition = Data.SourceTotalizerDefinition;
            // Chooses the layout: accrued totalizers show the remaining total in the header plus
            // the body, others show only the current computed value.
            var isAccrued = definition.AccruedComputationMode != TotalizerAccruedComputationMode2.DoNotCompute;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "totalizer-card card " + Class);

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "totalizer-card__header card-header");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "totalizer-card__totalizer-name");
            builder.AddContent(6, Data.TotalizerDefinitionLabel);
            // Day-based units get the localized days abbreviation after the label.
            if (definition.UnitType == VoiceUnitType2.AsDays)
            {
                builder.OpenElement(7, "span");
                builder.AddContent(8, " (");
                builder.AddContent(9, AppStrings.Commons_Days_Abbr);
                builder.AddContent(10, ") ");
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "totalizer-card__title-value");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "totalizer-card__title-value-container");
            if (!isAccrued)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "totalizer-card__value-name");
                builder.AddContent(17, AppStrings.TotalizerCard_CurrentValue);
                builder.CloseElement();
                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "class", "totalizer-card__value-amount");
                // F2 gives two decimals, e.g. 7.5 becomes "7.50", using the current culture's
                // decimal separator.
                builder.AddContent(20, Data.ComputedValue.ToString("F2"));
                builder.CloseElement();
            }
            else
            {
                RenderValueParts(builder, 21, AppStrings.TotalizerCard_RemainingTotal, Data.RemainingTotal.ToString("F2"));
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "totalizer-card__totalizer-computed-at");
            builder.OpenElement(24, "span");
            builder.AddContent(25, AppStrings.TotalizerCard_ComputedAt);
            builder.CloseElement();
            builder.AddMarkupContent(26, "&nbsp;");
            // The computed-at caption is always rendered; the date follows it only when one is
            // set.
            if (Data.ComputedDate.HasValue)
            {
                builder.OpenElement(27, "span");
                builder.AddContent(28, Data.ComputedDate.Value.ToShortDateString());
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();

            // The body exists only for accrued totalizers.
            if (isAccrued)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "totalizer-card__body card-body");

                RenderValue(builder, 31, "totalizer-card__initial-value", AppStrings.Totalizers_DueValue, Data.InitialValue.ToString("F2"));
                RenderValue(builder, 32, "totalizer-card__computed-value", AppStrings.Totalizers_Used, Data.ComputedValue.ToString("F2"));
                RenderValue(builder, 33, "totalizer-card__remaining-current-value", AppStrings.TotalizerCard_CurrentRemainingValue, Data.RemainingValue.ToString("F2"));
                RenderValue(builder, 34, "totalizer-card__remaining-previous-value", AppStrings.TotalizerCard_RemainingPreviousValue, Data.ReportedValue.ToString("F2"));
                RenderValue(builder, 35, "totalizer-card__accrued-value", AppStrings.Totalizers_Accrued, Data.AccruedValue.ToString("F2"));
                RenderValue(builder, 36, "totalizer-card__remaining-on-computed-value", AppStrings.Totalizers_RemainingOnComputed, Data.RemainingOnComputed.ToString("F2"));

                // Each expected value is either rendered or replaced by the placeholder, never
                // both.
                if (ShowExpectedValues)
                {
                    RenderValue(builder, 37, "totalizer-card__expected-value", AppStrings.Totalizers_Expected, Data.Expected.ToString("F2"));
                }
                else
                {
                    builder.AddMarkupContent(38, HiddenValueMarkup);
                }

                if (ShowExpectedValues)
                {
                    RenderValue(builder, 39, "totalizer-card__remaining-expected-value", AppStrings.Totalizers_ExpectedRemaining, Data.ExpectedRemaining.ToString("F2"));
                }
                else
                {
                    builder.AddMarkupContent(40, HiddenValueMarkup);
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Wraps one label and amount pair in a div carrying the shared value class plus cssClass;
        /// the region lets a single outer sequence number stand for the whole block.
        /// </summary>
        private static void RenderValue(RenderTreeBuilder builder, int sequence, string cssClass, string label, string amount)
        {
            // Sequence numbers restart inside a region, so the literal 0 to 2 below do not collide
            // with the caller's numbers.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "totalizer-card__value " + cssClass);
            RenderValueParts(builder, 2, label, amount);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits the label span, a space and the amount span; called directly for the header and
        /// through RenderValue for the body.
        /// </summary>
        private static void RenderValueParts(RenderTreeBuilder builder, int sequence, string label, string amount)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "totalizer-card__value-name");
            builder.AddContent(2, label);
            builder.CloseElement();
            builder.AddMarkupContent(3, " ");
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", "totalizer-card__value-amount");
            builder.AddContent(6, amount);
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
