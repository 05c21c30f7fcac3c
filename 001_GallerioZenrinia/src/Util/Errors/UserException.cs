using System;
using System.Resources;

namespace Gallerio.Zenrinia.Util.Errors
{
    /// <summary>
    /// Excepción lanzable con mensaje localizado para el usuario
    /// </summary>
    public class UserException : Exception
    {
		public UserException(string userMessageId)
        {
			this.UserMessageId = userMessageId;
		}
		public UserException(string userMessageId, string arg1)
        {
			this.UserMessageId = userMessageId;
			this.Arg1 = arg1;
		}
		public UserException(string userMessageId, string arg1, string arg2)
        {
			this.UserMessageId = userMessageId;
			this.Arg1 = arg1;
			this.Arg2 = arg2;
		}

		/// <summary>
		/// Id del mensaje de usuario
		/// </summary>
		public string UserMessageId { get; private set; }
		/// <summary>
		/// Argumento para contenido dinámico
		/// </summary>
		public string Arg1 { get; private set; } = string.Empty;
		/// <summary>
		/// Argumento para contenido dinámico
		/// </summary>
		public string Arg2 { get; private set; } = string.Empty;

		/// <summary>
		/// Ojo, sólo para uso servidor.
		/// </summary>
		/// <param name="res"></param>
		/// <returns></returns>
		public string CreateErrorMessage(ResourceManager res)
        {
			// A missing resource falls back to the id itself, so the raw key is shown.
			string result = res.GetString(UserMessageId) ?? UserMessageId;
			// Arguments are applied only when Arg1 is non-blank, and Arg2 is used only together
			// with Arg1. A resource text with more placeholders than the arguments given makes
			// string.Format throw FormatException.
			if (!string.IsNullOrWhiteSpace(Arg1))
			{
				if (!string.IsNullOrWhiteSpace(Arg2)) {
					result = string.Format(result, Arg1, Arg2);
				}
				else
				{
					result = string.Format(result, Arg1);
				}
			}
			
			return result;
		}
    }
}
