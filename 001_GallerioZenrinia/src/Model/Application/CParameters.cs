/*
 * Groups the string keys used to name stored parameters into nested classes by scope: global,
 * system, import, report, domain, company, user, employee and graphic settings. Nothing here reads
 * or writes values; the constants are only names. Where a nested class defines PREFIX, every key
 * in that class begins with it, which keeps the keys of one group recognizable by prefix.
 */
using System;

namespace Gallerio.Zenrinia.Model.Application
{
	public sealed class CParameters
	{
		/// <summary>
		/// Global keys carry no prefix and are lower-case and hyphenated, unlike the other groups.
		/// </summary>
		public sealed class Global
		{
			/// <summary>
			/// Versión de base de datos
			/// </summary>
			public const string Version = "version";
			/// <summary>
			/// Hash de la licencia
			/// </summary>
			public const string ActivationHash = "activation-hash";
			/// <summary>
			/// Firma de la licencia
			/// </summary>
			public const string ActivationSignature = "activation-signature";

			/// <summary>
			/// The private constructor blocks instantiation because the class only holds constants;
			/// the same pattern repeats in the other nested classes that declare one.
			/// </summary>
			private Global()
			{
			}
		}


		public sealed class ZenriniaSystem
		{
			/// <summary>
			/// Every key in this class starts with System, including the SES mail block and the
			/// clocking-link keys.
			/// </summary>
			public const string PREFIX = "System";

			public const string MailZenriniaSender = "SystemMailZenriniaSender";
			public const string MailSmtpHost = "SystemMailSmtpHost";
			public const string MailSmtpUser = "SystemMailSmtpUser";
			public const string MailSmtpPassword = "SystemMailSmtpPassword";
			public const string MailSmtpTSL = "SystemMailSmtpTSL";
			public const string MailSmtpPort = "SystemMailSmtpPort";

			/// <summary>
			/// Mirrors the six mail keys above with an SES infix, keeping the two sets of SMTP
			/// settings under distinct names.
			/// </summary>
			public const string SESMailZenriniaSender = "SystemSESMailZenriniaSender";
			public const string SESMailSmtpHost = "SystemSESMailSmtpHost";
			public const string SESMailSmtpUser = "SystemSESMailSmtpUser";
			public const string SESMailSmtpPassword = "SystemSESMailSmtpPassword";
			public const string SESMailSmtpTSL = "SystemSESMailSmtpTSL";
			public const string SESMailSmtpPort = "SystemSESMailSmtpPort";
			public const string LinkClockingsMaxDaysBefore = "SystemLinkClockingsMaxDaysBefore";
			public const string LinkClockingsForceDaysBefore = "SystemLinkClockingsForceDaysBefore";
			public const string LinkClockingsForceExecution = "SystemLinkClockingsForceExecution";

			private ZenriniaSystem()
			{
			}
		}

		public sealed class Import
		{
			public const string PREFIX = "Import";
			public const string ClockingSourcePopMails = "ImportClockingSourcePopMails";

			private Import()
			{
			}
		}

		public sealed class Report
		{
			public const string PREFIX = "Report";
			public const string AttendancesReportOptions = "ReportAttendancesOptions";
			public const string NumberedPagesReportOptions = "ReportNumberedPagesOptions";
			public const string EmployeesStatsReportOptions = "ReportEmployeesStatsOptions";

			private Report()
			{
			}
		}

		public sealed class Domain
		{
			/// <summary>
			/// Unlike most groups, Domain defines no PREFIX and its key is camel-cased.
			/// </summary>
			public const string DataExportConfiguration = "dataExportConfig";

			private Domain()
			{
			}
		}

		public sealed class Company
		{
			private Company()
			{
			}

			public sealed class Settings
			{
				/// <summary>
				/// Company keys use an underscore after the group name, for example
				/// Settings_EnablePortalDashboard, so PREFIX includes the underscore.
				/// </summary>
				public const string PREFIX = "Settings_";
				public const string EnablePortalDashboard = "Settings_EnablePortalDashboard";
				public const string HideTimesheetTotalizersExpectedValue = "Settings_HideTimesheetTotalizersExpectedValue";
			}

			public sealed class Computation
			{
				public const string PREFIX = "Computation_";
				public const string GenerateOvertimeRequestOnFullJustification = "Computation_GenerateOvertimeRequestOnFullJustification";
			}

			public sealed class Recalculation
			{
				public const string PREFIX = "Recalculation_";
				public const string MaxPassedRecomputableMonths = "Recalculation_MaxPassedRecomputableMonths";
			}

			public sealed class PayExport
			{
				public const string PREFIX = "PayExport_";
				public const string FormatOptions = "PayExport_FormatOptions";
			}

			public sealed class Print
			{
				public const string PREFIX = "Print_";
				public const string CompanyTextHeader = "Print_CompanyTextHeader";
				public const string CompanyLogoCentered = "Print_CompanyLogoCentered";
			}

			public sealed class Notifications
			{
				public const string PREFIX = "Notifications_";
				public const string NotificationsSettings = "Notifications_Settings";
				public const string AnomalyLastGenerated = "Notifications_AnomalyLastGenerated";
			}
		}

		public sealed class CUser
		{
			public const string IdDefaultCompany = "IdDefaultCompany";

			private CUser()
			{
			}

			/// <summary>
			/// Returns a new array holding the single user key on each call.
			/// </summary>
			public static string[] GetAll()
			{
				return new string[] { IdDefaultCompany };
			}
		}

		public sealed class Employee
		{
			public const string PREFIX = "Employee_";
			/// <summary>
			/// This is a composite format string: string.Format(ComputationState, 42) yields
			/// Employee_ComputationState_42, giving one key per value filled in.
			/// </summary>
			public const string ComputationState = "Employee_ComputationState_{0}";

			private Employee()
			{
			}
		}

		public sealed class Settings
		{
			/// <summary>
			/// This top-level Settings is distinct from Company.Settings and holds a key without
			/// any prefix.
			/// </summary>
			public const string GraphicSettings = "GraphicSettings";

			private Settings()
			{
			}
		}
	}
}
