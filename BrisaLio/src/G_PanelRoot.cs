/*
 * Holds scene references to UI cameras and root transforms, reachable through a static instance
 * set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class G_PanelRoot : MonoBehaviour 
{
    public Camera uiCamera;
   
    public Transform uiRoot;
   
    public Transform promptRoot;
    
    public Transform guideRoot;
    
    public Transform m_CommMain;

	public	Camera		tipCamera ;

    public static G_PanelRoot instance = null;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
