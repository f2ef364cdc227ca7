/*
 * Keeps a legacy GUI element's proportions as the main camera's aspect changes, in edit mode too.
 * Awake picks a width and height (the texture size for a GUITexture, 1 by 1 for text, 100 by 100
 * otherwise), and LateUpdate rescales only when Camera.main.aspect differs from the last value
 * used.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoScaleGUI : MonoBehaviour {

   Transform myTrans;
   int widthX = 100;
   int hieghtY = 100;

   private GUIElement thisGuiElement;
   private GUITexture thisGuiTexture;
   private GUIText thisGuiText;

   float SetAspect;
   float StartY;
   float aspect;
   Vector3 vMod;



   void Awake () {
           if(myTrans != transform) { myTrans = transform; }
           if (StartY == 0) { StartY = myTrans.localScale.y; }
           if (thisGuiElement == null) { thisGuiElement = GetComponent(typeof(GUIElement)) as GUIElement; }
           if (thisGuiElement) {
               thisGuiText = GetComponent(typeof(GUIText)) as GUIText;
               if (thisGuiText) { widthX = 1; hieghtY = 1; }
               thisGuiTexture = GetComponent(typeof(GUITexture)) as GUITexture;
               if (thisGuiTexture && thisGuiTexture.texture) {
                   widthX = thisGuiTexture.texture.width;
                   hieghtY = thisGuiTexture.texture.height;

               }
           } else { Debug.Log("No GuiComponent"); }
           SetScaleX();
   }

   void LateUpdate () {
       if (SetAspect != Camera.main.aspect) { SetScaleX(); }
   }

   public void SetScaleX () {
       SetAspect = Camera.main.aspect;
       aspect = 1 / SetAspect;
       vMod = myTrans.localScale;
       // x = y × (1 / aspect) × width / height; a 200 by 100 texture with y 0.2 at aspect 16/9
       // gets x = 0.2 × 0.5625 × 2 = 0.225.
       vMod.x = vMod.y * aspect * widthX / hieghtY;
        myTrans.localScale = vMod;
       myTrans.position = myTrans.localPosition;
   }
}
