/*
 * Draws GuiTexture in a box laid out for an 800×600 screen, rescaled to the real screen size on
 * each GUI pass.
 */
using System;
using UnityEngine;

[Serializable]
public class jump : MonoBehaviour
{
	public Texture2D GuiTexture;
    public virtual void OnGUI () {  
     GUI.DrawTexture( ResizeGUI(new Rect( 600, 360, 110, 130 ) ), GuiTexture );

    }
    
    /// <summary>
    /// On a 1600×1200 screen the box 600,360,110,130 becomes 1200,720,220,260. x and width scale by
    /// screen width, y and height by screen height.
    /// </summary>
    public virtual Rect ResizeGUI (Rect _rect) {
        float widthFraction = _rect.width  / 800;  // 800 is the original GUI design horizontal resolution
        float rectWidth = widthFraction * Screen.width;
        float heightFraction = _rect.height / 600;  // 600 is the original GUI design vertical resolution
        float rectHeight = heightFraction * Screen.height;
        float rectLeft = _rect.x  / 800  * Screen.width;
        float rectTop = _rect.y  / 600 * Screen.height;
 
        return new Rect( rectLeft, rectTop, rectWidth , rectHeight);
    }
}
