/*
 * Holds the profile and its periods that the edit dialog works on. The parameterless constructor
 * supplies an empty profile and no periods, so the dialog has a model before Show loads one, and
 * an Id of zero or below marks the profile as not yet stored.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor;

public class PlanningRotationProfileEditDialogModel
{
    public PlanningRotationProfileEditDialogModel()
    {
        PlanningRotationProfile = new PlanningRotationProfile2();
        PlanningRotationPeriods = Enumerable.Empty<PlanningRotationPeriod2>();
    }

    /// <summary>
    /// The given profile and period sequence are stored as they are, so edits made through the
    /// model reach those same objects.
    /// </summary>
    public PlanningRotationProfileEditDialogModel(PlanningRotationProfile2 planningRotationProfile, IEnumerable<PlanningRotationPeriod2> planningRotationPeriods)
    {
        PlanningRotationProfile = planningRotationProfile;
        PlanningRotationPeriods = planningRotationPeriods;
    }

    public PlanningRotationProfile2 PlanningRotationProfile { get; set; }
    public IEnumerable<PlanningRotationPeriod2> PlanningRotationPeriods { get; set; }

    /// <summary>
    /// True for a freshly constructed profile with Id 0, and for any negative temporary Id.
    /// </summary>
    public bool IsNewEntity { get { return PlanningRotationProfile.Id <= 0; } }
}
