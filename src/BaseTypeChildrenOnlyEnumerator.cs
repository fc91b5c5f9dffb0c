/*
 * Produces an empty sequence: with the end index fixed at 0, MoveNext returns false on its first
 * call and on every call after. Current has no element to hand back, so it throws
 * IndexOutOfRangeException whenever it is read. The node given to the constructor is held but
 * never returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class BaseTypeChildrenOnlyEnumerator : IEnumerator<BaseNodeType>
    {
        #region Constructors
        public BaseTypeChildrenOnlyEnumerator(BaseNodeType node)
        {
            m_leaf = node;
            // A zero end index means no position ever counts as valid.
            m_end = 0;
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
                return this.Current;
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
                else
                {
                    // Any index other than -1 is already past the empty range, for example 0 after
                    // the first MoveNext.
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
            // The first call moves to 0, and 0 < 0 is false.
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
            // Besides rewinding, the held node reference is released.
            m_leaf = null;
        }
        #endregion Methods

        #region Variables
        private BaseNodeType m_leaf = null;
        private int m_index;
        private int m_end;
        public bool m_haveValidChildren;
        private bool m_disposed = false;
        #endregion Variables
    }
}
