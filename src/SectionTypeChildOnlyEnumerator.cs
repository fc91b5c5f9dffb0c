/*
 * Lists only the direct children of a section, with no recursion: the index runs over waveforms,
 * then channels, aliases, parameters and sub-sections, and Current maps it back to the matching
 * list. Boundaries are fixed at construction from the list counts, MoveNext only increments the
 * index, and MoveNext, Reset and Current throw once disposed.
 */
using System;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class SectionTypeChildOnlyEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>, IDisposable
    {
        /// <summary>
        /// True when the section has any child at all, which here is the same as m_end being above
        /// zero.
        /// </summary>
        public bool m_haveValidChildren = false;
        private bool m_disposed = false;
        public SectionTypeChildOnlyEnumerator(SectionType section)
        {
            m_section = section;                              
            m_waveformStartIndex = 0;
            // Example: 2 waveforms, 1 channel, no aliases, 1 parameter and 1 sub-section give
            // waveforms at 0-1, the channel at 2, the parameter at 3, the sub-section at 4 and
            // m_end 5. Empty lists collapse to equal boundaries and so never match in Current.
            // Counts are read once, so later changes to the lists are not seen.
            m_channelStartIndex =  m_waveformStartIndex + m_section.Waveform.Count();
            m_aliasStartIndex = m_channelStartIndex + m_section.Channel.Count();
            m_parameterStartIndex = m_aliasStartIndex + m_section.Alias.Count();
            m_sectionStartIndex = m_parameterStartIndex  + m_section.Parameter.Count();           
            m_end = m_sectionStartIndex + m_section.Section.Count();
            m_index = -1;           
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
                // -1 is the state after construction or Reset; the first MoveNext moves to 0, the
                // first item of whichever list comes first with items.
                if (m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Section node without calling MoveNext first " + m_index.ToString());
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
                else if (m_index >= m_sectionStartIndex && m_index < m_end)
                {
                    return m_section.Section.ElementAt<SectionType>(m_index - m_sectionStartIndex);
                }
                // Reached after MoveNext has returned false, since the index then sits at or past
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
            // The index rises on every call, even past the end; for an empty section m_end is 0,
            // so the first call already returns false.
            m_index++;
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
        }
        public void Dispose()
        {
            // Reset runs before the flag is set, because it throws once the enumerator is
            // disposed.
            Reset();
            m_section = null;           
            m_disposed = true;
        }

        private SectionType m_section;      //Parents section 
        private int m_index;                //Index in the enumerator
        private int m_waveformStartIndex;   //Index of first //Waveform
        private int m_channelStartIndex;    //Index of first //Channel
        private int m_sectionStartIndex;    //Index of first //Sub Section
        private int m_aliasStartIndex;      //Index of first //Alias
        private int m_parameterStartIndex;  //Index of first //Parameter
        private int m_end;                  //Max Index
    }
}
