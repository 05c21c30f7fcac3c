/*
 * Packs an EmployeeApplicableSettings object into the gRPC EmployeeApplicableSettingsDto for
 * sending; there is no inbound direction. Each setting is copied as a pair, the AssignX flag first
 * and then its value, and the value is copied even when its flag is off. The three valid-from
 * dates are converted with AsTimestampNoUtc. The two id lists are appended into the message's own
 * collections instead of being assigned.
 */
using Gallerio.Zenrinia.Data.Companies;
using Zenrinia.Grpc.Model.Companies;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Companies
{
    public static class EmployeeApplicableSettingsExtensions
    {
        //Entity -> Dto
        /// <summary>
        /// Each AssignX flag travels with its value; the server applies only the values whose flag is
        /// set. Dates are calendar dates (NoUtc).
        /// </summary>
        public static EmployeeApplicableSettingsDto ToDto(this EmployeeApplicableSettings settings)
        {
            var dto = new EmployeeApplicableSettingsDto();

            dto.AssignTimeProfile = settings.AssignTimeProfile;
            dto.IdTimeProfile = settings.IdTimeProfile;
            dto.AssignTimeProfile2 = settings.AssignTimeProfile2;
            dto.IdTimeProfile2 = settings.IdTimeProfile2;
            dto.AssignTimeProfile3 = settings.AssignTimeProfile3;
            dto.IdTimeProfile3 = settings.IdTimeProfile3;
            // Each valid-from date has its own flag, separate from the matching AssignTimeProfile
            // flag, so a profile and its start date can be set apart from each other.
            dto.AssignTimeProfileValidFrom = settings.AssignTimeProfileValidFrom;
            dto.TimeProfileValidFrom = settings.TimeProfileValidFrom.AsTimestampNoUtc();
            dto.AssignTimeProfile2ValidFrom = settings.AssignTimeProfile2ValidFrom;
            dto.TimeProfile2ValidFrom = settings.TimeProfile2ValidFrom.AsTimestampNoUtc();
            dto.AssignTimeProfile3ValidFrom = settings.AssignTimeProfile3ValidFrom;
            dto.TimeProfile3ValidFrom = settings.TimeProfile3ValidFrom.AsTimestampNoUtc();
            dto.AssignRecalculationProfile = settings.AssignRecalculationProfile;
            dto.IdRecalculationProfile = settings.IdRecalculationProfile;
            dto.AssignReclassificationSchema = settings.AssignReclassificationSchema;
            dto.IdReclassificationSchema = settings.IdReclassificationSchema;
            dto.AssignAccessProfile = settings.AssignAccessProfile;
            dto.IdAccessProfile = settings.IdAccessProfile;
            // The TMC profile pairs AssignTmcAccessProfile with IdAccessProfileTmc, and the word
            // order differs between the two names.
            dto.AssignTmcAccessProfile = settings.AssignTmcAccessProfile;
            dto.IdAccessProfileTmc = settings.IdAccessProfileTmc;
            dto.AssignQualification = settings.AssignQualification;
            dto.IdQualification = settings.IdQualification;
            dto.AssignEmployeeLevel = settings.AssignEmployeeLevel;
            dto.IdEmployeeLevel = settings.IdEmployeeLevel;
            dto.AssignCostCenter = settings.AssignCostCenter;
            dto.IdCostCenter = settings.IdCostCenter;
            dto.AssignEmployeeCompetences = settings.AssignEmployeeCompetences;
            // When the source list is null the append is skipped and the message list stays empty,
            // so a null list and an empty list look the same in the message.
            if (settings.IdEmployeeCompetences != null)
                dto.IdEmployeeCompetences.AddRange(settings.IdEmployeeCompetences);
            dto.AssignEmployeeTasks = settings.AssignEmployeeTasks;
            // This uses the same null guard as the competences: a null task list arrives as an
            // empty list, while AssignEmployeeTasks is still sent as it is.
            if (settings.IdEmployeeTasks != null)
                dto.IdEmployeeTasks.AddRange(settings.IdEmployeeTasks);
            dto.AssignAccessesEnabled = settings.AssignAccessesEnabled;
            dto.AccessesEnabled = settings.AccessesEnabled;
            dto.AssignEnableMobileApp = settings.AssignEnableMobileApp;
            dto.EnableMobileApp = settings.EnableMobileApp;
            dto.AssignDisableMobileClocking = settings.AssignDisableMobileClocking;
            dto.DisableMobileClocking = settings.DisableMobileClocking;
            dto.AssignDisableMobilePortal = settings.AssignDisableMobilePortal;
            dto.DisableMobilePortal = settings.DisableMobilePortal;

            return dto;
        }
    }
}
