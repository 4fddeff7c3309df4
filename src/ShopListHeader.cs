/*
 * Holds a sub-menu picker. ShopListRenderer compares its value with a menu name to decide whether
 * this header is shown.
 */
using UnityEngine;

public class ShopListHeader : MonoBehaviour
{
    public SubMenuPicker menuPicker = new SubMenuPicker();
}
