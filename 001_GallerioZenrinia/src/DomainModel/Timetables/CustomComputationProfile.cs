using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Represente a un conjunto de recálculos particulares asignados a cronogramas.
/// </summary>
public class CustomComputationProfile : BaseEntity
{
    #region Properties

    /// <summary>
    /// Indentificador del Domain nula o 0 si es por defecto
    /// </summary>
    public long IdDomain { get; set; }

    /// <summary>
    /// Nombre de referencia del perfil de recálculo particular.
    /// </summary>
    public string Name { get; set; }= string.Empty;

    /// <summary>
    /// Identificador del grupo de empresas al que pertenece.
    /// </summary>
    public long IdCompaniesGroup { get; set; }

    /// <summary>
    /// Obtiene el grupo de empresas al que pertenece.
    /// </summary>
    public virtual CompaniesGroup2 CompaniesGroup { get; set; } = null!;
    
    /// <summary>
    /// Valores calculables (elementos del recálculo particular).
    /// </summary>
    public virtual ICollection<CustomComputationProfileItem> Items { get; set; } = new HashSet<CustomComputationProfileItem>();

    /// <summary>
    /// Identifica si este perfil de recálculo particular no autoriza los resultados de horas extraordinarias.
    /// </summary>
    public bool DoNotAuthorizeOvertimeResults { get; set; }

    /// <summary>
    /// Recupera o establece la referencia externa al registro.
    /// </summary>
    public string ExternalReference { get; set; } = null!;

    #endregion
    #region Methods

    /// <summary>
    /// Representación como cadena de texto
    /// </summary>
    /// <returns>Devuelve la cadena de texto que representa, mediante una serie de caracteres, el objeto</returns>
    public override string ToString()
    {
        // Name defaults to an empty string, so the result is never null unless null is assigned to
        // Name explicitly.
        return Name;
    }
    
    /// <summary>
    /// Devuelve la descripción del objeto
    /// </summary>
    /// <returns>Devuelve la descripción del objeto</returns>
    public override string? GetEntityDescription()
    {
        return Name;
    }
    
    #endregion
}
