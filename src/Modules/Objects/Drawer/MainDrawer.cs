/*
 * Data holder for one drawer entry: title, image source and target Type.
 */
using System;

namespace Shared.Modules.Objects.Drawer {
    public class MainDrawer {

        public string Title { get; set; }
        public string ImageSource { get; set; }
        public Type TargetType { get; set; }

    }
}
