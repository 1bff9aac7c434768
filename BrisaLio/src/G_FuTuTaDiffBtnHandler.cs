/*
 * Tints a difficulty button's label and both background halves together, gray through showOpen and
 * white through showSelect.
 */
using UnityEngine;

public class G_FuTuTaDiffBtnHandler : MonoBehaviour {
    public UISprite btnLabel;
    public UISprite btnBgLeft;
    public UISprite btnBgRight;
    public void showOpen(){
        btnLabel.color = Color.gray;
        btnBgLeft.color = Color.gray;
        btnBgRight.color = Color.gray;
    }
    public void showSelect(){
        btnLabel.color = Color.white;
        btnBgLeft.color = Color.white;
        btnBgRight.color = Color.white;
    }
}
