namespace Gallerio.Zenrinia.DomainModel.Companies
{
    /// <summary>
    /// Employees parameters for user on portal
    /// </summary>
    [Flags]
    public enum EmployeePortalSetting2
    {
        /// <summary>
        /// Every flag below disables a portal feature when its bit is set, whatever the member text
        /// says. None, 0, leaves all features enabled.
        /// </summary>
        None = 0,

        /// <summary>
        /// Portal is allowed to display totalizators for the employee
        /// </summary>
        PortalDisableQueryTotalizers = 1,
        /// <summary>
        /// Portal is allowed to display requests for the employee
        /// </summary>
        PortalDisableQueryRequests = 2,
        /// <summary>
        /// Portal is allowed to make absence requests for the employee
        /// </summary>
        PortalDisableAbsenceProofRequests = 4,
        /// <summary>
        /// Portal is allowed to make clockings corrections for the employee
        /// </summary>
        PortalDisableClockingsRequests = 8,
        /// <summary>
        /// Portal is allowed to display if the employee has clocked in or not
        /// </summary>
        PortalDisableAbsentsPresents = 16,
        /// <summary>
        /// Portal is allowed to display the planned absences for the employee and the time period included in that absence
        /// </summary>
        PortalDisableAbsences = 32,
        /// <summary>
        /// Portal is allowed to display the planned timetable for the employee
        /// </summary>
        PortalDisablePlanning = 64,
        /// <summary>
        /// Portal is allowed to make a free request for the employee
        /// </summary>
        PortalDisableFreeRequest = 128,
        /// <summary>
        /// Portal is allowed to make an availability request for the employee
        /// </summary>
        PortalDisableAvailabilityRequest = 256,
        /// <summary>
        /// Portal is allowed to display the computed totalizers data for the employee
        /// </summary>
        PortalDisableResultsTotals = 512,
        /// <summary>
        /// Portal is allowed to modify or create new jobs for the employee
        /// </summary>
        PortalDisableEditJobEntries = 1024,
        /// <summary>
        /// Portal is allowed to modify or create new expenses for the employee
        /// </summary>
        PortalDisableEditExpenses = 2048,
        /// <summary>
        /// Portal is allowed to query expenses made by the employee
        /// </summary>
        PortalDisableQueryExpenses = 4096,
        /// <summary>
        /// Portal is allowed to query documents assigned to the employee
        /// </summary>
        PortalDisableDocuments = 8192,
        /// <summary>
        /// Portal is allowed to request overtime plannings for the employee
        /// </summary>
        PortalDisableOvertimeRequests = 16384,
        /// <summary>
        /// Portal is allowed to query jobs entries totals
        /// </summary>
        PortalDisableJobsTotals = 32768,
        /// <summary>
        /// Portal is allowed to query timesheet of the employee
        /// </summary>
        PortalDisableTimeSheet = 65536,
        /// <summary>
        /// Portal is allowed to display if the employee has made clocking
        /// </summary>
        PortalDisableClocking = 131072
    }

    /// <summary>
    /// Hierarchy upwards or downwards
    /// </summary>
    public enum EmployeesHyerarchy2
    {
        /// <summary>
        /// Main employee
        /// </summary>
        Main = 0,

        /// <summary>
        /// Employee traversed
        /// </summary>
        Secondary = 1,
    }

    /// <summary>
    /// Marital status of employee
    /// </summary>
    public enum MaritalStatus2
    {
        /// <summary>
        /// Not defined
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Couple in "free union"
        /// </summary>
        LivingCommonLaw = 1,
        /// <summary>
        /// Widowed
        /// </summary>
        Widowed = 2,
        /// <summary>
        /// Separated
        /// </summary>
        Separated = 3,
        /// <summary>
        /// Divorced
        /// </summary>
        Divorced = 4,
        /// <summary>
        /// Singe
        /// </summary>
        Single = 5,
        /// <summary>
        /// Married
        /// </summary>
        Married = 6
    }

    /// <summary>
    /// Notification Frequency Settins
    /// </summary>
    public enum NotificationFrequency2
    {
        /// <summary>
        /// Every 24 hours
        /// </summary>
        Every24Hours = 0,
        /// <summary>
        /// Every 12 hours
        /// </summary>
        Every12Hours = 1,
        /// <summary>
        /// Every 6 hours
        /// </summary>
        Every6Hours = 2,
        /// <summary>
        /// Every 4 hours
        /// </summary>
        Every4Hours = 3
    }

    /// <summary>
    /// ApproveAll is 0 and is the default.
    /// </summary>
    public enum OvertimeExceedingApprovalMode
    {
        /// <summary>
        /// All overtime hours will require prior overtime plannings request
        /// </summary>
        ApproveAll,

        /// <summary>
        /// Only exceeding minutes of the daily maximum overtime defined for the employee will require
        /// prior overtime plannings request
        /// </summary>
        ApproveOnlyExcess
    }

    /// <summary>
    /// Employee authentification mode in perso app
    /// </summary>
    public enum PortalAuthMode
    {
        /// <summary>
        /// Notebook number
        /// </summary>
        ByBadge,
        /// <summary>
        /// Indicated email
        /// </summary>
        ByEmail,
        /// <summary>
        /// Indicated email or notebook number
        /// </summary>
        ByBadgeOrEmail
    }
    /// <summary>
    /// Sex of the employee
    /// </summary>
    public enum SexDefinition
    {
        /// <summary>
        /// Not defined
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Female
        /// </summary>
        Female = 1,
        /// <summary>
        /// Male
        /// </summary>
        Male = 2
    }

}
