/*
 * Describes one background task: who owns it, its type and integer subtype, its state, timing,
 * input parameters, output file and size, flags that protect it from deletion, export format and
 * priority. The constructor replaces null defaults with empty strings, sets Type to ReportCreation
 * and sets both timestamps to UtilDateTime.ZeroDateTime. State is left at its enum default.
 * SubType is one integer read or written through typed helpers for reports, planning, exports and
 * computations. Which helper to use depends on Type. BuildFriendlyName derives a download name
 * from FriendlyFileName or from Description, Id and OutputFile's extension.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.IO;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Encapsula la información de una tarea de km0.
    /// Notas: OutputFile incluye el RELATIVE PATH!
    /// 
    /// IMPORTANTE !!! Si se cambian valores de TaskType o ReportType se deberán 
    /// actualizar todas las aplicaciones que generan tareas y que deben contemplar 
    /// esos estados. Valores multiutilizados son los recogidos en las enumeraciones:
    /// - ReportController - UtilKm0Commands(aplicación KM0.Web)
    /// - TaskType
    /// - ReportType
    /// </summary>
    public class Task2 : BaseEntity
    {
        /// <summary>
        /// Inicializa una instancia de la clase <see cref="Task2"/> .
        /// </summary>
        public Task2()
        {
            // Strings start empty so that later string work, such as the Description replacements
            // in BuildFriendlyName, does not hit null on a new instance.
            Description = string.Empty;
            Type = TaskType2.ReportCreation;
            Error = string.Empty;
            InputParams = string.Empty;
            OutputFile = string.Empty;
            FriendlyFileName = string.Empty;

            // Zero dates, not null, mark timestamps that have not been set yet. StartTime and
            // EndTime are nullable instead and stay null.
            CreationTime = UtilDateTime.ZeroDateTime;
            LastUpdate = UtilDateTime.ZeroDateTime;
        }

        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Id del usuario que ha creado la tarea.
        /// </summary>
        public long IdOwnerUser { get; set; }
        /// <summary>
        /// Navigation for IdOwnerUser, the user who created the task.
        /// </summary>
        public virtual User2 OwnerUser { get; set; }

        /// <summary>
        /// Texto descriptivo.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Tipo de tarea.
        /// </summary>
        public TaskType2 Type { get; set; }

        /// <summary>
        /// Subtipo de tarea (se define en TaskType). 0 si no es necesario un subtipo (valor por defecto).
        /// </summary>
        public int SubType { get; set; }

        /// <summary>
        /// Estado.
        /// </summary>
        public TaskState2 State { get; set; }

        /// <summary>
        /// Gets or sets the creation time.
        /// </summary>
        /// <value>
        /// The creation time.
        /// </value>
        public DateTime CreationTime { get; set; }

        /// <summary>
        /// Última modificación en base de datos.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Descripción del error acontecido.
        /// Used only when TaskEstado.Error.
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Parámetros de entrada.
        /// Si no son necesarios será una cadena vacía.
        /// </summary>
        public string InputParams { get; set; }

        /// <summary>
        /// Ruta completa del archivo de salida (en el servidor).
        /// Used only when TaskEstado.Done.
        /// </summary>
        public string OutputFile { get; set; }

        /// <summary>
        /// Nombre del archivo del informe.
        /// s. extensión), si se deja a null se calcula en el momento de ejecución.
        /// </summary>
        public string FriendlyFileName { get; set; }

        /// <summary>
        /// Tamaño salida, en bytes (si resultado un archivo)
        /// </summary>
        public long OutputSize { get; set; }

        /// <summary>
        /// To indicate if the task has been archived, to prevent task detail deletion.
        /// </summary>
        public bool Archived { get; set; }

        /// <summary>
        /// Define whether this task is for the system
        /// This prevents deletion of important tasks
        /// </summary>
        public bool IsSystemTask { get; set; }

        /// <summary>
        /// To indicate the export format of the task.
        /// </summary>
        public TaskExportFormat ExportFormat { get; set; }

        /// <summary>
        /// Si la tarea ha empezado a ejecutarse, para evaluar que no se haya parado asincronamente de forma errónea o al azar, se indicará fecha y hora de inicio de la misma
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Si la tarea ha acabado su ejecución, se indicará fecha y hora de finalización de la misma
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Indica la prioridad de la tarea.
        /// true para indicar una tarea de prioridad alta o false para una tarea de prioridad baja.
        /// </summary>
        /// <remarks>
        /// sólo se tiene en cuenta por el worker que recupere las tareas pendientes según su perfil de prioridad del grupo de tareas (TasksGroup)
        /// </remarks>
        public bool Priority { get; set; }

        /// <summary>
        /// Sets the sub type as report.
        /// </summary>
        /// <param name="reportType">Type of the report.</param>
        public void SetSubTypeAsReport(ReportType reportType)
        {
            // Stores the enum's numeric value. Any later Get helper simply casts that number back.
            SubType = (int)reportType;
        }

        /// <summary>
        /// Sets the sub type as planning.
        /// </summary>
        /// <param name="planningTaskType">Type of the planning task.</param>
        public void SetSubTypeAsPlanning(PlanningTaskType planningTaskType)
        {
            SubType = (int)planningTaskType;
        }

        /// <summary>
        /// Gets the sub type as report.
        /// </summary>
        public ReportType GetSubTypeAsReport()
        {
            // A plain cast with no check. Reading a SubType stored as a planning or export value
            // returns the report member with the same number, or an unnamed value.
            return (ReportType)SubType;
        }

        public void SetSubTypeAsExport(ExportType exportType)
        {
            // Shares the SubType field with the report, planning and computation setters. The last
            // setter called wins.
            SubType = (int)exportType;
        }

        public ExportType GetSubTypeAsExport()
        {
            return (ExportType)SubType;
        }

        /// <summary>
        /// Gets the sub type as planning task.
        /// </summary>
        public PlanningTaskType GetSubTypeAsPlanningTask()
        {
            // A plain cast of SubType. It is meaningful only when SubType was written with
            // SetSubTypeAsPlanning.
            return (PlanningTaskType)SubType;
        }

        public void SetSubTypeAsComputation(ComputationType computationType)
        {
            SubType = (int)computationType;
        }

        public ComputationType GetSubTypeAsComputation()
        {
            // A plain cast of SubType, like the other getters, with no check against Type.
            return (ComputationType)SubType;
        }

        /// <summary>
        /// Obtiene el nombre basado en la descripción de la tarea.
        /// </summary>
        public string BuildFriendlyName()
        {
            // An explicit FriendlyFileName that is not whitespace always wins and is returned
            // untouched.
            if (!String.IsNullOrWhiteSpace(FriendlyFileName))
            {
                return FriendlyFileName; 
            }

            try
            {
                // Spaces and slashes become hyphens before UtilFile.StripInvalidFileNameChars
                // removes any other characters not allowed in a file name.
                var fixedName = UtilFile.StripInvalidFileNameChars(Description.Replace(' ', '-').Replace('/', '-'), false);
                // Adds the id and OutputFile's extension. For example, "Sales by area/zone" with
                // Id 42 and OutputFile ending ".pdf" gives "Sales-by-area-zone_[42].pdf". An
                // OutputFile with no extension adds nothing after "]".
                return fixedName + "_[" + Id + "]" + Path.GetExtension(OutputFile);
            }
            catch
            {
                // If building the name throws, for example when Description has been set to null,
                // the output path itself is returned.
                return OutputFile;
            }
        }

        /// <summary>
        /// Gets a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Prints the numeric task type, the quoted description and the state name, e.g. "3 -
            // 'Export' (Done)".
            return $"{(int)Type } - '{Description}' ({State})";
        }
    }
}
