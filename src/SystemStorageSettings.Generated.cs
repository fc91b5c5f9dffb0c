namespace NationalInstruments.VeriStand.SystemStorage {
    using System;
    using Switch = System.Diagnostics.Debug;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System.Linq;
    using Assert = System.Diagnostics.Debug;
    using System.CodeDom.Compiler;
    
    
    internal class TargetSectionsTypeChildOnlyEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>, System.IDisposable, System.Collections.IEnumerator {
        
        private TargetSectionsType m_targetSections;
        
        private int m_index;
        
        private int m_targetStartIndex;
        
        private int m_end;

        public bool m_haveValidChildren;
        
        private bool m_disposed;
    
        public TargetSectionsTypeChildOnlyEnumerator(TargetSectionsType targetSections) {
            m_targetSections = targetSections;
            m_targetStartIndex = 0;
            m_end = m_targetStartIndex + m_targetSections.Target.Count;
            m_index = -1;
            m_disposed = false;
            m_haveValidChildren = m_targetSections.Target.Count > 0;
        }
    
        object System.Collections.IEnumerator.Current {
            get {
                return this.Current;
            }
        }
    
        public BaseNodeType Current {
            get {
                if (m_disposed) {
                    throw new InvalidOperationException("Object is already disposed");
                }

                if (m_index == -1) {
                    throw new IndexOutOfRangeException("Iterating Section node without calling MoveNext first " + m_index);
                }
                if (m_index >= m_targetStartIndex && m_index < m_end) {
                    return (m_targetSections.Target.ElementAt(m_index - m_targetStartIndex));
                }
                throw new IndexOutOfRangeException("Iterating TargetSections Node out of bounds " + m_index);
            }
        }
        
        public bool MoveNext() {
            if (m_disposed) {
                throw new InvalidOperationException("Object is already disposed");
            }
            m_index = m_index + 1;
            if (m_index < m_end) {
                return true;
            }
            return false;
        }
        
        public void Reset() {
            if (m_disposed) {
                throw new InvalidOperationException("Object is already disposed");
            }
            m_index =  - 1;
        }
        
        public void Dispose() {
            Reset();
            m_targetSections = null;
            m_disposed = true;
        }
    }

[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class TargetType : BaseNodeType, System.ICloneable, ITreeCopy {
        
    private System.Collections.Generic.List<SectionType> sectionField;
    
    internal TargetType() {
        Section = new List<SectionType>();
    }
    
    public TargetType(string nodeName, string type_guid) : base(nodeName, type_guid) {
        Section = new List<SectionType>();
    }
    
    public TargetType(TargetType toCopy) : base(toCopy) {
        Section = new List<SectionType>();
    }
    
    public override NodeType GetNodeType() {
        return NodeType.K_TARGET;
    }
    
    public override BaseNodeType[] GetNodeChildren(bool deep, TraversalMode mode) {
        List<BaseNodeType> tempNodes = new List<BaseNodeType>();
        if (!deep) {
            if (null != Section) {
                foreach (var item in Section) {
                    tempNodes.Add(item);
                }
            }
        }
        else {
            System.Collections.Generic.IEnumerator<BaseNodeType> iterator = null;
            if (mode == TraversalMode.K_BFS) {
                iterator = this.BFSEnumerator;
            }
            else {
                iterator = this.DFSEnumerator;
            }
            iterator.MoveNext();
            while (iterator.MoveNext()) {
                tempNodes.Add(iterator.Current);
            }
        }            
        return tempNodes.ToArray();
    }
    
    public override void Accept(IVisitor visitor) {
        visitor.Visit(this);
    }
    
    public override IInspectorResult Accept(IVisitorWithInspection visitorInspection) {
        return visitorInspection.Visit(this);
    }
    
    protected override void RemoveChildNode(BaseNodeType node) {
        if (null != Section) {
            int pos = Section.FindIndex(delegate(SectionType section) { return section.Name == node.Name; }); 
            if (pos >= 0) {
                Section.RemoveAt(pos);
            }
        }
        OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, node));
    }

    protected override bool IsAcceptableChildNodeType(BaseNodeType node)
    {
        NodeType childNodeType = node.GetNodeType();
        if (childNodeType == NodeType.K_SECTION)
            return true;
        return false;
    }

    protected override bool AttachedChildNode(BaseNodeType node, bool relinkNeeded)
    {
        NodeType childNodeType = node.GetNodeType();
        if (childNodeType == NodeType.K_SECTION) {
            BaseNodeType thisObj = this;
            SectionType toAdd = node as SectionType;
            return sectionFieldArrHelper.AddChildNode(ref sectionField, ref thisObj, toAdd, relinkNeeded);
        }
        throw new InvalidOperationException("Attaching unsupported child type");
    }

    object System.ICloneable.Clone() {
        return this.Clone();
    }
        
    public TargetType Clone() {
        return new TargetType(this);
    }
    
    public override BaseNodeType ShallowCopy() {
        return Clone();
    }

    public override BaseNodeType DeepCopy() {
        TargetType newCopy = Clone();
        sectionFieldArrHelper.DuplicateChildNodes(ref sectionField, ref (newCopy.sectionField));    
        return newCopy;
    }
    
    public override System.Collections.IEnumerator GetEnumerator() {
        return DFSEnumerator;
    }
    
    public override IEnumerator<BaseNodeType> BFSEnumerator {
        get {
            return new TargetTypeBFSEnumerator(this);
        }
    }
    
    public override IEnumerator<BaseNodeType> DFSEnumerator {
        get {
            return new TargetTypeDFSEnumerator(this);
        }
    }
    
    public System.Collections.IEnumerator DFSObjectEnumerator {
        get {
            return new TargetTypeDFSEnumerator(this);
        }
    }

    public override IEnumerator<BaseNodeType> ChildOnlyEnumerator {
        get {
            return new TargetTypeChildOnlyEnumerator(this);
        }
    }

    public override System.Collections.IEnumerator ChildOnlyObjectEnumerator {
        get {
            return new TargetTypeChildOnlyEnumerator(this);
        }
    }

    public bool AddMultipleSectionType(ref SectionType[] newNodes, DuplicateOp op = DuplicateOp.Assert) {
        BaseNodeType thisObj = this;
        return sectionFieldArrHelper.AddChildNodes(ref sectionField, ref thisObj, ref newNodes, true, op);
    }

    public bool ReorderSectionTypeChildNodes(BaseNodeType[] orderedList) {
        return sectionFieldArrHelper.ReorderChildNodes(this, ref sectionField, orderedList);
    }

    public BaseNodeType[] GetSectionTypeChildNodes() {
        List<BaseNodeType> tempList = new List<BaseNodeType>();
        if (((sectionField != null) 
                    && (sectionField.Count > 0))) {
            foreach (var tmp in sectionField) {
                tempList.Add(tmp);
            }
        }
        return tempList.ToArray();
    }

    [System.Xml.Serialization.XmlElementAttribute("Section")]
    public System.Collections.Generic.List<SectionType> Section {
        get {
            return this.sectionField;
        }
        set {
            if ((object.ReferenceEquals(this.sectionField, value) != true)) {
                this.sectionField = value;
                this.RaisePropertyChanged("Section");
            }
        }
    }

    internal static ArrayCollectionUtils<SectionType> sectionFieldArrHelper = new ArrayCollectionUtils<SectionType>();
}
internal class TargetTypeDFSEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>, System.IDisposable, System.Collections.IEnumerator {
    
    private TargetType m_target;

    private int m_index;

    private int m_initialIndex;
    
    private int m_sectionStartIndex;
    
    private int m_end;

    private SectionTypeDFSEnumerator m_sectionEnumerator;

    private bool m_disposed;
    
    public TargetTypeDFSEnumerator(TargetType root) {
        m_target = root;
        m_initialIndex = 0;
        m_sectionStartIndex = 1;
        m_end = m_sectionStartIndex + m_target.Section.Count;
        m_index = -1;
        m_sectionEnumerator = null;
        m_disposed = false;
    }
    
    object System.Collections.IEnumerator.Current {
        get {
            return this.Current;
        }
    }
    
    public BaseNodeType Current {
        get {
            if (m_disposed) {
                throw new InvalidOperationException("Object is already disposed");
            }
            if (m_index == -1) {
                throw new IndexOutOfRangeException("Iterating Target node without initializing " + m_index);
            }
            if (m_index == m_initialIndex) {
                return m_target;
            }
            if ((m_index >= m_sectionStartIndex) && (m_index < m_end)) {
                if (m_sectionEnumerator != null) {
                    return m_sectionEnumerator.Current;
                }
                var childNode = m_target.Section.ElementAt(m_index - m_sectionStartIndex);
                m_sectionEnumerator = childNode.DFSEnumerator as SectionTypeDFSEnumerator;
                m_sectionEnumerator.MoveNext();
                return m_sectionEnumerator.Current;
            }
            throw new IndexOutOfRangeException("Iterating Target Node out of bounds " + m_index);
        }
    }
    
    public bool MoveNext() {
        if (m_disposed) {
            throw new InvalidOperationException("Object is already disposed");
        }
        if (m_sectionEnumerator != null && m_sectionEnumerator.MoveNext()) { 
            return true;
        }
        m_sectionEnumerator = null;
        m_index = m_index + 1;
        if (m_index < m_end) {
            // Reading Current starts the child enumerator of a section slot, so a walk that only
            // moves still goes through the section.
            _ = this.Current;
            return true;
        }
        return false;
    }
    
    public void Reset() {
        if (m_disposed) {
            throw new InvalidOperationException("Object is already disposed");
        }
        m_index =  - 1;
        m_sectionEnumerator = null;
    }
    
    public void Dispose() {
        Reset();
        m_target = null;
    }
}
internal class TargetTypeBFSEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>, System.IDisposable, System.Collections.IEnumerator {
    
    private TargetType m_target;

    private int m_index;

    private int m_initialIndex;
    
    private int m_sectionStartIndex;
    
    private int m_end;
    
    private int m_sectionStartBFSIndex;

    private SectionTypeBFSEnumerator m_sectionEnumerator;

    public bool m_haveValidChildren;
    
    private bool m_disposed;
    
    public TargetTypeBFSEnumerator(TargetType root) {
        m_target = root;
        m_initialIndex = 0;
        m_sectionStartIndex = 1;
        m_sectionStartBFSIndex = m_sectionStartIndex + m_target.Section.Count;
        m_end = m_sectionStartBFSIndex + m_target.Section.Count;
        m_index = -1;
        m_sectionEnumerator = null;
        m_haveValidChildren = m_target.Section.Count > 0;
    }
    
    object System.Collections.IEnumerator.Current {
        get {
            return this.Current;
        }
    }
    
    public BaseNodeType Current {
        get {
            if (m_disposed) {
                throw new InvalidOperationException("Object is already disposed");
            }

            if (m_index == -1) {
                throw new IndexOutOfRangeException("Iterating Target node without calling MoveNext()" + m_index);
            }
            if (m_index == m_initialIndex) {
                return m_target;
            }
            if ((m_index >= m_sectionStartIndex) && (m_index < m_sectionStartBFSIndex)) {
                return (m_target.Section.ElementAt(m_index - m_sectionStartIndex));
            }
            if ((m_index >= m_sectionStartBFSIndex) && (m_index < m_end)) {
                if (m_sectionEnumerator != null) {
                    return m_sectionEnumerator.Current;
                }
                throw new InvalidOperationException("Iterating BFS that have no valid children " + m_index);
            }
            throw new IndexOutOfRangeException("Iterating Target Node out of bounds " + m_index);
        }
    }
    
    public bool MoveNext() {
        if (m_disposed) {
            throw new InvalidOperationException("Object is already disposed");  
        }
        if (m_sectionEnumerator != null && m_sectionEnumerator.MoveNext()) { 
            return true;
        }
        m_sectionEnumerator = null;
        m_index = m_index + 1;
        if (m_index >= m_sectionStartBFSIndex && m_index < m_end) {
            do {
                var childNode = m_target.Section.ElementAt(m_index - m_sectionStartBFSIndex);
                m_sectionEnumerator = childNode.BFSEnumerator as SectionTypeBFSEnumerator;
                if (m_sectionEnumerator.m_haveValidChildren) {
                    m_sectionEnumerator.MoveNext();
                    m_sectionEnumerator.MoveNext();
                    break;
                }
                else {
                    m_sectionEnumerator = null;
                }
                m_index = m_index + 1;
            } while (m_index < m_end);
        }
        if (m_index < m_end) {
            return true;
        }
        return false;
    }
    
    public void Reset() {
        if (m_disposed) {
            throw new InvalidOperationException("Object is already disposed");
        }
        m_index =  - 1;
        m_sectionEnumerator = null;
    }
    
    public void Dispose() {
        Reset();
        m_target = null;
        m_disposed = true;
    }
}
internal class TargetTypeChildOnlyEnumerator : System.Collections.Generic.IEnumerator<BaseNodeType>, System.IDisposable, System.Collections.IEnumerator {
    
    private TargetType m_target;

    private int m_index;

    private int m_sectionStartIndex;

    private int m_end;
    
    public bool m_haveValidChildren;
    
    private bool m_disposed;
    
    public TargetTypeChildOnlyEnumerator(TargetType root) {
        m_target = root;
        m_sectionStartIndex = 0;
        m_end = m_sectionStartIndex + m_target.Section.Count;
        m_index = -1;
        m_haveValidChildren = m_target.Section.Count > 0;
    }
    
    object System.Collections.IEnumerator.Current {
        get {
            return this.Current;
        }
    }
    
    public BaseNodeType Current {
        get {
            if (m_disposed) {
                throw new InvalidOperationException("Object is already disposed");
            }
            if (m_index == -1) {
                throw new IndexOutOfRangeException("Iterating Target node without calling MoveNext()" + m_index);
            }
            if (m_index >= m_sectionStartIndex && m_index < m_end) {
                return (m_target.Section.ElementAt(m_index - m_sectionStartIndex));
            }
            throw new IndexOutOfRangeException("Iterating Target Node out of bounds " + m_index);
        }
    }
    
    public bool MoveNext() {
        if (m_disposed) {
            throw new InvalidOperationException("Object is already disposed");
        }
        m_index = m_index + 1;
        if (m_index < m_end) {
            return true;
        }
        return false;
    }
    
    public void Reset() {
        if (m_disposed) {
            throw new InvalidOperationException("Object is already disposed");
        }
        m_index =  - 1;
    }
    
    public void Dispose() {
        Reset();
        m_target = null;
        m_disposed = true;
    }
}

    public class TravNdMatchNodeTypeFilter : ITraverseNodeFilter
    {
        private NodeType m_toMatch;

        public TravNdMatchNodeTypeFilter(NodeType toMatch)
        {
            this.m_toMatch = toMatch;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if ((null != node) && node.GetNodeType() == m_toMatch)
            {
                return true;
            }
            return false;
        }
    }

    public class TravNdMatchPropertyType : ITraverseNodeFilter
    {
        PropertyContent propertyType;

        public TravNdMatchPropertyType(PropertyContent propertyType)
        {
            this.propertyType = propertyType;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            IEnumerable<string> properties = node.GetAllPropertiesWithType(this.propertyType);
            if (properties.Any())
                return true;
            return false;
        }
    }

    public class TravNdMatchChannelFilter : ITraverseNodeFilter
    {
        public enum ChannelFilterType : byte
        {
            K_CHAN_R = 0,
            K_CHAN_W = 1,
            K_CHAN_VOLT = 2,
            K_CHAN_FAULT = 3,
        }

        private uint m_bitFilter;
        private uint m_bitMask;

        public TravNdMatchChannelFilter(uint bitMask, uint bitFilter)
        {
            this.m_bitMask = bitMask;
            this.m_bitFilter = bitFilter;
        }

        public TravNdMatchChannelFilter(ChannelFilterType filterType)
        {
            switch (filterType)
            {
                case ChannelFilterType.K_CHAN_R:
                    this.m_bitMask = (uint)Flags.K_CHANNEL_READABLE;
                    this.m_bitFilter = this.m_bitMask;
                    break;
                case ChannelFilterType.K_CHAN_W:
                    this.m_bitMask = (uint)Flags.K_CHANNEL_WRITEABLE;
                    this.m_bitFilter = this.m_bitMask;
                    break;
                case ChannelFilterType.K_CHAN_FAULT:
                    this.m_bitMask = (uint)Flags.K_CHANNEL_FAULTEABLE;
                    this.m_bitFilter = this.m_bitMask;
                    break;
                case ChannelFilterType.K_CHAN_VOLT:
                    this.m_bitMask = 0x08;
                    this.m_bitFilter = this.m_bitMask;
                    break;
                default:
                    this.m_bitMask = 0xFF;
                    this.m_bitFilter = 0x00;
                    break;
            }
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            ChannelType channelNode = node as ChannelType;
            if ((null != channelNode) && ((channelNode.BitFields & m_bitMask) == (m_bitFilter & m_bitMask)))
            {
                return true;
            }
            return false;
        }
    }

    public class TravNdMatchWFMDataType : ITraverseNodeFilter
    {
        private WaveformTypeDataType m_dataType;

        public TravNdMatchWFMDataType(WaveformTypeDataType dataType)
        {
            this.m_dataType = dataType;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            WaveformType wfmNode = node as WaveformType;

            if ((null != wfmNode) && (wfmNode.DataType == this.m_dataType))
            {
                return true;
            }
            return false;
        }
    }

    public class TravNdMatchI32Property : ITraverseNodeFilter
    {
        private String m_propertyName;
        private Int32 m_value;

        public TravNdMatchI32Property(String propertyName, Int32 value)
        {
            this.m_propertyName = propertyName;
            this.m_value = value;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            int val;
            if (node.GetI32Property(this.m_propertyName, out val) && val == this.m_value)
            {
                return true;
            }

            return false;
        }
    }

    public class TravNdMatchBoolProperty : ITraverseNodeFilter
    {
        private String m_propertyName;
        private bool m_value;

        public TravNdMatchBoolProperty(String propertyName, bool value)
        {
            this.m_propertyName = propertyName;
            this.m_value = value;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            bool val;
            if (node.GetBooleanProperty(this.m_propertyName, out val) && (this.m_value == val))
            {
                return true;
            }

            return false;
        }
    }

    public class TravNdMatchU32Property : ITraverseNodeFilter
    {
        private String m_propertyName;
        private uint m_value;

        public TravNdMatchU32Property(String propertyName, uint value)
        {
            this.m_propertyName = propertyName;
            this.m_value = value;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            uint val;
            if (node.GetU32Property(this.m_propertyName, out val) && (this.m_value == val))
            {
                return true;
            }

            return false;
        }
    }

    public class TravNdMatchStringProperty : ITraverseNodeFilter
    {
        private String m_propertyName;
        private String m_value;

        public TravNdMatchStringProperty(String propertyName, String value)
        {
            this.m_propertyName = propertyName;
            this.m_value = value;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            string val;
            if (node.GetStringProperty(this.m_propertyName, out val) && (this.m_value == val))
            {
                return true;
            }

            return false;
        }
    }

    public class TravNdMatchGUIDFilter : ITraverseNodeFilter
    {
        private String[] m_guidsToMatch;

        public TravNdMatchGUIDFilter(String[] guids)
        {
            this.m_guidsToMatch = guids;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if (null != (Array.Find(this.m_guidsToMatch, delegate(String obj) { return obj == node.TypeGUID; })))
            {
                return true;
            }
            return false;
        }
    }

    public class TravNdMatchNodeNameRegexFilter : ITraverseNodeFilter
    {
        private System.Text.RegularExpressions.Regex m_regex;

        public TravNdMatchNodeNameRegexFilter(System.Text.RegularExpressions.Regex regex)
        {
            if (null == regex)
                throw new ArgumentException("Passed in Regular Expression Object is null");
            this.m_regex = regex;
        }

        public TravNdMatchNodeNameRegexFilter(String pattern)
        {
            this.m_regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if (this.m_regex.Match(node.Name).Success)
            {
                return true;
            }
            return false;
        }
    }

    public class TravNdMatchNodeNameFilter : ITraverseNodeFilter
    {
        private String m_nameToMatch;

        public TravNdMatchNodeNameFilter(string name)
        {
            this.m_nameToMatch = name;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if ((node.Name == m_nameToMatch))
                return true;
            return false;
        }
    }

    public class TravNdMatchNodeIDFilter : ITraverseNodeFilter
    {
        private ulong m_idToMatch;
        public TravNdMatchNodeIDFilter(ulong id)
        {
            this.m_idToMatch = id;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if (node.ID == this.m_idToMatch)
            {
                return true;
            }
            return false;
        }
    }

    public class TravNdCompoundFilter : ITraverseNodeFilter
    {
        public enum CompoundEvaluation : int
        {
            K_AND = 0,
            K_OR = 1,
        }

        private List<ITraverseNodeFilter> m_filters;

        private CompoundEvaluation m_mode;

        public TravNdCompoundFilter(ITraverseNodeFilter[] filters, CompoundEvaluation mode)
        {
            m_filters = new List<ITraverseNodeFilter>(filters);
            m_mode = mode;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            switch (m_mode)
            {
                case CompoundEvaluation.K_AND:
                    {
                        foreach (ITraverseNodeFilter filter in m_filters)
                        {
                            if (!filter.CheckWithFilter(node))
                            {
                                return false;
                            }
                        }

                        return true;
                    }
                case CompoundEvaluation.K_OR:
                    {
                        foreach (ITraverseNodeFilter filter in m_filters)
                        {
                            if (filter.CheckWithFilter(node))
                            {
                                return true;
                            }
                        }

                        return false;
                    }
                default:
                    return false;
            }
        }
    }

    public class TravNdNegateResultFilter : ITraverseNodeFilter
    {
        private ITraverseNodeFilter m_filter;

        public TravNdNegateResultFilter(ITraverseNodeFilter filter)
        {
            this.m_filter = filter;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            return !m_filter.CheckWithFilter(node);
        }
    }

    public class TravNdAliasDependentFilter : ITraverseNodeFilter
    {
        private ITraverseNodeFilter m_filter;

        public TravNdAliasDependentFilter(ITraverseNodeFilter filter)
        {
            this.m_filter = filter;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if (null == m_filter)
            {
                return true;
            }

            if ((null != node) && (node.GetNodeType() == NodeType.K_ALIAS))
            {
                BaseNodeType nodeValue;
                node.GetDependentNodeValue("Referenced Channel", out nodeValue);
                if (null != nodeValue)
                {
                    return m_filter.CheckWithFilter(nodeValue);
                }
            }
            return false;
        }
    }

    public class TravNdRelativeToFilter : ITraverseNodeFilter
    {
        private BaseNodeType m_relativeTo;

        public TravNdRelativeToFilter(BaseNodeType Node)
        {
            m_relativeTo = Node;
        }

        public bool CheckWithFilter(BaseNodeType node)
        {
            if (null != node)
            {
                return node.IsNodeRelative(m_relativeTo);
            }
            return false;
        }
    }

    public class TravNdVisibleNodes : ITraverseNodeFilter
    {
        public TravNdVisibleNodes() { }

        public bool CheckWithFilter(BaseNodeType node)
        {
            PropertyContent propvalue;

            bool bIncludeNode = false;


            if (!node.HasNodeProperty(_kHiddenFlag, out propvalue))
            {
                bIncludeNode = true;
            }
            else
            {
                node.GetBooleanProperty(_kHiddenFlag, out bIncludeNode);
                bIncludeNode = !bIncludeNode;
            }
            return bIncludeNode;
        }

        static string _kHiddenFlag = "_WKS.Hidden";
    }

    /// <summary>
    /// This filter determines if a SystemDefinition target is
    /// currently enabled or not. If it is enabled, this filter will
    /// return true. If it is disabled, it will return false.
    /// </summary>
    public class TravNdEnabledTargets : ITraverseNodeFilter
    {
        private const string DisableTargetPropertyName = "Disable Target";
        private const bool ExpectedValue = false;

        public bool CheckWithFilter(BaseNodeType node)
        {
            bool result;
            return node.GetNodeType() != NodeType.K_TARGET
                    || !node.GetBooleanProperty(
                                DisableTargetPropertyName,
                                out result)
                    || result == ExpectedValue;
        }
    }

    /// <summary>
    /// This class traverses the nodes in the tree using one of 
    /// the traversal algorithms defined in the TraversalMode enumeration,
    /// returning only the nodes accepted by the optional filter.
    /// </summary>
    public class TraverseNodes : IDisposable
    {
        private ITraverseNodeFilter m_filter;
        private IEnumerator<BaseNodeType> m_iterator;
    
        public TraverseNodes(TraversalMode mode, BaseNodeType startNode, ITraverseNodeFilter filter)
        {
            m_filter = filter;
            switch (mode)
            {
                case TraversalMode.K_BFS:
                    m_iterator = startNode.BFSEnumerator;
                    break;
                case TraversalMode.K_DFS:
                    m_iterator = startNode.DFSEnumerator;
                    break;
                case TraversalMode.K_CHILDONLY:
                    m_iterator = startNode.ChildOnlyEnumerator;
                    break;
                case TraversalMode.K_UP:
                    m_iterator = startNode.TravParentEnumerator;
                    break;
                default:
                    break;
            }
        }

        public void reset()
        {
            if (null != m_iterator)
            {
                m_iterator.Reset();
            }
        }

        public bool Next()
        {
            if (null != m_iterator)
            {
                if (m_iterator.MoveNext())
                {
                    if (null != m_filter)
                    {
                        do
                        {
                            if (m_filter.CheckWithFilter(m_iterator.Current))
                            {
                                return true;
                            }
                        } while (m_iterator.MoveNext());
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public BaseNodeType Current()
        {
            if (null != m_iterator)
            {
                return m_iterator.Current;
            }
            return null;
        }

        public void Dispose()
        {
            m_iterator.Dispose();
            m_iterator = null;
            m_filter = null;
        }
    }

    [System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ArrayU64Property : BaseCustomNodeProperty, System.ICloneable {
    
    private ulong[] elemField;
    
    public ArrayU64Property() {
        Elem = new ulong[0];
    }
    
    internal ArrayU64Property(PropertyType owner) : 
            base(owner) {
        Elem = new ulong[0];
    }
    
    public ArrayU64Property(ArrayU64Property toCopy) : 
            base(toCopy) {
        Elem = new ulong[0];
        SimpleArrayUtils.CopyArrayValueAsNeeded(ref (this.elemField), ref (toCopy.elemField));
    }

    object System.ICloneable.Clone() {
        return this.Clone();
    }
        
    public ArrayU64Property Clone() {
        return new ArrayU64Property(this);
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Elem")]
    public ulong[] Elem {
        get {
            return SimpleArrayUtils.GetArrayValueDataCopy(ref (this.elemField));
        }
        set {
            if ((SimpleArrayUtils.CopyArrayValueAsNeeded(ref (this.elemField), ref (value)) == true)) {
                this.RaisePropertyChanged("Elem");
            }
        }
    }
}

[System.SerializableAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class ArrayBooleanProperty : BaseCustomNodeProperty, System.ICloneable {
    
    private System.Boolean[] elemField;
    
    public ArrayBooleanProperty() {
        Elem = new System.Boolean[0];
    }
    
    internal ArrayBooleanProperty(PropertyType owner) : 
            base(owner) {
        Elem = new System.Boolean[0];
    }
    
    public ArrayBooleanProperty(ArrayBooleanProperty toCopy) : 
            base(toCopy) {
        Elem = new System.Boolean[0];
        SimpleArrayUtils.CopyArrayValueAsNeeded(ref (this.elemField), ref (toCopy.elemField));
    }

    object System.ICloneable.Clone() {
        return this.Clone();
    }
        
    public ArrayBooleanProperty Clone() {
        return new ArrayBooleanProperty(this);
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Elem")]
    public System.Boolean[] Elem {
        get {
            return SimpleArrayUtils.GetArrayValueDataCopy(ref (this.elemField));
        }
        set {
            if ((SimpleArrayUtils.CopyArrayValueAsNeeded(ref (this.elemField), ref (value)) == true)) {
                this.RaisePropertyChanged("Elem");
            }
        }
    }
}
}
