using System.Collections.Specialized;
using System.Xml.Serialization;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// Enumerates document types.
    /// </summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum DocumentTypeContent
    {
        /// <summary>
        /// The main document
        /// </summary>
        Definition,

        /// <summary>
        /// Object model document
        /// </summary>
        Export,

        /// <summary>
        /// A configuration file that tells the SSD what to publish and to what protocols.
        /// </summary>
        SLSC
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.6.1055.0")]
    [XmlType(AnonymousType = true)]
    public enum DependentFilePropertyType
    {
        Absolute,
        Relative,
        [XmlEnum(Name = "To Common Doc Dir")] ToCommonDocDir,
        [XmlEnum(Name = "To Application Data Dir")] ToApplicationDataDir
    }

    public enum DuplicateOp
    {
        Assert,
        Rename,
        UniqueOnly
    }
}

namespace NationalInstruments.VeriStand
{
    /// <summary>
    /// Value kinds of a node property. Declared in the parent namespace, where PropertyType.cs
    /// names it in full; code in SystemStorage finds it there too.
    /// </summary>
    public enum PropertyContent
    {
        K_STRING,
        K_BOOL,
        K_I32,
        K_U32,
        K_DOUBLE,
        K_U64,
        K_VARIANT,
        K_DEPENDENTFILE,
        K_DEPENDENTNODE,
        K_DATASOURCENODE,
        K_U16,
        K_DBLARR,
        K_U32ARR,
        K_I32ARR,
        K_STRINGARR,
        K_DICTIONARY,
        K_DICTIONARYARR, 
        K_BINARYSTRING,
        K_I16,
        K_I64, 
        K_BOOLARR, 
        K_U64ARR,
        K_U16ARR, 
        K_I64ARR,
        K_I16ARR
    }
}

namespace NationalInstruments.VeriStand.SystemStorage
{
    public interface IResetable
    {
        void Reset();
    }

    public delegate void onSystemModified();
    public delegate void onSystemErrorCountChanged(ErrorCountEventArgs e);
    public delegate void onSystemError(OnErrorChangeEventArgs arg);
    public delegate void onNodeChangeDelegate(string action, ulong event_source, byte[] data);

    /// <summary>
    /// Enumerates the categories of nodes.
    /// </summary>
    public enum NodeType
    {
        K_BASE,
        K_ALIAS,
        K_CHANNEL,
        K_SECTION,
        K_TARGET,
        K_TARGETSECTION,
        K_ROOT,
        K_WAVEFORM,
        K_PARAMETER
    }

    /// <summary>
    /// Visitor specification of the SSD element tree.  The current Accept methods for each of the
    /// SSD nodes can use C# 4.0's ability to bind to a dynamic type parameter in a matching visit 
    /// method.  A client can make use of the IVisitor to conrol access to tree elements, or to add
    /// behavior to general trees without modifying all element types.  Specialized behaviors can
    /// be supplied in derived visitor types.  The Accept method for an element is polymorphically
    /// bound and the visitor can bind polymorphically to a given instance with the proper type 
    /// determined at runtime.  Another way to assume control over the navigation of a type structure
    /// is to iterate over the elements using an expliti interface, a pattern I've seen often used in
    /// the current C# language. This way, visitors can be built without specialization of element
    /// Accept methods.
    /// </summary>
    public interface IVisitorWithInspection
    {
        IInspectorResult Visit(BaseNodeType element);
        IInspectorResult Visit(ChannelType element);
        IInspectorResult Visit(SectionType element);
        IInspectorResult Visit(AliasType element);
        IInspectorResult Visit(ParameterType element);
        IInspectorResult Visit(TargetType element);
        IInspectorResult Visit(RootType element);
        IInspectorResult Visit(TargetSectionsType element);
    }

    /// <summary>
    /// Marker interface for Visitors with inspection. The visitor should keep track of the visited objects
    /// When the IInspector.Result() method is called, the visitor should return the visited objects.
    /// </summary>
    public interface IInspectorResult
    {
        object Result();
    }

    /// <summary>
    /// Visitor specification of the SSD element tree.  The current Accept methods for each of the
    /// SSD nodes can use C# 4.0's ability to bind to a dynamic type parameter in a matching visit 
    /// method.  A client can make use of the IVisitor to conrol access to tree elements, or to add
    /// behavior to general trees without modifying all element types.  Specialized behaviors can
    /// be supplied in derived visitor types.  The Accept method for an element is polymorphically
    /// bound and the visitor can bind polymorphically to a given instance with the proper type 
    /// determined at runtime.  Another way to assume control over the navigation of a type structure
    /// is to iterate over the elements using an expliti interface, a pattern I've seen often used in
    /// the current C# language. This way, visitors can be built without specialization of element
    /// Accept methods.
    /// </summary>
    public interface IVisitor
    {
        void Visit(BaseNodeType element);
        void Visit(ChannelType element);
        void Visit(SectionType element);
        void Visit(AliasType element);
        void Visit(ParameterType element);
        void Visit(TargetType element);
        void Visit(RootType element);
        void Visit(TargetSectionsType element);
    }

    /// <summary>
    /// Specifies a filter on the channels included in the traversal
    /// </summary>
    public interface ITraverseNodeFilter
    {
        bool CheckWithFilter(BaseNodeType node);
    }

    public enum TraversalMode
    {
        K_BFS,
        K_DFS,
        K_CHILDONLY,
        K_UP
    }

    /// <summary>
    /// Raises collection change notifications.
    /// </summary>
    internal interface ICollectionChangedHelper
    {
        void OnCollectionChanged(NotifyCollectionChangedEventArgs e);
    }

    /// <summary>
    /// Creates shallow and deep copies of a node.
    /// </summary>
    internal interface ITreeCopy
    {
        BaseNodeType ShallowCopy();

        BaseNodeType DeepCopy();
    }
}
