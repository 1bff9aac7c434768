/*
 * Keeps player input as bit flags. keyPressed, keyHold and keyRelease edit currentKeyState, and
 * keyUpdata, called once per update, stores it in a 30-slot ring buffer and loads controlKeyState
 * from that buffer for isKeyPressed and isAnyKeyPressed.
 */
using UnityEngine;

public class Z_Player_KeyManager {

    public float press_up_time_count_key_a;
    public float Press_Up_Time_KEY_A;

    [HideInInspector]
    public int controlKeyState;
    [HideInInspector]
    public int currentKeyState;

    [HideInInspector]
    public int curKeySaveIndex;   //当前帧将要被存储的key的位置
    [HideInInspector]
    public int curKeyGetIndex;    //当前帧将要获得的key的位置

    [HideInInspector]
    public int[] lastKeyState = new int[30];

    public void keyInit() {
        controlKeyState = 0;
        currentKeyState = 0;
        curKeySaveIndex = 0;
        curKeyGetIndex = 0;

        // A fresh all-zero buffer keeps earlier frames from being read back.
        lastKeyState = new int[30];
    }

    public bool isKeyPressed(int key) {
        return (controlKeyState & key) != 0 ? true : false;
    }

    public bool isAnyKeyPressed() {
        return controlKeyState != 0 ? true : false;
    }

    public bool isCurrenKeyPressed(int key) {
        return (currentKeyState & key) != 0 ? true : false;
    }

    public void keyPressed(int key) {

        currentKeyState |= key;
    }

    public void keyHold(int key) {

        currentKeyState |= key;
    }

    public void keyRelease(int key) {
        // Masking off the sign bit means bit 31 can be set here but never cleared.
        int t_key = key & int.MaxValue;
        currentKeyState &= ~t_key;
    }

    public void keyUpdata() {
        lastKeyState[curKeySaveIndex] = currentKeyState;//将目前的状态存入后将要被存储的位置

        curKeySaveIndex++;     //下一帧将要存储key的位置移位
        // Both indices advance together, and after keyInit they are equal, so this reads the slot
        // just written and controlKeyState matches the current state with no delay.
        controlKeyState = lastKeyState[curKeyGetIndex];   //调整当前帧的状态  从curKeyGetIndex获得key
        curKeyGetIndex++;     //当前获得的key的位置移位

        // Wrapping after 29 keeps both indices inside the 30-slot array.
        if (curKeySaveIndex >= 30) {
            curKeySaveIndex = 0;
        }
        if (curKeyGetIndex >= 30) {
            curKeyGetIndex = 0;
        }
    }
}
