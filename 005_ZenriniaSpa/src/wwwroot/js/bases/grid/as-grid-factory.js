// Module "bases/grid/as-grid-factory": the script grid behind JsGridBase (004 Views/Bases/JsGrid) and
// AsGridInteropInstance. It draws its rows as an HTML table inside the host element, sorts (click a header,
// Ctrl+click for more columns), filters (filter row and simple search), groups (drag a header onto the group area),
// reorders and resizes columns, selects rows (click, Ctrl+click, Shift+click), pages when asked, and exports.
// Every change of selection raises "as_grid_selectionchanged" and every change of the visible row count raises
// "as_grid_rowcountchanged" {detail: {rowCount}} on the host element (registered for Blazor in
// Zenrinia.Spa.lib.module.js).
import { writeXlsx } from './xlsx-writer.js';

const SELECTION_CHANGED_EVENT = 'as_grid_selectionchanged';
const ROW_COUNT_CHANGED_EVENT = 'as_grid_rowcountchanged';
const PAGE_SIZE = 100;
const MIN_COLUMN_WIDTH = 30;

// Gallerio.Zenrinia.Metadata.FieldDataType, as numbers.
const FieldDataType = Object.freeze({
    Default: 0, String: 1, Int: 2, Int64: 3, Decimal: 4, Boolean: 5, Enum: 6, Date: 7, DateTime: 8,
    DateTimeOffset: 9, DateDayTime: 10, TempDate: 11, Time: 12, TimeMs: 13, Duration: 14, TimeDuration: 15,
    Minute: 16, Month: 17, Year: 18
});
// Zenrinia.Spa.Views.Bases.Grid.GridColumnAlign.
const ALIGN_CLASSES = ['as-grid--align-left', 'as-grid--align-center', 'as-grid--align-right'];

/**
 * Creates the grid for the host element.
 * @param {string} gridId
 * @param {string} hostElementId
 * @param {Array<object>} columnDefinitions GridColumnDefinition objects (camelCase)
 */
export function createGrid(gridId, hostElementId, columnDefinitions) {
    return new AsGrid(gridId, hostElementId, columnDefinitions);
}

function escapeHtml(value) {
    return String(value).replace(/[&<>"']/g, c => ({ '&': '&amp;', '<': '&lt;', '>': '&gt;', '"': '&quot;', "'": '&#39;' }[c]));
}

function pad(number, length = 2) {
    return String(number).padStart(length, '0');
}

/** Reads a .NET date/time as JSON gives it ("2024-05-01T08:30:00", "08:30:00", "2024-05-01"). */
function toDate(value) {
    if (value instanceof Date) return value;
    if (typeof value !== 'string') return null;
    if (/^\d{4}-\d{2}-\d{2}$/.test(value)) value += 'T00:00:00';
    else if (/^\d{1,2}:\d{2}(:\d{2}(\.\d+)?)?$/.test(value)) value = '2000-01-01T' + value.padStart(8, '0');
    const date = new Date(value);
    return isNaN(date.getTime()) ? null : date;
}

/** Formats a date with a .NET custom pattern (yyyy, yy, MMMM, MMM, MM, M, dd, d, HH, H, hh, h, mm, ss, tt). */
function formatDatePattern(date, pattern) {
    const tokens = {
        yyyy: () => pad(date.getFullYear(), 4), yy: () => pad(date.getFullYear() % 100),
        MMMM: () => date.toLocaleString(undefined, { month: 'long' }), MMM: () => date.toLocaleString(undefined, { month: 'short' }),
        MM: () => pad(date.getMonth() + 1), M: () => String(date.getMonth() + 1),
        dd: () => pad(date.getDate()), d: () => String(date.getDate()),
        HH: () => pad(date.getHours()), H: () => String(date.getHours()),
        hh: () => pad(date.getHours() % 12 || 12), h: () => String(date.getHours() % 12 || 12),
        mm: () => pad(date.getMinutes()), ss: () => pad(date.getSeconds()),
        tt: () => (date.getHours() < 12 ? 'AM' : 'PM')
    };
    return pattern.replace(/yyyy|yy|MMMM|MMM|MM|M|dd|d|HH|H|hh|h|mm|ss|tt|'[^']*'|\\./g, token => {
        if (token.startsWith("'")) return token.slice(1, -1);
        if (token.startsWith('\\')) return token.slice(1);
        return tokens[token]();
    });
}

function formatNumber(value, format) {
    const match = /^([NnFf])(\d*)$/.exec(format || '');
    if (!match) return value.toLocaleString();
    const digits = match[2] === '' ? 2 : parseInt(match[2], 10);
    return value.toLocaleString(undefined, {
        minimumFractionDigits: digits, maximumFractionDigits: digits, useGrouping: match[1].toUpperCase() === 'N'
    });
}

function minutesToHoursAndMinutes(minutes) {
    const sign = minutes < 0 ? '-' : '';
    const absolute = Math.abs(Math.round(minutes));
    return `${sign}${Math.floor(absolute / 60)}:${pad(absolute % 60)}`;
}

class AsGrid {
    constructor(gridId, hostElementId, columnDefinitions) {
        this.gridId = gridId;
        this.hostElementId = hostElementId;
        this.host = null;
        this.columns = (columnDefinitions || []).map(definition => ({ ...definition }));
        this.columns.sort((a, b) => (a.columnOrder ?? 0) - (b.columnOrder ?? 0));
        this.sortedFields = this.columns
            .filter(column => column.sortOrder > -1)
            .sort((a, b) => a.sortOrder - b.sortOrder)
            .map(column => ({ field: column.field, sorting: column.sortAscending === false ? 'Descending' : 'Ascending' }));
        this.groupedFields = [];
        this.showGroupArea = false;
        this.globalSettings = { singleSelection: false, disableColumnFilter: false, enablePaging: false };
        this.customSettings = { forceDefaultFormatFieldNames: [], timeFormat: null, data: null };
        this.rows = [];
        this.keyByField = new Map();
        this.selectedIds = new Set();
        this.lastClickedId = null;
        this.searchText = '';
        this.columnFilters = {};
        this.pageIndex = 0;
        this.visibleRows = [];
        this.lastRowCount = -1;
        this.listeners = [];
    }

    // -- Called from C# -------------------------------------------------------------------------------------------

    render(state, globalSettings) {
        this.host = document.getElementById(this.hostElementId);
        if (!this.host) throw new Error(`Grid "${this.gridId}": no host element "${this.hostElementId}".`);
        this.globalSettings = { ...this.globalSettings, ...(globalSettings || {}) };
        if (state) this.applyState(state);
        this.attachListeners();
        this.draw();
    }

    destroy() {
        for (const [target, type, listener] of this.listeners) target.removeEventListener(type, listener);
        this.listeners = [];
        if (this.host) this.host.innerHTML = '';
        this.host = null;
    }

    setDataSource(rows, preserveSelection) {
        this.rows = Array.isArray(rows) ? rows : [];
        this.keyByField = new Map();
        const hadSelection = this.selectedIds.size > 0;
        if (preserveSelection) {
            const ids = new Set(this.rows.map(row => this.getId(row)));
            this.selectedIds = new Set([...this.selectedIds].filter(id => ids.has(id)));
        } else {
            this.selectedIds = new Set();
        }
        this.pageIndex = 0;
        this.draw();
        if (hadSelection) this.raiseSelectionChanged();
    }

    setJsonDataSource(json) {
        this.setDataSource(json ? JSON.parse(json) : [], false);
    }

    /**
     * forceDefaultFormatFieldNames: columns shown without their column format. timeFormat and data are kept with
     * the grid: the time values reach it already converted by the C# side.
     */
    updateGridSettings(settings) {
        this.customSettings = { ...this.customSettings, ...(settings || {}) };
        this.draw();
    }

    setGroupAreaVisibile(visible) {
        this.showGroupArea = !!visible;
        // Without its area the grouping can't be seen or undone, so it goes with it.
        if (!this.showGroupArea) this.groupedFields = [];
        this.draw();
    }

    applySimpleSearch(searchText) {
        this.searchText = (searchText || '').toLowerCase();
        this.pageIndex = 0;
        this.drawBody();
    }

    exportExcel() {
        const columns = this.visibleColumns();
        const rows = [columns.map(column => column.title || column.field)];
        for (const row of this.filteredSortedRows()) {
            rows.push(columns.map(column => {
                const value = this.getValue(row, column.field);
                if (typeof value === 'number' || typeof value === 'boolean') return value;
                return this.formatValue(column, value);
            }));
        }
        this.download(new Blob([writeXlsx(rows)], {
            type: 'application/vnd.openxmlformats-officedocument.spreadsheetml.sheet'
        }), this.gridId + '.xlsx');
    }

    /** The browser's print dialog, where "Save as PDF" is the destination. */
    exportPdf() {
        this.print();
    }

    exportCsv() {
        const separator = (1.5).toLocaleString().includes(',') ? ';' : ',';
        const quote = text => /["\r\n;,]/.test(text) ? '"' + text.replace(/"/g, '""') + '"' : text;
        const columns = this.visibleColumns();
        const lines = [columns.map(column => quote(column.title || column.field)).join(separator)];
        for (const row of this.filteredSortedRows()) {
            lines.push(columns.map(column => quote(this.formatValue(column, this.getValue(row, column.field)))).join(separator));
        }
        this.download(new Blob(['\ufeff' + lines.join('\r\n')], { type: 'text/csv;charset=utf-8' }), this.gridId + '.csv');
    }

    print() {
        const columns = this.visibleColumns();
        const head = columns.map(column => `<th>${escapeHtml(column.title || column.field)}</th>`).join('');
        const body = this.filteredSortedRows().map(row => '<tr>' + columns.map(column =>
            `<td>${escapeHtml(this.formatValue(column, this.getValue(row, column.field)))}</td>`).join('') + '</tr>').join('');
        const frame = document.createElement('iframe');
        frame.style.cssText = 'position:fixed;width:0;height:0;border:0;right:0;bottom:0;';
        document.body.appendChild(frame);
        const frameDocument = frame.contentWindow.document;
        frameDocument.open();
        frameDocument.write(`<!DOCTYPE html><html><head><title>${escapeHtml(this.gridId)}</title><style>
            body{font:11px sans-serif} table{border-collapse:collapse;width:100%} th,td{border:1px solid #999;padding:2px 4px;text-align:left}
            th{background:#eee}</style></head><body><table><thead><tr>${head}</tr></thead><tbody>${body}</tbody></table></body></html>`);
        frameDocument.close();
        frame.contentWindow.focus();
        frame.contentWindow.print();
        setTimeout(() => frame.remove(), 1000);
    }

    /** Writes the grid's state and counts to the browser console. */
    runTest() {
        console.log(`Grid "${this.gridId}"`, {
            state: this.getGridState(), rows: this.rows.length, visibleRows: this.getRowCount(),
            selectedIds: this.getSelectedIds(), globalSettings: this.globalSettings, customSettings: this.customSettings
        });
    }

    updateColumnsVisibility(fieldsToHide, fieldsToShow) {
        const hide = new Set((fieldsToHide || []).map(field => field.toUpperCase()));
        const show = new Set((fieldsToShow || []).map(field => field.toUpperCase()));
        for (const column of this.columns) {
            const key = column.field.toUpperCase();
            if (hide.has(key)) column.visible = false;
            if (show.has(key)) column.visible = true;
        }
        this.draw();
    }

    getGridState() {
        return {
            orderedVisibleFields: this.visibleColumns().map(column => ({ field: column.field, width: column.width || '' })),
            sortedFields: this.sortedFields.map(sorted => ({ ...sorted })),
            groupedFields: [...this.groupedFields],
            showGroupArea: this.showGroupArea
        };
    }

    applyGridState(state) {
        if (!state) return;
        this.applyState(state);
        this.draw();
    }

    getSelectedIds() {
        return [...this.selectedIds];
    }

    setSelectedIds(ids) {
        this.selectedIds = new Set(ids || []);
        this.drawBody();
        this.raiseSelectionChanged();
    }

    /** Rows left by the filters (all pages), as last drawn. */
    getRowCount() {
        return this.visibleRows.length;
    }

    clearDataSource() {
        this.setDataSource([], false);
    }

    deleteSelectedRows() {
        if (this.selectedIds.size === 0) return;
        this.rows = this.rows.filter(row => !this.selectedIds.has(this.getId(row)));
        this.selectedIds = new Set();
        this.draw();
        this.raiseSelectionChanged();
    }

    // -- State ----------------------------------------------------------------------------------------------------

    applyState(state) {
        const ordered = state.orderedVisibleFields || [];
        if (ordered.length > 0) {
            const byField = new Map(this.columns.map(column => [column.field.toUpperCase(), column]));
            const placed = [];
            for (const settings of ordered) {
                const column = byField.get((settings.field || '').toUpperCase());
                if (!column || placed.includes(column)) continue;
                column.visible = true;
                if (settings.width) column.width = settings.width;
                placed.push(column);
            }
            if (placed.length > 0) {
                const rest = this.columns.filter(column => !placed.includes(column));
                rest.forEach(column => { column.visible = false; });
                this.columns = placed.concat(rest);
            }
        }
        this.sortedFields = (state.sortedFields || []).map(sorted => ({ field: sorted.field, sorting: sorted.sorting || 'Ascending' }));
        this.groupedFields = [...(state.groupedFields || [])];
        this.showGroupArea = !!state.showGroupArea || this.groupedFields.length > 0;
    }

    visibleColumns() {
        return this.columns.filter(column => column.visible !== false);
    }

    findColumn(field) {
        const key = (field || '').toUpperCase();
        return this.columns.find(column => column.field.toUpperCase() === key);
    }

    /** Row property for a column field: as named, with a lower-case first letter (JSON), or in any case. */
    getValue(row, field) {
        if (row == null) return undefined;
        let key = this.keyByField.get(field);
        if (key === undefined || !(key in row)) {
            const lowerFirst = field.charAt(0).toLowerCase() + field.slice(1);
            key = field in row ? field : lowerFirst in row ? lowerFirst
                : Object.keys(row).find(name => name.toLowerCase() === field.toLowerCase());
            if (key === undefined) return field.includes('.') ? field.split('.').reduce((value, part) => this.getValue(value, part), row) : undefined;
            this.keyByField.set(field, key);
        }
        return row[key];
    }

    getId(row) {
        return this.getValue(row, 'Id');
    }

    formatValue(column, value) {
        if (value === null || value === undefined) return '';
        const forceDefault = (this.customSettings.forceDefaultFormatFieldNames || [])
            .some(field => field.toUpperCase() === column.field.toUpperCase());
        const type = column.fieldDataType;
        const format = forceDefault ? null : (column.customFormat || (/^\{0:(.*)\}$/.exec(column.displayFormat || '') || [])[1]);
        if (typeof value === 'boolean') return value ? '\u2713' : '';
        if (typeof value === 'number') {
            if (type === FieldDataType.Minute || type === FieldDataType.TimeDuration) return minutesToHoursAndMinutes(value);
            if (format) return formatNumber(value, format);
            // Codes, years and ids keep their digits as they are; only decimals get the local separators.
            return type === FieldDataType.Decimal ? value.toLocaleString() : String(value);
        }
        if (typeof value === 'string') {
            const isDateType = [FieldDataType.Date, FieldDataType.TempDate, FieldDataType.DateTime, FieldDataType.DateTimeOffset,
                FieldDataType.DateDayTime, FieldDataType.Time, FieldDataType.TimeMs, FieldDataType.Duration, FieldDataType.Month].includes(type);
            const date = isDateType ? toDate(value) : null;
            if (date) {
                switch (format) {
                    case 'g': return date.toLocaleString(undefined, { dateStyle: 'short', timeStyle: 'short' });
                    case 'G': return date.toLocaleString();
                    case 't': return formatDatePattern(date, 'HH:mm');
                    case 'T': return formatDatePattern(date, 'HH:mm:ss');
                    case 'd': return date.toLocaleDateString();
                    case undefined: case null: case '':
                        if (type === FieldDataType.Month) return formatDatePattern(date, 'MM/yyyy');
                        if (type === FieldDataType.Time || type === FieldDataType.TimeMs || type === FieldDataType.Duration) return formatDatePattern(date, 'HH:mm');
                        if (type === FieldDataType.DateTime || type === FieldDataType.DateTimeOffset || type === FieldDataType.DateDayTime) {
                            return date.toLocaleString(undefined, { dateStyle: 'short', timeStyle: 'short' });
                        }
                        return date.toLocaleDateString();
                    default: return formatDatePattern(date, format);
                }
            }
        }
        if (typeof value === 'object') return Array.isArray(value) ? value.join(', ') : JSON.stringify(value);
        return String(value);
    }

    /** Value used to sort: decoded through sortDecodeValues when the column has them. */
    sortValue(column, row) {
        const value = this.getValue(row, column ? column.field : '');
        const decode = column && column.sortDecodeValues;
        if (decode && value !== null && value !== undefined && Object.prototype.hasOwnProperty.call(decode, String(value))) {
            return decode[String(value)];
        }
        return value;
    }

    static compare(a, b) {
        if (a === b) return 0;
        if (a === null || a === undefined || a === '') return -1;
        if (b === null || b === undefined || b === '') return 1;
        if (typeof a === 'number' && typeof b === 'number') return a - b;
        if (typeof a === 'boolean' && typeof b === 'boolean') return a ? 1 : -1;
        return String(a).localeCompare(String(b), undefined, { numeric: true, sensitivity: 'base' });
    }

    filteredSortedRows() {
        const columns = this.visibleColumns();
        const filters = Object.entries(this.columnFilters)
            .filter(([, text]) => text)
            .map(([field, text]) => [this.findColumn(field), text.toLowerCase()])
            .filter(([column]) => column);
        let rows = this.rows.filter(row => {
            for (const [column, text] of filters) {
                if (!this.formatValue(column, this.getValue(row, column.field)).toLowerCase().includes(text)) return false;
            }
            if (!this.searchText) return true;
            return columns.some(column => this.formatValue(column, this.getValue(row, column.field)).toLowerCase().includes(this.searchText));
        });
        const order = this.groupedFields.map(field => ({ field, sorting: 'Ascending' }))
            .concat(this.sortedFields.filter(sorted => !this.groupedFields.includes(sorted.field)));
        if (order.length > 0) {
            const keys = order.map(sorted => [this.findColumn(sorted.field) || { field: sorted.field }, sorted.sorting === 'Descending' ? -1 : 1]);
            rows = rows.map((row, index) => ({ row, index })).sort((x, y) => {
                for (const [column, direction] of keys) {
                    const result = AsGrid.compare(this.sortValue(column, x.row), this.sortValue(column, y.row));
                    if (result !== 0) return result * direction;
                }
                return x.index - y.index;
            }).map(entry => entry.row);
        }
        return rows;
    }

    // -- Drawing --------------------------------------------------------------------------------------------------

    draw() {
        if (!this.host) return;
        const columns = this.visibleColumns();
        const groupIndent = this.groupedFields.length;
        const indentCells = count => '<th class="as-grid__group-indent"></th>'.repeat(count);
        const colgroup = '<col class="as-grid__group-indent">'.repeat(groupIndent)
            + columns.map(column => `<col style="${column.width ? 'width:' + escapeHtml(column.width) : ''}">`).join('');
        const headers = columns.map(column => {
            const sortIndex = this.sortedFields.findIndex(sorted => sorted.field.toUpperCase() === column.field.toUpperCase());
            let sortMark = '';
            if (sortIndex > -1) {
                sortMark = `<span class="as-grid__sort-mark">${this.sortedFields[sortIndex].sorting === 'Descending' ? '\u25bc' : '\u25b2'}`
                    + `${this.sortedFields.length > 1 ? sortIndex + 1 : ''}</span>`;
            }
            const align = ALIGN_CLASSES[column.columnAlign] || '';
            return `<th class="as-grid__header-cell ${align}" data-field="${escapeHtml(column.field)}" draggable="true" `
                + `title="${escapeHtml(column.title || column.field)}"><span class="as-grid__header-title">${escapeHtml(column.title || column.field)}</span>`
                + `${sortMark}<span class="as-grid__resize-handle"></span></th>`;
        }).join('');
        let filterRow = '';
        if (!this.globalSettings.disableColumnFilter) {
            filterRow = `<tr class="as-grid__filter-row">${indentCells(groupIndent)}` + columns.map(column => column.canFilter === false
                ? '<th></th>'
                : `<th><input class="as-grid__filter-input" type="text" data-field="${escapeHtml(column.field)}" `
                  + `value="${escapeHtml(this.columnFilters[column.field] || '')}"></th>`).join('') + '</tr>';
        }
        let groupArea = '';
        if (this.showGroupArea) {
            const chips = this.groupedFields.map(field => {
                const column = this.findColumn(field);
                return `<span class="as-grid__group-chip" data-field="${escapeHtml(field)}">${escapeHtml(column ? column.title || field : field)}`
                    + `<button type="button" class="as-grid__group-remove" data-field="${escapeHtml(field)}" title="\u2715">\u2715</button></span>`;
            }).join('');
            groupArea = `<div class="as-grid__group-area">${chips || '<span class="as-grid__group-hint">Drag a column header here to group by that column</span>'}</div>`;
        }
        this.host.innerHTML = `<div class="as-grid${this.globalSettings.singleSelection ? ' as-grid--single-selection' : ''}">${groupArea}`
            + `<div class="as-grid__scroll"><table class="as-grid__table"><colgroup>${colgroup}</colgroup>`
            + `<thead><tr>${indentCells(groupIndent)}${headers}</tr>${filterRow}</thead><tbody></tbody></table></div>`
            + '<div class="as-grid__pager"></div></div>';
        this.drawBody();
    }

    drawBody() {
        if (!this.host) return;
        const tbody = this.host.querySelector('tbody');
        if (!tbody) return;
        const columns = this.visibleColumns();
        const groupIndent = this.groupedFields.length;
        const rows = this.filteredSortedRows();
        this.visibleRows = rows;

        let pageRows = rows;
        const pager = this.host.querySelector('.as-grid__pager');
        if (this.globalSettings.enablePaging) {
            const pageCount = Math.max(1, Math.ceil(rows.length / PAGE_SIZE));
            this.pageIndex = Math.min(this.pageIndex, pageCount - 1);
            pageRows = rows.slice(this.pageIndex * PAGE_SIZE, (this.pageIndex + 1) * PAGE_SIZE);
            pager.innerHTML = `<button type="button" class="as-grid__page-button" data-page="${this.pageIndex - 1}"${this.pageIndex === 0 ? ' disabled' : ''}>\u25c0</button>`
                + `<span class="as-grid__page-info">${this.pageIndex + 1} / ${pageCount}</span>`
                + `<button type="button" class="as-grid__page-button" data-page="${this.pageIndex + 1}"${this.pageIndex >= pageCount - 1 ? ' disabled' : ''}>\u25b6</button>`;
        } else if (pager) {
            pager.innerHTML = '';
        }

        // Group headers: one row where the value of a grouped field changes, with the number of rows it holds.
        const groupColumns = this.groupedFields.map(field => this.findColumn(field) || { field, title: field });
        const groupPath = row => groupColumns.map(column => this.formatValue(column, this.getValue(row, column.field)));
        const groupCounts = new Map();
        for (const row of rows) {
            const path = groupPath(row);
            for (let level = 1; level <= path.length; level++) {
                const key = JSON.stringify(path.slice(0, level));
                groupCounts.set(key, (groupCounts.get(key) || 0) + 1);
            }
        }
        const html = [];
        let previousPath = [];
        for (const row of pageRows) {
            const path = groupPath(row);
            const firstChange = path.findIndex((value, level) => value !== previousPath[level]);
            for (let level = firstChange; firstChange > -1 && level < path.length; level++) {
                const column = groupColumns[level];
                html.push(`<tr class="as-grid__group-row">${'<td class="as-grid__group-indent"></td>'.repeat(level)}`
                    + `<td colspan="${columns.length + groupIndent - level}">${escapeHtml(column.title || column.field)}: `
                    + `<strong>${escapeHtml(path[level])}</strong> (${groupCounts.get(JSON.stringify(path.slice(0, level + 1)))})</td></tr>`);
            }
            previousPath = path;
            const id = this.getId(row);
            const selected = this.selectedIds.has(id);
            html.push(`<tr class="as-grid__row${selected ? ' as-grid__row--selected' : ''}" data-id="${escapeHtml(id ?? '')}">`
                + '<td class="as-grid__group-indent"></td>'.repeat(groupIndent)
                + columns.map(column => `<td class="${ALIGN_CLASSES[column.columnAlign] || ''}">`
                    + `${escapeHtml(this.formatValue(column, this.getValue(row, column.field)))}</td>`).join('') + '</tr>');
        }
        if (pageRows.length === 0) {
            html.push(`<tr class="as-grid__no-rows"><td colspan="${columns.length + groupIndent}">\u00a0</td></tr>`);
        }
        tbody.innerHTML = html.join('');

        if (rows.length !== this.lastRowCount) {
            this.lastRowCount = rows.length;
            this.raise(ROW_COUNT_CHANGED_EVENT, { rowCount: rows.length });
        }
    }

    raiseSelectionChanged() {
        this.raise(SELECTION_CHANGED_EVENT, { selectedIds: this.getSelectedIds() });
    }

    /** Raised after the current call has returned, so C# that changed the grid is not re-entered. */
    raise(type, detail) {
        const host = this.host;
        if (host) queueMicrotask(() => host.dispatchEvent(new CustomEvent(type, { bubbles: true, detail })));
    }

    // -- User input -----------------------------------------------------------------------------------------------

    listen(target, type, listener) {
        target.addEventListener(type, listener);
        this.listeners.push([target, type, listener]);
    }

    attachListeners() {
        if (this.listeners.length > 0) return;
        this.listen(this.host, 'click', event => this.onClick(event));
        this.listen(this.host, 'input', event => {
            if (!event.target.classList.contains('as-grid__filter-input')) return;
            this.columnFilters[event.target.dataset.field] = event.target.value;
            this.pageIndex = 0;
            this.drawBody();
        });
        this.listen(this.host, 'dragstart', event => {
            const header = event.target.closest && event.target.closest('.as-grid__header-cell');
            if (!header) return;
            event.dataTransfer.setData('text/x-as-grid-field', header.dataset.field);
            event.dataTransfer.effectAllowed = 'move';
        });
        this.listen(this.host, 'dragover', event => {
            if (event.target.closest && event.target.closest('.as-grid__group-area, .as-grid__header-cell')) event.preventDefault();
        });
        this.listen(this.host, 'drop', event => this.onDrop(event));
        this.listen(this.host, 'mousedown', event => this.onResizeStart(event));
    }

    onClick(event) {
        const target = event.target;
        const removeGroup = target.closest('.as-grid__group-remove');
        if (removeGroup) {
            this.groupedFields = this.groupedFields.filter(field => field !== removeGroup.dataset.field);
            this.draw();
            return;
        }
        const pageButton = target.closest('.as-grid__page-button');
        if (pageButton) {
            this.pageIndex = parseInt(pageButton.dataset.page, 10);
            this.drawBody();
            return;
        }
        const header = target.closest('.as-grid__header-cell');
        if (header && !target.classList.contains('as-grid__resize-handle')) {
            this.toggleSort(header.dataset.field, event.ctrlKey || event.metaKey);
            return;
        }
        const rowElement = target.closest('.as-grid__row');
        if (rowElement) this.onRowClick(rowElement, event);
    }

    toggleSort(field, addToSort) {
        const column = this.findColumn(field);
        if (!column || column.canSort === false) return;
        const existing = this.sortedFields.find(sorted => sorted.field.toUpperCase() === field.toUpperCase());
        const next = !existing ? 'Ascending' : existing.sorting === 'Ascending' ? 'Descending' : null;
        if (addToSort) {
            this.sortedFields = this.sortedFields.filter(sorted => sorted !== existing);
            if (next) this.sortedFields.push({ field: column.field, sorting: next });
        } else {
            this.sortedFields = next ? [{ field: column.field, sorting: next }] : [];
        }
        this.draw();
    }

    onRowClick(rowElement, event) {
        const clickedId = this.visibleRows.map(row => this.getId(row)).find(id => String(id) === rowElement.dataset.id);
        if (clickedId === undefined) return;
        if (this.globalSettings.singleSelection) {
            this.selectedIds = new Set([clickedId]);
        } else if (event.shiftKey && this.lastClickedId !== null) {
            const ids = this.visibleRows.map(row => this.getId(row));
            const from = ids.indexOf(this.lastClickedId);
            const to = ids.indexOf(clickedId);
            if (from > -1 && to > -1) {
                this.selectedIds = new Set(ids.slice(Math.min(from, to), Math.max(from, to) + 1));
            }
        } else if (event.ctrlKey || event.metaKey) {
            if (this.selectedIds.has(clickedId)) this.selectedIds.delete(clickedId);
            else this.selectedIds.add(clickedId);
        } else {
            this.selectedIds = new Set([clickedId]);
        }
        if (!event.shiftKey) this.lastClickedId = clickedId;
        this.drawBody();
        this.raiseSelectionChanged();
    }

    onDrop(event) {
        const field = event.dataTransfer.getData('text/x-as-grid-field');
        if (!field) return;
        event.preventDefault();
        const column = this.findColumn(field);
        if (!column) return;
        if (event.target.closest('.as-grid__group-area')) {
            if (column.canGroup !== false && !this.groupedFields.includes(column.field)) this.groupedFields.push(column.field);
        } else {
            const targetHeader = event.target.closest('.as-grid__header-cell');
            const targetColumn = targetHeader && this.findColumn(targetHeader.dataset.field);
            if (!targetColumn || targetColumn === column) return;
            this.columns.splice(this.columns.indexOf(column), 1);
            this.columns.splice(this.columns.indexOf(targetColumn), 0, column);
        }
        this.draw();
    }

    onResizeStart(event) {
        if (!event.target.classList.contains('as-grid__resize-handle')) return;
        event.preventDefault();
        const header = event.target.closest('.as-grid__header-cell');
        const column = this.findColumn(header.dataset.field);
        const columnIndex = this.visibleColumns().indexOf(column) + this.groupedFields.length;
        const col = this.host.querySelectorAll('col')[columnIndex];
        const startX = event.clientX;
        const startWidth = header.getBoundingClientRect().width;
        const onMove = moveEvent => {
            column.width = Math.max(MIN_COLUMN_WIDTH, Math.round(startWidth + moveEvent.clientX - startX)) + 'px';
            if (col) col.style.width = column.width;
        };
        const onUp = () => {
            document.removeEventListener('mousemove', onMove);
            document.removeEventListener('mouseup', onUp);
        };
        document.addEventListener('mousemove', onMove);
        document.addEventListener('mouseup', onUp);
    }

    download(blob, fileName) {
        const url = URL.createObjectURL(blob);
        const anchor = document.createElement('a');
        anchor.href = url;
        anchor.download = fileName;
        document.body.appendChild(anchor);
        anchor.click();
        anchor.remove();
        setTimeout(() => URL.revokeObjectURL(url), 1000);
    }
}
