using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Views.Shared;

namespace Zenrinia.Spa.Views.Pages
{
    // ReSharper disable once UnusedType.Global
    [Layout(typeof(MainLayout))]
    public class _Imports : ComponentBase
    {
    }
}
