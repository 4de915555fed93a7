/*
 * Read settings with a progress filter. ReportProgress checks cancellation first, then forwards
 * only steps where baseline plus current progress is a multiple of 1000. CombineWith chains two
 * instances so a later phase reports on top of an earlier phase's step count.
 */
using System;
using System.Threading;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public class ReadOptions
    {
        /// <summary>
        /// Builds a new instance on every access, so changes to one Default never reach another.
        /// </summary>
        public static ReadOptions Default => new ReadOptions();

        public bool BareMode { get; set; } = false;

        public CancellationToken CancellationToken { get; set; } = CancellationToken.None;

        public bool ThrowOnProgressIfCancellationRequested { get; set; } = true;

        public ReadProgressHandler OnReadProgress { get; set; } = (_, __) => { };

        long _baseline = 0;
        
        public void ReportProgress(long currentProgress, long totalSteps)
        {
            ReportProgressCheckModule(currentProgress, totalSteps);
        }

        void ReportProgressCheckModule(long currentProgress, long totalSteps)
        {
            if (ThrowOnProgressIfCancellationRequested)
            {
                CancellationToken.ThrowIfCancellationRequested();
            }

            // With baseline 0, step 2000 of 3000 reports (2000, 3000) and step 1500 reports
            // nothing; the reported total is never below the current step.
            if ((_baseline + currentProgress) % 1000 == 0)
            {
                OnReadProgress(_baseline + currentProgress, _baseline + Math.Max(currentProgress, totalSteps));
            }
        }
        
        public void CombineWith(ReadOptions options, long firstTotalSteps)
        {
            // For a.CombineWith(b, 5000), a's handler is replaced and b's baseline is set, so a's
            // step 1000 of 3000 reaches b's handler as (6000, 8000) after b's own cancellation
            // check.
            options._baseline = firstTotalSteps;
            OnReadProgress = new ReadProgressHandler(options.ReportProgressCheckModule);
        }
    }
}
