#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Companies {

  #region Enums
  /// <summary>
  ///*************************************************
  ///Tipos de terminales de fichaje
  /// </summary>
  public enum ClockingTerminalType {
    /// <summary>
    /// An unset terminal type reads as Attendance.
    /// </summary>
    [pbr::OriginalName("CLOCKING_TERMINAL_TYPE_ATTENDANCE")] Attendance = 0,
    [pbr::OriginalName("CLOCKING_TERMINAL_TYPE_ACCESS")] Access = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los tipos de formatos de fichaje desde ficheros
  /// Si se añaden formatos, actualizar campo ToStringFormat en ClockingsFileFormatTypeExtended.cs y
  /// añadir en el mapeador de ClockingsFileFormatEnum gRPC2DAO
  /// </summary>
  public enum ClockingsFileFormat {
    /// <summary>
    /// An unset format reads as Smartclock. The formats are identified by number on the wire, so
    /// the next one takes 10.
    /// </summary>
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_SMARTCLOCK")] Smartclock = 0,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_TIMELOG")] Timelog = 1,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_PICO")] Pico = 2,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_CLOCKING_CP")] ClockingCp = 3,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_OBLO")] Oblo = 4,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_CUSTOM")] Custom = 5,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_TMC")] Tmc = 6,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_STG")] Stg = 7,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_ARCA")] Arca = 8,
    [pbr::OriginalName("CLOCKINGS_FILE_FORMAT_TMC2")] Tmc2 = 9,
  }

  /// <summary>
  ///*************************************************
  ///Estados de los centros de trabajo
  /// </summary>
  public enum CompanyState {
    /// <summary>
    /// Active is zero, so a centre with no state set reads as Active, not Disabled.
    /// </summary>
    [pbr::OriginalName("COMPANY_STATE_ACTIVE")] Active = 0,
    [pbr::OriginalName("COMPANY_STATE_DISABLED")] Disabled = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición de tipo de control Horario
  /// </summary>
  public enum EmployeeClockingsManagementType {
    /// <summary>
    /// An unset management type reads as MustClockin.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_CLOCKINGS_MANAGEMENT_TYPE_MUST_CLOCKIN")] MustClockin = 0,
    [pbr::OriginalName("EMPLOYEE_CLOCKINGS_MANAGEMENT_TYPE_DO_NOT_CLOCK_IN")] DoNotClockIn = 1,
    [pbr::OriginalName("EMPLOYEE_CLOCKINGS_MANAGEMENT_TYPE_ONLY_CLOCK_IN_ON_ENTER")] OnlyClockInOnEnter = 2,
    [pbr::OriginalName("EMPLOYEE_CLOCKINGS_MANAGEMENT_TYPE_ONLY_CLOCK_IN_BANDS")] OnlyClockInBands = 3,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los tipos de aprobación de los permisos de empleados
  ///Existen dos tipos de aproaciones: por parte del responsable y por parte del rrhh
  ///Esta compuesto de los siguientes modos, que pueden ser mezclados de varias formas:
  ///*APPROVE: La aprobación es automática, no implica ningún tipo de envío.
  ///*RESPONSIBLE_APPROVAL: Requiere aprobación por parte del responsable del trabajador. El trabajador en cuestión puede ser responsable de sí mismo en algún caso.
  ///*RRHH_APPROVAL: Requiere aprobación por parte del RRHH del trabajador (opcional)
  /// </summary>
  public enum EmployeeRequestApprovalMode {
    /// <summary>
    /// Approve is zero, so an unset mode means automatic approval with nothing sent. The values are
    /// a fixed list of combinations, not bit flags. ResponsibleAndOfficeApproval happens to be 3,
    /// which equals 1|2, but ResponsibleAndSupervisorApproval is 4 and there is no supervisor-only
    /// value, so OR-ing modes gives wrong results.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_MODE_APPROVE")] Approve = 0,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_MODE_RESPONSIBLE_APPROVAL")] ResponsibleApproval = 1,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_MODE_OFFICE_APPROVAL")] OfficeApproval = 2,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_MODE_RESPONSIBLE_AND_OFFICE_APPROVAL")] ResponsibleAndOfficeApproval = 3,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_MODE_RESPONSIBLE_AND_SUPERVISOR_APPROVAL")] ResponsibleAndSupervisorApproval = 4,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_MODE_RESPONSIBLE_AND_SUPERVISOR_AND_OFFICE_APPROVAL")] ResponsibleAndSupervisorAndOfficeApproval = 5,
  }

  /// <summary>
  ///*************************************************
  ///Jerarquías de gestión de los empleados
  /// </summary>
  public enum EmployeesHyerarchy {
    /// <summary>
    /// An unset hierarchy reads as Main.
    /// </summary>
    [pbr::OriginalName("EMPLOYEES_HYERARCHY_MAIN")] Main = 0,
    [pbr::OriginalName("EMPLOYEES_HYERARCHY_SECONDARY")] Secondary = 1,
  }

  /// <summary>
  ///*************************************************
  ///Tipos de vista del arbol de empleados por centro de trabajo.
  ///Por defecto sera DEFAULT. Y por grupos de exportación, en el futuro sera JOBS.
  /// </summary>
  public enum EmployeesTreeViewMode {
    /// <summary>
    /// An unset view mode reads as Default, which matches the default named in the summary.
    /// </summary>
    [pbr::OriginalName("EMPLOYEES_TREE_VIEW_MODE_DEFAULT")] Default = 0,
    [pbr::OriginalName("EMPLOYEES_TREE_VIEW_MODE_JOBS")] Jobs = 1,
  }

  public enum MaritalStatus {
    /// <summary>
    /// An unset status reads as Undefined.
    /// </summary>
    [pbr::OriginalName("MARITAL_STATUS_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("MARITAL_STATUS_LIVING_COMMON_LAW")] LivingCommonLaw = 1,
    [pbr::OriginalName("MARITAL_STATUS_WIDOWED")] Widowed = 2,
    [pbr::OriginalName("MARITAL_STATUS_SEPARATED")] Separated = 3,
    [pbr::OriginalName("MARITAL_STATUS_DIVORCED")] Divorced = 4,
    [pbr::OriginalName("MARITAL_STATUS_SINGLE")] Single = 5,
    [pbr::OriginalName("MARITAL_STATUS_MARRIED")] Married = 6,
  }

  /// <summary>
  ///*************************************************
  ///Enumerado para indicar frecuencia de notificación de alertas de fichaje. Es aplicado al parámetro ClockingsNotificationFrequency de CompanyParameter.
  /// </summary>
  public enum NotificationFrequency {
    /// <summary>
    /// The number is not the hour count, and higher numbers mean more frequent notifications. For
    /// example, 3 means every 4 hours. An unset frequency reads as every 24 hours.
    /// </summary>
    [pbr::OriginalName("NOTIFICATION_FREQUENCY_EVERY_24_HOURS")] Every24Hours = 0,
    [pbr::OriginalName("NOTIFICATION_FREQUENCY_EVERY_12_HOURS")] Every12Hours = 1,
    [pbr::OriginalName("NOTIFICATION_FREQUENCY_EVERY_6_HOURS")] Every6Hours = 2,
    [pbr::OriginalName("NOTIFICATION_FREQUENCY_EVERY_4_HOURS")] Every4Hours = 3,
  }

  /// <summary>
  ///*************************************************
  ///Definición del modo de aprobación de excesos de horas extras
  /// </summary>
  public enum OvertimeExceedingApprovalMode {
    ///<summary>Se aprueban todas las horas extras solicitadas</summary>
    [pbr::OriginalName("OVERTIME_EXCEEDING_APPROVAL_MODE_APPROVE_ALL")] ApproveAll = 0,
    ///<summary>Se aprueban sólo los excesos</summary>
    [pbr::OriginalName("OVERTIME_EXCEEDING_APPROVAL_MODE_APPROVE_ONLY_EXCESS")] ApproveOnlyExcess = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición del modo de autenticación en el portal del empleado
  /// </summary>
  public enum PortalAuthMode {
    /// <summary>
    /// An unset mode reads as ByBadge.
    /// </summary>
    [pbr::OriginalName("PORTAL_AUTH_MODE_BY_BADGE")] ByBadge = 0,
    [pbr::OriginalName("PORTAL_AUTH_MODE_BY_EMAIL")] ByEmail = 1,
    [pbr::OriginalName("PORTAL_AUTH_MODE_BY_BADGE_OR_EMAIL")] ByBadgeOrEmail = 2,
  }

  /// <summary>
  ///*************************************************
  /// Definición de tipos de sexo.
  /// If not specified, sex will be set to SEX_DEFINITION_UNDEFINED
  /// </summary>
  public enum SexDefinition {
    [pbr::OriginalName("SEX_DEFINITION_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("SEX_DEFINITION_FEMALE")] Female = 1,
    [pbr::OriginalName("SEX_DEFINITION_MALE")] Male = 2,
  }
  #endregion

}

#endregion Designer generated code
