/*
 * Lets tutorial code play an animation by name. Each instance adds itself to a static list on
 * Awake and removes itself on destroy. Play(name) shows and plays every listed instance with that
 * name, and each one hides again when its clip ends.
 */
namespace Newbie
{
  using UnityEngine;
  using System.Collections.Generic;

  public class NewBieTool_Anim : MonoBehaviour
  {
    public string animName;

    public Animation anim;
    public AudioSource audio;
    public void Awake()
    {
      // Awake runs only once the object is first active, so objects never activated are not found
      // by name.
      animList.Add(this);
    }

    public void OnDestroy() {
      animList.Remove(this);
    }


    static List<NewBieTool_Anim> animList = new List<NewBieTool_Anim>();
    public static void Play(string _animName)
    {
      for (int i = 0; i < animList.Count; i++) {
        if(animList[i].animName == _animName ){
          animList[i].gameObject.SetActive(true);
          animList[i].Play();
        }
      }
    }

    public void Play()
    {
      if (anim != null)
      {
        gameObject.SetActive(true);
        // Cancelling first means a replay restarts the hide timer from the new start.
        CancelInvoke("SetDisable");
        anim.Play();
        Invoke("SetDisable", anim.clip.length);
      }
    }

    public void PlayAs()
    {
      audio.Play();
    }

    private void SetDisable()
    {
      if (this != null)
      {
        gameObject.SetActive(false);
      }
    }
  }
}
