namespace Gallerio.Zenrinia.Data.Application
{
    /// <summary>
    /// Permission identifiers. Each module pairs an Id with a HasAccess or edit flag that is Id
    /// plus one, and the values must stay unique across the catalog; for example TimeSheet uses 5
    /// and 6.
    /// </summary>
    public static class AuthorizationsCatalog
    {
        /// <summary>
        /// Drop down menu with access to main modules
        /// </summary>
        public static class Activities
        {
            /// <summary>
            /// Timesheet module permissions, 5 and 6.
            /// </summary>
            public static class TimeSheet
            {
                // Manage the timesheet
                public const int Id = 5;
                public const int HasAccess = 6;
            }

            /// <summary>
            /// Anomalies module permissions, 7 and 8.
            /// </summary>
            public static class Anomalies
            {
                // Anomalies to resolve
                public const int Id = 7;
                public const int HasAccess = 8;
            }

            /// <summary>
            /// Absence proofs module permissions, 9 and 10.
            /// </summary>
            public static class AbsenceProofs
            {
                // Create/import new proof of absences, load files
                public const int Id = 9;
                public const int HasAccess = 10;
            }


            /// <summary>
            /// Employee requests module permissions, 11 and 12.
            /// </summary>
            public static class EmployeeRequests
            {
                // Insert and edit employee requests
                public const int Id = 11;
                public const int HasAccess = 12;
            }


            /// <summary>
            /// Pay data export permissions, 13 and 14.
            /// </summary>
            public static class ExportPayData
            {
                // Exports employees data to pay
                public const int Id = 13;
                public const int HasAccess = 14;
            }
            /// <summary>
            /// Attendances report permissions, 15 and 16.
            /// </summary>
            public static class AttendancesReport
            {
                // Attendances report
                public const int Id = 15;
                public const int HasAccess = 16;
            }
            /// <summary>
            /// Processing requests permissions, 17 and 18.
            /// </summary>
            public static class ProcessingRequests
            {
                // User can create and download reports
                public const int Id = 17;
                public const int HasAccess = 18;
            }
            /// <summary>
            /// Processing queue permissions, 19 and 20.
            /// </summary>
            public static class ProcessingQueue
            {
                // Manage activities in working queue
                public const int Id = 19;
                public const int HasAccess = 20;
            }

            /// <summary>
            /// Absents and presents list permissions. The numbering jumps from 20 to 23 here, so 21
            /// and 22 are not used by this catalog.
            /// </summary>
            public static class AbsentsPresents
            {
                // List the absent and present employees
                public const int Id = 23;
                public const int HasAccess = 24;
            }

            /// <summary>
            /// Business intelligence query permissions, 25 and 26.
            /// </summary>
            public static class BusinessIntelligence
            {
                // Business intelligence queries
                public const int Id = 25;
                public const int HasAccess = 26;
            }

            /// <summary>
            /// Absences plan permissions, 27 and 28.
            /// </summary>
            public static class AbsencesPlan
            {
                // Absences planning
                public const int Id = 27;
                public const int HasAccess = 28;
            }

            /// <summary>
            /// Totalizer results permissions, 29 and 30.
            /// </summary>
            public static class TotalizersResults
            {
                // Totalizers results
                public const int Id = 29;
                public const int HasAccess = 30;
            }

            /// <summary>
            /// Time planning ids, 49 and 50, sit outside the Activities range; a new id must be
            /// checked against the whole catalog.
            /// </summary>
            public static class TimePlanning
            {
                // Timetables planning
                public const int Id = 49;
                public const int HasAccess = 50;
            }

            /// <summary>
            /// Availabilities permissions, 73 and 74.
            /// </summary>
            public static class Availabilities
            {
                // Employee availabilities
                public const int Id = 73;
                public const int HasAccess = 74;
            }
        }

        /// <summary>
        /// <para>Drop down menu with access to office modules.</para>
        /// <para>Used to handle employees related information and configuration.</para>
        /// /// <para>Also used to regulate access to certain modules related to employees jobs.</para>
        /// </summary>
        public static class CompanyConfiguration
        {
            /// <summary>
            /// Company configuration menu permissions, 31 and 32.
            /// </summary>
            public const int Id = 31;
            public const int HasAccess = 32;
        }
        /// <summary>
        /// <para>Drop down menu with access to attendance configuration.</para>
        /// <para>Used to configure attendances parameters.</para>
        /// </summary>
        public static class AttendanceConfiguration
        {
            /// <summary>
            /// Attendance configuration menu permissions, 33 and 34.
            /// </summary>
            public const int Id = 33;
            public const int HasAccess = 34;
        }

        /// <summary>
        /// <para>Drop down menu with access to access configuration.</para>
        /// <para>Used to configure access parameters.</para>
        /// </summary>
        public static class AccessConfiguration
        {
            /// <summary>
            /// Access configuration menu permissions, 35 and 36.
            /// </summary>
            public const int Id = 35;
            public const int HasAccess = 36;
        }

        /// <summary>
        /// <para>Drop down menu with access to job related entries.</para>
        /// </summary>
        public static class JobsAndExpensesModule
        {
            /// <summary>
            /// The module's own ids, 81 and 82, are higher than those of its nested entries.
            /// </summary>
            public const int Id = 81;
            public const int HasAccess = 82;

            /// <summary>
            /// Access to create/modify job entries
            /// </summary>
            public static class JobEntries
            {
                /// <summary>
                /// Job entry permissions, 37 and 38.
                /// </summary>
                public const int Id = 37;
                public const int HasAccess = 38;
            }

            /// <summary>
            /// Access to create/modify expense entries
            /// </summary>
            public static class ExpenseEntries
            {
                /// <summary>
                /// Expense entry permissions, 39 and 40.
                /// </summary>
                public const int Id = 39;
                public const int HasAccess = 40;
            }

            /// <summary>
            /// Job entry approval permissions, 79 and 80.
            /// </summary>
            public static class JobEntriesApproval
            {
                public const int Id = 79;
                public const int HasAccess = 80;
            }

            /// <summary>
            /// Job entries business intelligence permissions, 75 and 76.
            /// </summary>
            public static class BusinessIntelligenceJobEntries
            {
                public const int Id = 75;
                public const int HasAccess = 76;
            }

            /// <summary>
            /// Expense entries business intelligence permissions, 77 and 78.
            /// </summary>
            public static class BusinessIntelligenceExpenseEntries
            {
                public const int Id = 77;
                public const int HasAccess = 78;
            }

        }

        /// <summary>
        /// Manage configuration for jobs.<para />
        /// </summary>
        public static class JobConfiguration
        {
            /// <summary>
            /// Job configuration permissions, 41 and 42.
            /// </summary>
            public const int Id = 41;
            public const int HasAccess = 42;
        }

        /// <summary>
        /// Manage configuration for expenses
        /// </summary>
        public static class ExpenseConfiguration
        {
            /// <summary>
            /// Expense configuration permissions, 43 and 44.
            /// </summary>
            public const int Id = 43;
            public const int HasAccess = 44;
        }

        /// <summary>
        /// <para>Drop down menu with access to HR modules.</para>
        /// </summary>
        public static class HRModule
        {
            /// <summary>
            /// HR module menu permissions, 47 and 48.
            /// </summary>
            public const int Id = 47;
            public const int HasAccess = 48;

            /// <summary>
            /// General parametrizations
            /// </summary>
            public static class Configuration
            {
                /// <summary>
                /// HR configuration permissions, 51 and 52.
                /// </summary>
                public const int Id = 51;
                public const int HasAccess = 52;
            }

            /// <summary>
            /// Manage employee sanitary issues
            /// </summary>
            public static class SanitaryManagement
            {
                /// <summary>
                /// Sanitary management permissions, 53 and 54.
                /// </summary>
                public const int Id = 53;
                public const int HasAccess = 54;
            }

            /// <summary>
            /// Manage employee security issues
            /// </summary>
            public static class SecurityManagement
            {
                /// <summary>
                /// Security management permissions, 55 and 56.
                /// </summary>
                public const int Id = 55;
                public const int HasAccess = 56;
            }

            /// <summary>
            /// Manage employee courses issues
            /// </summary>
            public static class CoursesManagement
            {
                /// <summary>
                /// Courses management permissions, 57 and 58.
                /// </summary>
                public const int Id = 57;
                public const int HasAccess = 58;
            }

            /// <summary>
            /// Manage employee events issues
            /// </summary>
            public static class EventsManagement
            {
                /// <summary>
                /// Events management permissions, 59 and 60.
                /// </summary>
                public const int Id = 59;
                public const int HasAccess = 60;
            }

            /// <summary>
            /// Manage employee assets issues
            /// </summary>
            public static class AssetsManagement
            {
                /// <summary>
                /// Assets management permissions, 61 and 62.
                /// </summary>
                public const int Id = 61;
                public const int HasAccess = 62;
            }

            /// <summary>
            /// Manage employee due date issues
            /// </summary>
            public static class DueDatesManagement
            {
                /// <summary>
                /// Due dates use 65 and 66, while payments below take 63 and 64; the order in
                /// source does not follow the numbers.
                /// </summary>
                public const int Id = 65;
                public const int HasAccess = 66;
            }

            /// <summary>
            /// Payroll management. Manage monthly payroll periods
            /// </summary>
            public static class PaymentsManagement
            {
                /// <summary>
                /// Payments management permissions, 63 and 64.
                /// </summary>
                public const int Id = 63;
                public const int HasAccess = 64;
            }

            /// <summary>
            /// Manage audit trail issues
            /// </summary>
            public static class AuditTrailManagement
            {
                /// <summary>
                /// Audit trail management permissions, 67 and 68.
                /// </summary>
                public const int Id = 67;
                public const int HasAccess = 68;
            }


        }
        /// <summary>
        /// This pair uses CanEdit rather than HasAccess for Id plus one, 69 and 70.
        /// </summary>
        public static class AttendanceResults
        {
            public const int Id = 69;
            public const int CanEdit = 70;
        }

        /// <summary>
        /// Working days pair, with CanEdit, 71 and 72.
        /// </summary>
        public static class WorkingDays
        {
            public const int Id = 71;
            public const int CanEdit = 72;
        }

        /// <summary>
        /// Clockings take four consecutive ids, 1 to 4, rather than a pair: base id, insert, edit
        /// and disable.
        /// </summary>
        public static class Clockings
        {
            // Can handle clockings for first entry access
            public const int Id = 1;
            public const int CanInsert = 2;
            public const int CanEdit = 3;
            public const int CanDisable = 4;

        }

        /// <summary>
        /// Statistics permissions, 45 and 46.
        /// </summary>
        public static class Stats
        {
            public const int Id = 45;
            public const int HasAccess = 46;
        }
    }
}
