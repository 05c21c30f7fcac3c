/*
 * Shows a dialog that imports one attendance-related data file of a chosen DataFileImportType and
 * displays a text report of the outcome. Show sets the import type, which drives the title, the
 * accepted file extensions and the report details, clears old messages and makes the window
 * visible. Selecting a file reads its full content into _selectedFileData. The Import button sends
 * those bytes, the company id and the type through the RPC inside the application wait wrapper.
 * ShowResults then turns the returned DTO into the text shown in the read-only textarea. The close
 * button hides the window and awaits the optional callback with false.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Import.DataFileImport;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Rpc.Import.DataFileImport;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Import.Attendance;

public class AttendanceDataImportDialog : ComponentBase
{
    #region Fields

    private Func<bool, Task>? _closeCallback;
    /// <summary>
    /// Replaced by every Show call; this initial value only matters before the first Show.
    /// </summary>
    private DataFileImportType _importType = DataFileImportType.UnitifiedXmlData;
    /// <summary>
    /// Holds the bytes of the currently selected file, or an empty array when none is selected or
    /// the file was removed.
    /// </summary>
    private byte[] _selectedFileData = Array.Empty<byte>();

    #endregion
    #region Private properties

    [Inject]
    private IAppCommonsService Commons { get; set; } = default!;
    [Inject]
    private IDataFileImportRpc DataFileImportRpc { get; set; } = default!;
    [Inject]
    private IdProviderService IdProvider { get; set; } = default!;
    private bool IsVisible { get; set; } = false;
    private string Messages { get; set; } = string.Empty;
    /// <summary>
    /// Any import type without its own entry falls back to the generic data-import title.
    /// </summary>
    private string Title => _importType switch
    {
        DataFileImportType.EmployeeCSV => ApplicationStrings.DataFileImportType_EmployeeCSV,
        DataFileImportType.EmployeesTimesPlanningExcel => ApplicationStrings.DataFileImportType_EmployeesTimesPlanningExcel,
        DataFileImportType.IllnessCertificates => ApplicationStrings.DataFileImportType_IllnessCertificates,
        DataFileImportType.PrecompiledWorkingDayCSV => ApplicationStrings.DataFileImportType_PrecompiledWorkingDayCSV,
        DataFileImportType.UnitifiedXmlData => ApplicationStrings.DataFileImportType_UnifiedXmlData,
        _ => AppStrings.Commons_DataImport,
    };
    
    /// <summary>
    /// Built anew on each read and passed to TelerikFileSelect; a type not listed here yields an
    /// empty list.
    /// </summary>
    private List<string> AllowedExtensions
    {
        get
        { 
            var result = new List<string>();
            switch (_importType)
            {
                case DataFileImportType.EmployeeCSV:
                    result.Add(".csv");
                    break;
                case DataFileImportType.EmployeesTimesPlanningExcel:
                    result.Add(".xlsx");
                    break;
                case DataFileImportType.IllnessCertificates:
                    result.Add(".xml");
                    break;
                case DataFileImportType.PrecompiledWorkingDayCSV:
                    result.Add(".csv");
                    break;
                case DataFileImportType.UnitifiedXmlData:
                    result.Add(".xml");
                    break;
            }
            return result;
        }
    }
    /// <summary>
    /// This is the HTML accept filter for the browser file picker. It mirrors AllowedExtensions,
    /// using an empty string for unlisted types.
    /// </summary>
    private string AcceptFileExtensions => _importType switch
    {
        DataFileImportType.EmployeeCSV => ".csv",
        DataFileImportType.EmployeesTimesPlanningExcel => ".xlsx",
        DataFileImportType.IllnessCertificates => ".xml",
        DataFileImportType.PrecompiledWorkingDayCSV => ".csv",
        DataFileImportType.UnitifiedXmlData => ".xml",
        _ => string.Empty
    };
    /// <summary>
    /// 1024 × 1024 = 1,048,576 bytes is the limit handed to the file select component.
    /// </summary>
    private static int MaxFileSize => 1024 * 1024; // 1 MB

    #endregion
    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "450px");
        builder.AddAttribute(2, "CssClass", "attendance-data-import-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        // The title fragment reads Title when it renders, so it follows the current _importType.
        builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder => titleBuilder.AddContent(5, Title)));
        builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }
    private void BuildContent(RenderTreeBuilder content)
    {
        content.OpenElement(7, "div");
        content.AddAttribute(8, "class", "attendance-data-import-dialog__content");

        content.OpenElement(9, "fieldset");
        content.AddAttribute(10, "class", "attendance-data-import-dialog__form grid-form");

        // File selection.
        content.OpenElement(11, "div");
        content.AddAttribute(12, "class", "attendance-data-import-dialog__file-selection");
        content.OpenComponent<TelerikFileSelect>(13);
        content.AddAttribute(14, "AllowedExtensions", AllowedExtensions);
        content.AddAttribute(15, "MaxFileSize", (int?)MaxFileSize);
        content.AddAttribute(16, "Accept", AcceptFileExtensions);
        // Only one file can be chosen, so OnSelectHandler reads just Files[0].
        content.AddAttribute(17, "Multiple", false);
        content.AddAttribute(18, "OnRemove", EventCallback.Factory.Create<FileSelectEventArgs>(this, OnRemoveHandler));
        content.AddAttribute(19, "OnSelect", EventCallback.Factory.Create<FileSelectEventArgs>(this, OnSelectHandler));
        content.CloseComponent();
        content.CloseElement();

        // Import button.
        content.OpenElement(20, "div");
        content.AddAttribute(21, "class", "attendance-data-import-dialog__import-button");
        content.OpenComponent<AsButton>(22);
        content.AddAttribute(23, "ButtonType", AsButtonType.Primary);
        content.AddAttribute(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmDialog));
        content.AddAttribute(25, "ChildContent", (RenderFragment)(buttonContent => buttonContent.AddContent(26, AppStrings.Commons_Import)));
        content.CloseComponent();
        content.CloseElement();

        // Messages.
        content.OpenElement(27, "div");
        content.AddAttribute(28, "class", "attendance-data-import-dialog__messages");
        content.OpenElement(29, "label");
        // The label's for attribute and the textarea's id use the same provider key, so the two
        // are linked.
        content.AddAttribute(30, "for", IdProvider.GetId("messages"));
        content.AddContent(31, AppStrings.Commons_ImportReport);
        content.CloseElement();
        content.OpenElement(32, "span");
        content.AddAttribute(33, "class", "k-textarea k-input telerik-blazor k-input-solid k-rounded-md k-input-md");
        content.OpenElement(34, "textarea");
        // Messages is added as text content of the read-only textarea, so each line appended in
        // ShowResults appears as its own line.
        content.AddAttribute(35, "readonly");
        content.AddAttribute(36, "id", IdProvider.GetId("messages"));
        content.AddContent(37, Messages);
        content.CloseElement();
        content.CloseElement();
        content.CloseElement();

        content.CloseElement();
        content.CloseElement();

        content.OpenComponent<CloseWindowButton>(38);
        content.AddAttribute(39, "OnClick", EventCallback.Factory.Create(this, CancelDialog));
        content.CloseComponent();
    }

    #endregion
    #region Event handlers

    /// <summary>
    /// After a removal the import would send an empty byte array.
    /// </summary>
    private void OnRemoveHandler(FileSelectEventArgs args)
    {
        _selectedFileData = Array.Empty<byte>();
    }
    private async Task OnSelectHandler(FileSelectEventArgs args)
    {
        // Cleared first, so an empty selection or a failed read leaves no data from an earlier
        // file.
        _selectedFileData = Array.Empty<byte>();

        if (args.Files.Count == 0)
        {
            return;
        }

        var file = args.Files[0];
        // The buffer is sized to the stream length. Because throwOnEndOfStream is false, a stream
        // that ends early raises no error and leaves the remaining bytes at zero.
        var buffer = new byte[file.Stream.Length];
        await file.Stream.ReadAtLeastAsync(buffer, buffer.Length, throwOnEndOfStream: false);
        _selectedFileData = buffer;
    }

    #endregion
    #region Event callback functions

    private void ConfirmDialog()
    {
        if (!ValidateData())
        {
            return;
        }

        // The previous report is cleared before the call starts, so the report shown belongs only
        // to this import.
        Messages = string.Empty;

        // Call the RPC and process the answer.
        Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // The company comes from the application context, and the bytes and type come from the
            // last selection and Show call.
            var result = await DataFileImportRpc.ImportDataFileAsync(
                Commons.AppContext.IdCompany, _selectedFileData, _importType);
            ShowResults(result);
        });
    }
    /// <summary>
    /// Builds the report in a fixed order: a status header, then any warnings, then type-specific
    /// details. For example, a completed import with two warnings gives the with-warnings header, a
    /// blank line, the warnings heading, two "- " lines, another blank line and then the detail
    /// counts.
    /// </summary>
    private void ShowResults(Grpc.Model.Import.DataFileImportResultDto dto)
    {
        var sb = new StringBuilder();

        // Title.
        if (dto.ImportCancelled)
        {
            sb.AppendLine("Importazione annullata.");
            WriteDetailsImportCancelled(dto, sb);

            // The error line is added only when the error message is non-empty.
            if (dto.UserErrorMessage.Any())
            {
                sb.AppendLine($"Errore: {dto.UserErrorMessage}");
            }

            sb.AppendLine();
        }
        else if (dto.ImportCompleted)
        {
            // The wording of the completed header depends on whether any warnings came back.
            if (dto.UserWarningMessages.Any())
            {
                sb.AppendLine("Importazione completata con avvisi.");
            }
            else
            {
                sb.AppendLine("Importazione completata.");
            }

            sb.AppendLine();
        }

        // Show warnings.
        if (dto.UserWarningMessages.Any())
        {
            // Warnings are listed whether the import was cancelled or completed.
            sb.AppendLine("Verificare i seguenti avvisi:");
            
            foreach (var warning in dto.UserWarningMessages)
            {
                sb.AppendLine($"- {warning}");
            }

            sb.AppendLine();
        }

        // Write details.
        if (dto.ImportCompleted)
        {
            // Counts appear only for completed imports; a cancelled import gets only the lines
            // from WriteDetailsImportCancelled.
            WriteDetailsImportCompleted(dto, sb);
        }

        // Show.
        Messages = sb.ToString();
        StateHasChanged();
    }
    private void WriteDetailsImportCancelled(Grpc.Model.Import.DataFileImportResultDto dto, StringBuilder sb)
    {
        // Only illness-certificate imports add text here; other types add nothing when cancelled.
        if (_importType == DataFileImportType.IllnessCertificates)
        {
            sb.AppendLine("Rilevati problemi nei dati.");
            sb.AppendLine("Nessun dato è stato importato.");
        }
    }
    private void WriteDetailsImportCompleted(Grpc.Model.Import.DataFileImportResultDto dto, StringBuilder sb)
    {
        // Only illness certificates and the times-planning Excel import write counts; other types
        // add no detail lines.
        switch(_importType)
        {
            case DataFileImportType.IllnessCertificates:
                sb.AppendLine("Avviata elaborazione delle giornate interessate.");
                sb.AppendLine();
                sb.AppendLine("Giustificativi elaborati: " + dto.RowsProcessedCount.ToString());
                sb.AppendLine("Dipendenti elaborati: " + dto.EmployeesProcessedCount.ToString());
                break;

            case DataFileImportType.EmployeesTimesPlanningExcel:
                sb.AppendLine("Dipendenti rilevati: " + dto.RegistrationNumbersProcessedCount.ToString());
                sb.AppendLine("Dipendenti con dati importati: " + dto.EmployeesProcessedCount.ToString());
                break;
        }
    }
    private bool ValidateData()
    {
        return true;
    }
    private void CancelDialog()
    {
        // The task is discarded, so this handler returns before the callback finishes.
        _ = CloseAndNotifyAsync(false);
    }

    #endregion
    #region Helper functions

    private async Task CloseAndNotifyAsync(bool result)
    {
        // The window is hidden before the callback runs. The callback always receives false from
        // the close button.
        Hide();
        if (_closeCallback != null)
        {
            await _closeCallback(result);
        }
    }
    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
    #endregion

    #region Public methods

    public void Show(DataFileImportType importType, Func<bool, Task>? closeCallback = null)
    {
        // Fresh ids for the new render. _selectedFileData is not cleared here, while the messages
        // are.
        IdProvider.Reset();
        Messages = string.Empty;
        _importType = importType;
        _closeCallback = closeCallback;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}
