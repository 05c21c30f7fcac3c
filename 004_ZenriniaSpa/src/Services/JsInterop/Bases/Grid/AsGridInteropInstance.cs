/*
 * Wraps a JavaScript grid object held through an in-process JS reference and forwards each C# call
 * to a function on that object. Most calls run synchronously through the in-process reference.
 * Rendering, settings updates and state application are awaited. This instance owns the reference
 * and releases it in Dispose. Destroy only asks the grid to tear itself down, so it has to run
 * before Dispose, while the reference is still usable.
 */
using Microsoft.JSInterop;
using System.Threading.Tasks;
using Zenrinia.Spa.Views.Bases.JsGrid;

namespace Zenrinia.Spa.Services.JsInterop.Bases.Grid;

public sealed class AsGridInteropInstance : IDisposable
{
    private readonly IJSInProcessObjectReference _jsAsGridInstance;

    public AsGridInteropInstance(IJSInProcessObjectReference jsAsGridInstance)
    {
        _jsAsGridInstance = jsAsGridInstance;
    }

    public async ValueTask RenderAsync(JsGridState defaultGridState, JsGridGlobalSettings gridGlobalSettings)
    {
        // The object array becomes the argument list, so the JS render function receives the state
        // and the settings as two separate parameters.
        await _jsAsGridInstance.InvokeVoidAsync("render", new object[] { defaultGridState, gridGlobalSettings });
    }

    public void Destroy()
    {
        _jsAsGridInstance.InvokeVoid("destroy");
    }

    public void SetDataSource(object[] data, bool preserveSelection)
    {
        _jsAsGridInstance.InvokeVoid("setDataSource", new object[] { data, preserveSelection });
    }

    public void SetJsonDataSource(string json)
    {
        // The JSON text is passed as one string argument, to be parsed on the JS side.
        _jsAsGridInstance.InvokeVoid("setJsonDataSource", json);
    }

    public async Task UpdateGridSettingsAsync(JsGridCustomSettings settings)
    {
        await _jsAsGridInstance.InvokeVoidAsync("updateGridSettings", new object[] { settings });
    }

    public void SetGroupAreaVisibile(bool visible)
    {
        _jsAsGridInstance.InvokeVoid("setGroupAreaVisibile", new object[] { visible });
    }

    public void ApplySimpleFilter(string searchText)
    {
        _jsAsGridInstance.InvokeVoid("applySimpleSearch", new object[] { searchText });
    }

    public void ExportExcel()
    {
        _jsAsGridInstance.InvokeVoid("exportExcel");
    }

    public void ExportPdf()
    {
        _jsAsGridInstance.InvokeVoid("exportPdf");
    }

    public void ExportCsv()
    {
        _jsAsGridInstance.InvokeVoid("exportCsv");
    }

    public void Print()
    {
        _jsAsGridInstance.InvokeVoid("print");
    }

    public void RunTest()
    {
        _jsAsGridInstance.InvokeVoid("runTest");
    }

    public void UpdateColumnsVisibility(string[] columnFieldsToShow, string[] columnFieldsToHide)
    {
        // The string[][] converts to the params object array, so the JS function receives two
        // arguments: fields to hide first, then fields to show. That is the reverse of this
        // method's parameter order.
        _jsAsGridInstance.InvokeVoid("updateColumnsVisibility", new string[][] { columnFieldsToHide, columnFieldsToShow });
    }

    public JsGridState GetGridState()
    {
        // This call blocks until the JS function returns, and its result is deserialised into
        // JsGridState.
        return _jsAsGridInstance.Invoke<JsGridState>("getGridState");
    }

    public async Task ApplyGridStateAsync(JsGridState settings)
    {
        await _jsAsGridInstance.InvokeVoidAsync("applyGridState", new object[] { settings });
    }

    public long[] GetSelectedIds()
    {
        return _jsAsGridInstance.Invoke<long[]>("getSelectedIds");
    }

    public void SetSelectedIds(long[] ids)
    {
        _jsAsGridInstance.InvokeVoid("setSelectedIds", new object[] { ids });
    }

    public int GetRowCount()
    {
        return _jsAsGridInstance.Invoke<int>("getRowCount");
    }

    public void ClearDataSource()
    {
        _jsAsGridInstance.InvokeVoidAsync("clearDataSource");
    }

    public void DeleteSelectedRows()
    {
        _jsAsGridInstance.InvokeVoid("deleteSelectedRows");
    }

    public void Dispose()
    {
        _jsAsGridInstance.Dispose();
    }
}
