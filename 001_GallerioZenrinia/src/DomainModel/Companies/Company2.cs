/*
 * Holds a company's settings and turns several delimited string columns into typed values through
 * paired getters and setters: notification recipients, daily notification times, the portal IP
 * allow list and serialized request acceptance times. CheckNotificationIntervalPassed decides
 * whether to notify now, using fixed daily times when any are stored and otherwise a frequency
 * interval limited to hours 9 to 18. Other helpers match clocking file names against two
 * prefix/suffix pairs, test dates against a locked import range and a month-based visibility
 * window counted back from the current month, and build the portal URL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies;

public class Company2 : BaseEntity
{
    public string PayCode { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Address { get; set; } = string.Empty;
    public string PostalCode { get; set; } = string.Empty;
    public string City { get; set; } = string.Empty;

    /// <summary>
    /// Recipients kept as one string; GetNotificationRecipients accepts ',', ';' or spaces as
    /// separators and SetNotificationRecipients writes them back comma-joined.
    /// </summary>
    public string NotificationRecipients { get; set; } = string.Empty;
    /// <summary>
    /// Daily send times as 'HH:mm;' entries, written by SetNotificationTimes and parsed by
    /// GetNotificationTimes; when empty, the notification check falls back to
    /// NotificationsFrequency.
    /// </summary>
    public string NotificationTimes { get; set; } = string.Empty;

    /// <summary>
    /// First prefix/suffix pair for recognising clocking files; a blank prefix makes
    /// IsDefaultClockingFile reject every name, while an empty suffix matches any ending.
    /// </summary>
    public string ClockingsFilesPrefix { get; set; } = string.Empty;
    /// <summary>
    /// Second pair, checked by IsSecondaryClockingFile under the same rules as the first.
    /// </summary>
    public string ClockingsFilesPrefix2 { get; set; } = string.Empty;
    public string ClockingsFilesSuffix { get; set; } = string.Empty;
    public string ClockingsFilesSuffix2 { get; set; } = string.Empty;
    public string Notes { get; set; } = string.Empty;

    public string ConfigurationNotes { get; set; } = string.Empty;

    /// <summary>
    /// Semicolon-separated addresses allowed on the company portal; when empty,
    /// IsIPAddressAuthorizedForCompanyPortalAccess lets every address in.
    /// </summary>
    public string CompanyPortalIPAddressesWhiteList { get; set; } = string.Empty;
    
    public string VatNumber { get; set; } = string.Empty;

    /// <summary>
    /// Serialized EmployeeRequestsAcceptanceTimes; go through the Get/Set pair below so the stored
    /// format stays the one that object reads and writes.
    /// </summary>
    public string EmployeeRequestsAcceptanceTimes { get; set; } = string.Empty;

    public string BankName { get; set; } = string.Empty;

    public string BankIban { get; set; } = string.Empty;

    public string BankSia { get; set; } = string.Empty;

    public string BankCuc { get; set; } = string.Empty;

    public string BankBic { get; set; } = string.Empty;

    /// <summary>
    /// Inclusive hour bounds for interval-based notifications, compared with the current hour, so
    /// sends may go out from 09:00 until 18:59. Fixed NotificationTimes are not limited by them.
    /// </summary>
    public const int MinNotificationHour = 9;
    public const int MaxNotificationHour = 18;

    /// <summary>
    /// Repeats the initializers and sets LastNotificationSent to UtilDateTime.ZeroDateTime rather
    /// than DateTime's default; the interval check returns true at once for any date
    /// UtilDateTime.IsZeroDate accepts.
    /// </summary>
    public Company2()
    {
        PayCode = string.Empty;
        Name = string.Empty;
        Address = string.Empty;
        PostalCode = string.Empty;
        City = string.Empty;

        NotificationRecipients = string.Empty;
        ClockingsFilesPrefix = string.Empty;
        ClockingsFilesSuffix = string.Empty;
        ClockingsFilesPrefix2 = string.Empty;
        ClockingsFilesSuffix2 = string.Empty;
        LastNotificationSent = UtilDateTime.ZeroDateTime;
        Notes = string.Empty;
        ConfigurationNotes = string.Empty;
        NotificationTimes = string.Empty;
        CompanyPortalIPAddressesWhiteList = string.Empty;
        VatNumber = string.Empty;
        BankBic = string.Empty;
        BankCuc = string.Empty;
        BankIban = string.Empty;
        BankName = string.Empty;
        BankSia = string.Empty;
    }

    public long IdDomain { get; set; }
    public virtual Application.Domain2 Domain { get; set; } = null!;
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; } = null!;

    public bool Closed { get; set; }

    /// <summary>
    /// The notification checks take the last send time as a parameter and do not read this property
    /// themselves.
    /// </summary>
    public DateTime LastNotificationSent { get; set; }

    public bool SendNotificationsToOffice { get; set; }

    public bool SendNotificationsToResponsibles { get; set; }
    public bool SendNotificationsToResponsiblesSubstitutes { get; set; }
    public bool SendNotificationsToEmployees { get; set; }
    public bool NotifyResourceAssignedToProject { get; set; }
    public bool NotifyExpensesToApprove { get; set; }

    /// <summary>
    /// Spacing between sends when no fixed NotificationTimes are stored; converted to hours by
    /// GetNotificationsFrequencyTime.
    /// </summary>
    public NotificationFrequency2 NotificationsFrequency { get; set; }

    public bool SendAnomalyNotificationsToEmployeesInApp { get; set; }
    public bool SendAnomalyNotificationsToEmployeesByMail { get; set; }
    public bool EnableCompanyLevelPortal { get; set; }

    public ClockingsFileFormat2 ClockingsFileFormat { get; set; }
    public ClockingsFileFormat2 ClockingsFileFormat2 { get; set; }

    /// <summary>
    /// Required link with a non-nullable id, unlike the optional canteen formats further down.
    /// </summary>
    public long IdClockingCustomFormat { get; set; }
    public virtual ClockingCustomFormat2 ClockingCustomFormat { get; set; } = null!;

    public long IdClockingCustomFormat2 { get; set; }
    public virtual ClockingCustomFormat2 ClockingCustomFormat2 { get; set; } = null!;

    public long? IdCanteenClockingFormat { get; set; }

    public virtual ClockingCustomFormat2? CanteenClockingFormat { get; set; }
    public long? IdCanteenClockingFormat2 { get; set; }

    public virtual ClockingCustomFormat2? CanteenClockingFormat2 { get; set; }

    public long? IdDefaultPresenceVoice { get; set; }

    public virtual BaseVoice2? DefaultPresenceVoice { get; set; }

    public long? IdDefaultAbsenceVoice { get; set; }

    public virtual BaseVoice2? DefaultAbsenceVoice { get; set; }

    public long? IdDefaultOvertimeVoice { get; set; }
    public virtual BaseVoice2? DefaultOvertimeVoice { get; set; }

    public long? IdDefaultAvailabilityVoice { get; set; }

    public virtual BaseVoice2? DefaultAvailibilityVoice { get; set; }

    public long? IdDefaultIllnessVoice { get; set; }
    /// <summary>
    /// Per-type approval modes; GetEmployeeRequestApprovalModeByType picks among them by
    /// EmployeeRequestType2.
    /// </summary>
    public EmployeeRequestApprovalMode2 ClockingRequestApprovalMode { get; set; }

    public EmployeeRequestApprovalMode2 OvertimeRequestApprovalMode { get; set; }

    public EmployeeRequestApprovalMode2 AbsenceProofRequestApprovalMode { get; set; }

    public EmployeeRequestApprovalMode2 FreeRequestApprovalMode { get; set; }

    public EmployeeRequestApprovalMode2 CancellationRequestApprovalMode { get; set; }

    public EmployeeRequestApprovalMode2 AvailabilityRequestApprovalMode { get; set; }
    public bool AbsenceProofZeroOnNoDueAttendance { get; set; }

    public bool AutomaticRecalculationsExecution { get; set; }

    public bool ResponsiblesCanEnterRequests { get; set; }
    public bool ResponsiblesCanPlanTimetables { get; set; }
    public bool ResponsiblesCanApproveExpenses { get; set; }
    public bool ResponsiblesCanApproveJobs { get; set; }
    public bool SupervisorApproveForResponsibles { get; set; }
    public bool ImportAccessClockings { get; set; }

    public bool StrictPasswordHandling { get; set; }    

    public bool AvailabilityRequestNotesRequired { get; set; }

    public bool ClockingRequestNotesRequired { get; set; }

    public bool OvertimeRequestNotesRequired { get; set; }

    public bool OvertimeRequestTimeRequired { get; set; }

    public bool OvertimeRequestComputationIgnoreTimes { get; set; }

    public bool AbsenceProofRequestNotesRequired { get; set; }

    public bool AbsenceProofRequestTimeRequired { get; set; }

    public bool AbsenceProofRequestComputationIgnoreTimes { get; set; }

    public bool CancellationRequestNotesRequired { get; set; }
    public DateTime? EmployeeRequestsLockingDate { get; set; }

    public DateTime? AttendanceLockingDate { get; set; }

    public PayFileFormat DefaultPayFileFormat { get; set; }

    public long? IdCustomConfigurationPayFileFormat { get; set; }

    public bool EmployeeCanDeleteApprovedRequest { get; set; }

    /// <summary>
    /// Months back, the current month included, whose data users may see; 0 means no limit. Read by
    /// CheckIsInUserDataVisibilityPeriod and GetDataVisibilityMinPeriodForUsers.
    /// </summary>
    public int DataVisibilityPeriodMonthsForUsers { get; set; }

    /// <summary>
    /// Same meaning as the user limit, read by the employee visibility checks.
    /// </summary>
    public int DataVisibilityPeriodMonthsForEmployees { get; set; }

    public bool MobilePortalAutomaticGeolocation { get; set; }

    public bool MobilePortalLogoutAfterClocking { get; set; }
    public CompanyState State { get; set; }

    public bool RestrictedAccessForUnauthorizedIpEnabled { get; set; }

    public EmployeePortalSetting2 UnauthorizedIpPortalSettings { get; set; }

    public bool LinkPlanningAndAttendances { get; set; }

    public int WebMobilePortalAccesses { get; set; }

    public long? PortalActAsIdTerminal { get; set; }
    public virtual ClockingTerminal2? PortalActAsTerminal { get; set; }

    public virtual ICollection<ClockingTerminal2> ClockingTerminals { get; set; } = null!;

    /// <summary>
    /// Lock window read by CanImportClockings: no start means no lock, a start alone locks that
    /// moment and everything after, and both together lock the inclusive range between them.
    /// </summary>
    public DateTime? LockClockingsImportFrom { get; set; }
    public DateTime? LockClockingsImportUntil { get; set; }

    public PortalAuthMode PortalAuthMode { get; set; }

    public bool DoNotPayExportWithAnomalies { get; set; }

    public OvertimeExceedingApprovalMode OvertimeExceedingApprovalMode { get; set; }

    public bool StoreClockingsDetails { get; set; }

    /// <summary>
    /// Builds a new object from the stored string on every call, so edits to the returned object
    /// persist only after passing it to SetEmployeeRequestsAcceptanceTimes.
    /// </summary>
    public EmployeeRequestsAcceptanceTimes GetEmployeeRequestsAcceptanceTimes()
    {
        return new EmployeeRequestsAcceptanceTimes(EmployeeRequestsAcceptanceTimes);
    }

    /// <summary>
    /// Overwrites the stored string with data.Serialize(); a null argument throws.
    /// </summary>
    public void SetEmployeeRequestsAcceptanceTimes(EmployeeRequestsAcceptanceTimes data)
    {
        EmployeeRequestsAcceptanceTimes = data.Serialize();
    }

    /// <summary>
    /// Devuelve true si puede importarse el fichero con la fecha indicada en función de los parámetros 
    /// LockClockingsImportFrom y LockClockingsImportUntil
    /// </summary>
    public bool CanImportClockings(DateTime dateTime)
    {
        // No lock start, as judged by UtilDateTime.IsEmptyDate, means imports are never blocked
        // whatever Until holds.
        if (UtilDateTime.IsEmptyDate(LockClockingsImportFrom))
        {
            return true;
        }
        else if (UtilDateTime.IsEmptyDate(LockClockingsImportUntil))
        {
            // Open-ended lock: only dates strictly before the start are importable, and a date
            // equal to it is refused.
            return dateTime < LockClockingsImportFrom!.Value;
        }
        else
        {
            // Both bounds lock inclusively. Comparisons include the time of day, so with Until at
            // midnight of day 31, a day-15 date is refused while 10:00 on day 31 is already
            // accepted.
            if (dateTime < LockClockingsImportFrom!.Value || dateTime > LockClockingsImportUntil!.Value)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Checks if a specific date is within the configured data visibility period for a employees straight up users.
    /// </summary>
    /// <param name="year">Year to be checked</param>
    /// <param name="month">Month of year to be checked</param>
    /// <returns>True when the period is within the configured time span, otherwise false</returns>
    public bool CheckIsInEmployeeDataVisibilityPeriod(int year, int month)
    {
        return IsInDataVisibilityPeriod(year, month, DataVisibilityPeriodMonthsForEmployees);
    }

    /// <summary>
    /// Compares the full date against the first day of the earliest visible month, so every day of
    /// that month counts as visible.
    /// </summary>
    public bool CheckIsInEmployeeDataVisibilityPeriod(DateTime dateToCheck)
    {
        return IsInDataVisibilityPeriod(dateToCheck, DataVisibilityPeriodMonthsForEmployees);
    }




    /// <summary>
    /// Checks if a specific date is within the configured data visibility period for a employees straight up users
    /// </summary>
    public bool CheckIsInUserDataVisibilityPeriod(int year, int month)
    {
        return IsInDataVisibilityPeriod(year, month, DataVisibilityPeriodMonthsForUsers);
    }

    /// <summary>
    /// Same checks as the employee overloads, with DataVisibilityPeriodMonthsForUsers as the limit.
    /// </summary>
    public bool CheckIsInUserDataVisibilityPeriod(DateTime dateToCheck)
    {
        return IsInDataVisibilityPeriod(dateToCheck, DataVisibilityPeriodMonthsForUsers);
    }

    /// <summary>
    /// Any request type without a case in the switch keeps the Approve default.
    /// </summary>
    public EmployeeRequestApprovalMode2 GetEmployeeRequestApprovalModeByType(EmployeeRequestType2 type)
    {
        EmployeeRequestApprovalMode2 result = EmployeeRequestApprovalMode2.Approve;

        switch (type)
        {
            case EmployeeRequestType2.AbsenceProof:
                result = AbsenceProofRequestApprovalMode;
                break;
            case EmployeeRequestType2.Clocking:
                result = ClockingRequestApprovalMode;
                break;
            case EmployeeRequestType2.Overtime:
                result = OvertimeRequestApprovalMode;
                break;
            case EmployeeRequestType2.FreeRequest:
                result = FreeRequestApprovalMode;
                break;
            case EmployeeRequestType2.Cancellation:
                result = CancellationRequestApprovalMode;
                break;
        }

        return result;
    }

    public string[] GetNotificationRecipients()
    {
        // Turns ';' and spaces into commas before splitting and drops empty pieces. Example: 'a;b
        // c,,d' gives ['a','b','c','d'].
        return NotificationRecipients.Replace(';', ',').Replace(' ', ',').Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }

    public void SetNotificationRecipients(IEnumerable<string> recipients)
    {
        // GetNotificationRecipients reads the comma-joined result back unchanged as long as no
        // recipient contains a comma, semicolon or space.
        NotificationRecipients = string.Join(",", recipients);
    }

    /// <summary>
    /// Any other enum value maps to TimeSpan.Zero, which makes the interval check pass whenever the
    /// last send is not later than now.
    /// </summary>
    public TimeSpan GetNotificationsFrequencyTime()
    {
        switch (NotificationsFrequency)
        {
            case NotificationFrequency2.Every12Hours:
                return TimeSpan.FromHours(12);
            case NotificationFrequency2.Every24Hours:
                return TimeSpan.FromHours(24);
            case NotificationFrequency2.Every4Hours:
                return TimeSpan.FromHours(4);
            case NotificationFrequency2.Every6Hours:
                return TimeSpan.FromHours(6);
            default:
                return TimeSpan.Zero;
        }
    }

    /// <summary>
    /// Only the prefix counts here; a suffix alone does not make the default pair configured.
    /// </summary>
    public bool IsDefaultClockingConfigured()
    {
        return !string.IsNullOrWhiteSpace(ClockingsFilesPrefix);
    }

    public bool IsSecondaryClockingConfigured()
    {
        return !string.IsNullOrWhiteSpace(ClockingsFilesPrefix2);
    }

    /// <summary>
    /// Case-insensitive because the name, prefix and suffix are all lowercased. Example: prefix
    /// 'CLK' with an empty suffix accepts 'clk_01.TXT' but rejects 'CLK_01.log' through the .log
    /// rule.
    /// </summary>
    public bool IsDefaultClockingFile(string fileName)
    {
        fileName = fileName.ToLower();
        // si es un fichero de log, no es un fichero de fichajes
        if (fileName.EndsWith(".log"))
        {
            return false;
        }
        // si no hay configurado ningún prefijo, no puede ser un fichero de fichajes
        if (!IsDefaultClockingConfigured())
        {
            return false;
        }
        // empieza por el prefijo del fichero de fichajes y termina con el sufijo del fichero de fichajes
        return fileName.StartsWith(ClockingsFilesPrefix.ToLower()) && fileName.EndsWith(ClockingsFilesSuffix.ToLower());
    }

    /// <summary>
    /// Same rules as IsDefaultClockingFile, applied to the second prefix/suffix pair.
    /// </summary>
    public bool IsSecondaryClockingFile(string fileName)
    {
        fileName = fileName.ToLower();
        // si es un fichero de log, no es un fichero de fichajes
        if (fileName.EndsWith(".log"))
        {
            return false;
        }
        // si no hay configurado ningún prefijo, no puede ser un fichero de fichajes
        if (!IsSecondaryClockingConfigured())
        {
            return false;
        }
        // empieza por el prefijo del fichero de fichajes y termina con el sufijo del fichero de fichajes
        return fileName.StartsWith(ClockingsFilesPrefix2.ToLower()) && fileName.EndsWith(ClockingsFilesSuffix2.ToLower());
    }

    /// <summary>
    /// Returns entries in stored order; a blank string gives an empty list, which sends
    /// CheckNotificationIntervalPassed down the interval path.
    /// </summary>
    public List<TimeSpan> GetNotificationTimes()
    {
        List<TimeSpan> result = new();

        if (string.IsNullOrWhiteSpace(NotificationTimes))
        {
            return result;
        }

        // The trailing ';' written by SetNotificationTimes leaves an empty last piece, removed by
        // RemoveEmptyEntries.
        var parts = NotificationTimes.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (var part in parts)
        {
            // formato esperado 09:15
            if (part.Length >= 5)
            {
                try
                {
                    // Fixed positions: hour from characters 0-1, minute from 3-4, so '09:15' gives
                    // 9:15 and a 4-character '9:15' was skipped above. A failed parse leaves 0, so
                    // 'ab:cd' becomes 00:00.
                    int.TryParse(part.Substring(0, 2), out int hour);
                    int.TryParse(part.AsSpan(3, 2), out int minute);
                    result.Add(new TimeSpan(hour, minute, 0));
                }
                catch
                {
                }
            }
        }


        return result;
    }

    /// <summary>
    /// Writes two-digit hours and minutes plus ';' for each time, e.g. 9:05 and 18:30 give
    /// '09:05;18:30;'. Seconds and whole days of a TimeSpan are not kept.
    /// </summary>
    public void SetNotificationTimes(IEnumerable<TimeSpan> times)
    {
        StringBuilder sb = new();

        foreach (var time in times)
        {
            sb.AppendFormat("{0:00}:{1:00};", time.Hours, time.Minutes);
        }

        NotificationTimes = sb.ToString();
    }

    /// <summary>
    /// Splits on ';' and drops empty pieces; a blank value yields an empty list.
    /// </summary>
    public List<string> GetCompanyPortalIPAddressesWhiteList()
    {
        if (string.IsNullOrWhiteSpace(CompanyPortalIPAddressesWhiteList))
        {
            return new();
        }

        return CompanyPortalIPAddressesWhiteList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>
    /// An empty allow list admits every address; otherwise the trimmed address must equal a stored
    /// entry exactly, with case-sensitive comparison.
    /// </summary>
    public bool IsIPAddressAuthorizedForCompanyPortalAccess(string ipAddress)
    {
        var white = GetCompanyPortalIPAddressesWhiteList();
        if (white.Count == 0)
        {
            return true;
        }

        return white.Contains(ipAddress.Trim());
    }

    /// <summary>
    /// Lists the first pair before the second, including a pair when either its prefix or its
    /// suffix is non-blank, unlike IsDefaultClockingConfigured, which needs a prefix.
    /// </summary>
    public List<(string, string)> GetClockingsFilesPrefixes()
    {
        List<(string, string)> prefixes = new();
        if (!string.IsNullOrWhiteSpace(ClockingsFilesPrefix) || !string.IsNullOrWhiteSpace(ClockingsFilesSuffix))
        {
            prefixes.Add(new (ClockingsFilesPrefix, ClockingsFilesSuffix));
        }
        if (!string.IsNullOrWhiteSpace(ClockingsFilesPrefix2) || !string.IsNullOrWhiteSpace(ClockingsFilesSuffix2))
        {
            prefixes.Add(new (ClockingsFilesPrefix2, ClockingsFilesSuffix2));
        }

        return prefixes;
    }
    /// <summary>
    /// Earliest visible date for users, or null when the limit is 0.
    /// </summary>
    public DateTime? GetDataVisibilityMinPeriodForUsers()
    {
        return GetDataVisibilityMinPeriodWithMonths(DataVisibilityPeriodMonthsForUsers);
    }

    public DateTime? GetDataVisibilityMinPeriodForEmployees()
    {
        return GetDataVisibilityMinPeriodWithMonths(DataVisibilityPeriodMonthsForEmployees);
    }

    // comprobación de rutinas
    #region comprobacion rutinas 
    public bool CheckNotificationIntervalPassed(DateTime lastNotificationSent)
    {
        // A stored time list that parses to at least one entry switches the check to fixed daily
        // times, and the 9-18 hour window then no longer applies.
        var times = GetNotificationTimes();
        if (times.Count > 0)
        {
            return CheckIsNotificationTimeByTime(times, lastNotificationSent);
        }
        else
        {
            // aquí debemos comprobar si desde la última notificación ha pasado la frecuencia de notificación
            // además, comprobaremos que en la hora actual se puede mandar notificación, con independencia
            // de la frecuencia escogida. De esta manera, se ajusta el envío a un horario determinado para cada 
            // compañia
            if (UtilDateTime.Now.Hour >= MinNotificationHour && UtilDateTime.Now.Hour <= MaxNotificationHour)
            {
                return CheckIsNotificationTimeByInterval(lastNotificationSent);
            }

            return false;
        }
    }

    /// <summary>
    /// Comprueba si en función de la frecuencia, la compañia
    /// cumple con el cumplimiento de intervalo desde la última vez
    /// que se envió el email. NO comprueba la hora 
    /// </summary>
    private bool CheckIsNotificationTimeByInterval(DateTime lastNotificationSent)
    {
        // esta comprobación indica que es la primera vez
        if (UtilDateTime.IsZeroDate(lastNotificationSent))
        {
            return true;
        }
        // Example: Every6Hours with a last send at 08:00 passes from 14:00 onwards, since exactly
        // six elapsed hours meets the >= test.
        if (UtilDateTime.Now.Subtract(lastNotificationSent) >= GetNotificationsFrequencyTime())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finds the first listed time whose window today, from that time to one hour later, contains
    /// now, then passes only if the last send came before the window opened. Example: times 09:15
    /// and 14:00, now 09:40, last send yesterday gives true; after a send at 09:41 it gives false
    /// until 14:00. Windows are built on today's date, so the minutes after midnight fall outside a
    /// 23:30 window.
    /// </summary>
    private static bool CheckIsNotificationTimeByTime(List<TimeSpan> notificationTimes, DateTime lastNotificationSent)
    {
        DateTime? toNotifyFrom = null;
        var now = UtilDateTime.Now;
        foreach (var time in notificationTimes)
        {
            // si la hora actual está entre la hora de notificación y una hora más, entonces tenemos el toNotifyFrom
            var toNotify = UtilDateTime.Today.Add(time);
            if (now >= toNotify && now < toNotify.AddHours(1))
            {
                toNotifyFrom = toNotify;
                break;
            }
        };

        if (!toNotifyFrom.HasValue)
        {
            return false;
        }

        if (lastNotificationSent < toNotifyFrom)
        {
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Crea la url del portal web de la compañía
    /// </summary>
    /// <param name="portalActAsTerminalId">id del terminal que debe ser usado por el portal para fichaje line and off line</param>
    public static string CreateCompanyPortalUrl(string rootUrl, long idCompany,
        string domainGuid, long? portalActAsTerminalId)
    {
        // Result: root + '/company/' + encoded company id + '/' + the first three and last three
        // characters of domainGuid, plus '/' + encoded terminal id. domainGuid needs at least
        // three characters or the range slices throw. A null or zero terminal id adds no segment
        // because the lifted > comparison is false.
        var idCompanyEncoded = UtilCrypto.SimpleNumberEncode(idCompany);
        // Only one trailing slash is removed, since '/company/' already supplies the separator.
        if (rootUrl.EndsWith("/"))
        {
            rootUrl = rootUrl[..^1];
        }
        var result = rootUrl + "/company/" + idCompanyEncoded + "/" +
            domainGuid[..3] + domainGuid[^3..];
        if (portalActAsTerminalId > 0)
        {
            var terminalIdEncoded = UtilCrypto.SimpleNumberEncode(portalActAsTerminalId!.Value);
            result += "/" + terminalIdEncoded;
        }
        return result;
    }

    /// <summary>
    /// Comprueba si el periodo está dentro del rango de periodo definido en cada compañia. Este rango
    /// marca el límite de acceso a datos de usuarios y empleados
    /// </summary>
    /// <returns>true cuando está dentro del período</returns>
    private static bool IsInDataVisibilityPeriod(int year, int month, int monthsLimit)
    {
        // el límite define por defecto un periodo ilimitado
        if (monthsLimit == 0)
        {
            return true;
        }

        // Counts back from the first day of the current month, the current month included: with
        // today in June and a limit of 3, minMonthValid is the 1st of April, so April to June pass
        // and March fails.
        var todayFirstMonthDay = new DateTime(UtilDateTime.Today.Year, UtilDateTime.Today.Month, 1);

        // afinamos el límite mínimo. Al menos acceden los últimos limitMonths.
        var minMonthValid = todayFirstMonthDay.AddMonths(-monthsLimit + 1);

        // Years are compared first and months only within the same year, so any later year or
        // month passes, months after the current one included.
        if (year < minMonthValid.Year)
        {
            return false;
        }

        if (year == minMonthValid.Year)
        {
            if (month < minMonthValid.Month)
            {
                return false;
            }
        }

        return true;
    }


    private static bool IsInDataVisibilityPeriod(DateTime dateToCheck, int monthsLimit)
    {
        // el límite define por defecto un periodo ilimitado
        if (monthsLimit == 0)
        {
            return true;
        }

        var todayFirstMonthDay = new DateTime(UtilDateTime.Today.Year, UtilDateTime.Today.Month, 1);
        var minMonthValid = todayFirstMonthDay.AddMonths(-monthsLimit + 1);

        // Any moment from midnight of that first day onwards passes, future dates included.
        return dateToCheck >= minMonthValid;
    }

    /// <summary>
    /// Gives the same first-of-month boundary the visibility checks use, or null when the limit is
    /// 0 and there is no lower bound. Example: a limit of 1 gives the 1st of the current month.
    /// </summary>
    private static DateTime? GetDataVisibilityMinPeriodWithMonths(int months)
    {
        if (months == 0)
        {
            return null;
        }

        var todayFirstMonthDay = new DateTime(
            UtilDateTime.Today.Year,
            UtilDateTime.Today.Month, 1);

        DateTime limitDate = todayFirstMonthDay.AddMonths(-months + 1);

        return limitDate;

    }

    /// <summary>
    /// Example: Id 5 and Name 'North' give '[5] North'.
    /// </summary>
    public override string ToString()
    {
        return "[" + Id + "] " + Name;
    }

    public override string GetEntityDescription()
    {
        return Name;
    }
}
