using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Attendance pay cause with computing, export and request-usage settings.
    /// </summary>
    public class BaseVoice2 : BaseEntity
    {
        public BaseVoice2()
        {
            Code = string.Empty;
            Description = string.Empty;
            ComputeForTotal = true;
            ShowInSummaries = true;
            VoiceType = BaseVoiceType2.Presence;
            ComputingType = VoiceUnitType2.AsHours;
            ExportUnitType = VoiceExportUnitType2.AsHours;
            ExportPayCode1 = string.Empty;
            ExportPayCode2 = string.Empty;
            ExportCommandCodes = string.Empty;
        }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public long IdVoiceForOvertimeCompensation { get; set; }
        public long IdVoiceForOvertimeNotAuthorized { get; set; }
        public bool ComputeForTotal { get; set; }
        public bool ShowInSummaries { get; set; }
        public int CompensationPriority { get; set; }
        public int ReclassificationPriority { get; set; }
        public BaseVoiceType2 VoiceType { get; set; }
        public VoiceUnitType2 ComputingType { get; set; }
        public VoiceExportUnitType2 ExportUnitType { get; set; }
        public string ExportPayCode1 { get; set; }
        public string ExportPayCode2 { get; set; }
        public int ExportRecord1 { get; set; }
        public int ExportRecord2 { get; set; }
        public int ExportGroup1 { get; set; }
        public int ExportGroup2 { get; set; }
        public string ExportCommandCodes { get; set; }
        public bool SaveEvenIfZero { get; set; }
        public bool PrintOnAttendancesReport { get; set; }
        public bool UseForAbsenceRequests { get; set; }
        public bool UseForFreeRequests { get; set; }
        public bool UseForOvertimeRequests { get; set; }
        public decimal ExportValue { get; set; }
        public decimal RateValue { get; set; }
        public bool ForInternalUse { get; set; }
        public string ExternalReference { get; set; }
        public bool CountAsPlannedWorkingTime { get; set; }
        
        /// <summary>
        /// Si es TRUE prevalece justificación de ausencia sobre la compensación de horas extra
        /// Si es FALSE prevalece la compensación de horas extra sobre justificación de ausencia. Asigna incidencia de TE no justificada en el caso de que la colonna compensación sea de la tabla de te no justificadas
        /// </summary>
        public bool PriorityOverCompensation { get; set; }

        /// <summary>
        /// Identficador del computo de ausencias para controlar las solicitudes de ausencia 
        /// Para aplicar el límite de solicitudes hay que mirar si la causa tiene asginado algún computo de ausencias.
        /// </summary>
        public long? IdTotalizerDefinitionToLimitAbsenceRequests { get; set; }
        public virtual TotalizerDefinition2 TotalizerDefinitionToLimitAbsenceRequests { get; set; }

        /// <summary>
        /// Columna de prioridad para evaluar las reglas de máximo y mínimo consumo de períodos de justificación de ausencia. Cuando menor sea el valor mas prioritario será el período en la asignación del consumo.
        /// </summary>
        public int JustificationPriority { get; set; }

        /// <summary>
        /// Indica que se trata de una causa de tipo baja parental
        /// </summary>
        public bool ForParentalLeave { get; set; }

        /// <summary>
        /// Sort rank: Presence, Overtime, Absence, Other, then any other type.
        /// </summary>
        public int GetVoiceTypeOrder()
        {
            switch (this.VoiceType)
            {
                case BaseVoiceType2.Presence: return 0; break;
                case BaseVoiceType2.Overtime: return 1; break;
                case BaseVoiceType2.Absence: return 2; break;
                case BaseVoiceType2.Other: return 3; break;
                default: return 4; break;
            }
        }

        /// <summary>
        /// Only presence and overtime count as attendance.
        /// </summary>
        public bool IsAttendanceVoice()
        {
            return this.VoiceType == BaseVoiceType2.Overtime || this.VoiceType == BaseVoiceType2.Presence;
        }

        public string GetCodeAndDescription()
        {
            return "[" + this.Code + "] - " + this.Description;
        }
        
        public override string GetEntityDescription()
        {
            return Description;
        }
        
        public override string ToString()
        {
            return string.Format("{0} - {1}", this.Code, this.Description);
        }
        
        public string FormatValue(decimal value)
        {
            return FormatValue(ComputingType, value);
        }

        /// <summary>
        /// Hours values are minutes truncated to an int before formatting. Days are truncated, not
        /// rounded. An unknown unit gives an empty string.
        /// </summary>
        public static string FormatValue(VoiceUnitType2 computingType, decimal value)
        {
            string s;

            switch (computingType)
            {
                case VoiceUnitType2.AsHours:
                    s = UtilFormat.TimeFull(TimeSpan.FromMinutes((int)value));
                    break;
                case VoiceUnitType2.Numeric:
                    s = string.Format("{0:0.00}", value);
                    break;
                case VoiceUnitType2.AsDays:
                    s = string.Format("{0:0}", (int)value);
                    break;
                default:
                    s = string.Empty;
                    break;
            }

            return s;
        }
    }
}
