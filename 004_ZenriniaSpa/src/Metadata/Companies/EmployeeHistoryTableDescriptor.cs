/*
 * Describes the table behind EmployeeHistoryDataView, using the employee field list of
 * EmployeeTableDescriptor plus ChangedByIdUser and ChangedDateTime. The constructor gives the
 * table name and also passes "employees". BuildFieldDescriptors registers every field by its text
 * name, then picks nine to show first and sorts on LastName.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;

namespace Zenrinia.Spa.Metadata.Companies
{
	public class EmployeeHistoryTableDescriptor : TableDescriptor<EmployeeHistoryDataView>
	{
		/// <summary>
		/// "employeeHistories" names this table. The second string, "employees", is the same name
		/// EmployeeTableDescriptor passes as its only one, so a change to that name should be
		/// checked on both descriptors. Both are plain literals rather than nameof, so the compiler
		/// does not check them.
		/// </summary>
		public EmployeeHistoryTableDescriptor() : base("employeeHistories", "employees")
		{
		}

		/// <summary>
		/// Field names here are string literals checked against EmployeeHistoryDataView only by
		/// whatever AddFields does at run time. Unlike the nameof calls in the Attendance
		/// descriptors, a misspelled or renamed property still compiles.
		/// </summary>
		protected override void BuildFieldDescriptors()
		{
			// The list is alphabetical and matches the one in EmployeeTableDescriptor entry for
			// entry, except for ChangedByIdUser and ChangedDateTime, so an edit to either list
			// should be compared with the other. A type is given only where written: birth,
			// hiring, expiry, validity and locking dates are DateTime, and
			// ContractualHoursAsMinutes and YearlyHoursAsMinutes are Time. ChangedDateTime and
			// JobsLockingDate carry no explicit type. HourlyCost has Format "N5"; read as a .NET
			// numeric format string, that shows 12.5 as 12.50000 with culture group separators.
			AddFields<EmployeeHistoryDataView>(new FieldDescriptor("AccessesEnabled"),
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
				new FieldDescriptor("ChangedByIdUser"),
				new FieldDescriptor("ChangedDateTime"),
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

			// Nine fields are named here, all registered above. After identity, hiring and badge
			// columns come Code and then the two Changed fields. The profile and cost-centre ids
			// are not placed here, unlike EmployeeTableDescriptor.
			SetFieldsOrder("Id", "LastName", "FirstName", "HiringDate", "DismissalDate", "Badge1", "Code", "ChangedByIdUser", "ChangedDateTime");
			// LastName is the only sort key given, so no tie-breaker is set here for rows with the
			// same last name, such as several history rows of one employee.
			SetSortOrder(new FieldSort("LastName"));
		}
	}
}
