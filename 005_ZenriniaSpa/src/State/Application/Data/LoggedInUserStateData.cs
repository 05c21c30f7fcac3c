/*
 * Holds a snapshot of the signed-in user's session context: the user, the current company and
 * companies group, assigned employee and category ids, licenses, the authorization catalog and two
 * flags about requests to approve. Each value is stored once by the constructor in a readonly
 * field and read back through a get-only property, so any change of state needs a new instance.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.State.Application.Data;

public record LoggedInUserStateData
{
    private readonly User2 _currentUser;

    private readonly IEnumerable<long> _idAssignedEmployees = Array.Empty<long>();

    private readonly IEnumerable<long> _idAssignedEmployeeCategories = Array.Empty<long>();

    private readonly long? _idCurrentCompany;

    private readonly long? _idCurrentCompaniesGroup;

    private readonly bool _hasRequestsToApprove;

    private readonly bool _requestsToApproveNotified;

    private readonly License2 _license;

    private readonly SystemLicense _systemLicense;

    private readonly AuthorizationCatalog _authorizationsCatalog;

    /// <summary>
    /// Parameter order differs from field order: categories come before employees, and
    /// requestsToApprovedNotified feeds RequestsToApproveNotified.
    /// </summary>
    public LoggedInUserStateData(User2 currentUser, long? idCurrentCompany, long? idCurrentCompaniesGroup, IEnumerable<long> idAssignedEmployeeCategories, IEnumerable<long> idAssignedEmployees, License2 license, SystemLicense systemLicense, bool hasRequestsToApprove, bool requestsToApprovedNotified, AuthorizationCatalog authorizationsCatalog)
    {
        _currentUser = currentUser;
        _idCurrentCompany = idCurrentCompany;
        _idCurrentCompaniesGroup = idCurrentCompaniesGroup;
        // The sequences are kept as passed, so the record's generated equality compares them with
        // their own Equals, which for arrays is reference equality; equal contents in different
        // arrays make two instances unequal.
        _idAssignedEmployeeCategories = idAssignedEmployeeCategories;
        _idAssignedEmployees = idAssignedEmployees;
        _hasRequestsToApprove = hasRequestsToApprove;
        _requestsToApproveNotified = requestsToApprovedNotified;
        _license = license;
        _systemLicense = systemLicense;
        _authorizationsCatalog = authorizationsCatalog;
    }
    
    public User2 CurrentUser => _currentUser;

    public long? IdCurrentCompany => _idCurrentCompany;

    public long? IdCurrentCompaniesGroup => _idCurrentCompaniesGroup;

    public IEnumerable<long> IdAssignedEmployees => _idAssignedEmployees;

    public IEnumerable<long> IdAssignedEmployeeCategories => _idAssignedEmployeeCategories;

    public bool HasRequestsToApprove => _hasRequestsToApprove;

    public bool RequestsToApproveNotified => _requestsToApproveNotified;

    public License2 License => _license;

    public SystemLicense SystemLicense => _systemLicense;

    public AuthorizationCatalog AuthorizationsCatalog => _authorizationsCatalog;
}
