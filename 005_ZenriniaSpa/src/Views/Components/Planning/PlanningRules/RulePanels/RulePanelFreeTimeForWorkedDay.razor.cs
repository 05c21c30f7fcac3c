/*
 * Blazor panel that edits a planning rule's configuration entries for a week day and for free time
 * before and after it. On the first parameter set it copies the cascaded rule's configuration into
 * properties. The render tree binds those properties to a drop-down and two numeric boxes.
 * SaveConfiguration writes them back into the rule. Free time is stored in minutes but shown and
 * entered in whole hours.
 */
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.Util;
using Zenrinia.Spa.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules.RulePanels
{
    public class RulePanelFreeTimeForWorkedDay : ComponentBase, IPlanningRulePanel
    {
        /// <summary>
        /// Makes the configuration load only once, so later parameter updates do not reset values
        /// the user has edited but not yet saved.
        /// </summary>
        private bool _parametersSet;

        /// <summary>
        /// Must be supplied by an ancestor; both loading and saving dereference it and its
        /// PlanningRule.
        /// </summary>
        [CascadingParameter]
        private RulePanelsCascadeData CascadeData { get; set; }
        private int FreeTimeBeforeAsMinutes { get; set; }
        private int FreeTimeAfterAsMinutes { get; set; }
        private int WeekDay { get; set; }
        private IEnumerable<ValueLabelItem> WeekDays { get; } = UtilLocalization.GetWeekDays().ToValueLabels();

        protected override void OnParametersSet()
        {
            if (_parametersSet)
            {
                return;
            }

            _parametersSet = true;
            LoadConfiguration();
        }

        private void LoadConfiguration()
        {
            var config = CascadeData.PlanningRule.GetConfiguration();

            // A missing key leaves the out value null, so that property falls back to 0.
            config.TryGetValue("weekDay", out var weekDay);
            WeekDay = weekDay?.AsInt() ?? 0;

            config.TryGetValue("freeTimeAfterAsMinutes", out var freeTimeAfterAsMinutes);
            FreeTimeAfterAsMinutes = freeTimeAfterAsMinutes?.AsInt() ?? 0;

            config.TryGetValue("freeTimeBeforeAsMinutes", out var freeTimeBeforeAsMinutes);
            FreeTimeBeforeAsMinutes = freeTimeBeforeAsMinutes?.AsInt() ?? 0;
        }

        public void SaveConfiguration()
        {
            // Reuses the current configuration, so entries other than these three stay as
            // GetConfiguration returned them.
            var config = CascadeData.PlanningRule.GetConfiguration();
            config["weekDay"] = new(WeekDay);
            config["freeTimeAfterAsMinutes"] = new(FreeTimeAfterAsMinutes);
            config["freeTimeBeforeAsMinutes"] = new(FreeTimeBeforeAsMinutes);
            CascadeData.PlanningRule.SetConfiguration(config);
        }

        /// <summary>
        /// Any integer input is accepted, so validation always passes.
        /// </summary>
        public bool SupportCompetencesRestrictions => true;
        public bool Validate() => true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed constants that the renderer uses to diff the tree, so
            // they must stay stable and unique.
            builder.OpenElement(0, "fieldset");
            builder.AddAttribute(1, "class", "grid-form");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-rule-panel-free-time-for-worked-day__minimum-hours");

            builder.OpenComponent<AsDropDownList<ValueLabelItem, int>>(4);
            builder.AddAttribute(5, "Label", "Giorno");
            builder.AddAttribute(6, "Data", WeekDays);
            builder.AddAttribute(7, "Value", WeekDay);
            // Passing this as receiver makes the component re-render after the value changes.
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<int>(this, value => WeekDay = value));
            builder.CloseComponent();

            builder.OpenComponent<AsNumericTextBox<int>>(10);
            builder.AddAttribute(11, "Label", "Ore libere prima");
            // Integer division shows whole hours, so 150 minutes appears as 2. Entering 3 stores
            // 180, which drops any sub-hour minutes.
            builder.AddAttribute(12, "Value", FreeTimeBeforeAsMinutes / 60);
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<int>(this, value => FreeTimeBeforeAsMinutes = value * 60));
            builder.CloseComponent();

            builder.OpenComponent<AsNumericTextBox<int>>(15);
            builder.AddAttribute(16, "Label", "Ore libere dopo");
            builder.AddAttribute(17, "Value", FreeTimeAfterAsMinutes / 60);
            builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<int>(this, value => FreeTimeAfterAsMinutes = value * 60));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
