/*
 * Clone builds a new node through the copy constructor, which gives it a fresh ID and no parent;
 * the ICloneable form forwards to it.
 */
using System;

namespace NationalInstruments.VeriStand.SystemStorage
{
    public partial class BaseNodeType
    {
        #region Duplicatable

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        public BaseNodeType Clone()
        {
            return new BaseNodeType(this);
        }
        #endregion
    }
}
