/*
 * Describes the main employees table over EmployeeDataView, registered under the single name
 * "employees", which EmployeeHistoryTableDescriptor also passes. Fields are registered by text
 * name, with DateTime on date fields, Time on the two AsMinutes fields and an N5 format on
 * HourlyCost. Twelve fields are then moved to the front and the rows are sorted on LastName.
 * EmployeeHistoryTableDescriptor repeats this same list with two Changed fields added, so the two
 * lists are kept side by side.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;

namespace Zenrinia.Spa.Metadata.Companies
{
    /// <summary>
    /// The generic argument ties this descriptor to EmployeeDataView. The fields below name
    /// properties of that view only as text.
    /// </summary>
    public class EmployeeTableDescriptor : TableDescriptor<EmployeeDataView>
    {
        /// <summary>
        /// The one-argument base call gives only the table name. The history descriptor uses a
        /// two-argument form whose second value is this same "employees".
        /// </summary>
        public EmployeeTableDescriptor() : base("employees")
        {
        }

        /// <summary>
        /// Registration runs first, then ordering and sorting. Every name used by SetFieldsOrder
        /// and FieldSort below is one of the names registered in this call.
        /// </summary>
        protected override void BuildFieldDescriptors()
        {
            // The names are sorted alphabetically, so the Id-prefixed keys sit as a block between
            // Id and IsProtectedCategory. Entries without a second argument, such as AgeYears,
            // GrossSalary, PartTimePercent or JobsLockingDate, give only the name and keep
            // whatever type FieldDescriptor assigns on its own. Since these are literals and not
            // nameof, renaming a property on EmployeeDataView does not fail the build. The
            // matching entry in EmployeeHistoryTableDescriptor has to be changed by hand as well.
            AddFields<EmployeeDataView>(new FieldDescriptor("AccessesEnabled"),
                new FieldDescriptor("AccessesFromDate", FieldDataType.DateTime),
                new FieldDescriptor("AccessPIN"),
                new FieldDescriptor("Address"),
                new FieldDescriptor("AgeYears"),
                new FieldDescriptor("Badge1"),
                new FieldDescriptor("Badge2"),
                new FieldDescriptor("BankIban"),
                new FieldDescriptor("BankName"),
                new FieldDescriptor("BeginTurnationDate", FieldDataType.DateTime),
                new FieldDescriptor("BirthCity"),
                new FieldDescriptor("BirthCountryCode"),
                new FieldDescriptor("BirthDate", FieldDataType.DateTime),
                new FieldDescriptor("BirthDistrict"),
                new FieldDescriptor("BranchCode"),
                new FieldDescriptor("CanEditTimesheet"),
                new FieldDescriptor("Cellphone"),
                new FieldDescriptor("CellphoneCountryCode"),
                new FieldDescriptor("Certificate"),
                new FieldDescriptor("CertificateDate", FieldDataType.DateTime),
                new FieldDescriptor("CertificateIssuer"),
                new FieldDescriptor("ChangePasswordRequired"),
                new FieldDescriptor("CitizenshipCode"),
                new FieldDescriptor("City"),
                new FieldDescriptor("ClockingsManagementType"),
                new FieldDescriptor("Code"),
                new FieldDescriptor("Competences"),
                new FieldDescriptor("ContractExpiry", FieldDataType.DateTime),
                new FieldDescriptor("ContractualHoursAsMinutes", FieldDataType.Time),
                new FieldDescriptor("CountryCode"),
                new FieldDescriptor("DisableMobileClocking"),
                new FieldDescriptor("DisableMobilePortal"),
                new FieldDescriptor("DisableWebPortal"),
                new FieldDescriptor("DismissalDate", FieldDataType.DateTime),
                new FieldDescriptor("District"),
                new FieldDescriptor("DomicileAddress"),
                new FieldDescriptor("DomicileCity"),
                new FieldDescriptor("DomicileCountryCode"),
                new FieldDescriptor("DomicileDistrict"),
                new FieldDescriptor("DomicilePostCode"),
                new FieldDescriptor("EducationalQualification"),
                new FieldDescriptor("EnableMobileApp"),
                new FieldDescriptor("ExpensesLockingDate", FieldDataType.DateTime),
                new FieldDescriptor("FirstName"),
                new FieldDescriptor("GrossSalary"),
                new FieldDescriptor("HiringDate", FieldDataType.DateTime),
                new FieldDescriptor("HourlyCost") { Format = "N5" },
                new FieldDescriptor("Id"),
                new FieldDescriptor("IdAccessProfile"),
                new FieldDescriptor("IdAccessProfileTmc"),
                new FieldDescriptor("IdContractType"),
                new FieldDescriptor("IdCostCenter"),
                new FieldDescriptor("IdDefaultJob"),
                new FieldDescriptor("IdDefaultSubJob"),
                new FieldDescriptor("IdEmployeeCategory"),
                new FieldDescriptor("IdEmployeeLevel"),
                new FieldDescriptor("IdEmployeeResponsible"),
                new FieldDescriptor("IdEmployeeResponsible2"),
                new FieldDescriptor("IdPlanningUnit"),
                new FieldDescriptor("IdQualification"),
                new FieldDescriptor("IdRecalculationProfile"),
                new FieldDescriptor("IdReclassificationSchema"),
                new FieldDescriptor("IdSubstituteWhenResponsible"),
                new FieldDescriptor("IdSubstituteWhenResponsible2"),
                new FieldDescriptor("IdTimeProfile"),
                new FieldDescriptor("IdTimeProfile2"),
                new FieldDescriptor("IdTimeProfile3"),
                new FieldDescriptor("IsProtectedCategory"),
                new FieldDescriptor("IsSupervisor"),
                                new FieldDescriptor("IsSupervisor2"),
                                new FieldDescriptor("JobsLockingDate"),
                new FieldDescriptor("JudicialRecordExpiry", FieldDataType.DateTime),
                new FieldDescriptor("LastName"),
                new FieldDescriptor("LegalIdentificationCode"),
                new FieldDescriptor("LinkableFromOtherCompaniesEmployees"),
                new FieldDescriptor("Mail"),
                new FieldDescriptor("Mail2"),
                new FieldDescriptor("MaritalStatus"),
                new FieldDescriptor("MobilePortalAutomaticGeolocation"),
                new FieldDescriptor("MustAuthorizeOvertime"),
                new FieldDescriptor("MustAuthorizeOvertimeExceeding"),
                new FieldDescriptor("NoPayExport"),
                new FieldDescriptor("Notes"),
                new FieldDescriptor("OmitFromAttendancesReport"),
                new FieldDescriptor("PartTimePercent"),
                new FieldDescriptor("PortalAutomaticGeolocation"),
                new FieldDescriptor("PostCode"),
                new FieldDescriptor("ProfessionalRegister"),
                new FieldDescriptor("ProfessionalRegisterDate", FieldDataType.DateTime),
                new FieldDescriptor("ProtectedCategory"),
                new FieldDescriptor("RecalculationProfileValidFrom", FieldDataType.DateTime),
                new FieldDescriptor("RegistrationNumber"),
                new FieldDescriptor("ResidencePermit"),
                new FieldDescriptor("ResidencePermitExpiry", FieldDataType.DateTime),
                new FieldDescriptor("RisksAndDevicesRemarks"),
                new FieldDescriptor("SeniorityYears"),
                new FieldDescriptor("Sex"),
                new FieldDescriptor("Tags"),
                new FieldDescriptor("Tasks"),
                new FieldDescriptor("Telephone"),
                new FieldDescriptor("TelephoneCountryCode"),
                new FieldDescriptor("TimeProfile2TurnationShift"),
                new FieldDescriptor("TimeProfile2ValidFrom", FieldDataType.DateTime),
                new FieldDescriptor("TimeProfile3TurnationShift"),
                new FieldDescriptor("TimeProfile3ValidFrom", FieldDataType.DateTime),
                new FieldDescriptor("TimeProfileTurnationShift"),
                new FieldDescriptor("TimeProfileValidFrom", FieldDataType.DateTime),
                new FieldDescriptor("TrialPeriodExpiry", FieldDataType.DateTime),
                new FieldDescriptor("UserExternalReference"),
                new FieldDescriptor("VehicleAmountForKm"),
                new FieldDescriptor("VehicleDescription"),
                new FieldDescriptor("WorkAtNight"),
                new FieldDescriptor("YearlyHoursAsMinutes", FieldDataType.Time));

            // Twelve names are placed first. After Id, the name pair, the hiring and dismissal
            // dates and Badge1, this list brings forward IdTimeProfile, IdRecalculationProfile,
            // both access-profile ids, Code and IdCostCenter. Of those six, the history descriptor
            // places only Code.
            SetFieldsOrder("Id", "LastName", "FirstName", "HiringDate", "DismissalDate", "Badge1", "IdTimeProfile",
                "IdRecalculationProfile", "IdAccessProfile", "IdAccessProfileTmc", "Code", "IdCostCenter");
            // LastName is the single sort key. A FieldSort built without a mode, as here, differs
            // from the explicit FieldSortMode.Descending used for task creation time.
            SetSortOrder(new FieldSort("LastName"));
        }
    }
}
