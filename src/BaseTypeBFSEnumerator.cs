/*
 * Enumerates a single node: the root handed to the constructor is the only element produced, and
 * no children are visited. The index starts at -1, MoveNext bumps it, and Current returns the root
 * only while the index equals 0. Reading Current before the first MoveNext or after the end throws
 * IndexOutOfRangeException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class BaseTypeBFSEnumerator : IEnumerator<BaseNodeType>
    {
        #region Constructors
        public BaseTypeBFSEnumerator(BaseNodeType root)
        {
            m_leaf = root;
            m_initialIndex = 0;
            // One past the last valid index, so exactly one element is produced.
            m_end = 1;
            m_index = -1;
            m_haveValidChildren = false;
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

                if (m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Leaf node without calling MoveNext() " + m_index);
                }
                if (m_index == m_initialIndex)
                {
                    return m_leaf;
                }
                else
                {
                    throw new IndexOutOfRangeException("Iterating Leaf Node out of bounds " + m_index);
                }
            }
        }
        #endregion Properties

        #region Methods
        public bool MoveNext()
        {
            if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

            ++m_index;
            // Index 0 gives true; index 1 and beyond give false, and the index keeps growing on
            // later calls.
            return m_index < m_end;
        }

        public void Reset()
        {
            if (m_disposed) { throw new InvalidOperationException("Object is already disposed"); }

            m_index = -1;
        }

        public void Dispose()
        {
            // Only rewinds the index and keeps the root reference, so the enumerator can be walked
            // again.
            Reset();
        }
        #endregion Methods

        #region Variables
        private BaseNodeType m_leaf = null;
        private int m_index;
        private int m_initialIndex;
        private int m_end;
        public bool m_haveValidChildren;
        private bool m_disposed = false;
        #endregion Variables
    }
}
