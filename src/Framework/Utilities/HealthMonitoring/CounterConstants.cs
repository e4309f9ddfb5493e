using System.Diagnostics;

namespace Telerik.Framework.Utilities.HealthMonitoring
{
    public static class CounterConstants
    {
        /// <summary>
        /// Gets the average DB calls per second over the lifetime of the process.
        /// </summary>
        /// <value>
        /// The average DB calls per second over the lifetime of the process.
        /// </value>
        /// <remarks>
        /// Use <see cref="PerformanceCounterType.AverageCount64"/>.
        /// </remarks>
        public const string DB_OP_PER_SEC = "DAL Operations/Sec";

        /// <summary>
        /// Gets the CMS page average execution time.
        /// </summary>
        /// <value>
        /// The CMS page average execution time.
        /// </value>
        /// <remarks>
        /// Use <see cref="PerformanceCounterType.AverageTimer32"/>.
        /// </remarks>
        public const string CMS_PAGE_AVG_EXE_TIME = "CMS Page Average Execution Time";

        public const string CMS_AVG_CONTENT_EXE_TIME = "CMS Content Average Execution Time";

        public const string CMS_ERROR_RAISED = "Error Raised";

        /// <summary>
        /// This is used for instance for counting the average execution time of all DAL opperations
        /// </summary>
        public const string OP_AVG_EXE_TIME = "Average Operation Execution Time";

    }
}
