/*
 * Holds the serialized data of a node (name, type GUID, identifier, description, property list and
 * error list) and raises PropertyChanged when any of them gets a different value. Each setter
 * compares first and only assigns and raises when the value differs. For the two lists that
 * comparison is by reference, so adding or removing items inside a list raises nothing here. Name,
 * TypeGUID and Identifier are written as XML attributes, and list items as Property and Error
 * elements.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NationalInstruments.VeriStand.SystemStorage
{

    /// <summary>
    /// BaseNodeType lists the most basic node type that can
    /// forms up the framework for the VeriStand Project Tree
    /// everything should derive from BaseNodeType as baseclass
    /// there are several operations that it supports
    /// 1. Adding children nodes - or removing children nodes
    /// 2. Implement Observer Pattern
    /// 3. Attach named properties
    /// 4. Rename Nodes
    /// 5. Get Tree Root
    /// 6. Find other Nodes by path or by names
    /// 7. provide generic iterator
    /// </summary>
    public partial class BaseNodeType
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Nothing happens when no handler is attached. The constructors attach the node's own
        /// handler, which forwards every change to observing nodes.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        #region Expose fields

        private string descriptionField;

        /// <summary>
        /// Persistent properties, whose names do not start with an underscore; temporary ones live
        /// in a separate list.
        /// </summary>
        private System.Collections.Generic.List<PropertyType> propertiesField;

        [XmlArrayItem("Property", IsNullable = false)]
        public System.Collections.Generic.List<PropertyType> Properties
        {
            get
            {
                return this.propertiesField;
            }
            set
            {
                if ((this.propertiesField != value))
                {
                    this.propertiesField = value;
                    RaisePropertyChanged(nameof(Properties));
                }
            }
        }



        /// <summary>
        /// Errors added through the public error methods; internal errors are kept in a separate
        /// cache that is not serialized.
        /// </summary>
        private System.Collections.Generic.List<ErrorEntry> errorsField;

        [XmlArrayItem("Error", IsNullable = false)]
        public System.Collections.Generic.List<ErrorEntry> Errors
        {
            get
            {
                return this.errorsField;
            }
            set
            {
                if ((this.errorsField != value))
                {
                    this.errorsField = value;
                    RaisePropertyChanged(nameof(Errors));
                }
            }
        }

        private string nameField;

        private string typeGUIDField;

        /// <summary>
        /// A GUID separate from the numeric ID. Both public constructors give each node a new one,
        /// the copy constructor included, while the internal constructor leaves it unset.
        /// </summary>
        private System.Guid _identifier;

        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                if (this.descriptionField != value)
                {
                    this.descriptionField = value;
                    RaisePropertyChanged(nameof(Description));
                }
            }
        }

        [XmlAttribute]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                if (this.nameField != value)
                {
                    this.nameField = value;
                    RaisePropertyChanged(nameof(Name));
                }
            }
        }

        [XmlAttribute]
        public string TypeGUID
        {
            get
            {
                return this.typeGUIDField;
            }
            set
            {
                if (this.typeGUIDField != value)
                {
                    this.typeGUIDField = value;
                    RaisePropertyChanged(nameof(TypeGUID));
                }
            }
        }

        [XmlAttribute]
        public System.Guid Identifier
        {
            get
            {
                return this._identifier;
            }
            set
            {
                if (this._identifier != value)
                {
                    this._identifier = value;
                    RaisePropertyChanged("Identifier");
                }
            }
        }

        #endregion

    }
}
