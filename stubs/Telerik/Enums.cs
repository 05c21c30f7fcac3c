// Stand-in for the enumerations of Telerik UI for Blazor (namespace Telerik.Blazor) that parts 004 and 005 use.
namespace Telerik.Blazor;

/// <summary>
/// Declares fewer members than Telerik in places: GridEditMode, for one, has no Popup here.
/// </summary>
public enum ButtonType { Button, Submit, Reset }

public enum SplitterOrientation { Horizontal, Vertical }

public enum WindowState { Default, Minimized, Maximized }

public enum RadioGroupLayout { Horizontal, Vertical }

public enum SortMode { Single, Multiple }

public enum GridSelectionMode { None, Single, Multiple }

public enum GridSelectAllMode { Current, All }

public enum GridEditMode { None, Incell, Inline }

public enum GridEditorType { TextBox, TextArea }

public enum GridFilterMode { None, FilterRow, FilterMenu }

public enum FilterMenuType { Menu, CheckBoxList }

public enum GridFilterEditorType { DatePicker, DateTimePicker }

public enum ColumnTextAlign { Left, Center, Right }

public enum StringFilterOperator { Contains, StartsWith, EndsWith, IsEqualTo }

public enum TreeListSelectionMode { None, Single, Multiple }

public enum TreeListSelectAllMode { Current, All }

public enum TreeListRowDropPosition { Before, After, Inside }

public enum UploadOperationType { Upload, Remove }
