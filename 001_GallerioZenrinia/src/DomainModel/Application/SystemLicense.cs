/*
 * Holds the module flags and limits of a system-wide license and uses them to cap a License2;
 * ApplyToLicense can only switch modules off, never on.
 */
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class SystemLicense
    {
        #region Propiedades

        public bool IsAdministrativeLicense { get; set; }
        public int MaxComputedEmployees { get; set; }
        public int MaxConcurrentUsers { get; set; }
        public bool HasAccessesModule { get; set; }
        public bool HasCanteenModule { get; set; }
        public bool HasDocsModule { get; set; }
        public bool HasPlanningModule { get; set; }
        public bool HasHRModule { get; set; }
        public bool JobAndExpensesModule { get; set; }
        public bool HasEmployeesPortalModule { get; set; }
        public bool HasEmployeesPortalExpenseEntriesModule { get; set; }

        #endregion Propiedades

        #region Métodos públicos

        /// <summary>
        /// An administrative license leaves the target unchanged. Otherwise, each of five modules
        /// missing here is cleared on the license: canteen, job (via JobAndExpensesModule),
        /// planning, HR and docs. Stats, web access and the other flags are left as they are.
        /// </summary>
        public void ApplyToLicense(License2 license)
        {
            if (IsAdministrativeLicense)
            {
                return;
            }

            if (!HasCanteenModule)
            {
                license.HasCanteenModule = false;
            }

            if (!JobAndExpensesModule)
            {
                license.HasJobModule = false;
            }

            if (!HasPlanningModule)
            {
                license.HasPlanningModule = false;
            }

            if (!HasHRModule)
            {
                license.HasHRModule = false;
            }

            if (!HasDocsModule)
            {
                license.HasDocsModule = false;
            }
        }

        #endregion Métodos públicos
    }
}
