/*
 * Yields exactly one element, the node passed to the constructor, as a one-item depth-first
 * sequence with nothing beneath it. MoveNext steps an index upward from -1, and Current hands back
 * the node only at index 0. Reading Current before the first step or past the end throws
 * IndexOutOfRangeException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class BaseTypeDFSEnumerator : IEnumerator<BaseNodeType>
    {
        #region Constructors
        public BaseTypeDFSEnumerator(BaseNodeType leaf)
        {
            m_leaf = leaf;
            m_initialIndex = 0;
            // With start index 0 and end 1, the only valid position is 0.
            m_end = 1;
            m_index = -1;
            m_disposed = false;
        }
        #endregion Constructors

        #region Properties
        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        public BaseNodeType Current
        {
            get
            {
                if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

                if (m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Leaf node without initializing " + m_index);
                }
                else if (m_index == m_initialIndex)
                {
                    return m_leaf;
                }
                else
                {
                    throw new IndexOutOfRangeException("Iterating Leaf Type Node out of bounds " + m_index);
                }
            }
        }
        #endregion Properties

        #region Methods
        public bool MoveNext()
        {
            if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

            ++m_index;
            // The second and later calls push the index to 1 or more and return false.
            return m_index < m_end;
        }

        public void Reset()
        {
            if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

            m_index = -1;
        }

        public void Dispose()
        {
            Reset();
            // After this, rewinding and stepping again reaches index 0, but Current returns null
            // because the node reference has been dropped.
            m_leaf = null;
        }
        #endregion Methods

        #region Variables
        private BaseNodeType m_leaf = null;
        private int m_index;
        private int m_initialIndex;
        private int m_end;
        private bool m_disposed = false;
        #endregion Variables
    }
}
