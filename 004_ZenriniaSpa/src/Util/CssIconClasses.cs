/*
 * Font Awesome class strings for icons, kept as constants so that markup can refer to them by
 * name. Each value is a space-separated CSS class list for a class attribute. The size modifiers
 * are appended to an icon's classes after a space, and two entries already carry an extra color
 * class.
 */
using JetBrains.Annotations;

namespace Zenrinia.Spa.Util;

[PublicAPI]
public static class CssIconClasses {
    #region Iconos sin estilo (se usan con colores por defecto del icono)

        /// <summary>
        /// Constants are inlined into every caller at compile time, so changing a value means the
        /// code that references it has to be rebuilt.
        /// </summary>
        public const string IconArrowDown = "fas fa-arrow-down";

        public const string IconArrowRight = "fas fa-arrow-right";

        public const string IconArrowUp = "fas fa-arrow-up";

        public const string IconBalanceScaleLeft = "fas fa-balance-scale-left";

        public const string IconBan = "fas fa-ban";

        public const string IconBars = "fas fa-bars";

        public const string IconBell = "fas fa-bell";

        public const string IconBolt = "fas fa-bolt";

        public const string IconCalculator = "fas fa-calculator";

        public const string IconCalendarCheck = "fas fa-calendar-check";

        public const string IconCalendarDay = "fas fa-calendar-day";

        public const string IconCalendarTimes = "fas fa-calendar-times";

        public const string IconCaretDown = "fas fa-caret-down";

        public const string IconCheckCircle = "fas fa-check-circle";

        public const string IconChevronLeft = "fas fa-chevron-left";

        public const string IconChevronRight = "fas fa-chevron-right";

        public const string IconCloudUploadAlt = "fas fa-cloud-upload-alt";

        public const string IconCog = "fas fa-cog";

        public const string IconCogs = "fas fa-cogs";

        public const string IconCommentAlt = "fas fa-comment-alt";

        public const string IconCopy = "fas fa-copy";

        /// <summary>
        /// The constant name and the icon name differ here: IconCourses renders the user-graduate
        /// icon.
        /// </summary>
        public const string IconCourses = "fas fa-user-graduate";

        public const string IconCut = "fas fa-cut";

        public const string IconDivide = "fas fa-divide";

        public const string IconDownload = "fas fa-download";

        /// <summary>
        /// The name says Excel, while the class used is file-excel.
        /// </summary>
        public const string IconExcel = "fas fa-file-excel";

        public const string IconEllipsisH = "fas fa-ellipsis-h";

        public const string IconEnvelope = "fas fa-envelope";

        public const string IconEnvelopeOpenText = "fas fa-envelope-open-text";

        /// <summary>
        /// IconErrorCircle uses exclamation-circle, while IconWarning further down uses
        /// exclamation-triangle, so the two render differently.
        /// </summary>
        public const string IconErrorCircle = "fas fa-exclamation-circle";

        public const string IconFileExport = "fas fa-file-export";

        public const string IconFileImport = "fas fa-file-import";

        public const string IconFilter = "fas fa-filter";

        /// <summary>
        /// IconHealthCheck renders the notes-medical icon.
        /// </summary>
        public const string IconHealthCheck = "fas fa-notes-medical";

        public const string IconHistory = "fas fa-history";

        public const string IconInfoCircle = "fas fa-info-circle";

        public const string IconList = "fas fa-list";

        public const string IconLock = "fas fa-lock";

        public const string IconPaste = "fas fa-paste";

        public const string IconPaperclip = "fas fa-paperclip";

        public const string IconPauseCircle = "fas fa-pause-circle";
    
        /// <summary>
        /// The verbatim prefix has no effect because the value contains no escape characters; the
        /// icon is money-check.
        /// </summary>
        public const string IconPayment = @"fas fa-money-check";

        public const string IconPrint = "fas fa-print";

        public const string IconQuestionCircle = "fas fa-question-circle";

        public const string IconSearch = "fas fa-search";

        public const string IconSitemap = "fas fa-sitemap";

        public const string IconSortNumericDownAlt = "fas fa-sort-numeric-down-alt";

        public const string IconSortAlphaDown = "fas fa-sort-alpha-down";

        public const string IconSync = "fas fa-sync";

        public const string IconTable = "fas fa-table";

        public const string IconTag = "fas fa-tag";

        public const string IconTags = "fas fa-tags";

        public const string IconClock = "fas fa-clock";

        /// <summary>
        /// As with IconPayment, the verbatim prefix changes nothing.
        /// </summary>
        public const string IconTasks = @"fas fa-tasks";

        public const string IconUndo = "fas fa-undo";

        public const string IconUnlink = "fas fa-unlink";

        public const string IconUser = "fas fa-user";

        public const string IconUsers = "fas fa-users";
        
        public const string IconUserShield = "fas fa-user-shield";

        public const string IconWarning = "fas fa-exclamation-triangle";

        public const string IconWrench = "fas fa-wrench";


    #endregion

    #region Iconos así tel cual, pero sólo se usan con aggrupadores con estilos específicos (para mostrarlos con colores específicos como rojo, verde, etc.).

        /// <summary>
        /// IconClear renders the fa-times icon.
        /// </summary>
        public const string IconClear = "fas fa-times";

        /// <summary>
        /// IconEdit uses the pen icon.
        /// </summary>
        public const string IconEdit = "fas fa-pen";

        public const string IconPlus = "fas fa-plus";

        /// <summary>
        /// The same icon as IconPlus with the as-color-success class added, so the color comes with
        /// the constant.
        /// </summary>
        public const string IconPlus_Success = "fas fa-plus as-color-success";

        public const string IconPlusSquare = "fas fa-plus-square";

        /// <summary>
        /// IconTrash uses trash-alt, not the plain trash icon.
        /// </summary>
        public const string IconTrash = "fas fa-trash-alt";
        
        /// <summary>
        /// IconTrash with the as-color-danger class added.
        /// </summary>
        public const string IconTrash_Danger = "fas fa-trash-alt as-color-danger";

    #endregion

    #region Iconos con modificadores de tamaño (para mostrarlos más grandes o más pequeños)

        /// <summary>
        /// Holds only the size modifier and no base icon class, so it is appended: IconSearch + " "
        /// + Size2 gives "fas fa-search fa-2x".
        /// </summary>
        public const string Size2 = "fa-2x";
        
        /// <summary>
        /// Triple size, appended the same way as Size2.
        /// </summary>
        public const string Size3 = "fa-3x";

    #endregion
    
}
