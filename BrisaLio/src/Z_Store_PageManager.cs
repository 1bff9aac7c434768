/*
 * Fills one of two alternating page containers with store item cells and has an Animator slide
 * between them. Each ChangePage picks the container that is not in view, judged by Page01's x
 * position, reuses existing cells under its UITable, adds cells from a prefab when the list is
 * longer, and leaves extra cells hidden.
 */
using UnityEngine;
using System.Collections;

public class Z_Store_PageManager : MonoBehaviour {
	
	private Animator animator;
	private Transform myTransform;
	private Z_Store_Manager store_manager;
	
	public Transform Page01;
	public Transform Page02;
	public bool Page01IsOut = false;
	
	private int page_state;
	private int page_state_none = 0;
	private int page_state_page01out = 1;
	private int page_state_page02out = 2;
	private float table_first_pos_y;
	

	
	void Start () {
		
	}
	
	
	
	public void ChangePage(ArrayList item_list, bool isFirstInit=false) {
		myTransform = transform;
		store_manager= Z_Store_Manager.getInstants();
		
		if( animator == null ) animator = myTransform.GetComponent<Animator>();
		
		UITable table = null;
		// Page01 below x 50 counts as on screen, so the new list goes to Page02, and the other way
		// round. First init always uses Page01.
		if( Page01.localPosition.x < 50f ) {
			page_state = page_state_page02out;
		}else {
			page_state = page_state_page01out;
		}
		if( isFirstInit ) {
			page_state = page_state_page01out;
		}
		
		if( page_state == page_state_page02out ) {
			table = Page02.FindChild("Table").GetComponent<UITable>();
			Page01.gameObject.SetActive(false);
			Page02.gameObject.SetActive(true);
		}else {
			table = Page01.FindChild("Table").GetComponent<UITable>();
			Page01.gameObject.SetActive(true);
			Page02.gameObject.SetActive(false);
		}
		
		// Zero means the start y is not yet recorded; the table is put back at that y so each new
		// list starts at the top.
		if( table_first_pos_y == 0 ) {
			table_first_pos_y = table.transform.localPosition.y;
		}
		
		table.transform.localPosition = new Vector3( table.transform.localPosition.x,
											table_first_pos_y,
											table.transform.localPosition.z );
		ArrayList item_tran_list = new ArrayList();
			// Children are copied out before hiding, so the list can also hold newly made cells.
			// Cells past the new list's length stay hidden.
			for( int i=0; i<table.transform.childCount; i++ ) {
				item_tran_list.Add(table.transform.GetChild(i));
			}
			foreach( Transform t in item_tran_list ) {
				t.gameObject.SetActive(false);
			}
		
		for( int i=0; i<item_list.Count; i++ ) {
			Transform item_tran = null;
				// The list must hold boxed ints; any other element type fails this cast.
				int basic_id = (int)item_list[i];
			if( i < item_tran_list.Count ) {
				item_tran = item_tran_list[i] as Transform;
				Z_Store_Item store_item= item_tran.GetComponent<Z_Store_Item>();
				store_item.Init(basic_id,store_manager);
			}else {
				GameObject go = Instantiate( Resources.Load("Prefabs/UI/Store/StoreItem") ) as GameObject;
				item_tran = go.transform;
				item_tran.parent = table.transform;
				item_tran.localPosition = Vector3.zero;
				item_tran.localScale = Vector3.one;
				Z_Store_Item store_item= item_tran.GetComponent<Z_Store_Item>();
				store_item.Init(basic_id,store_manager);
				item_tran_list.Add(item_tran);
				go = null;
			}
		}
		
		table.Reposition();
		
		// First init uses state 0 (no slide); otherwise 1 or 2 plays the slide toward the chosen
		// page.
		if( isFirstInit == false ) {
			animator.SetInteger("PageState", page_state);
		}else {
			animator.SetInteger("PageState", 0);
		}
	}


}
