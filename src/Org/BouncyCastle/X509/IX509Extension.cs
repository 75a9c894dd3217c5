using System;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Utilities.Collections;

namespace Org.BouncyCastle.X509
{
	/// <summary>
	/// Critical and non-critical OIDs come back as separate sets. A certificate user must reject
	/// any critical extension it does not recognise.
	/// </summary>
	public interface IX509Extension
	{
		/**
		* Returns the critical extension OIDs of this extension.
		*/
        ISet GetCriticalExtensionOids();

		/**
		* Returns the non-critical extension OIDs of this extension.
		*/
        ISet GetNonCriticalExtensionOids();

        /**
         * Returns the value of an extension.
         */
        [Obsolete("Use version taking a DerObjectIdentifier instead")]
        Asn1OctetString GetExtensionValue(string oid);

        /**
         * Returns the value of an extension.
         */
        Asn1OctetString GetExtensionValue(DerObjectIdentifier oid);
	}
}
