using System;
using System.Collections.Generic;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Utilities.Collections;

namespace Org.BouncyCastle.X509
{
    /// <remarks>Parse the value of a certificate extension.</remarks>
    public interface IX509Extension
    {
        /**
        * Get the critical extension OIDs for this certificate, if any.
        * 
        * @return a set of string objects representing the OIDs of the critical extensions in this certificate.
        */
        ISet GetCriticalExtensionOids();

        /**
         * Get the non-critical extension OIDs for this certificate, if any.
         * 
         * @return a set of string objects representing the OIDs of the non-critical extensions in this certificate.
         */
        ISet GetNonCriticalExtensionOids();

        /// <remarks>
        /// This method is obsolete, use <c>GetExtensionValue(DerObjectIdentifier)</c> instead.
        /// </remarks>
        [Obsolete("Use version taking a DerObjectIdentifier instead")]
        Asn1OctetString GetExtensionValue(string oid);

        /**
        * Get the value of a particular extension, if present.
        * 
        * @return the value of the extension as an Asn1OctetString, null if the extension is not present.
        */
        Asn1OctetString GetExtensionValue(DerObjectIdentifier oid);
    }
}
