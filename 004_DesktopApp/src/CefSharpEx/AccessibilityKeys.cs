/*
 * String keys for the dictionaries that describe an accessibility tree: node bounds, tree and node
 * identifiers, events and updates, locations and node attributes. Using these constants instead of
 * literals keeps every lookup spelled the same way.
 */
using System;

namespace CefSharpEx
{
    static class AccessibilityKeys
    {
        // Bounds keys.
        public const string BOUNDS_X = "x";
        public const string BOUNDS_Y = "y";
        public const string BOUNDS_WIDTH = "width";
        public const string BOUNDS_HEIGHT = "height";

        // Tree keys.
        public const string ID = "id";
        public const string ROOT_ID = "root_id";
        public const string CHILD_IDS = "child_ids";
        public const string AX_TREE_ID = "ax_tree_id";
        public const string OFFSET_CONTAINER_ID = "offset_container_id";
        public const string NODE_ID_TO_CLEAR = "node_id_to_clear";

        // Node keys.
        public const string ROLE = "role";
        public const string EVENTS = "events";
        public const string EVENT_TYPE = "event_type";
        public const string UPDATES = "updates";
        public const string LOCATION = "location";
        public const string NEW_LOCATION = "new_location";
        public const string BOUNDS = "bounds";
        public const string NODES = "nodes";
        public const string ATTRIBUTES = "attributes";

        // Attribute keys.
        public const string NAME = "name";
        public const string VALUE = "value";

        /// <summary>
        /// Further attribute keys; SCROLL_X and SCROLL_Y are camel case, unlike the other keys.
        /// </summary>
        public const string DESCRIPTION = "description";
        public const string URL = "url";
        public const string SCROLL_X = "scrollX";
        public const string SCROLL_Y = "scrollY";
    }
}
