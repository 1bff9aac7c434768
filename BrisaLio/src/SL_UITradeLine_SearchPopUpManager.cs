/*
 * Slides the search popup between a collapsed position (x 0) and an expanded one (x 170) by
 * working through a queue of move requests. AddMoveState queues a request and activates the
 * object. When a move reaches x 0, the object hides itself and hands the stored message to
 * LoadSearchPopUpInfo, which may queue the next expansion.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class SL_UITradeLine_SearchPopUpManager : MonoBehaviour
{
	[HideInInspector]
	public SL_UITradeLine_SearchManager m_cSearchManager = null;
	
	private string m_strSendMessage;
	
	public enum UIMOVESTATE
	{
		EXPAND,
		INPAND
	}
	
	[HideInInspector]
	public List<UIMOVESTATE> m_listMoveState;
	
	public Transform move_tran;
	/// <summary>
	/// Start and OnClickInpand set it true and every AddMoveState sets it false; header clicks in
	/// the search manager use it to choose between collapsing and opening a list.
	/// </summary>
	public bool isIn = false;
	public float m_fMoveSpeed = 10f;
	Vector3 expand_pos = new Vector3(170f, 0f, 0f);
	Vector3 inpand_pos = new Vector3(0f, 0f, 0f);
	
	// Use this for initialization
	void Start()
	{
		m_cSearchManager = m_objSearch.GetComponent<SL_UITradeLine_SearchManager>();
		m_listMoveState = new List<UIMOVESTATE>();
		gameObject.SetActive(false);
		isIn = true;
	}
	
	// Update is called once per frame
	void Update()
	{
		HandleUIMove();
	}
	

	//收起搜索界面，包含了清理筛选条件面板
	public void OnClickInpand()
	{
		m_cSearchManager.ResetSearchUIItem();
		m_cSearchManager.ShowNormalJianTou();
		m_cSearchManager.m_strCurrentSearchPage = string.Empty;
		// Reuses the pending message instead of clearing it.
		AddMoveState(UIMOVESTATE.INPAND,  m_strSendMessage);
        isIn = true;
	}
	public GameObject m_objSearch;
	public GameObject drag_panel_go;
	public void AddMoveState(UIMOVESTATE movestate, string strmessage)
	{
		m_listMoveState.Add(movestate);
		m_strSendMessage = strmessage;

		gameObject.SetActive(true);
		isIn = false;
	}
	
	/// <summary>
	/// Only the head request moves the panel; MoveTowards shifts it at most m_fMoveSpeed units per
	/// frame, so going from 0 to 170 at speed 10 takes 17 frames. The request is removed once
	/// either end position is reached.
	/// </summary>
	private void HandleUIMove()
	{

		if(m_listMoveState.Count > 0)
		{
			UIMOVESTATE state = m_listMoveState[0];
			if(state == UIMOVESTATE.EXPAND)
			{
				drag_panel_go.SetActive(true);
				move_tran.localPosition = Vector3.MoveTowards(move_tran.localPosition, expand_pos, m_fMoveSpeed);
			}
			else if(state == UIMOVESTATE.INPAND)
			{
				drag_panel_go.SetActive(false);
				move_tran.localPosition = Vector3.MoveTowards(move_tran.localPosition, inpand_pos, m_fMoveSpeed);
			}
			
			if(move_tran.localPosition.Equals(expand_pos))
			{
				m_listMoveState.Remove(state);
			}
			else if(move_tran.localPosition.Equals(inpand_pos))
			{
				m_listMoveState.Remove(state);
				gameObject.SetActive(false);
				m_cSearchManager.LoadSearchPopUpInfo(m_strSendMessage);
			}
		}
	}

}
