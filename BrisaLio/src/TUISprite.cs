/*
 * Sets a sprite by name, choosing the first atlas in atlass order whose sprite list contains that
 * name. If no atlas has it, only the name is set on the current atlas and an error is logged.
 */
using UnityEngine;

public class TUISprite : MonoBehaviour {
    public UIAtlas[] atlass;
    public UISprite sprite;

    public void SetSpriteName(string spriteName)
    {
        if (sprite == null)
        {
            // If no sprite was assigned, it is fetched from this object on first use.
            sprite = this.GetComponent<UISprite>();
        }
        for (int i = 0; i < atlass.Length; i++)
        {
            for (int j = 0; j < atlass[i].spriteList.Count; j++)
            {
                if (atlass[i].spriteList[j].name.Equals(spriteName))
                {
                    sprite.atlas = atlass[i];
                    sprite.spriteName = spriteName;
                    return;
                }
            }
        }
        sprite.spriteName = spriteName;
        Debug.LogError("没有找到对应的atlas,spriteName:" + spriteName);
    }
}
