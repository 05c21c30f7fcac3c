/*
 * Wraps the generic drop-down list for export formats, giving it the translated format labels and
 * passing the chosen value back to the parent.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Controls;

/// <summary>
/// Drop-down of the file formats a report can be exported to (all but Default), with their
/// translated names.
/// </summary>
public class AsExportFormatDropDownList : ComponentBase
{
    [Parameter] public TaskExportFormat SelectedFormat { get; set; }

    [Parameter] public EventCallback<TaskExportFormat> SelectedFormatChanged { get; set; }

    /// <summary>
    /// Rebuilt on every access, so each render asks for the translated labels again.
    /// </summary>
    private static IEnumerable<TypedValueLabelItem<TaskExportFormat>> Formats =>
        UtilAppLocalization.GetEnumTranslationLabels(new[] { TaskExportFormat.Default });

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<TaskExportFormat>, TaskExportFormat>>(0);
        builder.AddAttribute(1, "Items", Formats);
        builder.AddAttribute(2, "Value", SelectedFormat);
        // Forwarding the value to SelectedFormatChanged lets the parent bind SelectedFormat
        // two-way with @bind-SelectedFormat.
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<TaskExportFormat>(this, value => SelectedFormatChanged.InvokeAsync(value)));
        builder.CloseComponent();
    }
}
