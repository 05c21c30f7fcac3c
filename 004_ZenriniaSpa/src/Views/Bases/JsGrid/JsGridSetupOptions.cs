/*
 * A single paging switch for grid setup, off unless set.
 */
namespace Zenrinia.Spa.Views.Bases.JsGrid;

public class JsGridSetupOptions
{
    public bool EnablePaging { get; set; }
}
