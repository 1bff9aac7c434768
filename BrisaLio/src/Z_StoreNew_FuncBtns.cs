/*
 * Refreshes every tab button against the store's current static page state.
 */
using UnityEngine;

public class Z_StoreNew_FuncBtns : MonoBehaviour {

    public Z_StoreNew_Btn[] btns;

    void Start() {

    }

    public void Init() {
        for (int i = 0; i < btns.Length; i++) {
            btns[i].Init(Z_StoreNew_Manager.store_page_state);
        }
    }
}
