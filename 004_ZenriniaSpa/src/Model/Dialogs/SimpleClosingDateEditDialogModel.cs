namespace Zenrinia.Spa.Model.Dialogs
{
    //This model is used by ClosingDateEditDialog.razor component. 
    //Needed because that component is used to edit several closing dates that has a DateTime nullable property type.
    public class SimpleClosingDateEditDialogModel
    {
        /// <summary>
        /// Starts null until a closing date is entered.
        /// </summary>
        public DateTime? ClosingDate { get; set; }
        public bool ForcePreviousDate { get; set; }
    }
}
