using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Linq;
using System.Collections.Specialized;
namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    public class TargetSectionsType : BaseNodeType, System.ICloneable, ITreeCopy
    {
        private System.Collections.Generic.List<TargetType> targetField;

        internal TargetSectionsType():base()
        {
            this.Target = new System.Collections.Generic.List<TargetType>();
        }        
        public TargetSectionsType(string nodeName, string type_guid)
            : base(nodeName, type_guid)
        {
            this.Target = new System.Collections.Generic.List<TargetType>();
        }
        public TargetSectionsType(TargetSectionsType toCopy)
            : base(toCopy)
        {
            this.Target = new System.Collections.Generic.List<TargetType>();
        }

        /// <summary>
        /// NodeType for each each class derived from BaseNodeClass
        /// </summary>
        /// <returns></returns>
        public override NodeType GetNodeType()
        {
            return NodeType.K_TARGETSECTION;
        }
        /// <summary>
        /// Returns direct children  if deep = false,
        /// Returns child and grand child if deep = true
        /// </summary>
        /// <param name="deep"></param>
        /// <returns></returns>
        public override BaseNodeType[] GetNodeChildren(bool deep, TraversalMode mode)
        {
            List<BaseNodeType> children = new List<BaseNodeType>();
            if (!deep)
            {
                if (null != Target)
                {
                    foreach (TargetType target in Target)
                    {
                        children.Add(target);
                    }
                }
            }
            else
            {
                System.Collections.Generic.IEnumerator<BaseNodeType> enumerator =
                     null;
                if (TraversalMode.K_BFS == mode)
                {
                    enumerator = BFSEnumerator;
                }
                else
                {
                    enumerator = DFSEnumerator;
                }
                enumerator.MoveNext(); //Ignoring the section node (current node)
                while (enumerator.MoveNext())
                {
                    children.Add(enumerator.Current);
                }
            }
            return children.ToArray();
        }

        /// <summary>
        /// One of the visitor  pattern methods
        /// No Result is returned by the visitor
        /// Hence the return type is void
        /// </summary>
        /// <param name="visitor"></param>
        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// One of the visitor pattern number cruncher
        /// Here inspector pattern returns result as 
        /// defined by the visitor implementation.
        /// </summary>
        /// <param name="visitorInspection"></param>
        /// <returns></returns>
        public override IInspectorResult Accept(IVisitorWithInspection visitorInspection)
        {
            return visitorInspection.Visit(this);
        }
        #region CustomChildOperation
        internal static ArrayCollectionUtils<TargetType> targetFieldArrHelper
            = new ArrayCollectionUtils<TargetType>();

        protected override void RemoveChildNode(BaseNodeType node)
        {
            if (null != Target)
            {
                int index = Target.FindIndex(
                                            delegate(TargetType target)
                { return target.Name == node.Name; }
                    );
                if (index >= 0)
                {
                    Target.RemoveAt(index);
                }
            }
            OnCollectionChanged(
                           new NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Remove, node)
                           );
        }
        protected override bool IsAcceptableChildNodeType(BaseNodeType node)
        {
            NodeType childType = node.GetNodeType();
            switch (childType)
            {
                case NodeType.K_TARGET:
                    return true;
                default:
                    return false;
            }
        }

        protected override bool AttachedChildNode(BaseNodeType node, bool relinkNeeded)
        {
            NodeType childType = node.GetNodeType();
            switch (childType)
            {
                case NodeType.K_TARGET:
                    {
                        BaseNodeType _this = this;
                        TargetType newTarget = node as TargetType;
                        return targetFieldArrHelper.AddChildNode(
                                                                ref targetField , 
                                                                ref _this,
                                                                newTarget,
                                                                relinkNeeded
                                                                );
                        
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

        public TargetSectionsType Clone()
        {
            return new TargetSectionsType(this);
        }

        #endregion

        #region ITreeCopy Members

        public override BaseNodeType ShallowCopy()
        {
            return Clone();
        }

        public override BaseNodeType DeepCopy()
        {
            TargetSectionsType newCopy = Clone();          
            targetFieldArrHelper.DuplicateChildNodes(ref targetField, ref newCopy.targetField);
            return newCopy;
        }

        #endregion

        #region  IEnumerable Members
        /// <summary>
        /// Default Enumerator is the DFSEnumerator
        /// </summary>
        /// <returns></returns>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            return DFSEnumerator;
        }

        public override System.Collections.Generic.IEnumerator<BaseNodeType> BFSEnumerator
        {
            get
            {
                return new TargetSectionsTypeBFSEnumerator(this);
            }
        }

        public override System.Collections.Generic.IEnumerator<BaseNodeType> DFSEnumerator
        {
            get
            {
                return new TargetSectionsTypeDFSEnumerator(this);
            }
        }

        public override System.Collections.Generic.IEnumerator<BaseNodeType> ChildOnlyEnumerator
        {
            get
            {
               return new TargetSectionsTypeChildOnlyEnumerator(this);
            }
        }
        public override System.Collections.IEnumerator ChildOnlyObjectEnumerator
        {
            get
            {
                return new TargetSectionsTypeChildOnlyEnumerator(this);
            }
        }

        #endregion

        public bool AddMultipleTargetType(ref TargetType[] newNodes , DuplicateOp op = DuplicateOp.Assert)
        {
            BaseNodeType _this = this;
            return targetFieldArrHelper.AddChildNodes(ref targetField, ref _this ,ref newNodes , true , op);
        }

        public bool ReorderTargetTypeChildNodes( BaseNodeType[] orderedList )
        {
            return targetFieldArrHelper.ReorderChildNodes(this,ref targetField,orderedList);
        }

        public BaseNodeType[] GetTargetTypeChildNodes()
        {
            List<BaseNodeType> children = new List<BaseNodeType>();
            if (null != targetField)
            {
                foreach (TargetType target in targetField)
                {
                    children.Add(target);
                }
            }
            return children.ToArray();    
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Target")]
        public System.Collections.Generic.List<TargetType> Target
        {
            get
            {
                return this.targetField;
            }
            set
            {
                if ((this.targetField != value))
                {
                    this.targetField = value;
                    this.RaisePropertyChanged("Target");
                }
            }
        }
    }
}
