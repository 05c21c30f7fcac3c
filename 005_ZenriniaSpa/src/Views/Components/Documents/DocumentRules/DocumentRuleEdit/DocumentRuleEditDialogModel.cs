/*
 * Holds the rule being edited together with the option lists for the rule type and employee
 * association mode choices, and reports whether the rule is new.
 */
using Gallerio.Zenrinia.DomainModel.Docs;
using System.Collections.Generic;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentRules.DocumentRuleEdit
{
    public class DocumentRuleEditDialogModel
    {
        private readonly DocumentRule2 _documentRule;

        /// <summary>
        /// Only AssignToCategory is offered as a rule type.
        /// </summary>
        public IEnumerable<TypedValueLabelItem<DocumentRuleType>> RuleTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels(new[] { DocumentRuleType.AssignToCategory });
        
        public IEnumerable<TypedValueLabelItem<DocumentToEmployeeAssociationMode>> EmployeeAssociationModes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<DocumentToEmployeeAssociationMode>();
        
        /// <summary>
        /// Gives the dialog a model with an empty rule before Show supplies a real one.
        /// </summary>
        public DocumentRuleEditDialogModel()
        {
            _documentRule = new();
        }

        public DocumentRuleEditDialogModel(DocumentRule2 documentRule)
        {
            _documentRule = documentRule;
        }

        public DocumentRule2 DocumentRule => _documentRule;

        /// <summary>
        /// A rule counts as new while its Id is still 0.
        /// </summary>
        public bool IsNewEntity => _documentRule.Id == 0;
    }
}
