using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.Services.JobsAndExpenses;

/// <summary>
/// Proporciona una función para construir un diccionario de nombres de "trabajos" (empleado tarjetas y trabajos) 
/// en función de los parámetros de configuración de la empresa
/// </summary>
public interface IJobNamingService {

    /// <summary>
    /// The result maps a long key to a name, so look names up by key rather than relying on order.
    /// </summary>
    Task<Dictionary<long, string>> BuildJobNamesAsync(IEnumerable<Job2> jobs);
}
