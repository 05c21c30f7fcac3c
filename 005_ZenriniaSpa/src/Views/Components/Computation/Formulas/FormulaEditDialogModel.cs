/*
 * Holds the state of a formula-editing dialog: the formula text and its result type, the selected
 * ids of the picker lists, and three lists of insertable items. Base voices are supplied by the
 * caller, while the variable tokens and the operators are fixed lists. Each fixed list is built
 * per instance by a static helper that sorts entries by label and numbers them from 1. The
 * selected-id properties can therefore refer to these numbers. Each entry keeps the text snippet
 * to insert alongside its display label.
 */
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Computation.Formulas
{
    public class FormulaEditDialogModel
    {
        #region Public Properties

        public bool ShowBaseVoices { get; set; } = true;

        public bool ShowCustomVariables { get; set; } = true;

        #endregion
        #region Public Collections

        /// <summary>
        /// Starts empty so bindings can enumerate it before the caller assigns real items.
        /// </summary>
        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// This initializer runs before either constructor body, so both constructors get a freshly
        /// built list.
        /// </summary>
        public List<LongValueLabel> Variables { get; } = CreateVariablesCollection();

        public IEnumerable<LongValueLabel> Operators { get; } = CreateOperatorsCollection();

        #endregion
        #region Constructors

        public FormulaEditDialogModel()
        {
            // Only the parameterless constructor guarantees a non-null formula; the other stores
            // whatever is passed.
            Formula = string.Empty;
        }

        public FormulaEditDialogModel(string formula,
            RecalculationFormulaResultType resultType)
        {
            Formula = formula;
            ResultType = resultType;
        }

        #endregion
        #region Public Bindable Properties

        public string Formula { get; set; }

        /// <summary>
        /// Recomputed on every read, so the label follows changes to ResultType.
        /// </summary>
        public string FormulaLabel => $"{Resources.AppStrings.Commons_Expression} ({UtilAppLocalization.GetEnumLabel(ResultType)})";

        public RecalculationFormulaResultType ResultType { get; set; }

        public long? IdSelectedBaseVoice { get; set; }

        public long? IdSelectedVariable { get; set; }

        public long? IdSelectedOperator { get; set; }

        public long? IdSelectedExpression { get; set; }

        #endregion
        #region Private Static Support

        /// <summary>
        /// Each entry pairs the snippet inserted into the formula, padded with spaces, with its
        /// display label. The label showing an example year reads today's date each time a model is
        /// built.
        /// </summary>
        private static List<LongValueLabel> CreateVariablesCollection()
        {
            (string fullProperty, string label)[] elements =
            {
                (" [:dd] ", "Giorno del mese [:dd] (1 - 31)"),
                (" [:dw] ", "Giorno della settimana [:dw] (1 - 7)"),
                (" [:dm] ", "Mese [:dm] (1 - 12)"),
                (" [:mdd] ", "Giorni nel mese [:mdd]"),
                (" [:dy] ", $"Anno [:dy] (es. {DateTime.Today.Year})"),
                (" [:dh] ", $"Festivo [:dh] (= 1 se vero)"),
                (" [:dbh] ", $"Prefestivo [:dbh] (= 1 se vero)"),
                (" [:dwh] ", $"Festivo lavorato [:dwh] (= 1 se vero)"),

                (" [:hm_] ", "Conversione ore a minuti: es. [:hm2] o [:hm8.30]"),
                (" [:hm_] ", "Conversione di ore in minuti: es. [:hm2]"),
                (" [:cN] ", "Numero totale timbrature [:cN]"),
                (" [:ccN#{causale}] ", "N° timbratura con causale [:ccN#...]"),
                (" [:csN#{origine}] ", "N° timbratura con origine [:csN#...]"),
                (" [:csN#{origine}] ", "N° timbratura con origine [:csN#...]"),
                (" [:empl#contractHours] ", "Ore da contratto [:empl#contractHours]"),
                ($" [:tot#{{codice-totalizzatore}}] ", $"Totalizzatore [:tot#{{codice-totalizzatore}}]"),
                ($" [:tot#{{codice-totalizzatore}}#accrued] ", $"Tot. maturato [:tot#{{codice-totalizzatore}}#accrued]"),
                ($" [:tot#{{codice-totalizzatore}}#initial] ", $"Tot. spettante [:tot#{{codice-totalizzatore}}#initial]"),
                ($" [:tot#{{codice-totalizzatore}}#remaining] ", $"Tot. residuo [:tot#{{codice-totalizzatore}}#remaining]"),
                ($" [:tot#{{codice-totalizzatore}}#reported] ", $"Tot. riportato [:tot#{{codice-totalizzatore}}#reported]"),
                ($" [:c#{{codice-causale}}] ", "Causale presente nei risultati [:c#{codice-causale}] (1 = presente)")
            };

            var collection = new List<LongValueLabel>();

            long id = 0;

            // Ordering by label before numbering makes ids follow alphabetical label order. The
            // entry whose label sorts first gets id 1, the next gets 2, and so on. Entries with
            // equal labels keep their array order because OrderBy is stable.
            foreach (var el in elements.OrderBy(o => o.label))
            {
                id++;

                // Stores the running id, the display label and the snippet to insert.
                collection.Add(new(id, el.label, el.fullProperty));
            }

            return collection;
        }

        private static IEnumerable<LongValueLabel> CreateOperatorsCollection()
        {
            (string oper, string label)[] elements =
            {
                (" max({val1}, {val2}) ", "Massimo valore passato: max()"),
                (" min({val1}, {val2}) ", "Minimo valore passato: min()"),
                (" % ", "Modulo (resto della divisione): %"),
                (" > ", "Maggiore di: >"),
                (" < ", "Minore di: <"),
                (" = ", "Uguale a: ="),
                (" >= ", "Maggiore o uguale a: >="),
                (" <= ", "Minore o uguale a: <="),
                (" <> ", "Diverso da: <>"),
                (" {val} if ({condizione}) ", "Condizione SE (if)"),
                (" {val1} if ({condizione}) else {val2} ", "Condizione SE (if) ALTRIMENTI (else)"),
            };

            var collection = new List<LongValueLabel>();

            long id = 0;

            // Same scheme as the variables list: ids 1 to 11 follow the alphabetical order of the
            // labels, not the array order.
            foreach (var el in elements.OrderBy(o => o.label))
            {
                id++;

                collection.Add(new(id, el.label, el.oper));
            }

            return collection;
        }

        #endregion

    }
}
