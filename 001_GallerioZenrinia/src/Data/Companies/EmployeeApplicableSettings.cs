/*
 * Holds a batch of employee setting changes as pairs: a bool AssignX flag followed by the value it
 * governs. The pairs cover three time profiles and their start dates, several profile and schema
 * identifiers, qualification, level, cost center, competence and task lists, and access and mobile
 * switches. The class has no behaviour, so whoever applies it must read each flag before its
 * value.
 */
namespace Gallerio.Zenrinia.Data.Companies
{
    /// <summary>
    /// Settings applied to several employees at once. Each AssignX flag says whether the value
    /// beside it is applied; values whose flag is false are left as they are on the employees.
    /// </summary>
    public class EmployeeApplicableSettings
    {
        public bool AssignTimeProfile { get; set; }
        /// <summary>
        /// The identifier is nullable, so a true flag can still carry no identifier; it is the
        /// flag, not null, that marks a value as unused.
        /// </summary>
        public long? IdTimeProfile { get; set; }
        public bool AssignTimeProfile2 { get; set; }
        public long? IdTimeProfile2 { get; set; }
        public bool AssignTimeProfile3 { get; set; }
        public long? IdTimeProfile3 { get; set; }
        public bool AssignTimeProfileValidFrom { get; set; }
        /// <summary>
        /// The valid-from dates are non-nullable and default to DateTime.MinValue, so only their
        /// own Assign flag shows whether a real date was set.
        /// </summary>
        public DateTime TimeProfileValidFrom { get; set; }
        public bool AssignTimeProfile2ValidFrom { get; set; }
        public DateTime TimeProfile2ValidFrom { get; set; }
        public bool AssignTimeProfile3ValidFrom { get; set; }
        public DateTime TimeProfile3ValidFrom { get; set; }
        public bool AssignRecalculationProfile { get; set; }
        public long? IdRecalculationProfile { get; set; }
        public bool AssignReclassificationSchema { get; set; }
        public long? IdReclassificationSchema { get; set; }
        public bool AssignAccessProfile { get; set; }
        public long? IdAccessProfile { get; set; }
        public bool AssignTmcAccessProfile { get; set; }
        public long? IdAccessProfileTmc { get; set; }
        public bool AssignQualification { get; set; }
        public long? IdQualification { get; set; }
        public bool AssignEmployeeLevel { get; set; }
        public long? IdEmployeeLevel { get; set; }
        public bool AssignCostCenter { get; set; }
        public long? IdCostCenter { get; set; }
        public bool AssignEmployeeCompetences { get; set; }
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it at once; an empty
        /// list with a true flag is still a value.
        /// </summary>
        public List<long> IdEmployeeCompetences { get; set; } = new List<long>();
        public bool AssignEmployeeTasks { get; set; }
        public List<long> IdEmployeeTasks { get; set; } = new List<long>();
        public bool AssignAccessesEnabled { get; set; }
        /// <summary>
        /// For these bool settings false is a real value as well as the default, which is why each
        /// one needs its own flag.
        /// </summary>
        public bool AccessesEnabled { get; set; }
        public bool AssignEnableMobileApp { get; set; }
        public bool EnableMobileApp { get; set; }
        public bool AssignDisableMobileClocking { get; set; }
        public bool DisableMobileClocking { get; set; }
        public bool AssignDisableMobilePortal { get; set; }
        public bool DisableMobilePortal { get; set; }
    }
}
