/*
 * A UI component that adds nothing to MUIComponent's sprite, alpha and resize behaviour.
 */
using UnityEngine;

public class MSlider : MUIComponent {
}
