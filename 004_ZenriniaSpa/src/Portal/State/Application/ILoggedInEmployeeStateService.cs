/*
 * Declares the logged-in employee state service. A single State object is loaded asynchronously
 * for a portal scope, cleared, or changed through synchronous setters for two locking dates and a
 * notified flag. Subscribers learn of changes through StateChanged, and HasErrors exposes an error
 * flag.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Dto.Application;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Services.Application;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Grpc.Core;
using Grpc.Net.Client;
using Zenrinia.Spa.State.Application.Data;
using Zenrinia.Grpc.Services.Application;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Grpc.Services.Application.Domain;
using Zenrinia.Grpc.Model.Application;
using Microsoft.Extensions.Configuration;
using Zenrinia.Spa.Rpc.Application.ApiApplications;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Rpc.Application.Parameters;
using Zenrinia.Spa.Rpc.Application.UserAssignedCompany;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Application;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Blazored.LocalStorage;
using Microsoft.JSInterop;

namespace Zenrinia.Spa.Portal.State.Application
{
    public interface ILoggedInEmployeeStateService
    {
        void ClearEmployeeInfo();
        Task LoadLoggedInEmployeeInfoAsync(PortalScope portalScope);

        /// <summary>
        /// The nullable parameter allows a null date, and SetJobsLockingDate accepts one the same
        /// way.
        /// </summary>
        void SetExpensesLockingDate(DateTime? date);

        void SetJobsLockingDate(DateTime? date);

        void SetRequestsToApproveNotified(bool value);

        LoggedInEmployeeStateData State { get; }

        /// <summary>
        /// Handlers receive the service instance rather than the state, so they read State
        /// themselves.
        /// </summary>
        event Action<ILoggedInEmployeeStateService> StateChanged;

        bool HasErrors { get; }
    }
}
