/*
 * Toggle button for the shared IsPaused flag. It polls the mouse itself instead of going through
 * MouseHandler. When a raycast at the cursor hits this object, it flips the flag and swaps between
 * the play and pause materials. The static Reset clears the flag and queues a change back to the
 * pause material for the next Update.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    public Material playButtonMaterial;
    public Material pauseButtonMaterial;

    public static bool IsPaused = false;
    /// <summary>
    /// Static so that Reset can run without a reference to the button; Update uses it up once.
    /// </summary>
    private static bool IsReset = false;
    private bool mouseDown;

    RaycastHit[] hits;
    Ray ray;

    void Start()
    {
    }

    void Update()
    {
        MouseClickAction();
        if (IsReset)
        {
            this.renderer.material = pauseButtonMaterial;
            IsReset = false;
        }
    }

    void MouseClickAction()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (!mouseDown)
            {//First Frame Click
                mouseDown = true;
            }
        }
        else if (mouseDown)
        {
            mouseDown = false;
            
            Camera cameraMain = FindCamera();
            ray = cameraMain.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            hits = Physics.RaycastAll(ray, Mathf.Infinity);
            
            for (int i = 0; i < hits.Length; i++)
            {
                // Any hit along the ray counts, even if other objects lie in front of this one.
                if (hits[i].collider.gameObject == this.gameObject)
                {
                    PauseScene();
                    break;
                }
            }
        }
    }

    void PauseScene()
    {
        IsPaused = !IsPaused;
        if (IsPaused)
        {
            this.renderer.material = playButtonMaterial;
        }
        else
        {
            this.renderer.material = pauseButtonMaterial;
        }
    }

    public static void Reset(){
        IsPaused = false;
        IsReset = true;
    }

    private Camera FindCamera()
    {
        // The button's own Camera component is used if it has one; otherwise the main camera is
        // used.
        if (camera != null)
        {
            return camera;
        }
        else
        {
            return Camera.main;
        }
    }
}
