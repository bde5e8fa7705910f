/*
 * The app's enumerations, nested in one static class so that files can write Enumerables.Types.X
 * or import the enums with `using static`.
 */
using System;

namespace Shared.Settings.Libraries
{
    public static class Enumerables
    {
        /// <summary>
        /// What a search result or detail page is showing, and so where a tap leads.
        /// </summary>
        public enum Types
        {
            Premise,
            Facility,
            License,
            WasteLabel
        }

        /// <summary>
        /// The state of a user's activation; the default value (0) is AccessRequest.
        /// </summary>
        public enum UserStatus
        {
            AccessRequest = 0,
            PendingApproval = 1
        }

        /// <summary>
        /// Which version of the local database to open.
        /// </summary>
        public enum Version
        {
            Same
        }

        /// <summary>
        /// The offline table a downloaded record goes into.
        /// </summary>
        public enum InsertOfflineDB
        {
            Premise,
            Facility
        }
    }
}
