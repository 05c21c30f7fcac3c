using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Justification of an employee absence over a time range for a given voice. How the time is
    /// counted depends on ProofType.
    /// </summary>
    public class AbsenceProof2 : BaseEntity
    {
        public AbsenceProof2()
        {
        }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public long IdVoice { get; set; }
        public virtual BaseVoice2 Voice { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// The day of the proof: BeginTime carries the day as well as the start time.
        /// </summary>
        public DateTime Date => BeginTime.Date;
        public int MaxDuration { get; set; }
        public AbsenceProofType2 ProofType { get; set; }
        public long IdSourceEmployeeRequest { get; set; }
        public bool OverwritePrecedingUserRequested { get; set; }
        public bool Imported { get; set; }
        public long? IdUserCreated { get; set; }
        public DateTime? DateCreated { get; set; } = UtilDateTime.Now;
        public string ExternalReference { get; set; } = string.Empty;
        public string ParentalLeaveRef { get; set; } = string.Empty;

        /// <summary>
        /// CompleteRigid is not included here even though its name starts with Complete.
        /// </summary>
        public bool IsCompleteAbsenceProof()
        {
            return ProofType == AbsenceProofType2.Complete || ProofType == AbsenceProofType2.CompleteFlexible || ProofType == AbsenceProofType2.CompleteNoClockings;
        }

        /// <summary>
        /// Calcula el tiempo que debe ser computado a partir de la hora inicio y fin del justificado de una ausencia
        /// </summary>
        /// <param name="fullDayMinutes"></param>
        /// <returns></returns>
        public int GetMinutesJustified(int fullDayMinutes = 60 * 24)
        {
            int total = 0;

            switch (this.ProofType)
            {
                case AbsenceProofType2.Assigned:
                    // La diferencia (en minutos) entre la hora inicio y hora fin
                    total = (int)this.EndTime.Subtract(this.BeginTime).TotalMinutes;
                    break;

                case AbsenceProofType2.Complete:
                case AbsenceProofType2.CompleteFlexible:
                case AbsenceProofType2.CompleteNoClockings:
                    // El tiempo de presencia programado para el día
                    total = fullDayMinutes;
                    break;

                case AbsenceProofType2.CompleteRigid:
                    // La diferencia (en minutos) entre la hora inicio y hora fin
                    total = (int)this.EndTime.Subtract(this.BeginTime).TotalMinutes;
                    break;

                case AbsenceProofType2.PartialFlexible:
                    // La diferencia (en minutos) entre la hora inicio y hora fin
                    total = (int)this.EndTime.Subtract(this.BeginTime).TotalMinutes;
                    if (total == 0)
                    {
                        // Si la diferencia entre hora inicio y hora fin fuese cero, se utiliza el tiempo máximo del justificado
                        total = this.MaxDuration;
                    }
                    else if (this.MaxDuration > 0)
                    {
                        // En caso de tener ambos datos, se utiliza el mínimo
                        total = Math.Min(total, this.MaxDuration);
                    }

                    break;

                case AbsenceProofType2.PartialRigid:
                    // La diferencia (en minutos) entre la hora inicio y hora fin
                    total = (int)this.EndTime.Subtract(this.BeginTime).TotalMinutes;
                    if (total == 0)
                    {
                        // Si la diferencia entre hora inicio y hora fin fuese cero, se utiliza el tiempo máximo del justificado
                        total = this.MaxDuration;
                    }
                    else if (this.MaxDuration > 0)
                    {
                        // En caso de tener ambos datos, se utiliza el mínimo
                        total = Math.Min(total, this.MaxDuration);
                    }

                    break;
            }

            return total;
        }

        /// <summary>
        /// Indica si tiene los datos de início y fin
        /// </summary>
        /// <returns></returns>
        public bool HasStartEndTime()
        {
            // The interval is true only when it is at least one whole minute.
            return (int)EndTime.Subtract(BeginTime).TotalMinutes > 0;
        }

        /// <summary>
        /// Indica si el intervalo <see cref="BeginTime"/> y <see cref="EndTime"/> es mayor que cero
        /// </summary>
        /// <returns></returns>
        public bool HasBeginEndInterval()
        {
            return (int)EndTime.Subtract(BeginTime).TotalMinutes > 0;
        }

        /// <summary>
        /// Indica si este <see cref="AbsenceProof2"/> se solapa con el rango especificado
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public bool Overlaps(DateTimeRange range)
        {
            // Inclusive on both ends, so ranges that only touch at an endpoint count as
            // overlapping.
            return range.Start <= this.EndTime && range.End >= this.BeginTime;
        }

        public DateTimeRange GetRange()
        {
            return new DateTimeRange(this.BeginTime, this.EndTime);
        }

        /// <summary>
        /// Crea <see cref="AbsenceProof2"/> a nivel de fecha u hora
        /// </summary>
        /// <param name="templateModel"></param>
        /// <param name="employee"></param>
        /// <param name="dates"></param>
        /// <returns></returns>
        public static List<AbsenceProof2> CreateAbsenceProofsFromModel(AbsenceProof2 templateModel, Employee2 employee, IEnumerable<DateTime> dates)
        {
            List<AbsenceProof2> list = new List<AbsenceProof2>();

            TimeSpan timeInDay = templateModel.BeginTime.TimeOfDay;
            // The duration is kept as a TimeSpan, so a proof that crosses midnight stays correct
            // on every day.
            TimeSpan timeDuration = templateModel.EndTime.Subtract(templateModel.BeginTime);
            foreach (DateTime day in dates)
            {
                if (employee.IsCurrentlyActiveInDate(day))
                {
                    // Creation metadata, Imported and the request links are not copied from the
                    // template.
                    AbsenceProof2 proof = new AbsenceProof2()
                    {
                        BeginTime = day.Add(timeInDay),
                        EndTime = day.Add(timeInDay).Add(timeDuration),
                        IdEmployee = employee.Id,
                        IdVoice = templateModel.IdVoice,
                        MaxDuration = templateModel.MaxDuration,
                        ProofType = templateModel.ProofType,
                        ParentalLeaveRef = templateModel.ParentalLeaveRef,
                    };

                    list.Add(proof);
                }
            }

            return list;
        }
    }
}
