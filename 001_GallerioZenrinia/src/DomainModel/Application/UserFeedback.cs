/*
 * Holds one piece of user feedback: an evaluation, comments, a suggestion and a state. The
 * constructor starts only Details and Suggestion as empty strings.
 */
using System;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class UserFeedback : BaseEntity
    {
        public UserFeedback()
        {
            this.Details = string.Empty;
            this.Suggestion = string.Empty;
        }

        public long IdUser { get; set; }
        public virtual User2 User { get; set; }

        public UserEvalutation Evaluation { get; set; }
        /// <summary>
        /// Not set by the constructor, so it holds default(DateTime) until assigned.
        /// </summary>
        public DateTime DateTimeCreated { get; set; }

        /// <summary>
        /// Comentarios del usuario
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Sugerencias
        /// </summary>
        public string Suggestion { get; set; }

        public UserFeedbackState2 State { get; set; }
    }
}
