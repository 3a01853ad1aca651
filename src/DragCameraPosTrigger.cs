/*
 * Hooks NGUI press events: pressing cancels a pending snap so it does not fight the drag, and
 * releasing starts one.
 */
using UnityEngine;

public class DragCameraPosTrigger : MonoBehaviour {

    public DragCameraPosController PosController;

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            PosController.stopRepos();
        }
        else
        {
            PosController.setNeedRepos();
        }
    }

}
