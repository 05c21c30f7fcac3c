/*
 * Code-behind for one dashboard cell showing an employee's shift on a date, reading PlanningData
 * and the base voices through the cascaded dashboard data. The cell binds to a ShiftBindableData
 * built once from the first planned shift, or from the empty date. Each time edit rebases the
 * picked time onto the cell's date and then runs UpdateShiftAfterEdit. That method decides whether
 * to update the shift in place, add one, remove one, or swap the shift with a matching one from
 * the anomalous pool. The label and tooltip text are derived on request from external shifts, the
 * bound shift and absence proofs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts
{
    public partial class ShiftCell
    {
        [CascadingParameter] private PlanningDashboardCascadeData CascadeData { get; set; } = new();
        [Parameter] public long IdEmployee { get; set; }
        [Parameter] public DateTime Date { get; set; }
        [Parameter] public bool IsSelected { get; set; } = false;

        private ShiftBindableData? _shiftBindableData;
        
        public ShiftBindableData MainShift => GetShiftForBinding();
        
        /// <summary>
        /// Editing is allowed only for a selected cell with at most one counted shift and no
        /// external shift.
        /// </summary>
        private bool IsEditable => IsSelected && !HasMultipleShifts && !GetEmployeeDayShifts().ExternalShifts.Any();

        /// <summary>
        /// External shifts count in full, but planned shifts count only when their Id is positive;
        /// for example, one external shift plus one planned shift with a positive Id gives 2.
        /// </summary>
        private bool HasMultipleShifts => GetEmployeeDayShifts().ExternalShifts.Length + GetEmployeeDayShifts().PlannedShifts.Count(o => o.Id > 0) > 1;

        private record ShiftCellInfo(string Label, string AbsenceProofsDescription, string CssClass);
        
        /// <summary>
        /// Only the time of day is kept, so a picker value of 08:30 on any day becomes 08:30 on the
        /// cell's Date.
        /// </summary>
        private void HandleFromDateTimeChanged(DateTime newDateTime)
        {
            MainShift.FromDateTime = Date.Add(newDateTime.TimeOfDay);

            UpdateShiftAfterEdit();
        }

        private void HandleToDateTimeChanged(DateTime newDateTime)
        {
            MainShift.ToDateTime = Date.Add(newDateTime.TimeOfDay);

            UpdateShiftAfterEdit();
        }

        private void HandleOnCellContextMenu(MouseEventArgs args)
        {
            // The bound source shift is preferred, so the first external shift is passed only when
            // the cell has no bound shift.
            var externalShift = MainShift.SourcePlannedShift ?? GetEmployeeDayShifts().ExternalShifts.FirstOrDefault();
            
            CascadeData.CellContextMenuRequested?.Invoke(args, new CellContextMenuRequestedArgs(IdEmployee, Date, externalShift));
        }

        /// <summary>
        /// Built on first access and then cached for the component's life, so later changes to
        /// PlanningData don't rebind the cell unless the edit paths reassign SourcePlannedShift.
        /// </summary>
        private ShiftBindableData GetShiftForBinding()
        {
            if (_shiftBindableData is null)
            {
                var shift = GetEmployeeDayShifts().PlannedShifts.FirstOrDefault();

                if (shift != null)
                {
                    _shiftBindableData = new ShiftBindableData(shift);
                }
                else
                {
                    _shiftBindableData = new ShiftBindableData(Date);
                }

            }

            return _shiftBindableData;
        }
        
        /// <summary>
        /// Each call builds a fresh EmployeeDayShifts from PlanningData, so the results reflect the
        /// current state, and the day entry is created if it is missing.
        /// </summary>
        private EmployeeDayShifts GetEmployeeDayShifts()
        {
            return CascadeData.PlanningData.GetEmployeeDayShifts(IdEmployee, Date);
        }

        private void UpdateShiftAfterEdit()
        {
            // A constrained shift is not edited in place: if changed, it is moved to the anomalous
            // pool, then an unassigned shift with the same times is claimed, or a new one is
            // added. For example, editing a constrained 08:00-16:00 to 09:00-16:00 pools it and
            // adds a new 09:00-16:00 shift.
            if (MainShift.SourcePlannedShift?.Constrained ?? false)
            {
                if (MainShift.IsChanged)
                {
                    CascadeData.PlanningData.DisassociateShift(MainShift.SourcePlannedShift);

                    MainShift.SourcePlannedShift = null;

                    if (!MainShift.IsEmpty)
                    {
                        MainShift.SourcePlannedShift = CascadeData.PlanningData.AssociateShift(IdEmployee, MainShift.FromDateTime, MainShift.ToDateTime) ?? 
                                                       CascadeData.PlanningData.AddShift(IdEmployee, MainShift.FromDateTime, MainShift.ToDateTime);
                    }
                }
            }
            else
            {
                // Emptying an unconstrained shift removes it and clears the source reference.
                if (MainShift.IsEmpty && MainShift.SourcePlannedShift != null)
                {
                    CascadeData.PlanningData.RemoveShift(MainShift.SourcePlannedShift);

                    MainShift.SourcePlannedShift = null;
                }
                else
                {
                    // Continuing that example, setting the new unconstrained shift back to
                    // 08:00-16:00 finds the pooled original here, removes the new shift and
                    // rebinds to the original.
                    var associatedShift = CascadeData.PlanningData.AssociateShift(IdEmployee, MainShift.FromDateTime, MainShift.ToDateTime);

                    if (associatedShift != null)
                    {
                        // SourcePlannedShift is null here when the cell had no shift yet or was emptied.
                        if (MainShift.SourcePlannedShift != null)
                        {
                            CascadeData.PlanningData.RemoveShift(MainShift.SourcePlannedShift);
                        }
                        
                        MainShift.SourcePlannedShift = associatedShift;
                    }
                    else if(MainShift.SourcePlannedShift == null)
                    {
                        MainShift.SourcePlannedShift = CascadeData.PlanningData.AddShift(IdEmployee, MainShift.FromDateTime, MainShift.ToDateTime);
                    }
                    else
                    {
                        // This is reached only for an unconstrained, non-empty source with no
                        // matching pooled shift, so the guards in UpdateSourcePlannedShift do not
                        // throw.
                        MainShift.UpdateSourcePlannedShift();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the label, CSS class and absence-proof tooltip for the cell.
        /// </summary>
        private ShiftCellInfo GetShiftCellInfo()
        {
            var externalShift = GetEmployeeDayShifts().ExternalShifts.FirstOrDefault();
            // Each absence-proof sentence goes on its own line, joined with CRLF.
            var absenceProofDescription = string.Join("\r\n", GetEmployeDayAbsenceProofsDescription());
            
            var label = string.Empty;
            string? cssClass = null;
            var shift = MainShift.SourcePlannedShift;

            // A shift whose start and end are both at midnight is shown as no shift.
            if (shift?.FromDateTime.TimeOfDay == TimeSpan.Zero && shift?.ToDateTime.TimeOfDay == TimeSpan.Zero)
            {
                shift = null;
            }
            
            // An external shift takes precedence over the planned one and is shown in parentheses
            // with its own CSS class; otherwise cssClass stays null.
            if (externalShift is not null)
            {
                label = $"({FormatShiftTime(externalShift)})";
                cssClass = "planning-dashboard__external-shift-cell";
            }
            else if (shift is not null)
            {
                label = FormatShiftTime(shift);
            }

            return new ShiftCellInfo(label, absenceProofDescription, cssClass);
        }

        private static string FormatShiftTime(PlannedShift2 plannedShift)
        {
            // Start and end are shown as 24-hour HH:mm, for example 08:00-16:30.
            return $"{plannedShift.FromDateTime:HH:mm}-{plannedShift.ToDateTime:HH:mm}";
        }

        private string GetBaseVoiceDescription(long idBaseVoice)
        {
            // The first entry whose key matches wins; an unknown id yields an empty string.
            var descriptionMap = CascadeData.BaseVoices.Where(o => o.Key == idBaseVoice)
                .Select(o => o.Value)
                .FirstOrDefault();

            return descriptionMap?.Description ?? string.Empty;
        }

        /// <summary>
        /// Turns the day's absence proofs into sentences, one per proof.
        /// </summary>
        private string[] GetEmployeDayAbsenceProofsDescription()
        {
            var value = new List<string>();
            
            if (GetEmployeeDayShifts().AbsenceProofs.Length == 0)
            {
                return Array.Empty<string>();
            }
            
            foreach (var absenceProof in GetEmployeeDayShifts().AbsenceProofs)
            {
                string? absenceProofDescription = null;
                
                // A complete proof is given the complete-absence text and, when present, the
                // quoted voice description; an interval proof also gets its begin and end times.
                // Any other proof adds no sentence.
                if (absenceProof.IsCompleteAbsenceProof())
                {
                    absenceProofDescription = AppStrings.Commons_AbsenceProofComplete;
                    
                    var baseVoiceDescription = GetBaseVoiceDescription(absenceProof.IdVoice);

                    if (!string.IsNullOrWhiteSpace(baseVoiceDescription))
                    {
                        absenceProofDescription += " '" + baseVoiceDescription + "'";
                    }
                    
                    absenceProofDescription += ".";
                }
                else if (absenceProof.HasBeginEndInterval())
                {
                    absenceProofDescription = AppStrings.Commons_AbsenceProof;
                    
                    var baseVoiceDescription = GetBaseVoiceDescription(absenceProof.IdVoice);

                    if (!string.IsNullOrWhiteSpace(baseVoiceDescription))
                    {
                        absenceProofDescription += " '" + baseVoiceDescription + "'";
                    }

                    // Times use the current culture's short time format, so their text depends on
                    // the user's locale.
                    absenceProofDescription += " " + absenceProof.BeginTime.ToShortTimeString() + " - " + absenceProof.EndTime.ToShortTimeString() + ".";
                }
                
                if (!string.IsNullOrWhiteSpace(absenceProofDescription))
                {
                    value.Add(absenceProofDescription);
                }
            }

            return value.ToArray();
        }
    }
}
