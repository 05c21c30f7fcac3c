using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.Data.Export.PayFileExport
{
    /// <summary>
    /// What to export to the pay file: employees, period, file format, which pay codes, and whether
    /// the export runs as a background process task.
    /// </summary>
    public class PayExportArgs
    {
        public long IdDomain { get; set; }

        public long IdCompany { get; set; }

        public IEnumerable<long> IdEmployees { get; set; } = Array.Empty<long>();

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public PayFileFormat PayFileExportFormat { get; set; }

        public long? IdCustomConfigurationPayFileExportFormat { get; set; }

        public string FileName { get; set; }

        public bool ExportCode1 { get; set; }

        public bool ExportCode2 { get; set; }

        public long? IdPayExportConfiguration { get; set; }

        public bool CreateAsProcessTask { get; set; }

        public long IdUser { get; set; }
    }
}
