using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Gallerio.Zenrinia;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Util
{
    /// <summary>
    /// Utilitários para localização do app (tradução de enums, labels, etc)
    /// </summary>
    public static class UtilAppLocalization
    {
        /// <summary>
        /// Holds one translation dictionary per enum type, built on first request. Labels keep the
        /// culture that was current at that first call.
        /// </summary>
        private static readonly Dictionary<Type, IDictionary> DicEnumTranslations = new();

        /// <summary>
        /// Devolve a label traduzida para o valor de enum informado, conforme a localização atual.
        /// Caso a tradução não esteja disponível, será devolvido o valor do enum como string.
        /// </summary>
        public static string GetEnumLabel<TEnum>(this TEnum value)
            where TEnum : Enum
        {
            // A miss only happens for values that are not declared members, such as cast integers.
            // Those fall back to their ToString.
            if (GetEnumTranslations<TEnum>().TryGetValue(value, out string translation))
                return translation;

            return value.ToString();
        }

        /// <summary>
        /// Devolve a chave da tradução do valor do enum informado
        /// </summary>
        public static string GetEnumTranslationKey<TEnum>(TEnum value)
            where TEnum : Enum
        {
            // Uses the full type name, including any trailing 2, followed by the member name.
            return typeof(TEnum).Name + "_" + value.ToString();
        }

        /// <summary>
        /// Devolve as traduções dos valores do enum informado, em um dicionário onde a chave é o valor do enum e o valor
        /// do dicionário é a label traduzida.
        /// As traduções serão buscadas no resource strings, conforme o nome do enum e o valor informado. Caso o nome do enum
        /// termine com 2, o 2 final será removido.
        /// </summary>
        public static Dictionary<TEnum, string> GetEnumTranslations<TEnum>()
            where TEnum : Enum
        {
            Type type = typeof(TEnum);

            if (!DicEnumTranslations.ContainsKey(type))
            {

                Dictionary<TEnum, string> translations = BuildEnumTranslations<TEnum>();

                DicEnumTranslations.Add(type, translations);
            }

            return DicEnumTranslations[type] as Dictionary<TEnum, string> ?? new Dictionary<TEnum, string>();
        }

        /// <summary>
        /// Devolve em um array TypedValueLabelItem as traduções de um enum, ordenadas pelo label e podendo
        /// informar uma exclusão de valores para não retorna-los na devolução
        /// </summary>
        public static TypedValueLabelItem<TEnum>[] GetEnumTranslationLabels<TEnum>(IEnumerable<TEnum> excludeList = null) where TEnum : Enum
        {
            // A null excludeList keeps every value. Results are sorted by the translated label,
            // not by the enum's numeric order.
            return GetEnumTranslations<TEnum>()
                .Where(o => excludeList == null || !excludeList.Contains(o.Key))
                .Select(o => new TypedValueLabelItem<TEnum>(o.Key, o.Value))
                .OrderBy(o => o.Label)
                .ToArray();
        }

        /// <summary>
        /// Devolve uma descrição internacionalizada do clockings informado como parâmetro
        /// </summary>
        public static string BuildClockingDescription(Clocking2 clocking)
        {
            // Any direction other than In gets the Out label. The time uses the current culture's
            // short format, e.g. the In label, a space, then 08:30.
            return (clocking.FinalDirection == ClockingDirectionType2.In ? AppStrings.ClockingDirectionType_In : AppStrings.ClockingDirectionType_Out) + " " + clocking.SourceDateTimeClocking.ToShortTimeString();
        }

        /// <summary>
        /// Constrói um dicionário de valores de um tipo de enum e suas traduções
        /// </summary>
        private static Dictionary<TEnum, string> BuildEnumTranslations<TEnum>()
            where TEnum : Enum
        {
            Dictionary<TEnum, string> translations = new();
            Type enumType = typeof(TEnum);
            var enumName = enumType.Name;
            // AbsenceProofType2 looks up keys such as
            // "AbsenceProofType_MedicalCertificatePortionOfTheDay".
            if (enumName.EndsWith("2", StringComparison.InvariantCulture))
            {
                enumName = enumName[..^1];
            }

            // Members that share a numeric value make Add below throw, so each enum used here
            // needs distinct values.
            foreach (TEnum value in Enum.GetValues(enumType))
            {
                string key = enumName + "_" + value.ToString();

                // AppStrings is tried first, then ApplicationStrings. A blank result counts as
                // missing, and the member name is the last resort.
                string translation = AppStrings.ResourceManager.GetString(key, CultureInfo.CurrentCulture);

                //Caso não tenha encontrado tradução no AppStrings, busca em ApplicationStrings para tentar achar se houver.
                if (string.IsNullOrWhiteSpace(translation))
                {
                    translation = ApplicationStrings.ResourceManager.GetString(key, CultureInfo.CurrentCulture);
                }

                if (string.IsNullOrWhiteSpace(translation))
                    translation = value.ToString();

                translations.Add(value, translation);
            }

            return translations;
        }

    }
}
