/*
 * Shows a pair of labels that rise and then disappear in stages. Show sets the text, the start
 * position and the show state. Update then steps through the states in order: move rises from y 0
 * to y 100 at 50 units per second (about two seconds), hideOther turns off other_label, and
 * hideGet waits get_stay_time before hide deactivates the object. Clear hides early, but only once
 * the labels have risen above y 50.
 */
using UnityEngine;
using System;

public class Z_FightUI_RollLabel : MonoBehaviour {


    public enum Label_State
    {
        show=0,
        move,
        hideOther,
        hideGet,
        hide
    }


    public Label_State label_state;
    public UILabel get_label;
    public UILabel other_label;
    private Transform myTransform;
    private Vector3 Move_End_Pos;
    private float move_speed = 50;
    /// <summary>
    /// Show resets this to 1, so get_label stays about one second after the rise ends.
    /// </summary>
    private float get_stay_time = 2f;

    
	// Use this for initialization
	void Start () {
	
	}

    public void Show(string get_str,string other_strs)
    {
        // Cached here because Clear and Update both read it. Clear therefore requires Show to have
        // run first.
        myTransform = transform;

        get_label.enabled = true;
        other_label.enabled = true;
        get_stay_time = 1;
        get_label.text = get_str;
        other_label.text = other_strs;

        // z stays -1000 at both ends, so only y changes during the rise.
        myTransform.localPosition = new Vector3(0,0,-1000);

        Move_End_Pos = new Vector3(0, 100, -1000);

        label_state = Label_State.show;

        gameObject.SetActive(true);

    }

    public void Clear()
    {
        if (myTransform.localPosition.y > 50)
        {
            hide();
        }
    }
   

    public void hide()
    {
        label_state = Label_State.hide;
        gameObject.SetActive(false);
    }
   
	// Update is called once per frame
	void Update () {

        if (label_state==Label_State.show)
        {
            // The show state lasts a single frame, so the rise begins on the frame after
            // activation.
            label_state = Label_State.move;
        }
        else if (label_state == Label_State.move)
        {
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, Move_End_Pos, move_speed*Time.deltaTime);

            // Exact equality is reached because MoveTowards returns the target itself once it is
            // within one step.
            if (myTransform.localPosition.Equals(Move_End_Pos))
            {
                label_state = Label_State.hideOther;
            }
        }
        else if (label_state == Label_State.hideOther)
        {
            other_label.enabled = false;
            label_state = Label_State.hideGet;
        }
        else if (label_state == Label_State.hideGet)
        {
            get_stay_time -= Time.deltaTime;
            if (get_stay_time <= 0)
            {
                hide();
            }
        }
        
	}
}
