/*
 * Bundles the application state facade, the application context provider and the global dialogs
 * state into one injectable object, so a consumer can take a single dependency. It only stores the
 * references given to its constructor.
 */
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Services.Application;

public class AppCommonsService : IAppCommonsService
{
    //
    // - Constructor
    //
    public AppCommonsService(ApplicationStateFacadeService applicationStateFacade,
        IApplicationContextProvider applicationContextProvider, GlobalDialogsStateService globalDialogsState)
    {
        ApplicationStateFacade = applicationStateFacade;

        AppContext = applicationContextProvider;

        GlobalDialogsState = globalDialogsState;
    }

    //
    // - Properties
    //
    public IApplicationContextProvider AppContext { get; }

    public ApplicationStateFacadeService ApplicationStateFacade { get; }
    public GlobalDialogsStateService GlobalDialogsState { get; }
}
