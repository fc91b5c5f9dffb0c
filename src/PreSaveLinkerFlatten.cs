/*
 * Writes each resolved linkage back to its text form before the tree is saved, the inverse of the
 * post-load patch. The visitor walks depth-first from the root, and for every regular and temp
 * property of each node it copies the NodePath of a linked dependent object into
 * DependentNodeProperty.Path and of a linked channel object into DataSourceNodeProperty.Channel.
 * Unlike the post-load walk it sets no parent pointers and changes no file paths; it only rewrites
 * these two strings.
 */
namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// A visitor pattern visitor.
    /// </summary>
    internal class PreSaveLinkerFlatten : IVisitor
    {
        /// <summary>
        /// Root node of the hierarchy being flattened.
        /// </summary>
        private RootType _root;

        public PreSaveLinkerFlatten( RootType root )
        {
            _root = root;
        }

        /// <summary>
        /// A link whose object is null keeps its string as it is, so a path that FindNode could not
        /// resolve at load time is saved with its original text instead of being cleared. Only
        /// DependentNodeProperty and DataSourceNodeProperty items are touched; other item kinds
        /// pass through unchanged.
        /// </summary>
        private void FlattenProperty( PropertyType property, ref BaseNodeType element )
        {
            if (property.Item is DependentNodeProperty)
            {
                DependentNodeProperty dependentProperty = property.Item as DependentNodeProperty;
                if (dependentProperty.m_dependentObject != null)
                {
                    // The saved text is taken from the linked node's NodePath at save time, not
                    // from the string that was read at load.
                    dependentProperty.Path = dependentProperty.m_dependentObject.NodePath;
                }
            }
            else if (property.Item is DataSourceNodeProperty)
            {
                DataSourceNodeProperty dataSourceProperty = property.Item as DataSourceNodeProperty;
                if (dataSourceProperty.m_channelObject != null)
                {
                    dataSourceProperty.Channel = dataSourceProperty.m_channelObject.NodePath;
                }
            }
        }

        /// <summary>
        /// Temp properties are flattened as well as regular ones, and a null Properties or
        /// TempProperties list is simply skipped.
        /// </summary>
        private void FlattenProperties(ref BaseNodeType element)
        {
            if (element.Properties != null)
            {
                foreach (PropertyType property in element.Properties)
                {
                    FlattenProperty(property, ref element);
                }
            }
            if (element.TempProperties != null)
            {
                foreach (PropertyType property in element.TempProperties)
                {
                    FlattenProperty( property, ref element );
                }
            }
        }

        public void Visit(BaseNodeType element)
        {
            FlattenProperties( ref element );
        }

        public void Visit(ChannelType element)
        {
            // The element is copied into a BaseNodeType local because C# requires a ref argument
            // to be a variable of exactly the parameter's type, so a ChannelType variable cannot
            // be passed as ref BaseNodeType. The same copy appears in each typed Visit below.
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );
        }

        public void Visit(ParameterType element)
        {
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );
        }

        /// <summary>
        /// The section's own properties are flattened first, then its waveforms, parameters,
        /// aliases, channels and nested sections.
        /// </summary>
        public void Visit(SectionType element)
        {
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );

            if (element.Waveform != null)
            {
                foreach (WaveformType childWaveform in element.Waveform)
                {
                    childWaveform.Accept( this );
                }
            }
            if (element.Parameter != null)
            {
                foreach (ParameterType childParameter in element.Parameter)
                {
                    childParameter.Accept( this );
                }
            }
            if (element.Alias != null)
            {
                foreach (AliasType childAlias in element.Alias)
                {
                    childAlias.Accept( this );
                }
            }
            if (element.Channel != null)
            {
                foreach (ChannelType childChannel in element.Channel)
                {
                    childChannel.Accept( this );
                }
            }
            if (element.Section != null)
            {
                foreach (SectionType childSection in element.Section)
                {
                    childSection.Accept( this );
                }
            }
        }

        public void Visit(AliasType element)
        {
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );
        }

        public void Visit(TargetType element)
        {
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );

            if (element.Section != null)
            {
                foreach (SectionType childSection in element.Section)
                {
                    childSection.Accept( this );
                }
            }
        }

        public void Visit(TargetSectionsType element)
        {
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );

            if (element.Target != null)
            {
                foreach (TargetType childTarget in element.Target)
                {
                    childTarget.Accept( this );
                }
            }
        }

        /// <summary>
        /// Flattens the root's own properties, then the target sections branch, then the top-level
        /// sections, reaching the same child collections that the post-load walk relinks.
        /// </summary>
        public void Visit(RootType element)
        {
            BaseNodeType newElement = element;
            FlattenProperties( ref newElement );

            if (element.TargetSections != null)
            {
                element.TargetSections.Accept( this );
            }
            
            if (element.Section != null)
            {
                foreach (SectionType childSection in element.Section)
                {
                    childSection.Accept( this );
                }
            }   
        }
    }   // class PreSaveLinkerFlatten
}   // namespace
