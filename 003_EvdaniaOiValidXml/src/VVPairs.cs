/*
 * Keeps VVPair objects in insertion order and finds them by Variable with a linear, case-sensitive
 * scan. Add updates the value of an existing name instead of adding a duplicate, and looking up an
 * unknown name returns a newly constructed VVPair rather than null. Dispose disposes every pair
 * and then empties the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Evdania.OiValidXml
{
    class VVPairs:CollectionBase , IDisposable
    {
        #region constructor
        internal VVPairs()
            : base()
        {
        }
        #endregion

        #region methods
        public void Add(string variable, string value)
        {
            foreach (VVPair vvPair in this.List)
            {
                if (vvPair.Variable == variable)
                {
                    vvPair.Value = value;
                    return;
                }

            }

            VVPair pair = new VVPair(variable, value);
            this.List.Add(pair);
        }
		#endregion

        #region property
        public VVPair this[string variable] 
        {
            get
            {
                foreach (VVPair vvPair in this.List)
                {
                    if (vvPair.Variable == variable)
                    {
                        return vvPair;
                    }
                }

                // The returned pair is not added to the collection, so a miss leaves the list
                // unchanged.
                return new VVPair();
            }
        }

        public VVPair this[int index]
        {
            get
            {
                // CollectionBase stores plain objects, hence the cast; an index out of range
                // throws ArgumentOutOfRangeException.
                return (VVPair)this.List[index];
            }
        }
		#endregion

        #region IDisposable Member

        public void Dispose()
        {
            foreach (VVPair vvPair in this.List)
            {
                vvPair.Dispose();
            }

            this.List.Clear();
        }

        #endregion
    }
}
