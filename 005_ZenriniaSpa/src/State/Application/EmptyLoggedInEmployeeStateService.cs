using Zenrinia.Spa.Portal.State.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application.Data;

namespace Zenrinia.Spa.State.Application;

/// <summary>
/// An empty implementation of the <see cref="ILoggedInEmployeeStateService"/>.
/// You can use this class when the interface is needed but it is not properly populated (i.e: Marcaje Web).
/// </summary>
public class EmptyLoggedInEmployeeStateService : ILoggedInEmployeeStateService
{
    /// <inheritdoc/>
    public event Action<ILoggedInEmployeeStateService>? StateChanged;

    /// <inheritdoc/>
    public LoggedInEmployeeStateData State => throw GetNotImplementedException();

    /// <inheritdoc/>
    public void ClearEmployeeInfo()
        => throw GetNotImplementedException();

    /// <inheritdoc/>
    public Task LoadLoggedInEmployeeInfoAsync(PortalScope scope = PortalScope.DomainPortal)
        => throw GetNotImplementedException();

    /// <inheritdoc/>
    public void SetExpensesLockingDate(DateTime? expensesLockingDate)
        => throw GetNotImplementedException();

    /// <inheritdoc/>
    public void SetJobsLockingDate(DateTime? jobsLockingDate)
        => throw GetNotImplementedException();

    /// <inheritdoc/>
    public void SetRequestsToApproveNotified(bool requestsToApproveNotified)
        => throw GetNotImplementedException();

    /// <inheritdoc/>
    public bool HasErrors => throw GetNotImplementedException();

    /// <summary>
    /// A new exception is built on each call, so each one carries the stack trace of the member
    /// that threw it.
    /// </summary>
    private static NotImplementedException GetNotImplementedException() => new("Can not access the member on the Empty implementation of ILoggedInEmployeeStateService.");
}
