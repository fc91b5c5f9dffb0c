namespace NationalInstruments.VeriStand.SystemStorage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SectionType : BaseNodeType, ICloneable
    {
        internal static ArrayCollectionUtils<SectionType> sectionFieldArrHelper = new ArrayCollectionUtils<SectionType>();
        internal static ArrayCollectionUtils<ChannelType> channelFieldArrHelper = new ArrayCollectionUtils<ChannelType>();
        internal static ArrayCollectionUtils<AliasType> aliasFieldArrHelper = new ArrayCollectionUtils<AliasType>();
        internal static ArrayCollectionUtils<ParameterType> parameterFieldArrHelper = new ArrayCollectionUtils<ParameterType>();
        internal static ArrayCollectionUtils<WaveformType> waveformFieldArrHelper = new ArrayCollectionUtils<WaveformType>();
        private List<SectionType> sectionField;
        private List<ChannelType> channelField;
        private List<AliasType> aliasField;
        private List<ParameterType> parameterField;
        private List<WaveformType> waveformField;

        internal SectionType()
        {
            this.Section = new List<SectionType>();
            this.Channel = new List<ChannelType>();
            this.Alias = new List<AliasType>();
            this.Waveform = new List<WaveformType>();
            this.Parameter = new List<ParameterType>();
        }

        public SectionType(string nodeName, string type_guid) :
                base(nodeName, type_guid)
        {
            this.Section = new List<SectionType>();
            this.Channel = new List<ChannelType>();
            this.Alias = new List<AliasType>();
            this.Waveform = new List<WaveformType>();
            this.Parameter = new List<ParameterType>();
        }

        public SectionType(SectionType toCopy) :
                base(toCopy)
        {
            this.Section = new List<SectionType>();
            this.Channel = new List<ChannelType>();
            this.Alias = new List<AliasType>();
            this.Waveform = new List<WaveformType>();
            this.Parameter = new List<ParameterType>();
        }

        public override NodeType GetNodeType()
        {
            return NodeType.K_SECTION;
        }

        public override BaseNodeType[] GetNodeChildren(bool deep, TraversalMode mode)
        {
            List<BaseNodeType> cresult = new List<BaseNodeType>();
            if (!deep)
            {
                if (this.Channel != null)
                {
                    foreach (ChannelType nodet in Channel)
                    {
                        cresult.Add(nodet);
                    }
                }

                if (this.Alias != null)
                {
                    foreach (AliasType nodet in Alias)
                    {
                        cresult.Add(nodet);
                    }
                }

                if (this.Section != null)
                {
                    foreach (SectionType nodet in Section)
                    {
                        cresult.Add(nodet);
                    }
                }

                if (this.Waveform != null)
                {
                    foreach (WaveformType nodet in Waveform)
                    {
                        cresult.Add(nodet);
                    }
                }

                if (this.Parameter != null)
                {
                    foreach (ParameterType nodet in Parameter)
                    {
                        cresult.Add(nodet);
                    }
                }
            }
            else
            {
                IEnumerator<BaseNodeType> enumerator = null;
                if (mode == TraversalMode.K_BFS)
                {
                    enumerator = this.BFSEnumerator;
                }
                else
                {
                    enumerator = this.DFSEnumerator;
                }

                enumerator.MoveNext(); // skip itself

                while (enumerator.MoveNext())
                {
                    cresult.Add(enumerator.Current);
                }
            }

            return cresult.ToArray();
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override IInspectorResult Accept(IVisitorWithInspection visitorInspection)
        {
            return visitorInspection.Visit(this);
        }

        protected override void RemoveChildNode(BaseNodeType node)
        {
            if (this.Alias != null)
            {
                int index = this.Alias.FindIndex(
                                    delegate(AliasType alias)
                                    {
                                        return alias.Name == node.Name;
                                    });
                if (index >= 0)
                {
                    this.Alias.RemoveAt(index);
                }
            }

            // remove from section field
            if (this.Section != null)
            {
                int index = this.Section.FindIndex(
                                    delegate(SectionType section)
                                    {
                                        return section.Name == node.Name;
                                    });
                if (index >= 0)
                {
                    this.Section.RemoveAt(index);
                }
            }

            if (this.Channel != null)
            {
                int index = this.Channel.FindIndex(
                                    delegate(ChannelType channel)
                                    {
                                        return channel.Name == node.Name;
                                    });
                if (index >= 0)
                {
                    this.Channel.RemoveAt(index);
                }
            }

            if (this.Waveform != null)
            {
                int index = this.Waveform.FindIndex(
                                    delegate(WaveformType waveform)
                                    {
                                        return waveform.Name == node.Name;
                                    });
                if (index >= 0)
                {
                    this.Waveform.RemoveAt(index);
                }
            }

            if (this.Parameter != null)
            {
                int index = this.Parameter.FindIndex(
                                    delegate(ParameterType parameter)
                                    {
                                        return parameter.Name == node.Name;
                                    });
                if (index >= 0)
                {
                    this.Parameter.RemoveAt(index);
                }
            }

            this.OnCollectionChanged(
                                    new System.Collections.Specialized.NotifyCollectionChangedEventArgs(
                                            System.Collections.Specialized.NotifyCollectionChangedAction.Remove, node));
        }

        protected override bool IsAcceptableChildNodeType(BaseNodeType node)
        {
            NodeType ntype = node.GetNodeType();
            switch (ntype)
            {
                case NodeType.K_SECTION:
                case NodeType.K_CHANNEL:
                case NodeType.K_ALIAS:
                case NodeType.K_WAVEFORM:
                case NodeType.K_PARAMETER:
                    return true;
            }

            return false;
        }

        protected override bool AttachedChildNode(BaseNodeType node, bool relinkNeeded)
        {
            BaseNodeType pnode = this;
            NodeType nt = node.GetNodeType();
            switch (nt)
            {
                case NodeType.K_ALIAS:
                    AliasType alias_node = node as AliasType;
                    return SectionType.aliasFieldArrHelper.AddChildNode(
                                        ref this.aliasField,
                                        ref pnode,
                                        alias_node,
                                        relinkNeeded);
                case NodeType.K_CHANNEL:
                    ChannelType chan_node = node as ChannelType;
                    return SectionType.channelFieldArrHelper.AddChildNode(
                                        ref this.channelField,
                                        ref pnode,
                                        chan_node,
                                        relinkNeeded);
                case NodeType.K_SECTION:
                    SectionType section_node = node as SectionType;
                    return SectionType.sectionFieldArrHelper.AddChildNode(
                                        ref this.sectionField,
                                        ref pnode,
                                        section_node,
                                        relinkNeeded);
                case NodeType.K_WAVEFORM:
                    WaveformType wave_node = node as WaveformType;
                    return SectionType.waveformFieldArrHelper.AddChildNode(
                                        ref this.waveformField,
                                        ref pnode,
                                        wave_node,
                                        relinkNeeded);
                case NodeType.K_PARAMETER:
                    ParameterType param_node = node as ParameterType;
                    return SectionType.parameterFieldArrHelper.AddChildNode(
                                        ref this.parameterField,
                                        ref pnode,
                                        param_node,
                                        relinkNeeded);
            }

            throw new InvalidOperationException("Attaching unsupported child type");
        }

        public void AttachedChildNodeWithoutCheck(BaseNodeType node)
        {
            BaseNodeType pnode = this;
            NodeType nt = node.GetNodeType();
            switch (nt)
            {
                case NodeType.K_SECTION:
                    SectionType section_node = node as SectionType;
                    SectionType.sectionFieldArrHelper.AddChildNodeWithoutCheckIfExistedBefore(
                                        ref this.sectionField,
                                        ref pnode,
                                        section_node);
                    return;
                case NodeType.K_PARAMETER:
                    ParameterType parameterNode = node as ParameterType;
                    SectionType.parameterFieldArrHelper.AddChildNodeWithoutCheckIfExistedBefore(
                                        ref this.parameterField,
                                        ref pnode,
                                        parameterNode);
                    return;
            }

            throw new InvalidOperationException("Attaching unsupported child type");
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public SectionType Clone()
        {
            return new SectionType(this);
        }

        public override BaseNodeType ShallowCopy()
        {
            return this.Clone();
        }

        public override BaseNodeType DeepCopy()
        {
            SectionType cloaned = this.Clone();

            SectionType.sectionFieldArrHelper.DuplicateChildNodes(
                         ref this.sectionField,
                         ref cloaned.sectionField);

            SectionType.channelFieldArrHelper.DuplicateChildNodes(
                         ref this.channelField,
                         ref cloaned.channelField);

            SectionType.aliasFieldArrHelper.DuplicateChildNodes(
                         ref this.aliasField,
                         ref cloaned.aliasField);

            SectionType.waveformFieldArrHelper.DuplicateChildNodes(
                         ref this.waveformField,
                         ref cloaned.waveformField);

            SectionType.parameterFieldArrHelper.DuplicateChildNodes(
                         ref this.parameterField,
                         ref cloaned.parameterField);

            return cloaned;
        }

        public override IEnumerator GetEnumerator()
        {
            return this.DFSEnumerator;
        }

        public override IEnumerator<BaseNodeType> BFSEnumerator
        {
            get
            {
                return new SectionTypeBFSEnumerator(this);
            }
        }

        public override IEnumerator<BaseNodeType> DFSEnumerator
        {
            get
            {
                return new SectionTypeDFSEnumerator(this);
            }
        }

        public override IEnumerator<BaseNodeType> ChildOnlyEnumerator
        {
            get
            {
                return new SectionTypeChildOnlyEnumerator(this);
            }
        }

        public override IEnumerator ChildOnlyObjectEnumerator
        {
            get
            {
                return new SectionTypeChildOnlyEnumerator(this);
            }
        }

        public bool AddMultipleSectionType(ref SectionType[] newNodes,
                DuplicateOp op = DuplicateOp.Assert)
        {
            BaseNodeType pnode = this;
            return SectionType.sectionFieldArrHelper.AddChildNodes(
                                  ref this.sectionField,
                                  ref pnode,
                                  ref newNodes,
                                  true,
                                  op);
        }

        public bool ReorderSectionTypeChildNodes(BaseNodeType[] orderedList)
        {
            return SectionType.sectionFieldArrHelper.ReorderChildNodes(
                                  this,
                                  ref this.sectionField,
                                  orderedList);
        }

        public BaseNodeType[] GetSectionTypeChildNodes()
        {
            List<BaseNodeType> cresult = new List<BaseNodeType>();

            if (this.sectionField != null)
            {
                foreach (SectionType nodet in this.sectionField)
                {
                    cresult.Add(nodet);
                }
            }

            // If no child node returned, the array will be empty
            return cresult.ToArray();
        }

        public bool AddMultipleChannelType(ref ChannelType[] newNodes,
                DuplicateOp op = DuplicateOp.Assert)
        {
            BaseNodeType pnode = this;
            return SectionType.channelFieldArrHelper.AddChildNodes(
                                  ref this.channelField,
                                  ref pnode,
                                  ref newNodes,
                                  true,
                                  op);
        }

        public bool ReorderChannelTypeChildNodes(BaseNodeType[] orderedList)
        {
            return SectionType.channelFieldArrHelper.ReorderChildNodes(
                                  this,
                                  ref this.channelField,
                                  orderedList);
        }

        public BaseNodeType[] GetChannelTypeChildNodes()
        {
            List<BaseNodeType> cresult = new List<BaseNodeType>();

            if (this.channelField != null)
            {
                foreach (ChannelType nodet in this.channelField)
                {
                    cresult.Add(nodet);
                }
            }

            // If no child node returned, the array will be empty
            return cresult.ToArray();
        }

        public bool AddMultipleAliasType(ref AliasType[] newNodes,
                DuplicateOp op = DuplicateOp.Assert)
        {
            BaseNodeType pnode = this;
            return SectionType.aliasFieldArrHelper.AddChildNodes(
                                  ref this.aliasField,
                                  ref pnode,
                                  ref newNodes,
                                  true,
                                  op);
        }

        public bool ReorderAliasTypeChildNodes(BaseNodeType[] orderedList)
        {
            return SectionType.aliasFieldArrHelper.ReorderChildNodes(
                                  this,
                                  ref this.aliasField,
                                  orderedList);
        }

        public BaseNodeType[] GetAliasTypeChildNodes()
        {
            List<BaseNodeType> cresult = new List<BaseNodeType>();

            if (this.aliasField != null)
            {
                foreach (AliasType nodet in this.aliasField)
                {
                    cresult.Add(nodet);
                }
            }

            // If no child node returned, the array will be empty
            return cresult.ToArray();
        }

        public bool AddMultipleParameterType(ref ParameterType[] newNodes,
                DuplicateOp op = DuplicateOp.Assert)
        {
            BaseNodeType pnode = this;
            return SectionType.parameterFieldArrHelper.AddChildNodes(
                                  ref this.parameterField,
                                  ref pnode,
                                  ref newNodes,
                                  true,
                                  op);
        }

        public bool ReorderParameterTypeChildNodes(BaseNodeType[] orderedList)
        {
            return SectionType.parameterFieldArrHelper.ReorderChildNodes(
                                  this,
                                  ref this.parameterField,
                                  orderedList);
        }

        public BaseNodeType[] GetParameterTypeChildNodes()
        {
            List<BaseNodeType> cresult = new List<BaseNodeType>();

            if (this.parameterField != null)
            {
                foreach (ParameterType nodet in this.parameterField)
                {
                    cresult.Add(nodet);
                }
            }

            // If no child node returned, the array will be empty
            return cresult.ToArray();
        }

        public bool AddMultipleWaveformType(ref WaveformType[] newNodes,
                DuplicateOp op = DuplicateOp.Assert)
        {
            BaseNodeType pnode = this;
            return SectionType.waveformFieldArrHelper.AddChildNodes(
                                  ref this.waveformField,
                                  ref pnode,
                                  ref newNodes,
                                  true,
                                  op);
        }

        public bool ReorderWaveformTypeChildNodes(BaseNodeType[] orderedList)
        {
            return SectionType.waveformFieldArrHelper.ReorderChildNodes(
                                  this,
                                  ref this.waveformField,
                                  orderedList);
        }

        public BaseNodeType[] GetWaveformTypeChildNodes()
        {
            List<BaseNodeType> cresult = new List<BaseNodeType>();

            if (this.waveformField != null)
            {
                foreach (WaveformType nodet in this.waveformField)
                {
                    cresult.Add(nodet);
                }
            }

            // If no child node returned, the array will be empty
            return cresult.ToArray();
        }

        [System.Xml.Serialization.XmlElementAttribute("Section")]
        public List<SectionType> Section
        {
            get
            {
                return this.sectionField;
            }

            set
            {
                if (this.sectionField != value)
                {
                    this.sectionField = value;
                    this.RaisePropertyChanged("Section");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Channel")]
        public List<ChannelType> Channel
        {
            get
            {
                return this.channelField;
            }

            set
            {
                if (this.channelField != value)
                {
                    this.channelField = value;
                    this.RaisePropertyChanged("Channel");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Alias")]
        public List<AliasType> Alias
        {
            get
            {
                return this.aliasField;
            }

            set
            {
                if (this.aliasField != value)
                {
                    this.aliasField = value;
                    this.RaisePropertyChanged("Alias");
                }
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public List<ParameterType> Parameter
        {
            get
            {
                return this.parameterField;
            }

            set
            {
                if (this.parameterField != value)
                {
                    this.parameterField = value;
                    this.RaisePropertyChanged("Parameter");
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Waveform")]
        public List<WaveformType> Waveform
        {
            get
            {
                return this.waveformField;
            }

            set
            {
                if (this.waveformField != value)
                {
                    this.waveformField = value;
                    this.RaisePropertyChanged("Waveform");
                }
            }
        }
    }

    internal class SectionTypeDFSEnumerator : IEnumerator<BaseNodeType>
    {
        private SectionType m_section;
        private int m_index;
        private int m_initialIndex;
        private int m_waveformStartIndex;
        private int m_channelStartIndex;
        private int m_sectionStartIndex;
        private int m_aliasStartIndex;
        private int m_parameterStartIndex;
        private int m_end;
        private SectionTypeDFSEnumerator m_sectionEnumerator;
        private bool m_disposed;

        public SectionTypeDFSEnumerator(SectionType section)
        {
            this.m_section = section;
            this.m_initialIndex = 0;
            this.m_waveformStartIndex = 1;
            this.m_channelStartIndex = this.m_waveformStartIndex + this.m_section.Waveform.Count;
            this.m_aliasStartIndex = this.m_channelStartIndex + this.m_section.Channel.Count;
            this.m_parameterStartIndex = this.m_aliasStartIndex + this.m_section.Alias.Count;
            this.m_sectionStartIndex = this.m_parameterStartIndex + this.m_section.Parameter.Count;
            this.m_end = this.m_sectionStartIndex + this.m_section.Section.Count;

            this.m_index = -1;
            this.m_sectionEnumerator = null;
            this.m_disposed = false;
        }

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
                if (this.m_disposed == true)
                {
                    throw new InvalidOperationException("Object is already disposed");
                }

                if (this.m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Section node without initializing " + m_index);
                }
                else if (this.m_index == m_initialIndex)
                {
                    return this.m_section;
                }
                else if (this.m_index >= m_waveformStartIndex && this.m_index < m_channelStartIndex)
                {
                    return this.m_section.Waveform.ElementAt(this.m_index - this.m_waveformStartIndex);
                }
                else if (this.m_index >= m_channelStartIndex && this.m_index < m_aliasStartIndex)
                {
                    return this.m_section.Channel.ElementAt(this.m_index - this.m_channelStartIndex);
                }
                else if (this.m_index >= m_aliasStartIndex && this.m_index < m_parameterStartIndex)
                {
                    return this.m_section.Alias.ElementAt(this.m_index - this.m_aliasStartIndex);
                }
                else if (this.m_index >= m_parameterStartIndex && this.m_index < m_sectionStartIndex)
                {
                    return this.m_section.Parameter.ElementAt(this.m_index - this.m_parameterStartIndex);
                }
                else if (this.m_index >= m_sectionStartIndex && this.m_index < m_end)
                {
                    if (this.m_sectionEnumerator != null)
                    {
                        return this.m_sectionEnumerator.Current;
                    }
                    else
                    {
                        SectionType sectionInfo = this.m_section.Section.ElementAt(this.m_index - this.m_sectionStartIndex);
                        this.m_sectionEnumerator = sectionInfo.DFSEnumerator as SectionTypeDFSEnumerator;
                        this.m_sectionEnumerator.MoveNext();
                        return this.m_sectionEnumerator.Current;
                    }
                }

                throw new IndexOutOfRangeException("Iterating Section Node out of bounds " + this.m_index);
            }
        }

        public bool MoveNext()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            if (this.m_sectionEnumerator != null && this.m_sectionEnumerator.MoveNext())
            {
                return true;
            }

            this.m_sectionEnumerator = null;
            this.m_index++;

            if (this.m_index < this.m_end)
            {
                // Reading Current starts the child enumerator of a subsection slot, so a walk
                // that only moves still goes through the subsection.
                _ = this.Current;
                return true;
            }

            return false;
        }

        public void Reset()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            this.m_index = -1;
            this.m_sectionEnumerator = null;
        }

        public void Dispose()
        {
            this.Reset();
            this.m_section = null;
            m_disposed = true;
        }
    }
}
