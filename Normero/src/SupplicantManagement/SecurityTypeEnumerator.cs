using System.Collections;
using System.Collections.Generic;

namespace Normero.SupplicantManagement
{//ns

    /// <summary>
    /// Position of singular bits in uint are found in populated bits after
    /// each offset of uint's bit offset.
    /// </summary>
    public class SecurityTypeEnumerator : IEnumerator<Security.Type>
    {// cl


        #region Fields

        private Security.Type bitCollection;
        private Security.Type currentBitMask = Security.Type.EnumeratorStart;

        #endregion


        //------------------------------------------------------------
        public SecurityTypeEnumerator(Security.Type bitCollection)
        {// constructor

            // The set is copied by value, so changes to the Security after enumeration starts are
            // not seen.
            this.bitCollection = bitCollection;
        }// constructor         


        #region IEnumerator Members

        //------------------------------------------------------------
        public void Dispose()
        {
        }//method


        //------------------------------------------------------------
        public Security.Type Current
        {//prop

            get { return this.currentBitMask; }
        }//prop

        /// <summary>
        /// Returns the current bit mask (single bit in supported bit's uint).
        /// </summary>
        object IEnumerator.Current
        {//prop

            get { return this.currentBitMask; }
        }//prop


        //------------------------------------------------------------
        /// <summary>
        /// This type is a flag type, and each bit represents a mask for an instance.
        /// If, for instance, bit 1 in the collection is on, only 2 is used to mask for it.
        /// </summary>
        public bool MoveNext()
        {//method 

            // Starts one bit above All and shifts right before testing, so every type in the All
            // range is visited, highest first, and Unspecified is never returned.
            while (this.currentBitMask != 0)
            {
                // shift and mask here
                this.currentBitMask = (Security.Type)((uint)this.currentBitMask >> 1);      // next in series
                if ((this.bitCollection & this.currentBitMask) != 0)
                {
                    return true;
                }
            }

            // Once the mask reaches zero it stays there, so later calls keep returning false until
            // Reset.
            return false;
        }//method


        //------------------------------------------------------------
        public void Reset()
        {//method 
            this.currentBitMask = Security.Type.EnumeratorStart;
        }//method

        #endregion

    }// cl
}//ns +/
