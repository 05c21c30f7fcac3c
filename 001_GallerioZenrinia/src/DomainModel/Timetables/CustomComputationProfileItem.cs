using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary>
/// Represente un ítem o valor calculable del perfil el cálculo particular.
/// </summary>
public class CustomComputationProfileItem : BaseEntity
{
    #region Properties

    /// <summary>
    /// Indentificador del Domain nula o 0 si es por defecto
    /// </summary>
    public long IdDomain { get; set; }

    /// <summary>
    /// Identificador del perfil de cálculo custom al que pertenece.
    /// </summary>
    public long IdCustomComputationProfile { get; set; }

    /// <summary>
    /// Obtiene el perfil de cálculo custom (cabecera).
    /// </summary>
    public virtual CustomComputationProfile CustomComputationProfile { get; set; } = null!;

    /// <summary>
    /// Identificador del recálculo que genera a este perfil de cálculo particular.
    /// </summary>
    public long IdRecalculation { get; set; }

    /// <summary>
    /// Obtiene el recálculo asociado.
    /// </summary>
    public virtual Recalculation2 Recalculation { get; set; } = null!;

    /// <summary>
    /// Recupera o establece la prioridad del recálculo en el perfil específico.
    /// </summary>
    public int Priority { get; set; }

    #endregion
    #region Methods

    /// <summary>
    /// Representación como cadena de texto
    /// </summary>
    /// <returns>Devuelve la cadena de texto que representa, mediante una serie de caracteres, el objeto</returns>
    public override string ToString()
    {
        // The recalculation may be absent when the navigation is not loaded. The text then ends in
        // " - " with nothing after it.
        return Priority + " - " + (Recalculation != null ? Recalculation.Description : string.Empty);
    }
    
    #endregion
}
