/*
 * Computes which main-menu tab pages and buttons the logged-in user may see, reading the license,
 * system license, authorization catalog and current user from LoggedInUserStateService.
 * GetAuthorizations builds the tab map first and then the button map, and wraps both in
 * MainMenuAuthorizations. Finally it lets ApplyHRAccessToEmployees edit those same dictionaries in
 * place. Most flags come from HasAuthorization on pairs of numeric codes, and some also need a
 * license module flag. When the license or the catalog is missing, both maps come back empty.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.Services.Application.Authorizations;

public class MainMenuAuthorizationsService : IMainMenuAuthorizationsService
{
	private readonly LoggedInUserStateService _loggedInUserState;

	public MainMenuAuthorizationsService(LoggedInUserStateService loggedInUserState)
	{
		_loggedInUserState = loggedInUserState;
	}

	/// <summary>
	/// The HR step must run last because it overwrites entries in the dictionaries already built.
	/// For example, a user without the 31/32 pair but with 57/58 ends up with "company" set to
	/// true, and "employees" is the only listed HR button left enabled.
	/// </summary>
	public MainMenuAuthorizations GetAuthorizations()
	{
		var tabPagesAuthorizations = GetTabPagesAuthorizations();
		var buttonsAuthorizations = GetButtonsAuthorizations();

		MainMenuAuthorizations result = new MainMenuAuthorizations(tabPagesAuthorizations, buttonsAuthorizations);

		ApplyHRAccessToEmployees(result);

		return result;
	}

	private AuthorizationCatalog? GetCatalog() => _loggedInUserState.State?.AuthorizationsCatalog;

	private License2? GetLicense() => _loggedInUserState.State?.License;

	private SystemLicense? GetSystemLicense() => _loggedInUserState.State?.SystemLicense;

	private User2? GetCurrentUser() => _loggedInUserState.State?.CurrentUser;

	/// <summary>
	/// Opens the "company" tab in a reduced form for users who lack its own 31/32 authorization but
	/// hold any of the 53/54, 55/56, 57/58 or 59/60 pairs. The listed buttons are forced off and
	/// "employees" is forced on, so such users reach only the employee entry in that tab. Users who
	/// already have the tab keep their buttons untouched.
	/// </summary>
	private void ApplyHRAccessToEmployees(MainMenuAuthorizations auths)
	{
		const string HR_SECTION_ID = "company";

		if (auths.TabPages[HR_SECTION_ID])
			return;

		if (!RequiredHRAccessToEmployees())
			return;

		auths.TabPages[HR_SECTION_ID] = true;

		// The indexer setter inserts any of these names that are not yet in the map, so after this
		// step each of them is present as false.
		string[] hrButtonNames = new []
		{
			"configure-company",
			"company-holidays",
			"companies-group-holidays",
			"notifications-center",
			"print-settings",
			"employees-hierarchy",
			"period-locking",
			"import",
			"print",
			"employee-qualifications",
			"employee-levels",
			"cost-centers",
			"contract-types",
			"employee-tasks",
			"employee-competences"
		};

		foreach (string buttonName in hrButtonNames)
			auths.Buttons[buttonName] = false;

		auths.Buttons["employees"] = true;
	}

	/// <summary>
	/// Each entry is recomputed from the current state on every call. "activities" is always true,
	/// and "timetables" and "computations" share one pair. Module tabs need the license flag and,
	/// where one is given, a catalog pair. "admin" is false when no current user is set.
	/// </summary>
	private Dictionary<string, bool> GetTabPagesAuthorizations()
	{
		License2? license = GetLicense();
		AuthorizationCatalog? catalog = GetCatalog();
		User2? user = GetCurrentUser();

		if (license is null || catalog is null)
			return new();

		var tabPages = new Dictionary<string, bool>()
		{
			{ "activities", true },
			{ "accesses", catalog.HasAuthorization(35, 36) },
			{ "company", catalog.HasAuthorization(31, 32) },
			{ "timetables", catalog.HasAuthorization(33, 34) },
			{ "computations", catalog.HasAuthorization(33, 34) },

			{ "jobs", license.HasJobModule && catalog.HasAuthorization(41, 42) },
			{ "hr", license.HasHRModule && catalog.HasAuthorization(47, 48) },
			{ "canteen", license.HasCanteenModule },
			{ "stats", license.HasStatsModule && catalog.HasAuthorization(45, 46) },
			{ "documents", license.HasDocsModule },

			{ "planning-1", license.HasPlanningModule },
			{ "planning-2", license.HasPlanningModule },

			{ "admin", user?.IsAdminUser ?? false }
		};

		return tabPages;
	}
	/// <summary>
	/// Several buttons share a pair, such as "daily-timesheet" and "timesheet" on 5/6. "customers"
	/// needs either 41/42 or 43/44, while "hr-configuration" needs both 47/48 and 51/52.
	/// </summary>
	private Dictionary<string, bool> GetButtonsAuthorizations()
	{
		License2? license = GetLicense();
		SystemLicense? systemLicense = GetSystemLicense();
		AuthorizationCatalog? catalog = GetCatalog();

		if (license is null || catalog is null)
			return new();

		var buttons = new Dictionary<string, bool>()
		{
			{ "absence-plan", catalog.HasAuthorization(27, 28) },
			{ "absence-proofs", catalog.HasAuthorization(9, 10) },
			{ "absent-present-employees", catalog.HasAuthorization(23, 24) },
			{ "anomalies", catalog.HasAuthorization(7, 8) },
			{ "employee-requests", catalog.HasAuthorization(11, 12) },
			{ "planned-times", catalog.HasAuthorization(49, 50) },
			{ "pay-export", catalog.HasAuthorization(13, 14) },
			{ "attendances-report", catalog.HasAuthorization(15, 16) },
			{ "processing-queue", catalog.HasAuthorization(19, 20) },
			{ "processing-requests", catalog.HasAuthorization(17, 18) },
			{ "daily-timesheet", catalog.HasAuthorization(5, 6) },
			{ "timesheet", catalog.HasAuthorization(5, 6) },
			{ "totalizer-results", catalog.HasAuthorization(29, 30) },
			{ "result-totals", catalog.HasAuthorization(25, 26) },

			{ "customers", catalog.HasAuthorization(41, 42) || catalog.HasAuthorization(43, 44) },
			{ "jobs-configuration", catalog.HasAuthorization(41, 42) },
			{ "job-areas", catalog.HasAuthorization(41, 42) },
			{ "job-types", catalog.HasAuthorization(41, 42) },
			{ "jobs", catalog.HasAuthorization(41, 42) },
			{ "job-approvals", catalog.HasAuthorization(79, 80) },
			{ "job-times", catalog.HasAuthorization(37, 38) },
			{ "job-totals", catalog.HasAuthorization(75, 76) },

			{ "expense-causals", catalog.HasAuthorization(43, 44) },
			{ "expense-entries", catalog.HasAuthorization(39, 40) },
			{ "expense-entries-query", catalog.HasAuthorization(77, 78) },

			{ "hr-configuration", catalog.HasAuthorization(47, 48) && catalog.HasAuthorization(51, 52) },
			{ "sanitary-attributes", catalog.HasAuthorization(53, 54) },
			{ "work-risks", catalog.HasAuthorization(55, 56) },
			{ "protection-devices", catalog.HasAuthorization(55, 56) },
			{ "courses", catalog.HasAuthorization(57, 58) },
			{ "employee-event-categories", catalog.HasAuthorization(59, 60) },
			{ "e-mployee-due-date-types", catalog.HasAuthorization(65, 66) },
			{ "company-assets", catalog.HasAuthorization(61, 62) },
			{ "payment-batches", catalog.HasAuthorization(63, 64) },
			{ "due-dates-register", catalog.HasAuthorization(65, 66) },

			{ "audit-trail", catalog.HasAuthorization(67, 68) },

			{ "employee-healthchecks-Query", catalog.HasAuthorization(53, 54) },
			{ "employee-courses-query", catalog.HasAuthorization(57, 58) },

			{ "api-applications", license.HasWebApiAccess },
			{ "license", systemLicense.IsAdministrativeLicense }
			
		};

		// Without the 31/32 pair but with any of the four HR-related pairs, the company-area
		// buttons are added as false and "employees" as true. Otherwise none of these keys is in
		// the map at all.
		if (!catalog.HasAuthorization(31, 32))
		{
			if (catalog.HasAuthorization(53, 54)
					|| catalog.HasAuthorization(55, 56)
					|| catalog.HasAuthorization(57, 58)
					|| catalog.HasAuthorization(59, 60))
			{
				buttons["configure-company"] = false;
				buttons["companies-group-holidays"] = false;
				buttons["company-holidays"] = false;
				buttons["notifications-center"] = false;
				buttons["print-settings"] = false;
				buttons["employees"] = true;
				buttons["employees-hierarchy"] = false;
				buttons["period-locking"] = false;
				buttons["import"] = false;
				buttons["print"] = false;
				buttons["employee-qualifications"] = false;
				buttons["employee-levels"] = false;
				buttons["cost-centers"] = false;
				buttons["contract-types"] = false;
				buttons["employee-tasks"] = false;
				buttons["employee-competences"] = false;
			}
		}

		return buttons;
	}

	/// <summary>
	/// True when the catalog grants at least one of the pairs 53/54, 55/56, 57/58 or 59/60. This is
	/// the same test that GetButtonsAuthorizations applies.
	/// </summary>
	private bool RequiredHRAccessToEmployees()
	{
		var catalog = GetCatalog();

		bool hasMedical = catalog.HasAuthorization(53, 54);
		bool hasIncidents = catalog.HasAuthorization(55, 56);
		bool hasCourses = catalog.HasAuthorization(57, 58);
		bool hasEvents = catalog.HasAuthorization(59, 60);

		return hasMedical || hasIncidents || hasCourses || hasEvents;
	}
}
