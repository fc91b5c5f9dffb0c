/*
 * Restores in-memory links after a system storage tree has been deserialized. Starting from the
 * root, each Visit first hands its node to PatchLinkerForNode.RelinkPropertiesOfNode, which caches
 * the node by ID, sets property owners, resolves stored dependency and data-source paths by
 * searching from m_root, and rebases absolute file paths that sit under the document's directory.
 * Container visits then set each child's m_parent to the container before recursing into that
 * child. The walk is depth-first, so a node is relinked before any of its children.
 */
namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// A visitor pattern visitor.
    /// </summary>
    internal class PostLoadLinkerPatch : IVisitor
    {
        /// <summary>
        /// Root node used to resolve the linkages of every visited node.
        /// </summary>
        private RootType m_root;

        /// <summary>
        /// If root is null, visited nodes keep null linkage objects, absolute file paths stay
        /// absolute and no storage watcher monitoring is started, because RelinkProperty and
        /// RelinkPropertiesOfNode both check for a null root before doing that work.
        /// </summary>
        public PostLoadLinkerPatch(RootType root)
        {
            m_root = root;
        }

        public void Visit(BaseNodeType element)
        {
            // m_root is passed by ref only because RelinkPropertiesOfNode declares the parameter
            // that way; that method reads the root and never reassigns it, so the field is not
            // changed by the call.
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );                              
        }

        public void Visit(ChannelType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );
        }

        public void Visit(WaveformType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );
        }

        public void Visit(ParameterType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );
        }

        /// <summary>
        /// Children are walked as aliases, channels, parameters, waveforms, then nested sections.
        /// Each child's parent is assigned just before its own Accept, so by the time that child is
        /// relinked its m_parent already points at this section.
        /// </summary>
        public void Visit(SectionType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );

            // Recursive elements
            if (element.Alias != null)
            {
                foreach (AliasType childAlias in element.Alias)
                {
                    childAlias.m_parent = element;
                    childAlias.Accept( this );
                }
            }
            if (element.Channel != null)
            {
                foreach (ChannelType childChannel in element.Channel)
                {
                    childChannel.m_parent = element;
                    childChannel.Accept( this );
                }
            }
            if (element.Parameter != null)
            {
                foreach (ParameterType childParameter in element.Parameter)
                {
                    childParameter.m_parent = element;
                    childParameter.Accept( this );
                }
            }
            if (element.Waveform != null)
            {
                foreach (WaveformType childWaveform in element.Waveform)
                {
                    childWaveform.m_parent = element;
                    childWaveform.Accept( this );
                }
            }
            if (element.Section != null)
            {
                foreach (SectionType childSection in element.Section)
                {
                    childSection.m_parent = element;
                    childSection.Accept( this );
                }
            }
        }

        public void Visit(AliasType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );
        }

        /// <summary>
        /// A target only holds sections, and each one is linked back to the target as its parent
        /// before being visited.
        /// </summary>
        public void Visit(TargetType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );

            if (element.Section != null)
            {
                foreach (SectionType childSection in element.Section)
                {
                    childSection.m_parent = element;
                    childSection.Accept( this );
                }
            }
        }

        public void Visit(TargetSectionsType element)
        {
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );

            if (element.Target != null)
            {
                foreach (TargetType childTarget in element.Target)
                {
                    childTarget.m_parent = element;
                    childTarget.Accept( this );
                }
            }
        }

        public void Visit(RootType element)
        {
            // it is required that the element is always linked to the RootType in the object constructor.
            PatchLinkerForNode.RelinkPropertiesOfNode( element, ref m_root );

            // The target sections branch is walked before the top-level sections, and its parent
            // is the root itself.
            if (element.TargetSections != null)
            {
                element.TargetSections.m_parent = element;
                element.TargetSections.Accept( this );
            }
            if (element.Section != null)
            {
                foreach (SectionType childSection in element.Section)
                {
                    childSection.m_parent = element;
                    childSection.Accept( this );
                }
            }   
        }
    }   // class PostLoadLinkerPatch
}   // namespace
