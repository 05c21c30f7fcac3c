using Microsoft.AspNetCore.Components;

#nullable enable
namespace Zenrinia.Spa.Views.Bases.Controls;

public partial class AsVSeparator : ComponentBase
{

}
