/*
 * Defines a public three-value item type enum; NOTHING is first, so it is the zero default.
 */
using FENVALIX.House;
using FENVALIX.House.Internal;
using UnityEngine;

public enum ItemType {
    NOTHING,
    LEFT_ITEM,
    RIGHT_ITEM
}
