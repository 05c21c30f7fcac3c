using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Dto.Company;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons;
using Zenrinia.Commons.Localization;
using Zenrinia.Commons.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Gallerio.Zenrinia.DomainModel.Companies
{
   /// <summary>
   /// Base para Employee  (Empleados).
   /// </summary>
   public abstract class EmployeeBase : BaseEntity
   {
      #region Constructors / Destructors

      protected EmployeeBase() {}

      #endregion

      #region Public Properties

      public string FirstName { get; set; } = string.Empty;

      public string LastName { get; set; } = string.Empty;

      public long IdCompany { get; set; }

      public long IdEmployeeCategory { get; set; }

      public long IdEmployeeLevel { get; set; }

      public long IdQualification { get; set; }

      public long IdTimeProfile { get; set; }

      public long? IdDefaultJob { get; set; }

      public long? IdDefaultSubJob { get; set; }

      public DateTime TimeProfileValidFrom {
         get {
            return _timeProfileValidFrom;
         }
         set {
            // Only the date part is kept, so time components never affect comparisons with the
            // validity dates.
            _timeProfileValidFrom = value.Date;
         }
      }

      public int TimeProfileTurnationShift { get; set; }

      public int TimeProfile2TurnationShift { get; set; }

      public int TimeProfile3TurnationShift { get; set; }

      public long IdTimeProfile2 { get; set; }

      public DateTime TimeProfile2ValidFrom {
         get {
            return _timeProfile2ValidFrom;
         }
         set {
            _timeProfile2ValidFrom = value.Date;
         }
      }

      public long IdTimeProfile3 { get; set; }

      public DateTime TimeProfile3ValidFrom {
         get {
            return _timeProfile3ValidFrom;
         }
         set {
            _timeProfile3ValidFrom = value.Date;
         }
      }

      public long IdRecalculationProfile { get; set; }

      public DateTime? RecalculationProfileValidFrom {
         get {
            return _recalculationProfileValidFrom;
         }
         set {
            _recalculationProfileValidFrom = value?.Date;
         }
      }

      public DateTime LastNotificationSent { get; set; } = UtilDateTime.ZeroDateTime;

      public string Code { get; set; } = string.Empty;

      public string BranchCode { get; set; } = string.Empty;

      public string RegistrationNumber { get; set; } = string.Empty;

      public long? IdEmployeeResponsible {
         get {
            return this._idEmployeeResponsible;
         }
         set {
            // A zero id or a self reference is stored as null, so an employee never appears as
            // their own responsible. Set Id before these properties, otherwise the self check
            // compares against an unassigned Id.
            if (value == this.Id || value == 0)
               value = null; // Si el empleado es su propio responsable lo restablecemos a null.

            this._idEmployeeResponsible = value;
         }
      }

      public long? IdEmployeeResponsible2 {
         get {
            return this._idEmployeeResponsible2;
         }
         set {
            // Same rule as IdEmployeeResponsible, applied to the second hierarchy.
            if (value == this.Id || value == 0)
               value = null; // Si el empleado es su propio responsable lo restablecemos a null.

            this._idEmployeeResponsible2 = value;
         }
      }

      public DateTime BirthDate {
         get { return _birthDate; }
         set { _birthDate = value.Date; }
      }

      public string Badge1 {
         get { return _badge1; }
         // Trim throws on null, so callers must pass a string. Surrounding spaces are dropped so
         // that GetBadges duplicate check compares the trimmed values.
         set { _badge1 = value.Trim(); }
      }

      public string Badge2 {
         get { return _badge2; }
         set { _badge2 = value.Trim(); }
      }

      /// <summary>
      /// Determina si el empleado puede fichar con tarjeta en la Web de fichajes de empleados, 
      /// si puede usar el portal web de empleados o la aplicacion movil del portal.
      /// </summary>
      public EmployeeClockingsManagementType2 ClockingsManagementType { get; set; }

      public DateTime HiringDate {
         get { return _hiringDate; }
         set { _hiringDate = value.Date; }
      }

      public DateTime DismissalDate {
         get { return _dismissalDate; }
         set { _dismissalDate = value.Date; }
      }

      public string CountryCode {
         get { return _countryCode; }
         // Null or blank input becomes an empty string, so readers never see null.
         set { _countryCode = UtilString.EmptyIfNullOrWhiteSpace(value); }
      }

      public decimal GrossSalary { get; set; }

      public string Address { get; set; } = string.Empty;

      public string PostCode { get; set; } = string.Empty;

      public string City { get; set; } = string.Empty;

      public string District { get; set; } = string.Empty;

      public string DomicileAddress { get; set; } = string.Empty;

      public string DomicilePostCode { get; set; } = string.Empty;

      public string DomicileCity { get; set; } = string.Empty;

      public string DomicileDistrict { get; set; } = string.Empty;

      public string DomicileCountryCode {
         get { return _domicileCountryCode; }
         set { _domicileCountryCode = UtilString.EmptyIfNullOrWhiteSpace(value); }
      }

      public string Telephone { get; set; } = string.Empty;

      public string TelephoneCountryCode {
         get { return _telephoneCountryCode; }
         set { _telephoneCountryCode = UtilString.EmptyIfNullOrWhiteSpace(value); }
      }

      public string Cellphone { get; set; } = string.Empty;

      public string CellphoneCountryCode {
         get { return _cellphoneCountryCode; }
         set { _cellphoneCountryCode = UtilString.EmptyIfNullOrWhiteSpace(value); }
      }

      public string Mail { get; set; } = string.Empty;

      public string Mail2 { get; set; } = string.Empty;

      public string Notes { get; set; } = string.Empty;

      public long IdUser { get; set; }

      public bool MustAuthorizeOvertime { get; set; }

      public int MustAuthorizeOvertimeExceeding { get; set; }

      public DateTime BeginTurnationDate {
         get {
            return _beginTurnationDate;
         }
         set {
            _beginTurnationDate = value.Date;
         }
      }

      public string PortalPassword { get; set; } = string.Empty;

      public long IdReclassificationSchema { get; set; }

      public long IdAccessProfile { get; set; }

      public long? IdAccessProfileTmc { get; set; }

      public bool AccessesEnabled { get; set; }

      public DateTime? AccessesFromDate { get; set; }

      public SexDefinition Sex { get; set; }

      public string LegalIdentificationCode { get; set; } = string.Empty;

      public string AccessPIN { get; set; } = string.Empty;

      public bool IsSupervisor { get; set; }

      public bool IsSupervisor2 { get; set; }

      public long? IdSubstituteWhenResponsible {
         get { return _idSubstituteWheResponsible; }
         set {
            // A zero id is stored as null, so "no substitute" has only one representation.
            _idSubstituteWheResponsible = value == 0 ? null : value;
         }
      }

      public long? IdSubstituteWhenResponsible2 {
         get { return _idSubstituteWheResponsible2; }
         set {
            _idSubstituteWheResponsible2 = value == 0 ? null : value;
         }
      }

      public bool LinkableFromOtherCompaniesEmployees { get; set; }

      public long IdLinkedOtherCompanyEmployee { get; set; }

      public bool ChangePasswordRequired { get; set; }

      public bool OmitFromAttendancesReport { get; set; }

      public long IdCostCenter { get; set; }

      public long IdContractType { get; set; }

      public string BirthCity { get; set; } = string.Empty;

      public string BirthDistrict { get; set; } = string.Empty;

      public bool DisableWebPortal { get; set; }

      public bool EnableMobileApp { get; set; }

      public bool DisableMobilePortal { get; set; }

      public bool MobilePortalAutomaticGeolocation { get; set; }

      public bool PortalAutomaticGeolocation { get; set; }

      public bool DisableMobileClocking { get; set; }

      public MaritalStatus2 MaritalStatus { get; set; }

      public string ExternalReference { get; set; } = string.Empty;

      public DateTime? CertificateDate { get; set; }

      public string CertificateIssuer { get; set; } = string.Empty;

      public string Certificate { get; set; } = string.Empty;

      public string EducationalQualification { get; set; } = string.Empty;

      public string BankName { get; set; } = string.Empty;

      public string BankIban { get; set; } = string.Empty;

      public DateTime? ProfessionalRegisterDate { get; set; }

      public string ProfessionalRegister { get; set; } = string.Empty;

      public int ContractualHoursAsMinutes { get; set; }

      public int YearlyHoursAsMinutes { get; set; }

      public string CitizenshipCode {
         get { return _citizenshipCode; }
         set { _citizenshipCode = UtilString.EmptyIfNullOrWhiteSpace(value); }
      }

      public string BirthCountryCode {
         get { return _birthCountryCode; }
         set { _birthCountryCode = UtilString.EmptyIfNullOrWhiteSpace(value); }
      }

      public DateTime? ResidencePermitExpiry { get; set; }

      public DateTime? ContractExpiry { get; set; }

      public DateTime? TrialPeriodExpiry { get; set; }

      public DateTime? JudicialRecordExpiry { get; set; }

      public string ResidencePermit { get; set; } = string.Empty;

      /// <summary>
      /// Fecha hasta la que están bloqueadas las incidencias diarias del es empleado (null si no está bloqueado).
      /// </summary>
      public DateTime? JobsLockingDate { get; set; }

      /// <summary>
      /// Fecha hasta la que están bloqueadas las liquidaciones de gasto diarias del es empleado (null si no está bloqueado).
      /// </summary>
      public DateTime? ExpensesLockingDate { get; set; }

      public decimal PartTimePercent { get; set; }

      public decimal VehicleAmountForKm { get; set; }

      public string VehicleDescription { get; set; } = string.Empty;

      /// <summary>
      /// Las competencias las guardamos como una secuencia de identificadores. Para obtener la lista
      /// de tipo long llamar a GetCompetences().
      /// </summary>
      public string Competences { get; set; }

      /// <summary>
      /// Las tareas las guardamos como una secuencia de identificadores. Para obtener la lista
      /// de tipo long llamar a GetTasks().
      /// </summary>
      public string Tasks { get; set; }

      /// <summary>
      /// Bandas de exclusión para indicar cuando el empleado no tiene jornada. Durante estas bandas
      /// no se le generaran planificaciones.
      /// Estructura: 7 lineas, una por cada dia de la semana, de lunes (1) a domingo (7).
      /// Cada linea empieza por el dia de la semana seguido de "|" y de las bandas de exclusión
      /// en formato HHMM-HHMM (HH=hora, MM=minutos en formato 24h).
      /// Ejemplo: "1|0800-1300#1500-1830\r\n" entre 8 y 13:00, y entre el 15:00 y las 18:30 de los lunes.
      /// </summary>
      public string PlanningExclusionBands { get; set; }

      /// <summary>
      /// Fecha desde la que es posible modificar la programación diaria para este empleado,
      /// independientemente del estado de replanificación de la entidad, la fecha o la planificación diaria.
      /// null si no esta reforzada.
      /// </summary>
      public DateTime? PlanningForcedStartDate { get; set; }

      /// <summary>
      /// Tiempo en minutos que precede a la entrada de la jornada para asistir a determinadas tareas
      /// previas a la actividad.
      /// </summary>
      public int PlanningPreviousTimeMinutes { get; set; }

      public long? IdPlanningUnit { get; set; }

      public decimal HourlyCost { get; set; }

      public bool NoPayExport { get; set; }

      public bool IsProtectedCategory { get; set; }

      public string ProtectedCategory { get; set; }

      public bool WorkAtNight { get; set; }

      public string RisksAndDevicesRemarks { get; set; }

      public int PlanningPriority { get; set; }

      public string UserExternalReference { get; set; }

      public EmployeePortalSetting2 PortalSettings { get; set; }

      public bool CanEditTimesheet { get; set; }

      public string Tags {
         get {
            return _tags;
         }

         set {
            // A null value is stored as an empty string so GetEmployeeTags can always split it.
            _tags = value ?? string.Empty;
         }
      }

      private static string FormatFullPhoneNumber(string countryCode, string phoneNumber)
      {
         // Both arguments must be non-null because Trim is called on them.
         countryCode = countryCode.Trim();
         phoneNumber = phoneNumber.Trim();

         if (phoneNumber.Length == 0)
            return string.Empty;

         if (countryCode.Length > 0)
            // Las telefonías usan los codigos de país como se escriben para llamar 
            // desde el exterior, es decir, con el "+" delante (no son codigos en formato iso).
            phoneNumber = "+"+countryCode+" "+phoneNumber;

         return phoneNumber;
      }


      #endregion

      #region Public Methods

      /// <summary>
      /// Obtiene las tarjetas fichables con o sin contacto,
      /// sin repetidas ni vacías.
      /// </summary>
      public string[] GetBadges()
      {
         // Distinct runs before the blank filter. Equal badges collapse into one and blank ones
         // are removed. Comparison is ordinal and case sensitive.
         return new List<string>() { Badge1, Badge2 }.Distinct().Where(o => !string.IsNullOrWhiteSpace(o)).ToArray();
      }

      /// <summary>
      /// Obtiene una lista de los identificadores de Competences de la persona.
      /// </summary>
      /// <returns></returns>
      public List<long> GetCompetences()
      {
         return UtilSimpleSerializer.ValuesFromSequence2(this.Competences, s => long.Parse(s));
      }

      /// <summary>
      /// Establece las competencias para este empleado. 
      /// </summary>
      public void SetIdCompetences(ICollection<long> idEmployeeCompetences)
      {
         this.Competences = UtilSimpleSerializer.ValuesToSequence2(idEmployeeCompetences);
      }

      /// <summary>
      /// Obtiene una lista de los identificadores de tareas del empleado (SubJobs).
      /// </summary>
      /// <returns></returns>
      public List<long> GetTasks()
      {
         return UtilSimpleSerializer.ValuesFromSequence2(Tasks, s => long.Parse(s));
      }

      /// <summary>
      /// Establece las Tareas para este empleado. 
      /// </summary>
      public void SetIdTasks(ICollection<long> idEmployeeTasks)
      {
         this.Tasks = UtilSimpleSerializer.ValuesToSequence2(idEmployeeTasks);
      }

      public string GetFullTelephone()
      {
         return FormatFullPhoneNumber(this.TelephoneCountryCode, this.Telephone);
      }

      public string GetFullCellphone()
      {
         return FormatFullPhoneNumber(this.CellphoneCountryCode, this.Cellphone);
      }

      public string GetMail()
      {
         if (!String.IsNullOrWhiteSpace(this.Mail))
            return this.Mail;

         return this.Mail2;
      }

      public bool HasMail()
      {
         return !String.IsNullOrWhiteSpace(this.GetMail());
      }

      public string GetFullName()
      {
         return (this.FirstName + " " + this.LastName);
      }

      public string GetFullNameWithNumber()
      {
         if (String.IsNullOrWhiteSpace(this.RegistrationNumber))
            return this.GetFullName();
         return $"{this.FirstName} {this.LastName} - {this.RegistrationNumber}";
      }

      public string GetLastFirstName()
      {
         return this.LastName + " " + this.FirstName;
      }

      public SelectedTimeProfileDTO SelectIdTimeProfileValidInDate(DateTime refDate)
      {
         var tps = new List<Tuple<long, DateTime, int>>
                   {
                      Tuple.Create(this.IdTimeProfile, this.TimeProfileValidFrom, this.TimeProfileTurnationShift),
                      Tuple.Create(this.IdTimeProfile2, this.TimeProfile2ValidFrom, this.TimeProfile2TurnationShift),
                      Tuple.Create(this.IdTimeProfile3, this.TimeProfile3ValidFrom, this.TimeProfile3TurnationShift),
                   };
         // Si no tenemos ningún perfil horario utilizamos el default.
         if (tps.All(o => UtilDateTime.IsZeroDate(o.Item2)))
         {
            var defaultTp = tps[0];
            return new SelectedTimeProfileDTO { IdTimeProfile = defaultTp.Item1, StartFrom = defaultTp.Item2, ShiftTurnation = defaultTp.Item3 };
         }

         // Only profiles with an id above zero whose start date is on or before refDate are
         // candidates, and the one that started latest wins. For example, with starts on the 1st
         // and the 15th and a refDate of the 20th, the profile starting on the 15th is chosen. If
         // no candidate qualifies, the method returns null.
         var startTp = tps.Where(o => o.Item1 > 0 && o.Item2 <= refDate).OrderBy(o => o.Item2).LastOrDefault();
         if (startTp != null)
         {
            return new SelectedTimeProfileDTO { IdTimeProfile = startTp.Item1, StartFrom = startTp.Item2, ShiftTurnation = startTp.Item3 };
         }

         return null;
      }

      /// <summary>
      /// Comprueba si el empleado estaba activo en la fecha indicada.
      /// </summary>
      public bool IsCurrentlyActiveInDate(DateTime date)
      {
         date = date.Date;
         // With no dismissal date the employee stays active from hiring onward. Otherwise both
         // ends count as active days, so the dismissal date itself is still an active day.
         return UtilDateTime.IsZeroDate(this.DismissalDate) ? this.HiringDate <= date : date >= this.HiringDate && date <= this.DismissalDate;
      }

      /// <summary>
      /// Comprueba si el empleado estaba activo en el periodo indicado.
      /// </summary>
      public bool IsCurrentlyActiveInPeriod(DateTime? fromDate, DateTime? toDate)
      {
         var isFromSet = !UtilDateTime.IsEmptyDate(fromDate);
         var isToSet = !UtilDateTime.IsEmptyDate(toDate);

         // With no bounds given at all, every employee counts as active.
         if (!isFromSet && !isToSet)
            return true;

         if (isFromSet && isToSet)
         {
            // Two ranges overlap when hiring is on or before toDate and dismissal, if set, is on
            // or after fromDate. Both bounds are inclusive.
            return this.HiringDate <= toDate &&
                   (!UtilDateTime.IsZeroDate(this.DismissalDate) ? this.DismissalDate >= fromDate : true);
         }

         if (isFromSet)
         {
            return (!UtilDateTime.IsZeroDate(this.DismissalDate) ? this.DismissalDate >= fromDate : true);
         }

         return this.HiringDate <= toDate;
      }

      public Dictionary<int, List<DateTimeRange>> GetPlanningExclusionBands()
      {
         var res = new Dictionary<int, List<DateTimeRange>>();

         if (string.IsNullOrWhiteSpace(this.PlanningExclusionBands))
            return res;

         // Each line must begin with a single digit day number followed by "|" (the band text
         // starts at index 2), so a day number above 9 or a missing separator breaks parsing;
         // int.Parse throws on a non digit first character.
         var lines = this.PlanningExclusionBands.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

         // Anything other than exactly seven non-empty lines is treated as no exclusion bands at
         // all, so a partially filled week is ignored as a whole instead of being applied day by
         // day.
         if (lines.Length != 7)
            return res;

         foreach (var line in lines)
         {
            var day = int.Parse(line.Substring(0, 1));
            // Each band must be exactly "HHMM-HHMM": hours at 0-1, minutes at 2-3, the dash at 4,
            // end hours at 5-6 and end minutes at 7-8. For example "1500-1830" gives 15:00 to
            // 18:30; a shorter token throws.
            var ranges = UtilSimpleSerializer.ValuesFromSequence2<DateTimeRange>(line.Substring(2, line.Length - 2), s =>
            {
               string sh = s.Substring(0, 2);
               string sm = s.Substring(2, 2);
               string eh = s.Substring(5, 2);
               string em = s.Substring(7, 2);
               var start = new TimeSpan(int.Parse(sh), int.Parse(sm), 0);
               var end = new TimeSpan(int.Parse(eh), int.Parse(em), 0);
               return new DateTimeRange(start, end);
            });

            // A repeated day number throws here because Dictionary.Add rejects duplicate keys.
            res.Add(day, ranges);
         }

         return res;
      }

      public void SetPlanningExclusionBands(Dictionary<int, List<DateTimeRange>> dic)
      {
         var lines = new List<string>();

         // Lines are written in the order of the dictionary keys and only for the keys present, so
         // a caller must supply all seven days if GetPlanningExclusionBands is to read the text
         // back.
         foreach (var d in dic.Keys)
         {
            var bands = dic[d];
            // Only the time of day of each range is kept and the date part is dropped. For example
            // a band from 08:05 to 13:00 is written as "0805-1300".
            var bandsStr = UtilSimpleSerializer.ValuesToSequence2(bands, v => string.Format("{0:00}{1:00}-{2:00}{3:00}", v.Start.TimeOfDay.Hours, v.Start.TimeOfDay.Minutes, v.End.TimeOfDay.Hours, v.End.TimeOfDay.Minutes));

            bandsStr = d + "|" + bandsStr;

            lines.Add(bandsStr);
         }

         // Lines are joined with "\r\n" and no trailing separator, which matches the split used
         // when reading.
         PlanningExclusionBands = string.Join("\r\n", lines);
      }

      public bool OverlapsExclusionBand(DayOfWeek dayOfWeek, DateTime from, DateTime to)
      {
         var dic = GetPlanningExclusionBands();

         if (dic.Count == 0)
            return false;

         var weekDay = UtilDateTime.DayOfWeekToMondayDayNumber(dayOfWeek);

         // This indexer throws KeyNotFoundException if the week day is absent, which the seven
         // line check while reading keeps from happening once any bands exist.
         foreach (var band in dic[weekDay])
         {
            // Two ranges overlap when each starts before the other ends, so touching edges do not
            // count. For example 13:00-15:00 against a 08:00-13:00 band returns false. Only times
            // of day are compared, so a range crossing midnight is not handled as one span.
            if (from.TimeOfDay < band.End.TimeOfDay)
            {
               if (to.TimeOfDay > band.Start.TimeOfDay)
                  return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Diz si las jornadas diarias del empleado están bloqueadas en la fecha indicada.
      /// </summary>
      public bool IsJobDayLocked(DateTime jobDayDate)
      {
         if (!this.JobsLockingDate.HasValue)
            return false;

         return IsJobDayLocked(jobDayDate, this.JobsLockingDate.Value);
      }

      /// <summary>
      /// Diz si las liquidaciones de gastos diarias del empleado están bloqueadas en la fecha indicada.
      /// </summary>
      public bool IsExpenseDayLocked(DateTime expenseDayDate)
      {
         if (!this.ExpensesLockingDate.HasValue)
            return false;

         return IsExpenseDayLocked(expenseDayDate, this.ExpensesLockingDate.Value);
      }

      /// <summary>
      /// Einvía una lista con las etiquetas que tiene asociadas el empleado.
      /// </summary>
      public List<string> GetEmployeeTags()
      {
         // Tags are stored comma separated and re-normalized on read, so every returned tag
         // carries the brackets.
         return this.Tags.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(t => NormalizeTagName(t)).ToList();
      }

      /// <summary>
      /// Establece la lista de etiquetas en el campo Tags.
      /// </summary>
      public void SetEmployeeTags(IEnumerable<string> tags)
      {
         // Stored tags are normalized, deduplicated and sorted, so the same set always gives the
         // same text.
         this.Tags = string.Join(",", tags.Select(tag => NormalizeTagName(tag)).Distinct().OrderBy(tag => tag));
      }

      /// <summary>
      /// Añade etiquetas a las ya existentes.
      /// </summary>
      public void AddEmployeeTags(params string[] tagsToAdd)
      {
         var list = this.GetEmployeeTags();

         foreach (var tag in tagsToAdd)
         {
            // The raw tag is compared against normalized tags, so an unbracketed duplicate still
            // gets added here. It is then collapsed by Distinct in SetEmployeeTags.
            if (!list.Contains(tag))
               list.Add(tag);
         }

         this.SetEmployeeTags(list);
      }

      /// <summary>
      /// Elimina etiquetas de la lista existente.
      /// </summary>
      public void RemoveEmployeeTags(params string[] tagsToRemove)
      {
         var list = this.GetEmployeeTags();

         foreach (var tag in tagsToRemove)
         {
            // Removal compares the raw value with the normalized tags, so a tag given without
            // brackets is not removed.
            list.Remove(tag);
         }

         this.SetEmployeeTags(list);
      }

      public bool HasEmployeeTag(string tag)
      {
         // The lookup compares the raw argument with bracketed tags, so callers must pass the
         // normalized form, for example "[tag]".
         return this.GetEmployeeTags().Contains(tag);
      }

      /// <summary>
      /// Diz si el empleado contiene alguna de las etiquetas pasadas como parámetro.
      /// </summary>
      public bool HasAnyEmployeeTag(IEnumerable<string> tagsToCheck)
      {
         // The same rule applies here: tagsToCheck must already be normalized to match.
         return this.GetEmployeeTags().Any(o => tagsToCheck.Contains(o));
      }

      /// <summary>
      /// Diz si el empleado debe recibir notificaciones a traves de la aplicacion cliente.
      /// </summary>
      public bool RequireUserNotifications(Domain2 domain, Company2 company)
      {
         if (this.IdUser == 0)
         {// Si el empleado no tiene usuario no se le puede enviar la notificación.
            return false;
         }

         // Notifications go only to employees of an active domain that enables some portal access
         // and who are active today.
         if (domain.State != DomainState.Active)
            return false;

         // All three portal switches must be off to block notifications, so any single one
         // enabling access is enough.
         if (company.EnableCompanyLevelPortal == false && domain.EnableDomainLevelPortal == false && (WebOrMobilePortalAccessesType)company.WebMobilePortalAccesses == WebOrMobilePortalAccessesType.DoNotEnable)
            return false;

         return IsCurrentlyActiveInDate(UtilDateTime.Now);
      }

      /// <summary>
      /// Aplica el porcentaje de dias trabajados para un valor concreto.
      /// Por ejemplo, si el salario del usuario es de 1000€/mes y trabaja el 60% de los días, 
      /// el valor resultado sera 600.
      /// </summary>
      public decimal ApplyPartTimePercent(decimal value)
      {
         // Percentages of zero or of 100 and above leave the value unchanged, so zero means full
         // time here instead of nothing. Dividing before multiplying gives 1000 / 100 * 60 = 600.
         if (this.PartTimePercent > 0 && this.PartTimePercent < 100)
         {
            value = value / 100 * this.PartTimePercent;
         }
         return value;
      }

      /// <summary>
      /// Calcula la antiguedad en años enteros para el empleado. Si el empleado ya no está activo utiliza como fecha de referencia
      /// la fecha de baja en lugar de la fecha actual.
      /// </summary>
      public int GetSeniorityFullYears()
      {
         if (UtilDateTime.IsZeroDate(this.HiringDate))
            return 0;

         var to = UtilDateTime.Today;
         // When dismissal is already past, seniority is counted up to the dismissal date. A future
         // dismissal date is ignored in favour of today.
         if (!UtilDateTime.IsZeroDate(this.DismissalDate) && this.DismissalDate < to)
            to = this.DismissalDate;

         // Integer division by 12 keeps only complete years. For example 35 months gives 2.
         return UtilDateTime.CountMonthsInRange(this.HiringDate, to) / 12; // Resuelve los años completos.
      }

      public bool GetIsSupervisor(EmployeesHyerarchy2 hyerarchy)
      {
         switch (hyerarchy)
         {
            // Every hierarchy value other than Main maps to the second set of fields. The
            // setters and getters below follow the same rule.
            default: return this.IsSupervisor2;
            case EmployeesHyerarchy2.Main: return this.IsSupervisor;
         }
      }

      public void SetIsSupervisor(EmployeesHyerarchy2 hyerarchy, bool value)
      {
         switch (hyerarchy)
         {
            default:
               this.IsSupervisor2 = value;
               break;
            case EmployeesHyerarchy2.Main:
               this.IsSupervisor = value;
               break;
         }
      }

      public long? GetIdEmployeeResponsible(EmployeesHyerarchy2 hyerarchy)
      {
         switch (hyerarchy)
         {
            default: return this.IdEmployeeResponsible2;
            case EmployeesHyerarchy2.Main: return this.IdEmployeeResponsible;
         }
      }

      public void SetIdEmployeeResponsible(EmployeesHyerarchy2 hyerarchy, long? value)
      {
         switch (hyerarchy)
         {
            default:
               this.IdEmployeeResponsible2 = value;
               break;
            case EmployeesHyerarchy2.Main:
               this.IdEmployeeResponsible = value;
               break;
         }
      }

      public long? GetIdSubstituteWhenResponsible(EmployeesHyerarchy2 hyerarchy)
      {
         switch (hyerarchy)
         {
            default: return this.IdSubstituteWhenResponsible2;
            case EmployeesHyerarchy2.Main: return this.IdSubstituteWhenResponsible;
         }
      }

      public void SetIdSubstituteWhenResponsible(EmployeesHyerarchy2 hyerarchy, long? value)
      {
         switch (hyerarchy)
         {
            default:
               this.IdSubstituteWhenResponsible2 = value;
               break;
            case EmployeesHyerarchy2.Main:
               this.IdSubstituteWhenResponsible = value;
               break;
         }
      }

      public int? GetAgeYears()
      {
         return UtilDateTime.ComputeAge(this.BirthDate, UtilDateTime.Today);
      }

      public override string GetEntityDescription()
      {
         // GetLastFirstName always returns a string, so an employee with empty names gives the
         // description " ".
         return this.GetLastFirstName() ?? "";
      }

      #endregion

      #region Private Properties

      private DateTime _birthDate = UtilDateTime.ZeroDateTime;

      private DateTime _hiringDate = UtilDateTime.ZeroDateTime;

      private DateTime _dismissalDate = UtilDateTime.ZeroDateTime;

      private DateTime _timeProfileValidFrom = UtilDateTime.ZeroDateTime;

      private DateTime _timeProfile2ValidFrom = UtilDateTime.ZeroDateTime;

      private DateTime _timeProfile3ValidFrom = UtilDateTime.ZeroDateTime;

      private DateTime _beginTurnationDate = UtilDateTime.ZeroDateTime;

      private string _countryCode = string.Empty;

      private string _domicileCountryCode = string.Empty;

      private string _telephoneCountryCode = string.Empty;

      private string _cellphoneCountryCode = string.Empty;

      private string _birthCountryCode = string.Empty;

      private string _citizenshipCode = string.Empty;

      private string _badge1 = string.Empty;

      private string _badge2 = string.Empty;

      private DateTime? _recalculationProfileValidFrom;

      private long? _idEmployeeResponsible;

      private long? _idEmployeeResponsible2;

      private long? _idSubstituteWheResponsible;

      private long? _idSubstituteWheResponsible2;

      private string _tags = string.Empty;

      #endregion
      #region Public methods

      /// <summary>
      /// Normaliza el nombre de la etiqueta para que tenga corchetes al inicio y al final.
      /// </summary>
      public static string NormalizeTagName(string tag)
      {
         tag = tag.Trim();
         // Brackets and commas inside the name are removed, because the comma is the list
         // separator in Tags. For example " a,b] " becomes "[ab]". An empty or blank tag becomes
         // "[]".
         tag = tag.Replace("[", string.Empty); // Quitamos los corchetes para poner uno al principio y uno al final
         tag = tag.Replace("]", string.Empty);
         tag = tag.Replace(",", string.Empty); //Quitamos la coma para el ListSerializedString
         if (!tag.StartsWith("["))
            tag = "[" + tag;

         if (!tag.EndsWith("]"))
            tag = tag + "]";
         return tag;
      }

      /// <summary>
      /// Diz si las incidencias están bloqueadas para el día indicado
      /// en caso de que la fecha de bloqueo sea la indicada.
      /// </summary>
      public static bool IsJobDayLocked(DateTime dayDate, DateTime lockingDate)
      {
         // The locking date itself counts as locked, and every earlier day is locked too. The time
         // of day is ignored.
         return lockingDate.Date >= dayDate.Date;
      }

      /// <summary>
      /// Diz si los gastos están bloqueados para el día indicado
      /// en caso de que la fecha de bloqueo sea la indicada.
      /// </summary>
      public static bool IsExpenseDayLocked(DateTime dayDate, DateTime lockingDate)
      {
         return lockingDate.Date >= dayDate.Date;
      }

      public static bool HasBeenActiveInDate(Employee2 employee, IEnumerable<EmployeePeriodDTO> employeePeriods, DateTime date)
      {
         date = date.Date;
         var periods = employeePeriods.ToList();
         // The main hiring and dismissal period is put in front of the extra periods so it is
         // always checked as well. A period with an empty end date is open ended from its start
         // date.
         periods.Insert(0, new EmployeePeriodDTO(employee.Id, employee.HiringDate, employee.DismissalDate));
         foreach (var p in periods)
         {
            if (UtilDateTime.IsEmptyDate(p.EndDate))
            {
               if (p.StartDate <= date)
               {
                  return true;
               }
            }
            else
            {
               if (date >= p.StartDate && date <= p.EndDate)
               {
                  return true;
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Diz si el empleado estaba activo en el periodo indicado.
      /// </summary>
      public static bool HasBeenActiveInPeriod(Employee2 employee, IEnumerable<EmployeePeriodDTO> periods, DateTime? fromDate, DateTime? toDate)
      {
         var isFromSet = !UtilDateTime.IsEmptyDate(fromDate);
         var isToSet = !UtilDateTime.IsEmptyDate(toDate);

         if (!isFromSet && !isToSet)
            return true;

         // Extra periods lacking either a start or an end date are dropped before checking. Only
         // the main hiring and dismissal period, put in first, can stay open ended.
         var finPeriods = periods.Where(o => !UtilDateTime.IsEmptyDate(o.StartDate) && !UtilDateTime.IsEmptyDate(o.EndDate)).ToList();
         finPeriods.Insert(0, new EmployeePeriodDTO(employee.Id, employee.HiringDate, employee.DismissalDate));
         foreach (var p in finPeriods)
         {
            if (isFromSet && isToSet)
            {
               if (p.StartDate <= toDate)
               {
                  // A period with an empty end date never fails on the lower bound, so it is
                  // treated as still running.
                  if (!UtilDateTime.IsEmptyDate(p.EndDate))
                  {
                     if (p.EndDate < fromDate)
                     {
                        continue;
                     }
                  }

                  return true;
               }
            }
            else if (isFromSet)
            {
               if (!UtilDateTime.IsEmptyDate(p.EndDate))
               {
                  if (p.EndDate < fromDate)
                  {
                     continue;
                  }
               }

               return true;
            }
            else
            {
               if (p.StartDate <= toDate)
               {
                  return true;
               }
            }
         }

         return false;
      }

      #endregion
   }
}
