/*
 * Walks a section node and everything beneath it as one flat index range. Slot 0 yields the
 * section itself, then there is one slot per waveform, channel, alias, parameter and sub-section.
 * A final slot per sub-section hands over to that sub-section's own enumerator of the same kind.
 * The constructor fixes the slot boundaries from the list counts, Current maps the index back into
 * the right list, and MoveNext either advances a nested enumerator or moves on to the next slot.
 */
using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class SectionTypeBFSEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>,IDisposable
    {
        /// <summary>
        /// A parent enumerator of this kind reads this flag to decide whether to descend into this
        /// section or skip its slot; it is true when any of the five child lists is non-empty.
        /// </summary>
        public bool m_haveValidChildren = false;
        private bool m_disposed = false;
        public SectionTypeBFSEnumerator(SectionType section)
        {
            m_section = section;
            m_initialIndex = 0;
            m_waveformStartIndex = m_initialIndex +1;
            // Each boundary is the previous one plus a list count. Example: 2 waveforms, 1
            // channel, no aliases or parameters and 2 sub-sections give waveforms at 1-2, the
            // channel at 3, sub-sections at 4-5, nested walks at 6-7 and m_end 8. Counts are read
            // once here, so later changes to the lists are not seen.
            m_channelStartIndex = m_waveformStartIndex + m_section.Waveform.Count();
            m_aliasStartIndex = m_channelStartIndex + m_section.Channel.Count();
            m_parameterStartIndex = m_aliasStartIndex + m_section.Alias.Count();
            m_sectionStartIndex = m_parameterStartIndex  + m_section.Parameter.Count();
            m_sectionStartBFSIndex = m_sectionStartIndex + m_section.Section.Count();
            m_end = m_sectionStartBFSIndex + m_section.Section.Count();
            m_index = -1;
            m_sectionEnumerator = null;
            m_disposed = false;
            m_haveValidChildren =  (m_section.Channel.Count()
                + m_section.Alias.Count() + m_section.Section.Count() + m_section.Waveform.Count() + m_section.Parameter.Count() ) > 0;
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
                // -1 is the state left by the constructor and Reset, before the first MoveNext.
                if (m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Section node without calling MoveNext first " + m_index.ToString());
                }
                if (m_index == m_initialIndex)
                {
                    return m_section;
                }
                if (m_index >= m_waveformStartIndex && m_index < m_channelStartIndex)
                {
                    return m_section.Waveform.ElementAt<WaveformType>(m_index -  m_waveformStartIndex);
                }
                else if (m_index >= m_channelStartIndex && m_index < m_aliasStartIndex)
                {
                    return m_section.Channel.ElementAt<ChannelType>(m_index - m_channelStartIndex);
                }
                else if (m_index >= m_aliasStartIndex && m_index < m_parameterStartIndex)
                {
                    return m_section.Alias.ElementAt<AliasType>(m_index - m_aliasStartIndex);
                }
                else if (m_index >= m_parameterStartIndex && m_index < m_sectionStartIndex)
                {
                    return m_section.Parameter.ElementAt<ParameterType>(m_index - m_parameterStartIndex);
                }
                else if (m_index >= m_sectionStartIndex && m_index < m_sectionStartBFSIndex)
                {
                    return m_section.Section.ElementAt<SectionType>(m_index - m_sectionStartIndex);
                }
                else if (m_index >= m_sectionStartBFSIndex && m_index < m_end)
                {
                    // A nested slot is only reached after MoveNext has opened a sub-section
                    // enumerator, because MoveNext skips sub-sections whose enumerator reports no
                    // children.
                    if (m_sectionEnumerator != null)
                    {
                        return m_sectionEnumerator.Current;
                    }
                    throw new InvalidOperationException("Iterating BFS that have no valid children " + m_index.ToString());
                }
                // Reached once MoveNext has returned false, since the index is then at or past
                // m_end.
                throw new IndexOutOfRangeException("Iterating Section Node out of bounds " + m_index.ToString());
            }
        }

        public bool MoveNext()
        {   
            if (m_disposed)
            {
                throw new InvalidOperationException("Object is already disposed");
            }
            // While the nested enumerator still has items, the outer index stays on the same slot.
            if (m_sectionEnumerator != null && m_sectionEnumerator.MoveNext())
            {
                return true;
            }
            m_sectionEnumerator = null;
            m_index++;
            if (m_index >= m_sectionStartBFSIndex && m_index < m_end)
            {
                do
                {
                    // Each pass opens the enumerator of the sub-section for the current nested
                    // slot. A sub-section without children is dropped and the index moves on, so
                    // several empty sub-sections in a row are skipped within one call.
                    var aSection = m_section.Section.ElementAt<SectionType>(m_index - m_sectionStartBFSIndex);
                    m_sectionEnumerator = aSection.BFSEnumerator as SectionTypeBFSEnumerator;
                    if (m_sectionEnumerator.m_haveValidChildren)
                    {
                        m_sectionEnumerator.MoveNext();//Ignoring the Section node which is first in  BFS
                        // The second step lands on the sub-section's first child, which the next
                        // read of Current returns; the m_haveValidChildren check guarantees that
                        // child exists.
                        m_sectionEnumerator.MoveNext();
                        break;
                    }
                    else
                    {
                        m_sectionEnumerator = null;
                        m_index++;
                    }
                } while (m_index < m_end);
            }
            // Returns false once every slot has been passed, including trailing sub-sections
            // skipped above.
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
            m_sectionEnumerator = null;
        }
        public void Dispose()
        {
            Reset();
            // Reset clears the index and nested enumerator before the section reference is
            // dropped; from then on the flag makes MoveNext, Reset and Current throw
            // InvalidOperationException.
            m_section = null;
            m_disposed = true;
        }

        private SectionType m_section;      //Parents section 
        private int m_index;                //Index in the enumerator
        private int m_initialIndex;         //Index of //Parents section
        private int m_waveformStartIndex;   //Index of first //Waveform
        private int m_channelStartIndex;    //Index of first //Channel
        private int m_sectionStartIndex;    //Index of first //Sub Section
        private int m_aliasStartIndex;      //Index of first //Alias
        private int m_parameterStartIndex;  //Index of first //Parameter
        private int m_end;                  //Max Index
        private int m_sectionStartBFSIndex ;//Index of first //Sub section enumerator
        private SectionTypeBFSEnumerator m_sectionEnumerator;
    }
}
