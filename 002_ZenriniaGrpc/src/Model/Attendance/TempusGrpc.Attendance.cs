#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Attendance {

  #region Enums
  /// <summary>
  ///*************************************************
  ///Definición de valor del tipo dirección de fichaje
  /// </summary>
  public enum ClockingDirectionType {
    /// <summary>
    /// Zero is the proto3 default, so a message that never sets the direction reads as
    /// ClockingDirectionIn, not as undefined. A sender that means "unknown" has to set
    /// ClockingDirectionUndefined explicitly. The members keep the CLOCKING_DIRECTION prefix
    /// because protobuf strips a prefix only when it matches the enum's own name,
    /// CLOCKING_DIRECTION_TYPE_.
    /// </summary>
    [pbr::OriginalName("CLOCKING_DIRECTION_IN")] ClockingDirectionIn = 0,
    [pbr::OriginalName("CLOCKING_DIRECTION_OUT")] ClockingDirectionOut = 1,
    [pbr::OriginalName("CLOCKING_DIRECTION_UNDEFINED")] ClockingDirectionUndefined = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición del origen del fichaje
  /// </summary>
  public enum ClockingSourceType {
    /// <summary>
    /// These numbers are what travels on the wire, so each source must keep its number. A new
    /// source takes the next free number, 9, rather than being inserted in the middle. An unset
    /// source arrives as Terminal.
    /// </summary>
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_TERMINAL")] Terminal = 0,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_MANUAL")] Manual = 1,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_IMPORTED")] Imported = 2,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_WEB")] Web = 3,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_EMPLOYEE_REQUEST")] EmployeeRequest = 4,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_IMPORTED_SMS")] ImportedSms = 5,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_IMPORTED_MAIL")] ImportedMail = 6,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_WEB_MOBILE")] WebMobile = 7,
    [pbr::OriginalName("CLOCKING_SOURCE_TYPE_MOBILE_APP")] MobileApp = 8,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los Estados de los fichajes
  /// </summary>
  public enum ClockingState {
    /// <summary>
    /// An unset state reads as Valid, so a missing field cannot be told apart from an explicit
    /// Valid.
    /// </summary>
    [pbr::OriginalName("CLOCKING_STATE_VALID")] Valid = 0,
    [pbr::OriginalName("CLOCKING_STATE_UNKNOWN_BADGE")] UnknownBadge = 1,
    /// <summary>
    /// JSON and text formatting use the OriginalName string, not the C# member name. Renaming
    /// DoNoUse leaves what peers see unchanged, but editing the attribute does not.
    /// </summary>
    [pbr::OriginalName("CLOCKING_STATE_DO_NO_USE")] DoNoUse = 2,
    [pbr::OriginalName("CLOCKING_STATE_DISCARDED")] Discarded = 3,
    [pbr::OriginalName("CLOCKING_STATE_REJECTED")] Rejected = 4,
  }

  /// <summary>
  ///*************************************************
  ///Definición del sentido de los voices de computación
  /// </summary>
  public enum ComputationVoiceType {
    /// <summary>
    /// An unset direction reads as Add.
    /// </summary>
    [pbr::OriginalName("COMPUTATION_VOICE_TYPE_ADD")] Add = 0,
    [pbr::OriginalName("COMPUTATION_VOICE_TYPE_SUBTRACT")] Subtract = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de unidad a partir de la que se calcula
  /// un voice en la tabla COMPUTED_VOICES
  /// </summary>
  public enum ComputedVoiceUnitType {
    /// <summary>
    /// An unset unit reads as AsHours. The numbering matches VoiceUnitType for AsHours and AsDays
    /// but not VoiceExportUnitType, where AsHours is 2. Convert between these enums by name, never
    /// by casting the number.
    /// </summary>
    [pbr::OriginalName("COMPUTED_VOICE_UNIT_TYPE_AS_HOURS")] AsHours = 0,
    [pbr::OriginalName("COMPUTED_VOICE_UNIT_TYPE_AS_DAYS")] AsDays = 1,
    [pbr::OriginalName("COMPUTED_VOICE_UNIT_TYPE_AS_PERCENTAGE")] AsPercentage = 2,
  }

  public enum EmployeeClockingRejectionCause {
    /// <summary>
    /// Undefined is zero, so a rejection with no cause set cannot be told apart from one explicitly
    /// marked Undefined.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_CLOCKING_REJECTION_CAUSE_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("EMPLOYEE_CLOCKING_REJECTION_CAUSE_EMPLOYEEUKNOWN")] Employeeuknown = 1,
    [pbr::OriginalName("EMPLOYEE_CLOCKING_REJECTION_CAUSE_EMPLOYEENOTAUTHORIZED")] Employeenotauthorized = 2,
    [pbr::OriginalName("EMPLOYEE_CLOCKING_REJECTION_CAUSE_EMPLOYEEPASSWORDEXPIRED")] Employeepasswordexpired = 3,
    [pbr::OriginalName("EMPLOYEE_CLOCKING_REJECTION_CAUSE_CLOCKINGDUPLICATED")] Clockingduplicated = 4,
    /// <summary>
    /// This is the highest cause, so the next one takes 6.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_CLOCKING_REJECTION_CAUSE_OUT_OF_ACCEPTABLE_GEOLOCATION_POSITION")] OutOfAcceptableGeolocationPosition = 5,
  }

  /// <summary>
  ///*************************************************
  ///Estados en los que puede estar un permiso de empleado en cuanto a su aprobación
  /// </summary>
  public enum EmployeeRequestApprovalState {
    /// <summary>
    /// A request whose approval state was never set reads as waiting on the responsible. The
    /// supervisor states sit at 7 to 9, after the office states, so numeric order does not follow
    /// the approval chain. Comparing states with &lt; or &gt; gives no workflow order.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_WAITING_APPROVAL_BY_RESPONSIBLE")] WaitingApprovalByResponsible = 0,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_WAITING_APPROVAL_BY_OFFICE")] WaitingApprovalByOffice = 1,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_AUTOMATICALLY_APPROVED")] AutomaticallyApproved = 2,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_APPROVED_BY_RESPONSIBLE")] ApprovedByResponsible = 3,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_APPROVED_BY_OFFICE")] ApprovedByOffice = 4,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_REJECTED_BY_RESPONSIBLE")] RejectedByResponsible = 5,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_REJECTED_BY_OFFICE")] RejectedByOffice = 6,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_WAITING_APPROVAL_BY_SUPERVISOR")] WaitingApprovalBySupervisor = 7,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_APPROVED_BY_SUPERVISOR")] ApprovedBySupervisor = 8,
    [pbr::OriginalName("EMPLOYEE_REQUEST_APPROVAL_STATE_REJECTED_BY_SUPERVISOR")] RejectedBySupervisor = 9,
  }

  /// <summary>
  ///*************************************************
  ///Estados en los que puede estar un permiso de empleado en atención al estado general, sin atender a los distintos estados en que
  /// puede estar en su valoración ni que el permiso haya sido anulado
  /// </summary>
  public enum EmployeeRequestState {
    /// <summary>
    /// An unset state reads as WaitingApproval.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_REQUEST_STATE_WAITING_APPROVAL")] WaitingApproval = 0,
    [pbr::OriginalName("EMPLOYEE_REQUEST_STATE_APPROVED")] Approved = 1,
    [pbr::OriginalName("EMPLOYEE_REQUEST_STATE_REJECTED")] Rejected = 2,
  }

  /// <summary>
  ///*************************************************
  ///Tipos de permiso de empleado
  /// </summary>
  public enum EmployeeRequestType {
    /// <summary>
    /// An unset request type reads as AbsenceProof.
    /// </summary>
    [pbr::OriginalName("EMPLOYEE_REQUEST_TYPE_ABSENCE_PROOF")] AbsenceProof = 0,
    [pbr::OriginalName("EMPLOYEE_REQUEST_TYPE_CLOCKING")] Clocking = 1,
    [pbr::OriginalName("EMPLOYEE_REQUEST_TYPE_OVERTIME")] Overtime = 2,
    [pbr::OriginalName("EMPLOYEE_REQUEST_TYPE_FREE_REQUEST")] FreeRequest = 3,
    [pbr::OriginalName("EMPLOYEE_REQUEST_TYPE_CANCELLATION")] Cancellation = 4,
    [pbr::OriginalName("EMPLOYEE_REQUEST_TYPE_AVAILABILITY")] Availability = 5,
  }

  /// <summary>
  ///*************************************************
  ///Definición de tipos de festivos para clientes tipo mobile
  /// </summary>
  public enum MobileHolidayType {
    /// <summary>
    /// An unset holiday type reads as None.
    /// </summary>
    [pbr::OriginalName("MOBILE_HOLIDAY_TYPE_NONE")] None = 0,
    [pbr::OriginalName("MOBILE_HOLIDAY_TYPE_EASTER")] Easter = 1,
  }

  public enum PlannedTimeAssignMode {
    /// <summary>
    /// Add is zero, so an unset mode means Add rather than Replace.
    /// </summary>
    [pbr::OriginalName("PLANNED_TIME_ASSIGN_MODE_ADD")] Add = 0,
    [pbr::OriginalName("PLANNED_TIME_ASSIGN_MODE_ASSIGN_IF_MISSING")] AssignIfMissing = 1,
    [pbr::OriginalName("PLANNED_TIME_ASSIGN_MODE_REPLACE")] Replace = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de planificación
  /// </summary>
  public enum PlanningType {
    /// <summary>
    /// This is the only value, and an unset field also reads as 0, so every message carries
    /// Availability.
    /// </summary>
    [pbr::OriginalName("PLANNING_TYPE_AVAILABILITY")] Availability = 0,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los modos de operación de los esquemas de reclasificación
  /// </summary>
  public enum ReclassificationSchemaOperationType {
    /// <summary>
    /// An unset operation reads as Replace.
    /// </summary>
    [pbr::OriginalName("RECLASSIFICATION_SCHEMA_OPERATION_TYPE_REPLACE")] Replace = 0,
    [pbr::OriginalName("RECLASSIFICATION_SCHEMA_OPERATION_TYPE_GENERATE")] Generate = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición del funcionamiento de la computación de la periodificación de la bolsa en la periodificación del trabajador
  /// </summary>
  public enum TotalizerAccruedComputationMode {
    ///<summary>If not specified, do not process totalizer accrued balance.</summary>
    [pbr::OriginalName("TOTALIZER_ACCRUED_COMPUTATION_MODE_DO_NOT_COMPUTE")] DoNotCompute = 0,
    ///<summary>If specified, accrued balance of the totalizer will be computed based on the % of totalizer timelife of the periodify</summary>
    [pbr::OriginalName("TOTALIZER_ACCRUED_COMPUTATION_MODE_ON_TOTALIZER_TIMELIFE_RATIO")] OnTotalizerTimelifeRatio = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición del modo de carga del presupuesto de una bolsa
  /// </summary>
  public enum TotalizerAssignMode {
    ///<summary>Reemplaza el importe actual de la bolsa al del presupuesto para el periodo que identifica la fecha indicada para la carga</summary>
    [pbr::OriginalName("TOTALIZER_ASSIGN_MODE_REPLACE")] Replace = 0,
    ///<summary>Acumula el importe del presupuesto de la bolsa al del periodo que identifica la fecha indicada para la carga y aplica los cálculos asociados que correspondan.
    ///Se utiliza para cargas incrementales.</summary>
    [pbr::OriginalName("TOTALIZER_ASSIGN_MODE_UPDATE")] Update = 1,
    ///<summary>No efectúa ninguna acción, ignorando así el importe pasado en el presupuesto</summary>
    [pbr::OriginalName("TOTALIZER_ASSIGN_MODE_IGNORE")] Ignore = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de cálculo que se aplica en la periodificación del trabajador
  /// </summary>
  public enum TotalizerComputationMode {
    ///<summary>Computación aritmética. Si está activo, se computan por cada empleado en los que se detecte una computación las bolsas incluidas en la periodificación asociada</summary>
    [pbr::OriginalName("TOTALIZER_COMPUTATION_MODE_ARITMETIC")] Aritmetic = 0,
    ///<summary>Computación en base al vencimiento del año laboral. Si está activo, en base al año laboral:
    ///*El campo de ratio proporcional, excepcional y dotación de la periodificación, se les trata, si aplica, como un campo de carga de presupuesto (en las modalidades actual u acumulado)
    ///*Las bolsas computan en proporción al ratio de tiempo de vencimiento</summary>
    [pbr::OriginalName("TOTALIZER_COMPUTATION_MODE_ON_DUETIME_RATIO")] OnDuetimeRatio = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de caducidad para bolsas
  /// </summary>
  public enum TotalizerExpiryMode {
    ///<summary>Sin ninguna acción sobre la bolsa al finalizar</summary>
    [pbr::OriginalName("TOTALIZER_EXPIRY_MODE_NONE")] None = 0,
    ///<summary>Acciones de caducidad de tipo cerrar la bolsa, volviendo a inicilizar los voices indicados como inicializables o los especificados por línea</summary>
    [pbr::OriginalName("TOTALIZER_EXPIRY_MODE_RE_INIT")] ReInit = 1,
    ///<summary>Acciones de caducidad de tipo cerrar la bolsa, vaciando los voices de consumo y resultado para el periodo</summary>
    [pbr::OriginalName("TOTALIZER_EXPIRY_MODE_CARRY_OVER_DATA")] CarryOverData = 2,
    ///<summary>Acciones de caducidad de tipo preguntar aplicación y feedback de preguntar. Se usa al finalizar recálculo, no en caducidad de periodo</summary>
    [pbr::OriginalName("TOTALIZER_EXPIRY_MODE_ASK_VALUE")] AskValue = 3,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de periodicidad que aplica a la bolsa
  /// </summary>
  public enum TotalizerPeriodicityType {
    /// <summary>
    /// An unset periodicity reads as Weekly. The numbers are not ordered by period length, since
    /// InDays, 3, follows Yearly, so do not compare periodicities numerically.
    /// </summary>
    [pbr::OriginalName("TOTALIZER_PERIODICITY_TYPE_WEEKLY")] Weekly = 0,
    [pbr::OriginalName("TOTALIZER_PERIODICITY_TYPE_MONTHLY")] Monthly = 1,
    [pbr::OriginalName("TOTALIZER_PERIODICITY_TYPE_YEARLY")] Yearly = 2,
    [pbr::OriginalName("TOTALIZER_PERIODICITY_TYPE_IN_DAYS")] InDays = 3,
    [pbr::OriginalName("TOTALIZER_PERIODICITY_TYPE_TIME_INTERVAL")] TimeInterval = 4,
  }

  /// <summary>
  ///*************************************************
  ///Definición de la proporcionalidad de la bolsa
  /// </summary>
  public enum TotalizerProportionMode {
    /// <summary>
    /// An unset proportion mode reads as Monthly.
    /// </summary>
    [pbr::OriginalName("TOTALIZER_PROPORTION_MODE_MONTHLY")] Monthly = 0,
    [pbr::OriginalName("TOTALIZER_PROPORTION_MODE_DAILY")] Daily = 1,
  }

  public enum VoiceAggregationMode {
    /// <summary>
    /// The members keep the AGGREGATION_MODE_ prefix because protobuf strips only the prefix
    /// VOICE_AGGREGATION_MODE_. Callers use AggregationModeIncrement, and the JSON form is the
    /// OriginalName.
    /// </summary>
    [pbr::OriginalName("AGGREGATION_MODE_INCREMENT")] AggregationModeIncrement = 0,
    [pbr::OriginalName("AGGREGATION_MODE_DECREMENT")] AggregationModeDecrement = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición de las distintas unidades en las que pueden ser exportados los Voices a otros sistemas
  /// </summary>
  public enum VoiceExportUnitType {
    /// <summary>
    /// The numbering differs from VoiceUnitType and ComputedVoiceUnitType, where AsHours is 0 and
    /// AsDays is 1. Casting VoiceExportUnitType.AsHours, 2, to VoiceUnitType yields Numeric.
    /// </summary>
    [pbr::OriginalName("VOICE_EXPORT_UNIT_TYPE_DEFAULT")] Default = 0,
    [pbr::OriginalName("VOICE_EXPORT_UNIT_TYPE_AS_DAYS")] AsDays = 1,
    [pbr::OriginalName("VOICE_EXPORT_UNIT_TYPE_AS_HOURS")] AsHours = 2,
  }

  /// <summary>
  ///*************************************************
  ///Tipo de unidad para presentar un voice/saldo en la aplicación
  /// </summary>
  public enum VoiceUnitType {
    /// <summary>
    /// An unset unit reads as AsHours. Numeric is 2, the same number VoiceExportUnitType uses for
    /// AsHours.
    /// </summary>
    [pbr::OriginalName("VOICE_UNIT_TYPE_AS_HOURS")] AsHours = 0,
    [pbr::OriginalName("VOICE_UNIT_TYPE_AS_DAYS")] AsDays = 1,
    [pbr::OriginalName("VOICE_UNIT_TYPE_NUMERIC")] Numeric = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición del nivel de una anomalía
  /// </summary>
  public enum WorkingDayAnomalyLevel {
    /// <summary>
    /// An unset level reads as NonBlocking. The numbers are not ordered by severity, since
    /// Informational, 2, sits above Blocking, 1, so a numeric comparison ranks levels wrongly.
    /// </summary>
    [pbr::OriginalName("WORKING_DAY_ANOMALY_LEVEL_NON_BLOCKING")] NonBlocking = 0,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_LEVEL_BLOCKING")] Blocking = 1,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_LEVEL_INFORMATIONAL")] Informational = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de una anomalía
  /// </summary>
  public enum WorkingDayAnomalyType {
    /// <summary>
    /// An unset type reads as None, so a missing field looks like a day with no anomaly.
    /// </summary>
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_NONE")] None = 0,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_NO_CLOCKINGS_IN_DAY")] NoClockingsInDay = 1,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_CAN_NOT_SELECT_TIMETABLE")] CanNotSelectTimetable = 2,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_EVEN_CLOCKINGS")] EvenClockings = 3,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_WRONG_CLOCKINGS_ORDER_AFTER_ROUNDING")] WrongClockingsOrderAfterRounding = 4,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_REAL_CLOCKINGS_LESS_THEN_MODELS")] RealClockingsLessThenModels = 5,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_JUSTIFIED_WITH_ABSENCE_VOICE")] JustifiedWithAbsenceVoice = 6,
    [pbr::OriginalName("WORKING_DAY_ANOMALY_TYPE_ANOMALOUS_CLOCKINGS")] AnomalousClockings = 7,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los estados de la jornada
  /// </summary>
  public enum WorkingDayState {
    /// <summary>
    /// An unset state reads as ToBeComputed.
    /// </summary>
    [pbr::OriginalName("WORKING_DAY_STATE_TO_BE_COMPUTED")] ToBeComputed = 0,
    [pbr::OriginalName("WORKING_DAY_STATE_COMPUTED")] Computed = 1,
    [pbr::OriginalName("WORKING_DAY_STATE_ANOMALOUS")] Anomalous = 2,
    [pbr::OriginalName("WORKING_DAY_STATE_SIGNALS")] Signals = 3,
    [pbr::OriginalName("WORKING_DAY_STATE_MANUAL")] Manual = 4,
  }
  #endregion

}

#endregion Designer generated code
