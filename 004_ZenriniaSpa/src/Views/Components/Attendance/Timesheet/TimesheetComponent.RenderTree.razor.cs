/*
 * Builds the timesheet screen's render tree by hand. The screen has a header with category,
 * employee, year and month selectors, a table with one row per day showing its clockings and
 * results, a totals strip, and a set of context menus and dialogs. Most displayed values come from
 * ViewModel.Data, and each user action is routed to a handler on this same partial class through
 * EventCallback or a plain delegate. Component reference captures assign the rendered combo box,
 * menus and dialogs to properties of this component. Each source position has its own fixed
 * sequence number, and inside loops the same numbers repeat on every iteration so the diff can
 * match frames across renders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Commons.Exceptions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs;
using Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.AssignTimetable;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingDelete;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ClockingEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayClockingsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.DayResultsEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.ResultEdit;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.TimesheetTotals;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet.WorkingDayEdit;
using Zenrinia.Spa.Views.Components.Attendance.Totalizers.Dialogs;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;
using Blazored.FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor.Components;
using static Zenrinia.Spa.Util.ZenriniaSpaCommons;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet;

public sealed partial class TimesheetComponent : ComponentBase
{
    /// <summary>
    /// The helpers use separate sequence ranges: header 2–85, body wrapper 86–88, table 89–144,
    /// body whitespace 145, totals 146–179, menus and dialogs 180–262. Because of this, the calls
    /// here run in rising sequence order. The header comes first, then a body div holding the table
    /// and the totals, and the menus and dialogs are appended last.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "as-timesheet");

        BuildHeader(builder);

        // Literal whitespace between elements is kept as markup content so the rendered HTML
        // spacing matches the source layout.
        builder.AddMarkupContent(86, "\r\n    ");
        builder.OpenElement(87, "div");
        builder.AddAttribute(88, "class", "as-timesheet__body");

        BuildTable(builder);

        builder.AddMarkupContent(145, "\r\n        ");
        BuildTotals(builder);

        // The first CloseElement ends the body div (87) and the second ends the root as-timesheet
        // div (1). Reordering them would leave the totals outside the body.
        builder.CloseElement();
        builder.CloseElement();

        // Menus and dialogs are emitted after the root div is closed, so they are its siblings
        // rather than part of the header, table or totals layout.
        BuildMenusAndDialogs(builder);
    }

    /// <summary>
    /// Renders the selection bar: an optional category filter, the employee browser (previous,
    /// combo, options, next), the year and month pickers, the refresh button, and, for editors, the
    /// functions button. Every widget binds its value straight from ViewModel.Data and reports
    /// changes through a handler on this component.
    /// </summary>
    private void BuildHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "as-timesheet__header");

        // Only non-employee users get the category filter. For an employee user sequences 4–9 are
        // skipped entirely, which the diff handles because the frames are positional.
        if (!ViewModel.IsEmployeeUser)
        {
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-timesheet__data-selection-employee-category");
            builder.OpenComponent<EmployeeCategoriesDropDownList>(6);
            builder.AddAttribute(7, "IdSelectedEmployeeCategory", IdSelectedEmployeeCategory);
            // The factory is given this component as receiver, so after the handler completes this
            // component re-renders with the new category.
            builder.AddAttribute(8, "IdSelectedEmployeeCategoryChanged", EventCallback.Factory.Create<long?>(this, HandleIdSelectedEmployeeCategoryChanged));
            builder.AddAttribute(9, "OnlyWithEmployees", true);
            builder.CloseComponent();
            builder.CloseElement();
        }

        // Non-employee users can always browse. An employee user can browse only when more than
        // one employee is visible. For example, an employee user with one visible employee gets
        // false, which disables the previous, next, options buttons and the combo together.
        // Count() enumerates the sequence on every render.
        bool canBrowseEmployees = !ViewModel.IsEmployeeUser || ViewModel.Data.VisibleEmployees.Count() > 1;

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "as-timesheet__data-selection-employee");

        builder.OpenComponent<AsButton>(12);
        builder.AddAttribute(13, "IconClass", "fas fa-chevron-left");
        builder.AddAttribute(14, "CssClass", "as-timesheet__prev-next-button");
        builder.AddAttribute(15, "IsEnabled", canBrowseEmployees);
        builder.AddAttribute(16, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandlePreviousEmployeeClick));
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\r\n\r\n            ");

        builder.OpenComponent<AsComboBox<ValueLabelItem, long>>(18);
        builder.AddAttribute(19, "Items", ViewModel.Data.VisibleEmployees);
        builder.AddAttribute(20, "CssClass", EmployeesComboboxCss);
        builder.AddAttribute(21, "IsEnabled", canBrowseEmployees);
        builder.AddAttribute(22, "IsHtmlText", true);
        // IsHtmlText is set to true, so the string returned by the view model's label builder for
        // each employee is shown as HTML rather than plain text.
        builder.AddAttribute(23, "ItemTemplateRenderer", new Func<ValueLabelItem, string>(ViewModel.CreateEmployeeComboboxTemplateLabel));
        builder.AddAttribute(24, "ShowClearButton", false);
        builder.AddAttribute(25, "Value", ViewModel.Data.IdSelectedEmployee);
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<long>(this, HandleEmployeeValueChanged));
        builder.AddAttribute(27, "Width", "300px");
        // The capture assigns EmployeesComboBox only after the component has rendered, so the
        // property is still unset during the first BuildRenderTree pass.
        builder.AddComponentReferenceCapture(28, value => EmployeesComboBox = (AsComboBox<ValueLabelItem, long>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(29, "\r\n\r\n            ");

        builder.OpenComponent<AsButton>(30);
        builder.AddAttribute(31, "Id", "as-timesheet__employees-options-button");
        builder.AddAttribute(32, "IconClass", "fas fa-ellipsis-h");
        builder.AddAttribute(33, "IsEnabled", canBrowseEmployees);
        builder.AddAttribute(34, "CssClass", "as-timesheet__employees-options-button");
        builder.AddAttribute(35, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleEmployeesOptionsButtonClick));
        builder.CloseComponent();
        builder.AddMarkupContent(36, "\r\n\r\n            ");

        builder.OpenComponent<AsButton>(37);
        builder.AddAttribute(38, "IconClass", "fas fa-chevron-right");
        builder.AddAttribute(39, "IsEnabled", canBrowseEmployees);
        builder.AddAttribute(40, "CssClass", "as-timesheet__prev-next-button");
        builder.AddAttribute(41, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleNextEmployeeClick));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(42, "\r\n\r\n        ");

        // The period block groups the year dropdown, the month stepper, the refresh button and the
        // optional functions button inside one div.
        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "as-timesheet__data-selection-period");

        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "as-timesheet__data-selection-year");
        builder.OpenComponent<AsDropDownList<ValueLabelItem, int>>(47);
        builder.AddAttribute(48, "Data", ViewModel.Data.YearsItems);
        builder.AddAttribute(49, "Value", ViewModel.Data.SelectedYear);
        builder.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<int>(this, HandleYearValueChanged));
        builder.AddAttribute(51, "Width", "100px");
        // ValueField and TextField name the properties of ValueLabelItem that the dropdown reads
        // for the bound int value and the displayed label.
        builder.AddAttribute(52, "ValueField", "Value");
        builder.AddAttribute(53, "TextField", "Label");
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(54, "\r\n\r\n            ");

        builder.OpenElement(55, "div");
        builder.AddAttribute(56, "class", "as-timesheet__data-selection-month");
        // Unlike the employee buttons, the month stepper buttons get no IsEnabled attribute and
        // are not tied to canBrowseEmployees.
        builder.OpenComponent<AsButton>(57);
        builder.AddAttribute(58, "IconClass", "fas fa-chevron-left");
        builder.AddAttribute(59, "CssClass", "as-timesheet__prev-next-button");
        builder.AddAttribute(60, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandlePreviousMonthClick));
        builder.CloseComponent();
        builder.AddMarkupContent(61, "\r\n\r\n\r\n                ");
        builder.OpenComponent<AsDropDownList<ValueLabelItem, int>>(62);
        builder.AddAttribute(63, "Data", ViewModel.Data.MonthsItems);
        builder.AddAttribute(64, "Value", ViewModel.Data.SelectedMonth);
        builder.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<int>(this, HandleMonthValueChanged));
        builder.AddAttribute(66, "Width", "120px");
        builder.AddAttribute(67, "ValueField", "Value");
        builder.AddAttribute(68, "TextField", "Label");
        builder.CloseComponent();
        builder.AddMarkupContent(69, "\r\n\r\n                ");
        builder.OpenComponent<AsButton>(70);
        builder.AddAttribute(71, "IconClass", "fas fa-chevron-right");
        builder.AddAttribute(72, "CssClass", "as-timesheet__prev-next-button");
        builder.AddAttribute(73, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleNextMonthClick));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(74, "\r\n\r\n            ");

        builder.OpenComponent<AsButton>(75);
        builder.AddAttribute(76, "Icon", "reload");
        builder.AddAttribute(77, "CssClass", "as-timesheet__refresh-button");
        builder.AddAttribute(78, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRefreshClick));
        builder.CloseComponent();

        // The functions button appears only when Settings.CanEdit is true. Otherwise sequences
        // 79–85 produce no frames.
        if (Settings.CanEdit)
        {
            builder.OpenComponent<AsButton>(79);
            builder.AddAttribute(80, "Id", "as-timesheet__functions-button");
            builder.AddAttribute(81, "Icon", "menu");
            builder.AddAttribute(82, "CssClass", "as-timesheet__functions-button");
            builder.AddAttribute(83, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleFunctionsButtonClicked));
            // The child fragment gets its own builder, so its sequence number 85 is scoped to the
            // button's content rather than to the header.
            builder.AddAttribute(84, "ChildContent", (RenderFragment)(content => content.AddContent(85, AppStrings.Commons_Functions)));
            builder.CloseComponent();
        }

        // The first CloseElement ends the period div (43) and the second ends the header div (2).
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders the table in three parts that must stay in step column by column. A colgroup comes
    /// first, then a header row, and finally a tbody whose rows are produced by BuildRows inside a
    /// cascading value. Each part uses the same two counts from ViewModel.Data, so the col, th and
    /// td counts always agree.
    /// </summary>
    private void BuildTable(RenderTreeBuilder builder)
    {
        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "as-timesheet__table");
        builder.OpenElement(91, "table");
        builder.AddAttribute(92, "class", "table as-fixed-header table-striped table-hover timesheet__table");

        builder.OpenElement(93, "colgroup");
        builder.AddMarkupContent(94, "<col class=\"timesheet__date-column\">");
        // Column layout: one date column, two columns per clocking column (an in and an out), the
        // result columns, then one trailing filler. For example, with 3 clocking columns and 2
        // result columns this gives 1 + 6 + 2 + 1 = 10 col elements, matching the 10 header cells
        // below.
        for (int column = 0; column < ViewModel.Data.ClockingColumnsNumberToRender * 2; column++)
        {
            builder.AddMarkupContent(95, "<col class=\"timesheet__clocking-column\">");
        }
        for (int column = 0; column < ViewModel.Data.ResultColumnsNumberToRender; column++)
        {
            // Only the first result column gets the extra result-column-first class.
            if (column == 0)
            {
                builder.AddMarkupContent(96, "<col class=\"timesheet__result-column timesheet__result-column-first\">");
            }
            else
            {
                builder.AddMarkupContent(97, "<col class=\"timesheet__result-column\">");
            }
        }
        // The trailing col matches the empty last th and the filler td that each row emits.
        builder.AddMarkupContent(98, "<col style>");
        builder.CloseElement();
        builder.AddMarkupContent(99, "\r\n                ");

        builder.OpenElement(100, "thead");
        builder.OpenElement(101, "tr");
        builder.OpenElement(102, "th");
        builder.AddContent(103, AppStrings.Commons_Day);
        builder.CloseElement();
        // Each clocking column yields an in and an out header with the same 1-based number. For
        // example, index 0 gives the labels "<in abbreviation> 1" and "<out abbreviation> 1".
        for (int clockingColumn = 0; clockingColumn < ViewModel.Data.ClockingColumnsNumberToRender; clockingColumn++)
        {
            string columnNumber = (clockingColumn + 1).ToString();
            builder.OpenElement(104, "th");
            builder.AddContent(105, AppStrings.Commons_ClockingInAbbreviation);
            builder.AddContent(106, " ");
            builder.AddContent(107, columnNumber);
            builder.CloseElement();
            builder.AddMarkupContent(108, "\r\n                            ");
            builder.OpenElement(109, "th");
            builder.AddContent(110, AppStrings.Commons_ClockingOutAbbreviation);
            builder.AddContent(111, " ");
            builder.AddContent(112, columnNumber);
            builder.CloseElement();
        }
        for (int resultColumn = 0; resultColumn < ViewModel.Data.ResultColumnsNumberToRender; resultColumn++)
        {
            // Result headers are also numbered from 1, so index 0 is labelled "<result> 1".
            string columnNumber = (resultColumn + 1).ToString();
            builder.OpenElement(113, "th");
            builder.AddContent(114, AppStrings.Commons_Result);
            builder.AddContent(115, " ");
            builder.AddContent(116, columnNumber);
            builder.CloseElement();
        }
        // This is the empty header cell for the trailing filler column.
        builder.AddMarkupContent(117, "<th></th>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(118, "\r\n                ");

        builder.OpenElement(119, "tbody");
        // The rows are passed as the child content of a CascadingValue. Every DayCell,
        // ClockingCell and ResultCell below can therefore receive CascadeData without it being
        // passed as an explicit attribute.
        builder.OpenComponent<CascadingValue<TimesheetCascadeData>>(120);
        builder.AddAttribute(121, "Value", CascadeData);
        builder.AddAttribute(122, "ChildContent", (RenderFragment)BuildRows);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Emits one tr per row, laid out as: a DayCell, then 2 × ClockingColumnsNumberToRender
    /// clocking cells, then ResultColumnsNumberToRender result cells, then a filler td. This order
    /// matches the colgroup and headers built in BuildTable.
    /// </summary>
    private void BuildRows(RenderTreeBuilder builder)
    {
        foreach (TimesheetRowModel row in ViewModel.Data.TimesheetDataRows)
        {
            // Null entries produce no row, so the table just has fewer rows and every remaining
            // row keeps its full set of cells.
            if (row == null)
            {
                continue;
            }

            builder.OpenElement(123, "tr");
            builder.AddAttribute(124, "class", "timesheet_row");

            builder.OpenComponent<DayCell>(125);
            builder.AddAttribute(126, "DayData", row.DayData);
            builder.AddAttribute(127, "IsHoliday", ViewModel.IsHolidayDate(row.Date));
            // The foreach variable is a fresh variable on each iteration, so each lambda opens the
            // context menu for its own row's DayData.
            builder.AddAttribute(128, "OnContextMenuRequested", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<MouseEventArgs, Task>(e => ShowDayContextMenu(e, row.DayData))));
            builder.CloseComponent();

            // One cell is emitted per in/out header column. With 3 clocking columns the indices
            // run 0 to 5 and fill the six clocking headers in order. The row's GetClocking decides
            // which clocking belongs at each index.
            for (int clockingIndex = 0; clockingIndex < ViewModel.Data.ClockingColumnsNumberToRender * 2; clockingIndex++)
            {
                Clocking2 clocking = row.GetClocking(clockingIndex);
                // A for loop shares a single variable across iterations. Without this copy every
                // menu lambda would see the final value, for example 6 when there are 3 clocking
                // columns.
                int clockingIndexArg = clockingIndex;
                builder.OpenComponent<ClockingCell>(129);
                builder.AddAttribute(130, "Clocking", clocking);
                builder.AddAttribute(131, "ClockingCausals", ViewModel.Data.ClockingCausals);
                builder.AddAttribute(132, "TerminalsLabels", ViewModel.Data.ClockingTerminalLabelsByCode);
                builder.AddAttribute(133, "JobItems", ViewModel.Data.JobItems);
                // The clocking and the index copy are declared inside the loop body, so each
                // context menu and double-click lambda captures the values of its own cell.
                builder.AddAttribute(134, "OnContextMenuRequested", new Action<MouseEventArgs>(e => ShowClockingContextMenu(e, row.DayData, clocking, clockingIndexArg)));
                builder.AddAttribute(135, "OnDoubleClicked", new Action<MouseEventArgs>(e => HandleClockingCellDoubleClicked(row.DayData, clocking)));
                // Keying by the clocking instance lets the diff keep each ClockingCell attached to
                // the same clocking when cells shift between renders. Keys must be distinct among
                // siblings, so a given clocking instance may appear only once in a row. A null
                // value is treated as having no key.
                builder.SetKey(clocking);
                builder.CloseComponent();
            }

            for (int resultIndex = 0; resultIndex < ViewModel.Data.ResultColumnsNumberToRender; resultIndex++)
            {
                // As with clockings, the result is a loop-body local, so each lambda captures its
                // own cell's result.
                CurrentResult2 result = row.GetResult(resultIndex);
                builder.OpenComponent<ResultCell>(136);
                builder.AddAttribute(137, "Result", result);
                builder.AddAttribute(138, "BaseVoices", ViewModel.Data.BaseVoices);
                builder.AddAttribute(139, "OnContextMenuRequested", new Action<MouseEventArgs>(e => ShowResultContextMenu(e, row.DayData, result)));
                builder.AddAttribute(140, "OnDoubleClicked", new Action<MouseEventArgs>(e => HandleResultCellDoubleClicked(row.DayData, result)));
                // Results are keyed by instance, like the clockings above, so each ResultCell
                // stays matched to its result object across renders.
                builder.SetKey(result);
                builder.CloseComponent();
            }

            // The filler cell takes up the remaining row width. Right-clicking it opens the result
            // context menu for the row's day with a null result, which gives a way to reach
            // day-level result actions from an empty area.
            builder.OpenElement(141, "td");
            // Suppressing the default action keeps the browser's own context menu from appearing
            // over the component's menu.
            builder.AddEventPreventDefaultAttribute(142, "oncontextmenu", true);
            builder.AddAttribute(143, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, new Action<MouseEventArgs>(e => ShowResultContextMenu(e, row.DayData, null))));
            builder.AddMarkupContent(144, "\r\n                                    &nbsp;\r\n                                ");
            builder.CloseElement();

            builder.CloseElement();
        }
    }

    /// <summary>
    /// Renders the totals strip: buttons that open the totals and totalizers views, an upper-cased
    /// title, and one label pair per entry in ViewModel.Data.TimesheetTotals. The keys of
    /// TimesheetTotals are looked up in BaseVoices, and that voice's ComputingType picks how the
    /// value is formatted.
    /// </summary>
    private void BuildTotals(RenderTreeBuilder builder)
    {
        builder.OpenElement(146, "div");
        builder.AddAttribute(147, "class", "as-timesheet__totals");

        builder.OpenComponent<TelerikButton>(148);
        builder.AddAttribute(149, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleShowTotalsClick));
        builder.AddAttribute(150, "Class", "as-timesheet__totals-button as-image-button-right");
        // The button content is the localized caption, a space, and an icon whose path is resolved
        // against the content root by ToContentRoot.
        builder.AddAttribute(151, "ChildContent", (RenderFragment)(content =>
        {
            content.AddContent(152, AppStrings.Commons_Totals);
            content.AddContent(153, " ");
            content.OpenElement(154, "img");
            content.AddAttribute(155, "src", ToContentRoot("/images/totals-16.png"));
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(156, "\r\n\r\n            ");

        builder.OpenComponent<TelerikButton>(157);
        builder.AddAttribute(158, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleShowTotalizersClick));
        builder.AddAttribute(159, "Class", "as-timesheet__totalizers-button as-image-button-right");
        builder.AddAttribute(160, "ChildContent", (RenderFragment)(content =>
        {
            content.AddContent(161, AppStrings.Commons_Totalizers);
            content.AddContent(162, " ");
            content.OpenElement(163, "img");
            content.AddAttribute(164, "src", ToContentRoot("/images/totalizers-16.png"));
            content.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(165, "\r\n\r\n            ");

        builder.OpenElement(166, "div");
        builder.AddAttribute(167, "class", "as-timesheet__totals-title");
        builder.OpenElement(168, "label");
        // ToUpper uses the current culture, so the title's casing follows the user's locale.
        builder.AddContent(169, AppStrings.Commons_Totals.ToUpper());
        builder.CloseElement();
        builder.CloseElement();

        // When TimesheetTotals is null the voices container is left out altogether, and only the
        // buttons and title are shown.
        if (ViewModel.Data.TimesheetTotals != null)
        {
            builder.OpenElement(170, "div");
            builder.AddAttribute(171, "class", "as-timesheet__totals-voices");
            foreach (KeyValuePair<long, decimal> total in ViewModel.Data.TimesheetTotals)
            {
                // These defaults apply when BaseVoices is null or has no entry for the key. The
                // code is shown as "..." and the value is formatted as minutes.
                string voiceCode = "...";
                // The cast truncates toward zero, so a value of 90.7 is passed to MinutesToTime as
                // 90.
                string totalText = UtilFormat.MinutesToTime((int)total.Value);
                if (ViewModel.Data.BaseVoices != null && ViewModel.Data.BaseVoices.TryGetValue(total.Key, out BaseVoice2 voice))
                {
                    voiceCode = voice.Code;
                    // Day-counted voices are shown as whole numbers: 3.9 is cast to 3 and rendered
                    // as "3". Numeric voices keep two decimals with culture-specific separators,
                    // so 7.5 becomes "7.50" in an English culture. Any other computing type keeps
                    // the minutes text.
                    if (voice.ComputingType == VoiceUnitType2.AsDays)
                    {
                        totalText = ((int)total.Value).ToString("D");
                    }
                    else if (voice.ComputingType == VoiceUnitType2.Numeric)
                    {
                        totalText = total.Value.ToString("N2");
                    }
                }

                // Each total is a div holding the voice code label followed by the formatted value
                // label.
                builder.OpenElement(172, "div");
                builder.AddAttribute(173, "class", "timesheet__total");
                builder.OpenElement(174, "label");
                builder.AddAttribute(175, "class", "timesheet__total-voice");
                builder.AddContent(176, voiceCode);
                builder.CloseElement();
                builder.AddMarkupContent(177, "\r\n                            ");
                builder.OpenElement(178, "label");
                builder.AddContent(179, totalText);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Renders the three context menus and every dialog used by the timesheet once, outside the
    /// main layout. Each one's instance is stored in a property of this component through a
    /// reference capture. The menus take their items from MenuItems, FunctionsMenuItems and
    /// EmployeesOptionsMenuItems, and each routes clicks to its own handler.
    /// </summary>
    private void BuildMenusAndDialogs(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(180, "\r\n\r\n");
        builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(181);
        builder.AddAttribute(182, "Data", MenuItems);
        // Only this cell context menu binds the Disabled, HasChildren, Text and Separator fields
        // explicitly. The other two menus bind only the image field and rely on the component's
        // default field names for the rest.
        builder.AddAttribute(183, "DisabledField", "Disabled");
        builder.AddAttribute(184, "HasChildrenField", "HasChildren");
        builder.AddAttribute(185, "TextField", "Text");
        builder.AddAttribute(186, "SeparatorField", "Separator");
        builder.AddAttribute(187, "ImageUrlField", "IconImage");
        builder.AddAttribute(188, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, HandleContextMenuClicked));
        // The captured ContextMenu is the instance shared by the day, clocking and result cells,
        // whose handlers all pass through ShowDayContextMenu, ShowClockingContextMenu or
        // ShowResultContextMenu.
        builder.AddComponentReferenceCapture(189, value => ContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(190, "\r\n\r\n");

        builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(191);
        builder.AddAttribute(192, "Data", FunctionsMenuItems);
        builder.AddAttribute(193, "ImageUrlField", "IconImage");
        builder.AddAttribute(194, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, HandleFunctionsContextMenuClicked));
        // The functions menu gets its own instance and handler, separate from the cell context
        // menu, so its items and clicks do not mix with the cell actions.
        builder.AddComponentReferenceCapture(195, value => FunctionsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(196, "\r\n\r\n");

        builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(197);
        builder.AddAttribute(198, "Data", EmployeesOptionsMenuItems);
        builder.AddAttribute(199, "ImageUrlField", "IconImage");
        builder.AddAttribute(200, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, HandleEmployeesOptionsContextMenuClicked));
        builder.AddComponentReferenceCapture(201, value => EmployeesOptionsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(202, "\r\n\r\n");

        // Apart from AbsenceProofsCreationDialog, the dialogs receive no parameters here. They are
        // reached only through the properties set by their reference captures, which are assigned
        // after the first render.
        builder.OpenComponent<SingleEmployeeTotalizersDialog>(203);
        builder.AddComponentReferenceCapture(204, value => SingleEmployeeTotalizersDialog = (SingleEmployeeTotalizersDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(205, "\r\n");

        builder.OpenComponent<ClockingDeleteDialog>(206);
        builder.AddComponentReferenceCapture(207, value => ClockingDeleteDialog = (ClockingDeleteDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(208, "\r\n");

        builder.OpenComponent<ClockingEditDialog>(209);
        builder.AddComponentReferenceCapture(210, value => ClockingEditDialog = (ClockingEditDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(211, "\r\n");

        builder.OpenComponent<DayClockingsEditDialog>(212);
        builder.AddComponentReferenceCapture(213, value => DayClockingsEditDialog = (DayClockingsEditDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(214, "\r\n");

        builder.OpenComponent<DayResultsEditDialog>(215);
        builder.AddComponentReferenceCapture(216, value => DayResultsEditDialog = (DayResultsEditDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(217, "\r\n");

        builder.OpenComponent<ConfirmDialog>(218);
        builder.AddComponentReferenceCapture(219, value => ConfirmDialog = (ConfirmDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(220, "\r\n");

        builder.OpenComponent<ResultEditDialog>(221);
        builder.AddComponentReferenceCapture(222, value => ResultEditDialog = (ResultEditDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(223, "\r\n");

        builder.OpenComponent<NoteEditDialog>(224);
        builder.AddComponentReferenceCapture(225, value => NoteEditDialog = (NoteEditDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(226, "\r\n");

        builder.OpenComponent<DisabledClockingsDialog>(227);
        builder.AddComponentReferenceCapture(228, value => DisabledClockingsDialog = (DisabledClockingsDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(229, "\r\n\r\n");

        builder.OpenComponent<AttachmentsManagementDialog>(230);
        builder.AddComponentReferenceCapture(231, value => AttachmentsManagementDialog = (AttachmentsManagementDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(232, "\r\n");

        builder.OpenComponent<AbsenceProofsCreationDialog>(233);
        // AbsenceProofsCreationDialog is the only dialog that reports back through a parameter.
        // Its Closed event goes to AbsenceProofsCreationDialogClosed with the dialog's close
        // arguments.
        builder.AddAttribute(234, "Closed", EventCallback.Factory.Create<AbsenceProofsCreationDialogClosedArgs>(this, AbsenceProofsCreationDialogClosed));
        builder.AddComponentReferenceCapture(235, value => AbsenceProofsCreationDialog = (AbsenceProofsCreationDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(236, "\r\n\r\n");

        // The weekly and monthly report dialogs are rendered next to each other and are each
        // stored in their own property.
        builder.OpenComponent<WeeklyTimesheetReportDialog>(237);
        builder.AddComponentReferenceCapture(238, value => WeeklyTimesheetReportDialog = (WeeklyTimesheetReportDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(239, "\r\n");

        builder.OpenComponent<MonthlyTimesheetReportDialog>(240);
        builder.AddComponentReferenceCapture(241, value => MonthlyTimesheetReportDialog = (MonthlyTimesheetReportDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(242, "\r\n\r\n");

        builder.OpenComponent<ReplaceResultsInSelectionDialog>(243);
        builder.AddComponentReferenceCapture(244, value => ReplaceResultsInSelectionDialog = (ReplaceResultsInSelectionDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(245, "\r\n");

        builder.OpenComponent<AssignTimetableDialog>(246);
        builder.AddComponentReferenceCapture(247, value => AssignTimetableDialog = (AssignTimetableDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(248, "\r\n");

        builder.OpenComponent<TimeQuantityDialog>(249);
        builder.AddComponentReferenceCapture(250, value => TimeQuantityDialog = (TimeQuantityDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(251, "\r\n\r\n");

        builder.OpenComponent<WorkingDayEditDialog>(252);
        builder.AddComponentReferenceCapture(253, value => WorkingDayEditDialog = (WorkingDayEditDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(254, "\r\n\r\n");

        builder.OpenComponent<GeolocationMapDialog>(255);
        builder.AddComponentReferenceCapture(256, value => GeolocationMapDialog = (GeolocationMapDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(257, "\r\n\r\n");

        // TimesheetTotalsDialog is stored in its own property, like the totalizers dialog captured
        // at the top of this list.
        builder.OpenComponent<TimesheetTotalsDialog>(258);
        builder.AddComponentReferenceCapture(259, value => TimesheetTotalsDialog = (TimesheetTotalsDialog)value);
        builder.CloseComponent();
        builder.AddMarkupContent(260, "\r\n\r\n");

        // The log text dialog is the last dialog rendered and uses the final sequence numbers,
        // 261–262.
        builder.OpenComponent<LogTextDialog>(261);
        builder.AddComponentReferenceCapture(262, value => LogTextDialog = (LogTextDialog)value);
        builder.CloseComponent();
    }
}
