/*
 * Backs a dialog that edits a CompanyJobsConfiguration2. The constructor parses the
 * configuration's serialized sequences into voice lists picked from BaseVoices and into an ordered
 * list of job naming components. The add, delete and move methods edit those lists, and
 * SaveDataToConfiguration serializes them back into the same configuration object. Each change
 * replaces a list with a new array: voice lists stay sorted by label with no duplicate ids, and
 * selected naming components keep their order in SortIndex, renumbered to 0..n-1 after each
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.CompanyJobsConfigurations
{
    public class CompanyJobsConfigurationEditDialogModel
    {
        public JobNamingComponent JobNamingComponentToAdd { get; set; } = JobNamingComponent.None;

        public CompanyJobsConfigurationEditDialogModel()
        {
            this.CompanyJobsConfiguration = new CompanyJobsConfiguration2();
        }

        public CompanyJobsConfigurationEditDialogModel(
            CompanyJobsConfiguration2 companyJobsConfiguration, IEnumerable<LongValueLabel> baseVoices)
        {

            // BaseVoices must be assigned before loading, because LoadDataFromConfiguration builds
            // both voice lists by filtering it; otherwise they would come out empty.
            this.BaseVoices = baseVoices;
            this.CompanyJobsConfiguration = companyJobsConfiguration;
            this.LoadDataFromConfiguration(companyJobsConfiguration);
        }

        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// SaveDataToConfiguration writes its results into the object held here, not into a copy
        /// made by this model.
        /// </summary>
        public CompanyJobsConfiguration2 CompanyJobsConfiguration { get; init; }

        public long? IdBaseVoiceToAddForPresenceTotals { get; set; }

        public long? IdBaseVoiceToAddForOvertimeTotals { get; set; }

        public IEnumerable<LongValueLabel> VoicesForPresenceTotals { get; set; } = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<LongValueLabel> VoicesForOvertimeTotals { get; set; } = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<TypedValueLabelItem<ClockingRoundingType2>> JobResultRoundingTypes { get; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingRoundingType2>();

        public IEnumerable<TypedValueLabelItem<EmployeesHyerarchy2>> EmployeesHierarchies { get; } = UtilAppLocalization.GetEnumTranslationLabels<EmployeesHyerarchy2>();

        public IEnumerable<TypedValueLabelItem<JobComputationMode>> JobComputationModes { get; } = UtilAppLocalization.GetEnumTranslationLabels<JobComputationMode>();

        public IEnumerable<TypedValueLabelItem<JobClockingComputationMode>> JobClockingComputationModes { get; } = UtilAppLocalization.GetEnumTranslationLabels<JobClockingComputationMode>();

        /// <summary>
        /// It has all the naming components like signage, project and type, NOT ordered by any specific criteria.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<JobNamingComponent>> JobNamingComponents { get;  }
            = UtilAppLocalization.GetEnumTranslationLabels<JobNamingComponent>(new[] { default(JobNamingComponent) });

        /// <summary>
        /// After every add, delete or move, each item's SortIndex equals its position in this
        /// array.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<JobNamingComponent>> SelectedJobNamingComponents { get; set; } = Enumerable.Empty<TypedValueLabelItem<JobNamingComponent>>();

        /// <summary>
        /// Removes item from the VoicesForPresenceTotals collection if it's present.
        /// </summary>
        /// <param name="idBaseVoice"></param>
        public void DeleteBaseVoiceForPresenceTotals(long idBaseVoice)
        {
            // Items with a null Value are kept; an id that is not present leaves the list
            // unchanged in content.
            this.VoicesForPresenceTotals = this.VoicesForPresenceTotals
                .Where(o => !(o.Value is not null && o.Value.Value == idBaseVoice))
                .ToArray();
        }

        /// <summary>
        /// Removes item from the VoicesForOvertimeTotals collection if it's present.
        /// </summary>
        /// <param name="idBaseVoice"></param>
        public void DeleteBaseVoiceForOvertimeTotals(long idBaseVoice)
        {
            this.VoicesForOvertimeTotals = this.VoicesForOvertimeTotals
                .Where(o => !(o.Value is not null && o.Value.Value == idBaseVoice))
                .ToArray();
        }

        /// <summary>
        /// Adds the base voice and sorts the VoicesForPresenceTotals collection alphabetically.
        /// </summary>
        /// <param name="idBaseVoice"></param>
        public void AddIdBaseVoiceForPresenceTotals(long idBaseVoice)
        {
            // Adding an id that is already listed does nothing, so the list holds each id at most
            // once.
            if (this.VoicesForPresenceTotals.Any(o => o.Value is not null && o.Value.Value == idBaseVoice))
            {
                return;
            }

            // Single throws InvalidOperationException when the id matches no base voice or more
            // than one.
            var voice = this.BaseVoices.Single(o => o.Value == idBaseVoice);
            var voiceList = this.VoicesForPresenceTotals.ToList();
            voiceList.Add(voice);
            // The list is re-sorted by label after each add: adding "Bonus" to ["Night", "Travel"]
            // gives ["Bonus", "Night", "Travel"].
            this.VoicesForPresenceTotals = voiceList.OrderBy(o => o.Label).ToArray();
        }

        /// <summary>
        /// Adds the base voice and sorts the VoicesForOvertimeTotals collection alphabetically.
        /// </summary>
        /// <param name="idBaseVoice"></param>
        public void AddIdBaseVoiceForOvertimeTotals(long idBaseVoice)
        {
            // Same duplicate guard, Single lookup and label sorting as the presence list.
            if (this.VoicesForOvertimeTotals.Any(o => o.Value is not null && o.Value.Value == idBaseVoice))
            {
                return;
            }

            var voice = this.BaseVoices.Single(o => o.Value == idBaseVoice);
            var voiceList = this.VoicesForOvertimeTotals.ToList();
            voiceList.Add(voice);
            this.VoicesForOvertimeTotals = voiceList.OrderBy(o => o.Label).ToArray();
        }

        public void DeleteJobNamingComponent(JobNamingComponent jobNamingComponent)
        {
            this.SelectedJobNamingComponents = this.SelectedJobNamingComponents
                .Where(o => o.Value != jobNamingComponent)
                .ToArray();

            // Clears SortIndex on every available component that Contains does not find among the
            // selected items.
            foreach(var component in this.JobNamingComponents)
            {
                if (!this.SelectedJobNamingComponents.Contains(component))
                {
                    component.SortIndex = 0;
                }
            }

            // Renumbering closes the gap left by the removed item: indices 0, 2 become 0, 1.
            this.SortSelectedJobNamingComponents();
        }

        public void AddJobNamingComponent(JobNamingComponent jobNamingComponent)
        {
            if (this.SelectedJobNamingComponents.Any(o => o.Value == jobNamingComponent))
            {
                return;
            }

            // Renumbering first makes the count equal to the next free index, so the new item
            // sorts last: with two selected, it gets SortIndex 2.
            this.SortSelectedJobNamingComponents();

            int selectedItemsCount = this.SelectedJobNamingComponents.Count();
            var itemToAdd = new TypedValueLabelItem<JobNamingComponent>()
            {
                SortIndex = selectedItemsCount,
                Label = UtilAppLocalization.GetEnumLabel(jobNamingComponent),
                Value = jobNamingComponent
            };

            var selectedItemsList = this.SelectedJobNamingComponents.ToList();
            selectedItemsList.Add(itemToAdd);
            this.SelectedJobNamingComponents = selectedItemsList.ToArray();
        }

        private void SortSelectedJobNamingComponents()
        {
            // OrderBy is stable, so items with equal SortIndex keep their current relative order
            // before being renumbered 0..n-1.
            var selected = this.SelectedJobNamingComponents.OrderBy(o => o.SortIndex).ToArray();

            for(int i = 0; i < selected.Length; i++)
            {
                selected[i].SortIndex = i;
            }

            this.SelectedJobNamingComponents = selected;
        }

        public void SaveDataToConfiguration()
        {
            // Voice ids are serialized in label order, since both voice lists are kept sorted that
            // way.
            this.CompanyJobsConfiguration.IdAdditionalVoicesToShowAsOvertime = UtilSimpleSerializer.ValuesToSequence2(
                this.VoicesForOvertimeTotals.Select(o => o.Value).ToArray());

            this.CompanyJobsConfiguration.IdAdditionalVoicesToShowAsTime = UtilSimpleSerializer.ValuesToSequence2(
                this.VoicesForPresenceTotals.Select(o => o.Value).ToArray());

            // Naming components are stored as their int values in SortIndex order, which
            // LoadDataFromConfiguration restores through AddJobNamingComponent.
            this.CompanyJobsConfiguration.JobNamingConfiguration = UtilSimpleSerializer.ValuesToSequence2(
                this.SelectedJobNamingComponents.Select(o => (int)o.Value).ToArray());
        }

        internal void MoveUpJobNamingComponent(JobNamingComponent jobNamingComponent)
        {
            var position = this.GetJobNamingComponentPositionInSelectedItemsCollection(jobNamingComponent);

            // Position -1 (not selected) and 0 (already first) both return without change.
            if (position < 1)
            {
                return; // it's already in first position!
            }

            var comp1 = this.SelectedJobNamingComponents.ElementAt(position);
            var comp2 = this.SelectedJobNamingComponents.ElementAt(position - 1);

            // The two SortIndex values are swapped and the sort applies it: moving C up in [A, B,
            // C] sets C to 1 and B to 2, giving [A, C, B].
            comp1.SortIndex = position - 1;
            comp2.SortIndex = position;

            this.SortSelectedJobNamingComponents();
        }

        internal void MoveDownJobNamingComponent(JobNamingComponent jobNamingComponent)
        {
            var position = this.GetJobNamingComponentPositionInSelectedItemsCollection(jobNamingComponent);

            // Covers a component that is not selected as well as one that is already last.
            if (position == -1 || position == this.SelectedJobNamingComponents.Count() - 1)
            {
                return; // there's no such item or it's already in last position!
            }

            var comp1 = this.SelectedJobNamingComponents.ElementAt(position);
            var comp2 = this.SelectedJobNamingComponents.ElementAt(position + 1);

            comp1.SortIndex = position + 1;
            comp2.SortIndex = position;

            this.SortSelectedJobNamingComponents();
        }

        private int GetJobNamingComponentPositionInSelectedItemsCollection(JobNamingComponent jobNamingComponent)
        {
            // Linear scan that returns the first index whose Value matches, or -1 when no selected
            // item has it.
            for(int i = 0; i < this.SelectedJobNamingComponents.Count(); i++)
            {
                if (jobNamingComponent == this.SelectedJobNamingComponents.ElementAt(i).Value)
                {
                    return i;
                }
            }

            return -1;
        }

        private void LoadDataFromConfiguration(CompanyJobsConfiguration2 configuration)
        {
            var idBaseVoicesForOvertimeTotals = UtilSimpleSerializer.ValuesFromSequence2(
                this.CompanyJobsConfiguration.IdAdditionalVoicesToShowAsOvertime, UtilSimpleSerializer.LONG_VALUE_PARSER, false);

            // Every base voice needs a non-null Value here, and the list is ordered by label
            // rather than in stored order.
            this.VoicesForOvertimeTotals = this.BaseVoices.Where(
                o => idBaseVoicesForOvertimeTotals.Contains(o.Value.Value)).OrderBy(o => o.Label).ToArray();

            var idBaseVoicesForPresenceTotals = UtilSimpleSerializer.ValuesFromSequence2(
                this.CompanyJobsConfiguration.IdAdditionalVoicesToShowAsTime, UtilSimpleSerializer.LONG_VALUE_PARSER, false);

            this.VoicesForPresenceTotals = this.BaseVoices.Where(
                o => idBaseVoicesForPresenceTotals.Contains(o.Value.Value)).OrderBy(o => o.Label).ToArray();

            // Each element is parsed as an int and cast to the enum; int.Parse throws
            // FormatException on non-numeric text.
            var jobNamingComps = UtilSimpleSerializer.ValuesFromSequence2(
                this.CompanyJobsConfiguration.JobNamingConfiguration, s => (JobNamingComponent)int.Parse(s), false);

            // Adding one at a time keeps the stored order as SortIndex 0..n-1 and skips repeated
            // components.
            foreach (var comp in jobNamingComps)
            {
                this.AddJobNamingComponent(comp);
            }
        }
    }
}
