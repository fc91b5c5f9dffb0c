using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <summary>
    /// The root of the tree: one optional TargetSections node and the top-level sections.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    public class RootType : BaseNodeType, System.ICloneable, ITreeCopy
    {
        private TargetSectionsType targetSectionsField;

        private System.Collections.Generic.List<SectionType> sectionField;

        [NonSerialized]
        private DocumentType docOwnerField;

        internal RootType() : base()
        {
            this.Section = new System.Collections.Generic.List<SectionType>();
        }
        public RootType(string nodeName, string type_guid)
            : base(nodeName, type_guid)
        {
            this.Section = new System.Collections.Generic.List<SectionType>();
        }
        public RootType(RootType toCopy)
            : base(toCopy)
        {
            this.Section = new System.Collections.Generic.List<SectionType>();
        }

        public override NodeType GetNodeType()
        {
            return NodeType.K_ROOT;
        }

        /// <summary>
        /// The root is the root of its own tree.
        /// </summary>
        public override RootType GetNodeRoot()
        {
            return this;
        }

        /// <summary>
        /// The document that holds this tree, or null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DocumentType DocOwner
        {
            get
            {
                return this.docOwnerField;
            }
            internal set
            {
                if (this.docOwnerField != value)
                {
                    this.docOwnerField = value;
                    this.RaisePropertyChanged("DocOwner");
                }
            }
        }

        /// <summary>
        /// Tells the tree that its document has a new file path, as a new document would.
        /// </summary>
        internal void RaiseDocOwnerChanged()
        {
            this.RaisePropertyChanged("DocOwner");
        }

        /// <summary>
        /// The owning document's file path; empty without a document.
        /// </summary>
        public string GetOwningDocumentFilePath()
        {
            return DocOwner == null ? string.Empty : DocOwner.DocumentFilePath;
        }

        /// <summary>
        /// Returns direct children (TargetSections first, then the sections) if deep = false,
        /// all descendants in BFS or DFS order if deep = true.
        /// </summary>
        public override BaseNodeType[] GetNodeChildren(bool deep, TraversalMode mode)
        {
            List<BaseNodeType> children = new List<BaseNodeType>();
            if (!deep)
            {
                if (null != TargetSections)
                {
                    children.Add(TargetSections);
                }
                if (null != Section)
                {
                    children.AddRange(Section);
                }
            }
            else
            {
                System.Collections.Generic.IEnumerator<BaseNodeType> enumerator =
                    TraversalMode.K_BFS == mode ? BFSEnumerator : DFSEnumerator;
                enumerator.MoveNext(); //Ignoring the root node (current node)
                while (enumerator.MoveNext())
                {
                    children.Add(enumerator.Current);
                }
            }
            return children.ToArray();
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override IInspectorResult Accept(IVisitorWithInspection visitorInspection)
        {
            return visitorInspection.Visit(this);
        }

        #region CustomChildOperation
        internal static ArrayCollectionUtils<SectionType> sectionFieldArrHelper
            = new ArrayCollectionUtils<SectionType>();

        protected override void RemoveChildNode(BaseNodeType node)
        {
            if (ReferenceEquals(TargetSections, node))
            {
                TargetSections = null;
            }
            else if (null != Section)
            {
                int index = Section.FindIndex(
                                            delegate (SectionType section)
                { return section.Name == node.Name; }
                    );
                if (index >= 0)
                {
                    Section.RemoveAt(index);
                }
            }
            OnCollectionChanged(
                           new NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, node)
                           );
        }

        protected override bool IsAcceptableChildNodeType(BaseNodeType node)
        {
            switch (node.GetNodeType())
            {
                case NodeType.K_SECTION:
                    return true;
                case NodeType.K_TARGETSECTION:
                    return null == TargetSections;
                default:
                    return false;
            }
        }

        protected override bool AttachedChildNode(BaseNodeType node, bool relinkNeeded)
        {
            BaseNodeType _this = this;
            switch (node.GetNodeType())
            {
                case NodeType.K_SECTION:
                    return sectionFieldArrHelper.AddChildNode(ref sectionField, ref _this, node as SectionType, relinkNeeded);
                case NodeType.K_TARGETSECTION:
                    {
                        // There is one TargetSections at most, and its name is unique among the
                        // root's children, as ArrayCollectionUtils checks for lists.
                        if (null != TargetSections || null != Section.Find(section => section.Name == node.Name))
                        {
                            return false;
                        }
                        TargetSections = node as TargetSectionsType;
                        node.m_parent = this;
                        if (relinkNeeded)
                        {
                            node.Accept(new PostLoadLinkerPatch(this));
                        }
                        OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                            NotifyCollectionChangedAction.Add, new List<BaseNodeType> { node }));
                        return true;
                    }
                default:
                    throw new InvalidOperationException("Attaching unsupported child type");
            }
        }

        #endregion

        #region ICloneable Members
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        public RootType Clone()
        {
            return new RootType(this);
        }

        #endregion

        #region ITreeCopy Members

        public override BaseNodeType ShallowCopy()
        {
            return Clone();
        }

        public override BaseNodeType DeepCopy()
        {
            RootType newCopy = Clone();
            if (null != TargetSections)
            {
                newCopy.targetSectionsField = TargetSections.DeepCopy() as TargetSectionsType;
            }
            sectionFieldArrHelper.DuplicateChildNodes(ref sectionField, ref newCopy.sectionField);
            return newCopy;
        }

        #endregion

        #region  IEnumerable Members
        /// <summary>
        /// Default Enumerator is the DFSEnumerator
        /// </summary>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            return DFSEnumerator;
        }

        public override System.Collections.Generic.IEnumerator<BaseNodeType> BFSEnumerator
        {
            get
            {
                return new RootTypeBFSEnumerator(this);
            }
        }

        public override System.Collections.Generic.IEnumerator<BaseNodeType> DFSEnumerator
        {
            get
            {
                return new RootTypeDFSEnumerator(this);
            }
        }

        public override System.Collections.Generic.IEnumerator<BaseNodeType> ChildOnlyEnumerator
        {
            get
            {
                return new RootTypeChildrenOnlyEnumerator(this);
            }
        }

        public override System.Collections.IEnumerator ChildOnlyObjectEnumerator
        {
            get
            {
                return new RootTypeChildrenOnlyEnumerator(this);
            }
        }

        #endregion

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TargetSections")]
        public TargetSectionsType TargetSections
        {
            get
            {
                return this.targetSectionsField;
            }
            set
            {
                if ((this.targetSectionsField != value))
                {
                    this.targetSectionsField = value;
                    this.RaisePropertyChanged("TargetSections");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Section")]
        public System.Collections.Generic.List<SectionType> Section
        {
            get
            {
                return this.sectionField;
            }
            set
            {
                if ((this.sectionField != value))
                {
                    this.sectionField = value;
                    this.RaisePropertyChanged("Section");
                }
            }
        }
    }
}
