/*
 * Builds the task creation side menu as a flat list of panel bar items. ParentId links each entry
 * to one of three group headers, and entries are enabled or disabled from the logged-in user's
 * authorization catalog. The OnInit override builds the list, which the view then reads through
 * MenuItems and ExpandedMenuItems. A chosen item's Id is cast straight to TaskCreationAction, so
 * item Ids and that enum's values must stay aligned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Zenrinia.Spa.Model.Telerik.PanelBar;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.ViewModels.Application.TasksCreationComponent
{
  public class TasksCreationComponentViewModel : BaseViewModel
  {
    /// <summary>
    /// Source of the authorization catalog; it is read only when the menu is built.
    /// </summary>
    private readonly LoggedInUserStateService _loggedInUserState;

    public IEnumerable<CustomPanelBarItem> MenuItems { get; private set; } = Enumerable.Empty<CustomPanelBarItem>();
    /// <summary>
    /// Starts empty and is replaced during the build with the header items, so every group opens
    /// expanded.
    /// </summary>
    public IEnumerable<object> ExpandedMenuItems { get; set; } = Enumerable.Empty<object>();

    public TasksCreationComponentViewModel(LoggedInUserStateService loggedInUserState)
    {
      _loggedInUserState = loggedInUserState;
    }

    protected override void OnInit()
    {
      BuildPanelBarItemsCollection();
    }

    private void BuildPanelBarItemsCollection()
    {
      var authorizationsCatalog = _loggedInUserState.State.AuthorizationsCatalog;
      // Calcola and Rielabora both need this check and the next one to pass; if either fails, both
      // entries are disabled.
      var authRecalculatePayroll = authorizationsCatalog.HasAuthorization(69, 70);
      var authRecalculateResiduals = authorizationsCatalog.HasAuthorization(71, 72);
      // Authorization to calculate for payroll file
      var authCalculatePayroll = authRecalculatePayroll && authRecalculateResiduals;

      var authUnjustifiedAbsences = authorizationsCatalog.HasAuthorization(7, 8);
      var authPayrollFile = authorizationsCatalog.HasAuthorization(13, 14);
      var authBookEntries = authorizationsCatalog.HasAuthorization(15, 16);
      var authShowPlatformEntries = authorizationsCatalog.HasAuthorization(35, 36);
      var authTimesheet = authorizationsCatalog.HasAuthorization(5, 6);

      // List order sets display order. Ids need not follow it, since daily timesheet Id 4 comes
      // after Ids 5 and 6; what matters is that each Id matches its TaskCreationAction value.
      // Conteggio ore annuale sets no Disabled flag, so it is always enabled, while Rendiconto
      // settimanale is disabled for every user.
      List<CustomPanelBarItem> items = new List<CustomPanelBarItem>
        {
          new CustomPanelBarItem()
          {
            // Headers have HasChildren set and no ParentId. Children point at header Id 0, 3 or
            // 11.
            HasChildren = true, Text = "Elaborazioni", IconClass = "fas fa-cogs", Id = 0
          },
          new CustomPanelBarItem()
          {
            Text = "Calcola", Id = 1, ParentId = 0, Disabled = !authCalculatePayroll
          },
          new CustomPanelBarItem()
          {
            Text = "Rielabora", Id = 2, ParentId = 0, Disabled = !authCalculatePayroll
          },
          new CustomPanelBarItem()
          {
            HasChildren = true, Text = "Stampe", Icon = "print", Id = 3
          },
          new CustomPanelBarItem()
          {
            Text = "Cartellino mensile", Id= 5, ParentId = 3, Disabled = !authTimesheet
          },
          new CustomPanelBarItem()
          {
            Text = "Cartellino settimanale", Id= 6, ParentId = 3, Disabled = !authTimesheet
          },
            new CustomPanelBarItem()
            {
              Text = "Cartellino giornaliero", Id = 4, ParentId = 3, Disabled = !authTimesheet
            },
            new CustomPanelBarItem()
            {
              Text = "Libro presenze", Id = 7, ParentId = 3,  Disabled = !authBookEntries
            },
            new CustomPanelBarItem()
            {
              Text = "Conteggio ore annuale", Id = 8, ParentId = 3
            },
          new CustomPanelBarItem()
          {
            Text = "Rapporto accessi", Id = 9, ParentId = 3, Disabled = !authShowPlatformEntries
          },
            new CustomPanelBarItem()
            {
              Text = "Anomalie", Id = 10, ParentId = 3, Disabled = !authUnjustifiedAbsences
            },
            new CustomPanelBarItem()
            {
              HasChildren = true, Text = "Esportazioni", Icon = "download", Id = 11
            },
            new CustomPanelBarItem()
            {
              Text = "File paghe", Id = 12, ParentId = 11, Disabled = !authPayrollFile
            },
            new CustomPanelBarItem()
            {
              Text = "Rendiconto settimanale", Id = 13, Disabled = true, ParentId = 11
            },
        };

      MenuItems = items;
      // Only Elaborazioni, Stampe and Esportazioni have HasChildren set, so this array holds
      // exactly those three headers.
      ExpandedMenuItems = items.Where(o => o.HasChildren).ToArray();
    }

    public TaskCreationAction GetItemOperation(CustomPanelBarItem item)
    {
      // A plain cast with no range check: Id 12 becomes the TaskCreationAction with value 12, and
      // an Id with no matching member still casts to an unnamed enum value.
      return (TaskCreationAction)item.Id;
    }


  }
}
