using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntries;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.JobEntriesWeeklyEditor;

public partial class JobEntriesWeeklyEditorPageComponent:ComponentBase {

}
