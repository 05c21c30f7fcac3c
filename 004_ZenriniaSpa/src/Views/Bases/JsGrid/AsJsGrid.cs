/*
 * Holds two small data types for the grid code. BeforeApplyGridStateArgs pairs a JsGridState with
 * a flag for whether it is the default configuration, and both are set through its constructor.
 * ColumnSettings pairs a field name with a width string, and both default to empty.
 */
using Blazored.FluentValidation;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;

using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Bases.JsGrid
{
    public class BeforeApplyGridStateArgs
    {
        public BeforeApplyGridStateArgs(JsGridState gridState, bool isDefaultConfiguration)
        {
            GridState = gridState;
            IsDefaultConfiguration = isDefaultConfiguration;
        }

        public JsGridState GridState { get; init; }

        public bool IsDefaultConfiguration  { get; init; }
    }

    public class ColumnSettings
    {
        public string Field { get; set; } = string.Empty;

        public string Width { get; set; } = string.Empty;
    }
}
