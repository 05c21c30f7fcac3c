#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Zenrinia.Grpc.Model.Docs {

  #region Enums
  /// <summary>
  ///*************************************************
  ///Definición del criterio a usar a la hora de filtrar por el campo assignType de un documento
  /// </summary>
  public enum DocumentAssignationFilterType {
    /// <summary>
    /// An unset filter reads as None.
    /// </summary>
    [pbr::OriginalName("DOCUMENT_ASSIGNATION_FILTER_TYPE_NONE")] None = 0,
    [pbr::OriginalName("DOCUMENT_ASSIGNATION_FILTER_TYPE_COMPANY_ASSIGNED")] CompanyAssigned = 1,
    [pbr::OriginalName("DOCUMENT_ASSIGNATION_FILTER_TYPE_NOT_ASSIGNED")] NotAssigned = 2,
    [pbr::OriginalName("DOCUMENT_ASSIGNATION_FILTER_TYPE_ASSIGNED_TO_EMPLOYEE")] AssignedToEmployee = 3,
  }

  /// <summary>
  ///*************************************************
  ///Definición del criterio a usar a la hora de filtrar por el campo idDocumentCategory de un documento
  /// </summary>
  public enum DocumentCategoryFilterType {
    /// <summary>
    /// An unset filter reads as None. WithoutCategory and IdCategory are distinct criteria.
    /// </summary>
    [pbr::OriginalName("DOCUMENT_CATEGORY_FILTER_TYPE_NONE")] None = 0,
    [pbr::OriginalName("DOCUMENT_CATEGORY_FILTER_TYPE_WITHOUT_CATEGORY")] WithoutCategory = 1,
    [pbr::OriginalName("DOCUMENT_CATEGORY_FILTER_TYPE_ID_CATEGORY")] IdCategory = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los tipos de reglas de clasificación de documentos.
  /// </summary>
  public enum DocumentRuleType {
    /// <summary>
    /// A rule with an unset type reads as AssociateToEmployee.
    /// </summary>
    [pbr::OriginalName("DOCUMENT_RULE_TYPE_ASSOCIATE_TO_EMPLOYEE")] AssociateToEmployee = 0,
    [pbr::OriginalName("DOCUMENT_RULE_TYPE_ASSIGN_TO_CATEGORY")] AssignToCategory = 1,
    [pbr::OriginalName("DOCUMENT_RULE_TYPE_ASSIGN_TO_PERIOD")] AssignToPeriod = 2,
  }

  /// <summary>
  ///*************************************************
  ///Definición de los estados de un documento
  /// </summary>
  public enum DocumentState {
    ///<summary>Documento tramitado y preparado</summary>
    [pbr::OriginalName("DOCUMENT_STATE_READY")] Ready = 0,
    ///<summary>Documento pendiente de que se cargue el mismo</summary>
    [pbr::OriginalName("DOCUMENT_STATE_WILL_BE_UPLOADED")] WillBeUploaded = 1,
  }

  /// <summary>
  ///*************************************************
  ///Definición del tipo de modo de asociación de documento a empleado por defecto.
  /// </summary>
  public enum DocumentToEmployeeAssociationMode {
    ///<summary>Asociación por identificación en plantilla en la propia plantilla del trabajador (Badge field).</summary>
    [pbr::OriginalName("DOCUMENT_TO_EMPLOYEE_ASSOCIATION_MODE_BY_BADGE")] ByBadge = 0,
    ///<summary>Asociación por registration number del empleado o working center.</summary>
    [pbr::OriginalName("DOCUMENT_TO_EMPLOYEE_ASSOCIATION_MODE_BY_REGISTRATION_NUMBER")] ByRegistrationNumber = 1,
    ///<summary>Asociacion por legal identification code del empleado o working center.</summary>
    [pbr::OriginalName("DOCUMENT_TO_EMPLOYEE_ASSOCIATION_MODE_BY_LEGAL_IDENTIFICATION_CODE")] ByLegalIdentificationCode = 2,
  }
  #endregion

}

#endregion Designer generated code
