using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Runtime.CompilerServices;

namespace NationalInstruments.VeriStand.SystemStorage
{
	/// <remarks/>
	[Serializable]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class PropertyType : ICloneable, IDisposable, INotifyPropertyChanged
	{
		private BaseNodeType _ownerField = null;

		private object itemField;

		private string nameField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("BinaryString", typeof(byte[]), DataType = "base64Binary")]
		[System.Xml.Serialization.XmlElementAttribute("Boolean", typeof(bool))]
		[System.Xml.Serialization.XmlElementAttribute("BooleanArray", typeof(ArrayBooleanProperty))]
		[System.Xml.Serialization.XmlElementAttribute("DataSourceNode", typeof(DataSourceNodeProperty))]
		[System.Xml.Serialization.XmlElementAttribute("DependentFile", typeof(DependentFileProperty))]
		[System.Xml.Serialization.XmlElementAttribute("DependentNode", typeof(DependentNodeProperty))]
		[System.Xml.Serialization.XmlElementAttribute("Dictionary", typeof(DictionaryProperty))]
		[System.Xml.Serialization.XmlElementAttribute("DictionaryArray", typeof(ArrayDictionaryProperty))]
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
		[System.Xml.Serialization.XmlElementAttribute("Variant", typeof(VariantProperty))]
		public object Item
		{
			get
			{
				return this.itemField;
			}
			set
			{
				if ((this.itemField == null || !(this.itemField.Equals(value))))
				{
					this.itemField = value;
					this.RaisePropertyChanged("Item");
				}
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				if ((this.nameField != value))
				{
					this.nameField = value;
					this.RaisePropertyChanged("Name");
				}
			}
		}

		public PropertyContent Type
		{
			get
			{
				System.Type localType = this.Item?.GetType();
				if (localType == typeof(string))
				{
					return PropertyContent.K_STRING;
				}
				else if (localType == typeof(bool))
				{
					return PropertyContent.K_BOOL;
				}
				else if (localType == typeof(Int32))
				{
					return PropertyContent.K_I32;
				}
				else if (localType == typeof(UInt32))
				{
					return PropertyContent.K_U32;
				}
				else if (localType == typeof(double))
				{
					return PropertyContent.K_DOUBLE;
				}
				else if (localType == typeof(UInt64))
				{
					return PropertyContent.K_U64;
				}
				else if (localType == typeof(VariantProperty))
				{
					return PropertyContent.K_VARIANT;
				}
				else if (localType == typeof(DependentFileProperty))
				{
					return PropertyContent.K_DEPENDENTFILE;
				}
				else if (localType == typeof(DependentNodeProperty))
				{
					return PropertyContent.K_DEPENDENTNODE;
				}
				else if (localType == typeof(DataSourceNodeProperty))
				{
					return PropertyContent.K_DATASOURCENODE;
				}
				else if (localType == typeof(UInt16))
				{
					return PropertyContent.K_U16;
				}
				else if (localType == typeof(ArrayDoubleProperty))
				{
					return PropertyContent.K_DBLARR;
				}
				else if (localType == typeof(ArrayU32Property))
				{
					return PropertyContent.K_U32ARR;
				}
				else if (localType == typeof(ArrayI32Property))
				{
					return PropertyContent.K_I32ARR;
				}
				else if (localType == typeof(ArrayStringProperty))
				{
					return PropertyContent.K_STRINGARR;
				}
				else if (localType == typeof(DictionaryProperty))
				{
					return PropertyContent.K_DICTIONARY;
				}
				else if (localType == typeof(ArrayDictionaryProperty))
				{
					return PropertyContent.K_DICTIONARYARR;
				}
				else if (localType == typeof(byte[]))
				{
					return PropertyContent.K_BINARYSTRING;
				}
				else if (localType == typeof(Int16))
				{
					return PropertyContent.K_I16;
				}
				else if (localType == typeof(Int64))
				{
					return PropertyContent.K_I64;
				}
				else if (localType == typeof(ArrayBooleanProperty))
				{
					return PropertyContent.K_BOOLARR;
				}
				else if (localType == typeof(ArrayU64Property))
				{
					return PropertyContent.K_U64ARR;
				}
				else if (localType == typeof(ArrayU16Property))
				{
					return PropertyContent.K_U16ARR;
				}
				else if (localType == typeof(ArrayI64Property))
				{
					return PropertyContent.K_I64ARR;
				}
				else if (localType == typeof(ArrayI16Property))
				{
					return PropertyContent.K_I16ARR;
				}
				else
				{
					return PropertyContent.K_BOOL;
				}
			}
		}

		public PropertyType()
		{
		}

		internal PropertyType(BaseNodeType owner)
		{
			SetOwner(owner);
		}

		/// <summary>
		/// Copy constructor, create custom property type from given property type object
		/// </summary>
		/// <param name="toCopy"></param>
		public PropertyType(PropertyType toCopy)
		{
			Name = toCopy.Name;
			//just reference clone on supported/immutable object 
			if (toCopy.Item is ICloneable)
			{
				var newItem = (toCopy.Item as ICloneable).Clone();
				//if it is custom node proeprty, we need to set owning property type, especailly for variant 
				if(newItem is BaseCustomNodeProperty)
				{
					(newItem as BaseCustomNodeProperty).SetOwningPropertyType(this);
				}
				Item = newItem;
				return;
			}
			Item = toCopy.Item;
		}

		/// <summary>
		/// Clone implemetnation to support ICloneable interface 
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Clone implemetnation to support clone the instance 
		/// </summary>
		/// <returns></returns>
		public PropertyType Clone()
		{
			return new PropertyType(this);
		}

		internal void SetOwner(BaseNodeType owner)
		{
			_ownerField = owner;
		}

		internal BaseNodeType GetOwner()
		{
			return _ownerField;
		}

		internal void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.RaisePropertyChanged("Item");
		}

		private void disposeItem()
		{
			if (this.Item is IDisposable)
			{
				(this.Item as IDisposable).Dispose();
			}
			Item = null;
		}
		internal void SetStringValue(string newValue)
		{
			if (!(Item is string))
			{
				disposeItem();
			}

			Item = newValue;
		}
		internal void SetBinaryStringValue(byte[] newValue)
		{
			var value = new byte[] { };
			if (!(Item is byte[]))
			{
				disposeItem();
				Item = new byte[] { };
			}
			else
			{
				value = Item as byte[];
			}

			if (!SimpleArrayUtils.ValueCompareTwoArray(ref value, ref newValue))
			{
				if (newValue == null)
				{
					Item = new byte[] { };
				}
				else
				{
					Item = newValue.Clone();
				}
			}
		}
		internal void SetBooleanValue(bool newValue)
		{
			if (!(Item is bool))
			{
				disposeItem();
			}
			Item = newValue;
		}

		internal void SetI32Value(Int32 value)
		{
			if (!(Item is Int32))
			{
				disposeItem();
			}
			Item = value;
		}

		internal void SetI16Value(Int16 value)
		{
			if (!(Item is Int16))
			{
				disposeItem();
			}
			Item = value;
		}

		internal void SetI64Value(Int64 value)
		{
			if (!(Item is Int64))
			{
				disposeItem();
			}
			Item = value;
		}

		internal void SetU32Value(UInt32 value)
		{
			if (!(Item is UInt32))
			{
				disposeItem();
			}
			Item = value;
		}

		internal void SetU16Value(UInt16 value)
		{
			if (!(Item is UInt16))
			{
				disposeItem();
			}
			Item = value;
		}

		internal void SetDoubleValue(double value)
		{
			if (!(Item is double))
			{
				disposeItem();
			}
			Item = value;
		}

		internal void SetU64Value(UInt64 value)
		{
			if (!(Item is UInt64))
			{
				disposeItem();
			}
			Item = value;
		}
		internal void SetVariantValue(byte[] type, byte[] data)
		{
			VariantProperty variantProp = null;

			if (Item is VariantProperty)
			{
				variantProp = Item as VariantProperty;
			}
			else
			{
				disposeItem();
				variantProp = new VariantProperty(this);
				variantProp.SetOwningPropertyType(this);
			}
			//clone and copy only when needed 
			variantProp.CopyTypeValueAsNeeded(ref type, ref data);

			Item = variantProp;
		}
		internal void SetDoubleArrayValue(double[] data)
		{
			ArrayDoubleProperty arryDoubleProp = null;

			if (Item is ArrayDoubleProperty)
			{
				arryDoubleProp = Item as ArrayDoubleProperty;
			}
			else
			{
				disposeItem();
				arryDoubleProp = new ArrayDoubleProperty(this);
				arryDoubleProp.SetOwningPropertyType(this);
			}
			//no need to compare and copy, just reference data passed in because does not need any protection
			arryDoubleProp.Elem = data;

			Item = arryDoubleProp;
		}

		internal void SetBooleanArrayValue(bool[] data)
		{
			ArrayBooleanProperty arryBoolProp = null;

			if (Item is ArrayBooleanProperty)
			{
				arryBoolProp = Item as ArrayBooleanProperty;
			}
			else
			{
				disposeItem();
				arryBoolProp = new ArrayBooleanProperty(this);
				arryBoolProp.SetOwningPropertyType(this);
			}
			//no need to compare and copy, just reference data passed in because does not need any protection
			arryBoolProp.Elem = data;

			Item = arryBoolProp;
		}
		internal void SetU64ArrayValue(UInt64[] data)
		{
			ArrayU64Property arryU64Prop = null;

			if (Item is ArrayU64Property)
			{
				arryU64Prop = Item as ArrayU64Property;
			}
			else
			{
				disposeItem();
				arryU64Prop = new ArrayU64Property(this);
				arryU64Prop.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arryU64Prop.Elem = data;

			Item = arryU64Prop;
		}

		internal void SetU32ArrayValue(UInt32[] data)
		{
			ArrayU32Property arryU32Prop = null;

			if (Item is ArrayU32Property)
			{
				arryU32Prop = Item as ArrayU32Property;
			}
			else
			{
				disposeItem();
				arryU32Prop = new ArrayU32Property(this);
				arryU32Prop.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arryU32Prop.Elem = data;

			Item = arryU32Prop;
		}
		internal void SetU16ArrayValue(UInt16[] data)
		{
			ArrayU16Property arryU16Prop = null;

			if (Item is ArrayU16Property)
			{
				arryU16Prop = Item as ArrayU16Property;
			}
			else
			{
				disposeItem();
				arryU16Prop = new ArrayU16Property(this);
				arryU16Prop.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arryU16Prop.Elem = data;

			Item = arryU16Prop;
		}

		internal void SetI64ArrayValue(Int64[] data)
		{
			ArrayI64Property arryI64Prop = null;

			if (Item is ArrayI64Property)
			{
				arryI64Prop = Item as ArrayI64Property;
			}
			else
			{
				disposeItem();
				arryI64Prop = new ArrayI64Property(this);
				arryI64Prop.SetOwningPropertyType(this);
			}
			//no need to compare and copy, just reference data passed in because does not need any protection
			arryI64Prop.Elem = data;

			Item = arryI64Prop;
		}

		internal void SetI32ArrayValue(Int32[] data)
		{
			ArrayI32Property arryI32Prop = null;

			if (Item is ArrayI32Property)
			{
				arryI32Prop = Item as ArrayI32Property;
			}
			else
			{
				disposeItem();
				arryI32Prop = new ArrayI32Property(this);
				arryI32Prop.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arryI32Prop.Elem = data;

			Item = arryI32Prop;
		}
		internal void SetI16ArrayValue(Int16[] data)
		{
			ArrayI16Property arryI16Prop = null;

			if (Item is ArrayI16Property)
			{
				arryI16Prop = Item as ArrayI16Property;
			}
			else
			{
				disposeItem();
				arryI16Prop = new ArrayI16Property(this);
				arryI16Prop.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arryI16Prop.Elem = data;

			Item = arryI16Prop;
		}

		internal void SetStringArrayValue(string[] data)
		{
			ArrayStringProperty arryStrProp = null;

			if (Item is ArrayStringProperty)
			{
				arryStrProp = Item as ArrayStringProperty;
			}
			else
			{
				disposeItem();
				arryStrProp = new ArrayStringProperty(this);
				arryStrProp.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arryStrProp.Elem = data;

			Item = arryStrProp;
		}
		internal void SetDictionaryValue(DictionaryProperty data)
		{
			DictionaryProperty dictProp = null;

			if (Item is DictionaryProperty)
			{
				dictProp = Item as DictionaryProperty;
			}
			else
			{
				disposeItem();
				dictProp = new DictionaryProperty(this);
				dictProp.SetOwningPropertyType(this);
			}
			//no need to compare and copy, just reference data passed in because does not need any protection
			dictProp.Elem = data.Elem;

			Item = dictProp;
		}
		internal void SetDictionaryArrayValue(DictionaryProperty[] data)
		{
			ArrayDictionaryProperty arrayDictProp = null;

			if (Item is ArrayDictionaryProperty)
			{
				arrayDictProp = Item as ArrayDictionaryProperty;
			}
			else
			{
				disposeItem();
				arrayDictProp = new ArrayDictionaryProperty(this);
				arrayDictProp.SetOwningPropertyType(this);
			}

			//no need to compare and copy, just reference data passed in because does not need any protection
			arrayDictProp.Elem = data;

			Item = arrayDictProp;
		}
		internal void SetDependentFileValue(string filePath, DependentFilePropertyType type, string version, bool forceDownload, string rtDestination, string supportedTarget, string MD5)
		{
			DependentFileProperty dependProp = null;

			if (Item is DependentFileProperty)
			{
				dependProp = Item as DependentFileProperty;
			}
			else
			{
				disposeItem();
				dependProp = new DependentFileProperty(this);
				dependProp.SetOwningPropertyType(this);
			}
			dependProp.SetOwningPropertyType(this);
			dependProp.Path = filePath;
			dependProp.Type = type;
			dependProp.Version = version;
			dependProp.SupportedTarget = supportedTarget;
			dependProp.RTDestination = rtDestination;
			dependProp.MD5 = MD5;
			if (dependProp.RTDestination == string.Empty)
			{
				dependProp.ForceDownloadSpecified = false;
			}
			else
			{
				dependProp.ForceDownloadSpecified = true;
				dependProp.ForceDownload = forceDownload;
			}
			Item = dependProp;
		}
		internal void SetDependentNodeValue(string nodePath, BaseNodeType node)
		{
			DependentNodeProperty dependProp = null;

			if (Item is DependentNodeProperty)
			{
				dependProp = Item as DependentNodeProperty;
			}
			else
			{
				disposeItem();
				dependProp = new DependentNodeProperty(this);
				dependProp.SetOwningPropertyType(this);
			}

			dependProp.Path = nodePath;
			dependProp.m_dependentObject = node;

			Item = dependProp;
		}
		internal void ResetDependentNodeValue()
		{
			if (Item is DependentNodeProperty)
			{
				var dependProp = Item as DependentNodeProperty;
				dependProp.Path = string.Empty;
				dependProp.m_dependentObject = null;
			}
			else
			{
				disposeItem();
				var dependProp = new DependentNodeProperty(this);
				dependProp.SetOwningPropertyType(this);
				Item = dependProp;
			}
		}

		internal void SetDataSourceNodeValue(string nodePath, BaseNodeType node)
		{
			DataSourceNodeProperty dataSourceProp = null;

			if (Item is DataSourceNodeProperty)
			{
				dataSourceProp = Item as DataSourceNodeProperty;
			}
			else
			{
				disposeItem();
				dataSourceProp = new DataSourceNodeProperty(this);
				dataSourceProp.SetOwningPropertyType(this);
			}

			dataSourceProp.Channel = nodePath;
			dataSourceProp.m_channelObject = node;

			Item = dataSourceProp;
		}
		internal void ResetDataSourceNodeValue()
		{
			if (Item is DataSourceNodeProperty)
			{
				var dataSourceProp = Item as DataSourceNodeProperty;
				dataSourceProp.Channel = string.Empty;
				dataSourceProp.m_channelObject = null;
			}
			else
			{
				disposeItem();
				var dataSourceProp = new DataSourceNodeProperty(this);
				dataSourceProp.SetOwningPropertyType(this);
				Item = dataSourceProp;
			}
		}
		internal string GetStringValue()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_STRING)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_STRING + " Operation on property " + Name + " actual type is " + Type);
			}
			return (string)Item;
		}
		internal byte[] GetBinaryStringValue()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_BINARYSTRING)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_BINARYSTRING + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as byte[];

			return SimpleArrayUtils.GetArrayValueDataCopy(ref value);
		}
		internal bool GetBooleanValue()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_BOOL)
			{

				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_BOOL + " Operation on property " + Name + " actual type is " + Type);
			}
			return (bool)Item;
		}

		internal Int32 GetI32Value()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_I32)
			{

				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_I32 + " Operation on property " + Name + " actual type is " + Type);
			}
			return (Int32)Item;
		}
		internal Int16 GetI16Value()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_I16)
			{

				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_I16 + " Operation on property " + Name + " actual type is " + Type);
			}
			return (Int16)Item;
		}

		internal Int64 GetI64Value()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_I64)
			{

				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_I64 + " Operation on property " + Name + " actual type is " + Type);
			}
			return (Int64)Item;
		}

		internal UInt32 GetU32Value()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_U32)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_U32 + " Operation on property " + Name + " actual type is " + Type);
			}
			return (UInt32)Item;
		}
		internal UInt16 GetU16Value()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_U16)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_U16 + " Operation on property " + Name + " actual type is " + Type);
			}
			return (UInt16)Item;
		}
		internal double GetDoubleValue()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DOUBLE)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DOUBLE + " Operation on property " + Name + " actual type is " + Type);
			}
			return (double)Item;
		}
		internal UInt64 GetU64Value()
		{
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_U64)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_U64 + " Operation on property " + Name + " actual type is" + Type);
			}
			return (UInt64)Item;
		}

		internal void GetVariantValue(out byte[] type, out byte[] data)
		{
			type = new byte[] { };
			data = new byte[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_VARIANT)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_VARIANT + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as VariantProperty;
			if (value != null)
			{
				value.GetTypeValueDataCopy(out type, out data);
			}
		}
		internal void GetDoubleArrayValue(out double[] data)
		{
			data = new double[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DBLARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DBLARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayDoubleProperty;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;

			}

		}
		internal void GetBooleanArrayValue(out bool[] data)
		{
			data = new bool[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_BOOLARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_BOOLARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayBooleanProperty;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;

			}

		}
		internal void GetU64ArrayValue(out UInt64[] data)
		{
			data = new UInt64[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_U64ARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_U64ARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayU64Property;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;


			}

		}
		internal void GetU32ArrayValue(out UInt32[] data)
		{
			data = new UInt32[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_U32ARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_U32ARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayU32Property;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;
			}

		}
		internal void GetU16ArrayValue(out UInt16[] data)
		{
			data = new UInt16[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_U16ARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_U16ARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayU16Property;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;
			}

		}

		internal void GetI64ArrayValue(out Int64[] data)
		{
			data = new Int64[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_I64ARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_I64ARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayI64Property;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;
			}

		}

		internal void GetI32ArrayValue(out Int32[] data)
		{
			data = new Int32[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_I32ARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_I32ARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayI32Property;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;
			}

		}

		internal void GetI16ArrayValue(out Int16[] data)
		{
			data = new Int16[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_I16ARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_I16ARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayI16Property;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;
			}

		}

		internal void GetStringArrayValue(out string[] data)
		{
			data = new string[] { };

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_STRINGARR)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_STRINGARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayStringProperty;
			if (value != null)
			{
				//no need to copy,just return the ref
				data = value.Elem;
			}
		}

		internal void GetDictionaryValue(out DictionaryProperty data)
		{
			data = new DictionaryProperty();
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DICTIONARY)
			{

				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DICTIONARY + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as DictionaryProperty;
			if (value != null)
			{
				data = new DictionaryProperty(value);
			}
		}

		internal void GetDictionaryArrayValue(out DictionaryProperty[] data)
		{
			data = new DictionaryProperty[] { };
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DICTIONARYARR)
			{

				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DICTIONARYARR + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as ArrayDictionaryProperty;
			if (value != null)
			{
				data = value.Elem;
			}

		}

		internal void GetDependentNodeValue(out string nodePath)
		{
			nodePath = string.Empty;

			var value = Item as DependentNodeProperty;

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DEPENDENTNODE)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DEPENDENTNODE + " Operation on property " + Name + " actual type is " + Type);
			}

			if (value != null)
			{
				if (value.m_dependentObject != null)
				{
					value.Path = value.m_dependentObject.NodePath;
				}
				nodePath = value.Path;
			}
		}
		internal void GetDependentNodeValue(out BaseNodeType node)
		{
			node = null;

			var value = Item as DependentNodeProperty;

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DEPENDENTNODE)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DEPENDENTNODE + " Operation on property " + Name + " actual type is " + Type);
			}
			if (value != null)
			{
				if (value.m_dependentObject != null)
				{
					node = value.m_dependentObject;
				}
				else
				{
					node = GetReferencedNode();
					value.m_dependentObject = node;
				}
			}
		}
		internal void GetDataSourceNodeValue(out string nodePath)
		{
			nodePath = string.Empty;
			var value = Item as DataSourceNodeProperty;

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DATASOURCENODE)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DATASOURCENODE + " Operation on property " + Name + " actual type is " + Type);
			}
			if (value != null)
			{
				if (value.m_channelObject != null)
				{
					value.Channel = value.m_channelObject.NodePath;
				}
				nodePath = value.Channel;
			}
		}
		internal void GetDataSourceNodeValue(out BaseNodeType node)
		{
			node = null;
			var value = Item as DataSourceNodeProperty;

			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DATASOURCENODE)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DATASOURCENODE + " Operation on property " + Name + " actual type is " + Type);
			}
			if (value != null)
			{
				if (value.m_channelObject != null)
				{
					node = value.m_channelObject;
				}
				else
				{
					node = GetReferencedNode();
					value.m_channelObject = node;
				}
			}
		}
		internal void GetDependentFileValue(out string filePath, out DependentFilePropertyType type, out string version, out bool forceDownload, out string rtDestination, out string supportedTarget, out string MD5)
		{
			filePath = string.Empty;
			version = string.Empty;
			rtDestination = string.Empty;
			supportedTarget = string.Empty;
			MD5 = string.Empty;
			type = DependentFilePropertyType.Absolute;
			forceDownload = false;
			if (Type != NationalInstruments.VeriStand.PropertyContent.K_DEPENDENTFILE)
			{
				throw new System.InvalidOperationException("Get " + NationalInstruments.VeriStand.PropertyContent.K_DEPENDENTFILE + " Operation on property " + Name + " actual type is " + Type);
			}
			var value = Item as DependentFileProperty;
			if (value != null)
			{
				filePath = value.Path;
				type = value.Type;
				version = value.Version;
				supportedTarget = value.SupportedTarget;
				rtDestination = value.RTDestination;
				MD5 = value.MD5;
				if (value.ForceDownloadSpecified)
				{
					forceDownload = value.ForceDownload;
				}
			}
		}

		/// <summary>
		/// Reset the property object to the initial state 
		/// </summary>
		internal void ResetProperty()
		{
			ResetPropertyChanged();
			if (this.Item is IResetable)
			{
				(this.Item as IResetable).Reset();
			}
		}

		/// <summary>
		/// Reset the property changed handler for the property 
		/// </summary>
		internal void ResetPropertyChanged()
		{
			PropertyChanged = null;
		}

		/// <summary>
		/// Dispose the instance of the property 
		/// This also reset the property changed handler, caller need to rewire the hanlder themselves 
		/// </summary>
		public void Dispose()
		{
			ResetPropertyChanged();
			disposeItem();
		}
		/// <summary>
		/// Helper function to get referenced node, depending on the type, either it is dependentNode or dataSourceNode 
		/// this function will try to retrive the referenced node by using its owner node as start search node
		///  </summary>
		/// <returns>
		///  instance of referenced node if can be found</returns>
		private BaseNodeType GetReferencedNode()
		{
			BaseNodeType node = null;
			string path;
			switch (Type)
			{
				case PropertyContent.K_DEPENDENTNODE:
					path = ((DependentNodeProperty)Item).Path;
					break;
				case PropertyContent.K_DATASOURCENODE:
					path = ((DataSourceNodeProperty)Item).Channel;
					break;
				default:throw new ArgumentException("Property must be a DependentNodeProperty or DataSourceNodeProperty type.");
			}
			if (!string.IsNullOrEmpty(path))
			{
				var owner = GetOwner();
				if (owner != null)
				{
					var rootNode = owner.GetNodeRoot();
					if (rootNode != null)
					{
						rootNode.FindNode(StringArrayToNodePathUtils.NodePathToStringArray(path),
								  out node);
					}
				}
			}
			return node;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			var propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
