namespace Telerik.Framework.Utilities.HealthMonitoring
{
    public interface ICounter
    {
        /// <summary>
        /// Increments the counter signaling an event has happened.
        /// </summary>
        /// <returns>
        /// Returns itself to enable chaining of calls.
        /// </returns>
        ICounter Increment();

        /// <summary>
        /// Closes the instance which was used to update the counter.
        /// </summary>
        void Close();
    }
}
