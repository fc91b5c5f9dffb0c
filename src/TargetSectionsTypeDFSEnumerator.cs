/*
 * Walks a target-sections node depth first as one flat index range. Slot 0 yields the node itself,
 * and each following slot hands over to one target's own DFS enumerator, which runs to its end
 * before the next slot starts. MoveNext, Reset and Current throw after Dispose.
 */
using System;
using System.Linq;
using System.Collections;
namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class TargetSectionsTypeDFSEnumerator:System.Collections.Generic.IEnumerator<BaseNodeType>,System.IDisposable
    {
       
        private bool m_disposed = false;
        public TargetSectionsTypeDFSEnumerator(TargetSectionsType targetSections)
        {
            m_TargetSections = targetSections;
            m_initialIndex = 0;
            m_targetStartIndex = m_initialIndex + 1;           
            // Example: 2 targets give the node at 0, the target walks at 1 and 2, and m_end 3.
            // With no targets, only the node itself is yielded.
            m_end = m_targetStartIndex + m_TargetSections.Target.Count();
            m_index = -1;
            m_targetEnumerator = null;
            m_disposed = false;
        }
        object System.Collections.IEnumerator.Current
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
                if (m_disposed)
                {
                    throw new InvalidOperationException("Object is already disposed");
                }
                // -1 is the state after construction or Reset.
                if (m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Section node without initializing " + m_index.ToString());
                }
                if (m_index == m_initialIndex)
                {
                    return m_TargetSections;
                }               
                else if (m_index >= m_targetStartIndex && m_index < m_end)
                {
                    if (m_targetEnumerator != null)
                    {
                        return m_targetEnumerator.Current;
                    }
                    // The nested enumerator is created on the first read of Current, which
                    // MoveNext makes.
                    var target = m_TargetSections.Target.ElementAt<TargetType>(m_index - m_targetStartIndex);
                    // The nested enumerator is advanced once so its Current is valid, and that
                    // value becomes this slot's first item. Unlike the BFS walk, targets are not
                    // checked for children first.
                    m_targetEnumerator = target.DFSEnumerator as TargetTypeDFSEnumerator;
                    m_targetEnumerator.MoveNext();//Ignoring the section node which is first in DFS
                    return m_targetEnumerator.Current;
                }
                // Reached once MoveNext has returned false, with the index at or past m_end.
                throw new IndexOutOfRangeException("Iterating Target Section Node out of bounds " + m_index.ToString());
            }
        }

        public bool MoveNext()
        {         
            if (m_disposed)
            {
                throw new InvalidOperationException("Object is already disposed");
            }
            // m_targetEnumerator exists once Current has been read at a target's index.
            if (m_targetEnumerator != null && m_targetEnumerator.MoveNext())
            {
                return true;
            }
            // Dropping the finished nested enumerator makes the next Current read open one for the
            // new slot.
            m_targetEnumerator = null;
            m_index++;
            if (m_index < m_end)
            {
                // Reading Current starts the nested enumerator of a target slot, so a walk that
                // only moves still goes through the target.
                _ = Current;
                return true;
            }
            return false;
        }

        public void Reset()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("Object is already disposed");
            }
            m_index = -1;
            m_targetEnumerator = null;
        }
        public void Dispose()
        {
            Reset();   
            // Reset has already cleared the nested enumerator; the flag then makes MoveNext, Reset
            // and Current throw.
            m_targetEnumerator = null;            
            m_disposed = true;
        }

        private TargetSectionsType m_TargetSections; //Parents section
        private int m_index;
        private int m_initialIndex;     //Index of //Parents section
        private int m_targetStartIndex; //Index of first //Target
        private int m_end;              //Max Index
        private TargetTypeDFSEnumerator m_targetEnumerator;

    }
}
