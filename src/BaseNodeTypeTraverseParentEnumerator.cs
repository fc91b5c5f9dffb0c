/*
 * Walks upward from a node through its chain of m_parent links, yielding each ancestor in turn but
 * never the starting node itself. MoveNext advances one link per call and reports false once a
 * null parent is reached. Reset rewinds to before the first step, and after Dispose every later
 * member call throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class BaseNodeTypeTraverseParentEnumerator : IEnumerator<BaseNodeType>
    {
        #region Constructors
        public BaseNodeTypeTraverseParentEnumerator(BaseNodeType node)
        {
            m_start = node;
            m_current = null;
            m_disposed = false;
        }
        #endregion Constructors

        #region Properties
        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public BaseNodeType Current
        {
            get
            {
                if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

                // Before the first MoveNext, and after the walk has run past the top node, this
                // returns null instead of throwing.
                return m_current;
            }
        }
        #endregion Properties

        #region Methods
        public bool MoveNext()
        {
            if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

            // The first step goes to the start node's parent; once past the top node the walk
            // stays finished.
            if (!m_started)
            {
                m_started = true;
                m_current = m_start.m_parent;
            }
            else if (m_current != null)
            {
                m_current = m_current.m_parent;
            }

            // Example: starting from C under B under A, successive calls give B, then A, then
            // false, and every further call stays false because m_current stays null.
            return m_current != null;
        }

        public void Reset()
        {
            if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

            m_current = null;
            m_started = false;
        }

        /// <summary>
        /// Reset runs first because it throws once m_disposed is set, so a second Dispose does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_disposed) { return; }
            Reset();
            m_start = null;
            m_disposed = true;
        }
        #endregion Methods

        #region Variables
        private BaseNodeType m_start = null;
        private BaseNodeType m_current = null;
        /// <summary>
        /// Separates the not-yet-started state from the finished state, since m_current is null in
        /// both.
        /// </summary>
        private bool m_started = false;
        private bool m_disposed = false;
        #endregion Variables
    }
}
