/*
 * Holds one item's configuration, parsed from a string by Init.
 */
using UnityEngine;

public class CConveyorItem {

    public CItemConfig config = null;

    public void Init(string _s) {

        // Each call replaces any earlier config with a new object.
        config = new CItemConfig();
        config.Init(_s);
    }
}
