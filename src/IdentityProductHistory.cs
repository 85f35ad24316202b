/*
 * Holds a fixed table that pairs three-part versions with four-part versions. The table is built
 * once, when the static class is first used, and is read through a single property. Each string
 * passes through NeverTranslateClass.NeverTranslate before Version parses it.
 */
using System;
using System.Collections.Generic;

using NeverTranslateNS;

namespace IdentityIntegration
{
    /// <summary>
    /// The table is built in a static initializer. So a duplicate key, or a string that Version
    /// cannot parse, makes the first access throw TypeInitializationException, and the type stays
    /// unusable for the rest of the process.
    /// </summary>
    public static class IdentityProductHistory
    {
        public static Dictionary<Version, Version> ProductHistory { get; } = new Dictionary<Version, Version>
        {
            #region IT Plan

            #region 4.0

            { new Version(NeverTranslateClass.NeverTranslate("19.0.0")), new Version(NeverTranslateClass.NeverTranslate("16.5.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.1")), new Version(NeverTranslateClass.NeverTranslate("17.0.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.2")), new Version(NeverTranslateClass.NeverTranslate("17.1.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.3")), new Version(NeverTranslateClass.NeverTranslate("18.4.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.4")), new Version(NeverTranslateClass.NeverTranslate("18.12.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.5")), new Version(NeverTranslateClass.NeverTranslate("19.0.2.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.6")), new Version(NeverTranslateClass.NeverTranslate("20.0.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.7")), new Version(NeverTranslateClass.NeverTranslate("21.1.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.8")), new Version(NeverTranslateClass.NeverTranslate("21.3.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.9")), new Version(NeverTranslateClass.NeverTranslate("21.3.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("19.0.10")), new Version(NeverTranslateClass.NeverTranslate("21.5.0.0")) },

            #endregion

            #region 5.0

            { new Version(NeverTranslateClass.NeverTranslate("20.0.0")), new Version(NeverTranslateClass.NeverTranslate("22.2.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.1")), new Version(NeverTranslateClass.NeverTranslate("22.2.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.2")), new Version(NeverTranslateClass.NeverTranslate("22.2.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.3")), new Version(NeverTranslateClass.NeverTranslate("22.4.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.4")), new Version(NeverTranslateClass.NeverTranslate("22.4.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.5")), new Version(NeverTranslateClass.NeverTranslate("22.5.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.6")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.7")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.8")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.9")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.10")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.11")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },
            { new Version(NeverTranslateClass.NeverTranslate("20.0.12")), new Version(NeverTranslateClass.NeverTranslate("22.6.0.0")) },

            #endregion

            #endregion
        };
    }
}
