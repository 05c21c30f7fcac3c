/*
 * Describes a stored file attached to an item of a company. StoreKey and TargetType say what the
 * file belongs to, an optional category groups it, and the names, extension, relative path and
 * size describe the file itself. String fields start empty and Created is stamped at construction.
 * The static helpers produce a storage name and the store key for a company logo.
 */
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class Attachment : BaseEntity
    {
        #region Constructors and parameters

        public Attachment()
        {
            SourceFileName = string.Empty;
            StorageFileName = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
            Extension = string.Empty;
            Path = string.Empty;
            Created = UtilDateTime.Now;

            StoreKey = string.Empty;
        }

        #endregion Constructors and parameters

        #region Properties

        public long IdCompany { get; set; }

        /// <summary>
        /// Identifica el elemento al que pertenece el attachment
        /// </summary>
        public string StoreKey { get; set; }

        /// <summary>
        /// Ámbito al que pertenece el attachment
        /// </summary>
        public AttachmentTargetType TargetType { get; set; }

        public long? IdAttachmentCategory { get; set; }
        public virtual AttachmentCategory AttachmentCategory { get; set; }

        public string SourceFileName { get; set; }
        public string StorageFileName { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Ejemplo: .xlsx
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// Path del fichero en el FileSystem, relativo al root path.
        /// </summary>
        public string Path { get; set; }

        public long Size { get; set; }

        public DateTime Created { get; set; }
        public long? IdUserCreated { get; set; }

        #endregion

        #region Métodos estáticos

        /// <summary>
        /// Joins the 32-hex-digit GUID, an underscore and the current time as a UTC file time with
        /// its first four digits dropped, so each call yields a different name.
        /// </summary>
        public static string CreateRandomName()
        {
            string basename = Guid.NewGuid().ToString().Replace("-", string.Empty);

            string fecha = DateTime.Now.ToFileTimeUtc().ToString();
            return basename + "_" + fecha.Substring(4, fecha.Length - 4);
        }

        /// <summary>
        /// Company 42 gives "42-logo".
        /// </summary>
        public static string CreateStoreKeyForCompanyLogo(long idCompany)
        {
            return $"{idCompany}-logo";
        }

        #endregion Métodos estáticos
    }
}
