namespace NationalInstruments.VeriStand.SystemStorage
{
    using System;
    using System.Linq;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DataSourceNodeProperty : BaseCustomNodeProperty, IDisposable, ICloneable, IResetable
    {

        // Add on to resolve data dependency.
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private global::NationalInstruments.VeriStand.SystemStorage.BaseNodeType m_channelObjectField;

        private bool disposed;

        private string channelField;

        /// <remarks/>
        public DataSourceNodeProperty()
        {
            this.Channel = string.Empty;
            // Add on to resolve data dependency.
            this.m_channelObject = null;
        }

        internal DataSourceNodeProperty(PropertyType owner)
            : base(owner)
        {
            this.Channel = string.Empty;
            // Add on to resolve data dependency.
            this.m_channelObject = null;
        }

        /// <remarks/>
        public DataSourceNodeProperty(DataSourceNodeProperty toCopy)
            : base(toCopy)
        {
            toCopy.RefreshNodePath();
            this.Channel = toCopy.Channel;
            // Add on to resolve data dependency.
            this.m_channelObject = null;
        }

        // Add on to resolve data dependency.
        [XmlIgnore]
        internal global::NationalInstruments.VeriStand.SystemStorage.BaseNodeType m_channelObject
        {
            get
            {
                return m_channelObjectField;
            }
            set
            {
                if (m_channelObjectField != value)
                {
                    // Remove the property error from about the dependency from the
                    // OLD node.
                    RemoveOwnerDependencyAndError();
                    m_channelObjectField = value;

                    // Add the property error about the dependency with the NEW node.
                    AttachOwnerDependencyAndError();
                }
                else
                {
                    // The value hasn't changed, but make sure there isn't some detached
                    // value.
                    if (this.m_channelObjectField == null)
                    {
                        AttachOwnerDependencyAndError();
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up any resources (such as event handlers) used by the dependencies
        /// established in this property.
        /// </summary>
        /// <param name="disposing">Whether or not the client of this object is calling
        /// the method to ask for cleanup.</param>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                try
                {
                    if (disposing)
                    {
                        this.RemoveOwnerDependencyAndError();
                    }

                    disposed = true;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <remarks/>
        public new DataSourceNodeProperty Clone()
        {
            return new DataSourceNodeProperty(this);
        }

        /// <summary>
        /// Synchronizes the node path with the node that this object was referring to.
        /// </summary>
        public void RefreshNodePath()
        {
            if (m_channelObjectField != null)
            {
                this.channelField = m_channelObjectField.NodePath;
            }
        }

        internal void AttachOwnerDependencyAndError()
        {
            var p = this.OwnerPropertyType;
            var t = p?.GetOwner();
            if (t != null)
            {
                if (this.m_channelObjectField == null)
                {
                    // The channel dependency isn't pointing where the user said
                    // it should.  This can happen if the user changes it, or we
                    // have a fixup/upgrade process where the channel dependency
                    // in files isn't found.  In these cases, just add a property
                    // error.
                    var sb = new System.Text.StringBuilder();
                    sb.AppendLine(string.Format("Property {0}: This data source for " +
                        "this channel does not refer to a valid channel. The channel " +
                        "may have been deleted. To correct the dependency, re-add the " +
                        "invalid channel and click 'Update Dependencies' in this dialog " +
                        "box, or select a different source channel.", p.Name));
                    sb.Append(string.Format("Channel Path: '{0}'", this.Channel));
                    t.addInternalError(p.Name, true, -307828, sb.ToString());
                }
                else if (!(this.m_channelObjectField is global::NationalInstruments.VeriStand.SystemStorage.ChannelType)
                    && !(this.m_channelObject is global::NationalInstruments.VeriStand.SystemStorage.AliasType))
                {
                    // The channel dependency is pointing to something that isn't a channel.
                    // Add a property error about it.
                    t.addInternalError(p.Name, true, -307828, string.Format(
                        "Property {0} Data Source Channel Node is not a channel", p.Name));
                }
                else
                {
                    // The channel dependency is pointing where it should. Clean up
                    // that error if we added it and continue monitoring it.
                    t.removeInternalError(p.Name);
                    t.startMonitoringInternalDependent(this.m_channelObjectField, p.Name);
                }
            }
        }

        private void RemoveOwnerDependencyAndError()
        {
            var p = this.OwnerPropertyType;
            var t = p?.GetOwner();
            if (t != null)
            {
                if (this.m_channelObjectField != null)
                {
                    t.stopMonitoringInternalDependent(this.m_channelObjectField, p.Name);
                }

                t.removeInternalError(p.Name);
            }

            this.m_channelObjectField = null;
        }

        /// <summary>
        /// This method is called to tell the property to give up references as part
        /// of fixing up dependencies during loading.
        /// </summary>
        /// <remarks>This method should be internal, but due to assembly structure
        /// limitations in 8.0, it's not yet possible; don't call this method unless
        /// you really know what you are doing.</remarks>
        public void Reset()
        {
            this.RemoveOwnerDependencyAndError();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Channel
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DictionaryElement : object, ICloneable, System.ComponentModel.INotifyPropertyChanged
    {
        private object itemField;

        private string keyField;

        /// <remarks/>
        internal DictionaryElement()
        {
        }

        /// <summary>
        /// Copy constructor to create a clone of an object.
        /// </summary>
        /// <param name="toCopy"></param>
        public DictionaryElement(DictionaryElement toCopy)
        {
            this.Key = toCopy.Key;
            if (toCopy.Item is ICloneable)
            {
                object tempValue = (toCopy.Item as ICloneable).Clone();
                this.Item = tempValue;
            }
            else
            {
                this.Item = toCopy.Item;
            }
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <remarks/>
        public DictionaryElement Clone()
        {
            return new DictionaryElement(this);
        }

        /// <summary>
        /// Returns the type of value stored in this Dictionary value class
        /// </summary>
        internal DictionaryContent Type
        {
            get
            {
                Type itemType = Item.GetType();
                if (itemType == typeof(System.String))
                {
                    return DictionaryContent.K_STRING;
                }

                if (itemType == typeof(System.UInt16))
                {
                    return DictionaryContent.K_U16;
                }

                if (itemType == typeof(System.Double))
                {
                    return DictionaryContent.K_DOUBLE;
                }

                if (itemType == typeof(System.UInt64))
                {
                    return DictionaryContent.K_U64;
                }

                if (itemType == typeof(System.UInt32))
                {
                    return DictionaryContent.K_U32;
                }

                if (itemType == typeof(System.Boolean))
                {
                    return DictionaryContent.K_BOOL;
                }

                if (itemType == typeof(System.Int32))
                {
                    return DictionaryContent.K_I32;
                }

                if (itemType == typeof(System.Int16))
                {
                    return DictionaryContent.K_I16;
                }

                if (itemType == typeof(System.Int64))
                {
                    return DictionaryContent.K_I64;
                }

                if (itemType == typeof(ArrayDoubleProperty))
                {
                    return DictionaryContent.K_DBLARR;
                }

                if (itemType == typeof(ArrayU32Property))
                {
                    return DictionaryContent.K_U32ARR;
                }

                if (itemType == typeof(ArrayI32Property))
                {
                    return DictionaryContent.K_I32ARR;
                }

                if (itemType == typeof(ArrayStringProperty))
                {
                    return DictionaryContent.K_STRINGARR;
                }

                if (itemType == typeof(ArrayBooleanProperty))
                {
                    return DictionaryContent.K_BOOLARR;
                }

                if (itemType == typeof(ArrayU64Property))
                {
                    return DictionaryContent.K_U64ARR;
                }

                if (itemType == typeof(ArrayU16Property))
                {
                    return DictionaryContent.K_U16ARR;
                }

                if (itemType == typeof(ArrayI64Property))
                {
                    return DictionaryContent.K_I64ARR;
                }

                if (itemType == typeof(ArrayI16Property))
                {
                    return DictionaryContent.K_I16ARR;
                }

                return DictionaryContent.K_BOOL;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a string type.
        /// </summary>
        internal string StringValue
        {
            get { return (string)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a boolean type.
        /// </summary>
        internal bool BooleanValue
        {
            get { return (bool)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a I32 type.
        /// </summary>
        internal int I32Value
        {
            get { return (int)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a short type.
        /// </summary>
        internal short I16Value
        {
            get { return (short)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a long type.
        /// </summary>
        internal long I64Value
        {
            get { return (long)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a U32 type.
        /// </summary>
        internal uint U32Value
        {
            get { return (uint)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a ushort type.
        /// </summary>
        internal ushort U16Value
        {
            get { return (ushort)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a double type.
        /// </summary>
        internal double DoubleValue
        {
            get { return (double)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a U64 type.
        /// </summary>
        internal ulong U64Value
        {
            get { return (ulong)this.Item; }
            set { this.Item = value; }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a double[] type.
        /// </summary>
        internal double[] ArrDoubleValue
        {
            get
            {
                ArrayDoubleProperty adp = this.Item as ArrayDoubleProperty;
                if (adp != null)
                {
                    return adp.Elem;
                }
                else
                {
                    return new double[0];
                }
            }

            set
            {
                ArrayDoubleProperty adp = null;
                if (!(Item is ArrayDoubleProperty))
                {
                    Item = new ArrayDoubleProperty();
                }
                adp = Item as ArrayDoubleProperty;
                adp.Elem = value;
                Item = adp;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a Boolean[] type.
        /// </summary>
        internal bool[] ArrBooleanValue
        {
            get
            {
                ArrayBooleanProperty abp = this.Item as ArrayBooleanProperty;
                if (abp != null)
                {
                    return abp.Elem;
                }
                else
                {
                    return new bool[0];
                }
            }

            set
            {
                ArrayBooleanProperty abp = null;
                if (!(Item is ArrayBooleanProperty))
                {
                    Item = new ArrayBooleanProperty();
                }
                abp = Item as ArrayBooleanProperty;
                abp.Elem = value;
                Item = abp;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a U64[] type.
        /// </summary>
        internal ulong[] ArrU64Value
        {
            get
            {
                ArrayU64Property aup = this.Item as ArrayU64Property;
                if (aup != null)
                {
                    return aup.Elem;
                }
                else
                {
                    return new ulong[0];
                }
            }

            set
            {
                ArrayU64Property aup = null;
                if (!(Item is ArrayU64Property))
                {
                    Item = new ArrayU64Property();
                }
                aup = Item as ArrayU64Property;
                aup.Elem = value;
                Item = aup;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a U32[] type.
        /// </summary>
        internal uint[] ArrU32Value
        {
            get
            {
                ArrayU32Property au32p = this.Item as ArrayU32Property;
                if (au32p != null)
                {
                    return au32p.Elem;
                }
                else
                {
                    return new uint[0];
                }
            }

            set
            {
                if (!(Item is ArrayU32Property))
                {
                    Item = new ArrayU32Property();
                }
                (Item as ArrayU32Property).Elem = value;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a U16[] type.
        /// </summary>
        internal ushort[] ArrU16Value
        {
            get
            {
                ArrayU16Property aup = this.Item as ArrayU16Property;
                if (aup != null)
                {
                    return aup.Elem;
                }
                else
                {
                    return new ushort[0];
                }
            }

            set
            {
                if (!(Item is ArrayU16Property))
                {
                    Item = new ArrayU16Property();
                }
                (Item as ArrayU16Property).Elem = value;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a I64[] type.
        /// </summary>
        internal long[] ArrI64Value
        {
            get
            {
                ArrayI64Property aip = this.Item as ArrayI64Property;
                if (aip != null)
                {
                    return aip.Elem;
                }
                else
                {
                    return new long[0];
                }
            }

            set
            {
                if (!(Item is ArrayI64Property))
                {
                    Item = new ArrayI64Property();
                }
                (Item as ArrayI64Property).Elem = value;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a I32[] type.
        /// </summary>
        internal int[] ArrI32Value
        {
            get
            {
                ArrayI32Property aip = this.Item as ArrayI32Property;
                if (aip != null)
                {
                    return aip.Elem;
                }
                else
                {
                    return new int[0];
                }
            }

            set
            {
                if (!(Item is ArrayI32Property))
                {
                    Item = new ArrayI32Property();
                }
                (Item as ArrayI32Property).Elem = value;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a I16[] type.
        /// </summary>
        internal short[] ArrI16Value
        {
            get
            {
                ArrayI16Property aip = this.Item as ArrayI16Property;
                if (aip != null)
                {
                    return aip.Elem;
                }
                else
                {
                    return new short[0];
                }
            }

            set
            {
                if (!(Item is ArrayI16Property))
                {
                    Item = new ArrayI16Property();
                }
                (Item as ArrayI16Property).Elem = value;
            }
        }

        /// <summary>
        /// Convenience property for setting and getting the Item as a String[] type.
        /// </summary>
        internal string[] ArrStringValue
        {
            get
            {
                ArrayStringProperty asp = this.Item as ArrayStringProperty;
                if (asp != null)
                {
                    return asp.Elem;
                }
                else
                {
                    return new string[0];
                }
            }

            set
            {
                if (!(Item is ArrayStringProperty))
                {
                    Item = new ArrayStringProperty();
                }
                (Item as ArrayStringProperty).Elem = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("BooleanArray", typeof(ArrayBooleanProperty))]
        [System.Xml.Serialization.XmlElementAttribute("Double", typeof(double))]
        [System.Xml.Serialization.XmlElementAttribute("DoubleArray", typeof(ArrayDoubleProperty))]
        [System.Xml.Serialization.XmlElementAttribute("I16", typeof(short))]
        [System.Xml.Serialization.XmlElementAttribute("I16Array", typeof(ArrayI16Property))]
        [System.Xml.Serialization.XmlElementAttribute("I32", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("I32Array", typeof(ArrayI32Property))]
        [System.Xml.Serialization.XmlElementAttribute("I64", typeof(long))]
        [System.Xml.Serialization.XmlElementAttribute("I64Array", typeof(ArrayI64Property))]
        [System.Xml.Serialization.XmlElementAttribute("String", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("StringArray", typeof(ArrayStringProperty))]
        [System.Xml.Serialization.XmlElementAttribute("U16", typeof(ushort))]
        [System.Xml.Serialization.XmlElementAttribute("U16Array", typeof(ArrayU16Property))]
        [System.Xml.Serialization.XmlElementAttribute("U32", typeof(uint))]
        [System.Xml.Serialization.XmlElementAttribute("U32Array", typeof(ArrayU32Property))]
        [System.Xml.Serialization.XmlElementAttribute("U64", typeof(ulong))]
        [System.Xml.Serialization.XmlElementAttribute("U64Array", typeof(ArrayU64Property))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                if ((this.itemField == null) || (!this.itemField.Equals(value)))
                {
                    this.itemField = value;
                    this.RaisePropertyChanged("Item");
                }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                if (this.keyField != value)
                {
                    this.keyField = value;
                    this.RaisePropertyChanged("Key");
                }
            }
        }

        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        internal enum DictionaryContent
        {
            K_STRING,
            K_BOOL,
            K_I32,
            K_U32,
            K_DOUBLE,
            K_U64,
            K_U16,
            K_DBLARR,
            K_U32ARR,
            K_I32ARR,
            K_STRINGARR,
            K_I16,
            K_I64,
            K_BOOLARR,
            K_U64ARR,
            K_U16ARR,
            K_I64ARR,
            K_I16ARR
        }
    }

    /// <summary>
    /// A k_DICTIONARY variable is a dictionary/key value pair. Typically it used for
    /// storing XML and loading XML into this kind of variable. The dictionary is not a
    /// .NET dictionary class, but rather a serializable array of DictionaryElement
    /// elements. This also has the functionality of a dictionary class (sometimes
    /// faster to read/write to it).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DictionaryProperty : BaseCustomNodeProperty, System.ICloneable
    {

        private DictionaryElement[] elemField;
        /// <remarks/>
        public DictionaryProperty()
        {
            this.Elem = new DictionaryElement[0];
        }

        internal DictionaryProperty(PropertyType owner) : base(owner)
        {
            this.Elem = new DictionaryElement[0];
        }

        /// <remarks/>
        public DictionaryProperty(DictionaryProperty toCopy) : base(toCopy)
        {
            this.Elem = new DictionaryElement[0];
            SimpleArrayUtils.CopyArrayValueAsNeeded(ref this.elemField, ref toCopy.elemField);
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }
        
        /// <remarks/>
        public new DictionaryProperty Clone()
        {
            return new DictionaryProperty(this);
        }

        /// <summary>
        /// Compares two dictionary elements for value. The Elem array within a
        /// dictionary should be sorted ascending by keys, but this function
        /// ignores the sorting of the array.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        internal static bool ValueCompareDictionaryProperty(ref DictionaryProperty left, ref DictionaryProperty right)
        {
            return DictionaryProperty.ValueCompareTwoArray(ref left.elemField, ref right.elemField);
        }

        /// <summary>
        /// Compares the two DictionaryElement arrays for value comparison.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns>True if the arrays are the same.</returns>
        internal static bool ValueCompareTwoArray(ref DictionaryElement[] left, ref DictionaryElement[] right)
        {
            if ((left == null) || (right == null))
            {
                return false;
            }

            if (left.Length != right.Length)
            {
                return false;
            }

            if (left.Length == 0)
            {
                return true;
            }

            // Make copies of the dictionary - we don't want to modify the actual data
            // because the client will reference it by index.
            System.Collections.Generic.List<DictionaryElement> leftList =
                new System.Collections.Generic.List<DictionaryElement>(left);

            System.Collections.Generic.List<DictionaryElement> rightList =
                new System.Collections.Generic.List<DictionaryElement>(right);

            // Next, sort and compare each element.
            leftList.Sort((DictionaryElement elem1, DictionaryElement elem2) =>
            {
                return elem1.Key.CompareTo(elem2.Key);
            });
            rightList.Sort((DictionaryElement elem1, DictionaryElement elem2) =>
            {
                return elem1.Key.CompareTo(elem2.Key);
            });

            int i = 0;
            for (; i < leftList.Count; i++)
            {
                // If a key doesn't match, or a type doesn't match return false.
                if ((leftList[i].Key != rightList[i].Key) || (leftList[i].Type != rightList[i].Type))
                {
                    break;
                }

                // Now compare by type.
                switch (leftList[i].Type)
                {
                    case DictionaryElement.DictionaryContent.K_DBLARR:
                        double[] doubleLeft = leftList[i].ArrDoubleValue;
                        double[] doubleRight = rightList[i].ArrDoubleValue;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref doubleLeft, ref doubleRight))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_BOOLARR:
                        bool[] boolLeft = leftList[i].ArrBooleanValue;
                        bool[] boolRight = rightList[i].ArrBooleanValue;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref boolLeft, ref boolRight))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_I64ARR:
                        long[] i64Left = leftList[i].ArrI64Value;
                        long[] i64Right = rightList[i].ArrI64Value;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref i64Left, ref i64Right))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_I32ARR:
                        int[] i32Left = leftList[i].ArrI32Value;
                        int[] i32Right = rightList[i].ArrI32Value;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref i32Left, ref i32Right))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_I16ARR:
                        short[] i16Left = leftList[i].ArrI16Value;
                        short[] i16Right = rightList[i].ArrI16Value;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref i16Left, ref i16Right))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_STRINGARR:
                        string[] stringLeft = leftList[i].ArrStringValue;
                        string[] stringRight = rightList[i].ArrStringValue;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref stringLeft, ref stringRight))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_U64ARR:
                        ulong[] u64Left = leftList[i].ArrU64Value;
                        ulong[] u64Right = rightList[i].ArrU64Value;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref u64Left, ref u64Right))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_U32ARR:
                        uint[] u32Left = leftList[i].ArrU32Value;
                        uint[] u32Right = rightList[i].ArrU32Value;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref u32Left, ref u32Right))
                        {
                            return false;
                        }
                        break;
                    case DictionaryElement.DictionaryContent.K_U16ARR:
                        ushort[] u16Left = leftList[i].ArrU16Value;
                        ushort[] u16Right = rightList[i].ArrU16Value;
                        if (!SimpleArrayUtils.ValueCompareTwoArray(ref u16Left, ref u16Right))
                        {
                            return false;
                        }
                        break;
                    default:
                        if (!leftList[i].Item.Equals(rightList[i].Item))
                        {
                            return false;
                        }
                        break;
                }
            }

            if (i != leftList.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Helper function for getting an element within the dictionary based on a key.
        /// </summary>
        /// <param name="key">The string key name. If setting, it's the key name.
        /// If getting, it must be an existing key name.</param>
        /// <param name="CreateIfNotFound">Whether or not to create a new
        /// DictionaryElement if one is not found.</param>
        /// <param name="newProperty">Whether or not a new dictionary element was
        /// created by this function</param>
        /// <returns>The key value if it exists. -1 if returned if New flag is false and
        /// the key doesn't exist; if the New flag is true, a new key will be returned</returns>
        private int GetDictionaryElement(string key, bool CreateIfNotFound, out bool newProperty)
        {
            newProperty = false;

            // Ensure the element array exists.
            if (elemField == null)
            {
                this.elemField = new DictionaryElement[0];
            }

            int retVal = -1;

            retVal = System.Array.FindIndex(elemField, (DictionaryElement elem) => { return elem.Key == key; });

            if ((CreateIfNotFound == true) && (retVal < 0))
            {
                newProperty = true;

                // Add a new value.
                DictionaryElement temp = new DictionaryElement();
                temp.Key = key;

                int curLast = 0;
                // If elements don't exist, this element will be placed at index 0
                curLast = this.Elem.Length; // if Elem exists, the current last index will be the length of the array
                System.Array.Resize(ref elemField, curLast + 1); // Add another element to the list
                elemField[curLast] = temp; // Fill in the new value
                return curLast;
            }

            return retVal;
        }

        /// <summary>
        /// Number of elements in this dictionary.
        /// </summary>
        public int Count
        {
            get { return this.elemField.Length; }
        }

        /// <summary>
        /// Clears out this DictionaryProperty
        /// </summary>
        public void Clear()
        {
            this.elemField = new DictionaryElement[0];
        }

        /// <summary>
        /// Removes the given element.
        /// </summary>
        /// <param name="key">The key of the value you want to remove.</param>
        /// <returns>True if the key exists and was removed, false otherwise.</returns>
        public bool RemoveElement(string key)
        {
            bool newElement;

            var i = GetDictionaryElement(key, false, out newElement);
            if (i >= 0)
            {
                //Remove the pertinent one while keeping the rest
                System.Collections.Generic.List<DictionaryElement> newElems = elemField.ToList<DictionaryElement>();
                newElems.RemoveAt(i);
                elemField = newElems.ToArray<DictionaryElement>();
            }
            return i >= 0;
        }

        /// <summary>
        /// Adds a new string value to the dictonary. When retreiving from the dictionary
        /// use the GetString function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The string value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddString(string name, string value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].StringValue = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new boolean value to the dictonary. When retreiving from the dictionary
        /// use the GetBool function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The boolean value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddBoolean(string name, bool value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].BooleanValue = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new int value to the dictonary. When retreiving from the dictionary
        /// use the GetI32 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The int value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddI32(string name, int value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].I32Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new short value to the dictonary. When retreiving from the dictionary
        /// use the GetI16 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The short value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddI16(string name, short value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].I16Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new Int64 value to the dictonary. When retreiving from the dictionary
        /// use the GetI64 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The Int64 value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddI64(string name, long value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].I64Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new UInt32 value to the dictonary. When retreiving from the dictionary
        /// use the GetU32 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The unsigned integer value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddU32(string name, uint value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].U32Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new UInt16 value to the dictonary. When retreiving from the dictionary
        /// use the GetU16 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The unsigned short value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddU16(string name, ushort value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].U16Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new double value to the dictonary. When retreiving from the dictionary
        /// use the GetDouble function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The double value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddDouble(string name, double value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].DoubleValue = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new UInt64 value to the dictonary. When retreiving from the dictionary
        /// use the GetU64 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The UInt64 value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddU64(string name, ulong value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].U64Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new double[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrDouble function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The double[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrDouble(string name, double[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrDoubleValue = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new bool[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrBoolean function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The bool[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrBoolean(string name, bool[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrBooleanValue = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new UInt64[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrU64 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The UInt64[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrU64(string name, ulong[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrU64Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new uint[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrU32 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The uint[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrU32(string name, uint[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrU32Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new ushort[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrU16 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The ushort[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrU16(string name, ushort[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrU16Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new Int64[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrI64 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The Int64[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrI64(string name, long[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrI64Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new int[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrI32 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The int[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrI32(string name, int[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrI32Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new short[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrI16 function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The short[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrI16(string name, short[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrI16Value = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Adds a new string[] value to the dictonary. When retreiving from the dictionary
        /// use the GetArrString function to retrieve the value from the dictionary.
        /// </summary>
        /// <param name="name">The name of the dictionary element. Used if adding and getting the
        /// dictionary element.</param>
        /// <param name="value">The string[] value. This must be serializable to an XML format, since
        /// before storing as XML it is serialized to the format.</param>
        /// <returns>true if a new element was created, false if a preexisting element
        /// already existed and was overwritten.</returns>
        public bool AddArrString(string name, string[] value)
        {
            bool newElement;
            int i = GetDictionaryElement(name, true, out newElement);
            if (i >= 0)
            {
                elemField[i].ArrStringValue = value;
            }

            return (!newElement);
        }

        /// <summary>
        /// Returns a string value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddString
        /// method to create the string.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetString(string name, out string value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = string.Empty;
                if (retVal >= 0)
                {
                    value = elemField[retVal].StringValue;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a bool value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddBoolean
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetBool(string name, out bool value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = false;
                if (retVal >= 0)
                {
                    value = elemField[retVal].BooleanValue;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns an int value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddI32
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetI32(string name, out int value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].I32Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a short value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddI16
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetI16(string name, out short value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].I16Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a long value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddI64
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetI64(string name, out long value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].I64Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a uint value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddU32
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetU32(string name, out uint value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].U32Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a ushort value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddU16
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetU16(string name, out ushort value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].U16Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a double value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddDouble
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetDouble(string name, out double value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].DoubleValue;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a ulong value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddU64
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// stored value is not of the requested type.</exception>
        public bool GetU64(string name, out ulong value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                value = 0;
                if (retVal >= 0)
                {
                    value = elemField[retVal].U64Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a double[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrDouble
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrDouble(string name, out double[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new double[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrDoubleValue;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a boolean[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrBoolean
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrBoolean(string name, out bool[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new bool[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrBooleanValue;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a UInt64[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrU64
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrU64(string name, out ulong[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new ulong[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrU64Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a uint[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrU32
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrU32(string name, out uint[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new uint[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrU32Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a ushort[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrU16
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrU16(string name, out ushort[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new ushort[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrU16Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a Int64[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrI64
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrI64(string name, out long[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new long[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrI64Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a int[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrI32
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrI32(string name, out int[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new int[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrI32Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a short[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrI16
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrI16(string name, out short[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new short[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrI16Value;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <summary>
        /// Returns a string[] value from the dictionary. If an error occurs, it will
        /// throw an exception.
        /// </summary>
        /// <param name="name">The name of the element to return.</param>
        /// <param name="value">The returned value</param>
        /// <returns>True if the element existed. If false, use the AddArrString
        /// method to create the value.</returns>
        /// <exception cref="System.Exception">An exception is thrown if the
        /// element could not be read.</exception>
        public bool GetArrString(string name, out string[] value)
        {
            try
            {
                bool newElement;
                int retVal;
                retVal = GetDictionaryElement(name, false, out newElement);
                // Initialize value to an empty array.
                value = new string[0];
                if (retVal >= 0)
                {
                    value = elemField[retVal].ArrStringValue;
                }

                return !(retVal < 0);
            }
            catch (Exception e)
            {
                throw new Exception("Reading dictionary element " + name, e);
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Elem")]
        public DictionaryElement[] Elem
        {
            get
            {
                return ((DictionaryElement[])(SimpleArrayUtils.GetArrayValueDataCopy(ref this.elemField)));
            }
            set
            {
                if (SimpleArrayUtils.CopyArrayValueAsNeeded(ref this.elemField, ref value))
                {
                    this.RaisePropertyChanged("Elem");
                }
            }
        }
    }
}
