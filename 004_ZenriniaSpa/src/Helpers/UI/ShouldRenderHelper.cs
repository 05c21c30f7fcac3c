namespace Zenrinia.Spa.Helpers.UI;

/// <summary>
/// Lets a component skip renders whose parameters did not change: the component puts its
/// parameters' values into a key through <see cref="OnComputeParametersKey"/>, and a render
/// happens only when the key differs from the last rendered one or after <see cref="Reset"/>.
/// </summary>
public class ShouldRenderHelper
{
    private string? _lastRenderedKey;

    public event Action<Dictionary<string, object?>>? OnComputeParametersKey;

    public bool ShouldRender()
    {
        var values = new Dictionary<string, object?>();
        OnComputeParametersKey?.Invoke(values);

        var key = string.Join("|", values.OrderBy(o => o.Key).Select(o => $"{o.Key}={o.Value}"));
        if (key == _lastRenderedKey)
            return false;

        _lastRenderedKey = key;
        return true;
    }

    /// <summary>
    /// Makes the next call of <see cref="ShouldRender"/> render, whatever the parameters.
    /// </summary>
    public void Reset()
    {
        _lastRenderedKey = null;
    }
}
