/*
 * Boat controller for the minigame. Awake registers this component as the static Instance, the
 * ActivityData start event kicks off BorrowArrowManager, and Update forwards each frame to the
 * manager. While a round runs, LateUpdate moves the boat sideways from a touch drag, device tilt
 * or mouse drag. IsInBoatArea tests whether a point lies in the catch zone above the boat.
 */
using UnityEngine;

public class BorrowArrows : MonoBehaviour {
    // 屏幕宽度。
    const int SCREEN_WIDTH          = 960;
    // 射箭接受宽高
    const int BOAT_RECEIVE_WIDTH    = 70;
    const int BOAT_RECEIVE_HEIGH    = 20;
    // 每帧的移动增量。
    const float BOAT_SPEED          = 4.0f;
    const float MAX_SPEED           = 12.0f;

    static BorrowArrows instance_;
    #region "Instance(单例)"
    public static BorrowArrows Instance {
        get {return instance_;}
    }
    #endregion

    void Awake() {
        instance_ = this;
    }

    void OnDestroy() {
        instance_ = null;
    }

    void OnEnable() {
        ActivityData.OnStartBorrowArrowEvent += StartGame;
    }

    void OnDisable() {
        ActivityData.OnStartBorrowArrowEvent -= StartGame;
    }

    void StartGame() {
        BorrowArrowManager.Instance.Start();
    }

    // Update is called once per frame
    void Update () {
        BorrowArrowManager.Instance.Update();
    }

    /// <summary>
    /// Persists across frames: it is set when a touch or left click begins and cleared when it
    /// ends, so dragging continues while the pointer is held.
    /// </summary>
    bool isDragging = false;
    void LateUpdate() {
        // 1.按钮按下或者游戏未开始时，禁止鼠标操作
        if (UIManager.isUIPressed() || BorrowArrowManager.Instance.StartTime == 0) {
            return;
        }

        bool hasMove = false;
        bool fixed_speed = false;
        float movx = 0;
        if ((Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)) {
            // android/iphone 触碰操作
            if (Input.touchCount > 0 ){
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    isDragging = true;  // dragging border to move
                } else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                    isDragging = false;
                }
                if (isDragging) {
                    Vector3 screenPos = Camera.main.WorldToScreenPoint(this.transform.localPosition);
                    // A touch moves the boat a third of the horizontal gap between finger and boat
                    // per frame, and the mouse moves it half the gap, before the speed cap below.
                    Vector3 diff = Input.GetTouch(0).position - new Vector2(screenPos.x, screenPos.y);
                    hasMove = true;
                    movx = diff.x / 3;
                }
            } else if (SystemInfo.supportsGyroscope) {
                // 计算重力感应:
                if (Input.acceleration.x != 0) {
                    // Tilt gives a fixed step of 4 toward the tilt whenever acceleration.x is
                    // nonzero, and is read only when no finger is on the screen; fixed_speed skips
                    // the cap.
                    float acceleration = BOAT_SPEED;
                    if (Input.acceleration.x < 0 ){
                        acceleration *= -1;
                    }
                    hasMove = true;
                    movx = acceleration;
                    fixed_speed = true;
                }
            }
        } else {
            if (Input.GetMouseButtonDown(0)) {
                isDragging = true;
            }
            
            if (isDragging) {
                Vector3 screenPos = Camera.main.WorldToScreenPoint(this.transform.localPosition);
                Vector3 diff = Input.mousePosition - screenPos;
                hasMove = true;
                movx = diff.x * 0.5f;
            }
            
            if (Input.GetMouseButtonUp(0)) {
                isDragging = false;
            }
        }
        
        if (hasMove) {
            // Drag steps are capped at ±12 per frame.
            if (!fixed_speed) {
                if (movx < -MAX_SPEED ){
                    movx = -MAX_SPEED;
                } else if (movx > MAX_SPEED){
                    movx = MAX_SPEED;
                }
            }
            
            // Keeps the boat within ±120 (960 / 8): at x = 115 a step of 12 would reach 127, so
            // movx is cut to 5.
            if ( this.transform.localPosition.x + movx < -SCREEN_WIDTH / 8 ){
                movx = -SCREEN_WIDTH / 8 - this.transform.localPosition.x;
            } else if ( this.transform.localPosition.x + movx > SCREEN_WIDTH / 8){
                movx = SCREEN_WIDTH / 8 - this.transform.localPosition.x;
            }
            
            this.transform.Translate( movx, 0, 0);
        }
    }

    public bool IsInBoatArea(float posx, float posy) {
        float x = System.Math.Abs(posx - this.transform.localPosition.x);
        // Adding and subtracting BOAT_RECEIVE_HEIGH cancels out, so y is the height above the
        // boat. A point counts when it lies within 35 either side horizontally and 0 to 20 above.
        float y = posy - (this.transform.localPosition.y  + BOAT_RECEIVE_HEIGH) + BOAT_RECEIVE_HEIGH;
 
        return x <= BOAT_RECEIVE_WIDTH / 2 && y >= 0 && y <= BOAT_RECEIVE_HEIGH;
    }
}
