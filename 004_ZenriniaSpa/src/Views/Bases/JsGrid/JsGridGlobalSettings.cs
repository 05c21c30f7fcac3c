/*
 * Three on/off options, passed along with the default state when a grid is rendered.
 */
namespace Zenrinia.Spa.Views.Bases.JsGrid;

public class JsGridGlobalSettings
{
    public bool SingleSelection { get; set; }

    public bool DisableColumnFilter { get; set; }

    public bool EnablePaging { get; set; }
}
