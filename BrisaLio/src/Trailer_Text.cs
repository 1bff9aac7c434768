/*
 * Shows a line of text on the label, either typed out by Trailer_TypewriterEffect or set at once,
 * then blanks the label after _clearTime seconds. Both components are fetched lazily through
 * MyLabel and Te, and Te adds the effect if it is missing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Trailer_TypewriterEffect))]
[RequireComponent(typeof(UILabel))]
public class Trailer_Text : MonoBehaviour
{
    UILabel myLabel;

    UILabel MyLabel
    {
        get {
            if (myLabel == null)
            {
                myLabel = GetComponent<UILabel>();
            }
            return myLabel;
        } 
    }
    Trailer_TypewriterEffect te;

    public Trailer_TypewriterEffect Te
    {
        get 
        {
            if (te == null)
            {
                te = GetComponent<Trailer_TypewriterEffect>();
                if (te == null)
                {
                    te = gameObject.AddComponent<Trailer_TypewriterEffect>();
                }
            }
            return te;
        }
    }

    Coroutine clearRoutine;

    public void Play(string _info, int _charsPerSecond, bool _useTypeWriterEffect, float _clearTime)
    {
        Debug.Log(_info);
        enabled = true;
        // Only a positive rate replaces charsPerSecond; zero or a negative value keeps the
        // previous rate.
        if (_charsPerSecond != 0 && _charsPerSecond >0)
        {
            Te.charsPerSecond = _charsPerSecond;
        }
        if (_useTypeWriterEffect)
        {
            Te.enabled = true;
            Te.Play(_info);
        }
        else
        {
            MyLabel.text = _info;
        }
        // Every Play restarts the clear timer, replacing any timer still pending from an earlier Play.
        if (clearRoutine != null)
        {
            this.StopCoroutine(clearRoutine);
        }
        clearRoutine = this.StartCoroutine(ClearText(_clearTime));
    }

    /// <summary>
    /// Example: with _clearTime 3, the label empties three seconds after the latest Play. The
    /// typewriter is switched off before the text is cleared.
    /// </summary>
    IEnumerator ClearText(float time)
    {
        yield return new WaitForSeconds(time);
        Te.enabled = false;

        MyLabel.text = string.Empty;
    }
}
