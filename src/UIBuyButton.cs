/*
 * Sets a button's label text and resizes its background sprites and box collider to fit. The width
 * is the label's width plus the left and right padding.
 */
using UnityEngine;

public class UIBuyButton : MonoBehaviour {

    public UILabel label;
    public GameObject[] backgrounds;
    public int paddingLeft = 0;
    public int paddingRight = 0;

    public void SetLabelText(string text)
    {
        label.text = text;

        if(backgrounds != null && backgrounds.Length > 0)
        {
            // Example: a label 80 wide with padding 10 and 12 gives a width of 102.
            int buttonWidth = label.width + paddingLeft + paddingRight;

            foreach(GameObject background in backgrounds)
            {
                UISprite sprite = background.GetComponent<UISprite>();
                
                if(sprite != null)
                {
                    sprite.SetDimensions(buttonWidth, sprite.height);
                }
            }
            
            // The collider is only resized when backgrounds are set. A button without backgrounds
            // keeps its collider as it is.
            BoxCollider collider = gameObject.GetComponent<BoxCollider>();
            Vector3 size = collider.size;
            size.x = buttonWidth;
            collider.size = size;

            Vector3 center = collider.center;
            // Integer division: a width of 102 gives -51, and 101 gives -50. The collider then
            // spans from about -width to 0, so its right edge sits at the object's origin.
            center.x = -buttonWidth / 2;
            collider.center = center;

        }
    }
}
