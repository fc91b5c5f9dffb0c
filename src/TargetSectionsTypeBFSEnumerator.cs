/*
 * Walks a target-sections node and its targets as one flat index range. Slot 0 yields the node
 * itself, the next slots yield each target, and a final slot per target hands over to that
 * target's own BFS enumerator to yield its descendants. Targets whose enumerator reports no
 * children are skipped in the nested range. Current maps the index to the node, a target or the
 * nested enumerator, and MoveNext, Reset and Current throw after Dispose.
 */
using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class TargetSectionsTypeBFSEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>, IDisposable
    {
        public bool m_haveValidChildren = false;
        private bool m_disposed = false;

        public TargetSectionsTypeBFSEnumerator(TargetSectionsType targetSections)
        {
            m_targetSections = targetSections;
            m_initialIndex = 0;
            // Example: 3 targets give the node at 0, targets at 1-3, nested walks at 4-6 and m_end
            // 7. With no targets m_end is 1 and only the node itself is yielded. Counts are read
            // once here.
            m_targetStartIndex = m_initialIndex + 1;
            m_targetSectionStartBFSIndex = m_targetStartIndex + m_targetSections.Target.Count();
            m_end = m_targetSectionStartBFSIndex + m_targetSections.Target.Count();
            m_index = -1;
            m_targetEnumerator = null;
            m_disposed = false;
            // Mirrors the flag that parents read on child enumerators; it is true when there is at
            // least one target.
            m_haveValidChildren = (m_targetSections.Target.Count()) > 0;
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
                if (m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Section node without calling MoveNext first " + m_index.ToString());
                }
                if (m_index == m_initialIndex)
                {
                    return m_targetSections;
                }
                else if (m_index >= m_targetStartIndex && m_index < m_targetSectionStartBFSIndex)
                {
                    return m_targetSections.Target.ElementAt<TargetType>(m_index - m_targetStartIndex);
                }
                else if (m_index >= m_targetSectionStartBFSIndex && m_index < m_end)
                {
                    // A nested slot is only reached after MoveNext has opened and advanced a
                    // target enumerator.
                    if (m_targetEnumerator != null)
                    {
                        return m_targetEnumerator.Current;
                    }
                    throw new InvalidOperationException("Iterating BFS that have no valid children " + m_index.ToString());
                }
                throw new IndexOutOfRangeException("Iterating Section Node out of bounds " + m_index.ToString());
            }
        }

        public bool MoveNext()
        {
            if (m_disposed)
            {
                throw new InvalidOperationException("Object is already disposed");
            }
            // The outer index holds on the nested slot until the target's enumerator runs out.
            if (m_targetEnumerator != null && m_targetEnumerator.MoveNext())
            {
                return true;
            }
            m_targetEnumerator = null;
            m_index++;
            if (m_index >= m_targetSectionStartBFSIndex && m_index < m_end)
            {
                do
                {
                    // Each pass opens the BFS enumerator of the target for this slot, cast so its
                    // m_haveValidChildren flag can be read. Targets without children are skipped
                    // within the same call.
                    var target = m_targetSections.Target.ElementAt<TargetType>(m_index - m_targetSectionStartBFSIndex);
                    m_targetEnumerator = target.BFSEnumerator as TargetTypeBFSEnumerator;

                    if (m_targetEnumerator.m_haveValidChildren)
                    {
                        m_targetEnumerator.MoveNext();//Ignoring the Target node which is first in BFS
                        // Lands on the target's first descendant, which the next read of Current
                        // returns.
                        m_targetEnumerator.MoveNext();
                        break;
                    }
                    else
                    {
                        m_targetEnumerator = null;
                        m_index++;
                    }
                } while (m_index < m_end);
            }
            // False once every slot has been passed, including trailing targets skipped above.
            if (m_index < m_end)
            {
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
            m_targetEnumerator = null;
            m_disposed = true;
        }

        private TargetSectionsType m_targetSections;                 //Parents Section
        private int m_index;
        private int m_initialIndex;                 //Index of //Parents section 
        private int m_targetStartIndex;             //Index of first //Target
        private int m_end;                          //Max Index
        private int m_targetSectionStartBFSIndex;   //Index of first //Target enumerator
        private TargetTypeBFSEnumerator m_targetEnumerator;
        
    }
}
