using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using NationalInstruments.VeriStand.SystemStorage.Utilities;

namespace NationalInstruments.VeriStand.SystemStorage
{
    /// <remarks/>
    [Serializable]
    [GeneratedCode("xsd", "4.6.1055.0")]
    [DesignerCategory("code")]
    public class ChannelType : BaseNodeType, ICloneable, ITreeCopy
    {
        private const string ValueTableProperty = "Value Table";

        private double[] defaultValueField;

        private int rowDimField;

        private int colDimField;

        private string unitsField;

        private uint bitFieldsField;

        internal ChannelType()
        {
            bitFieldsField = 0;
            colDimField = 1;
            rowDimField = 1;
            this.unitsField = System.String.Empty;
            defaultValueField = new double[1];
        }

        public ChannelType(string nodeName, string type_guid) : base(nodeName, type_guid)
        {
            bitFieldsField = 0;
            colDimField = 1;
            rowDimField = 1;
            this.unitsField = System.String.Empty;
            defaultValueField = new double[1];
        }

        public ChannelType(ChannelType toCopy) : base(toCopy)
        {
            bitFieldsField = toCopy.bitFieldsField;
            colDimField = toCopy.colDimField;
            rowDimField = toCopy.rowDimField;
            this.unitsField = toCopy.unitsField;

            if (toCopy.defaultValueField != null)
            {
                this.defaultValueField = toCopy.DefaultValue;
            }
        }

        public bool IsUnderTarget(TargetType targetToCheck)
        {
            BaseNodeType owningTarget = NodeLookup.GetOwningTarget(this);
            if (null == owningTarget || null == targetToCheck)
            {
                return false;
            }
            return object.ReferenceEquals(owningTarget, targetToCheck);
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override IInspectorResult Accept(IVisitorWithInspection visitorInspection)
        {
            return visitorInspection.Visit(this);
        }

        public override NodeType GetNodeType()
        {
            return NodeType.K_CHANNEL;
        }

        public bool IsReadable
        {
            get { return 0 < (bitFieldsField & (uint)Flags.K_CHANNEL_READABLE); }
        }

        public bool IsWritable
        {
            get { return 0 < (bitFieldsField & (uint)Flags.K_CHANNEL_WRITEABLE); }
        }

        public bool IsFaultable
        {
            get { return 0 < (bitFieldsField & (uint)Flags.K_CHANNEL_FAULTEABLE); }
        }
        public bool IsScalable
        {
            get { return 0 < (bitFieldsField & (uint)Flags.K_CHANNEL_SCALEABLE); }
        }

        public int DataLength
        {
            get { return rowDimField * colDimField; }
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public ChannelType Clone()
        {
            return new ChannelType(this);
        }

        public override BaseNodeType ShallowCopy() => Clone();

        public override BaseNodeType DeepCopy() => Clone();

        /// <summary>
        /// Gets the legend names and values corresponding with this channel
        /// </summary>
        /// <param name="channel">The channel whose value table should be retrieved from</param>
        /// <param name="names">The legend string names corresponding to values</param>
        /// <param name="values">The values corresponding to legend names</param>
        /// <returns>True if the channel had a value table property, defining legend. False otherwise.</returns>
        public static bool GetValueTable(ChannelType channel, out string[] names, out double[] values)
        {
            System.Collections.Generic.List<string> enumList = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<double> valuesList = new System.Collections.Generic.List<double>();
            DictionaryProperty dictionary;
            bool valueTableFound = channel.GetDictionaryProperty(ValueTableProperty, out dictionary);
            if (valueTableFound && null != dictionary)
            {
                foreach (DictionaryElement element in dictionary.Elem)
                {
                    enumList.Add(element.Key);
                    valuesList.Add((double)element.Item);
                }
            }

            names = enumList.ToArray();
            values = valuesList.ToArray();
            return valueTableFound;
        }

        /// <summary>
        /// Sets the legend names and corresponding values for the given channel.
        /// Providing zero length arrays will remove the value table property.
        /// </summary>
        /// <param name="channel">Channel to update</param>
        /// <param name="names">The string names corresponding to legend keys</param>
        /// <param name="values">The values corresponding to legend names</param>
        /// <exception cref="System.ArgumentNullException">If either arguments are null</exception>
        /// <exception cref="System.ArgumentException">If the arguments' lengths do not match</exception>
        public static void SetValueTable(ChannelType channel, string[] names, double[] values)
        {
            if (null == names)
            {
                throw new System.ArgumentNullException("names");
            }
            if (null == values)
            {
                throw new System.ArgumentNullException("values");
            }
            if (values.Length != names.Length)
            {
                throw new System.ArgumentException("names and values parameters must have the same length.");
            }

            if (0 == values.Length)
            {
                channel.RemoveProperty(ValueTableProperty);
            }
            else
            {
                DictionaryProperty valueTable = new DictionaryProperty();
                for (int i = 0; i < names.Length; ++i)
                {
                    valueTable.AddDouble(names[i], values[i]);
                }
                channel.SetDictionaryProperty(ValueTableProperty, valueTable);
            }
        }

        /// <remarks/>
        [XmlArrayItem("Elem", IsNullable = false)]
        public double[] DefaultValue
        {
            get
            {
                return SimpleArrayUtils.GetArrayValueDataCopy(ref defaultValueField);
            }
            set
            {
                if (SimpleArrayUtils.CopyArrayValueAsNeeded(ref defaultValueField, ref value))
                {
                    this.RaisePropertyChanged("DefaultValue");
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int RowDim
        {
            get
            {
                return this.rowDimField;
            }
            set
            {
                if ((this.rowDimField.Equals(value) != true))
                {
                    this.rowDimField = value;
                    this.RaisePropertyChanged("RowDim");
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public int ColDim
        {
            get
            {
                return this.colDimField;
            }
            set
            {
                if ((this.colDimField.Equals(value) != true))
                {
                    this.colDimField = value;
                    this.RaisePropertyChanged("ColDim");
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string Units
        {
            get
            {
                return this.unitsField;
            }
            set
            {
                if ((this.unitsField != value))
                {
                    this.unitsField = value;
                    this.RaisePropertyChanged("Units");
                }
            }
        }

        /// <remarks/>
        [XmlAttribute()]
        public uint BitFields
        {
            get
            {
                return this.bitFieldsField;
            }
            set
            {
                if ((this.bitFieldsField.Equals(value) != true))
                {
                    this.bitFieldsField = value;
                    this.RaisePropertyChanged("BitFields");
                }
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum ChannelDataType : byte
    {

        /// <remarks/>
        K_VOID,

        /// <remarks/>
        K_FLOAT,

        /// <remarks/>
        K_DOUBLE,

        /// <remarks/>
        K_BOOLEAN,

        /// <remarks/>
        K_CHAR,

        /// <remarks/>
        K_INT8,

        /// <remarks/>
        K_UINT8,

        /// <remarks/>
        K_INT16,

        /// <remarks/>
        K_UINT16,

        /// <remarks/>
        K_INT32,

        /// <remarks/>
        K_UINT32,

        /// <remarks/>
        K_INT64,

        /// <remarks/>
        K_U64,
    }

    /// <remarks/>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    [Flags]
    public enum Flags
    {
        /// <remarks/>
        K_CHANNEL_VISIBLE = 0,

        /// <remarks/>
        K_CHANNEL_READABLE = 1,

        /// <remarks/>
        K_CHANNEL_WRITEABLE = 2,

        /// <remarks/>
        K_CHANNEL_FAULTEABLE = 4,

        /// <remarks/>
        K_CHANNEL_SCALEABLE = 8,


        /// <remarks/>
        K_DATA_TYPE_VOID = 0x08000000,
        /// <remarks/>
        K_DATA_TYPE_FLOAT = 0x10000000,
        /// <remarks/>
        K_DATA_TYPE_DOUBLE = 0x18000000,
        /// <remarks/>
        K_DATA_TYPE_BOOLEAN = 0x20000000,
        /// <remarks/>
        K_DATA_TYPE_CHAR = 0x28000000,
        /// <remarks/>
        K_DATA_TYPE_INT8 = 0x30000000,
        /// <remarks/>
        K_DATA_TYPE_UINT8 = 0x38000000,
        /// <remarks/>
        K_DATA_TYPE_INT16 = 0x40000000,
        /// <remarks/>
        K_DATA_TYPE_UINT16 = 0x48000000,
        /// <remarks/>
        K_DATA_TYPE_INT32 = 0x50000000,
        /// <remarks/>
        K_DATA_TYPE_UINT32 = 0x58000000,
        /// <remarks/>
        K_DATA_TYPE_INT64 = 0x60000000,
        /// <remarks/>
        K_DATA_TYPE_UINT64 = 0x68000000,
    }
}
