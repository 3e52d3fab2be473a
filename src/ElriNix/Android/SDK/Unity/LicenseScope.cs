using UnityEngine;
using ElriNix.Android.SDK.Unity.Response;

namespace ElriNix.Android.SDK.Unity
{
	 /// <summary>
	 /// There are two types of product licenses available: server-checked, which are configured in the ElriNix Partner Portal, and client-side checked, which are defined in your application code.
	 ///  Both types of licenses can be checked dynamically, by required scopes (how long the dynamic license ownership will be validated).
	 /// </summary>
    public enum LicenseScope
    {
        /// <summary>
        /// User Scope license - if the current user has a live session with ElriNix (logged in / registered), sticky after custom claiming; if the current user's ElriNix session is gone (logged out) the license is no longer valid. For server-checked licenses this is the highest level of license ownership.
		/// </summary>
        USER,
        /// <summary>
        /// Platform Scope license - if the license is claimed or sticky on the Android platform (doesn't matter who was logged in on ElriNix at the time); the platform scope is only applicable to custom claimable (client-side) licenses, and not server-checked ones.
        /// </summary>
        PLATFORM,
        /// <summary>
        /// Device Scope license - if the license is claimed or sticky on the device (doesn't matter who was logged in on ElriNix at the time); (the device scope can satisfy [and thus acts as a substitute for] both User and Platform Scope license requirements).
        /// </summary>
        DEVICE
    }
}
