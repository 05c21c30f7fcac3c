/*
 * Models one clocking event received from an access terminal: the owning company, how it was
 * classified (State, AccessState), the employee it was matched to, when it happened and when the
 * record was made, its source, the terminal identifiers, the badge read and the direction.
 * Defaults apply at construction. DateCreated takes the current time and Source starts as Manual.
 * The string fields start empty, so they are null only if set to null. Direction starts as
 * Undefined. GetTerminalIdentifier merges the two terminal identifiers into one key.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    /// <summary>
    /// One clocking record; IdCompany and IdAssociatedEmployee are the key values, and Company and
    /// AssociatedEmployee are the matching navigation properties.
    /// </summary>
    public class AccessClocking2 : BaseEntity
    {
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Indica el estado del fichaje al crearse:
        /// - DeviceNotValid -> le ha llegado por un sistema que no es de CC HH
        /// - PersonNotValid -> el badge introducido en el acceso no corresponde con el badge de ningún empleados
        /// - ClockingConfirmed -> registro procesado, confirmado como tendencia
        /// </summary>
        public ClockingState2 State { get; set; }

        /// <summary>
        /// En caso de que el State sea ClockingConfirmed, indica el empleado al que se le ha pasado el acceso
        /// </summary>
        public long IdAssociatedEmployee { get; set; }
        public virtual Employee2 AssociatedEmployee { get; set; }

        /// <summary>
        /// Tipo de acceso:
        /// Desconocido o no ha habido acceso / Se ha fichado por un sistema no válido / Se ha fichado por un sistema válido y y se corresponde con un empleado y es correcto / Se ha fichado sin enviarse la ID del sistema por lo que no se sabe a través de cual ha pasado / Se ha fichado manual / Se ha fichato manualmente pero con error / Se ha fichado directamente en el sistema, sin pasar por el acceso
        /// </summary>
        public AccessState2 AccessState { get; set; }

        /// <summary>
        /// Fecha y hora del fichaje
        /// </summary>
        public DateTime DateTimeClocking { get; set; }

        /// <summary>
        /// Fecha y hora de los datos del fichaje
        /// </summary>
        public DateTime DateCreated { get; set; } = UtilDateTime.Now;

        /// <summary>
        /// Origin of the access: manual, file...
        /// </summary>
        public ClockingSourceType2 Source { get; set; } = ClockingSourceType2.Manual;


        /// <summary>
        /// Indica la ID del terminal de acceso, que tiene que estar en la tabla de los terminales
        /// </summary>
        public string TerminalId { get; set; } = string.Empty;

        /// <summary>
        /// Indica la ID de terminal que se ha enviado en caso de que el acceso venga por interfaz con otro sistema - si TerminalId está informado este campo no se utiliza
        /// </summary>
        public string MasterId { get; set; } = string.Empty;

        /// <summary>
        /// Indica el número de tarjeta recibida (Badge)
        /// </summary>
        public string Badge { get; set; } = string.Empty;

        /// <summary>
        /// Indica en que sentido ha sido el fichaje
        /// </summary>
        public ClockingDirectionType2 Direction { get; set; } = ClockingDirectionType2.Undefined;

        /// <summary>
        /// Obtiene el identificador del terminal asociado al fichaje
        /// </summary>
        /// <returns>String que concatena el terminal id y el master id</returns>
        public string GetTerminalIdentifier()
        {
            // The hyphen is always present, even when a side is empty. TerminalId "7" with
            // MasterId "" gives "7-", and TerminalId "" with MasterId "A3" gives "-A3".
            return TerminalId + "-" + MasterId;
        }

        public override string ToString()
        {
            // Prints the direction, then the clocking time in the current culture's general
            // date/long time ("G") pattern.
            return $"{Direction} - {DateTimeClocking:G})";
        }
    }
}
