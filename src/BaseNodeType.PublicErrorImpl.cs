/*
 * Tracks two kinds of errors on a node: public ones in the serialized Errors list and internal
 * ones in autoErrCache, both keyed by Key. Adding replaces any entry with the same key and returns
 * silently when the replacement equals what is stored; otherwise observing nodes are told K_ERROR.
 * Removal always notifies, choosing K_ERROR or K_NO_ERROR from the combined count of both kinds.
 * Only changes to the public list raise PropertyChanged.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region Implement Errors

        internal void addInternalError(string key, bool isError, Int32 errCode, string message)
        {
            AddErrorCore(true, key, isError, errCode, ref message);
        }

        public void AddError(string key, bool isError, Int32 errCode, string message)
        {
            AddErrorCore(false, key, isError, errCode, ref message);
        }

        private void AddErrorCore(bool internalErr, string key, bool isError, Int32 errCode, ref string message)
        {
            var newEntry = new ErrorEntry(key, isError, errCode, message);
            if (internalErr)
            {
                ErrorEntry oldEntry;
                if (this.autoErrCache.TryGetValue(key, out oldEntry) && oldEntry == newEntry)
                    return;
                this.autoErrCache[key] = newEntry;
            }
            else
            {
                // Only the first entry with this key is replaced. Example: adding key "Cfg" twice
                // with different messages leaves one entry holding the second message.
                int index = Errors.FindIndex(
                    delegate (ErrorEntry current)
                    {
                        return current.Key == key;
                    }
                    );

                if (index >= 0)
                {
                    if (this.Errors[index] == newEntry)
                        return;
                    this.Errors[index] = newEntry;
                }
                else
                    Errors.Add(newEntry);
                RaisePropertyChanged(nameof(Errors));
            }

            notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_ERROR, null));
        }

        internal void removeInternalError(string key)
        {
            removeErrorCore(true, key);
        }

        public void RemoveError(string key)
        {
            removeErrorCore(false, key);
        }

        private void removeErrorCore(bool internalErr, string key)
        {
            if (internalErr)
                this.autoErrCache.Remove(key);
            else
            {
                int index = this.Errors.FindIndex(
                    delegate (ErrorEntry current)
                    {
                        return current.Key == key;
                    }
                    );

                if (index >= 0)
                {
                    this.Errors.RemoveAt(index);
                    RaisePropertyChanged(nameof(Errors));
                }
            }

            // Sent even when the key was not present, reporting the node's current state from both
            // stores.
            if (autoErrCache.Count + Errors.Count > 0)
                notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_ERROR, null));
            else
                notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_NO_ERROR, null));
        }

        /// <summary>
        /// Only public errors are cleared; internal ones stay and decide whether observers hear
        /// K_ERROR or K_NO_ERROR. With no public errors, nothing happens at all.
        /// </summary>
        public void RemoveAllError()
        {
            if (this.Errors.Count > 0)
            {
                this.Errors.Clear();
                RaisePropertyChanged(nameof(Errors));

                if (this.autoErrCache.Count == 0)
                    notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_NO_ERROR, null));
                else
                    notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_ERROR, null));
            }
        }

        internal void retriggerErrorEvent()
        {
            if (this.autoErrCache.Count + Errors.Count > 0)
                notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_ERROR, null));
            else
                notifyObservingNodes(new OnNodeChangeEventArgs(OnNodeChangeEventArgs.K_NO_ERROR, null));

        }

        /// <summary>
        /// Replaces this node's public errors with clones rather than merging them; internal errors
        /// of both nodes are untouched. PropertyChanged and an error-state notice are raised even
        /// when both lists were empty.
        /// </summary>
        public void DuplicatePublicErrors(BaseNodeType otherNode)
        {
            this.Errors.Clear();
            foreach (var n in otherNode.Errors)
            {
                this.Errors.Add(n.Clone());
            }
            RaisePropertyChanged(nameof(Errors));
            retriggerErrorEvent();
        }

        /// <summary>
        /// Public errors come first, then internal ones in the cache's enumeration order; changing
        /// the returned array changes neither store.
        /// </summary>
        public ErrorEntry[] getAllErrors()
        {
            var combinedErrList = new System.Collections.Generic.List<ErrorEntry>(Errors);
            foreach (var autoErr in autoErrCache.Values)
                combinedErrList.Add(autoErr);
            return combinedErrList.ToArray();
        }
        #endregion
    }
}
