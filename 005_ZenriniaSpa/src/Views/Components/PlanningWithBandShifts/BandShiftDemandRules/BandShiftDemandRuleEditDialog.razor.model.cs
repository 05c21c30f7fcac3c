using FluentValidation;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Util;
using static Gallerio.Zenrinia.Data.DataStrings;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRules
{
    /// <summary>
    /// Modelo de datos para la vista <see cref="BandShiftDemandRuleEditDialog"/>
    /// </summary>
    public class BandShiftDemandRuleEditDialogModel
    {
        /// <summary>
        /// The dialog edits this instance directly, so on cancel the caller's object may already
        /// hold edited field values.
        /// </summary>
        public BandShiftDemandRule2 BandShiftDemandRule { get; init; }


        /// <summary>
        /// Devuelve si se esta en edicion de una nueva entidad.
        /// </summary>
        /// <returns>true si el id de la entidad es 0</returns>
        public bool IsNewEntity => BandShiftDemandRule.Id == 0;

        /// <summary>
        /// Built once per model instance from the localized enum names, so the labels follow the
        /// culture in use when the model is created.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<BandShiftDemandRuleType>> RuleTypes { get; } =
            UtilAppLocalization.GetEnumTranslations<BandShiftDemandRuleType>().ToTypedValueLabels();

        /// <summary>
        /// Coleccion de reglas de tipo demanda por tramos horarios
        /// </summary>
        public IEnumerable<BandShiftDemandRuleItem2> BandShiftDemandRuleItems { get; set; }
        /// <summary>
        /// Devuelve o define la fecha desde. 
        /// </summary>
        public DateTime? FromDateValue
        {
            // The entity stores a non-nullable date; this wrapper exposes it as nullable so the
            // date picker and the validator can handle an empty value.
            get => DataModelHelper.GetDateAsNullable(BandShiftDemandRule.FromDate);
            // A cleared picker gives null, which is converted back to the entity's non-nullable
            // form on assignment.
            set => BandShiftDemandRule.FromDate = DataModelHelper.GetDateAsNotNullable(value);
        }


        /// <summary>
        /// Used as the placeholder until Show loads real data; Id 0 makes IsNewEntity true.
        /// </summary>
        public BandShiftDemandRuleEditDialogModel()
        {
            BandShiftDemandRule = new BandShiftDemandRule2();
            BandShiftDemandRuleItems = Enumerable.Empty<BandShiftDemandRuleItem2>();
        }

        public BandShiftDemandRuleEditDialogModel(BandShiftDemandRule2 bandShitDemandRule, IEnumerable<BandShiftDemandRuleItem2> ruleItems)
        {
            BandShiftDemandRule = bandShitDemandRule;
            BandShiftDemandRuleItems = ruleItems;
        }
    }

    /// <summary>
    /// Clase para definir las reglas de validación de la vista de edición de la entidad <see cref="BandShiftDemandRuleEditDialogModelValidator"/>
    /// </summary>
    public class BandShiftDemandRuleEditDialogModelValidator : AbstractValidator<BandShiftDemandRuleEditDialogModel>
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="BandShiftDemandRuleEditDialogModelValidator"/>
        /// </summary>
        public BandShiftDemandRuleEditDialogModelValidator()
        {
            // Only the from date is validated here; the until date and the items have no rules in
            // this validator.
            RuleFor(data => data.FromDateValue)
                .AddValidateDateDefault();
        }
    }
}
