using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningPositions;

/// <summary>
/// Edit model for one planning position. It mirrors the position's required and incompatible
/// competence ids into two grid selections and writes them back.
/// </summary>
public class PlanningPositionEditDialogModel
{

    #region ** Datos Asociados **

    /// <summary>
    /// Full list of competences that can be picked. It stays empty until the caller assigns it, and
    /// LoadCompetencesLists can only match against it.
    /// </summary>
    public IEnumerable<LongValueLabel> Competences = Enumerable.Empty<LongValueLabel>();

    #endregion

    #region ** Construcción **

    public PlanningPositionEditDialogModel()
    {
        PlanningPosition = new();
    }

    public PlanningPositionEditDialogModel(PlanningPosition2 planningPosition)
    {
        PlanningPosition = planningPosition;
    }

    #endregion

    #region ** Propiedades **

    public PlanningPosition2 PlanningPosition { get; init; }

    public bool IsNewEntity
    {
        // An id of 0 marks an entity that has not been saved yet.
        get { return PlanningPosition.Id == 0; }
    }

    public IEnumerable<LongValueLabel> SelectedRequiredCompetences { get; set; } = Enumerable.Empty<LongValueLabel>(); // Recibir del dialog en cuanto se edite el campo

    public long? IdSelectedRequiredCompetence { get; set; } // ID de la competencia seleccionada

    public IEnumerable<AsSimpleColumn> RequiredCompetencesGridColumns = new AsSimpleColumn[] //Creo la columna del grid
    {
        new AsSimpleColumn(DataStrings.EmployeeCompetence)
    };


    public IEnumerable<LongValueLabel> SelectedIncompatibleCompetences { get; set; } = Enumerable.Empty<LongValueLabel>(); // Recibir del dialog en cuanto se edite el campo

    public long? IdSelectedIncompatibleCompetence { get; set; } // ID de la competencia seleccionada

    public IEnumerable<AsSimpleColumn> IncompatibleCompetencesGridColumns = new AsSimpleColumn[]  //Creo la columna del grid
    {
        new AsSimpleColumn(DataStrings.EmployeeCompetence)
    };

    #endregion

    #region ** Métodos Públicos **

    /// <summary>
    /// Call after Competences is set. Ids that have no entry in Competences are dropped from the
    /// selections, and entries with a null Value throw here.
    /// </summary>
    public void LoadCompetencesLists()
    {
        var idRequiredCompetences = PlanningPosition.GetIdCompetencesForInclusion();

        var idIncompatibleCompetences = PlanningPosition.GetIdCompetencesForExclusion();

        // ToArray freezes the selection, so later changes to Competences do not alter it.
        this.SelectedRequiredCompetences = Competences.Where(o => idRequiredCompetences.Contains(o.Value.Value)).ToArray();

        this.SelectedIncompatibleCompetences = Competences.Where(o => idIncompatibleCompetences.Contains(o.Value.Value)).ToArray();
    }

    /// <summary>
    /// Inverse of LoadCompetencesLists. It replaces both id sets on the entity, so an empty
    /// selection clears the set. Every selected item must have a non-null Value.
    /// </summary>
    public void UpdateCompetencesFromLists()
    {
        //Actualiza los campos de tabla de la entidad del formulario con las seleccionadas de los grids
        this.PlanningPosition.SetIdCompetencesForInclusion(this.SelectedRequiredCompetences.Select(o => o.Value.Value));
        this.PlanningPosition.SetIdCompetencesForExclusion(this.SelectedIncompatibleCompetences.Select(o => o.Value.Value));
    }
    #endregion
}
