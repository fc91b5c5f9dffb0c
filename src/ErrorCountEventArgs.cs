using System;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Event arguments for providing access to the error count
    /// </summary>
    public class ErrorCountEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the count captured at construction; it is never changed afterwards, so handlers
        /// all see the same value.
        /// </summary>
        private int errorCount;

        /// <summary>
        /// Creates an instance of ErrorCountEventArgs
        /// </summary>
        public ErrorCountEventArgs(int errorCount)
        {
            // The count is stored as given, with no range check, so a negative or zero value
            // passes through unchanged.
            this.errorCount = errorCount;
        }

        /// <summary>
        /// Exposes the error count value
        /// </summary>
        public int ErrorCount
        {
            get
            {
                // Read-only access; there is no setter.
                return errorCount;
            }
        }
    }
}
