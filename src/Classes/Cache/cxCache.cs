/*
 * Keeps each piece of session and reference data as one object in Akavache's LocalMachine blob
 * cache (the access credential and the signature, which hold secrets, in its encrypted Secure
 * cache), with one nested class for each kind of data. Every nested class follows the same cycle:
 * container builds the wrapper from raw values, Store writes it under a fixed lowercased key,
 * Collect reads it back and returns null when the key is absent, and Dump removes it. The classes
 * share no state except the cache. Each key is fixed, so storing again replaces the previous
 * object of that kind. The cache calls are observables, and awaiting them relies on
 * System.Reactive.Linq.
 */
namespace Shared.Classes.Cache
{
    #region Libraries

    using System;
    using System.Collections.Generic;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Akavache;

    #endregion

    /// <summary>
    /// Has no fields or methods of its own; it only groups the nested static helpers, each tied to
    /// one cache key.
    /// </summary>
    public class cxCache
    {
        /// <summary>
        /// Access credential
        /// </summary>
        public class AccessCredential
        {
            /// <summary>
            /// This is the only place the key is defined; Store, Collect and Dump all lowercase it,
            /// so they reach the same entry, "accesscredential". If this text changes, Collect no
            /// longer finds entries written under the old key.
            /// </summary>
            private static String MainKey = "accesscredential";

            /// <summary>
            /// Copies the eight login values into one IAccessCredential, so they are stored and
            /// read back as a single cached object; no value is checked, so null strings are kept
            /// as null.
            /// </summary>
            public static IAccessCredential container(string signature, string appkey, string username,
                 string password, string stateCode, string stateDesc, string lastLogin, string nickname)
            {
                try
                {
                    return new IAccessCredential
                    {
                        Signature = signature,
                        AppKey = appkey,
                        Username = username,
                        Password = password,
                        StateCode = stateCode,
                        StateDesc = stateDesc,
                        LastLogin = lastLogin,
                        Nickname = nickname
                    };
                }
                catch (Exception ex)
                {
                    // Any exception while building the object gives null instead of propagating,
                    // so callers should check the result before passing it to Store.
                    return null;
                }
            }

            public static async Task Store(IAccessCredential data)
            {
                try
                {
                    // Inserting under an existing key replaces the stored object, so only the
                    // latest credential is kept; any failure is caught and the returned task still
                    // completes normally.
                    await BlobCache.Secure.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<IAccessCredential> Collect()
            {
                try
                {
                    // Akavache reports a missing key by throwing KeyNotFoundException, which
                    // becomes null below; any other exception is not caught and reaches the
                    // caller.
                    return await BlobCache.Secure.GetObject<IAccessCredential>(MainKey.ToLower());
                }
                catch (KeyNotFoundException)
                {
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // Removes the entry under the same lowercased key, so a later Collect returns
                    // null; any exception is caught, so Dump always completes quietly.
                    await BlobCache.Secure.InvalidateObject<IAccessCredential>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// List of type of license
        /// </summary>
        public class TypeOfLicense
        {
            /// <summary>
            /// "typeoflicense" is already lowercase, so ToLower leaves it unchanged.
            /// </summary>
            private static String MainKey = "typeoflicense";

            /// <summary>
            /// Wraps the array reference exactly as given; an empty or null array is stored as it
            /// is.
            /// </summary>
            public static ITypeOfLicense container(Container_Transaction[] typeoflicense)
            {
                try
                {
                    return new ITypeOfLicense
                    {
                        TypeOfLicense = typeoflicense
                    };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public static async Task Store(ITypeOfLicense data)
            {
                try
                {
                    // Replaces the whole list in one write, so a shorter new list drops the old
                    // entries instead of merging with them.
                    await BlobCache.LocalMachine.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<ITypeOfLicense> Collect()
            {
                try
                {
                    return await BlobCache.LocalMachine.GetObject<ITypeOfLicense>(MainKey.ToLower());
                }
                catch (KeyNotFoundException ex)
                {
                    // Null means no list is stored under the key; a stored wrapper is returned
                    // even when its array is empty.
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // After this the list is gone until the next Store, and Collect returns null.
                    await BlobCache.LocalMachine.InvalidateObject<ITypeOfLicense>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// List of state
        /// </summary>
        public class State
        {
            /// <summary>
            /// Store, Collect and Dump share the key "state". It must differ from the other
            /// classes' keys because they write to the same LocalMachine cache.
            /// </summary>
            private static String MainKey = "state";

            /// <summary>
            /// Same wrapping as TypeOfLicense: the array is kept as given, and null or empty input
            /// is not rejected.
            /// </summary>
            public static IState container(Container_Transaction[] state)
            {
                try
                {
                    return new IState
                    {
                        State = state
                    };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public static async Task Store(IState data)
            {
                try
                {
                    // Replaces any previously stored state list under the same key; exceptions are
                    // caught.
                    await BlobCache.LocalMachine.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<IState> Collect()
            {
                try
                {
                    // Only a missing key is turned into null; other exceptions reach the caller.
                    return await BlobCache.LocalMachine.GetObject<IState>(MainKey.ToLower());
                }
                catch (KeyNotFoundException ex)
                {
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // Clears the state list; any exception, including one for an absent key, is
                    // caught.
                    await BlobCache.LocalMachine.InvalidateObject<IState>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// List of wastecode
        /// </summary>
        public class WasteCode
        {
            /// <summary>
            /// Key "wastecode", read by all three cache methods below.
            /// </summary>
            private static String MainKey = "wastecode";

            /// <summary>
            /// Wraps the waste-code array without copying or checking its elements.
            /// </summary>
            public static IWasteCode container(Container_Transaction[] wastecode)
            {
                try
                {
                    return new IWasteCode
                    {
                        WasteCode = wastecode
                    };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public static async Task Store(IWasteCode data)
            {
                try
                {
                    // A later Store overwrites this list entirely.
                    await BlobCache.LocalMachine.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<IWasteCode> Collect()
            {
                try
                {
                    // The stored object must read back as IWasteCode; only KeyNotFoundException is
                    // handled here.
                    return await BlobCache.LocalMachine.GetObject<IWasteCode>(MainKey.ToLower());
                }
                catch (KeyNotFoundException ex)
                {
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // Removes the waste-code list; Collect returns null afterwards.
                    await BlobCache.LocalMachine.InvalidateObject<IWasteCode>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// List of Licensecategory
        /// </summary>
        public class LicenseCategory
        {
            /// <summary>
            /// The text is mixed case, but every access lowercases it, so the entry is stored as
            /// "licensecategory"; any code reading the cache directly must use that lowercase form.
            /// </summary>
            private static String MainKey = "LicenseCategory";

            /// <summary>
            /// Wraps the category array as given; a null array is not replaced by an empty one.
            /// </summary>
            public static ILicenseCategory container(Container_Transaction[] licensecategory)
            {
                try
                {
                    return new ILicenseCategory
                    {
                        LicenseCategory = licensecategory
                    };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public static async Task Store(ILicenseCategory data)
            {
                try
                {
                    // Overwrites the previous category list under "licensecategory".
                    await BlobCache.LocalMachine.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<ILicenseCategory> Collect()
            {
                try
                {
                    // Reads the wrapper back under the lowercased key; a missing entry is handled
                    // below.
                    return await BlobCache.LocalMachine.GetObject<ILicenseCategory>(MainKey.ToLower());
                }
                catch (KeyNotFoundException ex)
                {
                    // Null tells the caller that no categories are cached.
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // Uses the same lowercased key as Store, so the entry written there is the one
                    // removed.
                    await BlobCache.LocalMachine.InvalidateObject<ILicenseCategory>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Locations
        /// </summary>
        public class Locations
        {
            /// <summary>
            /// Key "locations"; only one location object is kept under it.
            /// </summary>
            private static String MainKey = "locations";

            /// <summary>
            /// Latitude and longitude stay as unparsed strings, so no range or format check happens
            /// here; each Store replaces the previous point, leaving only the last location.
            /// </summary>
            public static ILocations container(string latitude, string longitude)
            {
                try
                {
                    return new ILocations
                    {
                        Latitude = latitude,
                        Longitude = longitude
                    };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public static async Task Store(ILocations data)
            {
                try
                {
                    // Overwrites the last saved location; any exception is caught.
                    await BlobCache.LocalMachine.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<ILocations> Collect()
            {
                try
                {
                    // Returns the saved point as stored, still as strings.
                    return await BlobCache.LocalMachine.GetObject<ILocations>(MainKey.ToLower());
                }
                catch (KeyNotFoundException ex)
                {
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // After this, Collect returns null until a new location is stored.
                    await BlobCache.LocalMachine.InvalidateObject<ILocations>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// SignatureAppkey
        /// </summary>
        public class SignatureAppkey
        {
            /// <summary>
            /// Stored as "signatureappkey" after lowercasing.
            /// </summary>
            private static String MainKey = "signatureAppkey";

            /// <summary>
            /// Keeps Signature, AppKey, Nickname and StateDesc under their own key, apart from
            /// AccessCredential, so storing or dumping one does not touch the other.
            /// </summary>
            public static ISignatureAppkey container(string signature, string appkey, string nickname, string stateDesc)
            {
                try
                {
                    return new ISignatureAppkey
                    {
                        Signature = signature,
                        AppKey = appkey,
                        Nickname = nickname,
                        StateDesc = stateDesc
                    };
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            public static async Task Store(ISignatureAppkey data)
            {
                try
                {
                    // Replaces any earlier signature and app key pair.
                    await BlobCache.Secure.InsertObject(MainKey.ToLower(), data);
                }
                catch (Exception)
                {

                }
            }

            public static async Task<ISignatureAppkey> Collect()
            {
                try
                {
                    // Null from the catch below means nothing is cached; other exceptions reach
                    // the caller.
                    return await BlobCache.Secure.GetObject<ISignatureAppkey>(MainKey.ToLower());
                }
                catch (KeyNotFoundException ex)
                {
                    return null;
                }
            }

            public static async Task Dump()
            {
                try
                {
                    // Removes only the signatureappkey entry; the access credential entry is not
                    // affected.
                    await BlobCache.Secure.InvalidateObject<ISignatureAppkey>(MainKey.ToLower());
                }
                catch (Exception)
                {

                }
            }
        }

		/// <summary>
		/// UserProfile
		/// </summary>
		public class UserProfile
		{
			/// <summary>
			/// Stored as "userprofile" after lowercasing, because every access calls ToLower.
			/// </summary>
			private static String MainKey = "UserProfile";

			/// <summary>
			/// Wraps a single Container_UserProfile. The wrapper, not the profile itself, goes into
			/// the cache, so Collect returns the wrapper and callers read its userProfile property.
			/// </summary>
			public static IUserProfile container(Container_UserProfile usrprofile)
			{
				try
				{
					return new IUserProfile
					{
						userProfile = usrprofile
					};
				}
				catch (Exception ex)
				{
					return null;
				}
			}

			public static async Task Store(IUserProfile data)
			{
				try
				{
					// Overwrites the previously cached profile wrapper; any exception is caught.
					await BlobCache.LocalMachine.InsertObject(MainKey.ToLower(), data);
				}
				catch (Exception)
				{

				}
			}

			public static async Task<IUserProfile> Collect()
			{
				try
				{
					// Reads the wrapper under "userprofile"; KeyNotFoundException is the only
					// exception handled.
					return await BlobCache.LocalMachine.GetObject<IUserProfile>(MainKey.ToLower());
				}
				catch (KeyNotFoundException ex)
				{
					// Null means no profile has been stored or it was dumped.
					return null;
				}
			}

			public static async Task Dump()
			{
				try
				{
					// Removes the cached profile; any exception is caught, so the task always
					// completes.
					await BlobCache.LocalMachine.InvalidateObject<IUserProfile>(MainKey.ToLower());
				}
				catch (Exception)
				{

				}
			}
		}
	}
}
