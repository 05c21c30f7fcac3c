namespace Gallerio.Zenrinia.DomainModel.Application
{
    public static class UtilParameter
    {
        /// <summary>
        /// Crear clave UserParameters (clave en Diccionario)
        /// </summary>
        public static string CreateParameterKey(string baseKey, long idDomain, long idCompaniesGroup, long idCompany, long idUser = 0)
        {
            // Joins the ids in a fixed order, with baseKey last. CreateParameterKey("Lang", 1, 2,
            // 3) gives "1_2_3_0_Lang" because idUser defaults to 0.
            return string.Format("{0}_{1}_{2}_{3}_{4}", idDomain, idCompaniesGroup, idCompany, idUser, baseKey);
        }
    }
}
