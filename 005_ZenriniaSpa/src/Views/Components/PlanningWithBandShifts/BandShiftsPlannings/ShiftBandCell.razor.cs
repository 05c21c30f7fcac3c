/*
 * Blazor component that renders one planning grid cell for an employee's band shift on a given
 * day. It shows the shift band code plus warning, lock and info icons, whose tooltips describe
 * multiple assignments, an external shift's planning unit and the employee's absence proofs for
 * that day. All lookups go through the cascaded data: shift band labels, planning units, base
 * voices and the absence proofs held in its PlanningData.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings
{
    public class ShiftBandCell : ComponentBase
    {
        [CascadingParameter] BandShiftsPlanningsCascadeData CascadeData { get; set; } = new BandShiftsPlanningsCascadeData();
        [Parameter] public PlannedBandShift2 PlannedBandShift { get; set; }
        [Parameter] public long IdEmployee { get; set; }
        [Parameter] public DateTime Day { get; set; }
        [Parameter] public bool IsExternalShift { get; set; }
        [Parameter] public bool HasMultipleShifts { get; set; }

        /// <summary>
        /// Resolves the code by matching the band id against the cascaded shift band list. It
        /// returns empty when there is no shift or band, no match, or a null label. SingleOrDefault
        /// throws if the list holds the same id twice.
        /// </summary>
        string GetShiftBandCode()
        {
            if (PlannedBandShift?.IdShiftBand == null)
            {
                return string.Empty;
            }

            var idShiftBand = PlannedBandShift.IdShiftBand.Value;
            var code = CascadeData.ShiftBands
                .Where(o => o.Value == idShiftBand)
                .Select(o => o.Label)
                .SingleOrDefault();

            return code ?? string.Empty;
        }

        /// <summary>
        /// Returns null for non-external shifts or when the shift's planning unit is not among the
        /// cascaded units, so the lock icon's title then gets null. Otherwise the band code and
        /// unit name fill the format string's two placeholders.
        /// </summary>
        string GetExternalShiftDescription()
        {
            if (!IsExternalShift)
                return null;

            var idPlanningUnit = PlannedBandShift.IdPlanningUnit;

            if (!CascadeData.PlanningUnits.TryGetValue(idPlanningUnit, out var planningUnit))
                return null;

            var code = GetShiftBandCode();
            return string.Format(MainStrings.BandShiftsPlanning_ExternalShiftOnUnit, code, planningUnit.Name);
        }

        string GetAbsenceProofsDescription()
        {
            // With no entry for this employee, no info icon is drawn.
            if (!CascadeData.PlanningData.AbsenceProofsByIdEmployee.TryGetValue(IdEmployee, out var employeeAbsenceProof))
            {
                return null;
            }

            // Compares the proof's begin date with Day directly, so a Day carrying a time of day
            // matches nothing, and a proof is listed only on the day it begins.
            var proofs = employeeAbsenceProof.Where(o => o.BeginTime.Date == Day).ToArray();

            if (proofs.Length == 0)
            {
                return null;
            }

            var list = new System.Collections.Generic.List<string>();

            foreach (var proof in proofs)
            {
                // Testo di visualizzazione della giustificativo
                string text = null;

                // Vediamo se c'è una voce
                string voiceText = null;

                // An id of zero or less means no voice; an unknown id also leaves voiceText null,
                // and the text then omits the quoted voice.
                if (proof.IdVoice > 0 && CascadeData.BaseVoices.TryGetValue(proof.IdVoice, out var voice))
                {
                    voiceText = voice.Description;
                }

                // A complete absence takes precedence over an interval, and a proof that is
                // neither produces no text and is skipped. For example, an interval proof with
                // voice X from 09:00 to 11:00 yields the interval label, then 'X', then 09:00 -
                // 11:00 and a period, with times in the current culture's short format.
                if (proof.IsCompleteAbsenceProof())
                {
                    text = AppStrings.Commons_AbsenceProofComplete;

                    if (voiceText != null)
                    {
                        text += $" '{voiceText}'";
                    }

                    text += ".";
                }
                else if (proof.HasBeginEndInterval())
                {
                    text = AppStrings.Commons_AbsenceProof;

                    if (voiceText != null)
                    {
                        text += $" '{voiceText}'";
                    }

                    text += $" {proof.BeginTime.ToShortTimeString()} - {proof.EndTime.ToShortTimeString()}.";
                }

                if (!string.IsNullOrWhiteSpace(text))
                {
                    list.Add(text);
                }
            }

            // Gives one line per proof in the tooltip. If no proof produced text, the result is
            // empty and the info icon is not rendered.
            return string.Join('\n', list);
        }

        /// <summary>
        /// Descriptions are computed before rendering so the icon blocks can test them. Sequence
        /// numbers are fixed constants per source position, as Blazor's diffing expects.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var cssClass = "band-shifts-planning__shift-cell";
            var absenceProofsDescription = GetAbsenceProofsDescription();
            var externalShiftDescription = GetExternalShiftDescription();

            if (IsExternalShift)
            {
                cssClass += " band-shifts-planning__external-shift-cell";
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "band-shifts-planning__shift-name");
            builder.AddContent(4, GetShiftBandCode());
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "band-shifts-planning__shift-icons");

            if (HasMultipleShifts)
            {
                builder.OpenElement(8, "label");
                builder.AddAttribute(9, "title", "Turni multipli assegnati al dipendente");
                builder.OpenElement(10, "i");
                builder.AddAttribute(11, "class", "fas fa-exclamation-triangle as-color-warning");
                builder.CloseElement();
                builder.CloseElement();
            }

            if (IsExternalShift)
            {
                builder.OpenElement(12, "label");
                builder.AddAttribute(13, "title", externalShiftDescription);
                builder.OpenElement(14, "i");
                builder.AddAttribute(15, "class", "fas fa-lock as-color-danger");
                builder.CloseElement();
                builder.CloseElement();
            }

            if (!string.IsNullOrWhiteSpace(absenceProofsDescription))
            {
                builder.OpenElement(16, "label");
                builder.AddAttribute(17, "title", absenceProofsDescription);
                builder.OpenElement(18, "i");
                builder.AddAttribute(19, "class", "fas fa-info-circle as-color-info");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
