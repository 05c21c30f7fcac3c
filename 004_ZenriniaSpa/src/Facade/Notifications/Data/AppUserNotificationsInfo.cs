using System.Collections.Generic;
using Zenrinia.Spa.Model.Application.UserNotifications;

namespace Zenrinia.Spa.Facade.Notifications.Data;

/// <summary>
/// What the application shows a user about notifications when it starts.
/// </summary>
public class AppUserNotificationsInfo
{
    /// <summary>
    /// Update notices the user has neither seen nor discarded.
    /// </summary>
    public List<UserNotificationInfo> UpdateNotificationsToShow { get; } = new();
}
