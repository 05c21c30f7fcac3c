using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Application.Dashboard;

public partial class DashboardComponent : ComponentBase
{
    
}
