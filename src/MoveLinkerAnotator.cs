using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Class used to anotate any linkages to other nodes within the system storage that require patching after a MOVE operation of nodes.
    /// </summary>
    internal class MoveLinkerAnotator : IVisitor
    {
        /// <summary>
        /// Member variable to ignore pointers to node which still have a chance at having a pointer to a moved node
        /// so that when the recursive function GetRelativeString is called, the return value will not be a good value.
        /// e.g. if the source node is X.Y.Z and we want to move a node with a parent of Y.Z, then any linkages
        /// from node X.Y.Z or X.Y would both return as being relative to Y.Z.  The correct behaviour would be for 
        /// X.Y.Z to know of X.Y.Z but X.Y still would have to update its linkage.
        /// </summary>
        BaseNodeType m_nodeToMove = null;

        /// <summary>
        /// Member variable that maps nodes in the destination hierarchy to a list of dependent properties
        /// that were linked to the source hierarchy.  The linkage here is recorded as the property name of 
        /// the linked node, and the linked address.  This new linkage can then be corrected in a post-move function.
        /// </summary>
        Dictionary<BaseNodeType, Dictionary<string, BaseNodeType>> m_anotations = null;

        /// <summary>
        /// Constructor that initializes this class.  Sets up default values for m_nodeToMove
        /// </summary>
        /// <param name="nodeToMove"></param>
        internal MoveLinkerAnotator(BaseNodeType nodeToMove)
        {
            // Links are recorded only when they point at this node or at something relative to it.
            m_nodeToMove = nodeToMove;
            m_anotations = new Dictionary<BaseNodeType,Dictionary<string, BaseNodeType>>();
        }

        /// <summary>
        /// Method called after a move to restore all saved linkages.
        /// </summary>
        internal void RestoreAnotation()
        {
            // Iterate over all nodes in the source hierarchy.
            foreach (KeyValuePair<BaseNodeType, Dictionary<string, BaseNodeType>> pair1 in m_anotations)
            {
                BaseNodeType nodeToPatch = pair1.Key;
                // The outer key is the node that holds the link, the inner key is the property
                // name, and the value is the linked node.
                foreach (KeyValuePair<string, BaseNodeType> pair2 in pair1.Value)
                {
                    // Determine if the node to patch still exists
                    PropertyContent propertyType;
                    // Properties removed since the scan are skipped without error.
                    if (nodeToPatch.GetNodePropertyType(pair2.Key, out propertyType))
                    {
                        BaseNodeType sourceNode = pair2.Value;
                        // Writes the same node object back through the setter, so the stored link
                        // follows the node to its new place.
                        if (propertyType == PropertyContent.K_DEPENDENTNODE)
                        {
                            nodeToPatch.SetDependentNodeValue(pair2.Key, sourceNode);
                        }
                        else if (propertyType == PropertyContent.K_DATASOURCENODE)
                        {
                            nodeToPatch.SetDataSourceValue(pair2.Key, sourceNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Temporary properties are scanned too, so their links are also restored after the move.
        /// </summary>
        private void PreProcessingElement(BaseNodeType element)
        {
            if (element.Properties != null)
            {
                foreach (PropertyType property in element.Properties)
                {
                    PreProcessingSinglePropertyStep(property, ref element);
                }
            }
            if (element.TempProperties != null)
            {
                foreach( PropertyType tProperty in element.TempProperties )
                {
                    PreProcessingSinglePropertyStep(tProperty, ref element);
                }
            }
        }

        private void PreProcessingSinglePropertyStep(PropertyType property, ref BaseNodeType element)
        {
            // Do a performace check to see if the node has any node linkages.  
            // The node will always have linkages if the property type is either DEPENDENTNODE or DATASOURCE.
            if (property.Item is DependentNodeProperty)
            {
                DependentNodeProperty dependentProperty = property.Item as DependentNodeProperty;
                // A link that was never resolved is null and is not recorded.
                if (dependentProperty.m_dependentObject != null
                    && dependentProperty.m_dependentObject.IsNodeRelative(m_nodeToMove))
                {
                    if (m_anotations.ContainsKey(element) == false)
                    {
                        m_anotations.Add(element, new Dictionary<string, BaseNodeType>());
                    }
                    // Dictionary.Add throws if a node has two properties with the same name that
                    // both link into the moved part.
                    m_anotations[element].Add(property.Name, dependentProperty.m_dependentObject);
                }
            }
            else if (property.Item is DataSourceNodeProperty)
            {
                DataSourceNodeProperty dataSourceProperty = property.Item as DataSourceNodeProperty;
                if (dataSourceProperty.m_channelObject != null
                    && dataSourceProperty.m_channelObject.IsNodeRelative(m_nodeToMove))
                {
                    if (m_anotations.ContainsKey(element) == false)
                    {
                        m_anotations.Add(element, new Dictionary<string, BaseNodeType>());
                    }
                    // The same duplicate-name rule applies to data source links.
                    m_anotations[element].Add(property.Name, dataSourceProperty.m_channelObject);
                }
            }
        }

        private void ProcessNodeProperties( BaseNodeType element )
        {
            PreProcessingElement( element );
        }

        #region IVisitor Members

        /// <summary>
        /// Leaf nodes only record their own properties.
        /// </summary>
        public void Visit(BaseNodeType element)
        {
            ProcessNodeProperties( element );
        }

        public void Visit(ChannelType element)
        {
            ProcessNodeProperties( element );
        }

        public void Visit(ParameterType element)
        {
            ProcessNodeProperties( element );
        }

        public void Visit(SectionType element)
        {
            // The node's own properties are recorded before its children are visited.
            ProcessNodeProperties( element );
            if (element.Waveform != null)
            {
                foreach (WaveformType childWaveform in element.Waveform)
                {
                    childWaveform.Accept( this );
                }
            }
            if (element.Alias != null)
            {
                foreach (AliasType childAlias in element.Alias)
                {
                    childAlias.Accept( this );
                }
            }
            if (element.Parameter != null)
            {
                foreach (ParameterType childParameter in element.Parameter)
                {
                    childParameter.Accept( this );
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
            ProcessNodeProperties( element );
        }

        public void Visit(TargetType element)
        {
            ProcessNodeProperties( element );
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
            ProcessNodeProperties( element );
            if (element.Target != null)
            {
                foreach (TargetType childTarget in element.Target)
                {
                    childTarget.Accept( this );
                }
            }
        }

        public void Visit(RootType element)
        {
            ProcessNodeProperties( element );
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

        #endregion
    }   // class MoveLinkerAnotator
}   // namespace
