/*
 * Plays a timed banner showing a level name, then removes it. showAnim sets the label text and
 * reparents the object, and anim1 starts a chain in which each step schedules the next by name
 * with Invoke. The background fades in, then the label, both hold, and then the background, label
 * and line fade out. animEnd schedules destroyObj two seconds later, which destroys the whole
 * object.
 */
using System;
using UnityEngine;

public class G_LevelNameAnim : MonoBehaviour {
    public UISprite line;
    public UISprite bgIcon;
    public UILabel levelNameLabel;

    /// <summary>
    /// hideColor keeps its default of 0 and is the faded-out end of every alpha tween here;
    /// showColor is 1.
    /// </summary>
    private float hideColor;

    private Vector3 startPosition = new Vector3(-1200, 0, -400);
    private Vector3 bgDefaultScale = new Vector3(800, 230, 1);
    private Vector3 nameDefaultScale = new Vector3(45, 55, 1);
    private Vector3 lineDefaultScale = new Vector3(800, 30, 1);
    private float showColor = 1.0f;

    public void showAnim(string levelName, Transform parent) {
        levelNameLabel.text = levelName;
        transform.parent = parent;
        // Parent and text must be set before anim1 resets the local position, so that
        // startPosition is applied relative to the new parent.
        anim1();
    }

    private void anim1() {
        transform.localPosition = startPosition;
        // Background and label stay hidden while the object's own Animation plays, and are only
        // enabled when their fade-ins begin.
        bgIcon.enabled = false;
        levelNameLabel.enabled = false;
        animation.Play();
        // Invoke looks the next step up by its string name, so renaming anim2 through anim5 breaks
        // the chain.
        Invoke("anim2", 0.67f);
    }

    private void anim2() {
        bgIcon.enabled = true;
        Z_Tools.playAlphaAnim(bgIcon.gameObject, 0.55f, hideColor, showColor, 1);
        Invoke("anim3", 0.12f);
    }

    private void anim3() {
        levelNameLabel.enabled = true;
        Z_Tools.playAlphaAnim(levelNameLabel.gameObject, 0.55f, hideColor, showColor, 1);
        // The label fade starts 0.67 + 0.12 = 0.79s after anim1, so anim4 runs at 0.79 + 1.21 =
        // 2.0s, and anim5 at 2.3s.
        Invoke("anim4", 1.21f);
    }

    private void anim4() {
        Z_Tools.playAlphaAnim(bgIcon.gameObject, 1.0f, showColor, hideColor, 1);
        Invoke("anim5", 0.3f);
    }

    private void anim5() {
        Z_Tools.playAlphaAnim(levelNameLabel.gameObject, 0.8f, showColor, hideColor, 1);
        Z_Tools.playAlphaAnim(line.gameObject, 0.8f, showColor, hideColor, 1);
    }

    private void animEnd() {
        // The two-second delay lets the last fades play out before the object is destroyed.
        Invoke("destroyObj", 2);
    }

    private void destroyObj() {
        UnityEngine.Object.Destroy(gameObject);
    }
}
