/*
 * Adds to MasterDetailPage an integer DrawerWidth kept in the bindable-property store, default 0,
 * two-way binding; the class only stores it.
 */
using Xamarin.Forms;

namespace Shared.Classes.Components
{
    public class cxRootPage:MasterDetailPage
    {
        public cxRootPage()
        {
        }

        public static readonly BindableProperty DrawerWidthProperty = BindableProperty.Create<cxRootPage, int>(p => p.DrawerWidth, 0, BindingMode.TwoWay);

        public int DrawerWidth
        {
            get { return (int)GetValue(DrawerWidthProperty); }
            set { SetValue(DrawerWidthProperty, value); }
        }
    }
}
