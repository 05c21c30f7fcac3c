/*
 * Sets up and runs a modal dialog for adding or editing one expense entry. Show fills the customer
 * and causal pick lists, wraps the entry in ExpenseEntryEditDialogModel and makes the dialog
 * visible. The model's properties write straight into that entry, and a mileage causal keeps its
 * amount in step with the quantity. Confirm validates first, cancel does not, and both hide the
 * dialog and then hand the same entry object to the caller's callback.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryEdit
{
    /// <summary>
    /// Binding surface over one ExpenseEntry2: every property reads and writes the wrapped entry,
    /// so edits change the caller's object in place.
    /// </summary>
    public class ExpenseEntryEditDialogModel
    {
        private readonly ExpenseEntry2 _expenseEntry;
        private readonly Dictionary<long, ExpenseCausal2> _expenseCausals;
        private readonly Employee2 _employee;


        /// <summary>
        /// Empty instance so the markup has something to bind to before the first Show; MinDate and
        /// MaxDate stay at DateTime's default.
        /// </summary>
        public ExpenseEntryEditDialogModel()
        {
            _expenseEntry = new ExpenseEntry2();
            _employee = new Employee2();
            _expenseCausals = new Dictionary<long, ExpenseCausal2>();
        }

        public ExpenseEntryEditDialogModel(ExpenseEntry2 expenseEntry,
                                           Employee2 employee,
                                           Dictionary<long, ExpenseCausal2> expenseCausals,
                                           DateTime minDate,
                                           DateTime maxDate)
        {
            _expenseEntry = expenseEntry;
            _employee = employee;
            _expenseCausals = expenseCausals;
            MinDate = minDate;
            MaxDate = maxDate;
        }

        public DateTime MinDate { get; }
        public DateTime MaxDate { get; }
        public ExpenseEntry2 ExpenseEntry => _expenseEntry;
        /// <summary>
        /// An Id of zero or below counts as a not-yet-saved entry.
        /// </summary>
        public bool IsNew => _expenseEntry.Id < 1;

        public DateTime EntryDate
        {
            get => _expenseEntry.EntryDate;
            set => _expenseEntry.EntryDate = value;
        }

        public long IdCustomer
        {
            get => _expenseEntry.IdCustomer;
            set => _expenseEntry.IdCustomer = value;
        }

        /// <summary>
        /// Changing the causal recomputes the amount, but only when the new causal is a mileage
        /// one; switching to any other causal leaves the last amount untouched.
        /// </summary>
        public long IdExpenseCausal
        {
            get => _expenseEntry.IdExpenseCausal;
            set
            {
                _expenseEntry.IdExpenseCausal = value;
                ComputeAmount();
            }
        }

        public decimal Quantity
        {
            get => _expenseEntry.Quantity;
            set
            {
                _expenseEntry.Quantity = value;
                ComputeAmount();
            }
        }

        public decimal Amount
        {
            get => _expenseEntry.Amount;
            set => _expenseEntry.Amount = value;
        }

        /// <summary>
        /// Zero means no causal, so the amount is editable; so is it for a causal missing from the
        /// causal dictionary.
        /// </summary>
        public bool AmountIsComputed => _expenseEntry.IdExpenseCausal == 0 ? false : _expenseCausals.TryGetValue(_expenseEntry.IdExpenseCausal, out var expenseCausal) && expenseCausal.CausalType == ExpenseCausalType2.MileageReimbursement;

        public string Description
        {
            get => _expenseEntry.Description;
            set => _expenseEntry.Description = value;
        }

        /// <summary>
        /// Mileage amount is the employee's per-km rate times the quantity, e.g. a rate of 0.40 and
        /// a quantity of 120 give 48.00. For any other causal the user's own amount is kept.
        /// </summary>
        private void ComputeAmount()
        {
            if (!AmountIsComputed)
                return;

            _expenseEntry.Amount = _employee.VehicleAmountForKm * _expenseEntry.Quantity;
        }

    }
    public partial class ExpenseEntryEditDialog
    {
        /// <summary>
        /// Set on each Show and called once by CloseAndNotify; it may be null.
        /// </summary>
        private Action<DialogResult, ExpenseEntry2> _closeCallback;
        /// <summary>
        /// Cleared by Show so the date field gets focus again the next time the dialog opens.
        /// </summary>
        private bool _defaultFocusSet = false;

        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        private bool IsVisible { get; set; } = false;
        private ExpenseEntryEditDialogModel Model { get; set; } = new ExpenseEntryEditDialogModel();
        private IEnumerable<ExpenseCausal2> ExpenseCausals { get; set; } = Enumerable.Empty<ExpenseCausal2>();
        private IEnumerable<Customer2> Customers { get; set; } = Enumerable.Empty<Customer2>();
        private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // Runs only on the first render after a Show, so later renders leave focus where the
            // user put it.
            if (_defaultFocusSet)
                return;

            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("entryDate")}", true);
        }
        private void ConfirmDialog()
        {
            if (!Validator.Context.Validate())
                return;

            CloseAndNotify(DialogResult.Ok);
        }

        private void CancelDialog()
        {
            var isModified = Validator.Context.IsModified();

            CloseAndNotify(DialogResult.Cancel);
        }


        private void CloseAndNotify(DialogResult result)
        {
            Hide();
            // Hides first, then notifies. On cancel the caller still gets the entry, with any
            // edits already bound into it.
            _closeCallback?.Invoke(result, Model.ExpenseEntry);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }
        private void LoadModelData(ExpenseEntry2 expenseEntry,
                                   Employee2 employee,
                                   IEnumerable<Customer2> customers,
                                   Dictionary<long, ExpenseCausal2> expenseCausals,
                                   DateTime minDate,
                                   DateTime maxDate)
        {
            // Closed customers are hidden from the list, except the one already on the entry.
            var customersList = customers.Where(o => o.Closed == false).ToList();
            if (expenseEntry.IdCustomer > 0)
            {
                // Single requires exactly one customer with the entry's id in the input, or it
                // throws.
                var customer = customers.Where(o => o.Id == expenseEntry.IdCustomer).Single();
                if (!customersList.Contains(customer))
                {
                    customersList.Add(customer);

                    // Re-sorted only after the closed customer is added. Otherwise the open
                    // customers keep their input order.
                    customersList = customersList.OrderBy(o => o.Name).ToList();
                }
            }
            Customers = customersList;


            var expenseCausalsList = expenseCausals.Values.Where(o => o.Closed == false).ToList();
            // A closed causal already on the entry is added back so it can still be displayed; one
            // missing from the dictionary is not.
            if (expenseEntry.IdExpenseCausal > 0 && expenseCausalsList.Any(o => o.Id == expenseEntry.IdExpenseCausal) == false && expenseCausals.TryGetValue(expenseEntry.IdExpenseCausal, out var expenseCausal))
                expenseCausalsList.Add(expenseCausal);

            ExpenseCausals = expenseCausalsList.OrderBy(o => o.Name).ToArray();

            // The model gets the full dictionary, including closed causals, so AmountIsComputed
            // still spots a closed mileage causal.
            Model = new ExpenseEntryEditDialogModel(expenseEntry, employee, expenseCausals, minDate, maxDate);
        }

        public void Show(ExpenseEntry2 expenseEntry,
                         Employee2 employee,
                         IEnumerable<Customer2> customers,
                         Dictionary<long, ExpenseCausal2> expenseCausals,
                         DateTime minDate,
                         DateTime maxDate,
                         Action<DialogResult, ExpenseEntry2> closeCallback = null)
        {
            _defaultFocusSet = false;

            LoadModelData(expenseEntry, employee, customers, expenseCausals, minDate, maxDate);

            IdProvider.Reset();

            // Replaces any earlier callback, so only the most recent caller is notified.
            _closeCallback = closeCallback;
            IsVisible = true;

            StateHasChanged();
        }
    }
}
