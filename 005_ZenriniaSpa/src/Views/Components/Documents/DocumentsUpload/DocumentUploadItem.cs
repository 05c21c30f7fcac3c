/*
 * Tracks one file's upload entry: its title, byte counts, state, error and warning texts, and a
 * short reference id that lets upload events be matched back to the entry. Setting Size or
 * Uploaded to a new value recomputes PercentCompleted and both display labels, so the labels
 * always follow the latest pair of values.
 */
using System;
using Gallerio.Zenrinia.Dto.Docs;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services.JsInterop.Util.Upload;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsUpload
{
    public class DocumentUploadItem
    {
        /// <summary>
        /// Static, so the count is shared by every instance and keeps growing for as long as the
        /// class is loaded; it only feeds the ReferenceId prefix.
        /// </summary>
        private static int _counter = 0;

        private long _size;
        private long _uploaded;

        public string SizeLabel { get; private set; } = string.Empty; //X MB

        public string ProgressLabel { get; private set; } = string.Empty; //Z% (X MB / Y MB)

        public DocumentUploadItem(string title)
        {
            Title = title;
            _counter++;
            // The counter is padded to at least two digits and followed by the first four
            // characters of a new GUID, e.g. the third item gives "03" plus four hex characters;
            // after 99 the prefix grows to three digits.
            ReferenceId = _counter.ToString("00") + Guid.NewGuid().ToString().Substring(0, 4);
        }

        public int FileIndex { get; set; }

        public long Size
        {
            get
            {
                return _size;
            }
            set
            {
                // Recomputation runs only when the value actually changes, so repeated progress
                // events with the same size do not rebuild the labels.
                if (_size != value)
                {
                    _size = value;
                    UpdateProgress();
                }
            }
        }

        public long Uploaded
        {
            get
            {
                return _uploaded;
            }
            set
            {
                if (_uploaded != value)
                {
                    _uploaded = value;
                    UpdateProgress();
                }
            }
        }

        public int PercentCompleted { get; private set; }

        public string ReferenceId { get; init; }

        public string Title { get; set; }

        public string ValidationError { get; set; }

        public string UploadError { get; set; }

        public string UploadWarning { get; set; }

        public string UploadErrorDetails { get; set; }

        public bool IsValid { get; set; }

        public UploadingState State { get; set; }

        public DocumentUploadData UploadData { get; set; }

        private void UpdateProgress()
        {
            //SizeLabel = X MB
            SizeLabel = UtilFormat.BinarySizeDescription(Size);

            decimal percent;
            // A zero-size file counts as fully uploaded, which avoids dividing by zero.
            if (Size > 0)
            {
                percent = (decimal)Uploaded / (decimal)Size * 100;
            }
            else
            {
                percent = 100;
            }

            // Keeps 100% for finished uploads only: a percentage of exactly 100 while Uploaded is
            // still below Size is shown as 99.
            if (Uploaded < Size && percent == 100)
            {
                percent = 99;
            }

            // Truncation, not rounding: 999 of 1000 bytes gives 99.9, shown as 99.
            PercentCompleted = (int)decimal.Truncate(percent);

            //ProgressLabel = Z% (X MB / Y MB)
            ProgressLabel = $"{PercentCompleted}% ({UtilFormat.BinarySizeDescription(Uploaded, false)} / {SizeLabel})";
        }
    }
}
