/*
 * Combo box wrapper around a TelerikComboBox that serves the item list itself through ReadItems, a
 * handler taking ComboBoxReadEventArgs. Assigning Items, or its aliases Data and ValuesList,
 * stores the sequence and calls Rebind, which marks the filter for clearing and asks the Telerik
 * combo to read again; ReadItems then answers with the full list or a filtered one. Labels come
 * from ItemTemplateRenderer or from the TextField property read by reflection. Value raises
 * ValueChanged only on a real change, and several parameters are aliases forwarding to one backing
 * member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Commons.Util;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.Blazor.Components.Common;
using Telerik.DataSource.Extensions;

namespace Zenrinia.Spa.Views.Bases.Controls
{
    public partial class AsComboBox<TItem, TValue>
    {
        private IEnumerable<TItem> _items = Array.Empty<TItem>(); 
        private TValue? _value = default;

        #region Members

        /// <summary>
        /// Set by Rebind and consumed by the next ReadItems, so filter text typed against the
        /// previous items is dropped once for the new list.
        /// </summary>
        private bool _clearFilter = false;

        /// <summary>
        /// CSS класс для элемента
        /// </summary>
        [Parameter]
        public string? CssClass { get; set; }

        /// <summary>
        /// Загружаемые элементы
        /// </summary>
        [Parameter]
        public IEnumerable<TItem> Items
        {
            get => _items;
            set
            {
                // Parameters are assigned before the first render, when the ComboBox reference is
                // still null; Rebind then only sets _clearFilter, and the null-conditional call
                // skips the Telerik rebind.
                _items = value;
                Rebind();
            }
        }

        /// <summary>
        /// The same items, under the name most callers give them.
        /// </summary>
        [Parameter]
        public IEnumerable<TItem> Data { get => Items; set => Items = value; }

        /// <summary>Same as Items.</summary>
        [Parameter]
        public IEnumerable<TItem> ValuesList { get => Items; set => Items = value; }

        /// <summary>
        /// Отображение шаблона значения
        /// </summary>
        [Parameter]
        public Func<TItem, string>? ItemTemplateRenderer { get; set; }

        /// <summary>
        /// Отображение подсказки для пользователя
        /// </summary>
        [Parameter]
        public string? Placeholder { get; set; }

        /// <summary>
        /// Выражения для валидации против полей модели.
        /// </summary>
        [Parameter]
        public Expression<Func<TValue>>? Validate { get; set; }

        /// <summary>
        /// Минимизированный вариант отображения элемента (для подстановки в таблицах)
        /// </summary>
        [Parameter] public bool Minimize { get; set; }

        /// <summary>
        /// Указывает, отображать ли кнопку очистки
        /// </summary>
        [Parameter] public bool ShowClearButton { get; set; } = true;

        /// <summary>Same as ShowClearButton.</summary>
        [Parameter] public bool AllowClear { get => ShowClearButton; set => ShowClearButton = value; }

        /// <summary>False hides the label even when Label is set.</summary>
        [Parameter] public bool ShowLabel { get; set; } = true;

        /// <summary>Accepted for callers written for the Telerik combo; the combo always filters as the user types.</summary>
        [Parameter] public bool Filterable { get; set; } = true;

        /// <summary>Same as Validate.</summary>
        [Parameter] public Expression<Func<TValue>>? For { get => Validate; set => Validate = value; }

        /// <summary>
        /// Set by @bind-Value (and by callers that pass the bound field). Only accepted: validation messages follow
        /// Validate, because a ValidationMessage outside an EditForm would throw.
        /// </summary>
        [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }

        /// <summary>
        /// Идентификатор корневого DOM-элемента
        /// </summary>
        [Parameter]
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Выбранное значение
        /// </summary>
        [Parameter]
        public TValue? Value
        {
            get => _value;
            set
            {
                // Object.Equals handles null on either side, and only a real change notifies the
                // parent, so a parent re-sending the same value through binding does not loop.
                bool changed = !Object.Equals(_value, value);
                if (changed)
                {
                    _value = value;
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        /// <summary>
        /// Выбранное значение
        /// </summary>
        [Parameter] public EventCallback<TValue?> ValueChanged { get; set; }

        /// <summary>
        /// Указывает, доступно ли поле для редактирования
        /// </summary>
        [Parameter] public bool IsEnabled { get; set; } = true;

        /// <summary>Same as IsEnabled.</summary>
        [Parameter] public bool Enabled { get => IsEnabled; set => IsEnabled = value; }

        /// <summary>
        /// Текст заголовка
        /// </summary>
        [Parameter] public string Label { get; set; } = string.Empty;

        /// <summary>
        /// Поле элемента списка, которое будет рассматриваться в качестве значения для отображения
        /// </summary>
        [Parameter] public string TextField { get; set; } = "Label";

        /// <summary>
        /// Поле элемента списка, которое будет рассматриваться в качестве его значения.
        /// </summary>
        [Parameter] public string ValueField { get; set; } = "Value";

        /// <summary>
        ///  Указывает, нужно ли интерпретировать значение свойства TextField как markup
        /// </summary>
        [Parameter] public bool IsHtmlText { get; set; }

        /// <summary>
        /// Ширина поля
        /// </summary>
        [Parameter] public string Width { get; set; } = "100%";
        /// <summary>Width of the open list; accepted only, the list is as wide as the box.</summary>
        [Parameter] public string PopoverWidth { get; set; } = string.Empty;

        /// <summary>
        /// Размер комбо-бокса при отображении
        /// </summary>
        private string Size { get => Minimize ? "sm" : "md"; }

        /// <summary>
        /// Ссылка на объект контрола
        /// </summary>
        TelerikComboBox<TItem, TValue>? ComboBox { get; set; }
        #endregion

        /// <summary>
        /// Обновить список значений в поле
        /// </summary>
        public void Rebind()
        {
            // The flag is set before asking for a rebind, so the read that the rebind triggers
            // starts from an unfiltered request.
            _clearFilter = true;
            ComboBox?.Rebind();
        }

        void ReadItems(ComboBoxReadEventArgs args)
        {
            // The flag is reset as it is used, so later reads keep whatever filter the user types
            // next.
            if (_clearFilter)
            {
                _clearFilter = false;
                args.Request.Filters.Clear();
            }

            // With filters present, ToDataSourceResult from Telerik.DataSource applies the
            // request's filter descriptors to the items through an in-memory IQueryable and only
            // the matching data is returned; with none, the whole Items sequence is handed back as
            // it is.
            if (args.Request.Filters.Count > 0)
            {
                var result = Items.AsQueryable().ToDataSourceResult(args.Request);
                args.Data = result.Data;
            }
            else
            {
                args.Data = Items;
            }
        }

        /// <summary>
        /// Returns the text shown for an item: empty for null, the renderer's output when
        /// ItemTemplateRenderer is set, otherwise the value of the TextField property.
        /// </summary>
        string GetLabel(object context)
        {
            var result = string.Empty;
            if (context == null) return result;

            if (ItemTemplateRenderer != null)
            {
                // The cast to TItem throws if the context object is not a TItem.
                result = ItemTemplateRenderer((TItem)context);
            }
            else
            {
                var val = UtilReflection.GetPublicPropertyValue(context, TextField);
                if(val is not null)
                {
                    // Only string values are used; a non-string property, e.g. an int Label of 5,
                    // yields an empty label rather than 5.
                    if (val is string strval)
                        result = strval;
                }
            }
            return result;
        }
    }
}
