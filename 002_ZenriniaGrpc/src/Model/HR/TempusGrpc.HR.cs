#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.HR {

  #region Enums
  /// <summary>
  ///*************************************************
  ///Definición del estado de una obligación
  /// </summary>
  public enum DueDateState {
    ///<summary>Future</summary>
    [pbr::OriginalName("DUE_DATE_STATE_FUTURE")] Future = 0,
    ///<summary>Closest to be due (e.g. upcoming)</summary>
    [pbr::OriginalName("DUE_DATE_STATE_NEXTEXPIRY")] Nextexpiry = 1,
    ///<summary>Past (e.g. expired)</summary>
    [pbr::OriginalName("DUE_DATE_STATE_EXPIRED")] Expired = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición de tipo tipos de objetos sobre los que existe una obligación
  /// </summary>
  public enum DueDateTargetObjectType {
    ///<summary>Empty value</summary>
    [pbr::OriginalName("DUE_DATE_TARGET_OBJECT_TYPE_NONE")] None = 0,
    ///<summary>Target: entity EmployeeAptitude (asociacion entre un empleado y un reconocimiento médico)</summary>
    [pbr::OriginalName("DUE_DATE_TARGET_OBJECT_TYPE_EMPLOYEE_HEALTH_CHECK")] EmployeeHealthCheck = 1,
    ///<summary>Target: entity EmployeeCourse (asociacion entre un empleado y un curso)</summary>
    [pbr::OriginalName("DUE_DATE_TARGET_OBJECT_TYPE_EMPLOYEE_COURSE")] EmployeeCourse = 2,
    ///<summary>Target: entity EmployeeDueDate (obligacion asignada a un empleado)</summary>
    [pbr::OriginalName("DUE_DATE_TARGET_OBJECT_TYPE_EMPLOYEE_DUE_DATE")] EmployeeDueDate = 3,
  }
  #endregion

}

#endregion Designer generated code
