using System.Text;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.CancellationRequest
{
    /// <summary>
    /// Form state for a cancellation request. It always holds the request being cancelled, and it
    /// holds SourceRequest only when an existing cancellation is viewed.
    /// </summary>
    public class CancellationRequestModel
    {
        /// <summary>
        /// Utilizzato per visualizzare la richiesta richiesta da annullare.
        /// </summary>
        public string RequestDescription { get; }


        /// <summary>
        /// La richiesta originale caricata durante la visualizzazione della richiesta esistente.<br/>
        /// Viene utilizzato per l'aggiornamento codificato della richiesta corrente.
        /// </summary>
        public EmployeeRequest2 SourceRequest { get; }

        /// <summary>
        /// Timbratura che il dipendente desidera annullare.
        /// La richiesta viene utilizzata per l'annullamento dell'orario. Non è la richiesta corrente.
        /// </summary>
        public EmployeeRequest2 RequestToCancel { get; set; }

        public string Notes { get; set; } = string.Empty;
        /// <summary>
        /// This is false when SourceRequest is null, so a new request is always editable.
        /// </summary>
        public bool IsReadOnly => SourceRequest?.IsEditableFromUser() == false;


        public CancellationRequestModel(Company2 company, EmployeeRequest2 requestToCancel)
        {
            Company = company;

            RequestToCancel = requestToCancel;
            // The description is computed once here and does not follow later changes to
            // RequestToCancel.
            RequestDescription = CreateRequestToCancelDescription(requestToCancel);
        }


        public CancellationRequestModel(Company2 company, EmployeeRequest2 request, EmployeeRequest2 requestToCancel)
        {
            Company = company;

            RequestToCancel = requestToCancel;
            RequestDescription = CreateRequestToCancelDescription(requestToCancel);

            // This overwrites the empty-string default, and the saved request may carry null
            // notes.
            Notes = request.Notes;
            SourceRequest = request;
        }


        /// <summary>
        /// Descrizione della richiesta da annullare: tipo della richiesta seguito dalle date.
        /// </summary>
        private static string CreateRequestToCancelDescription(EmployeeRequest2 request)
        {
            // Se non trovata, utilizza una frase generica.
            if (request == null)
                return "Richiesta originale non trovata.";

            // The type label goes on its own line, followed by the dates, for example "type" then
            // "first date - second date".
            var typeDescription = request.RequestType.GetEnumLabel();
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(typeDescription);

            // The second date is shown only when the first is not a zero date, and a zero second
            // date leaves the first date on its own.
            if (!UtilDateTime.IsZeroDate(request.DateTime1.Date))
            {
                builder.Append(request.DateTime1.ToShortDateString());
                if (!UtilDateTime.IsZeroDate(request.DateTime2.Date))
                    builder.Append(" - " + request.DateTime2.ToShortDateString());
            }
            return builder.ToString();
        }

        /// <summary>
        /// The validator reads this property for the company rule on mandatory notes.
        /// </summary>
        public Company2 Company { get; set; }
    }
}
