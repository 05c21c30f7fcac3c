using System;
using System.Collections.Generic;
using System.Reflection;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Util.Model
{
    /// <summary>
    /// Only properties can carry this attribute, and only once each, because AllowMultiple is left
    /// at its default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LabelForAttribute : Attribute
    {
        public LabelForAttribute(string forPropertyName)
        {
            ForPropertyName = forPropertyName;
        }

        public LabelForAttribute(string forPropertyName, FieldDataType fieldDataType) : this(forPropertyName)
        {
            FieldDataType = fieldDataType;
        }

        /// <summary>
        /// Define a propriedade que deve ser exibida neste label
        /// </summary>
        public string ForPropertyName { get; init; }

        /// <summary>
        /// Null when the single-argument constructor was used.
        /// </summary>
        public FieldDataType? FieldDataType { get; init; }

        /// <summary>
        /// Devolve uma lista com as informações de reflection da propriedade onde o LabelForAttribute se encontra
        /// e também o LabelForAttribute correspondente. Um atributo LabelForAttribute informa em ForPropertyName qual 
        /// propriedade da classe deve ser exibida na label. Após isto retorna esta propriedade correspondente e pode-se usa-la
        /// para construir um formulario e exlibir ela, se necessário.
        /// </summary>
        public static List<Tuple<PropertyInfo, LabelForAttribute>> GetAttributes<TType>()
        {
            // Properties without the attribute are skipped. A type with none of them yields an
            // empty list, never null.
            var list = new List<Tuple<PropertyInfo, LabelForAttribute>>();

            // The result keeps the order in which GetPublicProperties returns the properties.
            foreach (PropertyInfo propertyInfo in UtilReflection.GetPublicProperties<TType>())
            {
                LabelForAttribute attribute = Attribute.GetCustomAttribute(propertyInfo, typeof(LabelForAttribute)) as LabelForAttribute;

                if (attribute != null)
                {
                    list.Add(new Tuple<PropertyInfo, LabelForAttribute>(propertyInfo, attribute));
                }
            }

            return list;
        }
    }
}
