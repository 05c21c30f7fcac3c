/*
 * Holds the data for the dialog that applies settings to several employees. Ten init-only option
 * lists supply the choices, and a mutable Settings object collects the chosen values. The
 * parameterless constructor makes every list empty. The other constructor stores the given
 * sequences as they are. Three date properties give a nullable DateTime view of the time-profile
 * start dates in Settings, converting in both directions through DataModelHelper.
 */
using Gallerio.Zenrinia.Data.Companies;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Microsoft.AspNetCore.Components;
using Zenrinia.Grpc.Services.Companies.Employee;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Rpc.Companies.Employee;

namespace Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.ApplySettings
{
    public class EmployeesApplySettingsDialogModel
    {
        /// <summary>
        /// Empty sequences let binding code enumerate every list without null checks.
        /// </summary>
        public EmployeesApplySettingsDialogModel()
        {
            TimeProfiles = Enumerable.Empty<LongValueLabel>();
            RecalculationProfiles = Enumerable.Empty<LongValueLabel>();
            ReclassificationSchemas = Enumerable.Empty<LongValueLabel>();
            AccessProfiles = Enumerable.Empty<LongValueLabel>();
            TmcAccessProfiles = Enumerable.Empty<LongValueLabel>();
            Qualifications = Enumerable.Empty<LongValueLabel>();
            EmployeeLevels = Enumerable.Empty<LongValueLabel>();
            CostCenters = Enumerable.Empty<LongValueLabel>();
            EmployeeCompetences = Enumerable.Empty<LongValueLabel>();
            EmployeeTasks = Enumerable.Empty<LongValueLabel>();
        }

        /// <summary>
        /// All ten parameters have the same type, so swapping two arguments compiles without error;
        /// callers must keep this order.
        /// </summary>
        public EmployeesApplySettingsDialogModel(IEnumerable<LongValueLabel> timeProfiles, IEnumerable<LongValueLabel> recalculationProfiles, IEnumerable<LongValueLabel> reclassificationSchemas, IEnumerable<LongValueLabel> accessProfiles, IEnumerable<LongValueLabel> tmcAccessProfiles, IEnumerable<LongValueLabel> qualifications, IEnumerable<LongValueLabel> employeeLevels, IEnumerable<LongValueLabel> costCenters, IEnumerable<LongValueLabel> employeeCompetences, IEnumerable<LongValueLabel> employeeTasks)
        {
            TimeProfiles = timeProfiles;
            RecalculationProfiles = recalculationProfiles;
            ReclassificationSchemas = reclassificationSchemas;
            AccessProfiles = accessProfiles;
            TmcAccessProfiles = tmcAccessProfiles;
            Qualifications = qualifications;
            EmployeeLevels = employeeLevels;
            CostCenters = costCenters;
            EmployeeCompetences = employeeCompetences;
            EmployeeTasks = employeeTasks;
        }                

        /// <summary>
        /// The three date properties read and write through this object, so replacing Settings
        /// changes what they return.
        /// </summary>
        public EmployeeApplicableSettings Settings { get; set; } = new EmployeeApplicableSettings();

        /// <summary>
        /// The option lists are init-only: they can be set only at construction or in an object
        /// initializer.
        /// </summary>
        public IEnumerable<LongValueLabel> Qualifications { get; init; }

        public IEnumerable<LongValueLabel> EmployeeLevels { get; init; }

        public IEnumerable<LongValueLabel> CostCenters { get; init; }

        public IEnumerable<LongValueLabel> EmployeeCompetences { get; init; }

        public IEnumerable<LongValueLabel> EmployeeTasks { get; init; }

        public IEnumerable<LongValueLabel> TimeProfiles { get; init; }

        public IEnumerable<LongValueLabel> RecalculationProfiles { get; init; }

        public IEnumerable<LongValueLabel> ReclassificationSchemas { get; init; }

        public IEnumerable<LongValueLabel> AccessProfiles { get; init; }

        public IEnumerable<LongValueLabel> TmcAccessProfiles { get; init; }

        /// <summary>
        /// The getter converts the stored TimeProfileValidFrom to nullable. The setter converts
        /// back, so assigning null stores whatever GetDateAsNotNullable returns for null.
        /// </summary>
        public DateTime? TimeProfileValidFromValue
        {
            get => DataModelHelper.GetDateAsNullable(Settings.TimeProfileValidFrom); 
            set => Settings.TimeProfileValidFrom = DataModelHelper.GetDateAsNotNullable(value);
        }

        /// <summary>
        /// Same nullable conversion, applied to TimeProfile2ValidFrom.
        /// </summary>
        public DateTime? TimeProfile2ValidFromValue
        {
            get => DataModelHelper.GetDateAsNullable(Settings.TimeProfile2ValidFrom); 
            set => Settings.TimeProfile2ValidFrom = DataModelHelper.GetDateAsNotNullable(value);
        }

        /// <summary>
        /// Same nullable conversion, applied to TimeProfile3ValidFrom.
        /// </summary>
        public DateTime? TimeProfile3ValidFromValue
        {
            get => DataModelHelper.GetDateAsNullable(Settings.TimeProfile3ValidFrom); 
            set => Settings.TimeProfile3ValidFrom = DataModelHelper.GetDateAsNotNullable(value);
        }
    }
}
