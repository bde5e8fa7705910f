/*
 * The search result lists of the premise, inventory and notification pages: each is a DataList
 * under the name its page uses.
 */
using System;

namespace Shared.Classes.Components.ListViews
{
    public class PremiseSearchResult : DataList
    {
        public PremiseSearchResult(Type cellType) : base(cellType)
        {
        }
    }

    public class InventorySearchResult : DataList
    {
        public InventorySearchResult(Type cellType) : base(cellType)
        {
        }
    }

    public class NotificationSearchResult : DataList
    {
        public NotificationSearchResult(Type cellType) : base(cellType)
        {
        }
    }
}
