/*
 * Exposes text entries as static read-only properties. Each one passes a fixed key and the
 * resourceCulture value to ResourceManager.GetString and returns the result. No property keeps
 * state or calls another, so they can be read in any order. Every key literal equals its
 * property's name. Keys are either a view or entity name, an underscore and a field name, or a
 * bare name such as User.
 */
namespace Gallerio.Zenrinia.Data;


public partial class DataStrings {

    /// <summary>
    /// The lookup runs on every read rather than once, so a read after resourceCulture changes uses
    /// the new culture, while a string a caller already holds keeps the old text.
    /// </summary>
    public static string TotalizerResultDataView_ComputedDate {
        get {
            // The key is a plain literal, so renaming the property leaves the lookup unchanged,
            // and a typo in the literal still compiles and only shows in what the lookup returns
            // at run time.
            return ResourceManager.GetString("TotalizerResultDataView_ComputedDate", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_ComputedValue {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_ComputedValue", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_Employee {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_Employee", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_Expected {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_Expected", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_ExpectedRemaining {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_ExpectedRemaining", resourceCulture);
        }
    }

    /// <summary>
    /// Id, IdEmployee, IdEmployeeCategory, IdEmployeeLevel and IdTotalizerDefinition are five
    /// distinct keys that share a prefix; each getter names its full key, so no prefix matching
    /// happens between them.
    /// </summary>
    public static string TotalizerResultDataView_Id {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_Id", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_IdEmployee {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_IdEmployee", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_IdEmployeeCategory {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_IdEmployeeCategory", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_IdEmployeeLevel {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_IdEmployeeLevel", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_IdTotalizerDefinition {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_IdTotalizerDefinition", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_InitialValue {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_InitialValue", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_RemainingOnComputed {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_RemainingOnComputed", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_RemainingTotal {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_RemainingTotal", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_RemainingValue {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_RemainingValue", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_ReportedValue {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_ReportedValue", resourceCulture);
        }
    }

    public static string TotalizerResultDataView_Tags {
        get {
            return ResourceManager.GetString("TotalizerResultDataView_Tags", resourceCulture);
        }
    }

    /// <summary>
    /// Members follow key order ignoring case, so User, UserNotifications_Body,
    /// UserNotifications_Title and Users appear in that order: "usern" sorts before "users" because
    /// n precedes s. Nothing in the code depends on this order.
    /// </summary>
    public static string User {
        get {
            return ResourceManager.GetString("User", resourceCulture);
        }
    }

    /// <summary>
    /// Body and Title are separate entries, so reading both makes two independent lookups, each
    /// against the culture in effect when its getter runs.
    /// </summary>
    public static string UserNotifications_Body {
        get {
            return ResourceManager.GetString("UserNotifications_Body", resourceCulture);
        }
    }

    public static string UserNotifications_Title {
        get {
            return ResourceManager.GetString("UserNotifications_Title", resourceCulture);
        }
    }

    /// <summary>
    /// The trailing s is part of the key, so Users and User cannot stand in for each other and each
    /// needs its own resource entry.
    /// </summary>
    public static string Users {
        get {
            return ResourceManager.GetString("Users", resourceCulture);
        }
    }

    public static string Users_ChangePasswordRequired {
        get {
            return ResourceManager.GetString("Users_ChangePasswordRequired", resourceCulture);
        }
    }

    public static string Users_Description {
        get {
            return ResourceManager.GetString("Users_Description", resourceCulture);
        }
    }

    public static string Users_Email {
        get {
            return ResourceManager.GetString("Users_Email", resourceCulture);
        }
    }

    public static string Users_Id {
        get {
            return ResourceManager.GetString("Users_Id", resourceCulture);
        }
    }

    public static string Users_IsAdminUser {
        get {
            return ResourceManager.GetString("Users_IsAdminUser", resourceCulture);
        }
    }

    public static string Users_Name {
        get {
            return ResourceManager.GetString("Users_Name", resourceCulture);
        }
    }

    public static string Variable {
        get {
            return ResourceManager.GetString("Variable", resourceCulture);
        }
    }

    public static string Variables {
        get {
            return ResourceManager.GetString("Variables", resourceCulture);
        }
    }

    public static string Variables_Description {
        get {
            return ResourceManager.GetString("Variables_Description", resourceCulture);
        }
    }

    public static string Variables_Id {
        get {
            return ResourceManager.GetString("Variables_Id", resourceCulture);
        }
    }

    public static string Variables_Name {
        get {
            return ResourceManager.GetString("Variables_Name", resourceCulture);
        }
    }

    /// <summary>
    /// Case-insensitive order puts these entries before the WorkingDayAnomalyDataView and WorkRisk
    /// ones: in lowercase, "worke" &lt; "worki" &lt; "workr". An ordinal comparison would put the
    /// capital R of WorkRisk first.
    /// </summary>
    public static string WorkedDaysEmployeeDataView_AbsenceDaysCount {
        get {
            return ResourceManager.GetString("WorkedDaysEmployeeDataView_AbsenceDaysCount", resourceCulture);
        }
    }

    public static string WorkedDaysEmployeeDataView_EmployeeName {
        get {
            return ResourceManager.GetString("WorkedDaysEmployeeDataView_EmployeeName", resourceCulture);
        }
    }

    public static string WorkedDaysEmployeeDataView_WorkedDaysCount {
        get {
            return ResourceManager.GetString("WorkedDaysEmployeeDataView_WorkedDaysCount", resourceCulture);
        }
    }

    public static string WorkingDayAnomalyDataView_AnomalyLevel {
        get {
            return ResourceManager.GetString("WorkingDayAnomalyDataView_AnomalyLevel", resourceCulture);
        }
    }

    public static string WorkingDayAnomalyDataView_AnomalyType {
        get {
            return ResourceManager.GetString("WorkingDayAnomalyDataView_AnomalyType", resourceCulture);
        }
    }

    public static string WorkingDayAnomalyDataView_Date {
        get {
            return ResourceManager.GetString("WorkingDayAnomalyDataView_Date", resourceCulture);
        }
    }

    /// <summary>
    /// These Id and IdEmployee keys are separate from the TotalizerResultDataView keys with the
    /// same field names, so the two views can carry different text for the same column name.
    /// </summary>
    public static string WorkingDayAnomalyDataView_Id {
        get {
            return ResourceManager.GetString("WorkingDayAnomalyDataView_Id", resourceCulture);
        }
    }

    public static string WorkingDayAnomalyDataView_IdEmployee {
        get {
            return ResourceManager.GetString("WorkingDayAnomalyDataView_IdEmployee", resourceCulture);
        }
    }

    /// <summary>
    /// WorkRisk and WorkRisks follow the User/Users and Variable/Variables pattern: a bare key plus
    /// a plural key, with the underscored entries prefixed by the plural form.
    /// </summary>
    public static string WorkRisk {
        get {
            return ResourceManager.GetString("WorkRisk", resourceCulture);
        }
    }

    public static string WorkRisks {
        get {
            return ResourceManager.GetString("WorkRisks", resourceCulture);
        }
    }

    public static string WorkRisks_Id {
        get {
            return ResourceManager.GetString("WorkRisks_Id", resourceCulture);
        }
    }

    /// <summary>
    /// Like every getter here, this returns the lookup result directly, with no fallback or
    /// formatting.
    /// </summary>
    public static string WorkRisks_Name {
        get {
            return ResourceManager.GetString("WorkRisks_Name", resourceCulture);
        }
    }
}
