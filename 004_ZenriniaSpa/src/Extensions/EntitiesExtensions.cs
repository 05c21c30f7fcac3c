/*
 * Turns collections of domain entities into sorted arrays of value/label items, each pairing a key
 * (usually the entity Id, sometimes a code string) with display text built from one or more of the
 * entity's properties. Nearly every overload follows one pattern: project each entity, sort by
 * label text, then call ToArray so the source sequence is enumerated once and the caller gets a
 * fixed snapshot. Labels that join a code and a name go through one of two private helpers:
 * CleanLabel strips the spaces and hyphens left behind when a part is blank, and BuildDescription
 * collapses parts that are equal or blank. A reflection-based pair of methods builds labels from
 * property names chosen at run time. A few overloads order by dates or by name before projecting
 * instead of sorting by label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Docs;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Extensions
{
    /// <summary>
    /// Holds only static extension methods; the compiler picks an overload from the element type of
    /// the sequence, so every entity type here gets its own ToValueLabels.
    /// </summary>
    public static class EntitiesExtensions
    {
        /// <summary>
        /// Sorting runs after projection, so the order follows the Description text as copied into
        /// each label; the entity itself is passed as the third constructor argument.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<AccessConfiguration2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<AccessDayModel2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<AccessWeekModel2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<AccessProfile2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Same pattern, but the label comes from Name rather than Description.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<BandShiftModel2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<BandShiftModelProfile2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Declared to return an array rather than IEnumerable, so callers can index the result or
        /// read its Length without another copy.
        /// </summary>
        public static LongValueLabel[] ToValueLabels(this IEnumerable<ShiftModel2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<TmcAccessProfile> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// With codeOnly the label is the bare Code; otherwise BuildDescription merges Code and
        /// Description, so a Description equal to the Code is not shown twice.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<BaseVoice2> entities, bool codeOnly = false)
        {
            if (codeOnly)
            {
                return entities
                    .Select(o => new LongValueLabel(o.Id, o.Code, o))
                    .OrderBy(o => o.Label)
                    .ToArray();
            }
            else
            {
                // BuildDescription trims both parts, so Code and Description must both be non-null
                // or the call fails.
                return entities
                    .Select(o => new LongValueLabel(o.Id, BuildDescription(o.Code, o.Description), o))
                    .OrderBy(o => o.Label)
                    .ToArray();
            }
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<BandCausal2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Plain concatenation with no cleanup: a blank Code gives a label such as " - Text", and
        /// that leading space affects where the item sorts.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ClockingCausal2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Code + " - " + o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// No entity is passed to the item here, only the Id and the joined text.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ClockingTerminal2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Code + " - " + o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// The value is the terminal Code string, not its Id; terminals that share a code produce
        /// items with the same value, because nothing here removes duplicates.
        /// </summary>
        public static IEnumerable<ValueLabelItem> ToValueLabelsByCode(this IEnumerable<ClockingTerminal2> entities)
        {
            return entities
                .Select(o => new ValueLabelItem(o.Code, o.Code + " - " + o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Uses the two-argument constructor, so only Id and Description reach the item.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ClockingCustomFormat2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<CompaniesGroup2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Company2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ContractType2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// CleanLabel removes the separator left over when a part is blank: Code "" with Name
        /// "Sales" gives " - Sales", which becomes "Sales"; Code "C1" with an empty Name gives "C1
        /// - ", which becomes "C1".
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<CostCenter2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, CleanLabel(o.Code + " - " + o.Name)))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Same cleanup as the cost centers, but the entity is also passed to the item.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Course2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, CleanLabel(o.Code + " - " + o.Name), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<CustomConfiguration2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<CustomComputationProfile> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<DocumentCategory2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<DocumentRule2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Builds the labels in a loop rather than with Select, because the optional Id suffix is
        /// decided per call.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Employee2> entities, bool withId = false)
        {
            List<LongValueLabel> result = new List<LongValueLabel>();

            foreach (Employee2 item in entities)
            {
                // The label is whatever GetLastFirstName returns for the employee.
                string label = item.GetLastFirstName();
                // withId lets people with identical names be told apart: a label L for Id 42
                // becomes "L [42]".
                if (withId)
                {
                    label = label + $" [{item.Id}]";
                }

                result.Add(new LongValueLabel(item.Id, label, item));
            }

            // Sorting uses the final text, so with withId the suffix only breaks ties between
            // equal names.
            return result
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<EmployeeCompetence2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<EmployeeFamilyMember2> entities)
        {
            // The same name-based label as employees, but with no option to append the Id.
            return entities
                .Select(o => new LongValueLabel(o.Id, o.GetLastFirstName(), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Produces items keyed by legal identification code instead of Id, keeping one entry per
        /// code when codes are compared without regard to case.
        /// </summary>
        public static IEnumerable<StringValueLabel> ToValueLabelsByLegalIdentificationCode(this IEnumerable<EmployeeFamilyMember2> entities)
        {
            // Holds lower-cased codes already seen; the first entity with a code in input order
            // wins.
            List<string> uniqueLegalIdentificationCodeCheck = new List<string>();
            // Entities with a null, empty or whitespace code are dropped before deduplication, so
            // they never appear in the result.
            List<EmployeeFamilyMember2> onlyWithCode = entities.Where(o => !string.IsNullOrWhiteSpace(o.LegalIdentificationCode)).ToList();

            // Loops over an array snapshot because removing from onlyWithCode while enumerating
            // that same list would throw InvalidOperationException.
            foreach (EmployeeFamilyMember2 item in onlyWithCode.ToArray())
            {
                // Example: codes "ab1", "AB1", "cd2" in that order keep the "ab1" and "cd2"
                // entities and remove the "AB1" one.
                if (uniqueLegalIdentificationCodeCheck.Contains(item.LegalIdentificationCode.ToLower()))
                {
                    onlyWithCode.Remove(item);
                }
                else
                {
                    uniqueLegalIdentificationCodeCheck.Add(item.LegalIdentificationCode.ToLower());
                }
            }

            // The value keeps the original casing of the code on the surviving entity; only the
            // comparison is lower-cased.
            return onlyWithCode
                .Select(o => new StringValueLabel(o.LegalIdentificationCode, o.GetLastFirstName(), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ExpenseCausal2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Job2> entities)
        {
            // The label text comes entirely from GetJobLabel on each job.
            return entities
                .Select(o => new LongValueLabel(o.Id, o.GetJobLabel(), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<JobArea2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<JobType2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Customer2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<EmployeeCategory2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<EmployeeEventsCategory2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<DueDateType> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Code and Name are joined and cleaned as for cost centers; no entity is passed to the
        /// item.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<EmployeeLevel2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, CleanLabel(o.Code + " - " + o.Name)))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<EmployeeTask2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, CleanLabel(o.Code + " - " + o.Name), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<PaymentBatch> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Qualification2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, CleanLabel(o.Code + " - " + o.Name)))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Recalculation2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Only Id and Description are passed; the entity is not attached.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<RecalculationProfile2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Description))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ReclassificationSchema2> entities)
        {
            return entities
               .Select(o => new LongValueLabel(o.Id, o.Description))
               .OrderBy(o => o.Label)
               .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<SanitaryAttribute2> entities)
        {
            return entities
               .Select(o => new LongValueLabel(o.Id, o.Name, o))
               .OrderBy(o => o.Label)
               .ToArray();
        }

        /// <summary>
        /// withTimeLabel appends the band's start–end interval as formatted by
        /// UtilFormat.TimeInterval, in parentheses after the code.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ShiftBand2> entities, bool withTimeLabel = false)
        {
            // The formatter is chosen once per call rather than once per element, so the
            // projection below stays a single Select.
            Func<ShiftBand2, string> fnFormat;
            if (!withTimeLabel)
            {
                fnFormat = (o) => o.Code;
            }
            else
            {
                fnFormat = (o) => o.Code + " (" + UtilFormat.TimeInterval(o.StartTime, o.EndTime) + ")";
            }

            // CleanLabel also runs on the plain-code form, trimming leading or trailing spaces and
            // hyphens from the code itself.
            return entities
                .Select(o => new LongValueLabel(o.Id, CleanLabel(fnFormat(o)), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<TimeProfile2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Mirrors the BaseVoice2 overload, with Name in place of Description when both parts are
        /// combined.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Timetable2> entities, bool codeOnly = false)
        {
            if (codeOnly)
            {
                return entities
                    .Select(o => new LongValueLabel(o.Id, o.Code, o))
                    .OrderBy(o => o.Label)
                    .ToArray();
            }
            else
            {
                return entities
                    .Select(o => new LongValueLabel(o.Id, BuildDescription(o.Code, o.Name), o))
                    .OrderBy(o => o.Label)
                    .ToArray();
            }
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<TimetablesGroup2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Always combines Code and Description; there is no code-only form for totalizers.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<TotalizerDefinition2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, BuildDescription(o.Code, o.Description), o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Returns ValueLabelItem rather than LongValueLabel, built from Id and Name with no entity
        /// attached.
        /// </summary>
        public static IEnumerable<ValueLabelItem> ToValueLabels(this IEnumerable<TmcAccessWeekModel> entities)
        {
            return entities
                .Select(o => new ValueLabelItem(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<ValueLabelItem> ToValueLabels(this IEnumerable<TmcAccessAuthGroup> entities)
        {
            return entities
                .Select(o => new ValueLabelItem(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<User2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<WorkRisk2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Returns an array, like the ShiftModel2 overload.
        /// </summary>
        public static LongValueLabel[] ToValueLabels(this IEnumerable<PlanningConfiguration2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<PlanningPosition2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<PlanningRule2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<PlanningUnit2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Newest simulations come first: ordered by FromDate descending, then by ToDate descending
        /// when start dates tie. The labels are not sorted alphabetically.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<PlanningSimulation2> entities)
        {
            return entities
                .OrderByDescending(o => o.FromDate).ThenByDescending(o => o.ToDate)
                .Select(o => new LongValueLabel(o.Id, $"{o.Name} ({o.FromDate:d} - {o.ToDate:d})", o))
                .ToArray();
        }

        /// <summary>
        /// Ordering by Name before projecting gives the same order as sorting by label, because the
        /// label is the Name.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<MealCategory2> entities)
        {
            return entities
                .OrderBy(o => o.Name)
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<MealVoice2> entities)
        {
            return entities
                .OrderBy(o => o.Name)
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<ProtectionDevice2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Single-entity form of ToValueLabelsWith, for callers that need one item labelled from
        /// chosen properties.
        /// </summary>
        public static LongValueLabel ToValueLabelWith<TEntity>(this TEntity entity, params string[] propertyNames) where TEntity : Gallerio.Zenrinia.Model.IEntity
        {
            // The one-element array always yields exactly one item, so Single cannot fail because
            // of the count.
            return (new TEntity[] { entity }).ToValueLabelsWith<TEntity>(propertyNames).Single();
        }

        /// <summary>
        /// Builds labels from the named public properties in the order given, joined with " - ";
        /// the first name is required.
        /// </summary>
        public static IEnumerable<LongValueLabel> ToValueLabelsWith<TEntity>(this IEnumerable<TEntity> entities, params string[] propertyNames) where TEntity : Gallerio.Zenrinia.Model.IEntity
        {
            // Materializes the input once, so the result array can be sized and the source is not
            // enumerated twice.
            TEntity[] aEntities = entities.ToArray();
            LongValueLabel[] result = new LongValueLabel[aEntities.Length];
            // Property lookups are resolved once per call and then reused for every entity.
            System.Reflection.PropertyInfo[] properties = propertyNames.Select(o => UtilReflection.GetPublicProperty<TEntity>(o)).ToArray();

            // Starts at -1 and is incremented before each store, so the items fill slots 0 to
            // Length-1 with no gaps.
            int i = -1;
            foreach (TEntity item in aEntities)
            {
                // With no property names, properties[0] throws IndexOutOfRangeException as soon as
                // there is at least one entity; an empty input returns an empty array.
                LongValueLabel lvlItem = new LongValueLabel(item.Id, properties[0].GetValue(item)?.ToString() ?? string.Empty);
                for (int propertyIndex = 1; propertyIndex < properties.Length; propertyIndex++)
                {
                    // A null value becomes an empty string and the separator is still added, and
                    // CleanLabel is not applied: Code "A1" with a null Name gives "A1 - ".
                    lvlItem.Label += " - " + (properties[propertyIndex].GetValue(item)?.ToString() ?? string.Empty);
                }

                i = i + 1;
                result[i] = lvlItem;
            }

            // Sorted by the finished label, as in the typed overloads.
            return result.OrderBy(o => o.Label).ToArray();
        }

        public static IEnumerable<LongValueLabel> ToValueLabels(this IEnumerable<Variable2> entities)
        {
            return entities
                .Select(o => new LongValueLabel(o.Id, o.Name, o))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Removes every leading and trailing space and hyphen, so a code or name that really
        /// starts or ends with "-" loses it as well.
        /// </summary>
        private static string CleanLabel(string label)
        {
            return label.Trim(new char[] { ' ', '-' });
        }

        /// <summary>
        /// Requires both parts to be non-null, because Trim is called on each.
        /// </summary>
        private static string BuildDescription(string part1, string part2)
        {
            part1 = part1.Trim();
            part2 = part2.Trim();

            // Checked before the blank tests, so two blank parts return an empty string, and
            // ("A1", " A1 ") returns "A1".
            if (part1 == part2)
            {
                return part1;
            }

            // A blank first part gives only the second: (" ", "Morning") returns "Morning".
            if (string.IsNullOrWhiteSpace(part1))
            {
                return part2;
            }

            if (string.IsNullOrWhiteSpace(part2))
            {
                return part1;
            }

            // Two different non-blank parts are joined: ("A1", "Morning") returns "A1 - Morning".
            return part1 + " - " + part2;
        }
    }
}
